/*
 * Runs the game's worker loop: Game() dispatches on the shared Phase field until WorkerAlive goes
 * false, and each case does one step and usually assigns the next Phase. The attract sequence goes
 * from phase 16 to 2, 3, 4 and 17, then to 18 or back to 16. Starting a game runs phases 6, 7 and
 * 8 into the playing phase 10, and level changes pass through 11, 12 and 13. Most waits are loops
 * of short sleeps that also test Phase, so a Phase change made elsewhere ends them early, and
 * several then hold while bPause is set. Phase 10 runs game ticks while holding mut3, and phase 15
 * writes the hall of fame file once every ranked player has filled in all three characters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Text;

using System.IO;
using System.Threading;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Thread body: loops until WorkerAlive is cleared, running the case that matches the
		/// current Phase on each pass.
		/// </summary>
		public void Game()
		{
			
			// Only ArgumentNullException is caught, and it ends the loop by returning; any other
			// exception leaves Game() unhandled.
			try 
			{			
				if (TEST >0)
				 Report("-ARCHON Thread started.");
				
				if (DETAIL > 0)
				 Report("- Detail Modus:" + DETAIL);
				
				// Scratch variables shared by phase 10 (sound pairing), phase 15 (player and file
				// loops) and others.
				int x,y,z,w;
				
				Thread.Sleep(100);
				
				while (WorkerAlive)
				{
					switch(Phase)
					{
						// Hi-score screen: Phase moves to 3 first, so the wait below runs while
						// phase 3 is already set.
						case 2:
							{
								Phase=3;
								RowMax=5;
								
								if (Phase==3 && RandNext(4)==0 && !bGameOver)
									PlayLobbySound(15);

								if (TEST>0) Report("Phase 3: Hi Score");
																
								// Breaks at i=6 after sleeping for i=1..5, so the screen lasts
								// about five seconds unless Phase changes.
								int i = 0;
								while (WorkerAlive)
								{
									i++;
									if (i>=6 || Phase!=3) break;
									Thread.Sleep(1000);
								}
								while (WorkerAlive && bPause)
									Thread.Sleep(1000);
						

							}
							break;							
						// Monster screen: ScoreTable starts 32 below the video height and counts
						// down once per 20 ms step.
						case 3:
							{
								Phase=4;
								int h= GetVideoHeight();
								int width= GetVideoWidth();
								ScoreTable=h-32;
								if (RandNext(6)==0)
									PlayLobbySound(46);
								
								if (TEST>0) Report("Phase 4: Monsters");
								int i = 0;
								int rs=1024;
								// On large displays the start is halved, e.g. height 720 gives
								// 688, then 344.
								if ((width>=960) && (h>=640))
								{	ScoreTable/=2;}
								// Up to 1023 steps of 20 ms (about 20 s), with ScoreTable dropping
								// by one each step and pausing holding the count.
								while (WorkerAlive)
								{
									i++;
									if (i>=rs || Phase!=4) break;
		
									Thread.Sleep(20);
									ScoreTable--;
									while (WorkerAlive && bPause)
									{
										Thread.Sleep(1000);
									}
									
								}
							}
							break;
						// Without a game over this goes straight to phase 17. After a game over it
						// shows phase 5 for about four seconds first and then moves on to 17,
						// unless something else changed Phase meanwhile.
						case 4:
							if (bGameOver==false)
							{
								Phase=17;
							}
							else
							{
								if (RandNext(3)==0)
									PlayLobbySound(RandNext(25));
								Phase=5;
								
								if (TEST>0) Report("Phase 5: Last Game");
								int i = 0;
								while (WorkerAlive)
								{
									i++;
									if (i>=5 || Phase!=5) break;
									Thread.Sleep(1000);
								}
								while (WorkerAlive && bPause)
									Thread.Sleep(1000);
								
								if (Phase==5) Phase=17;
							}
							break;
						// Clears bLoadLevel, so a start via phase 6 calls NewGame(false) in phase
						// 8.
						case 6:
							if (TEST>0) Report("Phase 6: get Ready Hi Score");
							
							Thread.Sleep(100);
							Phase=7;
							bLoadLevel=false;
							break;
						// Two sleeps of 100 ms (i=1 and 2) before the break at i=3, with no Phase
						// check.
						case 7:
							if (TEST>0) Report("Phase 7: get Ready");
							{
								int i = 0;
								
								while (WorkerAlive)
								{
									i++;
									if (i>=3) break;
									Thread.Sleep(100);
								}
							}							
							Phase=8;
							break;
						case 8:
							if (TEST>0) Report("Phase 8: get Ready Go");
							{
								int i = 0;
								while (WorkerAlive)
								{
									i++;
									if (i>=3) break;
									Thread.Sleep(100);
								}
							}
							if (TEST>0) Report("Phase 10: RUN " + PlayerMax + " Player");
							// bLoadLevel decides how NewGame sets up. When it is set, bDSD can
							// route through the phase 13 banner before play starts.
							NewGame(bLoadLevel);
							if (bLoadLevel)
							{
								bLoadLevel=false;
								if (bDSD)
									Phase=13;
								else
									Phase=10;								
							}
							else
							{
								Phase=10;
							}
							// All scroll flags are cleared so no scrolling carries over into the
							// new game.
							bScrollUp=false;
							bScrollRight=false;
							bScrollLeft=false;
							bScrollDown=false;
							
							PlayLobbySound(25);
							break;
						case 9:
							if (TEST>0) Report("Phase 9: Game Over");
							{
								// Two countdowns of 64 and 60 sleeps of 50 ms (about 3.2 s and 3.0
								// s) before CloseGame. A Phase change ends either one early.
								int i = 64;
								while (WorkerAlive)
								{
									i--;
									if (i<0 || Phase!=9) break;
									Thread.Sleep(50);
								}
								i = 60;
								while (WorkerAlive)
								{
									i--;
									if (i<0 || Phase!=9) break;
									Thread.Sleep(50);
								}
							}
							CloseGame();
							break;
						// Playing phase: four ticks run while holding mut3, and the network check
						// runs only after it is released.
						case 10:
							
							mut3.WaitOne();	
						
							for (int tick=0; tick<4; tick++)
							{
								DateTime da;
								da=DateTime.Now;
								
								// TestPhase records which step of the tick is running.
								TestPhase=1;
								Round++;
								// Every 1000 rounds a fight sound picks two offsets from
								// Round/1000. For example, Round 6000 gives w=6, x=2, y=1, so the
								// offsets are Ocean+2*z and Ocean+z, with z a quarter of MAX_Lab.
								if (Round%1000==0)
								{
									w=Round/1000;
									x=w%4;
									y=(w/4)%4;
									z=MAX_Lab/4;
									PlayFightSound(Ocean + x*z, Ocean + y*z, 87);
								}
								if (Round%TagLen==0)
									TagesWechsel();

								if (LevelCtr>0)
									LevelCtr--;	
								if (ApokalypseCtr>0)
									DoApocalypse();								
								TestPhase=2;
								// Nature runs every fourth round and WorkTC every second round.
								// The player, peon, shot, monster and mouse steps run every round.
								if (Round%4==0)
									Nature();

								TestPhase=3;
								
								bDungeon=false;
								bDungeon2=false;
	
								if (Round%2==0)
									WorkTC();

								TestPhase=4;
								WorkPlayers();
								TestPhase=5;
								WorkPeons();
								TestPhase=51;
								WorkShots();
								TestPhase=500;
								WorkTCShots();
								TestPhase=6;
								WorkMonsters();
								TestPhase=7;
								ReadImmediateMouseData();
								ComputeMousePos();
								
								// Mouse input is read only while the cursor is inside or in full
								// screen. Otherwise only bScrollLeft is cleared.
								if (bCursorInside || bFull)
								{
									
									GetMouseInput(pl2x,pl2y); 
								}
								
								else if (bFull==false)
								{
									bScrollLeft=false;
								}
								TestPhase=8;
								
								if (tick<4)
								{
									DateTime db;
									db=DateTime.Now;
									TimeSpan diff=db-da;
									
									// Pads each tick to GameSpeed ms. With GameSpeed 20, a 7 ms
									// tick sleeps 13 ms and a 25 ms tick sleeps 1 ms. Milliseconds
									// is only the millisecond part of the span.
									if (diff.Milliseconds >= GameSpeed)
										Thread.Sleep(1);
									else
										Thread.Sleep(GameSpeed-diff.Milliseconds);
								}	

	
							}
							mut3.ReleaseMutex();
							if (bNetwork==true)
							{
								TestPhase=9;	
								CheckNet();
							}
							
							// Tested once per block of four ticks, so Reports runs only when Round
							// ends a block exactly on 25000 modulo 50000.
							if (Round%50000==25000)
								Reports();
							
							break;
						
						case 11:
							if (TEST>0) Report("Phase 11: get Ready");
							// Stops WorlukSound only when it holds a value above -10.
							if (WorlukSound > -10)
								StopSound(WorlukSound);
							PlayLobbySound(0);							
							{
								// Stops when i drops below 10, giving 30 sleeps of 50 ms (about
								// 1.5 s). Phase 12 uses the same wait.
								int i = 40;
								while (WorkerAlive)
								{
									i--;
									if (i<10 || Phase!=11) break;
									Thread.Sleep(50);
								}
							}
							Phase=12;
							break;	
						
						case 12:
							if (TEST>0) Report("Phase 12: get Ready go");
							{
								int i = 40;
								while (WorkerAlive)
								{
									i--;
									if (i<10 || Phase!=12) break;
									Thread.Sleep(50);
								}
							}
							NewLevel();
							// The hint is set only the first time Dungeon 3 is reached, because
							// bInternetHiScore stays true afterwards. Later levels clear the hint.
							if (Dungeon==3 && !bInternetHiScore)
							{
								bInternetHiScore=true;
								bInternetHiScoreHint=true;
							}
							else
							{
								bInternetHiScoreHint=false;
							}
							pl1x=176;
							pl1y=144;
							if (bDSD || Dungeon==3 || Dungeon==12 || bInternetHiScoreHint)
								Phase=13;								
							else
								Phase=10;
							break;
							
						case 13:
							if (TEST>0) Report("Phase 13: Double Score Dungeon");
							PlayLobbySound(18);
							{
								
								// 80 sleeps of 50 ms (about 4 s) of banner before play resumes in
								// phase 10.
								int i = 80;
								
								while (WorkerAlive)
								{
									i--;
									if (Phase!=13) break;
									if (i<0) break;
									Thread.Sleep(50);
								}
							}
							Phase=10;
							break;
						
						// Initials entry: the phase stays at 15, polling every 50 ms, until no
						// ranked player has Char3 below zero.
						case 15:
							{
								bool Jump10;
								
								Jump10=true;
								for (z=0; z<PlayerMax; z++)
								{
									PlayerTyp p;
									HiScoreTyp h;
									
									p=(PlayerTyp)Player[z];
									if (p.HiScoreRank>=0)
									{
										h=(HiScoreTyp)HiScore[p.HiScoreRank];
										if (h.Char3<0) Jump10=false;
									}
								}
								if (Jump10)
								{
									//---------------------- save Hi Score
									string HSName="HallOfFame.txt";
		
									StringEncryption STE;
									try 
									{
										STE = new StringEncryption();
										StreamWriter SW = null;
										
										// FileMode.Create replaces any earlier file. Each of the
										// top five entries is written as "Score;Char1;Char2;Char3"
										// plus a newline, passed through EnCodeString and written
										// as its own line.
										FileStream FS = new FileStream(HSName,FileMode.Create,FileAccess.Write);
										SW=new StreamWriter(FS,Encoding.Default);
																				
										for (y=0; y<5; y++)
										{
											HiScoreTyp h;
											h=(HiScoreTyp)HiScore[y];
											string blob;
											string blob2;
											
											blob = h.Score + ";" + h.Char1 + ";" + h.Char2 + ";" + h.Char3 + "\n";
											if (TEST>0) Report(blob);
											blob2 = STE.EnCodeString(blob);
											SW.WriteLine(blob2);
										}
										
										SW.Flush();
										SW.Close();
										
									}
									catch(Exception e)
									{
										// A failed save is reported only when TEST is set, and the
										// flow still goes on to phase 18 or 2.
										if (TEST>0) Report("Error saving "+HSName + " " +e.Message);
									}								
									//------------------------ save Hi Score

									if (bInternetHiScoreLoaded)
									{
										// The hi-score upload runs on its own thread so this loop
										// is not blocked.
										LobbyThread = new Thread(new ThreadStart(LobbyAdder));
										LobbyThread.Name = "Add HiScore Thread";
										LobbyThread.Start();
									}

									Thread.Sleep(1000);
									StopSound(24);
									if (bInternetHiScoreLoaded)
										Phase=18;
									else
										Phase=2;
								}
								else
									Thread.Sleep(50);
								break;
							}
						case 16:
							if (TEST>0) Report("Phase 16: Title Intro");
							{
								int i = 0;
								// With i counting to 19, the colour flash sleeps 100 ms per step
								// only when bSound or bStart is set. Otherwise the loop ends at
								// once without sleeping.
								if (Phase==16 && bStart==false && RandNext(2)==0)
									PlayLobbySound(14);

								 
								bool bSound;
								bSound=false;
								if (RandNext(2)==0)
									bSound=true;
								
								while (WorkerAlive)
								{
									i++;
									if (i>=20 || Phase!=16) break;
									if (bSound || bStart)
									{
										
									
										if (bFull==false)
										{
											// The form colour changes only outside full screen,
											// while the video back colour always follows the same
											// four-step cycle of i % 4.
											switch (i % 4)
											{
												case 0:
													this.BackColor=Color.Red;
													break;
												case 1:
													this.BackColor=Color.DarkGray;
													break;
												case 2:
													this.BackColor=Color.Blue;
													break;
												case 3:
													this.BackColor=Color.Yellow;
													break;
												
											}
										}
										switch (i % 4)
										{
											case 0:
												SetVideoBackColor(255,0,0);
												break;
											case 1:
												SetVideoBackColor(16,32,16);
												break;
											case 2:
												SetVideoBackColor(0,0,255);
												break;
											case 3:
												SetVideoBackColor(255,255,0);
												break;
											
										}
										Thread.Sleep(100);
									}
								}	
								
								if (bFull==false)
									this.BackColor=Color.Black;
								
								SetVideoBackColor(0,0,0);
								while (WorkerAlive && bPause)
									Thread.Sleep(1000);
								
								
								// Clears bStart so the next intro flashes only when the random
								// bSound draw allows it.
								bStart=false;
								if (Phase==16) Phase=2;
							}
							break;
						case 17:
							{
								if (TEST>0) Report("Phase 17: Help");
								int i = 0;
								if (RandNext(4)==0)
									PlayLobbySound(4);

								// Up to 49 steps of 200 ms (about 9.8 s). A networked client that
								// is not the host retries GameLogin each step and stores the
								// result in bOnline.
								while (WorkerAlive)
								{
									i++;
									if (i>=50 || Phase!=17) break;
									if (bNetwork==true && bHost==false)
									{
										if (GameLogin()) 
											bOnline=true;
										else
											bOnline=false;
									}
									Thread.Sleep(200);
								}
								
								while (WorkerAlive && bPause)
									Thread.Sleep(1000);
								
								if (Phase==17)
								{
									if (bInternetHiScoreLoaded)
										Phase=18;
									else
										Phase=16;
								}
								break;
							}
						case 18: 
							if (TEST>0) Report("Phase 18: IWHS");
							{
								int i = 0;
								if (RandNext(2)==0)
									PlayLoopSound(7,0,24);
								
								while (WorkerAlive)
								{
									i++;
									if (i>=50 || Phase!=18) break;
									Thread.Sleep(100);
								}
								while (WorkerAlive && bPause)
									Thread.Sleep(1000);
								
								StopSound(24);
								
								if (Phase==18)
									Phase=16;
							}
							break;
						
						// j sits in the switch's shared scope because this section has no braces.
						// After about five seconds the flow moves to phase 4.
						case 19:
							if (RandNext(6)==0)
								PlayLobbySound(25);
							if (TEST>0) Report("Phase 19: Monsters II");
							int j = 0;
							while (WorkerAlive)
							{
								j++;
								if (j>=6 || Phase!=19) break;
								Thread.Sleep(1000);
							}
							while (WorkerAlive && bPause)
								Thread.Sleep(1000);
						

							if (Phase==19) Phase=4;
							break;
						case 20:
							// No sleep here, so the loop polls GetReadyNetwork again immediately
							// until it succeeds.
							if (Phase==20 && GetReadyNetwork())
							{
								RandomTitle();	
								Phase=21;
							}
							break;
						case 21:
						
							// Polls GameReady every 250 ms, then picks a dungeon and, when DETAIL
							// is above 1, runs DoStats before moving to phase 22.
							if (GameReady())
							{
								RandomDungeon();
								if (DETAIL>1)
									DoStats();
								Phase=22;
							
							}
							else
							{
								Thread.Sleep(250);
							}
							break;
					}
								
				}
			}
			catch (System.ArgumentNullException e)
			{
				if (TEST>0) Report("Exception: " + e.Message);
				return;
			}
		}
	}
}
