/*
 * Runs the client's network exchange with the game server and moves the shots fired by each
 * player's TC entries. WorkTCShots steps every active shot toward a target each tick. The target
 * is a peon, a monster or a fixed tile, and the shot is drawn into gameBoard, dealing damage when
 * it arrives. Send opens a new TCP connection per request, writes ASCII text and returns one
 * reply, or an empty string on error. GameLogin, GameReady, GetReadyNetwork and GameJoin build
 * text requests, pass them through Send and parse replies split on ';'. GameLogin sets plnr, which
 * the later requests send back, and it also loads the world settings for a non-host client.
 */
namespace Tribes
{
	using System;
	using System.Threading;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using System.Net.Sockets;
	using System.Text;
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void WorkTCShots()
		{
			// Each player and each TC is cast out of its collection, changed, and stored back at
			// the end of its loop, so edits take effect only through those write-backs.
			for(int p=0;p<PlayerMax;p++)
			{PlayerTyp P=(PlayerTyp) Player[p];
				for(int tn=0;tn<P.T.Count;tn++)
				{TC T=(TC) P.T[tn];
					if(T.Live>0)
					{if(T.X>MAX_Lab+2*Ocean ){bDungeon=true;}
						if(T.X>MAX_Lab*2+Ocean*2-MAX_Lab/8 ){bDungeon2=true;}
						TCTyp TP=(TCTyp) this.TCT[T.Typ];
						
						if(T.fmode>0)
						{T.flen++;
							if(T.flen<=TP.Range*16)
							{gameBoard[T.fx,T.fy].Foreground=TileIndex.Empty;
								if(T.EnemyTribe>=0)
								{PlayerTyp PP=(PlayerTyp) Player[T.EnemyTribe];
									Peon peon=(Peon) PP.P[T.EnemyPeon];
									ShotTyp st=(ShotTyp) ST[TP.ShotTyp];
									int  dir=GetDir(T.fx,T.fy,peon.X,peon.Y);
									// fx32/fy32 hold progress within a tile, and the shot steps a
									// whole tile only when the offset equals exactly 32; with
									// Speed 8 that takes four ticks.
									T.fx32+=dirx[dir]*st.Speed;
									T.fy32+=diry[dir]*st.Speed;
									if(System.Math.Abs(T.fx32)==32 || System.Math.Abs(T.fy32)==32)
									{
										T.fx=T.fx+dirx[dir];
										T.fy=T.fy+diry[dir];
										T.fx32=0; T.fy32=0;
									}
									T.fdir=dir;
									if (T.fx==peon.X && T.fy==peon.Y) 
									{
										T.flen=9999;
										// T and P are written back before HitPlayer and reread
										// after it, so HitPlayer sees the ended shot and its
										// changes to this player survive the later write-backs.
										P.T[tn]=T;Player[p]=P;
										bool b=HitPlayer(T.EnemyTribe,T.EnemyPeon,TP.Attack);
										P=(PlayerTyp) Player[p];T=(TC) P.T[tn];
										if(b)
										{
											P.StatsKills++;
										}
									}
									// The frame is Animation+1+(fdir+1)%8; fdir 7 gives
									// Animation+1 and fdir 0 gives Animation+2.
									gameBoard[T.fx,T.fy].Foreground=(TileIndex) (st.Animation +1+(T.fdir+1)%8 );
								}
								// EnemyTribe -1 means EnemyPeon indexes the Monster collection
								// instead of a tribe.
								if(T.EnemyTribe==-1)
								{
									MonsterTyp m=(MonsterTyp) this.Monster[T.EnemyPeon];
									TMonsterTyp mt=(TMonsterTyp) this.MT[m.Typ];
									ShotTyp st=(ShotTyp) ST[TP.ShotTyp];
									
									int  dir=GetDir(T.fx,T.fy,m.x,m.y);
									T.fx32+=dirx[dir]*st.Speed;
									T.fy32+=diry[dir]*st.Speed;
									if(System.Math.Abs(T.fx32)==32 || System.Math.Abs(T.fy32)==32)
									{
										T.fx=T.fx+dirx[dir];
										T.fy=T.fy+diry[dir];
										T.fx32=0; T.fy32=0;
									}
									
									T.fdir=dir;
									
									
									
									if (T.fx==m.x && T.fy==m.y) 
									{
										T.flen=9999;
										m.Live=m.Live-TP.Attack;
										if (m.Live>0)
										{
											// A surviving monster gains aggro up to a cap of 64,
											// and a non-aggressive one turns one direction step
											// away from the shot.
											if(m.Aggro<64){m.Aggro++;}
											m.CountDown=0;
											if(!mt.bAgressive){m.dir=(dir+1)%8;}
										}
										else
										{
											P.StatsMonster++;
											// Modus 1 with Live 0 marks the monster dead, and only
											// types 6, 7, 12 and 16 play a sound.
											m.Live=0;m.Modus=1;m.CountDown=0;
											
											if(m.Typ==6 || m.Typ==7 || m.Typ==12 ){PlayFightSound(m.x,m.y,82);//monster
											}else if(m.Typ==16 ){PlayFightSound(m.x,m.y,89);
											}
										}
										Monster[T.EnemyPeon]=m;
									}
									gameBoard[T.fx,T.fy].Foreground=(TileIndex) (st.Animation +1+(T.fdir+1)%8 );
								}

								// EnemyTribe -2 aims at the fixed tile fdx,fdy and moves one whole
								// tile per tick, ignoring Speed.
								if(T.EnemyTribe==-2)
								{ 
									ShotTyp st=(ShotTyp) ST[TP.ShotTyp];
									
									int  dir=GetDir(T.fx,T.fy,T.fdx,T.fdy);
									
									
									T.fx=T.fx+dirx[dir];
									T.fy=T.fy+diry[dir];
									
									T.fdir=dir;
									if (T.fx==T.fdx && T.fy==T.fdy) {T.flen=9999;}
									gameBoard[T.fx,T.fy].Foreground=(TileIndex) (st.Animation +1+(T.fdir+1)%8 );
								}
								
								
							}
							else
							{
								gameBoard[T.fx,T.fy].Foreground=TileIndex.Empty;
								T.fmode=0;
							}
						}
						P.T[tn]=T;
					}
				}
				Player[p]=P;
			}
		}
		public	string Send(string message)
		{string R=string.Empty;
			try
			{
				// Each call opens its own connection, so there is no session kept between
				// requests.
				TcpClient tcpclnt = new TcpClient(this.IP, this.port);tcpclnt.SendTimeout=1000;
				// Translate the passed message into ASCII and store it as a byte array.
				Byte[] data =System.Text.Encoding.ASCII.GetBytes(message);
				NetworkStream stream=tcpclnt.GetStream();
				stream.Write(data, 0, data.Length);
				if (DETAIL>4)
				{Report(">"+message);
				}
				data = new Byte[1024];
				// Only a single Read is done, so at most 1024 bytes of the reply are returned.
				Int32 bytes = stream.Read(data, 0, data.Length);
				R = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
				
				if (DETAIL>4)
				{Report("<"+R);
				}
				
				stream.Close();
				tcpclnt.Close();
			}
			catch(Exception e)
			{if (DETAIL>1)
				{Report("Exception in send: "+e.Message);}
				// On any error the method pauses 100 ms and returns the empty string, which fails
				// every StartsWith check in the callers.
				Thread.Sleep(100);
			}
			return R;
		}
		
