/*
 * Advances every peon of every player by one tick. Timers, potion and ring effects, stealth upkeep
 * and ruler flags run first. Then, on the rounds its type's Speed2 allows, each peon gets vision,
 * enemy scanning, auto-healing, sub-tile movement, path finding, loot pickup and a per-Status
 * state machine; dead peons only play their death animation. gameBoard doubles as an occupancy
 * map: a cell holds 100000+tribe*10000+peon for a peon, 60000+index for a monster and 50000+index
 * for a resource. Peons and players are edited as local copies and stored back after each peon and
 * player, and before calls like HitPlayer or CreateTC that read those lists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Keys its periodic work off Round, so each step has its own cadence: rings on Round%256,
		/// mana regeneration on Round%512, scans staggered by peon index through (Round/4)+i, and
		/// so on. It returns nothing; all its effects are in shared form state such as gameBoard,
		/// Loot, RES, TileRain and the Path*, Dest* and TileTief* fields.
		/// </summary>
		public void WorkPeons()
		{
			// Holds the name and type of the peon being processed, so the exception report at the
			// end can name the last peon reached; it still reads "no error" if the failure came
			// before the first peon.
			string acks = "no error";
			// One try wraps the whole player loop, so an exception from any peon ends the pass:
			// later peons and players are not updated in this call. The TestPhase value in the
			// report tells how far the failing peon got.
			try
			{
				// Players are visited in index order, so an earlier tribe's moves, kills and board
				// writes are already visible to later tribes within the same call.
				for (int j=0; j<PlayerMax;j++)
				{
					// player is worked on as a local value and only written back into Player[j]
					// after all its peons, or earlier right before calls that read Player[j].
					PlayerTyp player=(PlayerTyp)Player[j];
					// These three flags are rebuilt from scratch for each player and stored into
					// bKing, bPrince and bQueen after the peon loop. They go false as soon as no
					// live peon of type 48, 63 or 10 remains. The named hero flags set below are
					// only ever set to true in this method.
					bool kingfound=false;
					bool princefound=false;
					bool queenfound=false;
					for (int i=0; i<player.P.Count;i++)
					{
						// Holds the direction CloseBy returns for the status cases below; -1 means
						// CloseBy did not find the point next to the peon.
						int r=-1;
						Peon p=(Peon)player.P[i];
						acks=p.Name+"Typ:"+p.Typ;
						// TestPhase marks progress through the peon update and ends up in the
						// exception report; no decision reads it.
						TestPhase=100000;
						// pt describes the type the peon had at the start of its update. Several
						// later steps change p.Typ: workers become type 4, 1 or 0, and some types
						// transform. pt is reloaded only in the attack cases that assign it, so
						// most decisions in this pass still use the old type's data.
						PeonTyp pt=(PeonTyp)PT[p.Typ];
						if (p.Live>0)
						{
							// The animation markers wind down at different rates: the heal marker
							// loses one every 4 rounds and the mana marker one every 3. A counter
							// set to 60 therefore lasts 240 and 180 rounds respectively.
							if (p.HealAnimationCtr>0 && Round%4==0)
							{
								p.HealAnimationCtr--;
							}
							if (p.ManaAnimationCtr>0 && Round%3==0)
							{
								p.ManaAnimationCtr--;
							}
							// Conversion progress built up by enemy priests (see the missile
							// status) decays by one every 256 rounds while the peon lives.
							if (p.Conversion>0 && Round%256==0)
							{
								p.Conversion--;
							}
							// The life ring gives one point every 256 rounds and the mana ring one
							// point every 256 rounds at offset 128, so both never fire in the same
							// round. Each stops at its cap: MaxLive+Veteran for life, the type's
							// Magic for mana.
							if (p.bLifeRing && Round%256==0 && p.Live<p.MaxLive+p.Veteran)
							{
								p.Live++;
							}
							if (p.bManaRing && Round%256==128 && p.Magic<pt.Magic)
							{
								p.Magic++;
							}
						}
						// Stealth upkeep runs even for dead peons and costs one Magic every 256
						// rounds. With no Magic left, the peon first tries to drink one carried
						// potion and then pays the point; if no potion helped, it drops out of
						// stealth.
						if (p.bStealth && Round%256==0)
						{
							if (p.Magic>0)
							{
								p.Magic--;
							}
							else
							{
								if (p.L.Count>0)
								{
									// used lets at most one potion be drunk per check. Removing
									// the entry at k shifts later entries down, but once used is
									// true the remaining iterations do nothing.
									bool used=false;
									for (int k=0;k<p.L.Count;k++)
									{
										if (!used)
										{
											int h=(int)p.L[k];
											LootItem loot=(LootItem)Loot[h];
											// Four loot types count as mana potions: type 4 gives
											// 50 Magic, 11 gives 10, 13 gives 20 and 15 gives 30.
											// Each is capped at the type's Magic and sets a
											// matching ManaAnimationCtr of 60, 30, 40 or 50. The
											// item is marked Modus 3 in Loot and dropped from the
											// inventory list.
											if (loot.Typ==4)
											{
												p.Magic+=50;
												if (p.Magic>pt.Magic)
												{
													p.Magic=pt.Magic;
												}
												p.ManaAnimationCtr=60;
												loot.Modus=3;
												Loot[h]=loot;
												p.L.RemoveAt(k);
												used=true;
												Report("Mana Potion used!");

											}
											if (loot.Typ==11)
											{
												p.Magic+=10;
												if (p.Magic>pt.Magic)
												{
													p.Magic=pt.Magic;
												}
												p.ManaAnimationCtr=30;
												loot.Modus=3;
												Loot[h]=loot;
												p.L.RemoveAt(k);
												used=true;
												Report("Mana Potion used!");

											}
											if (loot.Typ==13)
											{
												p.Magic+=20;
												if (p.Magic>pt.Magic)
												{
													p.Magic=pt.Magic;
												}
												p.ManaAnimationCtr=40;
												loot.Modus=3;
												Loot[h]=loot;
												p.L.RemoveAt(k);
												used=true;
												Report("Mana Potion used!");

											}
											if (loot.Typ==15)
											{
												p.Magic+=30;
												if (p.Magic>pt.Magic)
												{
													p.Magic=pt.Magic;
												}
												p.ManaAnimationCtr=50;
												loot.Modus=3;
												Loot[h]=loot;
												p.L.RemoveAt(k);
												used=true;
												Report("Mana Potion used!");
											}
										}
									}
								}
								// After a potion, this pays the upkeep point at once; e.g. with
								// Magic 0 and a type-11 potion, Magic becomes 10 and then 9.
								// Without a usable potion, Magic stays 0 and stealth ends.
								if (p.Magic>0)
								{
									p.Magic--;
								}
								else
								{
									p.bStealth=false;
								}
							}
						}
						// Live peons of types 74 to 86 each switch on their own player flag. Types
						// 10, 48 and 63 mark the queen, king and prince as present for this call.
						if (p.Live>0)
						{
							if (p.Typ==74)
							{
								player.bSamson=true;
							}
							if (p.Typ==75)
							{
								player.bMerlin=true;
							}
							if (p.Typ==76)
							{
								player.bBurningSpear=true;
							}
							if (p.Typ==77)
							{
								player.bWolverine=true;
							}
							if (p.Typ==78)
							{
								player.bConan=true;
							}
							if (p.Typ==79)
							{
								player.bTimelot=true;
							}
							if (p.Typ==80)
							{
								player.bRobinHood=true;
							}
							if (p.Typ==81)
							{
								player.bWorf=true;
							}
							if (p.Typ==82)
							{
								player.bGawain=true;
							}
							if (p.Typ==83)
							{
								player.bGandalf=true;
							}
							if (p.Typ==84)
							{
								player.bFlyingDutchman=true;
							}
							if (p.Typ==85)
							{
								player.bBruceLee=true;
							}
							if (p.Typ==86)
							{
								player.bFreya=true;
							}
							if (p.Typ==10)
							{
								queenfound=true;
							}
							if (p.Typ==48)
							{
								kingfound=true;
							}
							if (p.Typ==63)
							{
								princefound=true;
							}
						}
						TestPhase=100001;
						// Speed2 throttles how often a type is simulated: the peon is handled only
						// when Round%4 is below it. Speed2 2 means rounds 0 and 1 of every 4, and
						// 4 or more means every round. Speed2 0 means the peon is never updated,
						// dead or alive, since the death animation sits inside this check too.
						if ((Round%4)<pt.Speed2)
						{
							TestPhase=100002;
							if (p.Live>0)
							{
								TestPhase=100003;
								// Standing past the first map part (x beyond MAX_Lab+Ocean*2)
								// raises bDungeon, and standing in the last eighth of the second
								// part raises bDungeon2; neither flag is cleared here.
								if (p.X>MAX_Lab+Ocean*2)
								{
									bDungeon=true;
								}
								if (p.X>MAX_Lab*2+Ocean*2-(MAX_Lab/8))
								{
									bDungeon2=true;
								}
								// Vision is refreshed while ((Round/4)+i)%16 is 8. That is one
								// 4-round window in every 64 rounds, staggered by peon index, so
								// not all peons call ClearHorizont in the same rounds.
								if ((((Round/4)+i)%16)==8)
								{
									try
									{
										bool cd=false;
										// bCandles is rebuilt from the inventory each time, so it
										// follows the carried loot of type 16 rather than the flag
										// set on pickup.
										for (int j3=0;j3<p.L.Count;j3++)
										{
											int no=(int)p.L[j3];
											LootItem loot=(LootItem)Loot[no];
											if (loot.Typ==16)
											{
												cd=true;
											}
										}
										p.bCandles=cd;
										int dp=0;
										if (p.InventoryIndyHat)
										{
											dp=4;
										}
										// moral changes the sight radius only on the first map
										// part, in two phases that alternate every TagLen rounds.
										// In phase 0, types with bMagic and MinBlackMagic above 0
										// see 2 less. In phase 1 they see 2 more and all other
										// types see 2 less. Example: Horizont 6, IndyHat (+4),
										// phase 1, ordinary type: radius 6+4-2 = 8.
										int moral=0;
										if (p.X<(Ocean*2)+MAX_Lab)
										{
											int mt=(Round/TagLen)%2;
											if (mt==0)
											{
												if (pt.bMagic && pt.MinBlackMagic>0)
												{
													moral=2;
												}
											}
											else
											{
												if (pt.bMagic && pt.MinBlackMagic>0)
												{
													moral=-2;
												}
												else
												{
													moral=2;
												}
											}
										}
										// The inner try keeps a failure in the inventory lookup or
										// in ClearHorizont from aborting the whole pass; it only
										// logs "Candle Exception" and the peon carries on.
										ClearHorizont(p.X,p.Y,pt.Horizont+dp-moral,cd,j);
									}
									catch
									{
										Report("Candle Exception");
									}
								}
								// Status 0 skips every behaviour below; such a peon only has its
								// AnimationCtr advanced.
								if (p.Status>0)
								{
									TestPhase=10004;
									bool std=false;
									// This branch handles peons that StandStill reports as
									// standing, plus statuses that are never walked here: 18
									// travels with its carrier, and 22 and 23 are transformations.
									// Type 88 always enters this branch too. std records whether
									// the peon stays put this tick; when it is false, the movement
									// code after the branch runs.
									if (StandStill(j,i) || (p.Status==18) || (p.Typ==88) || p.Status==22 || p.Status==23)
									{
										TestPhase=100005;
										// While on board (Status 18) the peon has no position of
										// its own: each tick, X/DX and Y/DY are copied from the
										// carrier found through EnemyTribe and EnemyPeon.
										if (p.Status==18)
										{
											PlayerTyp enemy=(PlayerTyp)Player[p.EnemyTribe];
											Peon pf=(Peon)enemy.P[p.EnemyPeon];
											p.DX=p.X=pf.X;
											p.DY=p.Y=pf.Y;
										}
										else
											if ((p.Stance==0 && p.Status==1 && p.WP.Count==0)&& p.X<(MAX_Lab+(2*Ocean)))
										{
											// Auto-explore for idle stance-0 peons with no
											// waypoints on the first map part: it picks the first
											// free cell this player has not seen yet and makes it
											// the peon's goal.
											bool routeexplored=false;
											int rv=0;
											// rv is this player's bit in gameBoard[].Visible:
											// player 0 uses 1, player 1 uses 2, player 2 uses 4
											// and player 3 uses 8.
											switch (j)
											{
												case 0:rv=1;break;
												case 1:rv=2;break;
												case 2:rv=4;break;
												case 3:rv=8;break;
											}
											// The search is centred half way between the player's
											// home point (player.x, player.y) and the peon. It
											// grows in squares of half-size Horizont*2,
											// 2*Horizont*2 and so on; e.g. Horizont 5 gives 10,
											// 20, 30 until a cell is found or the size reaches
											// MAX_Lab.
											int cx=(player.x+p.X)/2;
											int cy=(player.y+p.Y)/2;
											int ap=(pt.Horizont*2);
											while (!routeexplored && ap<MAX_Lab)
											{
												for (int kx=cx-ap;!routeexplored&&kx<cx+ap;kx++)
												{
													for (int ky=cy-ap;!routeexplored&&ky<cy+ap;ky++)
													{
														if (FreePeon(kx,ky,pt.bAir,pt.bMarine))
														{
															if (OnMainLand(kx,ky) || pt.bMarine)
															{
																// A cell qualifies when FreePeon allows this unit
																// there, it is on the main land (or the unit is
																// marine), and this player's Visible bit is still 0.
																if ((((int)gameBoard[kx,ky].Visible)&rv)==0)
																{
																	p.DX=kx;
																	p.DY=ky;
																	routeexplored=true;
																}
															}
														}
													}
												}
												ap+=(pt.Horizont*2);
											}
											// When nothing unexplored is in reach, stance is
											// raised to 2, so this search no longer runs for the
											// peon.
											if (!routeexplored)
											{
												p.Stance=2;
											}
										}
										// Queued waypoints are consumed one per standstill: the
										// first is popped into DX/DY and std becomes false, so
										// movement toward it starts this tick.
										if (p.WP.Count>0)
										{
											System.Drawing.Point pw=(System.Drawing.Point)p.WP[0];
											p.DX=pw.X;
											p.DY=pw.Y;
											p.WP.RemoveAt(0);
											std=false;
										}
										else
										{
											// With no waypoint left, the peon stays put this tick.
											// Idle peons store their cell in OldX/OldY, which
											// stance 2 uses to return after a fight. WalkCtr
											// restarts the long-walk timeout.
											std=true;
											if (p.Status==1)
											{
												p.OldX=p.X;
												p.OldY=p.Y;
											}
											p.WalkCtr=0;
											// When AT[i] is set, non-worker peons and type-0
											// peons, except types 88 and 89, turn to face pl2x,
											// pl2y.
											if ((bool)AT[i])
											{
												if (p.Typ==0 || pt.bWorker==false)
												{
													if (p.Typ!=88 && p.Typ!=89)
													{
														p.Dir=GetDir(p.X,p.Y,pl2x,pl2y);
													}
												}
											}
											// Once every 1024 rounds, in the round equal to the
											// peon's index, a standing land peon turns one step at
											// random. (Dir+7)%8 is Dir-1 wrapped into 0..7, the
											// opposite of (Dir+1)%8.
											if (Round%1024==i)
											{
												if (p.Status==1 || pt.bWorker==false)
												{
													if (!pt.bMarine)
													{
														if (p.Typ!=88 && p.Typ!=89)
														{
															if (RandNext(2)==0)
															{
																p.Dir=(p.Dir+1)%8;
															}
															else
															{
																p.Dir=(p.Dir+7)%8;
															}
														}
													}
												}
											}
											// The enemy scan runs while ((Round/4)+i)%32 is 0, one
											// 4-round window in every 128 rounds staggered by
											// index. It runs only for peons without waypoints,
											// without a missile in flight (fmode 0), not in
											// stealth, not on board and not transforming.
											if (((Round/4)+i)%32==0 && p.WP.Count==0 && p.fmode==0 && p.Status!=18 && p.bStealth==false && p.Status!=22 && p.Status!=23)
											{
												TestPhase=100006;
												bool target=false;
												// tiles is the scan radius. It starts at Horizont
												// and loses 3 on the second map part without
												// candles; on the first part it shifts by 2 under
												// the same two-phase rule used for vision.
												int tiles=pt.Horizont;
												if (p.X>MAX_Lab+2*Ocean)
												{
													if (!p.bCandles)
													{
														tiles-=3;
													}
												}
												else
												{
													int mt=(Round/TagLen)%2;
													if (mt==0)
													{
														if (pt.bMagic && pt.MinBlackMagic>0)
														{
															tiles-=2;
														}
													}
													else
													{
														if (pt.bMagic && pt.MinBlackMagic>0)
														{
															tiles+=2;
														}
														else
														{
															tiles-=2;
														}
													}
												}
												// For stance 0 and 1 the scan is cut to just past
												// weapon reach. A bow adds its level, and archers
												// (plus types 18 and 4 with a bow) also add the
												// researched range. Example: Horizont 8, Range 3,
												// archer with bow 1 and research 1 gives range 5 <
												// 8, so tiles becomes 7.
												if (p.Stance<2)
												{
													int range=pt.Range;
													if (pt.Range>1)
													{
														if (p.InventoryBow>0)
														{
															if (pt.bArchery || p.Typ==18 || p.Typ==4)
															{
																range=pt.Range+player.iRangeResearched+p.InventoryBow;
															}
															else
															{
																range=pt.Range+p.InventoryBow;
															}
														}
														else
														{
															if (pt.bArchery)
															{
																range=pt.Range+player.iRangeResearched;
															}
														}
													}
													if (range<tiles)	
													{
														tiles=range+2;
													}
												}
												bool enemyseen=false;
												bool meele=false;
												bool firealarm=false;
												if (p.Typ==36 || p.Typ==13)
												{
													firealarm=true;
												}
												// Rings are scanned from radius 1 outward, and the
												// scan stops at the first enemy, so the nearest ring
												// wins. Each ring starts norad steps along direction
												// 7, then takes four runs of 2*norad steps along
												// directions 2, 4, 6 and 0. That is 8*norad cells
												// per radius, so radius 3 checks 24 cells. Radius
												// tiles itself is never reached.
												for (int norad=1;!enemyseen && norad<tiles;norad++)
												{
													int tx=p.X+(norad*dirx[7]);
													int ty=p.Y+(norad*diry[7]);
													int tilepartDouble=norad<<1;
													for (int air=1;!enemyseen && air<5;air++)
													{
														int ltd=((air*2)%8);
														for (int mt2=0;!enemyseen && mt2<tilepartDouble;mt2++)
														{
															tx+=dirx[ltd];
															ty+=diry[ltd];
															// Cells off the board are skipped; the board is
															// MAX_Lab*2+Ocean*2 wide and MAX_Lab+Ocean*2 high.
															if (tx>=0 && tx<MAX_Lab*2+Ocean*2 && ty>=0 && ty<MAX_Lab+Ocean*2)
															{
																// A value of 60000 or more in Middle or Foreground
																// means an occupant. Foreground is used if it holds
																// a peon id (100000 and up), then Middle. If neither
																// does, the cell is treated as a monster cell, and
																// the chosen value must lie in 60000..69999.
																if (((int)gameBoard[tx,ty].Middle>=60000)||((int)gameBoard[tx,ty].Foreground>=60000))
																{
																	int monster=(int)gameBoard[tx,ty].Foreground;
																	if (monster<100000)
																	{
																		monster=(int)gameBoard[tx,ty].Middle;
																	}
																	if (monster<100000)
																	{
																		if (((int)gameBoard[tx,ty].Foreground)>=60000)
																		{
																			monster=(int)gameBoard[tx,ty].Foreground;
																		}
																		else
																			if (((int)gameBoard[tx,ty].Middle)>=60000)
																		{
																			monster=(int)gameBoard[tx,ty].Middle;
																		}
																		if ((monster>=60000)&&(monster<70000))
																		{
																			int m2=monster-60000;
																			MonsterTyp monstr=(MonsterTyp)Monster[m2];
																			TMonsterTyp mon=(TMonsterTyp)MT[monstr.Typ];
																			// A monster is attacked only by a live peon that is
																			// not in stealth and can fight (type 0 or 4, or
																			// Damage above 1). The peon must also be idle, in
																			// stance 0, or fighting without following. The
																			// monster must be aggressive, alive and actually
																			// standing on this cell, so a board entry alone is
																			// not enough.
																			if (p.bStealth==false && p.Live>0 && (p.Status==1 || p.Stance==0 || (p.Status==12 && p.bFollow==false)) && (p.Typ==0 || p.Typ==4 || pt.Damage>1) && (mon.bAgressive && monstr.x==tx && monstr.y==ty && monstr.Live>0))
																			{
																				enemyseen=true;
																				if (pt.bWorker && !pt.bMarine)
																				{
																					// Non-marine workers switch to type 4 when they
																					// engage; the fight-end code in statuses 12 and 13
																					// turns them back to type 0.
																					p.Typ=4;
																				}
																				p.AnimationCtr=0;
																				// EnemyTribe -1 marks a monster target, with
																				// EnemyPeon as its index in Monster. Statuses 12 and
																				// 13 decode targets this way, alongside -2 for a
																				// resource and 0 or more for a tribe.
																				p.EnemyTribe=-1;
																				p.EnemyPeon=m2;
																				if (p.Status==1 && pt.WalkAnimation!=pt.WalkAnimation2)
																				{
																					PlayFightSound(p.X,p.Y,(int)(77+(Round%2)));
																				}
																				p.Status=12;
																				// Stance 2 and 3 chase the target (DX and ResX set
																				// to its cell), and only stance 3 keeps following
																				// it. Lower stances stop their sub-tile offset and
																				// fight from where they stand.
																				if (p.Stance>1)
																				{
																					p.DX=p.ResX=monstr.x;
																					p.DY=p.ResY=monstr.y;
																					if (p.Stance==3)
																					{
																						p.bFollow=true;
																					}
																					else
																					{
																						p.bFollow=false;
																					}
																				}
																				else
																				{
																					p.DX=p.X;
																					p.X32=p.Y32=0;
																					p.DY=p.Y;
																					p.bFollow=false;
																				}
																			}
																		}
																	}
																	else
																	{
																		// A peon id decodes as tribe (value-100000)/10000
																		// and index (value-100000)%10000; e.g. 120005 is
																		// peon 5 of tribe 2. friend is true when the cell
																		// belongs to another tribe, i.e. a possible target.
																		int ene=(monster-100000)/10000;
																		PlayerTyp enemy=(PlayerTyp)Player[ene];
																		bool friend=ene!=j;
																		// In cooperative mode, two human tribes (neither
																		// with bKI) never target each other; only AI tribes
																		// remain enemies.
																		if (bCooperative)
																		{
																			if (friend && !enemy.bKI && !player.bKI)
																			{
																				friend=false;
																			}
																		}
																		if (friend)
																		{
																			int m2=(monster-100000)%10000;
																			Peon ff=(Peon)enemy.P[m2];
																			// Enemies in stealth are ignored unless this peon is
																			// type 36 or 13. The other conditions match the
																			// monster case, except that type 43 may also fight.
																			if ((ff.bStealth==false || firealarm) && (p.Status==1 || p.Stance==0 || (p.Status==12 && p.bFollow==false)) && (p.Typ==0 || p.Typ==4 || p.Typ==43 || pt.Damage>1))
																			{
																				enemyseen=true;
																				PeonTyp pt2=(PeonTyp)PT[ff.Typ];
																				if (pt.bWorker && !pt.bMarine)
																				{
																					p.Typ=4;
																				}
																				p.AnimationCtr=0;
																				p.EnemyTribe=ene;
																				p.EnemyPeon=m2;
																				if (p.Status==1 && pt.WalkAnimation!=pt.WalkAnimation2)
																				{
																					PlayFightSound(p.X,p.Y,(int)(77+(Round%2)));
																				}
																				p.Status=12;
																				if (p.Stance>1)
																				{
																					p.DX=p.ResX=ff.X;
																					p.DY=p.ResY=ff.Y;
																					if (p.Stance==3)
																					{
																						p.bFollow=true;
																					}
																					else
																					{
																						p.bFollow=false;
																					}
																				}
																				else
																				{
																					p.DX=p.X;
																					p.Y32=p.X32=0;
																					p.DY=p.Y;
																					p.bFollow=false;
																				}
																			}
																		}
																	}
																}
																else
																{
																	// With no occupant, only the Middle tile is checked:
																	// values 8250..8549 and 2251..2700 set meele, which
																	// later enables the search for enemy buildings.
																	int tile=(int)gameBoard[tx,ty].Middle;
																		if (tile>=8250 && tile<8550)
																		{
																			meele=true;
																		}
																	if ((tile>2250) &&(tile<=2700) )
																	{
																		meele=true;
																	}
																}
															}
														}
													}
												}
												// A type-12 peon in stance 3 with at least 75 Magic,
												// and no such effect running (TileTiefCtr 0),
												// targets the nearest live enemy building closer
												// than its Horizont that InRange places within twice
												// the building's Horizont. It pays 75 Magic and sets
												// a 20-by-20 area whose corner lies 10 cells up and
												// left of the building.
												if (p.Typ==12 && p.Magic>=75 && p.Stance==3 && TileTiefCtr==0)
												{
													int mind=pt.Horizont;
													int psel=-1;
													int ppla=-1;
													float mindist=(float)mind;
													for (int pl=0;pl<Player.Count;pl++)
													{
														if (pl!=j)
														{
															PlayerTyp enemy=(PlayerTyp)Player[pl];
															if (enemy.Live>0)
															{
																for (int ep=0;ep<enemy.T.Count;ep++)
																{
																	TC ec=(TC)enemy.T[ep];
																	if (ec.Live>0)
																	{
																		TCTyp tct=(TCTyp)TCT[ec.Typ];
																		if (InRange(p.X,p.Y,ec.X,ec.Y,tct.Horizont*2))
																		{
																			float pdx=(float)Math.Abs(p.X-ec.X);
																			float pdy=(float)Math.Abs(p.Y-ec.Y);
																			float dist=(float)Math.Sqrt((pdx*pdx)+(pdy*pdy));
																			if (dist<mindist)
																			{
																				mindist=dist;
																				target=true;
																				psel=ep;
																				ppla=pl;
																			}
																		}
																	}
																}
															}
														}
													}
													if (target)
													{
														PlayerTyp pl=(PlayerTyp)Player[ppla];
														TC ec=(TC)pl.T[psel];
														p.Magic-=75;
														TileTiefx=ec.X-10;
														TileTiefy=ec.Y-10;
														TileTiefGroesse=20;
														PlayFightSound(TileTiefx,TileTiefy,54);
														// TileRain is filled with 25 drops the first time
														// and reused after that. Each drop gets a random
														// spot in the area and a start counter from
														// RandNext(40).
														if (TileRain.Count==0)
														{
															for (int lp=0;lp<25;lp++)
															{
																RainDrop drop=new RainDrop();
																drop.X=TileTiefx+RandNext(TileTiefGroesse);
																drop.Y=TileTiefy+RandNext(TileTiefGroesse);
																drop.Ctr=RandNext(40);
																TileRain.Add(drop);
															}
														}
														for (int lp=0;lp<25;lp++)
														{
															RainDrop drop=(RainDrop)TileRain[lp];
															drop.X=TileTiefx+RandNext(TileTiefGroesse);
															drop.Y=TileTiefy+RandNext(TileTiefGroesse);
															drop.Ctr=RandNext(40);
															TileRain[lp]=drop;
														}
														// TileTiefCtr 1 blocks further casts by any type-12
														// peon until other code sets it back to 0.
														TileTiefCtr=1;
														Report(p.Name+" Tilehagel:"+i+"-"+TileTiefx+":"+TileTiefy);
													}
												}
												// Building targets are searched only if the ring
												// scan met a tile that set meele. The best building
												// must be closer than tiles and within InRange of
												// twice its own Horizont. Cooperative human tribes
												// again skip each other.
												if (p.Status==1 || p.Stance==0 || (p.Status==12 && p.bFollow==false))
												{
													if (p.Typ==0 || p.Typ==4 || p.Typ==43 || pt.Damage>1)
													{
														int nx=-1;
														int ny=-1;
														float rd=(float)tiles;
														if (meele==true)
														{
															for (int pl=0;pl<Player.Count;pl++)
															{
																if (pl!=j)
																{
																	PlayerTyp enemy=(PlayerTyp)Player[pl];
																	bool enemyfound=enemy.Live>0;
																	if (bCooperative)
																	{
																		if (enemyfound && !enemy.bKI && !player.bKI)
																		{
																			enemyfound=false;
																		}
																	}
																	if (enemyfound)
																	{
																		for (int ep=0;ep<enemy.T.Count;ep++)
																		{
																			TC ec=(TC)enemy.T[ep];
																			if (ec.Live>0)
																			{
																				TCTyp tct=(TCTyp)TCT[ec.Typ];
																				if (InRange(p.X,p.Y,ec.X,ec.Y,tct.Horizont*2))
																				{
																					float pdx=(float)Math.Abs(p.X-ec.X);
																					float pdy=(float)Math.Abs(p.Y-ec.Y);
																					float dist=(float)Math.Sqrt((pdx*pdx)+(pdy*pdy));
																					if (dist<rd)
																					{
																						rd=dist;
																						target=true;
																						nx=ep;
																						ny=pl;
																					}
																				}
																			}
																		}
																	}
																}
															}
															// Peons whose shot type has bPBAE never take a
															// building target here; for the others, the closest
															// building found is used.
															ShotTyp st=(ShotTyp)ST[pt.ShotTyp];
															if (target && nx>=0 && !st.bPBAE)
															{
																PlayerTyp pl=(PlayerTyp)Player[ny];
																TC ec=(TC)pl.T[nx];
																TCTyp ct=(TCTyp)TCT[ec.Typ];
																if (pt.bWorker && !pt.bMarine)
																{
																	p.Typ=4;
																}
																p.AnimationCtr=0;
																p.EnemyTribe=ny;
																// Building targets are stored as negative EnemyPeon
																// values, -(index+1), so index 0 becomes -1 and
																// index 4 becomes -5. Statuses 12 and 13 read them
																// back with (-EnemyPeon)-1 and tell them from peons
																// by the sign.
																p.EnemyPeon=-nx-1;
																if (p.Status==1 && pt.WalkAnimation!=pt.WalkAnimation2)
																{
																	PlayFightSound(p.X,p.Y,(int)(77+(Round%2)));
																}
																p.Status=12;
																if (p.Stance>1)
																{
																	p.DX=p.ResX=ec.X;
																	p.DY=p.ResY=ec.Y;
																	if (p.Stance==3)
																	{
																		p.bFollow=true;
																	}
																	else
																	{
																		p.bFollow=false;
																	}
																}
																else
																{
																	p.DX=p.X;
																	p.Y32=p.X32=0;
																	p.DY=p.Y;
																	p.bFollow=false;
																}
															}
														}
													}
												}
											}
											// Healer, morale and mana upkeep run once every 32
											// rounds, but not for peons on board or in stealth.
											if (Round%32==0 && p.Status!=18 && p.bStealth==false)
											{
												if (pt.bHealer)
												{
													if (p.Status==14)
													{
														// An active heal (Status 14) only pulses every 256
														// rounds. Type 12 keeps a reserve of 75 Magic, the
														// cost of its spell above, and heals only above it;
														// other healers heal while Magic is above 0.
														if (Round%256==0)
														{
															int cm=0;
															if (p.Typ==12)
															{
																cm=75;
															}
															if (p.Magic>cm)
															{
																// EnemyPeon indexes the patient in the healer's own
																// player list, not an enemy.
																Peon pf=(Peon)player.P[p.EnemyPeon];
																if (pf.Live>0)
																{
																	// Reach is a square box of half-size
																	// Range+2*InventoryStaff; e.g. Range 3 with staff 1
																	// heals targets less than 5 cells away on both axes.
																	int ran=pt.Range+(p.InventoryStaff*2);
																	if ((Math.Abs(p.X-pf.X)<ran) && (Math.Abs(p.Y-pf.Y)<ran))
																	{
																		PeonTyp pt2=(PeonTyp)PT[pf.Typ];
																		if (i==p.EnemyPeon)
																		{
																			p.Dir=4;
																		}
																		else
																		{
																			p.Dir=GetDir(p.X,p.Y,pf.X,pf.Y);
																		}
																		if (pf.Live<pf.MaxLive+pf.Veteran)
																		{
																			if (Round%512==0)
																			{
																				PlayFightSound(p.X,p.Y,52);
																			}
																			// Healing itself (EnemyPeon == i) gives one point
																			// with no mana cost.
																			if (i==p.EnemyPeon)
																			{
																				p.Live+=1;
																				p.HealAnimationCtr=60;
																			}
																			else
																			{
																				// Healing another peon costs 1 Magic and gives 1
																				// point, one more unless the healer is type 10, one
																				// more for type 48, and two more for types 83 and
																				// 75. So type 10 gives 1, type 48 gives 3, types 83
																				// and 75 give 4, and other healers give 2; the
																				// result is capped at MaxLive+Veteran.
																				pf.Live+=1;
																				p.Magic-=1;
																				if (p.Typ!=10)
																				{
																					pf.Live+=1;
																				}
																				if (p.Typ==48)
																				{
																					pf.Live+=1;
																				}
																				if (p.Typ==83)
																				{
																					pf.Live+=2;
																				}
																				if (p.Typ==75)
																				{
																					pf.Live+=2;
																				}
																				if (pf.Live>pf.MaxLive+pf.Veteran)
																				{
																					pf.Live=pf.MaxLive+pf.Veteran;
																				}
																				pf.HealAnimationCtr=60;
																				// The patient is stored back right away; the
																				// healer's own entry is stored at the end of its
																				// update.
																				player.P[p.EnemyPeon]=pf;
																			}
																			p.bStealth=false;
																		}
																	}
																	else
																	{
																		// If the patient is out of reach or dead, the healer
																		// returns to idle.
																		p.Status=1;
																	}
																}
																else
																{
																	p.Status=1;
																}
															}
															else
															{
																// Out of mana, the healer drinks one potion using
																// the same table as stealth upkeep and tries again
																// on a later pulse.
																if (p.L.Count>0)
																{
																	bool used=false;
																	for (int k=0;k<p.L.Count;k++)
																	{
																		if (!used)
																		{
																			int h=(int)p.L[k];
																			LootItem loot=(LootItem)Loot[h];
																			if (loot.Typ==4)
																			{
																				p.Magic+=50;
																				if (p.Magic>pt.Magic)
																				{
																					p.Magic=pt.Magic;
																				}
																				p.ManaAnimationCtr=60;
																				loot.Modus=3;
																				Loot[h]=loot;
																				p.L.RemoveAt(k);
																				used=true;
																				Report("Mana Potion used!");
																			}
																			if (loot.Typ==11)
																			{
																				p.Magic+=10;
																				if (p.Magic>pt.Magic)
																				{
																					p.Magic=pt.Magic;
																				}
																				p.ManaAnimationCtr=30;
																				loot.Modus=3;
																				Loot[h]=loot;
																				p.L.RemoveAt(k);
																				used=true;
																				Report("Mana Potion used!");
																			}
																			if (loot.Typ==13)
																			{
																				p.Magic+=20;
																				if (p.Magic>pt.Magic)
																				{
																					p.Magic=pt.Magic;
																				}
																				p.ManaAnimationCtr=40;
																				loot.Modus=3;
																				Loot[h]=loot;
																				p.L.RemoveAt(k);
																				used=true;
																				Report("Mana Potion used!");
																			}
																			if (loot.Typ==15)
																			{
																				p.Magic+=30;
																				if (p.Magic>pt.Magic)
																				{
																					p.Magic=pt.Magic;
																				}
																				p.ManaAnimationCtr=50;
																				loot.Modus=3;
																				Loot[h]=loot;
																				p.L.RemoveAt(k);
																				used=true;
																				Report("Mana Potion used!");
																			}
																		}
																	}
																}
															}
														}
													}
													else
													{
														// Idle healers scan their own tribe in index order.
														// The first wounded peon in reach starts a heal;
														// after that Status is no longer 1, so later peons
														// are skipped. Types 10 and 48 also reset Moral to
														// 100 for any peon in reach whose Moral is below 20.
														for (int n=0; n<player.P.Count;n++)
														{
															Peon pf=(Peon)player.P[n];
															PeonTyp pt2=(PeonTyp)PT[pf.Typ];
															if (pf.Live>0)
															{
																int ran=pt.Range+(p.InventoryStaff*2);
																if ((Math.Abs(p.X-pf.X)<ran) && (Math.Abs(p.Y-pf.Y)<ran))
																{
																	if (p.Typ==10 || p.Typ==48)
																	{
																		if (pf.Moral<20)
																		{
																			pf.Moral=100;
																		}
																		player.P[n]=pf;
																	}
																	if (pf.Live<pf.MaxLive+pf.Veteran && p.Status==1 && p.Magic>0)
																	{
																		p.AnimationCtr=0;
																		p.Status=14;
																		p.EnemyTribe=j;
																		p.EnemyPeon=n;
																		if (DETAIL>3)
																		{
																			Report("Autoheal");
																		}
																	}
																}
															}
														}
													}
												}
												// Moral runs down by one per 32-round pulse; several
												// steps in this method work faster while it is above
												// 0.
												if (p.Moral>0)
												{
													p.Moral--;
												}
												// Every 512 rounds, a peon not in stealth and below
												// its type's Magic regains 1 point. It gains 2 while
												// Moral is above 0, except for types 44 and 45.
												if (Round%512==0 && !p.bStealth)
												{
													if (p.Magic<pt.Magic)
													{
														p.Magic++;
														if (p.Magic<pt.Magic && p.Moral>0 && p.Typ!=45 && p.Typ!=44)
														{
															p.Magic++;
														}
													}
													else
													if (p.Typ==44 || p.Typ==45)
													{
														// Types 44 and 45 that reach full Magic revert to a
														// plain villager: type 0, MaxLive 10, Magic 0, four
														// extra life points, and a name built from the
														// index.
														p.Name="Villager "+(i+1);
														p.Typ=0;
														p.Live+=4;
														p.Magic=0;
														p.MaxLive=10;
													}
												}
											}

											TestPhase=100007;
										}
									}
									// Movement runs whenever the peon did not stand still this
									// tick, i.e. it has a goal or just popped a waypoint.
									if (!std)
									{
										// WalkCtr is a timeout in movement ticks: 50000 for idle
										// workers, 25000 for busy ones and 40000 for others. Past
										// it, the peon stops where it stands, drops its waypoints
										// and goes idle, and a non-marine worker reverts to type
										// 0.
										int mpart=25000;
										if (pt.bWorker)
										{
											if (p.Status==1)
											{
												mpart=50000;
											}
										}
										else
										{
											mpart=40000;
										}
										p.WalkCtr++;
										if (p.WalkCtr>mpart)
										{
											p.DX=p.X;
											p.X32=0;
											p.Y32=0;
											p.DY=p.Y;
											p.WP.Clear();
											p.Status=1;
											p.WalkCtr=0;
											p.RumbelCtr=0;
											if (pt.bWorker && !pt.bMarine)
											{
												p.Typ=0;
											}
											Report(p.Name+" walks 2 long !");
										}
										bool step=false;
										bool moved=false;
										int ox=p.X;
										int oy=p.Y;
										// Types that burn oil move only while their player still
										// has Oil.
										if ((pt.Oil==0) || (player.Oil>0))
										{
											// ll is the sub-tile step per tick. Units that do not
											// fly get +1 on a street if their speed is below 4,
											// and 7-mile boots add +1 on land if ll is still below
											// 4; in both cases 3 is bumped to 4. Speed 2 on a
											// street becomes 3 and then 4, and speed 1 with boots
											// off the street becomes 2.
											int ll=p.Speed;
											if (pt.bAir==false)
											{
												if (gameBoard[p.X,p.Y].Ground==TileIndex.Street)
												{
													if (p.Speed<4)
													{
														ll++;
													}
													if (ll==3)
													{
														ll=4;
													}
												}
												if (ll<4)
												{
													if (p.Boots7Miles && pt.bAir==false && pt.bMarine==false)
													{
														ll++;
														if (ll==3)
														{
															ll=4;
														}
													}
												}
											}
											// Position is X*32+X32 in sub-tile units and is
											// compared with the goal DX*32. Exactly one direction
											// is tried per tick, in the order Dir 3 (+x,+y), 1
											// (+x,-y), 2 (+x), 5 (-x,+y), 7 (-x,-y), 6 (-x), 4
											// (+y), 0 (-y); moved stops the rest.
											if (p.DX*32>p.X*32+p.X32 && p.DY*32>p.Y*32+p.Y32)
											{
												p.Dir=3;
												p.Y32+=ll;
												p.X32+=ll;
												// The offset runs from -TH2 to TH2. On reaching TH2,
												// the peon tries to enter the next cell. If FreePeon
												// allows it, the old board cell is emptied, the
												// coordinates change, and the offset flips to -TH2.
												// The peon id is then written into the new cell, in
												// Foreground for air units and Middle otherwise.
												if (p.X32>=TH2 && p.Y32>=TH2)
												{
													if (FreePeon(p.X+1,p.Y+1,p.Typ,p.Dir))
													{
														p.X32=-TH2;
														p.Y32=-TH2;
														if (pt.bAir)
														{
															gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
														}
														else
														{
															gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
														}
														p.X++;
														p.Y++;
														// Oil is charged per cell entered: pt.Oil
														// accumulates in Oil2, and each time Oil2 passes
														// MAXOIL it resets to 0 and one unit of Oil is
														// spent.
														player.Oil2+=pt.Oil;
														if (player.Oil2>MAXOIL)
														{
															player.Oil2=0;
															player.Oil--;
														}
														if (pt.bAir)
														{
															gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
														}
														else
														{
															gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
														}
													}
													else
													{
														// When blocked, the offset is parked just short of
														// the edge (TH2-1) and step is set; step drives the
														// bump counter and path recomputation further down.
														p.X32=TH2-1;
														p.Y32=TH2-1;
														step=true;
													}
												}
												moved=true;
											}
											if (!moved)
											{
												if (p.DX*32>p.X*32+p.X32 && p.DY*32<p.Y*32+p.Y32)
												{
													p.Dir=1;
													p.Y32-=ll;
													p.X32+=ll;
													if (p.X32>=TH2 && p.Y32<=-TH2)
													{
														if (FreePeon(p.X+1,p.Y-1,p.Typ,p.Dir))
														{
															p.X32=-TH2;
															p.Y32=TH2;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
															}
															p.X++;
															p.Y--;
															player.Oil2+=pt.Oil;
															if (player.Oil2>MAXOIL)
															{
																player.Oil2=0;
																player.Oil--;
															}
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
															}
														}
														else
														{
															p.X32=TH2-1;
															p.Y32=-(TH2-1);
															step=true;
														}
													}
													moved=true;
												}
											}
											if (!moved)
											{
												if (p.DX*32>p.X*32+p.X32)
												{
													p.Dir=2;
													p.X32+=ll;
													if (p.X32>=TH2)
													{
														if (FreePeon(p.X+1,p.Y,p.Typ,p.Dir))
														{
															p.X32=-TH2;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
															}
															p.X++;
															player.Oil2+=pt.Oil;
															if (player.Oil2>MAXOIL)
															{
																player.Oil2=0;
																player.Oil--;
															}
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
															}
														}
														else
														{
															p.X32=TH2-1;
															step=true;
														}
													}
													moved=true;
												}
											}
											if (!moved)
											{
												if (p.DX*32<p.X*32+p.X32 && p.DY*32>p.Y*32+p.Y32)
												{
													p.Dir=5;
													p.Y32+=ll;
													p.X32-=ll;
													if (p.X32<=-TH2 && p.Y32>=TH2)
													{
														if (FreePeon(p.X-1,p.Y+1,p.Typ,p.Dir))
														{
															p.X32=TH2;
															p.Y32=-TH2;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
															}
															p.X--;
															p.Y++;
															player.Oil2+=pt.Oil;
															if (player.Oil2>MAXOIL)
															{
																player.Oil2=0;
																player.Oil--;
															}
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
															}
															step=false;
														}
														else
														{
															p.X32=-(TH2-1);
															p.Y32=TH2-1;
															step=true;
														}
													}
													moved=true;
												}
											}
											if (!moved)
											{
												if (p.DX*32<p.X*32+p.X32 && p.DY*32<p.Y*32+p.Y32)
												{
													p.Dir=7;
													p.Y32-=ll;
													p.X32-=ll;
													if (p.X32<=-TH2 && p.Y32<=-TH2)
													{
														if (FreePeon(p.X-1,p.Y-1,p.Typ,p.Dir))
														{
															p.X32=TH2;
															p.Y32=TH2;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
															}
															p.X--;
															p.Y--;
															player.Oil2+=pt.Oil;
															if (player.Oil2>MAXOIL)
															{
																player.Oil2=0;
																player.Oil--;
															}
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
															}
															step=false;
														}
														else
														{
															p.X32=-(TH2-1);
															p.Y32=-(TH2-1);
															step=true;
														}
													}
													moved=true;
												}
											}
											if (!moved)
											{
												if (p.DX*32<p.X*32+p.X32)
												{
													p.Dir=6;
													p.X32-=ll;
													if (p.X32<=-TH2)
													{
														if (FreePeon(p.X-1,p.Y,p.Typ,p.Dir))
														{
															p.X32=TH2;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
															}
															p.X--;
															player.Oil2+=pt.Oil;
															if (player.Oil2>MAXOIL)
															{
																player.Oil2=0;
																player.Oil--;
															}
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
															}
															step=false;
														}
														else
														{
															p.X32=-(TH2-1);
															step=true;
														}
													}
													moved=true;
												}
											}
											if (!moved)
											{
												if (p.DY*32>p.Y*32+p.Y32)
												{
													p.Dir=4;
													p.Y32+=ll;
													if (p.Y32>=TH2)
													{
														if (FreePeon(p.X,p.Y+1,p.Typ,p.Dir))
														{
															p.Y32=-TH2;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
															}
															p.Y++;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
															}
															player.Oil2+=pt.Oil;
															if (player.Oil2>MAXOIL)
															{
																player.Oil2=0;
																player.Oil--;
															}
															step=false;
														}
														else
														{
															p.Y32=TH2-1;
															step=true;
														}
													}
													moved=true;
												}
											}
											if (!moved)
											{
												if (p.DY*32<p.Y*32+p.Y32)
												{
													p.Dir=0;
													p.Y32-=ll;
													if (p.Y32<=-TH2)
													{
														if (FreePeon(p.X,p.Y-1,p.Typ,p.Dir))
														{
															player.Oil2+=pt.Oil;
															if (player.Oil2>MAXOIL)
															{
																player.Oil2=0;
																player.Oil--;
															}
															p.Y32=TH2;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
															}
															p.Y--;
															if (pt.bAir)
															{
																gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
															}
															else
															{
																gameBoard[p.X,p.Y].Middle=(TileIndex)(100000+j*10000+i);
															}
															step=false;
														}
														else
														{
															p.Y32=-(TH2-1);
															step=true;
														}
													}
													moved=true;
												}
											}
											// Whatever branch ran, both offsets end up clamped
											// into -TH2..TH2.
											if (p.X32>=TH2)
											{
												p.X32=TH2;
											}
											if (p.Y32>=TH2)
											{
												p.Y32=TH2;
											}
											if (p.X32<=-TH2)
											{
												p.X32=-TH2;
											}
											if (p.Y32<=-TH2)
											{
												p.Y32=-TH2;
											}
											TestPhase=100008;
										}
										// Type 89 drags the peon at EnemyPeon in its own list one
										// cell behind itself, opposite Dir, with the sub-tile
										// offset shifted by mo. If that peon was not already
										// there, its old Middle entry is cleared when it held a
										// peon id. It is written into the new cell only if that
										// cell's Middle is 0.
										if (p.Typ==89)
										{
											if (moved && p.EnemyTribe>=0)
											{
												Peon pf=(Peon)player.P[p.EnemyPeon];
												bool effe=false;
												if (pf.X!=p.X-dirx[p.Dir] || pf.Y!=p.Y-diry[p.Dir])
												{
													if ((int)gameBoard[pf.X,pf.Y].Middle>=100000)
													{
														gameBoard[pf.X,pf.Y].Middle=TileIndex.Empty;
													}
													effe=true;
												}
												int mo=56;
												if (p.Dir==1 || p.Dir==5)
												{
													mo=24;
												}
												pf.X32=p.X32-dirx[p.Dir]*mo;
												pf.Y32=p.Y32-diry[p.Dir]*mo;
												pf.X=pf.DX=p.X-dirx[p.Dir];
												pf.Y=pf.DY=p.Y-diry[p.Dir];
												pf.Dir=p.Dir;
												PeonTyp pt2=(PeonTyp)PT[pf.Typ];
												// The dragged peon's walk frame uses 30 entries per
												// direction step (Dir+1)%8 and every other entry
												// over time; e.g. Dir 2 with frame 3 gives
												// base+90+6.
												pf.Animation=pt2.WalkAnimation+((pf.Dir+1)%8)*30+(((pf.AnimationCtr+(p.EnemyPeon*10))/200)%pt2.WalkAnimationLength)*2;
												if (effe && (int)gameBoard[pf.X,pf.Y].Middle==0)
												{
													gameBoard[pf.X,pf.Y].Middle=(TileIndex)(100000+j*10000+p.EnemyPeon);
												}
												player.P[p.EnemyPeon]=pf;
											}
										}

										TestPhase=100009;
										// Footstep sounds play only when a non-air peon changed
										// cell. art is Ground-1, and each art range picks a sound
										// family, with a variant taken from X+Y.
										if (p.X!=ox || p.Y!=oy)
										{
											if (!pt.bAir)
											{
												if (!pt.bMarine)
												{
													int art=(int)gameBoard[p.X,p.Y].Ground-1;
													if (art>=2700 && art<2715)
													{
														PlayFightSound(p.X,p.Y,(94+((p.X+p.Y)%3)));
													}
													else
													if (art>=2715 && art<2745)
													{
														PlayFightSound(p.X,p.Y,(92+((p.X+p.Y)%2)));
													}
													else
														if (art>=3075 && art<3151)
													{
														PlayFightSound(p.X,p.Y,(93+((p.X+p.Y)%4)));
													}
													else
											
														if (art>=4410 && art<4501)
													{
														PlayFightSound(p.X,p.Y,(90+((p.X+p.Y)%2)));
														// Some ground tiles toggle when walked on. With art
														// 4486 (Ground 4487) Ground becomes 4486, and with
														// art 4485 (Ground 4486) it becomes 4487. The pairs
														// 4490/4491 and 4494/4495 toggle the same way.
														if (art==4486)
														{
															gameBoard[p.X,p.Y].Ground=(TileIndex)4486;
														}
														else
														if (art==4485)
														{
															gameBoard[p.X,p.Y].Ground=(TileIndex)4487;
														}
														if (art==4490)
														{
															gameBoard[p.X,p.Y].Ground=(TileIndex)4490;
														}
														else
														if (art==4489)
														{
															gameBoard[p.X,p.Y].Ground=(TileIndex)4491;
														}
														if (art==4494)
														{
															gameBoard[p.X,p.Y].Ground=(TileIndex)4494;
														}
														else
														if (art==4493)
														{
															gameBoard[p.X,p.Y].Ground=(TileIndex)4495;
														}
													}
													else
													if (art>=2805 && art<2820)
													
													{
														PlayFightSound(p.X,p.Y,(97+((p.X+p.Y)%2)));
													}
												}
												else
												{
													// Marine units play a sound on cells where (X+Y)%5
													// is 0, with a variant taken from Round/10.
													if ((p.X+p.Y)%5==0)
													{
														PlayFightSound(p.X,p.Y,99+(((Round/10)%3)));
													}
												}

											}
										}
										// Loot pickup runs on entering a new cell, for land units
										// other than types 13, 36 and 95. Every loot item in Modus
										// 1, 5 or 8 for which CloseBy does not return -1 is taken
										// in one go, and its Foreground marker is removed.
										if (p.X!=ox || p.Y!=oy)
										{
											if (p.Typ!=13 && p.Typ!=36 && p.Typ!=95 && !pt.bMarine)
											{
												for (int jt=0;jt<Loot.Count;jt++)
												{
													LootItem loot=(LootItem)Loot[jt];
													LootTyp lt=(LootTyp)LT[loot.Typ];
													if (loot.Modus==1 || loot.Modus==5 || loot.Modus==8)
													{
														if (CloseBy(p.X,p.Y,loot.x,loot.y)>-1)
														{
															gameBoard[loot.x,loot.y].Foreground=TileIndex.Empty;
															if (DETAIL>2)
															{
																Report(p.Name+" gets "+lt.Name+"("+jt+")");
															}
															LastShowPeonTyp=-1;
															// Modus after pickup: 3 means used up on the spot,
															// as for gold (5, 25 or 100). 2 means carried, with
															// the Loot index added to p.L. 6 with Ctr 0 is used
															// for the Power and Food pickups.
															switch (loot.Typ)
															{
																case 0:
																	player.Gold+=5;
																	loot.Modus=3;
																	break;
																case 1:
																	player.Gold+=25;
																	loot.Modus=3;
																	break;
																case 2:
																	player.Gold+=100;
																	loot.Modus=3;
																	if (!player.bTreasureHint)
																	{
																		player.bTreasureHint=true;
																		PlayFightSound(loot.x,loot.y,29);
																	}
																	break;
																case 5:
																	if (p.InventorySword<1)
																	{
																		p.InventorySword=1;
																	}
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 6:
																	p.InventoryArmor=1;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 7:
																	p.InventoryBow=1;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 8:
																	p.InventoryStaff=1;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 9:
																	if (p.InventorySword<2)
																	{
																		p.InventorySword=2;
																	}
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 16:
																	p.bCandles=true;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 17:
																	p.InventorySword=3;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,25);
																	break;
																case 19:
																	// Types 19, 20 and 21 add Power equal to Typ-18: 1,
																	// 2 and 3.
																	player.Power+=(loot.Typ-18);
																	loot.Modus=6;
																	loot.Ctr=0;
																	PlayFightSound(loot.x,loot.y,31);
																	break;
																case 20:
																	player.Power+=(loot.Typ-18);
																	loot.Modus=6;
																	loot.Ctr=0;
																	PlayFightSound(loot.x,loot.y,31);
																	break;
																case 21:
																	player.Power+=(loot.Typ-18);
																	loot.Modus=6;
																	loot.Ctr=0;
																	PlayFightSound(loot.x,loot.y,31);
																	break;
																case 22:
																	player.Food+=50;
																	loot.Modus=6;
																	loot.Ctr=0;
																	PlayFightSound(loot.x,loot.y,33);
																	break;
																case 23:
																case 24:
																case 25:
																case 26:
																case 27:
																case 28:
																	// Types 23 to 28 are not picked up; touching one
																	// only sets its Ctr to 1 if it was 0, and its Modus
																	// stays.
																	if (loot.Ctr==0)
																	{
																		loot.Ctr=1;
																	}
																	break;
																case 29:
																	p.InventoryShield=1;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 30:
																	p.bRanjana=true;
																	loot.Modus=2;
																	p.L.Add(jt);
																	PlayFightSound(loot.x,loot.y,111);
																	break;
																case 31:
																	if (p.InventoryHelmet==0)
																	{
																		p.InventoryHelmet=1;
																	}
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 32:
																	p.InventoryHelmet=2;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 33:
																	p.InventoryIndyHat=true;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 34:
																	p.Boots7Miles=true;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,32);
																	break;
																case 35:
																	p.bLifeRing=true;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,44);
																	break;
																case 36:
																	p.bManaRing=true;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,44);
																	break;
																case 37:
																	// A type-91 peon picking up a grenade becomes type
																	// 99; when that peon is the local player's
																	// selection, LastShowPeonTyp is reset.
																	if (p.Typ==91)
																	{
																		p.Typ=99;
																		if (j==plnr && PeonSelected==i)
																		{
																			LastShowPeonTyp=-1;
																		}
																	}
																	p.Grenades++;
																	p.L.Add(jt);
																	loot.Modus=2;
																	break;
																case 38:
																	p.bHolyGrenade=true;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,44);
																	break;
																case 39:
																	p.bGrail=true;
																	p.L.Add(jt);
																	loot.Modus=2;
																	PlayFightSound(loot.x,loot.y,44);
																	// The first grail a player gets lifts Rank to at
																	// least 7, adds 10000 each of Food, Gold, Iron and
																	// Power, and sets DisplayText with DisplayCtr 500.
																	// Other players' texts exist only for indexes 0 to
																	// 3.
																	if (!player.bGrail)
																	{
																		player.bGrail=true;
																		if (player.Rank<7)
																		{
																			player.Rank=7;
																			LastShowTCTyp=-1;
																			LevelCtr=500;
																		}
																		player.Food+=10000;
																		player.Gold+=10000;
																		player.Iron+=10000;
																		player.Power+=10000;
																		if (j==plnr)
																		{
																			DisplayText="Your Empire got the holy grail *";
																		}
																		else
																		{
																			switch (j)
																			{
																				case 0:DisplayText="The northern Empire got the holy grail *";break;
																				case 1:DisplayText="The western Empire got the holy grail *";break;
																				case 3:DisplayText="The eastern Empire got the holy grail *";break;
																				case 2:DisplayText="The southern Empire got the holy grail *";break;
																			}
																		}
																		DisplayCtr=500;
																	}
																	break;
																// Any other type, potions included, is carried; the
																// first one also plays the potion hint sound.
																default:
																	loot.Modus=2;
																	p.L.Add(jt);
																	if (!player.bPotionHint)
																	{
																		player.bPotionHint=true;
																		PlayFightSound(loot.x,loot.y,36);
																	}
																	break;
															}
															Loot[jt]=loot;
														}
													}
												}
											}
										}
										// Land units then check their 8 neighbours for Middle
										// values 3..6 and 7..10. The value 3+j or 7+j, which
										// matches this tribe's index, is skipped. Any other such
										// value is removed from the board, and HitPlayer is called
										// on this peon with 100 or 10.
										if (!pt.bAir)
										{
											for (int norad=0;norad<8;norad++)
											{
												if (((int)gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle>=3) && ((int)gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle<=6) && ((int)gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle!=3+j))
												{
													// Types 37, 82 and 93 take their changed forms (38,
													// 92, and 94 with Status 22), as they do when
													// closing in for melee.
													p.Dir=norad;
													gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle=TileIndex.Empty;
													if (p.Typ==37)
													{
														p.Typ=38;
													}
													if (p.Typ==82)
													{
														p.Typ=92;
													}
													if (p.Typ==93)
													{
														p.Typ=94;
														p.Status=22;
														p.AnimationCtr=0;
													}
													// p and player are stored before HitPlayer(j,i,...)
													// and reloaded after it. The call thus works on this
													// peon's current values, and whatever it stores is
													// not overwritten when p is stored at the end. A
													// true result counts a kill.
													player.P[i]=p;
													Player[j]=player;
													bool success=HitPlayer(j,i,100);
													PlayFightSound(p.X,p.Y,42);
													player=(PlayerTyp)Player[j];
													p=(Peon)player.P[i];
													if (success)
													{
														player.StatsKills++;
													}
												}
												if (((int)gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle>=7) && ((int)gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle<=10) && ((int)gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle!=7+j))
												{
													p.Dir=norad;
													gameBoard[p.X+dirx[norad],p.Y+diry[norad]].Middle=TileIndex.Empty;
													if (p.Typ==37)
													{
														p.Typ=38;
													}
													if (p.Typ==82)
													{
														p.Typ=92;
													}
													if (p.Typ==93)
													{
														p.Typ=94;
														p.Status=22;
														p.AnimationCtr=0;
													}
													player.P[i]=p;
													Player[j]=player;
													bool success=HitPlayer(j,i,10);
													player=(PlayerTyp)Player[j];
													p=(Peon)player.P[i];
													if (success)
													{
														player.StatsKills++;
													}
												}

											}
										}
										// step means the last move attempt was blocked. If CloseBy
										// finds the goal next to the peon and no waypoints remain,
										// the peon simply stops and faces it. Otherwise RumbelCtr
										// rises by 2 per blocked tick and falls by 1 per free one,
										// and the path is recomputed once it exceeds ld.
										if (step)
										{
											// ld is 8 normally and 32 when the cell ahead holds a
											// peon id. With ld 8 the counter goes 2, 4, 6, 8, 10
											// over five blocked ticks, and the sixth blocked tick
											// recomputes the path.
											int ld=8;
											if ((int)gameBoard[p.X+dirx[p.Dir],p.Y+diry[p.Dir]].Middle>99999)
											{
												ld=32;
											}
											int c=CloseBy(p.X,p.Y,p.DX,p.DY);
											if (p.WP.Count==0 && c>=0)
											{
												p.Dir=c;
												p.DX=p.X;
												p.DY=p.Y;
												p.X32=p.Y32=0;
												if (DETAIL>3)
												{
													Report(p.Name+" Rempelhalt");
												}
											}
											else
											{
												if (p.RumbelCtr>ld)
												{
													try
													{
														if (DETAIL>3)
														{
															Report("A*"+j+" Start:"+p.Name+" "+p.X+"/"+p.Y+" "+p.DX+"/"+p.DY);
														}
														// The path target is the last queued waypoint if
														// any, otherwise DX/DY.
														int tx=p.DX;
														int ty=p.DY;
														if (p.WP.Count>0)
														{
															System.Drawing.Point tpt=(System.Drawing.Point)p.WP[p.WP.Count-1];
															tx=tpt.X;
															ty=tpt.Y;
														}
														// PathAir and PathMarine are form fields; they are
														// set from the unit type before the FreePeon checks
														// and the APath call below.
														PathAir=pt.bAir;
														PathMarine=pt.bMarine;
														int px=p.X;
														int py=p.Y;
														bool way=true;
														int cd=GetDir(px,py,tx,ty);
														// Idle peons, marine units in Status 10, and land
														// units that are not workers get a replacement goal
														// when their target cell is taken. The replacement
														// is the first free cell found in rings of radius 1
														// to 8, or 1 to 19 for marine units, whose cells
														// must also be off the main land.
														if (p.Status==1 || (pt.bMarine && p.Status==10 || (!pt.bMarine && !pt.bWorker))) 
														{
															if (!FreePeon(tx,ty,PathAir,PathMarine))
															{
																way=false;
																int area=9;
																if (pt.bMarine)
																{
																	area=20;
																}
																bool found=false;
																for (int ir=1;!found && ir<area;ir++)
																{
																	int kx=tx+(ir*dirx[7]);
																	int ky=ty+(ir*diry[7]);
																	int tilepartDouble=ir*2;
																	for (int air=1;!found && air<5;air++)
																	{
																		int ltd=(air*2)%8;
																		for (int mt2=0;!found && mt2<tilepartDouble;mt2++)
																		{
																			kx+=dirx[ltd];
																			ky+=diry[ltd];
																			if (Inside(kx,ky))
																			{
																				if (FreePeon(kx,ky,PathAir,PathMarine))
																				{
																					if (!pt.bMarine || !OnMainLand(kx,ky))
																					{
																						way=true;
																						tx=kx;
																						ty=ky;
																						found=true;
																					}
																				}
																			}
																		}
																	}
																}
																if (way)
																{
																	if (DETAIL>2)
																	{
																		Report("KI"+j+" "+p.Name+" Free "+p.X+":"+p.Y+"  "+tx+":"+ty);
																	}
																}
																else
																{
																	if (DETAIL>1)
																	{
																		Report("No Free Tile !");
																	}
																}
															}
														}
														// If no free replacement exists, the peon gives up
														// where it stands and goes idle. A stance-0 peon
														// moves to stance 1, and a non-marine worker returns
														// to type 0.
														if (!way)
														{
															p.DX=p.X;
															p.DY=p.Y;
															p.X32=0;
															p.Y32=0;
															p.WP.Clear();
															p.Status=1;
															if (pt.bWorker && !pt.bMarine)
															{
																p.Typ=0;
															}
															if (p.Stance==0)
															{
																p.Stance=1;
															}
															if (DETAIL>2)
															{
																Report(p.Name+"Rempelhalt2 !!!");
															}
														}
														else
														{
															p.WP.Clear();
															int bx=Math.Abs(tx-px)+1;
															int by=Math.Abs(ty-py)+1;
															// PathMax sizes the search window at twice the
															// truncated distance, with one added to each axis.
															// Example: 10 across and 4 down gives bx 11, by 5,
															// sqrt(146) = 12, PathMax 24. It is then kept
															// between 20 and Ocean*2+MAX_Lab.
															PathMax=(int)Math.Sqrt((bx*bx)+(by*by))*2;
															if (PathMax<20)
															{
																PathMax=20;
															}
															if (PathMax>Ocean*2+MAX_Lab)
															{
																PathMax=Ocean*2+MAX_Lab;
															}
															bool mn=false;
															int ntx=tx;
															int nty=ty;
															// Long trips are split: while PathMax exceeds 64,
															// the target moves to about half way, and the real
															// target stays in ntx/nty as an extra waypoint. From
															// (10,10) to (110,10), PathMax is 202; the target
															// then becomes (61,11) with 104 and (36,11) with 54,
															// which is searched.
															while (PathMax>64)
															{
																mn=true;
																tx=(Math.Abs(tx+px)/2)+1;
																ty=(Math.Abs(ty+py)/2)+1;
																bx=Math.Abs(tx-px)+1;
																by=Math.Abs(ty-py)+1;
																PathMax=(int)Math.Sqrt((bx*bx)+(by*by))*2;
																if (DETAIL>1)
																{
																	Report("A* MNode KI"+j+" "+p.Name+":"+PathMax);
																}
															}
															// The halved target may be a taken cell, so the same
															// free-cell search is repeated for it.
															if (mn)
															{
																if (p.Status==1 || (pt.bMarine && p.Status==10 || (!pt.bMarine && !pt.bWorker))) 
																{
																	if (!FreePeon(tx,ty,PathAir,PathMarine))
																	{
																		way=false;
																		int area=9;
																		if (pt.bMarine)
																		{
																			area=20;
																		}
																		bool found=false;
																		for (int ir=1;!found && ir<area;ir++)
																		{
																			int kx=tx+(ir*dirx[7]);
																			int ky=ty+(ir*diry[7]);
																			int tilepartDouble=ir*2;
																			for (int air=1;!found && air<5;air++)
																			{
																				int ltd=(air*2)%8;
																				for (int mt2=0;!found && mt2<tilepartDouble;mt2++)
																				{
																					kx+=dirx[ltd];
																					ky+=diry[ltd];
																					if (Inside(kx,ky))
																					{
																						if (FreePeon(kx,ky,PathAir,PathMarine))
																						{
																							if (!pt.bMarine || !OnMainLand(kx,ky))
																							{
																								way=true;
																								tx=kx;
																								ty=ky;
																								found=true;
																							}
																						}
																					}
																				}
																			}
																		}
																		if (way)
																		{
																			if (DETAIL>2)
																			{
																				Report("KI"+j+" "+p.Name+" Free "+p.X+":"+p.Y+"  "+tx+":"+ty);
																			}
																		}
																		else
																		{
																			if (DETAIL>1)
																			{
																				Report("No Free Tile !");
																			}
																		}
																	}
																}
															}
															// The window is a square of half-size PathMax around
															// the midpoint, clamped to the board edges. The x
															// range stays within the map part the midpoint lies
															// in, so a search never spans both parts.
															int PathOrgX=PathMax;
															int centx=(px+tx)/2;
															int centy=(py+ty)/2;
															Pathy1=centy-PathMax;
															if (Pathy1<1)
															{
																Pathy1=1;
															}
															Pathy2=centy+PathMax;
															if (Pathy2>MAX_Lab+Ocean*2-2)
															{
																Pathy2=MAX_Lab+Ocean*2-2;
															}
															if (centx<MAX_Lab+Ocean*2)
															{
																Pathx1=centx-PathMax;
																if (Pathx1<1)
																{
																	Pathx1=1;
																}
																Pathx2=centx+PathMax;
																if (Pathx2>MAX_Lab+Ocean*2-2)
																{
																	Pathx2=MAX_Lab+Ocean*2-2;
																}
															}
															else
															{
																Pathx1=centx-PathMax;
																if (Pathx1<MAX_Lab+Ocean*2)
																{
																	Pathx1=MAX_Lab+Ocean*2;
																}
																Pathx2=centx+PathMax;
																if (Pathx2>MAX_Lab*2+Ocean*2-2)
																{
																	Pathx2=MAX_Lab*2+Ocean*2-2;
																}
															}
															// Every cell in the window is primed to 9999 (upper
															// bounds exclusive). APath then starts from the
															// peon's cell with DestX, DestY and DestDir set. A
															// Path value below 9999 at the target afterwards
															// counts as reached.
															for (int ax=Pathx1;ax<Pathx2;ax++)
															{
																for (int ay=Pathy1;ay<Pathy2;ay++)
																{
																	gameBoard[ax,ay].Path=(TileIndex)9999;
																}
															}
															tst=0;
															DestX=tx;
															DestY=ty;
															DestDir=cd;
															APath(px,py,1);
															// Second try for land units whose short search
															// failed: if any neighbour of the target is free,
															// the window is widened to MAX_Lab/5 and APath runs
															// again.
															if (gameBoard[tx,ty].Path==(TileIndex)9999 && PathMax<(MAX_Lab/5) && !pt.bMarine)
															{
																if (DETAIL>1)
																{
																	Report("A* Second Chance KI"+j+" "+p.Name+":"+PathMax);
																}
																TestPhase=777;
																bool freefound=false;
																for (int jx=0;jx<8;jx++)
																{
																	if (FreePeon(tx+dirx[jx],ty+diry[jx],PathAir,PathMarine))
																	{
																		freefound=true;
																	}
																}
																if (freefound)
																{
																	PathMax=MAX_Lab/5;
																	PathOrgX=PathMax;
																	centx=(px+tx)/2;
																	centy=(py+ty)/2;
																	Pathy1=centy-PathMax;
																	if (Pathy1<1)
																	{
																		Pathy1=1;
																	}
																	Pathy2=centy+PathMax;
																	if (Pathy2>MAX_Lab+Ocean*2-2)
																	{
																		Pathy2=MAX_Lab+Ocean*2-2;
																	}
																	if (centx<MAX_Lab+Ocean*2)
																	{
																		Pathx1=centx-PathMax;
																		if (Pathx1<1)
																		{
																			Pathx1=1;
																		}
																		Pathx2=centx+PathMax;
																		if (Pathx2>MAX_Lab+Ocean*2-2)
																		{
																			Pathx2=MAX_Lab+Ocean*2-2;
																		}
																	}
																	else
																	{
																		Pathx1=centx-PathMax;
																		if (Pathx1<MAX_Lab+Ocean*2)
																		{
																			Pathx1=MAX_Lab+Ocean*2;
																		}
																		Pathx2=centx+PathMax;
																		if (Pathx2>MAX_Lab*2+Ocean*2-2)
																		{
																			Pathx2=MAX_Lab*2+Ocean*2-2;
																		}
																	}
																	for (int ax=Pathx1;ax<Pathx2;ax++)
																	{
																		for (int ay=Pathy1;ay<Pathy2;ay++)
																		{
																			gameBoard[ax,ay].Path=(TileIndex)9999;
																		}
																	}
																	APath(px,py,1);
																}
															}
															if ((int)gameBoard[tx,ty].Path<9999)
															{
																if (DETAIL>5)
																{
																	for (int py2=py-10;py2<py+10;py2++)
																	{
																		string buf="";
																		for (int px2=px-10;px2<px+10;px2++)
																		{
																			buf=buf+" "+(int)gameBoard[px2,py2].Path;
																			if ((int)gameBoard[px2,py2].Path<10)
																			{
																				buf=buf+" ";
																			}
																		}
																		Report(buf);
																	}
																}
																// x is the Path value at the target. The route is
																// built backwards: the target first, then for each
																// lower value a neighbour holding exactly that
																// value. Insert(0) puts each earlier cell in front,
																// so WP ends up in walking order, with the saved far
																// target last.
																int x=(int)gameBoard[tx,ty].Path;
																if (DETAIL>3)
																{
																	Report("A*("+PathOrgX+")"+tst+" Way"+x);
																}
																if (mn)
																{
																	System.Drawing.Point rpt=new System.Drawing.Point(ntx,nty);
																	p.WP.Insert(0,rpt);
																}
																System.Drawing.Point pt2=new System.Drawing.Point(tx,ty);
																p.WP.Insert(0,pt2);
																while ((--x)>0)
																{
																	bool success=false;
																	for (int k=0;!success && k<2;k++)
																	{
																		// Directions 0, 2, 4 and 6 are tried before 1, 3, 5
																		// and 7, and the first neighbour holding the wanted
																		// value is taken.
																		for (int j2=0;!success && j2<8;j2+=2)
																		{
																			if ((int)gameBoard[tx+dirx[j2+k],ty+diry[j2+k]].Path==x)
																			{
																				tx+=dirx[j2+k];
																				ty+=diry[j2+k];
																				success=true;
																			}
																		}
																	}
																	// If no neighbour holds the value, the step is only
																	// logged; the walk continues from the same cell with
																	// the next lower value.
																	if (success)
																	{
																		System.Drawing.Point pt3=new System.Drawing.Point(tx,ty);
																		p.WP.Insert(0,pt3);
																	}
																	else
																	{
																		if (DETAIL>1)
																		{
																			Report("A* Step back failed!!!");
																		}
																	}
																}
																// The peon stops at its current cell, so the next
																// standstill pops the first waypoint and the new
																// route takes over; RumbelCtr restarts.
																p.DX=p.X;
																p.DY=p.Y;
																p.X32=0;
																p.Y32=0;
																p.RumbelCtr=0;
															}
															else
															{
																// With no route, the peon gives up and goes idle,
																// and a non-marine worker returns to type 0.
																p.DX=p.X;
																p.DY=p.Y;
																p.X32=0;
																p.Y32=0;
																p.WP.Clear();
																p.RumbelCtr=0;
																p.Status=1;
																if (pt.bWorker && !pt.bMarine)
																{
																	p.Typ=0;
																}
																if (DETAIL>2)
																{
																	Report("KI"+j+" "+p.Name+" A* Pathfinding failed");
																	Report("A*("+PathOrgX+")"+tst+" "+px+":"+py+"->"+tx+":"+ty);
																}
															}

														}
														// The last window used is reset to Empty so the next
														// search starts clean. If anything in the try threw,
														// the catch skips this reset.
														for (int ax=Pathx1;ax<Pathx2;ax++)
														{
															for (int ay=Pathy1;ay<Pathy2;ay++)
															{
																gameBoard[ax,ay].Path=TileIndex.Empty;
															}
														}
														if (DETAIL>4)
														{
															Report("A*"+j+" End:"+p.Name);
														}
													}
													catch (Exception pee)
													{
														if (DETAIL>0)
														{
															Report("A*"+j+" Exception:"+pee.Message+" !!!!");
														}
													}
												}
												else
												{
													// Blocked but not yet past ld: RumbelCtr grows by 2.
													p.RumbelCtr+=2;
												}
											}
										}
										else
										{
											// Not blocked: the counter decays by 1 per tick, so
											// short jams do not trigger a path search.
											if (p.RumbelCtr>0)
											{
												p.RumbelCtr--;
											}
										}
										TestPhase=100010;
									}
									// Air units re-mark their cell in Foreground every tick,
									// whether or not they moved.
									if (pt.bAir && p.Status!=18)
									{
										if (Inside(p.X,p.Y))
										{
											gameBoard[p.X,p.Y].Foreground=(TileIndex)(100000+j*10000+i);
										}
									}
									if (p.FireCtr>0)
									{
										p.FireCtr--;
									}
									// Per-status behaviour: each case picks the animation frame
									// and moves the peon between statuses. Frames follow base +
									// ((Dir+1)%8)*stride + frame, with stride 15 for most types
									// and 30, 45 or 60 for siege, stable and some marine types.
									switch (p.Status)
									{
											#region //STATUS 1 Idle
										case 1:
											// Idle worker animation; marine workers use 30 entries
											// per direction, 45 for type 71.
											if (pt.bWorker)
											{
												if (pt.bMarine)
												{
													int add=30;
													if (p.Typ==71)
													{
														add=45;
													}

													PeonTyp pt2=(PeonTyp)PT[p.Typ];
													if (StandStill(j,i))
													{
														p.Animation=pt2.IdleAnimation;
														if (PeonSelected==i)
														{
															// The selected peon shows a still frame. Others
															// cycle idle frames every 20 ticks, offset by index,
															// so peons cycle out of step; e.g. AnimationCtr 47,
															// i 2, length 4 gives (2+2)%4 = 0.
															p.Animation+=((p.Dir+1)%8)*add;
														}
														else
														{
															p.Animation+=((p.Dir+1)%8)*add+(((p.AnimationCtr/20)+i)%pt2.IdleAnimationLength);
														}
													}
													else
													{
														p.Animation=pt2.WalkAnimation+((p.Dir+1)%8)*add+(((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength);
													}
												}
												else
												{
													PeonTyp pt2=(PeonTyp)PT[p.Typ];
													// Land workers with an even index draw with type
													// 22's animation set instead of their own.
													if (i%2==0)
													{
														pt2=(PeonTyp)PT[22];
													}
													if (StandStill(j,i))
													{
														p.Animation=pt2.IdleAnimation;
														if (PeonSelected==i)
														{
															p.Animation+=((p.Dir+1)%8)*15;
														}
														else
														{
															// Badly hurt peons, below half of MaxLive+Veteran,
															// show a two-frame hit loop in the first 50 of every
															// 512 rounds (offset by index) when the hit set has
															// more than 4 frames.
															if (((Round+i)%512)<50 && pt2.HittedAnimationLenght>4 && p.Live<(p.MaxLive+p.Veteran)/2)
															{
																p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/20)+i)%2);
															}
															else
															{
																p.Animation+=((p.Dir+1)%8)*15+(((p.AnimationCtr/20)+i)%pt2.IdleAnimationLength);
															}
														}
													}
													else
													{
														p.Animation=pt2.WalkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength);
													}
												}
											}
											else
											{
												if (StandStill(j,i))
												{
													p.Animation=pt.IdleAnimation;
													// Type 64 turns back into type 65 once standing
													// idle.
													if (p.Typ==64)
													{
														p.Typ=65;
													}
													if (PeonSelected==i)
													{
														if (p.Typ==43)
														{
															p.Animation=pt.IdleAnimation;
														}
														else
														if (pt.bSiege)
														{
															p.Animation+=((p.Dir+1)%8)*30;
														}
														else
														if (pt.bStable)
														{
															if (p.Typ==88)
															{
																p.Animation+=((p.Dir+1)%8)*30;
															}
															else
															{
																p.Animation+=((p.Dir+1)%8)*60;
															}
														}
														else
														if (pt.bMarine)
														{
															int add=15;
															switch (p.Typ)
															{
																case 67:add=30;break;
																case 68:
																case 69:
																case 71:add=45;break;
																case 70:add=60;break;
															}
															p.Animation+=((p.Dir+1)%8)*add;
														}
														else
														if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
														{
															// A running hit reaction plays one frame per 3 ticks
															// and ends when HittedCtr reaches three times its
															// length.
															p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/3)%pt.HittedAnimationLenght);
															p.HittedCtr++;
															if (p.HittedCtr>=pt.HittedAnimationLenght*3)
															{
																p.HittedCtr=0;
															}
														}
														else
														if (((Round+i)%512)<50 && pt.HittedAnimationLenght>4 && p.Live<(p.MaxLive+p.Veteran)/2)
														{
															p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/20)+i)%2);
														}
														else
														{
															p.Animation+=((p.Dir+1)%8)*15;
														}
													}
													else
													{
														if (p.Typ==43)
														{
															p.Animation+=(((p.AnimationCtr+i*10)/100)%pt.IdleAnimationLength);
														}
														else
														if (pt.bSiege)
														{
															p.Animation=pt.IdleAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr+i*10)/200)%pt.IdleAnimationLength)*2;
														}
														else
														if (pt.bStable)
														{
															if (((Round+i*10)%1024)==0)
															{
																PlayFightSound(p.X,p.Y,114+((Round/100)%2));
															}
															if (p.Typ==88)
															{
																	p.Animation=pt.IdleAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr+i*10)/200)%pt.IdleAnimationLength)*2;
															}
															else
															if ((((p.AnimationCtr+(i*10))/200)+i)%pt.IdleAnimationLength*2<12)
															{
																// Stable units use 60 entries per direction in two
																// blocks. Frames whose doubled index stays below 12
																// come from the first block; later ones come from a
																// second block 30 entries on, less 12.
																p.Animation=pt.IdleAnimation+((p.Dir+1)%8)*60+(((p.AnimationCtr+i*10)/200)%pt.IdleAnimationLength)*2;
															}
															else
															{
																p.Animation=pt.IdleAnimation+((p.Dir+1)%8)*60+30+(((p.AnimationCtr+i*10)/200)%pt.IdleAnimationLength)*2-12;
															}
														}
														else
														if (pt.bMarine)
														{
															int add=15;
															switch (p.Typ)
															{
																case 67:add=30;break;
																case 68:
																case 69:
																case 71:add=45;break;
																case 70:add=60;break;
															}
															p.Animation=pt.IdleAnimation+((p.Dir+1)%8)*add;
														}
														else
														if (pt.bBarracks || pt.bMagic || pt.bCastle || pt.bPub || p.Typ==48 || p.Typ==63)
														{
															if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
															{
																p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/3)%pt.HittedAnimationLenght);
																p.HittedCtr++;
																if (p.HittedCtr>=pt.HittedAnimationLenght*3)
																{
																	p.HittedCtr=0;
																}
															}
															else
															if (p.Typ==16 && ((Round+i)%500)>300)
															{
																	p.Animation=pt.GetAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr+i)/10)%pt.GetAnimationLength);
															}
															else
															if (((Round+i)%512)<50 && pt.HittedAnimationLenght>4 && p.Live<(p.MaxLive+p.Veteran)/2)
															{
																p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/20)+i)%2);
															}
															else
															{
																p.Animation+=((p.Dir+1)%8)*15+(((p.AnimationCtr+(i*10))/100)%pt.IdleAnimationLength);
															}
														}
														else
														{
															// Type 44 cycles through a varying subset of its
															// idle frames: k runs from 1 to length-1, changing
															// every 400 rounds.
															int k=pt.IdleAnimationLength;
															if (p.Typ==44)
															{
																k=1+(((Round/400)%(pt.IdleAnimationLength-1)));
															}
															if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
															{
																p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/3)%pt.HittedAnimationLenght);
																p.HittedCtr++;
																if (p.HittedCtr>=pt.HittedAnimationLenght*3)
																{
																	p.HittedCtr=0;
																}
															}
															else
															if (((Round+i)%512)<50 && pt.HittedAnimationLenght>4 && p.Live<(p.MaxLive+p.Veteran)/2)
															{
																p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/20)+i)%2);
															}
															else
															{
																p.Animation+=((p.Dir+1)%8)*15+(((p.AnimationCtr/20)+i)%k);
															}
														}
													}
												}
												else
												{
													// Walking animations; type 31 with an even index
													// uses type 22's walk set.
													PeonTyp pt2=(PeonTyp)PT[p.Typ];
													if (p.Typ==31 && i%2==0)
													{
														pt2=(PeonTyp)PT[22];
													}
													if (p.Typ==43)
													{
														p.Animation=pt2.WalkAnimation+(((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength);
													}
													else
													if (pt.bSiege)
													{
														p.Animation=pt2.WalkAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength)*2;
													}
													else
													if (pt.bMarine)
													{
														int add=15;
														switch (p.Typ)
														{
															case 67:add=30;break;

															case 68:
															case 69:
															case 71:add=45;break;
															case 70:add=60;break;
														}
														p.Animation=pt2.WalkAnimation+((p.Dir+1)%8)*add;
													}
													else
													if (pt2.bStable)
													{
														if (p.Typ==88)
														{
															p.Animation=pt.IdleAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr+i*10)/200)%pt.IdleAnimationLength)*2;
														}
														else
														if ((((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength*2)<12)
														{
															p.Animation=pt2.WalkAnimation+((p.Dir+1)%8)*60+(((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength)*2;
														}
														else
														{
															p.Animation=pt2.WalkAnimation+((p.Dir+1)%8)*60+30+(((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength)*2-12;
														}
		
													}
													else
													if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
													{
														p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/3)%pt.HittedAnimationLenght);
														p.HittedCtr++;
														if (p.HittedCtr>=pt.HittedAnimationLenght*3)
														{
															p.HittedCtr=0;
														}
													}
													else
													{
														p.Animation=pt2.WalkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt2.WalkAnimationLength);
													}
												}
											}
											break;
											#endregion
											#region //STATUS 2 GoToRes
										case 2:
											// On arrival at the resource, the peon faces it,
											// stops, drops its waypoints and starts working
											// (Status 3).
											r=CloseBy(p.X,p.Y,p.ResX,p.ResY);
											if (r>-1)
											{
												p.Dir=r;
												p.Status=3;
												p.AnimationCtr=0;
												p.DX=p.X;
												p.DY=p.Y;
												p.X32=p.Y32=0;
												p.WP.Clear();
												// An existing type-0 or type-4 resource with value
												// left at that spot is simply reused.
												bool reserveft=false;
												for (int k=0;k<RES.Count;k++)
												{
													Resource res=(Resource)RES[k];
													if (res.X==p.ResX && res.Y==p.ResY && res.Value>0)
													{
														if (res.Typ==0 || res.Typ==4)
														{
															reserveft=true;
														}
													}
												}
												if (reserveft)
												{
													break;
												}
												int rx=p.ResX;
												int ry=p.ResY;
												// Otherwise a resource is created if the Middle tile
												// lies in one of these ranges. It gets type 0 with
												// 10000*RessourceMultiplier, or type 4 with
												// 1000*RessourceMultiplier for the two sub-ranges
												// checked next. The tile value is kept in Animation,
												// and the cell then holds 50000+index.
												if ((((int)gameBoard[rx,ry].Middle>=2986 && (int)gameBoard[rx,ry].Middle<3001)||
													((int)gameBoard[rx,ry].Middle>=2879 && (int)gameBoard[rx,ry].Middle<=2895 )||
													((int)gameBoard[rx,ry].Middle>=3024 && (int)gameBoard[rx,ry].Middle<=3030 )||
													((int)gameBoard[rx,ry].Middle>=18091 && (int)gameBoard[rx,ry].Middle<18151 )||
													((int)gameBoard[rx,ry].Middle>=8942 && (int)gameBoard[rx,ry].Middle<8950)))
												{
													Resource nr=new Resource();
													nr.X=p.ResX;
													nr.Y=p.ResY;
													nr.Value=10000*RessourceMultiplier;
													nr.Ctr=0;
													nr.Typ=0;
													if ((((int)gameBoard[nr.X,nr.Y].Middle>=2879 && (int)gameBoard[nr.X,nr.Y].Middle<=2895 )||
														((int)gameBoard[nr.X,nr.Y].Middle>=18091 && (int)gameBoard[nr.X,nr.Y].Middle<18151)))
													{
														nr.Typ=4;
														nr.Value=1000*RessourceMultiplier;
													}
													nr.Animation=(int)gameBoard[p.ResX,p.ResY].Middle;
													int n=AddRes(nr);
													gameBoard[p.ResX,p.ResY].Middle=(TileIndex)(50000+n);
												}
											}
											else
											{
												p.Animation=pt.WalkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimationLength);
											}
											break;
											#endregion
											#region //STATUS 3 WorkRes
										case 3:
											// While working, the peon counts as type 1. With
											// Moral, both the frame rate (divisor 5 instead of 8)
											// and the output go up.
											p.Typ=1;
											int sp2=8;
											if (p.Moral>0)
											{
												sp2=5;
											}
											p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/sp2)+i)%pt.WorkAnimationLength);
											bool ok=false;
											for (int k=0;k<RES.Count;k++)
											{
												Resource r2=(Resource)RES[k];
												if (r2.X==p.ResX && r2.Y==p.ResY)
												{
													if (r2.Typ==0 || r2.Typ==4)
													{
														ok=true;
														// Each tick takes 1 from the resource, or 2 with
														// Moral.
														r2.Value--;
														if (p.Moral>0)
														{
															r2.Value--;
														}
														// When the resource is exhausted, the tile is
														// cleared and a new source is sought. First comes a
														// matching tile in squares of radius 1 up to
														// Horizont around the peon. Then comes the nearest
														// other type-0 or type-4 resource by x+y distance
														// from the old one, which must be below Horizont*2.
														if (r2.Value<=0)
														{
															if (r2.Value<=0)
															{
																gameBoard[p.ResX,p.ResY].Middle=TileIndex.Empty;
															}
															bool found=false;
															for (int v=1;v<=pt.Horizont;v++)
															{
																if (!found)
																{
																	for (int j2=-v;j2<=v;j2++)
																	{
																		if (!found)
																		{
																			for (int i2=-v;i2<=v;i2++)
																			{
																				if (!found)
																				{
																					int x=p.X+j2;
																					int y=p.Y+i2;
																					if (Inside(x,y))
																					{
																						if ((((int)gameBoard[x,y].Middle>=2986 && (int)gameBoard[x,y].Middle<3001)||
																							((int)gameBoard[x,y].Middle>=2879 && (int)gameBoard[x,y].Middle<=2895 ) ||
																							((int)gameBoard[x,y].Middle>=3024 && (int)gameBoard[x,y].Middle<=3030 )||
																							((int)gameBoard[x,y].Middle>=18091 && (int)gameBoard[x,y].Middle<18151)||
																							((int)gameBoard[x,y].Middle>=8942 && (int)gameBoard[x,y].Middle<8950)))
																						{
																							found=true;
																							p.DX=p.ResX=x;
																							p.DY=p.ResY=y;
																							p.Status=2;
																							p.AnimationCtr=0;
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
															if (!found)
															{
																int bestdist=-1;
																int mindist=pt.Horizont*2;
																for (int k2=0;k2<RES.Count;k2++)
																{
																	if (k2!=k)
																	{
																		Resource r3=(Resource)RES[k2];
																		if (r3.Value>0)
																		{
																			if (r3.Typ==0 || r3.Typ==4)
																			{
																				int tdist=Math.Abs(r2.Y-r3.Y)+Math.Abs(r2.X-r3.X);
																				if (mindist>tdist)
																				{
																					mindist=tdist;
																					bestdist=k2;
																				}
																			}
																		}
																	}
																}
																if (bestdist>-1)
																{
																	Resource r4=(Resource)RES[bestdist];
																	p.DX=p.ResX=r4.X;
																	p.DY=p.ResY=r4.Y;
																	p.Status=2;
																	p.AnimationCtr=0;
																	found=true;
																}
															}
															// With nothing left nearby, a peon carrying anything
															// delivers it (Status 4); otherwise it goes idle.
															if (!found)
															{
																if (p.Food>0 || p.Stone>0 || p.Wood>0 ||p.Gold>0 || p.Iron>0)
																{
																	p.Status=4;
																	p.AnimationCtr=0;
																}
																else
																{
																	p.Status=1;
																	p.AnimationCtr=0;
																	if (!pt.bMarine)
																	{
																		p.Typ=0;
																	}
																	p.DX=p.X;
																	p.DY=p.Y;
																	p.Y32=p.X32=0;
																}
															}
														}
														else
														{
															// Otherwise Wood rises by 1, or 2 with Moral, and
															// delivery starts at 1000; with Moral, 500 ticks
															// fill a load.
															p.Typ=1;
															if (p.Moral>0)
															{
																p.Wood++;
															}
															if ((++p.Wood)>=1000)
															{
																p.Status=4;
																p.AnimationCtr=0;
															}
															// Type-0 resources play a sound once, when their Ctr
															// reaches 200. Other ticks play a sound when the
															// animation counter hits an offset that depends on
															// the peon index.
															if ((++r2.Ctr)==200 && r2.Typ==0)
															{
																PlayFightSound(p.X,p.Y,4);
															}
															else
																if ((p.AnimationCtr%(pt.WorkAnimationLength*sp2))==(5*sp2)+i)
															{
																PlayFightSound(p.X,p.Y,1+(Round%3));
															}
														}
														RES[k]=r2;
													}
												}
											}
											// If no resource sits at ResX/ResY, the peon delivers
											// any wood it carries, or goes idle.
											if (ok)
											{
												break;
											}
											if (p.Wood>0)
											{
												p.Status=4;
												p.AnimationCtr=0;
											}
											else
											{
												p.Status=1;
												p.AnimationCtr=0;
												if (!pt.bMarine)
												{
													p.Typ=0;
												}
												p.DX=p.X;
												p.DY=p.Y;
												p.Y32=p.X32=0;
											}
											break;
											#endregion
											#region //STATUS 4 GetRes Timber
										case 4:
											// Picking up the load takes GetAnimationLength*10
											// ticks. The peon then heads to the building
											// Look4NearestTCNrWood returns near the resource,
											// stopping at its X+1, Y-1.
											p.Animation=pt.GetAnimation+(((p.Dir+1)%8)*15)+(p.AnimationCtr/10)%pt.GetAnimationLength;
											if (p.AnimationCtr>=pt.GetAnimationLength*10)
											{
												p.AnimationCtr=0;
												int tc=Look4NearestTCNrWood(j,p.ResX,p.ResY,100);
												if (tc>0)
												{
													TC tc2=(TC)player.T[tc];
													p.DX=tc2.X+1;
													p.DY=tc2.Y-1;
													p.Status=5;
												}
												else
												{
													p.Status=1;
													if (!pt.bMarine)
													{
														p.Typ=0;
													}
												}
											}
											break;
											#endregion
											#region //STATUS 5 Goto Production
										case 5:
											// The peon walks with the loaded set and switches to
											// unloading once CloseBy finds the goal and no
											// waypoints are left.
											p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimation2Length);
											r=CloseBy(p.X,p.Y,p.DX,p.DY);
											if (r>-1 && p.WP.Count==0)
											{
												p.Dir=r;
												p.DX=p.X;
												p.DY=p.Y;
												p.Y32=p.X32=0;
												p.Status=6;
												p.AnimationCtr=0;
											}
											break;
											#endregion
											#region //STATUS 6 Production
										case 6:
											p.Animation=pt.PutAnimation+((p.Dir+1)%8)*15+((p.AnimationCtr/8)%pt.PutAnimationLength);
											// After PutAnimationLength*8 ticks, the load goes to
											// the player as Wood/100 plus 2 per wood research
											// level, scaled by AIDifficulty/10 for AI players.
											// Example: 1000 wood and research 1 give 12, and an AI
											// with AIDifficulty 15 gets 18. The peon then heads
											// back (Status 2).
											if (p.AnimationCtr>=pt.PutAnimationLength*8)
											{
												p.DX=p.ResX;
												p.DY=p.ResY;
												if (player.bKI)
												{
													player.Wood+=(((p.Wood/100)+(player.iWoodResearched*2))*AIDifficulty/10);
												}
												else
												{
													player.Wood+=((p.Wood/100)+(player.iWoodResearched*2));
												}
												p.Status=2;
												p.AnimationCtr=0;
												p.Wood=0;
												// The building that Look4NearestTCNrWood returns for
												// the peon's cell is notified. For building type 6,
												// the first delivery starts CountDown1 at 70 with a
												// sound; deliveries while it runs add to CountDown2.
												int tc=Look4NearestTCNrWood(j,p.X,p.Y,10);
												TC tc2=(TC)player.T[tc];
												if (tc2.Typ==6)
												{
													if (tc2.CountDown1==0)
													{
														tc2.CountDown1=70;
														PlayFightSound(tc2.X,tc2.Y,5);
													}
													else
													{
														tc2.CountDown2++;
													}
													player.T[tc]=tc2;
												}
											}
											break;
											#endregion
											#region //STATUS 7 GoTo MakeRes
										case 7:
											// On arrival at the site, the peon faces it and starts
											// work (Status 8). An existing resource there with
											// value left is reused, with a sound for construction
											// sites (negative type). Non-workers cannot start one
											// and go idle.
											r=CloseBy(p.X,p.Y,p.ResX,p.ResY);
											if (r>-1)
											{
												p.Dir=r;
												p.Status=8;
												p.AnimationCtr=0;
												p.DX=p.X;
												p.DY=p.Y;
												p.X32=p.Y32=0;
												p.WP.Clear();
												bool reserveft=false;
												for (int k=0;k<RES.Count;k++)
												{
													Resource res=(Resource)RES[k];
													if (res.X==p.ResX && res.Y==p.ResY && res.Value>0)
													{
														reserveft=true;
														if (res.Typ<0)
														{
															PlayFightSound(res.X,res.Y,0);
														}
													}
												}
												if (!pt.bWorker)
												{
													p.Status=1;
													p.AnimationCtr=0;
													reserveft=true;
													Report("No Work Team");
												}
												if (reserveft)
												{
													break;
												}
												Resource nr=new Resource();
												nr.X=p.ResX;
												nr.Y=p.ResY;
												// A new resource is created from the Middle tile:
												// 3006, 3007 and 3008 give types 1, 2 and 3 at
												// 200000; 2851 gives type 5 at 15000; 1471 gives
												// type 8 at 30000. 2821..2840 give type 6 at 1000,
												// or 2000 above 2833, so 2840 gets 2000. 2841..2849
												// give type 14 at 1500. All values are times
												// RessourceMultiplier.
												nr.Value=200000*RessourceMultiplier;
												nr.Ctr=0;
												nr.Animation=(int)gameBoard[p.ResX,p.ResY].Middle;
												switch (nr.Animation)
												{
													case 3006:nr.Typ=1;Report("Stone Mine");break;
													case 3007:nr.Typ=2;Report("Gold Mine");break;
													case 3008:nr.Typ=3;Report("Iron Mine");break;
													case 2851:nr.Typ=5;nr.Value=15000*RessourceMultiplier;Report("Berries");break;
													case 1471:nr.Typ=8;nr.Value=30000*RessourceMultiplier;Report("Fish");break;
													default:
														if (nr.Animation>2820 && nr.Animation<2841)
														{
															nr.Typ=6;
															if (nr.Animation>2833)
															{
																nr.Value=2000*RessourceMultiplier;

															}
															else
															{
																nr.Value=1000*RessourceMultiplier;
															}
														}
														else
															if (nr.Animation>=2840 && nr.Animation<2850)
														{
															nr.Typ=14;
															nr.Value=1500*RessourceMultiplier;
														}
														else
														{
															if (DETAIL>3)
															{
																Report("Unknown KI"+j+" "+p.Name);
															}
															// Any other tile is unknown: no resource is added,
															// and the peon returns to idle below.
															nr.Typ=-1;
															if (p.Typ==4)
															{
																p.Status=13;
															}
														}
														break;
												}
												if (nr.Typ>-1)
												{
													int n=AddRes(nr);
													gameBoard[p.ResX,p.ResY].Middle=(TileIndex)(50000+n);
													if (DETAIL>2)
													{
														Report("New res"+n);
													}
												}
												else
												{
													if (DETAIL>3)
													{
														Report("NO Resource Added !");
													}
													if (!pt.bMarine)
													{
														p.Typ=0;
													}
													p.Status=1;
													p.DX=p.X;
													p.X32=0;
													p.DY=p.Y;
													p.Y32=0;
													player.P[i]=p;
												}
											}
											else
											{
												if (p.Typ==66)
												{
													p.Animation=pt.WalkAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr/5)+i)%pt.WalkAnimationLength);
												}
												else
												if (p.Typ==71)
												{
													p.Animation=pt.WalkAnimation+((p.Dir+1)%8)*45+(((p.AnimationCtr/5)+i)%pt.WalkAnimationLength);
												}
												else
												{
													p.Animation=pt.WalkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimationLength);
												}
											}
											break;
											#endregion
											#region //STATUS 8 WorkMake
										case 8:
											TCTyp t2;
											// Types 0 and below do nothing in this status.
											if (p.Typ<=0)
											{
												break;
											}
											// The frame divisor is 9, or 5 with Moral. Types 3 and
											// 5 animate three and two times slower, and type 3
											// takes frames past 5 from a fixed base.
											int spd2=9;
											if (p.Moral>0)
											{
												spd2=5;
											}
											p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/spd2)+i)%pt.WorkAnimationLength);
											if (p.Typ==3)
											{
												p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/(spd2*3))+i)%pt.WorkAnimationLength);
												if (((p.AnimationCtr/(spd2*3))+i)%pt.WorkAnimationLength>5)
													p.Animation=1356+((p.Dir+1)%8)*15+(((p.AnimationCtr/(spd2*3))+i)%pt.WorkAnimationLength);
											}
											if (p.Typ==5)
											{
												p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/(spd2*2))+i)%pt.WorkAnimationLength);
											}
											if (p.Typ==66)
											{
												p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr/spd2)+i)%pt.WorkAnimationLength);
											}
											if (p.Typ==71)
											{
												p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*45+(((p.AnimationCtr/spd2)+i)%pt.WorkAnimationLength);
											}
											for (int k=0;k<RES.Count;k++)
											{
												Resource r2=(Resource)RES[k];
												// Every resource at ResX/ResY except type 9 is
												// worked. Type-6 peons only work construction sites
												// (negative type). Type-7 resources only accept
												// type-4 peons or non-workers.
												if (r2.X==p.ResX && r2.Y==p.ResY && r2.Typ!=9)
												{
													if ((p.Typ==6 && r2.Typ<0) || (p.Typ!=6))
													{
														if ((r2.Typ!=7 || p.Typ==4 || !pt.bWorker))
														{
															int tmp2=r2.Value;
															// sub says whether the value drops this tick: not
															// for type 10 while the player has no wood, and
															// never for types 13 and 15. Some pairs end the work
															// at once and put the next type to look for in
															// newt2: peon 15 on 0 gives -22, 15 on 15 gives -47,
															// 60 on 15 gives 16, 20 on 11 gives 10, and 21 on 10
															// or 11 gives 12.
															bool sub=true;
															bool finish=false;
															if (r2.Typ==10 && player.Wood<=0)
															{
																sub=false;
															}
															if (r2.Typ==13)
															{
																sub=false;
															}
															if (r2.Typ==15)
															{
																sub=false;
															}
															int newt2=r2.Typ;
															if (p.Typ==15 && r2.Typ==0)
															{
																sub=false;
																finish=true;
																newt2=-22;
															}
															if (p.Typ==15 && r2.Typ==15)
															{
																sub=false;
																finish=true;
																newt2=-47;
															}
															if (p.Typ==60 && r2.Typ==15)
															{
																sub=false;
																finish=true;
																newt2=16;
															}
															if (p.Typ==20 && r2.Typ==11)
															{
																sub=false;
																finish=true;
																newt2=10;
															}
															if (p.Typ==21 && (r2.Typ==10 || r2.Typ==11))
															{
																sub=false;
																finish=true;
																newt2=12;
															}
															if (sub)
															{
																r2.Value--;
																if (p.Moral>0)
																{
																	r2.Value--;
																}
															}
															if (r2.Value<=0)
															{
																finish=true;
															}
															// tmp2 holds the value from before this tick, so the
															// completion effects below run only on the tick that
															// brought a positive value to 0 or below.
															if (finish)
															{
																if (sub)
																{
																	if (tmp2>0)
																	{
																		// Types 10 and 12 turn into each other's next stage,
																		// with value 500, instead of disappearing. Types -22
																		// and -47 are handled with the construction sites
																		// below.
																		if (r2.Typ==10 || r2.Typ==12 || r2.Typ==-22 || r2.Typ==-47)
																		{
																			if (r2.Typ==10)
																			{
																				r2.Typ=11;
																				r2.Value=500;
																				r2.Ctr=0;
																			}
																			if (r2.Typ==12)
																			{
																				r2.Typ=10;
																				r2.Value=500;
																				r2.Ctr=0;
																			}
																		}
																		else
																		{
																			// Otherwise a type-16 resource becomes type 15 with
																			// value 10 and keeps its tile, and any other type is
																			// removed from the board. A used-up type 6 creates a
																			// type-90 peon on its empty cell when RandNext(4)
																			// returns 0.
																			if (r2.Typ==16)
																			{
																				r2.Typ=15;
																				r2.Value=10;
																				r2.Animation=7635+(r2.Value/(100*RessourceMultiplier))+1;
																			}
																			else
																			{
																				gameBoard[p.ResX,p.ResY].Middle=TileIndex.Empty;
																			}
																			if (r2.Typ==6 && RandNext(4)==0)
																			{
																				Report("Mushyman");
																				PlayFightSound(r2.X,r2.Y,45);
																				if ((int)gameBoard[r2.X,r2.Y].Middle==0)
																				{
																					int nn=CreatePeon(j,r2.X,r2.Y,90);
																					gameBoard[r2.X,r2.Y].Middle=(TileIndex)(100000+j*10000+nn);
																				}
																			}
																		}
																	}

																	// A finished construction site has building index
																	// -Typ-1, e.g. Typ -22 gives 21. Buildings 21 and 46
																	// become resources again (type 0 with 100, type 15
																	// with 10) and stay on the board as 50000+k. 57
																	// turns the cell into street, and 58 places tile
																	// Animation+j. Others are built through CreateTC,
																	// except a wonder the player already has, whose cell
																	// is cleared.
																	if (r2.Typ<0 && tmp2>0)
																	{
																		// player is stored before CreateTC(j,...) and
																		// reloaded after, so the call sees the current
																		// player data and its changes are kept.
																		Player[j]=player;
																		if (((-r2.Typ)-1)==21)
																		{
																			r2.Typ=0;
																			r2.Value=100;
																			r2.Ctr=0;
																			 gameBoard[p.ResX,p.ResY].Middle=(TileIndex)(50000+k);
																		}
																		else
																			if (((-r2.Typ)-1)==46)
																		{
																			r2.Typ=15;
																			r2.Value=10;
																			r2.Ctr=0;
																			gameBoard[p.ResX,p.ResY].Middle=(TileIndex)(50000+k);
																		}
																		else
																			if (((-r2.Typ)-1)==57)
																		{
																			r2.Ctr=0;
																			gameBoard[p.ResX,p.ResY].Middle=TileIndex.Empty;
																			gameBoard[p.ResX,p.ResY].Ground=TileIndex.Street;
																		}
																		else
																			if (((-r2.Typ)-1)==58)
																		{
																			r2.Ctr=0;
																			gameBoard[p.ResX,p.ResY].Middle=(TileIndex)(r2.Animation+j);
																			PlayFightSound(p.ResX,p.ResY,25);
																		}
																		else
																		{
																			bool ok2=true;
																			t2=(TCTyp)TCT[(-r2.Typ)-1];
																			if (t2.bWonder && GetNumTC(j,(-r2.Typ)-1)>0)
																			{
																				ok2=false;
																			}
																			if (ok2)
																			{
																				CreateTC(j,p.ResX,p.ResY,(-r2.Typ)-1);
																			}
																			else
																			{
																				gameBoard[p.ResX,p.ResY].Middle=TileIndex.Empty;
																			}
																			player=(PlayerTyp)Player[j];
																			r2.Ctr=0;
																		}
																	}
																}
																// After finishing, the peon looks for its next job.
																// Type-14 resources search squares up to Horizont
																// for a tile whose Middle-1 is 2840..2849. Marine
																// workers search for a tile whose Middle-1 is 1470,
																// or an existing type-8 resource, taking it only
																// when none of its 8 neighbours is free for a land
																// unit.
																bool nt=false;
																if (r2.Typ==14)
																{
																	for (int v=1;v<=pt.Horizont;v++)
																	{
																		if (!nt)
																		{
																			for (int j2=-v;j2<=v;j2++)
																			{
																				if (!nt)
																				{
																					for (int i2=-v;i2<=v;i2++)
																					{
																						if (!nt)
																						{
																							if (Inside(p.X+j2,p.Y+i2))
																							{
																								int tile=(int)gameBoard[p.X+j2,p.Y+i2].Middle-1;
																								if (tile>=2840 && tile<2850)
																								{
																									nt=true;
																									p.DX=p.ResX=p.X+j2;
																									p.DY=p.ResY=p.Y+i2;
																									p.Status=7;
																									p.AnimationCtr=0;
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
																if (pt.bMarine && pt.bWorker)
																{
																	for (int v=1;v<=pt.Horizont;v++)
																	{
																		if (!nt)
																		{
																			for (int j2=-v;j2<=v;j2++)
																			{
																				if (!nt)
																				{
																					for (int i2=-v;i2<=v;i2++)
																					{
																						if (!nt)
																						{
																							if (Inside(p.X+j2,p.Y+i2))
																							{
																								int tile=(int)gameBoard[p.X+j2,p.Y+i2].Middle-1;
																								int tx=p.X+j2;
																								int ty=p.Y+i2;
																								if (tile==1470)
																								{
																									bool free=false;
																									for (int fr=0;fr<8;fr++)
																									{
																										if (FreePeon(tx+dirx[fr],ty+diry[fr],false,false ))
																										{
																											free=true;
																										}
																									}
																									if (!free)
																									{
																										nt=true;
																										p.DX=p.ResX=p.X+j2;
																										p.DY=p.ResY=p.Y+i2;
																										p.Status=7;
																										p.AnimationCtr=0;
																									}
																								}
																								if (tile+1>=50000 && tile+1<60000)
																								{
																									int ri=tile+1-50000;
																									if (ri<RES.Count)
																									{
																										Resource rib=(Resource)RES[ri];
																										if (rib.Value>0)
																										{
																											switch (rib.Typ)
																											{
																												case 8:
																													bool freY=false;
																													for (int fr=0;fr<8;fr++)
																													{
																														if (FreePeon(tx+dirx[fr],ty+diry[fr],false,false ))
																														{
																															freY=true;
																														}
																													}
																													if (!freY)
																													{
																														nt=true;
																														p.DX=p.ResX=p.X+j2;
																														p.DY=p.ResY=p.Y+i2;
																														p.Status=7;
																														p.AnimationCtr=0;
																													}
																													break;
																											}
																										}
																									}
																									else
																									{
																										Report("Res value"+ri+" at "+(p.X+j2)+":"+(p.Y+i2));
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
																// Failing that, the peon takes the nearest other
																// resource still on the board (Middle or Ground
																// 50000..59999) with value left. It must have type
																// newt2, or be any construction site when newt2 is
																// negative, and its x+y distance from the old one
																// must be below Horizont*2. If CloseBy already finds
																// it next to the peon, the peon does not move.
																if (!nt)
																{
																	int bestdist=-1;
																	int mindist=pt.Horizont*2;
																	for (int k2=0;k2<RES.Count;k2++)
																	{
																		if (k2!=k)
																		{
																			Resource r3=(Resource)RES[k2];
																			int di=(int)gameBoard[r3.X,r3.Y].Middle;
																			int gr=(int)gameBoard[r3.X,r3.Y].Ground;
																			if ((di>=50000 && di<60000)||
																				(gr>=50000 && gr<60000))
																			{
																				if (r3.Value>0)
																				{
																					if (r3.Typ==newt2 ||(r3.Typ<0 && newt2<0))
																					{
																						int tdist=Math.Abs(r2.Y-r3.Y)+Math.Abs(r2.X-r3.X);
																						if (mindist>tdist)
																						{
																							mindist=tdist;
																							bestdist=k2;
																						}
																					}
																				}
																			}
																		}
																	}
																	if (bestdist>-1)
																	{
																		Resource r4=(Resource)RES[bestdist];
																		p.DX=p.ResX=r4.X;
																		p.DY=p.ResY=r4.Y;
																		p.Status=7;
																		p.AnimationCtr=0;
																		nt=true;
																		if (CloseBy(p.X,p.Y,r4.X,r4.Y)>=0)
																		{
																			p.DX=p.X;
																			p.DY=p.Y;
																			p.Y32=p.X32=0;
																		}
																	}
																}
																// With no next job, types below 6, 21 and 60 deliver
																// a carried load (Status 9). Everyone else goes
																// idle, and non-marine types return to 0.
																if (!nt)
																{
																	if (p.Typ<6 || p.Typ==21 || p.Typ==60)
																	{
																		if (p.Gold>0 || p.Iron>0 || p.Food>0||p.Stone>0 )
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																		{
																			p.Status=1;
																			p.AnimationCtr=0;
																			if (!pt.bMarine)
																			{
																				p.Typ=0;
																			}
																			p.DX=p.X;
																			p.DY=p.Y;
																			p.Y32=p.X32=0;
																		}
																	}
																	else
																	{
																		p.Status=1;
																		p.AnimationCtr=0;
																		if (!pt.bMarine)
																		{
																			p.Typ=0;
																		}
																		p.DX=p.X;
																		p.DY=p.Y;
																		p.Y32=p.X32=0;
																	}
																}
																// Pair-specific follow-ups on the completing tick:
																// type 10 under a type-20 peon becomes 11 with 500
																// and costs one wood; type 12 under a type-21 peon
																// becomes 10 with 250.
																if (tmp2>0)
																{
																	if (r2.Typ==10 && p.Typ==20)
																	{
																		r2.Typ=11;
																		r2.Value=500;
																		r2.Ctr=0;
																		player.Wood--;
																	}
																	if (r2.Typ==12 && p.Typ==21)
																	{
																		r2.Typ=10;
																		r2.Value=250;
																		r2.Ctr=0;
																	}
																}
															}
															// For human players, a finished building 6 sends the
															// peon to the wood FindWood picks (Status 2 as type
															// 1). A finished building 9 sends it as type 20 to a
															// spot two cells from the site in direction i%8, so
															// different peons get different spots.
															if (finish && !player.bKI && -r2.Typ-1==6)
															{
																int xx=p.X;
																int yy=p.Y;
																if (FindWood(j,ref xx,ref yy))
																{
																	p.Status=2;
																	p.Typ=1;
																	p.ResX=p.DX=xx;
																	p.ResY=p.DY=yy;
																	if (DETAIL>2)
																	{
																		Report("AUTO Timber");
																	}
																}
															}
															else
																if (finish && !player.bKI && -r2.Typ-1==9)
															{
																p.Status=7;
																p.Typ=20;
																p.ResX=p.DX=r2.X+(dirx[i%8]*2);
																p.ResY=p.DY=r2.Y+(diry[i%8]*2);
																if (DETAIL>2)
																{
																	Report("AUTO Soiler");
																}
															}
															else
															{
																// Each resource type adds 1 per tick (2 with Moral)
																// to the matching carried amount. At 1000, or 800
																// for type 16, the peon goes to deliver (Status 9).
																// A work sound plays when AnimationCtr mod
																// (WorkAnimationLength*spd2) equals 7*spd2 plus the
																// index; types 7 and 8 double or triple the 7*spd2
																// part.
																switch (r2.Typ)
																{
																	// A type-0 resource is not handled in this status;
																	// the peon is reset to idle type 0.
																	case 0:
																		Report(p.Name+" doing wood !!!");
																		p.Status=1;
																		p.Typ=0;
																		p.DX=p.X;
																		p.DY=p.Y;
																		p.Y32=p.X32=0;
																		p.WP.Clear();
																		break;
																	case 1:
																		if (p.Moral>0)
																		{
																			p.Stone++;
																		}
																		if ((++p.Stone)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,9+(Round%2));
																		}
																		break;
																	case 2:
																		if (p.Moral>0)
																		{
																			p.Gold++;
																		}
																		if ((++p.Gold)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,9+(Round%2));
																		}
																		break;
																	case 3:
																		if (p.Moral>0)
																		{
																			p.Iron++;
																		}
																		if ((++p.Iron)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,9+(Round%2));
																		}
																		break;
																	case 5:
																		if (p.Moral>0)
																		{
																			p.Food++;
																		}
																		if ((++p.Food)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,90+(Round%2));
																		}
																		break;
																	case 6:
																		if (p.Moral>0)
																		{
																			p.Food++;
																		}
																		if ((++p.Food)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,92+(Round%2));
																		}
																		break;
																	case 7:
																		if (p.Moral>0)
																		{
																			p.Food++;
																		}
																		if ((++p.Food)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2*2)+i)
																		{
																			PlayFightSound(p.X,p.Y,94+(Round%2));
																		}
																		break;
																	case 8:
																		if (p.Moral>0)
																		{
																			p.Food++;
																		}
																		if ((++p.Food)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2*3)+i)
																		{
																			PlayFightSound(p.X,p.Y,99+((Round%3)));
																		}
																		break;
																	// Type 10 at 0 turns into type 11 with value 1. Type
																	// 13 is refilled to 400 every tick and is never
																	// reduced, so it does not run out.
																	case 10:
																		if (r2.Value<=0)
																		{
																			r2.Typ=11;
																			r2.Value=1;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,90+((Round%4)));
																		}
																		break;
																	case 12:
																	case 14:
																		if (p.Moral>0)
																		{
																			p.Food++;
																		}
																		if ((++p.Food)>=1000)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,96+(Round%2));
																		}
																		break;
																	case 13:
																		r2.Value=400;
																		break;
																	case 16:
																		if (p.Moral>0)
																		{
																			p.Food++;
																		}
																		if ((++p.Food)>=800)
																		{
																			p.Status=9;
																			p.AnimationCtr=0;
																		}
																		else
																			if ((p.AnimationCtr%(pt.WorkAnimationLength*spd2))==(7*spd2)+i)
																		{
																			PlayFightSound(p.X,p.Y,90+(Round%2));
																		}
																		break;
																}
																// Construction progress: Ctr =
																// h*32*Value/(ProductionTime*ProductionTimeMultiplicator).
																// With h 2, Value 300, ProductionTime 100 and
																// multiplicator 3, that is 64*300/300 = 64. While
																// building, the peon shows as type 15 for buildings
																// 21, 46, 57 and 58 and as type 6 otherwise.
																if (r2.Typ<0)
																{
																	t2=(TCTyp)TCT[(-r2.Typ)-1];
																	float max=t2.h*32;
																	float val=(((float)max*r2.Value))/(t2.ProductionTime*ProductionTimeMultiplicator);
																	r2.Ctr=(int)val;
																	if (!finish)
																	{
																		if ((-r2.Typ)-1==21 || (-r2.Typ)-1==46 ||(-r2.Typ)-1==58 ||(-r2.Typ)-1==57)
																		{
																			p.Typ=15;
																		}
																		else
																		{
																			p.Typ=6;
																			if ((p.AnimationCtr%190)==0 && r2.Value>50)
																			{
																				PlayFightSound(p.X,p.Y,0);
																			}
																		}
																	}
																	// A builder pauses (Status 25) in the round where
																	// Round%2000 equals i*5, once every 2000 rounds;
																	// status 25 puts it back into 8 when the pause ends.
																	if (((Round%2000)*2)==i*10)
																	{
																		p.AnimationCtr=0;
																		p.Status=25;
																	}
																}
															}

														}
														RES[k]=r2;
													}
												}
											}
											break;
											#endregion
											#region //STATUS 9 GetRes Stone
										// Status 9 picks up the load, then looks up a drop-off
										// near the resource by peon type: grain for 21, vino for
										// 60, dock for 66 and a general one otherwise. The goal is
										// X+1, Y-1 of that building; if the index is invalid, the
										// peon goes idle.
										case 9:
											if (p.Typ<=0)
											{
												break;
											}
											if (p.Typ==66)
											{
												p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr/10)+i)%pt.WorkAnimationLength);
											}
											else
											if (p.Typ==71)
											{
												p.Animation=pt.PutAnimation+((p.Dir+1)%8)*45+(((p.AnimationCtr/8)+i)%pt.PutAnimationLength);
											}
											else
											{
												p.Animation=pt.GetAnimation+(((p.Dir+1)%8)*15)+(p.AnimationCtr/10)%pt.GetAnimationLength;
											}

											if (p.AnimationCtr>=pt.GetAnimationLength*10)
											{
												int tc=0;
												if (p.Typ==21)
												{
													tc=Look4NearestTCNrGrain(j,p.ResX,p.ResY,100);
												}
												else
													if (p.Typ==60)
												{
													tc=Look4NearestTCNrVino(j,p.ResX,p.ResY,100);
												}
												else
												if (p.Typ==66)
												{
													tc=Look4NearestTCNrDock(j,p.ResX,p.ResY,100);
												}
												else
												{
													tc=Look4NearestTCNr(j,p.ResX,p.ResY,100);
												}

												if (tc>=0 && tc<player.T.Count)
												{
													TC tc2=(TC)player.T[tc];
													p.DX=tc2.X+1;
													p.DY=tc2.Y-1;
													p.Status=10;
													p.AnimationCtr=0;
												}
												else
												{
													if (!pt.bMarine)
													{
														p.Typ=0;
													}
													p.Status=1;
												}
											}
											break;
											#endregion
											#region //StatusLft 10/19 GetRes Stone Go Home
										case 10:
										case 19:
											if (p.Typ<=0)
											{
												break;
											}
											if (p.Typ==66)
											{
												p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*30+(((p.AnimationCtr/5)+i)%pt.WalkAnimation2Length);
											}
											else
											if (p.Typ==71)
											{
												p.Animation=pt.PutAnimation+((p.Dir+1)%8)*45+(((p.AnimationCtr/8)+i)%pt.PutAnimationLength);
											}
											else
											{
												p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimation2Length);
												// Type 2 carrying gold or iron uses fixed walk sets;
												// iron wins when both are carried.
												if (p.Typ==2)
												{
													if (p.Gold>0)
													{
														p.Animation=28020+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimation2Length);
													}
													if (p.Iron>0)
													{
														p.Animation=28140+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimation2Length);
													}
												}
											}
											r=CloseBy(p.X,p.Y,p.DX,p.DY);
											// Type 66 counts as arrived once InRange places it
											// within 5 of the goal, not only when CloseBy finds
											// it.
											if (p.Typ==66 && InRange(p.X,p.Y,p.DX,p.DY,5) )
											{
												r=0;
											}
											if (r>-1 && p.WP.Count==0)
											{
												p.Dir=r;
												p.DX=p.X;
												p.Y32=p.X32=0;
												p.DY=p.Y;
												// Status 19 leads to 20 and 10 to 11; the two pairs
												// differ only in what happens after unloading.
												if (p.Status==19)
												{
													p.Status=20;
												}
												else
												{
													p.Status=11;
												}
												p.AnimationCtr=0;
											}
											break;
											#endregion
											#region //StatusLst 11/20 Put Stone Go Home
										case 11:
										case 20:
											if (p.Typ<=0)
											{
												break;
											}
											if (p.Typ==66)
											{
												p.Animation=pt.PutAnimation+((p.Dir+1)%8)*30+(((p.AnimationCtr/8)+i)%pt.PutAnimationLength);
											}
											else
											if (p.Typ==71)
											{
												p.Animation=pt.PutAnimation+((p.Dir+1)%8)*45+(((p.AnimationCtr/8)+i)%pt.PutAnimationLength);
											}
											else
											{
												p.Animation=pt.PutAnimation+((p.Dir+1)%8)*15+((p.AnimationCtr/8)%pt.PutAnimationLength);
											}
											if (p.AnimationCtr>=pt.PutAnimationLength*8)
											{
												p.DX=p.ResX;
												p.DY=p.ResY;
												// Unloading adds each carried amount /100 plus 2 per
												// research level for all five resources, whether or
												// not that one was carried. E.g. 1000 stone with
												// stone research 1 and iron research 2 gives 12
												// stone and 4 iron. AI players are scaled by
												// AIDifficulty/10. Type 21 uses grain research for
												// food, and type 60 with Food over 5 adds 1 Power.
												if (player.bKI)
												{
													player.Wood+=(((p.Wood/100)+(player.iWoodResearched*2))*AIDifficulty/10);
													player.Stone+=(((p.Stone/100)+(player.iStoneResearched*2))*AIDifficulty/10);
													player.Gold+=(((p.Gold/100)+(player.iGoldResearched*2))*AIDifficulty/10);
													player.Iron+=(((p.Iron/100)+(player.iIronResearched*2))*AIDifficulty/10);
													if (p.Typ==21)
														player.Food+=(((p.Food/100)+(player.iGrainResearched*2))*AIDifficulty/10);
													else
														player.Food+=(((p.Food/100)+(player.iFoodResearched*2))*AIDifficulty/10);
													if (p.Typ==60 && p.Food>5)
													{
														player.Power+=1;
														player.StatsManaTotal+=1;
													}
												}
												else
												{
													player.Wood+=((p.Wood/100)+(player.iWoodResearched*2));
													player.Stone+=((p.Stone/100)+(player.iStoneResearched*2));
													player.Gold+=((p.Gold/100)+(player.iGoldResearched*2));
													player.Iron+=((p.Iron/100)+(player.iIronResearched*2));
													if (p.Typ==21)
														player.Food+=((p.Food/100)+(player.iGrainResearched*2));
													else
														player.Food+=((p.Food/100)+(player.iFoodResearched*2));
													if (p.Typ==60 && p.Food>5)
													{
														player.Power+=1;
													}
												}
												p.Wood=0;
												p.Stone=0;
												p.Gold=0;
												p.Iron=0;
												p.Food=0;
												// Status 11 returns to the resource (Status 7);
												// status 20 ends the job, and the peon goes idle.
												if (p.Status==11)
												{
													p.Status=7;
												}
												else
												{
													p.Status=1;
													if (pt.bWorker && !pt.bMarine)
													{
														p.Typ=0;
													}
												}
												p.AnimationCtr=0;
											}
											break;
											#endregion
											#region //STATUS 12 Attack With Closecombat
										// The target's position and health are read through
										// EnemyTribe: -1 for a monster, -2 for a resource, 0 and
										// up for a tribe, with a negative EnemyPeon for a
										// building. An enemy in stealth or on board counts as 0
										// health. Monsters with Value above 100 are strong, and a
										// monster in Modus 1 counts as fleeing.
										case 12:
											int ex=0;
											int ey=0;
											int hp=0;
											bool strong=false;
											bool flee=false;
											if (p.EnemyTribe==-1)
											{
												MonsterTyp m3=(MonsterTyp)Monster[p.EnemyPeon];
												ex=m3.x;
												ey=m3.y;
												hp=m3.Live;
												TMonsterTyp m4=(TMonsterTyp)MT[m3.Typ];
												if (m4.Value>100)
												{
													strong=true;
												}
												if (m3.Modus==1)
												{
													flee=true;
												}
											}
											if (p.EnemyTribe==-2)
											{
												Resource r5=(Resource)RES[p.EnemyPeon];
												ex=r5.X;
												ey=r5.Y;
												hp=r5.Value;
											}
											if (p.EnemyTribe>=0)
											{
												PlayerTyp enemy=(PlayerTyp)Player[p.EnemyTribe];
												if (p.EnemyPeon>=0)
												{
													Peon e=(Peon)enemy.P[p.EnemyPeon];
													ex=e.X;
													ey=e.Y;
													if (e.bStealth || e.Status==18)
													{
														hp=0;
													}
													else
													{
														hp=e.Live;
													}
												}
												else
												{
													TC ec=(TC)enemy.T[(-p.EnemyPeon)-1];
													ex=ec.X;
													ey=ec.Y;
													hp=ec.Live;
												}
											}
											// When standing, the peon faces the target; if the
											// target is out of Range, dead or fleeing, the fight
											// may end here.
											if (StandStill(j,i)) 
											{
												p.Dir=GetDir(p.X,p.Y,ex,ey);
												if (pt.bSiege)
												{
													p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*30+(((p.AnimationCtr/40)+i)%pt.WalkAnimation2Length)*2;
												}
												else
													if (pt.bMarine)
												{
													if (pt.bMarine)
													{
														int add=15;
														switch (p.Typ)
														{
															case 66:
															case 67:add=30;break;

															case 68:
															case 69:
															case 71:add=45;break;
															case 70:add=60;break;
														}
														p.Animation=pt.GetAnimation+((p.Dir+1)%8)*add+(((p.AnimationCtr/5)+i)%pt.GetAnimationLength)*2;
													}
												}
												else
												if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
												{
													p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/3)%pt.HittedAnimationLenght);
													p.HittedCtr++;
													if (p.HittedCtr>=pt.HittedAnimationLenght*3)
													{
														p.HittedCtr=0;
													}
												}
												else
												{
													p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*15+(((p.AnimationCtr/40)+i)%3);
												}
												if (InRange(p.X,p.Y,ex,ey,pt.Range)==false || hp<=0 || flee==true)
												{
													if (hp<=0 || flee)
													{
														// Non-marine workers that follow a strong monster go
														// on to the site at its position (Status 7); others
														// drop the fight and return to type 0.
														if (pt.bWorker && !pt.bMarine)
														{
															p.WP.Clear();
															p.X32=0;
															p.Y32=0;
															if (p.bFollow && strong!=false)
															{
																if ((Math.Abs(ex-p.DX)<20) && (Math.Abs(ey-p.DY)<20) && p.WP.Count==0)
																{
																	p.DX=p.ResX=ex;
																	p.DY=p.ResY=ey;
																}
																p.AnimationCtr=0;
																p.Status=7;
															}
															else
															{
																p.bFollow=false;
																p.Status=1;
																p.Typ=0;
															}
														}
														else
														{
															// Fighters revert their changed form (38 to 37, 92
															// to 82, 94 to 93 with the back-transformation
															// Status 23) and stop. Stance 2 walks back to the
															// cell saved in OldX/OldY.
															if (p.Typ==38)
															{
																p.Typ=37;
															}
															if (p.Typ==92)
															{
																p.Typ=82;
															}
															if (p.Typ==94)
															{
																p.Typ=93;
																p.Status=23;
																p.AnimationCtr=0;
																pt=(PeonTyp)PT[93];
															}
															p.WP.Clear();
															p.Y32=0;
															p.X32=0;
															p.bFollow=false;
															p.Status=1;
															if (p.Stance==2)
															{
																p.DX=p.OldX;
																p.DY=p.OldY;
															}
															else
															{
																p.DX=p.X;
																p.DY=p.Y;
															}
														}
														p.AnimationCtr=0;
													}
													else
													{
														// The target is alive but out of range. Once the
														// peon has reached its goal, it chases if the target
														// is within 20 cells and it follows or is in stance
														// 2 or 3; otherwise it gives up.
														if (p.DY==p.Y && p.DX==p.X && p.WP.Count==0)
														{
															if (((Math.Abs(ex-p.DX)<20) && (Math.Abs(ey-p.DY)<20)) && (p.Stance>1 || p.bFollow))
															{
																p.DX=p.ResX=ex;
																p.DY=p.ResY=ey;
															}
															else
															{
																p.bFollow=false;
																p.Status=1;
																if (pt.bWorker && !pt.bMarine)
																{
																	p.Typ=0;
																}
															}
														}
													}
												}
												else
												{
													p.X32=0;
													p.Y32=0;
												}
											}
											else
											{
											
												if (pt.bSiege)
												{
													p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*30+(((p.AnimationCtr/40)+i)%pt.WalkAnimation2Length)*2;
												}
												else
													if (pt.bMarine)
												{
													int add=15;
													switch (p.Typ)
													{
														case 66:
														case 67:add=30;break;

														case 68:
														case 69:
														case 71:add=45;break;
														case 70:add=60;break;
													}
													p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*add+(((p.AnimationCtr/8)+i)%pt.WalkAnimation2Length);
												}
												else
												{
													// Moving within 2 cells of the target triggers the
													// changed form for types 37, 82 and 93, and pt is
													// reloaded, so the rest of the case uses the new
													// type.
													if (InRange(p.X,p.Y,ex,ey,2))
													{
														if (p.Typ==37)
														{
															p.Typ=38;
															pt=(PeonTyp)PT[38];
														}
														if (p.Typ==82)
														{
															p.Typ=92;
															pt=(PeonTyp)PT[92];
														}
														if (p.Typ==93)
														{
															p.Typ=94;
															p.Status=22;
															p.AnimationCtr=0;
															pt=(PeonTyp)PT[94];
														}
													}
													if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
													{
														p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/3)%pt.HittedAnimationLenght);
														p.HittedCtr++;
														if (p.HittedCtr>=pt.HittedAnimationLenght*3)
														{
															p.HittedCtr=0;
														}
													}
													else
													{
														p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimation2Length);
													}
												}
											}

											// Fights start only from a cell centre; while an
											// offset remains, the case waits.
											if (p.X32!=0 || p.Y32!=0)
											{
												break;
											}
											// fireRange matches the scan: Range, plus research for
											// archers, plus bow level for archers and for types 18
											// and 4.
											int fireRange=pt.Range;
											if (pt.bArchery)
											{
												fireRange+=player.iRangeResearched;
											}
											if (pt.bArchery || p.Typ==18 || p.Typ==4)
											{
												fireRange+=p.InventoryBow;
											}
											// In range, with no missile in flight and reload done,
											// the peon switches to the missile status 13; type 65
											// next to the target becomes 64. Either way it stops
											// and faces the target.
											if (hp>0 && InRange(p.X,p.Y,ex,ey,fireRange))
											{
												if (p.fmode==0&&p.FireCtr==0)
												{
													p.Status=13;
													if (p.Typ==65 && CloseBy(p.X,p.Y,ex,ey)>=0)
													{
														p.Typ=64;
													}
												}
												p.Dir=GetDir(p.X,p.Y,ex,ey);
												p.DX=p.X;
												p.DY=p.Y;
												p.Y32=p.X32=0;
												p.WP.Clear();
												p.AnimationCtr=0;
												break;
											}
											else
											if ((p.Typ==64))
											{
												p.Typ=65;
											}
											{
												// The braced block below runs whenever the in-range
												// branch above did not break.
												r=CloseBy(p.X,p.Y,p.ResX,p.ResY);
												if (r>-1)
												{
													p.Dir=r;
													// A following peon that has stopped chases the
													// target if it is within 20 cells, and gives up
													// otherwise.
													if (p.bFollow && p.DY==p.Y && p.DX==p.X && p.WP.Count==0)
													{
														if ((Math.Abs(ex-p.DX)<20) && (Math.Abs(ey-p.DY)<20))
														{
															p.DX=p.ResX=ex;
															p.DY=p.ResY=ey;
														}
														else
														{
															p.bFollow=false;
															p.Status=1;
															if (pt.bWorker && !pt.bMarine)
															{
																p.Typ=0;
															}
														}
													}
													bool flee2=false;
													if (p.EnemyTribe==-1)
													{
														MonsterTyp m3=(MonsterTyp)Monster[p.EnemyPeon];
														if (m3.Modus==1)
														{
															flee2=true;
														}
													}
													// If the target is dead or fleeing, a type 4
													// following a monster goes to its site if the
													// monster was strong; otherwise it returns to type 0
													// and stops, and stance 2 walks back to OldX/OldY.
													// Other peons stop; stance 2 returns to OldX/OldY
													// and stance 3 stays.
													if (hp<1 || flee2)
													{
														if (p.Typ==4 && p.bFollow && p.EnemyTribe==-1)
														{
															p.AnimationCtr=0;
															if (strong)
															{
																p.Status=7;
																break;
															}
															p.Status=1;
															p.Typ=0;
															if (p.Stance==2)
															{
																p.WP.Clear();
																p.bFollow=false;
																p.DX=p.OldX;
																p.DY=p.OldY;
																break;
															}
															else
															{
																p.WP.Clear();
																p.bFollow=false;
																p.DX=p.X;
																p.DY=p.Y;
																p.X32=p.Y32=0;
															}
															break;
														}
														else
														{
															p.Status=1;
															p.WP.Clear();
															p.bFollow=false;
															p.X32=p.Y32=0;
															if (p.Stance==2)
															{
																p.WP.Clear();
																p.DX=p.OldX;
																p.DY=p.OldY;
															}
															if (p.Stance==3)
															{
																p.DX=p.X;
																p.DY=p.Y;
															}
															p.AnimationCtr=0;
														}
													}
												}
											}
											break;
											#endregion
											#region //STATUS 13 Attack With Missile
										// The target is decoded as in status 12, but here the
										// attack is a missile or a conversion.
										case 13:
											int ee=0;
											int ef=0;
											int pp=0;
											bool strong2=false;
											bool flee3=false;
											if (p.EnemyTribe==-1)
											{
												MonsterTyp m3=(MonsterTyp)Monster[p.EnemyPeon];
												ee=m3.x;
												ef=m3.y;
												pp=m3.Live;
												if (m3.Modus==1)
												{
													flee3=true;
												}
												TMonsterTyp m4=(TMonsterTyp)MT[m3.Typ];
												if (m4.Value>100)
												{
													strong2=true;
												}
											}
											if (p.EnemyTribe==-2)
											{
												Resource r5=(Resource)RES[p.EnemyPeon];
												ee=r5.X;
												ef=r5.Y;
												pp=r5.Value;
											}
											if (p.EnemyTribe>=0)
											{
												PlayerTyp enemy=(PlayerTyp)Player[p.EnemyTribe];
												if (p.EnemyPeon>=0)
												{
													Peon e=(Peon)enemy.P[p.EnemyPeon];
													ee=e.X;
													ef=e.Y;
													if (e.bStealth || e.Status==18)
													{
														pp=0;
													}
													else
													{
														pp=e.Live;
													}
												}
												else
												{
													TC ec=(TC)enemy.T[(-p.EnemyPeon)-1];
													ee=ec.X;
													ef=ec.Y;
													pp=ec.Live;
												}
											}
											p.Dir=GetDir(p.X,p.Y,ee,ef);
											if (p.Typ==65 && CloseBy(p.X,p.Y,ee,ef)>=0)
											{
												p.Typ=64;
												Report("Meelee Ninja");
											}
											int speed=7;
											if (pt.bSiege)
											{
												p.Animation=pt.FightAnimation+((p.Dir+1)%8)*30+((p.AnimationCtr/speed)%pt.FightAnimationLength)*2;
											}
											else
												if (pt.bMarine)
											{
												int add=15;
												switch (p.Typ)
												{
													case 66:
													case 67:add=30;break;

													case 68:
													case 69:
													case 71:add=45;break;
													case 70:add=60;break;
												}
												p.Animation=pt.WalkAnimation2+((p.Dir+1)%8)*add+(((p.AnimationCtr/8)+i)%pt.WalkAnimation2Length);
											}
											else
												if (pt.bMagic)
											{
												p.Animation=pt.FightAnimation+((p.Dir+1)%8);
											}
											else
											if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
											{
												int c=3;
												if (pt.bWorker)
												{
													c=2;
												}
												p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/c)%pt.HittedAnimationLenght);
												p.HittedCtr++;
												if (p.HittedCtr>=pt.HittedAnimationLenght*c)
												{
													p.HittedCtr=0;
												}
											}
											else
												if (pt.FightAnimationLength>0)
											{
												p.Animation=pt.FightAnimation+((p.Dir+1)%8)*15+((p.AnimationCtr/speed)%pt.FightAnimationLength);
											}
											// shoot is the frame at which the shot leaves: 8 by
											// default, 2 for magic, 4 for type 90 and siege (1 for
											// siege shot type 18), 1 for marine. It is kept below
											// FightAnimationLength, and set to 1 when that length
											// is 1 or less. With speed 7 and length 10, the
											// default fires at AnimationCtr 56.
											int shoot=8;
											if (pt.bMagic)
											{
												shoot=2;
											}
											if (p.Typ==90)
											{
												shoot=4;
											}
											if (pt.bSiege)
											{
												shoot=4;
												if (pt.ShotTyp==18)
												{
													shoot=1;
												}
											}
											if (pt.bMarine)
											{
												shoot=1;
											}
											if (shoot>=pt.FightAnimationLength)
											{
												shoot=pt.FightAnimationLength-1;
											}
											if (pt.FightAnimationLength<=1)
											{
												shoot=1;
											}
											// Firing ends stealth.
											if (p.AnimationCtr==shoot*speed)
											{
												p.bStealth=false;
												// Priests convert instead of shooting. When NoBanner
												// allows it at the enemy's cell, the enemy's
												// Conversion grows by 1+RandNext(10) and
												// ConversionColor records this tribe. Once it
												// exceeds Faith+Veteran, the priest pays 10 Magic,
												// pf is added to this tribe's list with the new id
												// on its board cell, and the entry stored back into
												// the enemy list has Live 0 and AnimationCtr 99999.
												if (pt.bPriest)
												{
													PlayFightSound(p.X,p.Y,48+(Round%3));
													if (p.EnemyTribe>=0)
													{
														PlayerTyp enemy=(PlayerTyp)Player[p.EnemyTribe];
														if (p.EnemyPeon>=0)
														{
															Peon pf=(Peon)enemy.P[p.EnemyPeon];
															if (NoBanner(p.EnemyTribe,pf.X,pf.Y))
															{
																pf.ConversionColor=j;
																pf.Conversion+=(1+RandNext(10));
																if (pf.Conversion>pf.Faith+pf.Veteran)
																{
																	p.Magic-=10;
																	pf.Conversion=0;
																	pf.Status=1;
																	int new2=player.P.Add(pf);
																	pf.Live=0;
																	pf.AnimationCtr=99999;
																	Report("Conversion I");
																	PlayFightSound(pf.X,pf.Y,45);
																	gameBoard[pf.X,pf.Y].Middle=(TileIndex)(100000+j*10000+new2);
																}
																enemy.P[p.EnemyPeon]=pf;
																Player[p.EnemyTribe]=enemy;
															}
														}
														else
														{
															TC ec=(TC)enemy.T[(-p.EnemyPeon)-1];
															ee=ec.X;
															ef=ec.Y;
															pp=ec.Live;
														}
													}
												}
												else
												{
													// Other units launch a missile from the next cell in
													// Dir with the current offsets; fmode 1 marks it as
													// in flight.
													p.fdir=p.Dir;
													p.flen=0;
													p.fmode=1;
													p.fx=p.X+dirx[p.fdir];
													p.fx32=p.X32;
													p.fy=p.Y+diry[p.fdir];
													p.fy32=p.Y32;
													// Reload is MaxReload-Veteran, 5 less when above 15
													// with Moral, but at least 4; e.g. 30-3 = 27, or 22
													// with Moral.
													p.FireCtr=pt.MaxReload-p.Veteran;
													if (p.FireCtr>15 && p.Moral>0)
													{
														p.FireCtr-=5;
													}
													if (p.FireCtr<4)
													{
														p.FireCtr=4;
													}
													// Fight sound 19 is played as one of six variants
													// chosen by Round.
													if (pt.FightSound==19)
													{
														PlayFightSound(p.X,p.Y,pt.FightSound+(Round%6));
													}
													else
													{
														PlayFightSound(p.X,p.Y,pt.FightSound);
													}
													if (p.Typ==99)
													{
														p.Grenades--;
													}
												}
											}
											// The rest runs only after the full animation,
											// FightAnimationLength*speed ticks.
											if (p.AnimationCtr<(pt.FightAnimationLength*speed))
											{
												break;
											}
											else
											{
												// When the target is gone, non-marine workers
												// following a strong monster go to its site (Status
												// 7). All others stop and go idle; stance 2 returns
												// to OldX/OldY, and workers return to type 0.
												if (pp<=0 || flee3 )
												{
													p.AnimationCtr=0;
													if (pt.bWorker && !pt.bMarine)
													{
														if (p.bFollow)
														{
															if ((Math.Abs(ee-p.DX)<20) && (Math.Abs(ef-p.DY)<20)&& p.WP.Count==0)
															{
																p.DX=p.ResX=ee;
																p.DY=p.ResY=ef;
															}
															if (strong2)
															{
																p.Status=7;
																break;
															}
															else
															{
																p.bFollow=false;
																p.Status=1;
																p.Typ=0;
																if (p.Stance==2)
																{
																	p.DX=p.OldX;
																	p.DY=p.OldY;
																	p.WP.Clear();
																	break;
																}
																else
																{
																p.DX=p.X;
																p.DY=p.Y;
																	p.Y32=p.X32=0;
																	p.WP.Clear();
																	break;
																}
															}
														}
														else
														{
															p.AnimationCtr=0;
															p.Status=1;
															p.Typ=0;
															if (p.Stance==2)
															{
																p.DX=p.OldX;
																p.DY=p.OldY;
																p.WP.Clear();
																p.bFollow=false;
																break;
															}
															p.DX=p.X;
															p.DY=p.Y;
															p.Y32=p.X32=0;
															p.WP.Clear();
															p.bFollow=false;
															break;
														}
													}
													p.Y32=p.X32=0;
													p.WP.Clear();
													p.bFollow=false;
													if (p.Stance==2)
													{
														p.DX=p.OldX;
														p.DY=p.OldY;
													}
													else
													{
														p.DX=p.X;
														p.DY=p.Y;
													}
													p.Status=1;
													break;
												}
												else
												{
													// With the target alive, the peon goes back to
													// status 12 if it is within range, and re-enters 13
													// once reload allows. Followers out of range chase
													// the target if it is within 20 cells, else give up.
													int fl=pt.Range;
													if (pt.bArchery)
													{
														fl+=player.iRangeResearched;
													}
													if (pt.bArchery || p.Typ==18 || p.Typ==4)
													{
														fl+=p.InventoryBow;
													}
													if (InRange(p.X,p.Y,ee,ef,fl))
													{
														p.Status=12;
														p.AnimationCtr=0;
													}
													else
													{
														if (p.bFollow)
														{
															p.Status=12;
															p.AnimationCtr=0;
															if ((Math.Abs(ee-p.DX)<20) && (Math.Abs(ef-p.DY)<20)&& p.WP.Count==0)
															{
																p.DX=p.ResX=ee;
																p.DY=p.ResY=ef;
															}
															else
															{
																p.Status=1;
																if (pt.bWorker && !pt.bMarine)
																{
																	p.Typ=0;
																}
															}
														}
														else
														{
															p.AnimationCtr=0;
															p.Status=1;
															if (pt.bWorker && !pt.bMarine)
															{
																p.Typ=0;
															}
														}
													}
												}
											}
											break;
											#endregion
											#region //STATUS 14 Healing
										case 14:
											// A running hit reaction takes the whole tick.
											// Otherwise the heal animation plays, and after each
											// cycle the patient is checked; the heal ends when the
											// patient is full or dead. The life points come from
											// the 256-round pulse above.
											if (pt.HittedAnimationLenght>0 && p.HittedCtr>0)
											{
												p.Animation=pt.HittedAnimation+((p.Dir+1)%8)*15+((p.HittedCtr/3)%pt.HittedAnimationLenght);
												p.HittedCtr++;
												if (p.HittedCtr>=pt.HittedAnimationLenght*3)
												{
													p.HittedCtr=0;
												}
												break;
											}
											else
											{
												p.Animation=pt.PutAnimation+((p.Dir+1)%8)*15+((p.AnimationCtr/8)%pt.PutAnimationLength);
											}
											if (p.AnimationCtr>=pt.PutAnimationLength*8)
											{
												Peon f2=(Peon)player.P[p.EnemyPeon];
												PeonTyp pt2=(PeonTyp)PT[f2.Typ];
												if (f2.Live>=f2.MaxLive+f2.Veteran)
												{
													p.Status=1;
												}
												if (f2.Live<=0)
												{
													p.Status=1;
												}
												p.AnimationCtr=0;
											}
											break;
											#endregion
											#region //STATUS 15 GoToRepair
										case 15:
											p.Animation=pt.WalkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimationLength);
											// The peon walks to the building and starts repairing
											// (Status 16) once CloseBy finds it.
											r=CloseBy(p.X,p.Y,p.ResX,p.ResY);
											if (r>-1)
											{
												p.Dir=r;
												p.Status=16;
												p.AnimationCtr=0;
												p.DX=p.X;
												p.DY=p.Y;
												p.X32=0;
												p.Y32=0;
												p.WP.Clear();
												Report("Peon reached repair house");
											}
											break;
											#endregion
											#region //STATUS 16 Repair
										case 16:
											// Repair only runs for type 6 and only every 64
											// rounds.
											if (p.Typ!=6 || Round%64!=0)
											{
												break;
											}
											int spd=9;
											if (p.Moral>0)
											{
												spd=5;
											}
											p.Animation=pt.WorkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/spd)+i)%pt.WorkAnimationLength);
											ok=false;
											int found2=0;
											int resx=p.ResX;
											int resy=p.ResY;
											// The building must be a live building of this player
											// at ResX/ResY with Live below MaxStructure.
											for (int k=0;k<player.T.Count;k++)
											{
												if (!ok)
												{
													TC tc2=(TC)player.T[k];
													if (tc2.Live>0 && resx==tc2.X && resy==tc2.Y)
													{
														TCTyp tct=(TCTyp)TCT[tc2.Typ];
														if (tc2.Live<tct.MaxStructure)
														{
															ok=true;
															found2=k;
														}
													}
												}
											}
											// Each pulse costs 1 wood and restores 10 structure,
											// capped at MaxStructure.
											if (ok && player.Wood>0)
											{
												player.Wood--;
												TC tc2=(TC)player.T[found2];
												TCTyp tct=(TCTyp)TCT[tc2.Typ];
												tc2.Live+=10;
												if (tc2.Live>tct.MaxStructure)
													tc2.Live=tct.MaxStructure;
												player.T[found2]=tc2;
												// While more than 5 short of full, a damage tile
												// 1813+tt*15 with tt = 30*Live/MaxStructure is shown
												// at a spot that depends on h; e.g. Live 50 of 100
												// gives tt 15 and tile 2038. Near full, the marker
												// is removed.
												if (tc2.Live<tct.MaxStructure-5)
												{
													switch (tct.h)
													{
														case 1:
															int tt=(30*tc2.Live)/tct.MaxStructure;
															gameBoard[tc2.X,tc2.Y].Foreground=(TileIndex)(1813+(tt*15));
															break;
														case 2:
															if (Inside(tc2.X-1,tc2.Y-3))
															{
																int tt2=(30*tc2.Live)/tct.MaxStructure;
																gameBoard[tc2.X-1,tc2.Y-3].Foreground=(TileIndex)(1813+(tt2*15));
															}

															if (Inside(tc2.X-1,tc2.Y-1))
															{
																gameBoard[tc2.X-1,tc2.Y-1].Middle=TileIndex.Empty;
															}
															break;
														default:
															if (Inside(tc2.X-4,tc2.Y-4))
															{
																int tt2=(30*tc2.Live)/tct.MaxStructure;
																gameBoard[tc2.X-4,tc2.Y-4].Foreground=(TileIndex)(1813+(tt2*15));
															}
															for (int n=0;n<3;n++)
															{
																if (Inside(tc2.X-1,tc2.Y-1-n))
																{
																	gameBoard[tc2.X-1,tc2.Y-1-n].Middle=TileIndex.Empty;
																}
															}
															break;
													}
												}
												else
												{
													switch (tct.h)
													{
														case 1:
															gameBoard[tc2.X,tc2.Y].Foreground=TileIndex.Empty;
															break;
														case 2:
															if (Inside(tc2.X-1,tc2.Y-3))
															{
																gameBoard[tc2.X-1,tc2.Y-3].Foreground=TileIndex.Empty;
															}
															break;
														default:
															if (Inside(tc2.X-4,tc2.Y-4))
															{
																gameBoard[tc2.X-4,tc2.Y-4].Foreground=TileIndex.Empty;
															}
															break;
													}
												}
											}
											else
											{
												// With no damaged building or no wood, repair ends,
												// and the peon goes idle as type 0.
												p.Status=1;
												p.Typ=0;
											}
											break;
											#endregion
											#region //STATUS 17 Enter Ship
										case 17:
											p.Animation=pt.WalkAnimation+((p.Dir+1)%8)*15+(((p.AnimationCtr/5)+i)%pt.WalkAnimationLength);
											// The transport is the peon at EnemyPeon in the own
											// list. Once InRange places it within 4, the peon
											// boards if the transport has room and the peon is not
											// itself a transport (MaxOnBoard 0). It then takes
											// Status 18 and leaves the board; otherwise it goes
											// idle.
											Peon f=(Peon)player.P[p.EnemyPeon];
											if (InRange(p.X,p.Y,f.X,f.Y,4))
											{
												Report("Peon reached transport");
												p.Dir=r;
												p.AnimationCtr=0;
												p.DX=p.X;
												p.DY=p.Y;
												p.X32=0;
												p.Y32=0;
												p.WP.Clear();
												PeonTyp pt2=(PeonTyp)PT[f.Typ];
												if (f.OnBoard<pt2.MaxOnBoard && pt.MaxOnBoard==0)
												{
													p.Status=18;
													f.OnBoard++;
													player.P[p.EnemyPeon]=f;
													Report("On Board"+f.OnBoard);
													if (pt.bAir)
													{
														gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
													}
													else
													{
														gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
													}
												}
												else
												{
													p.Status=1;
													if (pt.MaxOnBoard==0)
														Report("transport full");
													else
														Report("transport may not use transports");
												}
											}
											else
											{
												// Until then, whenever CloseBy finds the old goal,
												// the goal is moved to the transport's current cell.
												if (CloseBy(p.X,p.Y,p.ResX,p.ResY)>=0)
												{
													p.ResX=p.DX=f.X;
													p.ResY=p.DY=f.Y;

												}
											}
											break;
											#endregion
											#region //STATUS 21 GetARoll
										case 21:
											// The tipping frames play backwards at one per 50
											// ticks, then the peon returns to idle.
											if (p.AnimationCtr<(pt.AnimationTippingLength*50))
											{
												p.Animation=pt.AnimationTipping+((p.Dir+1)%8)*15+pt.AnimationTippingLength-(p.AnimationCtr/50)%pt.AnimationTippingLength-1;
											}
											else
											{
												p.Status=1;
											}
											break;
											#endregion
											#region //STATUS 22 Transform
										case 22:
											// Status 22 plays the get frames backwards over
											// GetAnimationLength*5 ticks and then enters melee
											// (12); status 23 plays them forward over
											// GetAnimationLength*10 ticks and then goes idle.
											if (p.AnimationCtr<(pt.GetAnimationLength*5))
											{
												p.Animation=pt.GetAnimation+((p.Dir+1)%8)*15+pt.GetAnimationLength-(p.AnimationCtr/5)%pt.GetAnimationLength-1;
											}
											else
											{
												p.Status=12;
											}
											break;
											#endregion
											#region //STATUS 23 Transform back
										case 23:
											if (p.AnimationCtr<(pt.GetAnimationLength*10))
											{
												p.Animation=pt.GetAnimation+((p.Dir+1)%8)*15+(p.AnimationCtr/10)%pt.GetAnimationLength;
											}
											else
											{
												p.Status=1;
											}
											break;
											#endregion
											#region //STATUS 25 Pause from work
										case 25:
											// The work pause plays idle frames for
											// IdleAnimationLength*50 ticks and then resumes work
											// (Status 8).
											if (p.AnimationCtr<(pt.IdleAnimationLength*50))
											{
												p.Animation=pt.IdleAnimation+((p.Dir+1)%8)*15+(p.AnimationCtr/50)%pt.IdleAnimationLength;
											}
											else
											{
												p.Status=8;
											}
											break;
											#endregion
									}
								}
								// AnimationCtr counts the ticks a live peon has spent in its
								// current status; most status changes above reset it to 0.
								p.AnimationCtr++;
							}
							else
							{
								// For a dead peon, the tipping animation plays for
								// AnimationTippingLength*5 ticks with the stride of its class.
								if (p.AnimationCtr<(pt.AnimationTippingLength*5))
								{
									if (pt.bSiege)
									{
										p.Animation=pt.AnimationTipping+((p.Dir+1)%8)*30+(p.AnimationCtr/5)%pt.AnimationTippingLength*2;
									}
									else
									{
										if (pt.bMarine)
										{
											switch (p.Typ)
											{
												case 66:
												case 67:p.Animation=pt.AnimationTipping+((p.Dir+1)%8)*30;break;

												case 68:
												case 69:
												case 71:p.Animation=pt.AnimationTipping+((p.Dir+1)%8)*45;break;
												case 70:p.Animation=pt.AnimationTipping+((p.Dir+1)%8)*60;break;
											}
										}
										else
										if (pt.bMagic)
										{
											p.Animation=pt.AnimationTipping+(p.AnimationCtr/5)%pt.AnimationTippingLength;
										}
										else
											if (pt.bSimpleTipping)
										{
											p.Animation=pt.AnimationTipping+(((p.Dir+1)%8)/2)*15+(p.AnimationCtr/5)%pt.AnimationTippingLength;
										}
										else
										{
											p.Animation=pt.AnimationTipping+((p.Dir+1)%8)*15+(p.AnimationCtr/5)%pt.AnimationTippingLength;
										}
									}
								}
								// Exactly when the animation ends, the body is removed from the
								// board and Status becomes 24. The counter keeps rising
								// afterwards, so this happens once.
								if (p.AnimationCtr==pt.AnimationTippingLength*5)
								{
									if (pt.bAir)
									{
										gameBoard[p.X,p.Y].Foreground=TileIndex.Empty;
									}
									else
									{
										gameBoard[p.X,p.Y].Middle=TileIndex.Empty;
									}
									p.Status=24;
								}
								p.AnimationCtr++;
							}
						}

						TestPhase=100020;
						// The updated copy is stored back, which commits every change made to p
						// during this peon's update.
						player.P[i]=p;
					}
					// The ruler flags reflect only the live peons seen in this call.
					player.bKing=kingfound;
					player.bPrince=princefound;
					player.bQueen=queenfound;
					// Storing the player last commits the resource, flag and list changes gathered
					// while its peons ran.
					Player[j]=player;
				}
					
			}
			catch (Exception rx)
			{
				// With DETAIL above 0, the failure is logged with the last TestPhase and peon; the
				// pass does not resume after it.
				if (DETAIL>0)
				{
					Report("Work peon Exception:"+rx.Message+" Status:"+TestPhase+" :"+acks);
				}
			}
		}
	}
}
