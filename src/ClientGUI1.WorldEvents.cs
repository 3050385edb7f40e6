/*
 * Runs world-level events and input helpers for the game form: positional sound near the view
 * centre, high-score placement, mouse-to-tile conversion, fog reveal and walkability tests on
 * gameBoard. The spawners share one pattern. Each fills a MonsterTyp from its MT template and adds
 * it to Monster. Leaders and apocalypse spawns also get 60000 plus their list index written into a
 * board layer. DoApocalypse drives the timed chain: when ApokalypseCtr runs out it releases queued
 * APO spawns, then calls PirateAttack (four PirateLanding calls) and DungeonMinos, both scaled by
 * the shared PirateCtr.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		int ControlSound(int x, int y, int nr, int f)
		{
			int plr = -1;
			// Only sources closer than 20 tiles in Manhattan distance to the view centre vx, vy
			// are played, and r keeps that distance once any player is in Modus 3.
			int r = 20;
			int pt = 0;
			for(int pl = 0; pl < PlayerMax; pl++)
			{
				PlayerTyp p = (PlayerTyp)Player[pl];
				if(p.Modus == 3)
				{
					if((System.Math.Abs(x-vx) + System.Math.Abs(y-vy)) < r)
					{
						r = (System.Math.Abs(x-vx) + System.Math.Abs(y-vy));
						// A source 3 tiles right of the view centre gives pt 300.
						pt = -(vx - x)*100;
					}
				}
			}
			if(r < 20)
			{
				if(DETAIL > 1)
					Report("SoundCtrl:" + pt + " " + r + " " + f);
				// The last argument drops by 100 per tile: distance 0 gives -700, distance 5 gives
				// -1200, distance 19 gives -2600.
				ControlCSound(nr, f, pt, -700-r*100);
			}
			return(plr);
		}

		public bool CheckHiScore()
		{
			bool rtl = false;
			// ranked marks players placed earlier in this call, so a later insertion can push
			// their HiScoreRank down one.
			bool[] ranked = new bool[PlayerMax];
			// Rows 0 to 4 form the local table; rows from 5 upward can take world scores.
			RowMax = 5;

			for(int pl = 0; pl < PlayerMax; pl++)
			{
				PlayerTyp p = (PlayerTyp)Player[pl];
	  
				if(p.bMoved){
					bool bp = false;
					// At most one world score is copied per player: the first of the 24 world
					// entries below the player's score, while the player is still under local row
					// 4.
					if(this.bInternetHiScoreLoaded)
					for(int i = 0; i < 24; i++)
					{ if(!bp)
						{ HiScoreTyp whse = (HiScoreTyp)WorldHiScore[i];
							HiScoreTyp hse1 = (HiScoreTyp)HiScore[4];
							if(p.Score > whse.Score && p.Score < hse1.Score)
							{ HiScoreTyp hs2 = (HiScoreTyp)HiScore[RowMax];
								hs2.Score = whse.Score;
								HiScore[RowMax] = hs2;
								RowMax++;
								bp = true;
							}
						}
					}
					bp = false;
					for(int i = 0; i < RowMax; i++)
					{ if(!bp)
						{ HiScoreTyp hse = (HiScoreTyp)HiScore[i];
							// The first row the player beats becomes that player's row; bp stops
							// later rows being taken as well.
							if(p.Score > hse.Score)
							{
								bp = true;
								// Shifts rows i to 3 down one place and drops row 4. Example: 100,
								// 80, 60, 40, 20 and a player with 70 gives i = 2 and a table of
								// 100, 80, 70, 60, 40.
								for(int j = 4; j > i; j--)
								{
									HiScoreTyp hse2 = (HiScoreTyp)HiScore[j];
									HiScoreTyp hse3 = (HiScoreTyp)HiScore[j-1];
									hse2 = hse3;
									HiScore[j] = hse2;
								}
								for(int q = 0; q < pl; q++)
								{
									if(ranked[q])
									{
										PlayerTyp pq = (PlayerTyp)Player[q];
										// Earlier placed players at or below the new row move one
										// rank down, while a rank already at 4 stays at 4.
										if(pq.HiScoreRank >= i && pq.HiScoreRank < 4)
										{
											pq.HiScoreRank++;
											Player[q] = pq;
										}
									}
								}
								hse.Score = p.Score;
								// The three characters are left unset as -1, and HiScorePos and
								// HiScoreValue restart at 0.
								hse.Char1 = -1;
								hse.Char2 = -1;
								hse.Char3 = -1;

								HiScore[i] = hse;
								rtl = true;
								p.HiScoreRank = i;
								p.HiScorePos = 0;
								p.HiScoreValue = 0;
								ranked[pl] = true;

								Player[pl] = p;
							}
						}
					}
					if(TEST > 0)
						Report("CheckHiScore" + (pl+1) + " " + p.HiScoreRank);
				}
			}

			return(rtl);
		}


		public void ComputeMousePos()
		{
			if(bFull)
			{
				DW = GetVideoWidth();
				DH = GetVideoHeight();
				mx = System.Windows.Forms.Cursor.Position.X-32;
  
				// On adapter 1 the position is shifted onto that screen: DW is added when
				// ScreenLeft is negative, otherwise the first screen's right edge is subtracted.
				if(Adapter == 1)
				{
					if(ScreenLeft < 0)
						mx += DW;
					else
						mx -= System.Windows.Forms.Screen.AllScreens[0].Bounds.Right;
				}
				my = System.Windows.Forms.Cursor.Position.Y-16-ScreenTop;
			}
			else
			{
				DW = D.Width;
				DH = D.Height;
				mx = System.Windows.Forms.Cursor.Position.X-D.Left-32;
				my = System.Windows.Forms.Cursor.Position.Y-D.Top-16;
			}

			if(mx >= 0 && my >= 0 && mx < DW && my < DH)
			{
				float Xsz = 32.0f;
				float Ysz = 32.0f;

				float cx = DW/2;
				float cy = DH/2;

				float tx = -(cx-mx);
				// The vertical offset is doubled, so 16 pixels up counts as one full 32-unit step.
				float ty = (cy-my)*2.0f;
      
				PlayerTyp p = (PlayerTyp)Player[plnr];
				int vx3 = vx;
				int vy3 = vy;

				// Example with DW 800, DH 600: mx 432, my 300 gives tx 32, ty 0, so pl2x = vx+1
				// and pl2y = vy-1; mx 400, my 284 gives ty 32 and both one below vx, vy.
				pl2x = (int)(vx3 + tx/Xsz - ty/Ysz);
				pl2y = (int)(vy3 - tx/Xsz - ty/Ysz);

				bCursorInside = true;
			}
			else
				bCursorInside = false;

			// The middle button recentres the view on the own player, or on AlarmX, AlarmY when
			// AlarmX is non-zero.
			if(System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Middle)
			{
				if(AlarmX == 0)
				{
					PlayerTyp p = (PlayerTyp)Player[plnr];
					vx = (int)p.x;
					vy = (int)p.y;
				}
				else
				{
					vx = AlarmX;
					vy = AlarmY;
				}
			}
		}


		public void ClearHorizont(int x, int y, int r1, bool bCandles, int nr)
		{
			int r = r1;
			// Beyond the first area the radius is cut by 3, to at least 1, and candles add 3 back:
			// r1 5 gives 2, or 5 with candles.
			if(x > Ocean*2+MAX_Lab)
			{
				r -= 3;
				if(r < 1)
					r = 1;
      
				if(bCandles)
					r += 3;
			}

			int r2 = 0;
			// nr picks one visibility bit (1, 2, 4 or 8), so each value keeps its own flag; any
			// other nr ORs in 0 and changes nothing.
			switch(nr)
			{
				case 0:
					r2 = 1;
					break;
				case 1:
					r2 = 2;
					break;
				case 2:
					r2 = 4;
					break;
				case 3:
					r2 = 8;
					break;
			}

			// Covers the 2r by 2r square from x-r to x+r-1, with the checks keeping indices inside
			// gameBoard.
			for(int i = 0; i < r*2; i++)
			{
				if(x+i-r+1 < gameBoard.GetLength(0) && x+i-r >= 0)
				for(int j = 0; j < r*2; j++)
				{
					if(y+j-r+1 < gameBoard.GetLength(1) && y-r+j >= 0)
					{
						TileLocation tl = this.gameBoard[x-r+i,y-r+j];
						tl.Visible = (TileIndex)((int)tl.Visible | r2);
						gameBoard[x-r+i,y-r+j] = tl;
					}
				}
			}
		}


		public int FreeWay(int x, int y, int dir, bool bGates)
		{ return(FreeWay(x,y,dir, bGates, false));
		}


		public int FreeWay(int x, int y, int dir, bool bGates, bool bMarine)
		{
			// Returns 0 when the tile can be entered and 4 when blocked; positions off the board
			// are blocked.
			int rtl = 0;
			if(x < MAX_Lab*2 + Ocean*2 && y < MAX_Lab + Ocean*2 && x >= 0 && y >= 0)
			{
				// Ground is stored one above its index. Land walkers pass only on the four listed
				// ranges, and marine units only on 2745 to 2774.
				int tr = (int)gameBoard[x,y].Ground-1;
				if(bMarine)
				{
					if(tr >= 2745 && tr < 2775)
						rtl = 0;
					else
						rtl = 4;
				}
				else
				{
					if(tr >= 2700 && tr < 2730)
						rtl = 0;
					else if(tr >= 3075 && tr < 3151)
						rtl = 0;
					else if(tr >= 4410 && tr < 4501)
						rtl = 0;
					else if(tr >= 2805 && tr < 2820)
						rtl = 0;
					else
						rtl = 4; 
				}
				// A Middle entry of 2 or more blocks whatever the ground allowed, which includes
				// units marked as 60000 plus index.
				tr = (int)gameBoard[x,y].Middle-1;
				if(tr > 0)
					rtl = 4;
			}
			else
				rtl = 4;


			return(rtl);
		}


		public void PirateLanding(int x, int y, int dir, int power)
		{
			// x and y are inner coordinates, and Ocean is added to reach board coordinates.
			if(Inside(x+Ocean, y+Ocean))
			{
				int Typ = 33;
				TMonsterTyp tm = (TMonsterTyp)MT[Typ];

				MonsterTyp m = new MonsterTyp();
				m.Aggro = 30;
				m.x = (x+Ocean);
				m.y = (y+Ocean);
				m.dx = 0;
				m.dy = 0;
				m.fmode = 0;
				m.Modus = 0;
				m.Typ = Typ;
				m.dir = dir;
				m.StealthCtr = 0;
				m.CountDown = 0;
				m.Live = tm.Live;
				// Only the leader is written into the Middle layer, as 60000 plus the index Add
				// returned.
				int numMonster = Monster.Add(m);
				gameBoard[m.x, m.y].Middle = (TileIndex)(60000+numMonster);


				for(int i = 0; i < power; i++)
				{
					Typ = 30;
					// Every fourth follower is type 31 and every tenth type 32, the rest type 30:
					// power 12 gives eight of type 30, three of 31 and one of 32.
					if((i % 4) == 3)
						Typ = 31;
					if((i % 10) == 9)
						Typ = 32;
					tm = (TMonsterTyp)MT[Typ];

					m = new MonsterTyp();
					m.Aggro = tm.StartAggro;
					if(this.bApokalypse)
						m.Aggro = 40;
					m.x = x+Ocean+dirx[dir]*3;
					m.y = y+Ocean+diry[dir]*3;
					if(Inside(m.x, m.y))
					{
						m.dx = 0;
						m.dy = 0;
						m.fmode = 0;
						m.Modus = 0;
						m.Typ = Typ;
						m.dir = dir;
						m.StealthCtr = 0;
						m.CountDown = 0;
						m.Live = tm.Live;
						Monster.Add(m);
					}
				}
			}
		}

		public void DungeonMinos()
		{

			// Minotaurs come only after at least one pirate attack and while bDungeon is false;
			// otherwise only the rumble message shows.
			if(PirateCtr > 0 && !bDungeon)
			{
				Report("Minos !");
				DisplayText = "Minotaurs have risen from the dungeon";
				// The four spawn points are corners of the inner square from p to 3p, each moved
				// 10 tiles inward.
				int p = MAX_Lab/4;
 
				for(int i = 0; i < 4; i++)
				{
					int x = 0;
					int y = 0;

					switch(i)
					{
						case 0:
							x = Ocean+p+10; 
							y = Ocean+p+10; 
							break;
						case 1:
							x = Ocean+3*p-10; 
							y = Ocean+p+10; 
							break;
						case 2: 
							x = Ocean+3*p-10; 
							y = Ocean+3*p-10; 
							break;
						case 3: 
							x = Ocean+p+10; 
							y = Ocean+3*p-10; 
							break;
					}
					int plc = 0;
					// The loop runs while plc <= PirateCtr, so each point gets up to PirateCtr+1
					// monsters and at most 8 from its free neighbours; PirateCtr 2 gives up to 3.
					for(int dir = 0; (plc <= PirateCtr) && (dir < 8); dir++)
					{
						int x2 = x+dirx[dir];
						int y2 = y+diry[dir];
						if(FreePeon(x2, y2, false, false))
						{
							plc++;
							int Typ = 7;
							if(bApokalypse)
								Typ = 25;
							TMonsterTyp tm = (TMonsterTyp)MT[Typ];

							MonsterTyp m = new MonsterTyp();
							m.Aggro = tm.StartAggro;
							if(this.bApokalypse)
								m.Aggro = 40;
							m.x = x2;
							m.y = y2;
							m.dx = 0;
							m.dy = 0;
							m.fmode = 0;
							m.Modus = 0;
							m.Typ = Typ;
							m.dir = dir;
							m.StealthCtr = 0;
							m.CountDown = 0;
							m.Live = tm.Live;
							Monster.Add(m);
						}
					}
				}
			}
			else
				this.DisplayText = "you heard some rumbles from underground";

			DisplayCtr = 100;
		}

		public void PirateAttack()
		{
			// PirateCtr grows first, so each call adds one follower per landing.
			this.PirateCtr ++;
			// Each landing picks one of two edge spots at random: 1 or MAX_Lab-2 on one axis, p+p2
			// or 2p+p2 on the other; with MAX_Lab 80 these are 30 and 50.
			int p = MAX_Lab/4;
			int p2 = p/2;

			int x = 0;
			int y = 0;
			int dir = 0;

			if(RandNext(2) == 0)
			{
				x = 1; 
				y = p+p2;
				dir = 1;
			}
			else
			{
				x = p+p2; 
				y = 1;
				dir = 5;
			}
			PirateLanding(x+dirx[dir], y+diry[dir], dir, this.PirateCtr);

			if(RandNext(2) == 0)
			{
				x = 2*p+p2;
				y = MAX_Lab-2;
				dir = 1;
			}
			else
			{
				x = MAX_Lab-2;
				y = 2*p+p2;
				dir = 5;
			}
			PirateLanding(x+dirx[dir], y+diry[dir], dir, this.PirateCtr);

			if(RandNext(2) == 0)
			{
				x = 2*p+p2;
				y = 1;
				dir = 3;
			}
			else
			{
				x = MAX_Lab-2;
				y = p+p2; 
				dir = 7;
			}
			PirateLanding(x+dirx[dir], y+diry[dir], dir, this.PirateCtr);

			if(RandNext(2) == 0)
			{
				x = 1;
				y = 2*p+p2; 
				dir = 3;
			}
			else
			{
				x = p+p2; 
				y = MAX_Lab-2;
				dir = 7;
			}
			PirateLanding(x+dirx[dir], y+diry[dir], dir, this.PirateCtr);

		}

		public void Reports()
		{
			int plr = -1;
			int n = 0;
			// A random 0 to 3 picks the statistic: population, gold, rank, or smallest population.
			int rn = RandNext(4);
			switch(rn)
			{
				case 0: 
	  
					for(int pr = 0; pr < PlayerMax; pr++)
					{
						PlayerTyp p = (PlayerTyp)Player[pr];
						// Only living players count, and strict > keeps the lower index on ties;
						// if every value is 0, nobody is found and plr stays -1.
						if(p.Peons > n && p.Live > 0)
						{
							plr = pr; 
							n = p.Peons;
						}
					}
					if(plr == plnr)
						DisplayText = "Your Empire has the largest population of the world.";
					else
					{
						// Indices 0 to 3 map to north, west, south and east; other indices set no
						// text.
						switch(plr)
						{
							case 0: 
								DisplayText = "The northern Empire has the largest population of the world.";
								break;
							case 1:
								DisplayText = "The western Empire has the largest population of the world.";
								break;
							case 2: 
								DisplayText = "The southern Empire has the largest population of the world.";
								break;
							case 3: 
								DisplayText = "The eastern Empire has the largest population of the world.";
								break;
						}
					}

					break;
  
				case 1: 
					for(int pr = 0; pr < PlayerMax; pr++)
					{
						PlayerTyp p = (PlayerTyp)Player[pr];
						if(p.Gold > n && p.Live > 0)
						{
							plr = pr; 
							n = p.Gold;
						}
					}
					if(plr == plnr)
						DisplayText = "Your Empire is the richest of the world.";
					else
					{
						switch(plr)
						{
							case 0: 
								DisplayText = "The northern Empire is the richest of the world.";
								break;
							case 1:
								DisplayText = "The western Empire is the richest of the world.";
								break;
							case 2: 
								DisplayText = "The southern Empire is the richest of the world.";
								break;
							case 3: 
								DisplayText = "The eastern Empire is the richest of the world.";
								break;
						}
					}
					break;
  
				case 2: 
					for(int pr = 0; pr < PlayerMax; pr++)
					{
						PlayerTyp p = (PlayerTyp)Player[pr];
						if(p.Rank > n && p.Live > 0)
						{
							plr = pr; 
							n = p.Rank;
						}
					}
					if(plr == plnr)
						DisplayText = "Your Empire is among the most advanced in the world.";
					else
					{
						switch(plr)
						{
							case 0: 
								DisplayText = "The northern Empire is among the most advanced in the world.";
								break;
							case 1:
								DisplayText = "The western Empire is among the most advanced in the world.";
								break;
							case 2: 
								DisplayText = "The southern Empire is among the most advanced in the world.";
								break;
							case 3: 
								DisplayText = "The eastern Empire is among the most advanced in the world.";
								break;
						}
					}
					break;
  
				case 3: 
					// Starting at 999 finds the living player with the fewest peons, if below 999.
					n = 999;
					for(int pr = 0; pr < PlayerMax; pr++)
					{
						PlayerTyp p = (PlayerTyp)Player[pr];
						if(p.Peons < n && p.Live > 0)
						{
							plr = pr; 
							n = p.Peons;
						}
					}
					if(plr == plnr)
						DisplayText = "Your Empire is not as strong as it should be..";
					else
					{
						switch(plr)
						{
							case 0: 
								DisplayText = "The northern Empire is ridiculous in strength.";
								break;
							case 1:
								DisplayText = "The western Empire is ridiculous in strength.";
								break;
							case 2: 
								DisplayText = "The southern Empire is ridiculous in strength.";
								break;
							case 3: 
								DisplayText = "The eastern Empire is ridiculous in strength.";
								break;
						}
					}
					break;
			}
			if(plr >= 0)
				DisplayCtr = 500;
		}

		public void DoApocalypse()
		{
			// Each call counts down by one, and the rest runs only when the counter reaches zero.
			if(--ApokalypseCtr == 0)
			{
				if(DETAIL > 0)
					Report("Apocalypse now");
				int z = APO.Count-1;
				// Walks APO from the end. Spawned items hold Typ -1 and are skipped, and items
				// whose spot is not free stay queued for the next apocalypse.
				for(int i = z; i >= 0; i--)
				{
					ApokalypseItem ai = (ApokalypseItem)APO[i];
					if(ai.Typ >= 0)
					{
						TMonsterTyp tm = (TMonsterTyp)MT[ai.Typ];
						if(FreePeon(ai.x, ai.y, tm.bAir, false))
						{
							MonsterTyp m = new MonsterTyp();
							m.Aggro = tm.StartAggro;
							m.x = ai.x;
							m.y = ai.y;
							if(Inside(m.x, m.y))
							{
								m.dx = 0;
								m.dy = 0;
								m.fmode = 0;
								m.Modus = 0;
								m.Typ = ai.Typ;
								m.dir = RandNext(8);
								m.StealthCtr = 0;
								m.CountDown = 0;
								// Types 23 to 26 start in Modus 3 with CountDown at 20 times the
								// tipping animation length, and play sound 47.
								if(m.Typ >= 23 && m.Typ <= 26)
								{
									m.CountDown = tm.AnimationTippingLength*20;
									m.Modus = 3;
									this.PlayFightSound(m.x, m.y, 47);
								}
								m.Live = tm.Live;

								bool bx = false;
								int nr = 0;
								// A dead entry (Live <= 0 and Modus 2) is reused before the list
								// grows, so nr is the index written into the board.
								for(int j = 0; (!bx) && j < Monster.Count; j++)
								{
									MonsterTyp m3 = (MonsterTyp)Monster[j];
									if(m3.Live <= 0 && m3.Modus == 2)
									{
										bx = true;
										nr = j;
										Monster[j] = m;
									}
								}
								if(!bx)
									nr = Monster.Add(m);

								ai.Typ = -1;
								APO[i] = ai;
			
								if(tm.bAir)
									gameBoard[m.x, m.y].Foreground = (TileIndex)(60000+nr);
								else
									gameBoard[m.x, m.y].Middle = (TileIndex)(60000+nr);
     
							}
						}
					}
				}

				// The wait shrinks by 1000 each time until ApokalypseIntervall reaches 19:
				// interval 5 waits 15000 calls, and the floor is 1000.
				ApokalypseCtr = 20000 - ApokalypseIntervall * 1000;
				if(ApokalypseIntervall < 19)
					ApokalypseIntervall ++;

				// Raising PirateCtr to 12 before PirateAttack adds one means each landing brings
				// at least 13 followers and DungeonMinos sees PirateCtr above zero.
				if(PirateCtr < 12)
					PirateCtr = 12;
				PirateAttack();
				this.DungeonMinos();

				// Eight type 28 monsters stand on a ring of radius MAX_Lab/2-4 around the first
				// area's centre, with direction index (i+4)%8.
				int x = MAX_Lab/2+Ocean;
				int y = MAX_Lab/2+Ocean;
				int r = MAX_Lab/2-4;
				for(int i = 0; i < 8; i++)
				{
					int x2 = x+dirx[i]*r;
					int y2 = y+diry[i]*r;
					TMonsterTyp tm = (TMonsterTyp)MT[28];

					MonsterTyp m = new MonsterTyp();
					m.Aggro = 40;
					m.x = (x2);
					m.y = (y2);
					m.dx = 0;
					m.dy = 0;
					m.fmode = 0;
					m.Modus = 0;
					m.Typ = 28;
					m.dir = (i+4)%8;
					m.StealthCtr = 0;
					m.CountDown = 0;
					m.Live = tm.Live;
					if(Inside(m.x, m.y))
						Monster.Add(m);
				}

				// A second ring of radius MAX_Lab/4-4 is centred in the second area at the same y,
				// and spawns failing Inside are dropped.
				x = MAX_Lab+MAX_Lab/2+2*Ocean;
				r = MAX_Lab/4-4;
				for(int i = 0; i < 8; i++)
				{
					int x2 = x+dirx[i]*r;
					int y2 = y+diry[i]*r;
					TMonsterTyp tm = (TMonsterTyp)MT[28];

					MonsterTyp m = new MonsterTyp();
					m.Aggro = 40;
					m.x = (x2);
					m.y = (y2);
					m.dx = 0;
					m.dy = 0;
					m.fmode = 0;
					m.Modus = 0;
					m.Typ = 28;
					m.dir = (i+4)%8;
					m.StealthCtr = 0;
					m.CountDown = 0;
					m.Live = tm.Live;
					if(Inside(m.x, m.y))
						Monster.Add(m);
				}

				this.DisplayText = "Apocalypse Now !";
				this.DisplayCtr = 100;
			}

		}
	}
}