		public void SayBye()
		{this.WorkerAlive=false;
			 // The host finishes sf and returns at once, skipping the one-second pause at the end.
			 if (this.bHost )
			{sf.Finish();
				return;
				}
				else try
				{string message="Bye"+plnr;
					TcpClient tcpclnt = new TcpClient(this.IP, this.port);
					// Translate the passed message into ASCII and store it as a byte array.
					Byte[] data =System.Text.Encoding.ASCII.GetBytes(message);
					NetworkStream stream=tcpclnt.GetStream();
					stream.Write(data, 0, data.Length);
					stream.Close();
					tcpclnt.Close();
				}
				catch(Exception)
				{}
			Thread.Sleep(1000);
		}


		/// <summary>
		/// The reply after "HelloPlayer" is split on ';'. Entry 0 is the player number, entries
		/// 1..PlayerMax are slot states, and world settings start at entry 5 for a network game.
		/// </summary>
		public bool GameLogin()
		{bool b=false;
			if(IP!=string.Empty)
			{string request="Yoho, hello Tribes !";
				request="Hello"+LoginName;
				if(LoginName.Length==0 ){request="HelloNobody";}
				Report(">"+request);
				string result=Send(request);
				if (result.StartsWith("HelloPlayer"))
				{Report("<"+result);
					string s=result.Substring(11);
					char[] ch =new char[1];
					ch[0]=';';
					String[] list=s.Split(ch);
					// a network game carries 70 entries: player slots followed by the world settings
					if(list.Length >=5 && list.Length>PlayerMax && (bHost || list.Length>=70))
					{plnr=Convert.ToInt32(list[0]);
						// A negative player number is the server's way of reporting a full game.
						if (plnr>=0)
						{   b=true;
							Report("PlayerNr:"+System.Convert.ToString(plnr));
							if (! bHost)//network game
							{int k=5;
								// The settings are read in a fixed order, and the count reported
								// afterwards shows how many entries were consumed.
								StartPeons=System.Convert.ToInt32(list[k++]) ;
								
								MapSize =System.Convert.ToInt32(list[k++]) ;
								
								Hills =System.Convert.ToInt32(list[k++]);
								Pools =System.Convert.ToInt32(list[k++]);
								
								
								Berries=System.Convert.ToInt32(list[k++]);
								Rabbits=System.Convert.ToInt32(list[k++]);
								Sheep=System.Convert.ToInt32(list[k++]);
								Mushroom=System.Convert.ToInt32(list[k++]);
								Stones=System.Convert.ToInt32(list[k++]);
								Bushes=System.Convert.ToInt32(list[k++]);
								
								
								LeafTrees=System.Convert.ToInt32(list[k++]);
								Conifers=System.Convert.ToInt32(list[k++]);
								Forests=System.Convert.ToInt32(list[k++]);
								GrowingFirs=System.Convert.ToInt32(list[k++]);
								SandAreas=System.Convert.ToInt32(list[k++]);
								LeafStorms =System.Convert.ToInt32(list[k++]);	
								Birds =System.Convert.ToInt32(list[k++]);	
								
								
								WerBears=System.Convert.ToInt32(list[k++]);
								OldHouses=System.Convert.ToInt32(list[k++]);
								
								CaveBears =System.Convert.ToInt32(list[k++]);	
								Wolves =System.Convert.ToInt32(list[k++]);	
								WhiteWerBears =System.Convert.ToInt32(list[k++]);	
								Minotaurs=System.Convert.ToInt32(list[k++]);	
								
								
								StartingRanks=System.Convert.ToInt32(list[k++]);
								GrowingBushes=System.Convert.ToInt32(list[k++]);
								DarkBrownAreas=System.Convert.ToInt32(list[k++]); 
								LightBrownAreas=System.Convert.ToInt32(list[k++]);
								BrightSandAreas =System.Convert.ToInt32(list[k++]);
								
								
								
								Ghosts=System.Convert.ToInt32(list[k++]);
								Dinos=System.Convert.ToInt32(list[k++]);
								DinoNests=System.Convert.ToInt32(list[k++]);
								
								Archepopterixs=System.Convert.ToInt32(list[k++]);
								ArcheopterixNests=System.Convert.ToInt32(list[k++]);
								
								Diamonds =System.Convert.ToInt32(list[k++]);
								HerbRunes =System.Convert.ToInt32(list[k++]);
								Chests =System.Convert.ToInt32(list[k++]);
								
								RessourceMultiplier =System.Convert.ToInt32(list[k++]);
								
								WildGrain =System.Convert.ToInt32(list[k++]);
								RainDrops =System.Convert.ToInt32(list[k++]);
								TombStones=System.Convert.ToInt32(list[k++]);
								
								
								Riverlength=System.Convert.ToInt32(list[k++]);
								Skeletons=System.Convert.ToInt32(list[k++]);
								LavaGolems=System.Convert.ToInt32(list[k++]);
								
								Ocean=System.Convert.ToInt32(list[k++]);
								
								Fish=System.Convert.ToInt32(list[k++]);
								Palms=System.Convert.ToInt32(list[k++]);
								BallFish=System.Convert.ToInt32(list[k++]);
								
								
								
								SFood =System.Convert.ToInt32(list[k++]);
								SWood =System.Convert.ToInt32(list[k++]);
								SStone =System.Convert.ToInt32(list[k++]);
								SGold =System.Convert.ToInt32(list[k++]);
								SIron =System.Convert.ToInt32(list[k++]);
								SMana =System.Convert.ToInt32(list[k++]);
								AIDifficulty=System.Convert.ToInt32(list[k++]);
								
								
								Sarkophags=System.Convert.ToInt32(list[k++]);
								Seed=System.Convert.ToInt32(list[k++]);
								Report("Seed:"+System.Convert.ToString(Seed));
								// rand is rebuilt from the received Seed, so later draws from rand
								// follow that seed.
								rand= new Random(Seed);
								Artefacts=System.Convert.ToInt32(list[k++]);
								Totem=System.Convert.ToInt32(list[k++]);
								
								int n=System.Convert.ToInt32(list[k++]);
								// Each flag is true only for the value 1. bClassic is true only
								// for 0, so any other nomad value sets neither bNomad nor
								// bClassic.
								bRevealMap=(n==1)?true:false;
								n=System.Convert.ToInt32(list[k++]);
								
								bCentralWyvern=(n==1)?true:false;
								n=System.Convert.ToInt32(list[k++]);
								
								bNomad=(n==1)?true:false;
								bClassic=(n==0)?true:false;
								
								
								n=System.Convert.ToInt32(list[k++]);
								bPirateCamp=(n==1)?true:false;
								Spider=System.Convert.ToInt32(list[k++]);
								Chicken=System.Convert.ToInt32(list[k++]);
								n=System.Convert.ToInt32(list[k++]);
								bCooperative=(n==1)?true:false;
								
								
								Report(System.Convert.ToString(k)+" Parameter");
								
								// The board width is Ocean*2+256*MapSize, so this check keeps the
								// size positive and within int before any allocation.
								if(MapSize<1 || Ocean<0 || (long)MapSize*256+(long)Ocean*2>int.MaxValue)
								{Report("invalid map size");
									return false;
								}
								// For example MapSize 2 and Ocean 16 give MAX_Lab 256, a 544 by
								// 288 board, and Tiefx and Tiefy of 144.
								MAX_Lab=128*MapSize;
								Report("Map Size:"+System.Convert.ToString(MapSize));


								Tiefx=(MAX_Lab+Ocean*2)/2;
								Tiefy=(MAX_Lab+Ocean*2)/2;
								gameBoard = new TileLocation[Ocean*2+MAX_Lab*2, Ocean*2+MAX_Lab];	

								// Start positions are quadrant centres. With MAX_Lab 256 and Ocean
								// 16, x1 is 64, giving player 0 at (48,48), player 1 at (240,48),
								// player 2 at (240,240) and player 3 at (48,240).
								int x1=MAX_Lab/4;
								PlayerTyp P=(PlayerTyp) Player[0];
								P.x=x1/2+Ocean;P.y=x1/2+Ocean;P.bActivated=true;
								Player[0]=P;
								P=(PlayerTyp) Player[2];
								P.x=3*x1+x1/2+Ocean;P.y=3*x1+x1/2+Ocean;P.bActivated=true;
								Player[2]=P;
								P=(PlayerTyp) Player[1];
								P.x=3*x1+x1/2+Ocean;P.y=x1/2+Ocean;
								Player[1]=P;
								P=(PlayerTyp) Player[3];
								P.x=x1/2+Ocean;P.y=3*x1+x1/2+Ocean;
								Player[3]=P;
								// Starting resources are applied to the first four players only.
								for(int n1=0;n1<4;n1++)
								{P=(PlayerTyp) Player[n1];
									P.Food =SFood;
									P.Wood =SWood;
									P.Stone =SStone;
									P.Gold =SGold;
									P.Iron =SIron;
									P.Power =SMana;
									Player[n1]=P;
								}
							}
							// mut3 is held while slot states are applied. State 0 is AI, 1 is
							// connected (remote unless it is this client) and 2 is deactivated.
							mut3.WaitOne();
							for(int n=0;n<PlayerMax;n++)
							{PlayerTyp P=(PlayerTyp) Player[n];
								int m=System.Convert.ToInt32(list[n+1]);
								switch (m)//0=KI,1=Connected,2=defeated
								{case 0:P.bActivated=true;P.bKI=true;break;
									case 1:P.bActivated=true; if(n!=plnr){ P.bRemote=true;}break;
									case 2:P.bActivated=false;break;
								}
								// The view position is moved to this client's own player.
								if (plnr==n) {vx=P.x;vy=P.y;}
								Player[n]=P;
							}
							mut3.ReleaseMutex();   
						}
						else
						{Report("game full");
						}
					}
					else
					{Report("response wrong len");
					}
				}
				else if (result.StartsWith("SayBye"))
				{SayBye();
				}
			}
			return b;
		}
		public bool GameReady()
		{bool R=false;
			if(IP!=string.Empty)
			{
				string request="Ready"+Convert.ToString(plnr);
				Report(">"+request);
				string result=Send(request);
				if (result.StartsWith("Status"))
				{Report("<"+result);
					
					// The reply after "Status" holds PlayerMax slot states first, then player
					// names from entry 4 onward.
					string s=result.Substring(6);
					char[] ch =new char[1];
					ch[0]=';';
					String[] list=s.Split(ch);
					if(list.Length >=4 && list.Length>=4+PlayerMax)
					{R=true;
						int myPlayerNr=0;
						mut3.WaitOne();// grab control
						for(int n=0;n<PlayerMax;n++)
						{PlayerTyp P=(PlayerTyp) Player[n];
							int state=System.Convert.ToInt32(list[n]);//0=KI,1=Connected,2=defeated
							switch (state)
							{case 0:P.bActivated=true;P.bKI=true;break;
								// iPlayersOnline counts the slots in state 1.
								case 1:myPlayerNr++;P.bActivated=true;P.bConfirmed=true; if(n!=plnr){P.bRemote=true;}break;
								// A state-2 slot keeps the player activated here but makes the
								// whole call report not ready.
								case 2:P.bActivated=true;R=false;break;
							}
								
							P.Name=list[4+n];
							Player[n]=P;
						}
						mut3.ReleaseMutex();   
						iPlayersOnline=myPlayerNr;
					}
					else
					{Report("response wrong len");
					}
					if(R){Report("Start from server");}
				}
				else if (result.StartsWith("SayBye"))
				{SayBye();
				}
			}
			return R;
		}
		public bool GetReadyNetwork()
		{bool b=false;
			Report("getReady..");
			string request="Yoho, hello Tribes !";
			Report(">"+request);
			string result=Send(request);
			if (result.StartsWith("HelloPlayer"))
			{Report("<"+result);
				string s=result.Substring(11);
				char[] ch =new char[1];
				ch[0]=';';
				String[] list=s.Split(ch);
				// Success needs only a "HelloPlayer" reply with at least five entries; nothing in
				// it is stored.
				if(list.Length >=5)
				{b=true;
				}
			}
			
			return b;
		}
		public bool GameJoin()
		{bool R=false;
			Report("loading..");
			// The join request carries plnr, so GameLogin must have set it first; any reply
			// starting with "Ok" counts as success.
			string request="Init"+plnr;
			Report(">"+request);
			string result=Send(request);
			if(result.StartsWith("Ok"))
			{Report("<"+result);R=true;
			}
			return R;  
		}
		
	}
}
