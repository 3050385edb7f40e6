/*
 * Advances the world's ambient simulation by one round through the Nature method, which runs a
 * fixed sequence of sections that share the form's fields (gameBoard, RES, Rain, Loot, Player,
 * Round and the weather counters). It animates and operates two teleporter pads, grows and spreads
 * resources, moves rain drops, lightning and the moving weather area, erodes the Visible layer,
 * steps each loot item's state machine, runs a separate tile storm, and beams peons into and out
 * of the dungeon areas. Board cells carry encoded ids: Middle 50000 plus k is resource k, 90000
 * plus u is loot u, and 100000 plus player times 10000 plus peon is a peon.
 */
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
    {
		public void Nature()
		{
			// Locals are declared once and reused across sections, so each section assigns before
			// it reads; r, rr, br and smt start as fresh objects but are replaced when used.
			int x;
			int y;
			int w;
			int c;
			int d;
			int e;
			int chx;
			int cpy;
			int myid;
			int pmain;
			int idx;
			PlayerTyp p;
			Peon pp;
			int pt;
			PeonTyp pT;
			int chnx;
			int chny;
			Resource r = new Resource();
			int xx;
			int yy;
			RainDrop srd;
			int waterpos;
			RainDrop rd;
			int k;
			int neu;
			bool fire;
			int tt;
			int neux;
			int neuy;
			int placeindex;
			Resource rr = new Resource();
			bool bush;
			int bb;  
			Resource br = new Resource();
			int placeindex1;
			int xxx;
			MonsterTyp smt = new MonsterTyp();
			TMonsterTyp st;
			int contCorr;
			LootItem lot;
			LootTyp lt;

#region "Wetter - Wechsel"		
			// The teleporter section runs only every 8th round, so its phase Round / 8 % 90 gives
			// a 90-step cycle; for example Round 16 gives phase 2.
			if(Round%8==0)
			{
	
/* Dungeon 1 Tele */
				chx = Ocean + (MAX_Lab / 2) - 5;
				// chx and cpy anchor the lower pad; the active pad cell is (chx + 4, cpy - 23).
				cpy = Ocean + MAX_Lab - 15;

				// While TelePortCtr is zero the pad follows the idle cycle: phases 0 to 14 draw
				// frames, 66 to 89 step a Ground tile one column to the right, and 15 to 65 clear
				// the foreground.
				if (TelePortCtr == 0)
				{
					if (Round / 8 % 90 < 15)
					{
						// Frame is 6750 + phase + 1, so phase 2 gives 6753.
						gameBoard[chx + 1 + 3, cpy - 19 - 4].Foreground = (TileIndex)(6750 + (Round / 8 % 15) + 1);
						if (Round / 8 % 90 == 1)
						{
							PlayFightSound(chx + 1 + 3, cpy - 19 - 4, 79);
						}
					}
					else if (Round / 8 % 90 > 65)
					{
						if (Round / 8 % 90 > 85)
						{
							gameBoard[chx + 1 + 3 + 3, cpy - 19 - 4].Ground = TileIndex.mg4_2_050_06;
						}
						else if (Round / 8 % 90 > 80)
						{
							gameBoard[chx + 1 + 3 + 3, cpy - 19 - 4].Ground = TileIndex.mg4_2_050_07;
						}
						else if (Round / 8 % 90 > 75)
						{
							gameBoard[chx + 1 + 3 + 3, cpy - 19 - 4].Ground = TileIndex.mg4_2_050_08;
						}
						else if (Round / 8 % 90 > 70)
						{
							gameBoard[chx + 1 + 3 + 3, cpy - 19 - 4].Ground = TileIndex.mg4_2_050_09;
						}
						else
						{
							gameBoard[chx + 1 + 3 + 3, cpy - 19 - 4].Ground = TileIndex.mg4_2_050_10;
						}
					}
					else
					{
						gameBoard[chx + 1 + 3, cpy - 19 - 4].Foreground = TileIndex.Empty;
					}

				}
				else
				{
					// After a beam, TelePortCtr counts down and the frame is (15 - TelePortCtr) %
					// 15 + 1 past 6750: counter 15 gives 6751, counter 14 gives 6752.
					gameBoard[chx + 1 + 3, cpy - 19 - 4].Foreground = (TileIndex)(6750 + ((15 - TelePortCtr) % 15) + 1);
				}

				// A Middle value of at least 100000 is a peon id; the peon must also stand on this
				// exact cell, so an id left on the cell after the peon has moved away does not
				// trigger a beam.
				if ((int)gameBoard[chx + 1 + 3, cpy - 19 - 4].Middle >= 100000)
				{
					myid = (int)gameBoard[chx + 1 + 3, cpy - 19 - 4].Middle;
					// The id decodes as (id - 100000) / 10000 for the player and the remainder for
					// the peon; for example 120005 gives player 2, peon 5.
					pmain = (myid - 100000) / 10000;
					idx = (myid - 100000) % 10000;
					p = (PlayerTyp)Player[pmain];
					pp = (Peon)p.P[idx];
					pt = pp.Typ; pT = (PeonTyp)PT[pt];
					if (pp.X == chx + 1 + 3 && pp.Y == cpy - 19 - 4)
					{
						PlayFightSound(pp.X, pp.Y, 90);
						TelePortCtr += 15;
						Report("Beam Me down");
						// The shift is MAX_Lab - 70 rows up: the pad row Ocean + MAX_Lab - 38
						// lands on Ocean + 32, six rows from the upper pad at Ocean + 38, so the
						// peon does not arrive on that pad.
						pp.Y = pp.Y - (MAX_Lab - 50 - 20);
						pp.DX = pp.X + Round % 4;
						pp.DY = pp.Y - 2;
						// The sub-tile offsets are zeroed so the peon is drawn exactly on its new
						// cell.
						pp.Y32 = pp.X32 = 0;
						p.P[idx] = pp;
						// The pad's Middle is cleared because the peon no longer occupies it.
						gameBoard[chx + 1 + 3, cpy - 19 - 4].Middle = TileIndex.Empty;
						// Only the local player's selected peon moves the view (vx, vy) to follow
						// it.
						if (pmain == plnr && PeonSelected == idx)
						{
							vx = pp.X;
							vy = pp.Y;
							Player[pmain] = p;
						}
						PlayFightSound(pp.X, pp.Y, 79);
					}
				}
				
				// Second pad, anchored near the top; its active cell is (chx + 4, cpy + 33), or
				// Ocean + 38 in rows.
				chx = Ocean + (MAX_Lab / 2) - 5;
				cpy = Ocean + 5;

				if (TelePortCtr == 0)
				{
					if (Round / 8 % 90 < 15)
					{
						gameBoard[chx + 1 + 3, cpy + 29 + 4].Foreground = (TileIndex)(6750 + (Round / 8 % 15) + 1);
						if (Round / 8 % 90 == 1)
						{
							PlayFightSound(chx + 1 + 3, cpy + 29 + 4, 80);
						}
					}
					else if (Round / 8 % 90 > 65)
					{
						if (Round / 8 % 90 > 85)
						{
							gameBoard[chx + 1 + 3 + 3, cpy + 29 + 4].Ground = TileIndex.mg4_2_050_06;
						}
						else if (Round / 8 % 90 > 80)
						{
							gameBoard[chx + 1 + 3 + 3, cpy + 29 + 4].Ground = TileIndex.mg4_2_050_07;
						}
						else if (Round / 8 % 90 > 75)
						{
							gameBoard[chx + 1 + 3 + 3, cpy + 29 + 4].Ground = TileIndex.mg4_2_050_08;
						}
						else if (Round / 8 % 90 > 70)
						{
							gameBoard[chx + 1 + 3 + 3, cpy + 29 + 4].Ground = TileIndex.mg4_2_050_09;
						}
						else
						{
							gameBoard[chx + 1 + 3 + 3, cpy + 29 + 4].Ground = TileIndex.mg4_2_050_10;
						}
					}
					else
					{
						gameBoard[chx + 1 + 3, cpy + 29 + 4].Foreground = TileIndex.Empty;
					}

				}
				else
				{
					gameBoard[chx + 1 + 3, cpy + 29 + 4].Foreground = (TileIndex)(6750 + ((15 - TelePortCtr) % 15) + 1);
				}
				if ((int)gameBoard[chx + 1 + 3, cpy + 29 + 4].Middle >= 100000)
				{
					myid = (int)gameBoard[chx + 1 + 3, cpy + 29 + 4].Middle;
					chnx = (myid - 100000) / 10000;
					chny = (myid - 100000) % 10000;
					p = (PlayerTyp)Player[chnx];
					pp = (Peon)p.P[chny];
					pt = pp.Typ; pT = (PeonTyp)PT[pt];
					if (pp.X == chx + 1 + 3 && pp.Y == cpy + 29 + 4)
					{
						PlayFightSound(pp.X, pp.Y, 79);
						Report("Beam Me up");
						// Moves MAX_Lab - 70 rows down: Ocean + 38 becomes Ocean + MAX_Lab - 32,
						// six rows from the lower pad.
						pp.Y = pp.Y + (MAX_Lab - 50 - 20);
						pp.DX = pp.X + Round % 4;
						pp.DY = pp.Y + 2;
						pp.Y32 = pp.X32 = 0;
						p.P[chny] = pp;
						gameBoard[chx + 1 + 3, cpy + 29 + 4].Middle = TileIndex.Empty;
						TelePortCtr += 15;
						if (chnx == plnr && PeonSelected == chny)
						{
							vx = pp.X;
							vy = pp.Y;
							Player[chnx] = p;
						}
						PlayFightSound(pp.X, pp.Y, 80);
					}
				}
				// The shared counter falls by one per 8 rounds, so one beam keeps both pads in the
				// countdown animation for 15 steps.
				if (TelePortCtr > 0) TelePortCtr--;
			}
				
			// Each resource is read into r, changed, and stored back into RES[x] at its own index,
			// which is the index that board Middle values of 50000 + x refer to.
			for(x=0;x<RES.Count;x++)
			{
				r = (Resource)RES[x];
				// Type 7 loses one unit every 256 rounds; when it reaches zero its board marker is
				// removed.
				if (Round%256 == 0
				    && r.Value > 0
				    && r.Typ == 7)
				{
					if(--r.Value == 0)
					{
						gameBoard[r.X,r.Y].Middle = TileIndex.Empty;
					}
				    RES[x] = r;
				}

				if (Round%16 == 0)
				{
/* Faulfleisch -> Maden */

					if (r.Value > 0 && r.Typ == 15)
					{
						// Type 15 grows by RessourceMultiplier every 16 rounds until it reaches
						// 1200 times the multiplier, then becomes type 16.
						if(r.Value < 1200*RessourceMultiplier) 
						{
							r.Value+=RessourceMultiplier;
						}
						else
						{
							r.Typ = 16;
						}
						// One frame per 100 units: with a multiplier of 1 and Value 350 the frame
						// is 7635 + 3 + 1 = 7639.
						r.Animation = 7635 + (r.Value / (100*RessourceMultiplier)) + 1;
						RES[x] = r;
					}
					
/* Trees */

					if (r.Value > 0 && r.Typ == 0 && r.Ctr == 0
					)
					{
						// Trees with Ctr zero grow by the multiplier every 16 rounds, capped at
						// 10000 times the multiplier.
						if(r.Value < 10000*RessourceMultiplier) 
						{
							r.Value+=RessourceMultiplier;
						}
					
						// The frame is chosen by 2000-unit bands: with a multiplier of 1, Value
						// 4500 falls in band 2 and shows 2913.
						switch (r.Value / (2000*RessourceMultiplier))
						{
							case 0: r.Animation = 2911; break;
							case 1: r.Animation = 2941; break;
							case 2: r.Animation = 2913; break;
							case 3: r.Animation = 2943; break;
							case 4: r.Animation = 2945; break;
							case 5: r.Animation = 2947; break;
							case 6: r.Animation = 2949; break;
							case 7: r.Animation = 2951; break;
							default: r.Animation = 2953; break;
						}

						RES[x] = r;
					}
					
/* Bushes */

					if (r.Value > 0 && r.Typ == 4 && r.Ctr == 0
					)
					{
						// Bushes grow by one unit, not by the multiplier, and stop at 1200 times
						// the multiplier.
						if(r.Value < 1200*RessourceMultiplier) r.Value++;
						// Frames count down by one per 100 units: Value 600 with a multiplier of 1
						// gives 2872.
						r.Animation = 2878 - r.Value / (100*RessourceMultiplier);
						RES[x] = r;
					}
				}
				if (Round%12 == 0)
				{
					if (r.Value > 0 && r.Typ == 11)
					{
						// Type 11 takes one step per multiplier unit every 12 rounds, so its
						// growth rate per round does not depend on the multiplier.
						for (int yz = 0; yz < RessourceMultiplier; yz++)
						{
							if (r.Value < 2750*RessourceMultiplier)
							{
								r.Value +=1;
								// Ctr rises once per 250-unit band at its midpoint: with a
								// multiplier of 1 at 125, 375, 625 and so on.
								if (r.Value % (250*RessourceMultiplier) == 125*RessourceMultiplier)
								{
									r.Ctr++;
								}
							}
							else
							{
								// At 2750 times the multiplier the resource becomes type 12 with
								// 1000 times the multiplier; later steps in the same loop then see
								// type 12 but still only test Value.
								r.Typ = 12;
								r.Value = 1000*RessourceMultiplier;
							}
						}
						RES[x] = r;
					}

				}

				if (Round%16 == 0)
				{
					// A type 9 resource with Ctr zero takes a random step every 16 rounds, only
					// onto a board cell whose Ground is above zero.
					if (r.Typ == 9 && r.Ctr == 0)
					{
						c = RandNext(8);
						d = r.X + dirx[c]; 
						e = r.Y + diry[c];
						if (Inside(d, e))
						{
							if ((int)gameBoard[d, e].Ground > 0) { r.X = d;r.Y = e;}
						}

						// In the first 200 rounds of every 1000, a 1 in 20 chance (when FreePeon
						// allows the cell) puts it on the board and starts Ctr at 1.
						if(Round%1000 < 200 && RandNext(20) == 0 && FreePeon(r.X,r.Y, false, false))
						{
							r.Ctr = 1;
							gameBoard[r.X, r.Y].Middle = (TileIndex)(50000 + x);
						}
						RES[x] = r;																													
					}
				}

				if (r.Typ == 9 && r.Ctr > 0)
				{
					// While shown, Ctr rises every round; when it passes 69 the marker is removed,
					// so it stays 69 rounds and cannot wander meanwhile.
					if (++r.Ctr > (35 * 2 - 1))
					{
						r.Ctr = 0;
						gameBoard[r.X, r.Y].Middle = TileIndex.Empty;
					}
					RES[x] = r;
				}

				// Type 13 refills by one unit per round up to 500.
				if (r.Typ == 13 && r.Value < 500)
				{
					r.Value += 1;
					RES[x] = r;
				}

			}
			// TidenHub alternates between 0 and 1 every 256 rounds.
			w = (Round / 256 % 2);
			switch (w)
			{
					case 0: TidenHub = 0; break;
					case 1: TidenHub = 1; break;
			}
/* Regen */

			if (Rain.Count == 0)
			{
				// The drop list is filled lazily on the first call, with random start counters 0
				// to 99 so the drops fall at different times.
				for (int a = 0; a < RainDrops; a++)
				{
					RainDrop srdx = new RainDrop();

					srdx.X = Tiefx + RandNext(TiefGroesse);
					srdx.Y = Tiefy + RandNext(TiefGroesse);
					srdx.Ctr = RandNext(100);
					Rain.Add(srdx);
				}
			}
			for (int a = 0; a < RainDrops; a++)
			{
				waterpos = 0;
				rd = (RainDrop)Rain[a];
				// Each round a drop's counter rises; past 100 it gives the landing frame offset
				// waterpos, so Ctr 105 shows offset 5.
				if (++rd.Ctr > 100)
				{
					waterpos = rd.Ctr - 100;
				}

				if (bApokalypse)
				{
					// In apocalypse mode frames are 15 apart per step; otherwise they are
					// consecutive from 1336.
					gameBoard[rd.X, rd.Y].Foreground = (TileIndex)(27908 + waterpos * 15 + 1);
				}
				else
				{
					gameBoard[rd.X, rd.Y].Foreground = (TileIndex)(1336 + waterpos);
				}

				// At waterpos 15 (Ctr 115) the drop lands: its tile is cleared, it hits the cell
				// in apocalypse mode, waters any resource there, and is respawned.
				if (waterpos == 15)
				{
					gameBoard[rd.X, rd.Y].Foreground = TileIndex.Empty;
					if (bApokalypse)
					{
						HitIt(rd.X, rd.Y, 5);
					}
           			
					// Middle values 50000 to 59999 are resource ids; k is the RES index.
					if ((int)gameBoard[rd.X, rd.Y].Middle >= 50000 && (int)gameBoard[rd.X, rd.Y].Middle < 60000)
					{
						k = (int)gameBoard[rd.X, rd.Y].Middle - 50000;
						r = (Resource)RES[k];

						if (r.Value > 0 && r.Typ == 11)
						{
							// Watering a type 11 adds one full 250-unit band and its Ctr step at
							// once, and converts it to type 12 at 2750 times the multiplier.
							r.Value += 250*RessourceMultiplier;
							r.Ctr +=1;
							if (r.Value >= 2750*RessourceMultiplier)
							{
								r.Typ = 12;
								r.Value = 1000*RessourceMultiplier;
							}
							RES[k] = r;
						}

						if (r.Value > 0 && r.Typ == 0 && r.Ctr == 0)
						{
							// A tree under the cap gains 500; near the cap it instead tries to
							// seed a neighbour.
							if (r.Value < 10000*RessourceMultiplier-500)
							{
								r.Value += 500;
							}
							else
							{
								fire = false;
								// fire stops the search after the first neighbour with Ground in
								// 2716 to 2729 and an empty Middle, so at most one seedling is
								// added per drop.
								for (tt = 0; tt < 8; tt++)
								{
									if (!fire)
									{
										neux = rd.X + dirx[tt];
										neuy = rd.Y + diry[tt];

										if ((int)gameBoard[neux, neuy].Ground > 2715 && (int)gameBoard[neux, neuy].Ground < 2730)
										{
											if ((int)gameBoard[neux, neuy].Middle == 0)
											{
												placeindex = 0;
													rr = new Resource();
													rr.X = neux;
													rr.Y = neuy;
													// placeindex is still 0 here, so the seedling value
													// is (101 to 150) times the multiplier.
													rr.Value = (100 * (placeindex + 1) + RandNext(50) + 1)*RessourceMultiplier; 
													rr.Ctr = 0;
													rr.Typ = 0;
													Report("Fir spreaded");
													rr.Animation = 2911;
													// AddRes returns the new entry's index, which
													// becomes the board marker 50000 + index.
													placeindex = AddRes(rr);
													gameBoard[neux, neuy].Middle = (TileIndex)(50000 + placeindex);
													fire = true;
											}
										}
									}
								}

								if (fire)
								{
									// A tree that seeded a neighbour keeps half its value.
									r.Value = r.Value / 2;
								}

							}

							switch (r.Value / (2000*RessourceMultiplier))
							{
								case 0: r.Animation = 2911; break;
								case 1: r.Animation = 2941; break;
								case 2: r.Animation = 2913; break;
								case 3: r.Animation = 2943; break;
								case 4: r.Animation = 2945; break;
								case 5: r.Animation = 2947; break;
								case 6: r.Animation = 2949; break;
								case 7: r.Animation = 2951; break;
								default: r.Animation = 2953; break;
							}
							RES[k] = r;
						}

						if (r.Value > 0 && r.Typ == 4 && r.Ctr == 0)
						{
							// Watering adds 100 to a bush; reaching the cap clamps it and tries to
							// spread a bush the same way trees do.
							r.Value += 100;
							if (r.Value >= 1200*RessourceMultiplier)
							{
								r.Value = 1200*RessourceMultiplier;

								bush = false;
								for (bb = 0; bb < 8; bb++)
								{
									if (!bush)
									{
										neux = rd.X + dirx[bb];
										neuy = rd.Y + diry[bb];

										if ((int)gameBoard[neux,neuy].Ground > 2715 && (int)gameBoard[neux,neuy].Ground < 2730)
										{
											if ((int)gameBoard[neux, neuy].Middle == 0)
											{
												placeindex1 = 0;
												br = new Resource();
												br.X = neux;
												br.Y = neuy;
												br.Value = (100 * (placeindex1 + 1) + RandNext(50) + 1) * RessourceMultiplier;
												br.Ctr = 0;
												br.Typ = 4;
												Report("Bush spreaded");
												br.Animation = 2878 - br.Value / (100*RessourceMultiplier);
												placeindex1 = AddRes(br);
												gameBoard[neux,neuy].Middle = (TileIndex)(50000 + placeindex1);
												bush = true;
											}
										}
									}
								}
								
								if (bush)
								{
									// A bush that spread is halved.
									r.Value = r.Value / 2;
								}
							}
							RES[k] = r;
						}


					}

					// The landed drop restarts at a random cell of the current weather area.
					rd.Ctr = 0;
					rd.X = Tiefx + RandNext(TiefGroesse);
					rd.Y = Tiefy + RandNext(TiefGroesse);
				}
				Rain[a] = rd;
			}

			// With no strike pending, lightning starts with chance 1 in 1000 per round, or 1 in
			// 100 in apocalypse mode.
			if (ThunderCtr == 0)
			{

				xxx = 1000;
				if (bApokalypse) xxx = 100;
				if (RandNext(xxx) == 0)
				{
					ThunderX = Tiefx + RandNext(TiefGroesse);
					ThunderY = Tiefy + RandNext(TiefGroesse);
					// The strike is shown for 10 rounds and then hits its cell with strength 5 and
					// clears the tile.
					ThunderCtr = 10;
					gameBoard[ThunderX, ThunderY].Foreground = (TileIndex)(1034 + (Round % 2));
					PlayFightSound(ThunderX, ThunderY, 53);
				}
			}
			else
			{
				ThunderCtr--;

				if (ThunderCtr == 0)
				{
					HitIt(ThunderX, ThunderY, 5);
					gameBoard[ThunderX, ThunderY].Foreground = TileIndex.Empty;
           			
				}
			}

/* Wettertiefdruckgebiet wechselt */

			if(++TiefCtr > 1000)
			{
				// Every 1001 rounds the weather area moves to a random spot inside the playfield,
				// with a side of 15 to 19.
				Tiefx = Ocean + 1 + RandNext(MAX_Lab - 22);
				Tiefy = Ocean + 1 + RandNext(MAX_Lab - 22);
				TiefGroesse = 15 + RandNext(5);
				TiefCtr = 0;

				for (int a = 0; a < RainDrops; a++)
				{
					rd = (RainDrop)Rain[a];
					// Old drop tiles are cleared first so no frames are left at the former area.
					gameBoard[rd.X, rd.Y].Foreground = TileIndex.Empty;
					rd.X = Tiefx + RandNext(TiefGroesse);
					rd.Y = Tiefy + RandNext(TiefGroesse);
					rd.Ctr = RandNext(100);
					Rain[a] = rd;
				}
				PlayFightSound(Tiefx, Tiefy, 104);
			}
		      
			/* Game of Life */
			for (int t = 0; t < 100 * MapSize*MapSize; t++)
			{
				// Each pass samples a random cell over the whole map and another in a fixed region
				// to the right (MAX_Lab / 4 inset, MAX_Lab / 2 - 2 wide); 100 * MapSize * MapSize
				// passes run per round.
				xx = 1 + RandNext(Ocean * 2 + MAX_Lab - 2);
				yy = 1 + RandNext(Ocean * 2 + MAX_Lab - 2);

				int lebendcount = 0;

				if ((int)gameBoard[xx, yy].Visible >= 0)
				{
					// Only neighbours at even direction indices 0, 2, 4 and 6 are counted; two or
					// more with Visible 0 set this cell to Empty.
					for (int i1 = 0; i1 < 8; i1 += 2) {
						if ((int)gameBoard[xx + dirx[i1], yy + diry[i1]].Visible == 0)
						{
							lebendcount++;
						}
					}
					if (lebendcount > 1)
					{
						gameBoard[xx, yy].Visible = TileIndex.Empty;
					}
				}

				xx = 2 * Ocean + 1 + MAX_Lab + MAX_Lab / 4 + RandNext(MAX_Lab / 2 - 2);
				yy = Ocean + 1 + MAX_Lab / 4 + RandNext(MAX_Lab / 2 - 2);

				lebendcount = 0;

				if ((int)gameBoard[xx, yy].Visible >= 0)
				{
					for (int i1 = 0; i1 < 8; i1 += 2) {
						if ((int)gameBoard[xx + dirx[i1], yy + diry[i1]].Visible == 0)
						{
							lebendcount++;
						}
					}
					if (lebendcount > 1)
					{
						gameBoard[xx, yy].Visible = TileIndex.Empty;
					}
				}
			}

			/* Loot */
			for (int u = 0; u < Loot.Count; u++)
			{
				lot = (LootItem)Loot[u];
				lt = (LootTyp)LT[lot.Typ];
				
				// Mode 0 marks its cell with 90000 + u and cycles six frames of 5 rounds each;
				// after 30 rounds it settles into mode 1 and plays a sound by item category.
				if (lot.Modus == 0) // normales herumliegendes Loot bis es aufgehoben wird
				{
					gameBoard[lot.x, lot.y].Foreground = (TileIndex)(90000 + u);
					if (++lot.Ctr >= 6 * 5)
					{
						lot.Modus = 1;
						lot.Ctr = 0;

						switch (lot.Typ)
						{
							/* Rohmaterial */
							case 0: case 35: case 36: PlayFightSound(lot.x, lot.y, 85); break;
							/* Handwerkzeug */
							case 1: case 2: PlayFightSound(lot.x, lot.y, 86); break;
							/* Nahrung */
							case 3: case 4: case 10: case 11: case 12: case 13: case 14: case 15: case 18: PlayFightSound(lot.x, lot.y, 84); break;
							/* Bau */
							case 5: case 6: case 7: case 8: case 9: case 17: case 29: case 31: case 32: case 33: case 37: case 39: PlayFightSound(lot.x, lot.y, 88); break;
							case 38:
								// Type 38 dropped beyond x = 2 * Ocean + 2 * MAX_Lab - MAX_Lab / 4
								// ends in mode 3 and hits every inside cell of the 20 by 20 square
								// from -10 to +9 with 10000.
								if (lot.x > 2 * Ocean + 2 * MAX_Lab - MAX_Lab / 4)
								{
									lot.Modus = 3;
									for (int hx = -10; hx < 10; hx++)
									{
										for (int hy = -10; hy < 10; hy++)
										{
											if (Inside(lot.x + hx, lot.y + hy))
											{
												HitIt(lot.x + hx, lot.y + hy, 10000);
											}
										}
									}
									PlayFightSound(lot.x, lot.y, 43);
								}
								else
								{
									PlayFightSound(lot.x, lot.y, 88);
								}
								break;
						}


					}
					else
					{
						lot.Animat = lt.Animation + (lot.Ctr / 5) % 6;
					}
				}
				if (lot.Modus == 1) // liegenlassen letzten Offsets
				{
					gameBoard[lot.x, lot.y].Foreground = (TileIndex)(90000 + u);
				}
				if (lot.Modus == 4) // Falling
				{
						// Falling shows frames 7155 onward, one per 2 rounds, for 60 rounds, then
						// ends in mode 3 with its tile cleared.
						lot.Animat = 7155 + lot.Ctr / 2;
						if (++lot.Ctr >= (15 * 4))
						{
							lot.Modus = 3;
							lot.Ctr = 0;
							gameBoard[lot.x, lot.y].Foreground = TileIndex.Empty;
						}
						else
						{
							gameBoard[lot.x, lot.y].Foreground = (TileIndex)(90000 + u);
						}
				}
				if (lot.Modus == 5)
				{
					int schaff;
					// Mode 5 loops schaff frames of 7 rounds each: 30 by default, 8 for type 22,
					// 10 for type 30; on the round it wraps, the marker is not written.
					schaff = 30;
					if(lot.Typ==22){
						schaff = 8;
						lot.Animat = lt.Animation +(2*37+1+1)+ lot.Ctr / 7;
						}
					else if(lot.Typ==30){
						schaff =10;
						lot.Animat = 4935 + (lot.Ctr / 7);
						}
					else{
					
					lot.Animat = lt.Animation + (lot.Ctr / 7);
					}
					
					if (++lot.Ctr >= ( schaff* 7))
					{
						lot.Ctr = 0;
					}
					else
					{
						gameBoard[lot.x, lot.y].Foreground = (TileIndex)(90000 + u);
					}
				}
				if (lot.Modus == 6) // Lochung schließt
				{
					if(lot.Typ==22){
					// Closing plays 15 frames of 5 rounds from offset 30 (45 for type 22), then
					// ends in mode 3.
					lot.Animat = lt.Animation + (30+15) + (lot.Ctr / 5);
					}
					else{
					lot.Animat = lt.Animation + 30 + (lot.Ctr / 5);}
					if (++lot.Ctr >= (15 * 5))
					{
						lot.Modus = 3;
						lot.Ctr = 0;
						gameBoard[lot.x, lot.y].Foreground = TileIndex.Empty;
					}
					else
					{
						gameBoard[lot.x, lot.y].Foreground = (TileIndex)(90000 + u);
					}
				}
				if (lot.Modus == 7) // Lochung öffnet
				{
					if(lot.Typ==22){
					lot.Animat = lt.Animation + 15 + (lot.Ctr / 5);
					}else{
					// Opening plays frames from offset 15 forward for type 22, or from 44 down to
					// 30 for others; after 75 rounds it returns to mode 5.
					lot.Animat = lt.Animation + ( (30+14) -  (lot.Ctr / 5));
					}
					if (++lot.Ctr >= (15 * 5))
					{
						lot.Modus = 5;
						lot.Ctr = 0;
						gameBoard[lot.x, lot.y].Foreground = TileIndex.Empty;
					}
					else
					{
						gameBoard[lot.x, lot.y].Foreground = (TileIndex)(90000 + u);
	
					}
				}
				if (lot.Modus == 8)
				{
					// Mode 8 uses the Middle layer; with Ctr zero it waits on its base frame until
					// Ctr is raised elsewhere.
					if (lot.Ctr > 0)
					{
						int schaend=9;
						if(lot.Typ==27){ schaend=11;}
						if(lot.Typ==28){ schaend=11; }
						lot.Animat = lt.Animation + (lot.Ctr / 5);
						// schaend frames of 5 rounds play; at the end the cell keeps tile
						// Animation + schaend and the item ends in mode 3.
						if (++lot.Ctr >= (5 * schaend))
						{
							lot.Modus = 3;
							lot.Ctr = 0;
							gameBoard[lot.x, lot.y].Middle = (TileIndex)(lt.Animation+schaend);
							// DoLoot runs Typ - 20 times with 15 + (Typ - 23) * 5: type 27 gives 7
							// calls with 35.
							for (int bbc = 0; bbc < lot.Typ - 20; bbc++)
							{
								DoLoot(lot.x, lot.y, 15 + ((lot.Typ - 23) * 5));
							}
							// For types 27 and 28, a 1 in 4 chance spawns one monster of type 23
							// to 25 on the first neighbour with an empty Middle.
							if((lot.Typ==27 || lot.Typ==28) && RandNext(4)==0)
							{
									bool bbquit2 = false;
									for (int i1k = 0; i1k < 8; i1k++)
									{
										if (!bbquit2 && (int)gameBoard[lot.x+dirx[i1k],lot.y+diry[i1k]].Middle==0)
										{
											smt = new MonsterTyp();
											smt.Typ = 23 + RandNext(3);
											st = (TMonsterTyp)MT[smt.Typ];
											smt.Aggro = 32;
											smt.x=lot.x+dirx[i1k];
											smt.y=lot.y+diry[i1k];
											smt.dx=0;
											smt.dy=0;
											smt.fmode=0;
											smt.Modus=0;
											smt.dir=RandNext(8);
											smt.StealthCtr=0;
											smt.CountDown=0;
											// The countdown is set from the type's tipping
											// animation length times 20, in Modus 3.
											smt.CountDown=st.AnimationTippingLength*20;
											smt.Modus=3;
											PlayFightSound(smt.x,smt.y,47);
											smt.Live=st.Live;																		
											Monster.Add(smt);
											bbquit2 = true;
							   			}
									
									}
					
							}
						}
						else
						{
							gameBoard[lot.x, lot.y].Middle = (TileIndex)(90000 + u);
						}
					}
					else
					{
						lot.Animat = lt.Animation;
						gameBoard[lot.x, lot.y].Middle = (TileIndex)(90000 + u);
					}
				}
				// The updated item is stored back at index u, which is the index the board markers
				// 90000 + u refer to.
				Loot[u] = lot;
			}
         
			// A separate storm runs while TileTiefCtr is above zero, with 25 drops whose start
			// counters are 0 to 39.
			if (TileTiefCtr > 0)
			{
				if (TileRain.Count == 0)
				{
					for (int a = 0; a < 25; a++)
					{
						RainDrop srdx = new RainDrop();

						srdx.X = TileTiefx + RandNext(TileTiefGroesse);
						srdx.Y = TileTiefy + RandNext(TileTiefGroesse);
						srdx.Ctr = RandNext(40);
						TileRain.Add(srdx);
					}
				}

				for (int a = 0; a < 25; a++)
				{
					srd = (RainDrop)TileRain[a];
					gameBoard[srd.X, srd.Y].Foreground = (TileIndex)(656 + a % 5);

					if (++srd.Ctr > 40)
					{
						// Impact happens once, at Ctr 41: 50 on the cell and 25 on each of the
						// eight neighbours.
						if (srd.Ctr == 41)
						{
							HitIt(srd.X, srd.Y, 50);
							for (int i = 0; i < 8; i++)
							{
								HitIt(srd.X + dirx[i], srd.Y + diry[i], 25);
							}
						}

						gameBoard[srd.X, srd.Y].Foreground = TileIndex.Empty;
						// Drops respawn only until the counter reaches 400, so the storm dies out
						// before it ends.
						if (TileTiefCtr < 400)
						{
							srd.Ctr = 0;
							srd.X = TileTiefx + RandNext(TileTiefGroesse);
							srd.Y = TileTiefy + RandNext(TileTiefGroesse);
						}
					}

					TileRain[a] = srd;
				}

				// Past 500 the storm stops and its tiles are cleared; the drop list is kept.
				if (++TileTiefCtr > 500)
				{
					TileTiefCtr = 0;
					for (int a = 0; a < 25; a++)
					{
						rd = (RainDrop)TileRain[a];
						gameBoard[rd.X, rd.Y].Foreground = TileIndex.Empty;
					}
				}
			}
         
      
			/* Teleporter-Dungeon-Ein/Ausgang */
			contCorr = MAX_Lab / 4;
			// The four entries sit 10 cells inside the quarter lines of the main area, one near
			// each corner.
			for (int eg = 0; eg < 4; eg++)
			{
				x = 0;
				y = 0;
				switch (eg)
				{
					case 0: x = Ocean + contCorr + 10; y = Ocean + contCorr + 10; break;
					case 1: x = Ocean + 3 * contCorr - 10; y = Ocean + contCorr + 10; break;
					case 2: x = Ocean + 3 * contCorr - 10; y = Ocean + 3 * contCorr - 10; break;
					case 3: x = Ocean + contCorr + 10; y = Ocean + 3 * contCorr - 10; break;
				}
				for (int i1 = 0; i1 < 8; i1++)
				{
					neux = x + dirx[i1];
					neuy = y + diry[i1];
					neu = (int)gameBoard[neux, neuy].Middle;
					// When Middle holds no peon, the Foreground layer is checked for a peon id.
					if (neu < 100000) neu = (int)gameBoard[neux, neuy].Foreground;
					if (neu >= 100000)
					{
						pmain = ((neu - 100000) / 10000);
						idx = ((neu - 100000) % 10000);
						p = (PlayerTyp)Player[pmain];
						pp = (Peon)p.P[idx];
						pt = pp.Typ; pT = (PeonTyp)PT[pt];
						// Entry requires the peon to be on that ring cell, Stance above 0, a
						// player with bKI false, and Status 1.
						if (pp.X == neux
						    && pp.Y == neuy
						    && pp.Stance > 0
						    && !p.bKI
						    && pp.Status == 1)
						{
							Report("DungeonEntry Beam");
							// The peon is shifted right by MAX_Lab + Ocean + 2 into the matching
							// dungeon ring, waypoints are cleared, and DX sets a short walk
							// target.
							pp.X = neux + MAX_Lab+2+Ocean;
							pp.DX = pp.X + 2;
							pp.Y32 = pp.X32 = 0;
							pp.WP.Clear();
							p.P[idx] = pp;
							gameBoard[neux, neuy].Middle = TileIndex.Empty;
							if (pmain == plnr && PeonSelected == idx)
							{
								vx = pp.X;
								vy = pp.Y;
								Player[pmain] = p;
							}
							
						}
					}
				}
				for (int i1 = 0; i1 < 8; i1++)
				{
					// Exit rings mirror the entries shifted by Ocean + MAX_Lab; leaving requires
					// only Status 1.
					neux = x + dirx[i1] + Ocean + MAX_Lab;
					neuy = y + diry[i1];
					neu = (int)gameBoard[neux, neuy].Middle;
					if (neu < 100000) neu = (int)gameBoard[neux, neuy].Foreground;
					if (neu >= 100000)
					{
						pmain = ((neu - 100000) / 10000);
						idx = ((neu - 100000) % 10000);
						p = (PlayerTyp)Player[pmain];
						pp = (Peon)p.P[idx];
						pt = pp.Typ; pT = (PeonTyp)PT[pt];
						if (pp.X == neux
						    && pp.Y == neuy
						    && pp.Status == 1)
						{
							Report("DungeonExit Beam");
							// The reverse shift subtracts MAX_Lab + Ocean + 2.
							pp.X = neux - MAX_Lab -Ocean-2;
							pp.DX = pp.X - 2;
							pp.WP.Clear();
							p.P[idx] = pp;
							gameBoard[neux, neuy].Middle = TileIndex.Empty;
							if (pmain == plnr && PeonSelected == idx)
							{
								vx = pp.X;
								vy = pp.Y;
								Player[pmain] = p;
							}
						}
					}
				}
			}

			// A second dungeon entry sits inside the right map area; unlike the first set, it uses
			// a single ring.
			x = 2 * Ocean + MAX_Lab + contCorr + contCorr;
			y = Ocean + contCorr + contCorr + 4;
			for (int i1 = 0; i1 < 8; i1++)
			{
				neux = x + dirx[i1];
				neuy = y + diry[i1];
				neu = (int)gameBoard[neux, neuy].Middle;
				if (neu < 100000) neu = (int)gameBoard[neux, neuy].Foreground;
				if (neu >= 100000)
				{
					pmain = ((neu - 100000) / 10000);
					idx = ((neu - 100000) % 10000);
					p = (PlayerTyp)Player[pmain];
					pp = (Peon)p.P[idx];
					pt = pp.Typ; pT = (PeonTyp)PT[pt];
					if (pp.X == neux
					    && pp.Y == neuy
					    && pp.Stance > 0
					    && !p.bKI
					    && pp.Status == 1)
					{
						Report("Dungeon 2 Entry Beam");   
						
						// Arrival is two columns right of the second exit's centre, outside that
						// exit's eight-cell ring, so the peon is not sent back at once.
						pp.X = 2 * Ocean + 2* MAX_Lab - contCorr / 4 + 2;
						pp.Y = Ocean + MAX_Lab - contCorr / 4;
						pp.DX = pp.X + 2;
						pp.Y32 = pp.X32 = 0;
						pp.WP.Clear();
						p.P[idx] = pp;
						// The local player is told when the beamed peon carries the holy grenade.
						if (pmain == plnr && pp.bHolyGrenade)
						{
							DisplayText = "Your holy grenade is now ready to use !";
							DisplayCtr = 100;
						}
						gameBoard[neux, neuy].Middle = TileIndex.Empty;
						if (pmain == plnr && PeonSelected == idx)
						{
							vx = pp.X;
							vy = pp.Y;
							Player[pmain] = p;
						}
							
					}
				}
			}
			
			x = 2 * Ocean + 2 * MAX_Lab - contCorr / 4;
			y = Ocean + MAX_Lab - contCorr / 4;
			for (int i1 = 0; i1 < 8; i1++)
			{
				neux = x + dirx[i1];
				neuy = y + diry[i1];
				neu = (int)gameBoard[neux, neuy].Middle;
				if (neu < 100000) neu = (int)gameBoard[neux, neuy].Foreground;
				if (neu >= 100000)
				{
					pmain = ((neu - 100000) / 10000);
					idx = ((neu - 100000) % 10000);
					p = (PlayerTyp)Player[pmain];
					pp = (Peon)p.P[idx];
					pt = pp.Typ; pT = (PeonTyp)PT[pt];
					if (pp.X == neux
					    && pp.Y == neuy
					    && pp.Status == 1)
					{
						Report("Dungeon 2 Exit Beam"); 
						
						// Leaving sends the peon four columns right of the entry centre, outside
						// the entry ring.
						pp.X = 2 * Ocean + MAX_Lab + contCorr + contCorr + 4;
						pp.Y = Ocean + contCorr + contCorr + 4;
						pp.DX = pp.X + 4;
						pp.WP.Clear();
						p.P[idx] = pp;
						gameBoard[neux, neuy].Middle = TileIndex.Empty;
						if (pmain == plnr && PeonSelected == idx)
						{
							vx = pp.X;
							vy = pp.Y;
							Player[pmain] = p;
						}
					}
				}
			}			
#endregion		
		}
	}
}
