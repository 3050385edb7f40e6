/*
 * Advances each monster in the Monster list by one step, choosing the work by the entry's Modus: 0
 * walks, fights, fires, breeds and animates; 1 plays a dying animation and usually leaves a food
 * Resource; 3 counts down a rising animation; 11 burns down a neighbouring tile; other values do
 * nothing. Each entry is read from Monster and paired with its MT entry by Typ, then written back
 * at the end of its iteration. Board cells hold occupants as encoded TileIndex values: 60000 plus
 * the monster index in Middle for ground monsters or Foreground for air ones, and 50000 plus a
 * resource index for carcasses. The melee code decodes these values to find the monster ahead.
 * Walking and melee run only on rounds divisible by a period derived from Aggro, while shots,
 * dying and rising advance on every call. The fields MonsterStep, MonsterRound and bFastest are
 * overwritten for each monster in turn.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns nothing. Every effect lands on shared fields: monsters, peons in Player, RES,
		/// and the gameBoard cells, plus sound and report calls.
		/// </summary>
		public void WorkMonsters()
		{
			// The bound is fixed before the loop. Monsters appended by spawning or breeding during
			// this pass are first updated on the next call. A reused slot above i is still updated
			// later in this same pass.
			MonsterMax = Monster.Count;
			for (int i = 0; i < MonsterMax; i++)
			{
				MonsterTyp MonsterItem = (MonsterTyp)Monster[i];
				// TMT is fetched again further down whenever this monster's Typ changes mid-update
				// (49 to 48 at the hatch step, 48 to 49 in the animation step), so later stat
				// lookups use the new type.
				TMonsterTyp TMT = (TMonsterTyp)(MT[MonsterItem.Typ]);
				// Monsters at or east of MAX_Lab + 2*Ocean are skipped unless bDungeon2 is set, or
				// bDungeon is set and x is below MAX_Lab*2 + Ocean*2 - MAX_Lab/8. For example,
				// with MAX_Lab 64 and Ocean 8, x = 90 is processed only in a dungeon, where the
				// limit is 128 + 16 - 8 = 136.
				if (MonsterItem.x >= MAX_Lab + Ocean * 2 && !((bDungeon && MonsterItem.x < MAX_Lab * 2 + Ocean * 2 - MAX_Lab / 8) || this.bDungeon2))
					continue;
				switch (MonsterItem.Modus)
				{
					case 0:
						{
							int MonsterAggro = MonsterItem.Aggro;
							// Every 16 points of Aggro doubles the step, and the low four bits
							// shorten the period. For example, Aggro 20 gives step 2^(1+1) = 4 and
							// period 31 - 4 = 27, so the monster moves 4 units on every 27th
							// round.
							MonsterStep = (int)Math.Pow(2, 1 + MonsterAggro / 16);
							MonsterRound = 31 - MonsterAggro % 16;
							// Steps above 16 are clamped, and the period then uses Aggro mod 32.
							// For example, Aggro 70 gives 2^5 = 32, clamped to 16, with period 31
							// - 6 = 25. Aggro 94 gives period 1, which is raised to 3 and sets
							// bFastest; nothing here clears bFastest again.
							if (MonsterStep > 16)
							{
								MonsterStep = 16;
								MonsterRound = 31 - MonsterAggro % 32;
								if (MonsterRound < 3)
								{
									MonsterRound = 3;
									bFastest = true;
								}
							}
							// SpeedFactor scales only the distance per active tick, not how often
							// the monster acts.
							MonsterStep = MonsterStep * this.SpeedFactor;
							// Only living monsters on their active round walk, fight and animate.
							// On other rounds the else branch just restamps their board marker.
							if (Round % MonsterRound == 0 && MonsterItem.Live > 0)
							{
								bool bWork = true;
								if (TMT.bAgressive)
								{
									// An aggressive monster with a positive CountDown idles while
									// the counter is below twice AnimationIdleLength. The counter
									// climbs once per active tick and wraps to 0 there. For
									// example, length 4 idles on counts 1 through 7, then walking
									// resumes.
									if (MonsterItem.CountDown > 0)
									{
										if (MonsterItem.CountDown < TMT.AnimationIdleLength * 2)
											bWork = false;
										// The first idle tick plays a type-specific sound and
										// heals one point up to TMT.Live. Type 14 sounds only when
										// already hurt, and types 8 to 11 and 13 stay silent.
										if (MonsterItem.CountDown == 1)
										{
											switch (MonsterItem.Typ)
											{
												case 5:
												case 29:
													this.PlayFightSound(MonsterItem.x, MonsterItem.y, 26 + Round % 2);
													break;
												case 6:
												case 7:
												case 12:
													this.PlayFightSound(MonsterItem.x, MonsterItem.y, 17);
													break;
												case 14:
													if (MonsterItem.Live < TMT.Live)
														this.PlayFightSound(MonsterItem.x, MonsterItem.y, 41);
													break;
												case 15:
												case 28:
													this.PlayFightSound(MonsterItem.x, MonsterItem.y, 83);
													break;
												case 8:
												case 9:
												case 10:
												case 11:
												case 13:
													break;
											}
											if (MonsterItem.Live < TMT.Live)
												MonsterItem.Live += 1;
										}
										if ((MonsterItem.CountDown += 1) >= TMT.AnimationIdleLength * 2)
											MonsterItem.CountDown = 0;
									}
									// When PeonCloseBy reports a direction, the monster turns to
									// face it and stays put, so the melee check below strikes that
									// cell.
									int Home = PeonCloseBy(MonsterItem.x, MonsterItem.y);
									if (Home > -1)
									{
										MonsterItem.dir = Home;
										bWork = false;
									}
								}
								if (bWork)
								{
									// FreeWayM judges the cell one step ahead in the current
									// direction. Its result selects the map-exit branches (2, 3),
									// the blocked case (4, unless flying) or normal walking.
									int MoveMode = FreeWayM(MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir], MonsterItem.dir, true, TMT.bMarine);
									if (MoveMode == 2) //ExitE
									{
										// Leaving the map east ends the Worluk hunt. The Ground
										// tiles of cells (5..9, 7) become 55..59, the Worluk loop
										// sound is stopped if its index is still in the sound
										// list, and bDSD is cleared.
										if (MonsterItem.Typ == 3) //Worluk
										{
											if (TEST > 0)
												Report("Escaped");
											for (int xw = 0; xw < 5; xw++)
												gameBoard[5 + xw, 7].Ground = (TileIndex)(55 + xw);
											this.PlayFightSound(MonsterItem.x, MonsterItem.y, 17);
											MonsterItem.CountDown = 100;
											// No case handles Modus 4 in the switch below, so
											// after this the monster is no longer moved or
											// animated here.
											MonsterItem.Modus = 4;
											if (this.WorlukSound >= 0 && GetSoundlistCount() > this.WorlukSound)
											{
												StopSound(this.WorlukSound);
												this.WorlukSound = -1;
											}
											bDSD = false;
											// In dungeons above 1, the Worluk branch sets bWizard
											// and marks the monster with Modus 2 instead. It does
											// so when RandNext(2) returns 0, and always in
											// dungeons 2 and 19.
											if (Dungeon > 1 && (RandNext(2) == 0 || Dungeon == 2 || Dungeon == 19))
											{
												bWizard = true;
												MonsterItem.Modus = 2;
												MonsterItem.CountDown = 0;
											}
										}
										else
										{
											// Any other monster that leaves east is shifted 10
											// columns and keeps walking from there.
											MonsterItem.x += 10;
											this.PlayFightSound(MonsterItem.x, MonsterItem.y, 3);
										}
									}
									else if (MoveMode == 3) //ExitW
									{
										// The west exit mirrors the east one for the Worluk,
										// except that dungeon 19 does not force the bWizard
										// branch.
										if (MonsterItem.Typ == 3) //Worluk
										{
											if (TEST > 0)
												Report("Escaped");
											for (int xw = 0; xw < 5; xw++)
												gameBoard[5 + xw, 7].Ground = (TileIndex)(55 + xw);
											this.PlayFightSound(MonsterItem.x, MonsterItem.y, 17);
											MonsterItem.CountDown = 100;
											MonsterItem.Modus = 4;
											if (this.WorlukSound >= 0 && GetSoundlistCount() > this.WorlukSound)
											{
												StopSound(this.WorlukSound);
												this.WorlukSound = -1;
											}
											bDSD = false;
											if (Dungeon > 1 && (RandNext(2) == 0 || Dungeon == 2))
											{
												bWizard = true;
												MonsterItem.Modus = 2;
												MonsterItem.CountDown = 0;
											}
										}
										else
										{
											// Any other monster leaving west is shifted 10 columns
											// back.
											MonsterItem.x -= 10;
											this.PlayFightSound(MonsterItem.x, MonsterItem.y, 3);
										}
									}
									else if (TMT.bAir || MoveMode != 4)
									{
										// Type 0 walks while its counter runs 1 to 20 and rests
										// from 21 to 31, where it wraps to 0. The animation step
										// shows idle frames in the same window because it tests
										// CountDown > 20.
										if (MonsterItem.Typ == 0)
										{
											if ((MonsterItem.CountDown += 1) > 20)
												bWork = false;
											if (MonsterItem.CountDown > 30)
												MonsterItem.CountDown = 0;
										}
										// Types 1 and 38 walk for 50 ticks and then rest until
										// 150. The sound fires when the counter equals i mod 50,
										// so neighbouring monsters call at different moments.
										if (MonsterItem.Typ == 1 || MonsterItem.Typ == 38)
										{
											if ((MonsterItem.CountDown += 1) > 50)
												bWork = false;
											if (MonsterItem.CountDown > 150)
												MonsterItem.CountDown = 0;
											if (MonsterItem.CountDown == i % 50)
												this.PlayFightSound(MonsterItem.x, MonsterItem.y, 14 + Round % 3);
										}
										// Type 13 rests for one tick once its counter passes 75,
										// and the counter restarts at 0.
										if (MonsterItem.Typ == 13)
										{
											if ((MonsterItem.CountDown += 1) > 75)
											{
												bWork = false;
												MonsterItem.CountDown = 0;
											}
											if (MonsterItem.CountDown == i % 40)
												this.PlayFightSound(MonsterItem.x, MonsterItem.y, 14 + Round % 3);
										}
										// Type 48 rests from 51 to 150 and plays sound 123 once in
										// that rest, at count 50 + i mod 30.
										if (MonsterItem.Typ == 48)
										{
											if ((MonsterItem.CountDown += 1) > 50)
											{
												bWork = false;
												if (MonsterItem.CountDown - 50 == i % 30)
													this.PlayFightSound(MonsterItem.x, MonsterItem.y, 123);
											}
											if (MonsterItem.CountDown > 150)
												MonsterItem.CountDown = 0;
											if (MonsterItem.CountDown == i % 50)
												this.PlayFightSound(MonsterItem.x, MonsterItem.y, 14 + Round % 3);
										}
										// Type 2 counts only once CountDown has been set positive,
										// which the hop in the animation step does by setting it
										// to 1. It sits still until 250, walks until the counter
										// passes 500, then waits for the next hop.
										if (MonsterItem.Typ == 2)
											if (MonsterItem.CountDown > 0)
											{
												if (MonsterItem.CountDown < 250)
													bWork = false;
												if ((MonsterItem.CountDown += 1) > 500)
													MonsterItem.CountDown = 0;
											}
										// Type 28 does not walk before round 100000 unless
										// bApokalypse is set.
										if (MonsterItem.Typ == 28 && Round < 100000 && !bApokalypse)
											bWork = false;
										// Type 49 turns into type 48 with Aggro 10 once its
										// counter exceeds 5 + Round mod 4 and FreePeon accepts its
										// cell. TMT is reloaded so the rest of this tick uses type
										// 48 stats.
										if (MonsterItem.Typ == 49)
											if ((MonsterItem.CountDown += 1) > 5 + Round % 4 && FreePeon(MonsterItem.x, MonsterItem.y, false, false))
											{
												MonsterItem.Typ = 48;
												MonsterItem.Aggro = 10;
												TMT = (TMonsterTyp)(MT[MonsterItem.Typ]);
											}
										// Types 37, 52 and 54, a shot in flight (fmode 1), a
										// running FireCtr and immobile types skip only the walk.
										// They still reach the stamping, firing, stealth and
										// breeding steps below.
										if (MonsterItem.Typ == 37)
											bWork = false;
										if (MonsterItem.Typ == 52)
											bWork = false;
										if (MonsterItem.Typ == 54)
											bWork = false;
										if (MonsterItem.fmode == 1)
											bWork = false;
										if (MonsterItem.FireCtr > 0)
											bWork = false;
										if (TMT.bImmobile)
											bWork = false;
										if (bWork)
										{
											// The offset grows in units where 32 is one cell. For
											// example, a step of 4 with SpeedFactor 1 adds 8 along
											// an axis with dirx 1, so the cell changes after four
											// active ticks.
											MonsterItem.dx += dirx[MonsterItem.dir] * MonsterStep * 2;
											MonsterItem.dy += diry[MonsterItem.dir] * MonsterStep * 2;
											bool Aggr = TMT.bAgressive;
											// For 2 rounds in every 100, staggered by index,
											// direction picks ignore aggression.
											if ((Round - i) % 100 < 2)
												Aggr = false;
											// The old cell marker is cleared before any cell
											// change, and the block after the walk stamps the
											// current cell again.
											if (Inside(MonsterItem.x, MonsterItem.y))
												if (TMT.bAir)
													gameBoard[MonsterItem.x, MonsterItem.y].Foreground = (TileIndex)0;
												else
													gameBoard[MonsterItem.x, MonsterItem.y].Middle = (TileIndex)0;
											// On reaching a full cell the offset resets. A ground
											// monster moves only if the Middle tile there is
											// empty; otherwise it just picks a free direction.
											if (MonsterItem.dx >= 32)
											{
												MonsterItem.dx = 0;
												if (TMT.bAir || gameBoard[MonsterItem.x + 1, MonsterItem.y].Middle == 0)
													MonsterItem.x += 1;
												else
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
												// Monsters that are not passive flyers redraw their
												// direction when RandNext(2) returns 0, using the
												// aggression flag chosen above.
												if (!(TMT.bAir && !TMT.bAgressive))
													if (RandNext(2) == 0)
														MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, Aggr, TMT.bMarine);
												// A direction that reverses OldDir, such as 6 after
												// 2 because (2 + 4) % 8 = 6, gets one more
												// non-aggressive draw while the monster has more
												// than half its TMT.Live.
												if ((MonsterItem.OldDir + 4) % 8 == MonsterItem.dir && MonsterItem.Live > TMT.Live / 2)
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
											}
											// Same cell step for the west, south and north offsets
											// below, each with the same free-cell test and
											// direction redraws.
											if (MonsterItem.dx <= -32)
											{
												MonsterItem.dx = 0;
												if (TMT.bAir || gameBoard[MonsterItem.x - 1, MonsterItem.y].Middle == 0)
													MonsterItem.x -= 1;
												else
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
												if (!(TMT.bAir && !TMT.bAgressive))
													if (RandNext(2) == 0)
														MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, Aggr, TMT.bMarine);
												if ((MonsterItem.OldDir + 4) % 8 == MonsterItem.dir && MonsterItem.Live > TMT.Live / 2)
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
											}
											if (MonsterItem.dy >= 32)
											{
												MonsterItem.dy = 0;
												if (TMT.bAir || gameBoard[MonsterItem.x, MonsterItem.y + 1].Middle == 0)
													MonsterItem.y += 1;
												else
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
												if (!(TMT.bAir && !TMT.bAgressive))
													if (RandNext(2) == 0)
														MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, Aggr, TMT.bMarine);
												if ((MonsterItem.OldDir + 4) % 8 == MonsterItem.dir && MonsterItem.Live > TMT.Live / 2)
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
											}
											if (MonsterItem.dy <= -32)
											{
												MonsterItem.dy = 0;
												if (TMT.bAir || gameBoard[MonsterItem.x, MonsterItem.y - 1].Middle == 0)
													MonsterItem.y -= 1;
												else
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
												if (!(TMT.bAir && !TMT.bAgressive))
													if (RandNext(2) == 0)
														MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, Aggr, TMT.bMarine);
												if ((MonsterItem.OldDir + 4) % 8 == MonsterItem.dir && MonsterItem.Live > TMT.Live / 2)
													MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
											}
											if (!TMT.bAir)
											{
												// A ground monster checks all eight neighbours.
												// Middle tiles 3 to 6 clear that tile and start the
												// monster's dying (Modus 1, Live 0, sound 42). Tiles
												// 7 to 10 switch it to Modus 11, facing that tile.
												// Every match in the loop applies, so a later
												// neighbour can override an earlier one.
												for (int d = 0; d < 8; d++)
													if (gameBoard[MonsterItem.x + dirx[d], MonsterItem.y + diry[d]].Middle >= (TileIndex)(3) && gameBoard[MonsterItem.x + dirx[d], MonsterItem.y + diry[d]].Middle <= (TileIndex)(6))
													{
														MonsterItem.dir = d;
														gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Middle = 0;
														MonsterItem.CountDown = 0;
														MonsterItem.Modus = 1;
														MonsterItem.Live = 0;
														this.PlayFightSound(MonsterItem.x, MonsterItem.y, 42);
													}
													else if (gameBoard[MonsterItem.x + dirx[d], MonsterItem.y + diry[d]].Middle >= (TileIndex)(7) && gameBoard[MonsterItem.x + dirx[d], MonsterItem.y + diry[d]].Middle <= (TileIndex)(10))
													{
														MonsterItem.dir = d;
														MonsterItem.Modus = 11;
														MonsterItem.CountDown = 0;
													}
											}
											else if (MonsterItem.Typ == 50)
											{
												// Type 50 flyers turn by clock instead: the
												// direction advances one step every 50 + (i mod 5)*5
												// rounds, for example every 65 rounds at index 3,
												// offset by the index.
												MonsterItem.dir = ((Round + i) / (50 + (i % 5) * 5)) % 8;
												if (MonsterItem.CountDown > 0)
													if ((MonsterItem.CountDown = MonsterItem.CountDown + 1) >= TMT.AnimationIdleLength * 2)
														MonsterItem.CountDown = 0;
											}
											else if (MonsterItem.Typ == 51)
											{
												// Type 51 does the same with a period of 60 + (i mod
												// 6)*6 rounds.
												MonsterItem.dir = ((Round + i) / (60 + (i % 6) * 6)) % 8;
												if (MonsterItem.CountDown > 0)
													if ((MonsterItem.CountDown = MonsterItem.CountDown + 1) >= TMT.AnimationIdleLength * 2)
														MonsterItem.CountDown = 0;
											}
										}
										// Stamping 60000 + i lets melee and other lookups find
										// this monster from the cell, in Foreground for flyers and
										// Middle for ground monsters.
										if (Inside(MonsterItem.x, MonsterItem.y))
										{
											if (TMT.bAir)
												gameBoard[MonsterItem.x, MonsterItem.y].Foreground = (TileIndex)(60000 + i);
											else
											{
												gameBoard[MonsterItem.x, MonsterItem.y].Middle = (TileIndex)(60000 + i);
												if (MonsterItem.Typ == 54)
												{
													// Type 54 turns by clock with period 60 + (i mod
													// 6)*20, and cycles CountDown like the aggressive
													// idle counter.
													MonsterItem.dir = ((Round + i) / (60 + (i % 6) * 20)) % 8;
													if (MonsterItem.CountDown > 0)
													{
														if ((MonsterItem.CountDown = MonsterItem.CountDown + 1) >= TMT.AnimationIdleLength * 2)
															MonsterItem.CountDown = 0;
													}
												}
												// Type 45 leaves a type 54 in the cell behind it,
												// opposite its direction, whenever FreePeon accepts
												// that cell. The child starts in Modus 3 so it rises
												// before acting.
												if (MonsterItem.Typ == 45)
													if (FreePeon(MonsterItem.x - dirx[MonsterItem.dir], MonsterItem.y - diry[MonsterItem.dir], false, false))
													{
														MonsterTyp NewMonster;
														NewMonster = new MonsterTyp();
														NewMonster.OldDir = NewMonster.dir = MonsterItem.dir;
														NewMonster.x = MonsterItem.x - dirx[MonsterItem.dir];
														NewMonster.y = MonsterItem.y - diry[MonsterItem.dir];
														NewMonster.dy = NewMonster.dx = 0;
														NewMonster.Typ = 54;
														NewMonster.Modus = 3;
														TMonsterTyp NewT = (TMonsterTyp)(MT[NewMonster.Typ]);
														NewMonster.Live = NewT.Live;
														NewMonster.Aggro = NewT.StartAggro;
														// The rising countdown drops by one every 4 rounds
														// in Modus 3, so it lasts AnimationTippingLength*40
														// rounds.
														NewMonster.CountDown = NewT.AnimationTippingLength * 10;
														if (Inside(NewMonster.x, NewMonster.y))
														{
															bool Neu = false;
															int NewPeon = -1;
															// An entry with Live <= 0 in Modus 2 is overwritten
															// instead of growing the list. This happens only
															// once this monster's RIP is more than 1000 rounds
															// before Round; otherwise the child is appended.
															for (int z = 0; Neu == false && z < Monster.Count; z++)
															{
																MonsterTyp zItem = (MonsterTyp)(Monster[z]);
																if (zItem.Live <= 0 && zItem.Modus == 2)
																	if (MonsterItem.RIP + 1000 < Round)
																	{
																		Neu = true;
																		NewPeon = z;
																		Monster[z] = NewMonster;
																		if (DETAIL > 3)
																			Report("Reborn:" + NewT.Name);
																	}
															}
															if (!Neu)
															{
																NewPeon = Monster.Add(NewMonster);
																if (DETAIL > 3)
																	Report("Spawn:" + NewT.Name);
															}
															// NewPeon is the child's list index, taken from the
															// slot found or from Add's result, so the marker
															// decodes back to the child.
															gameBoard[NewMonster.x, NewMonster.y].Middle = (TileIndex)(60000 + NewPeon);
														}
													}
											}
										}
										else
										{
											// A monster off the board is pulled back into the
											// range 1 to MAX_Lab-2 on both axes and given a new
											// free direction. It is not stamped this tick.
											if (MonsterItem.x < 1)
												MonsterItem.x = 1;
											if (MonsterItem.x > MAX_Lab - 2)
												MonsterItem.x = MAX_Lab - 2;
											if (MonsterItem.y < 1)
												MonsterItem.y = 1;
											if (MonsterItem.y > MAX_Lab - 2)
												MonsterItem.y = MAX_Lab - 2;
											MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, false, TMT.bMarine);
										}
										// OldDir is what the reverse check compares against on the
										// next cell change.
										MonsterItem.OldDir = MonsterItem.dir;
										if (MonsterItem.StealthCtr > 0)
											MonsterItem.StealthCtr -= 1;
										// A ranged monster fires only when no shot is in flight,
										// stealth has run out and FireCtr is 0.
										if (MonsterItem.fmode == 0 && MonsterItem.StealthCtr == 0 && TMT.bRanged && MonsterItem.FireCtr == 0)
										{
											int K = -1;
											int J = -1;
											int Range;
											// The base range is 14, or 24 for types 28 and 33. It
											// loses 2 on the map during odd TagLen periods and 3
											// east of the map. For example, type 28 in an odd
											// period aims 22 cells.
											Range = 14;
											if (MonsterItem.Typ == 28 || MonsterItem.Typ == 33)
												Range = 24;
											if (MonsterItem.x <= MAX_Lab + 2 * Ocean)
											{
												int Month;
												Month = (Round / TagLen) % 2;
												if (Month == 1)
													Range -= 2;
											}
											else
												Range -= 3;
											// GetClosestPeon returns a direction, or a negative
											// value when no target is found. It fills K and J,
											// which are kept as the tribe and peon the shot homes
											// on.
											int TarDir = GetClosestPeon(MonsterItem.x, MonsterItem.y, ref K, ref J, Range, MonsterItem.Typ);

											if (TarDir >= 0)
											{
												MonsterItem.fTribe = K;
												MonsterItem.fPeon = J;
												MonsterItem.CountDown = 0;
												MonsterItem.fmode = 1;
												MonsterItem.fx = MonsterItem.x;
												MonsterItem.fy = MonsterItem.y;
												// The shot offset is cut to a multiple of 4 because
												// the shot moves 4 units per tick and changes cell
												// only when its offset equals exactly ±32. For
												// example, dx -10 becomes -8.
												MonsterItem.fdx = (MonsterItem.dx / 4) * 4;
												MonsterItem.fdy = (MonsterItem.dy / 4) * 4;
												MonsterItem.fdir = MonsterItem.dir = TarDir;
												// FireCtr also holds back walking and melee until it
												// counts down.
												MonsterItem.FireCtr = TMT.MaxReload;
												MonsterItem.Animationctr = 0;
												MonsterItem.flen = 0;
												switch (MonsterItem.Typ)
												{
													case 4: this.PlayFightSound(MonsterItem.x, MonsterItem.y, 55); break;
													case 28:
														if (Round % 8 == 0)
															this.PlayFightSound(MonsterItem.x, MonsterItem.y, 83); break;
													case 33:
														this.PlayFightSound(MonsterItem.x, MonsterItem.y, 13); break;
													default: this.PlayFightSound(MonsterItem.x, MonsterItem.y, 7); break;
												}
											}
										}

										// When RandNext(64) returns 0, a teleporting monster makes
										// up to 98 tries to land.
										if (TMT.bTelePort && RandNext(64) == 0)
										{
											bool OK = false;
											int nx = MonsterItem.x, ny = MonsterItem.y;
											int TesterCtr = 0;
											while (!OK && ++TesterCtr < 99)
											{
												// The offsets add up across tries, so the candidate
												// drifts away from the start in a random walk
												// instead of being redrawn around it.
												nx += RandNext(2, 10) - 5;
												ny += RandNext(2, 10) - 5;
												if (Inside(nx, ny))
												{
													OK = true;
													// A landing cell needs Ground above 0 and an empty
													// Middle. The monster then re-enters Modus 3 and
													// replays its rising animation at the new spot.
													if (gameBoard[nx, ny].Ground <= (TileIndex)0)
														OK = false;
													if (gameBoard[nx, ny].Middle != 0)
														OK = false;
													if (OK)
													{
														gameBoard[MonsterItem.x, MonsterItem.y].Middle = (TileIndex)0;
														MonsterItem.x = nx;
														MonsterItem.y = ny;
														MonsterItem.Modus = 3;
														MonsterItem.CountDown = TMT.AnimationTippingLength * 10;
														gameBoard[MonsterItem.x, MonsterItem.y].Middle = (TileIndex)(60000 + i);
													}
												}
											}
											// Offsets are reset even when no cell was found.
											MonsterItem.dx = 0;
											MonsterItem.dy = 0;

										}
										// Type 4 spawns more often in deeper dungeons: the draw is
										// RandNext(32 - Dungeon) == 0.
										if (MonsterItem.Typ == 4 && RandNext(32 - Dungeon) == 0)
										{
											MonsterTyp NewMonster = new MonsterTyp();
											NewMonster.x = MonsterItem.x;
											NewMonster.y = MonsterItem.y;
											// The type 14 child uses Modus 6, which no case here
											// handles. It is appended without reusing a slot and
											// without a board marker.
											NewMonster.Modus = 6;
											NewMonster.Live = 1;
											NewMonster.Typ = 14;
											NewMonster.dir = GetFreeDir(MonsterItem.x, MonsterItem.y);
											NewMonster.CountDown = 0;
											NewMonster.Aggro = 32;
											Monster.Add(NewMonster);
											this.PlayFightSound(MonsterItem.x, MonsterItem.y, 46);
										}


										if (MonsterItem.StealthCtr > 0)
										{
											// Stealth ends, with sound 12, as soon as any player
											// in Modus 1 to 3 is within 80 units (2.5 cells) of
											// the monster on both axes.
											bool NoVisibility = true;
											for (int p = 0; p < this.PlayerMax; p++)
											{
												PlayerTyp PlayerX = (PlayerTyp)(Player[p]);
												if ((PlayerX.Modus == 1 || PlayerX.Modus == 2 || PlayerX.Modus == 3) && MonsterItem.x * 32 >= PlayerX.x * 32 + PlayerX.dx - 80 && MonsterItem.x * 32 <= PlayerX.x * 32 + PlayerX.dx + 80 && MonsterItem.y * 32 >= PlayerX.y * 32 + PlayerX.dy - 80 && MonsterItem.y * 32 <= PlayerX.y * 32 + PlayerX.dy + 80)
													NoVisibility = false;
											}
											if (!NoVisibility)
											{
												MonsterItem.StealthCtr = 0;
												if (MonsterItem.StealthCtr == 0)
													this.PlayFightSound(MonsterItem.x, MonsterItem.y, 12);
											}
										}
										// This picks the breeding types. For types 0, 48, 1 and
										// 13, RebirthCtr grows only through this condition and
										// must pass 100000, 10000 or 50000 active ticks. The later
										// checks run only when the earlier ones are false, so
										// other types never touch the counter here.
										if (MonsterItem.Typ >= 8 && MonsterItem.Typ < 12 || MonsterItem.Typ >= 17 && MonsterItem.Typ <= 22 || MonsterItem.Typ == 27 || MonsterItem.Typ == 34 || MonsterItem.Typ == 35 || MonsterItem.Typ == 33 || MonsterItem.Typ >= 41 && MonsterItem.Typ <= 44 || MonsterItem.Typ == 0 && (MonsterItem.RebirthCtr += 1) > 100000 || (MonsterItem.Typ == 48 && (MonsterItem.RebirthCtr += 1) > 10000) || ((MonsterItem.Typ == 1 || MonsterItem.Typ == 13) && (MonsterItem.RebirthCtr += 1) > 50000))
										{
											// For breeders FireCtr doubles as the breeding timer,
											// and reaching 0 triggers a breeding attempt.
											if ((MonsterItem.FireCtr -= 1) <= 0)
											{
												bool OldHuman = true;
												// Outside the apocalypse, types 17 to 22, 27, 33 and
												// 41 to 44 breed only if a Middle value of 100000 or
												// more lies within fffDist cells.
												if (!bApokalypse)
													if (MonsterItem.Typ > 1)
														if (MonsterItem.Typ >= 17 && MonsterItem.Typ <= 22 || MonsterItem.Typ == 27 || MonsterItem.Typ == 33 || MonsterItem.Typ >= 41 && MonsterItem.Typ <= 44)
														{
															OldHuman = false;
															// The window spans 41 by 41 cells on the map, or 21
															// by 21 east of it.
															int fffDist = 20;
															if (MonsterItem.x > MAX_Lab)
																fffDist = 10;
															for (int d = -fffDist; d <= fffDist; d++)
																for (int d1 = -fffDist; d1 <= fffDist; d1++)
																	if (Inside(MonsterItem.x + d, MonsterItem.y + d1))
																		if ((int)gameBoard[MonsterItem.x + d, MonsterItem.y + d1].Middle >= 100000)
																			OldHuman = true;
														}
												// A failed check retries after FireCtr 100, through
												// the else branch.
												if (OldHuman)
												{
													// The child count is 1 by default, 1 + RandNext(2)
													// for types 1 and 13, RandNext(4) for type 0
													// (possibly none), and 2, 3 or 4 for types 21, 22
													// and 27. It is capped at 7.
													int AddMonster = 1;
													if (MonsterItem.Typ == 48)
													{
														MonsterItem.RebirthCtr = 0;
														if (DETAIL > 1)
															Report("Chicken");
														this.PlayFightSound(MonsterItem.x, MonsterItem.y, 123);
													}
													else if (MonsterItem.Typ == 1 || MonsterItem.Typ == 13)
													{
														AddMonster = 1 + RandNext(2);
														MonsterItem.RebirthCtr = 0;
														if (DETAIL > 1)
															Report("Lamb :)");
													}
													else if (MonsterItem.Typ == 0)
													{
														AddMonster = RandNext(4);
														MonsterItem.RebirthCtr = 0;
														if (DETAIL > 1)
															Report("Rabbit Birth");
													}
													else
														this.PlayFightSound(MonsterItem.x, MonsterItem.y, 47);
													if (MonsterItem.Typ == 21) AddMonster = 2;
													if (MonsterItem.Typ == 22) AddMonster = 3;
													if (MonsterItem.Typ == 27) AddMonster = 4;
													if (AddMonster > 7) AddMonster = 7;
													// Each child takes the first neighbour, in direction
													// order 0 to 7, whose Middle is empty. If none is
													// free, that child is not created.
													for (int ct = 0; ct < AddMonster; ct++)
													{
														bool OK = false;
														for (int d = 0; d < 8; d++)
															if (!OK && gameBoard[MonsterItem.x + dirx[d], MonsterItem.y + diry[d]].Middle == 0)
															{
																OK = true;
																MonsterTyp NewMonster;
																NewMonster = new MonsterTyp();
																NewMonster.OldDir = NewMonster.dir = d;
																NewMonster.x = MonsterItem.x + dirx[d];
																NewMonster.y = MonsterItem.y + diry[d];
																NewMonster.dy = NewMonster.dx = 0;
																NewMonster.Typ = 6;
																NewMonster.Modus = 0;
																// Types 33 and 41 to 44 produce type 30, then 31
																// after round 200000 and 32 after round 1000000.
																// Other parents map as listed. Type 8 keeps the
																// default type 6.
																if (MonsterItem.Typ == 33 || MonsterItem.Typ >= 41 && MonsterItem.Typ <= 44)
																{
																	NewMonster.Typ = 30;
																	if (Round > 200000)
																		NewMonster.Typ = 31;
																	if (Round > 1000000)
																		NewMonster.Typ = 32;
																}
																else
																	if (MonsterItem.Typ == 0)
																		NewMonster.Typ = 37; //Rabbit
																	else if (MonsterItem.Typ == 48)
																		NewMonster.Typ = 52; //Egg
																	else if (MonsterItem.Typ == 1 || MonsterItem.Typ == 13)
																		NewMonster.Typ = 38; //Lamb
																	else if (MonsterItem.Typ == 34)
																		NewMonster.Typ = 16;
																	else if (MonsterItem.Typ == 35)
																		NewMonster.Typ = 15;
																	else if (MonsterItem.Typ == 27)
																	{
																		NewMonster.Typ = 26;
																		NewMonster.Modus = 3;
																	}
																	else if (MonsterItem.Typ >= 17)
																	{
																		// Types 17 to 22 produce a type from 23 upward, with
																		// a wider choice for higher parents. For example,
																		// type 21 draws RandNext(1 + 4/2) = RandNext(3).
																		NewMonster.Typ = 23 + RandNext(1 + ((int)MonsterItem.Typ - 17) / 2);
																		NewMonster.Modus = 3;
																	}
																	else if (MonsterItem.Typ >= 9)
																		NewMonster.Typ = 12;

																// The child's health, aggression and rising time
																// come from its own type entry, not the parent's.
																TMonsterTyp NewT;
																NewT = (TMonsterTyp)(MT[NewMonster.Typ]);
																NewMonster.Live = NewT.Live;
																NewMonster.Aggro = NewT.StartAggro;
																NewMonster.CountDown = NewT.AnimationTippingLength * 10;
																bool Neu = false;
																int NewPeon = -1;
																// The same slot-reuse rule as the type 45 spawn,
																// checked once for each child.
																for (int z = 0; Neu == false && z < Monster.Count; z++)
																{
																	MonsterTyp zItem = (MonsterTyp)(Monster[z]);
																	if (zItem.Live <= 0 && zItem.Modus == 2)
																		if (MonsterItem.RIP + 1000 < Round)
																		{
																			Neu = true;
																			NewPeon = z;
																			Monster[z] = NewMonster;
																			if (DETAIL > 3)
																				Report("Reborn:" + NewT.Name);
																		}
																}
																if (!Neu)
																{
																	NewPeon = Monster.Add(NewMonster);
																	if (DETAIL > 3)
																		Report("Spawn:" + NewT.Name);
																}
																// The marker uses the child's own bAir flag to
																// choose the layer.
																if (Inside(NewMonster.x, NewMonster.y))
																	if (NewT.bAir)
																		gameBoard[NewMonster.x, NewMonster.y].Foreground = (TileIndex)(60000 + NewPeon);
																	else
																		gameBoard[NewMonster.x, NewMonster.y].Middle = (TileIndex)(60000 + NewPeon);
															}
													}
													// Aggressive breeders of type 17 or higher wait
													// MaxReload before breeding again. Lower ones wait
													// 5000 - CaveBears*50, for example 4500 with 10 cave
													// bears.
													if (TMT.bAgressive)
														if (MonsterItem.Typ >= 17)
															MonsterItem.FireCtr = TMT.MaxReload;
														else
															MonsterItem.FireCtr = 5000 - (CaveBears * 50);
												}
												else
													MonsterItem.FireCtr = 100;
											}
										}
									}
									else
									{
										// A blocked ground monster (MoveMode 4) just picks a new
										// free direction without aggression.
										bool Aggr = TMT.bAgressive;
										Aggr = false;
										MonsterItem.dir = GetFreeDir(MonsterItem.x, MonsterItem.y, Aggr, TMT.bMarine);
									}
								}
								// The melee box covers units 3 to 28 of the cell ahead; a 2 by 2
								// monster covers units 7 to 57. For example, at x 10, dx 0, facing
								// dirx 1, it spans 355 to 380.
								int OMx = MonsterItem.x * 32 + MonsterItem.dx + 3 + dirx[MonsterItem.dir] * 32;
								int UMx = MonsterItem.x * 32 + MonsterItem.dx + 28 + dirx[MonsterItem.dir] * 32;
								int OMy = MonsterItem.y * 32 + MonsterItem.dy + 3 + diry[MonsterItem.dir] * 32;
								int UMy = MonsterItem.y * 32 + MonsterItem.dy + 28 + diry[MonsterItem.dir] * 32;
								if (TMT.h == 2 && TMT.w == 2)
								{
									OMx = MonsterItem.x * 32 + MonsterItem.dx + 7 + dirx[MonsterItem.dir] * 32;
									UMx = MonsterItem.x * 32 + MonsterItem.dx + 57 + dirx[MonsterItem.dir] * 32;
									OMy = MonsterItem.y * 32 + MonsterItem.dy + 7 + diry[MonsterItem.dir] * 32;
									UMy = MonsterItem.y * 32 + MonsterItem.dy + 57 + diry[MonsterItem.dir] * 32;
								}
								// FireCtr counts down on every active tick, so melee strikes at
								// most once per reload.
								if (MonsterItem.FireCtr > 0)
									MonsterItem.FireCtr -= 1;
								bool NoFail = false;
								if (MonsterItem.FireCtr == 0 && TMT.Damage > 0 && Inside(MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]))
								{
									bool FellDown = false;
									// The target cell's Middle value decides what is struck: above
									// 100000 counts as a hit on players and buildings.
									int test = (int)gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Middle;
									if (test > 100000)
										FellDown = true;
									else
									{
										int test2 = (int)gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Foreground;
										// Any Middle value above 50000, including monster and
										// carcass markers, also triggers the player and resource
										// scan below.
										if (test > 50000)
											FellDown = true;
										// If the ground cell holds no monster marker, a flyer's
										// Foreground marker is used instead, so ground attackers
										// can reach flyers.
										if (test < 60000 && test2 >= 60000)
											test = test2;
										if (test >= 60000 && test >= 60000 && test < 70000)
										{
											// Subtracting 60000 recovers the list index stamped by
											// the marker code.
											int MonsterOpp = test - 60000;
											MonsterTyp MonsterOppItem = (MonsterTyp)(Monster[MonsterOpp]);
											TMonsterTyp TMTOpp = (TMonsterTyp)(MT[MonsterOppItem.Typ]);
											// Melee between monsters is limited to these attacker
											// and prey pairs. Any other pair is ignored.
											if (MonsterItem.Typ == 5 &&
												(MonsterOppItem.Typ == 0 || MonsterOppItem.Typ == 1 || MonsterOppItem.Typ == 13 || MonsterOppItem.Typ == 37 || MonsterOppItem.Typ == 38 || MonsterOppItem.Typ == 40 || MonsterOppItem.Typ == 48 || MonsterOppItem.Typ == 51) ||
												MonsterItem.Typ == 45 &&
												(MonsterOppItem.Typ == 37 || MonsterOppItem.Typ == 38 || MonsterOppItem.Typ == 40 || MonsterOppItem.Typ == 51) ||
												(MonsterItem.Typ == 2 || MonsterItem.Typ == 16) && (MonsterOppItem.Typ == 50) ||
												(MonsterItem.Typ == 16) && (MonsterOppItem.Typ == 2 || MonsterOppItem.Typ == 40) ||
												MonsterItem.Typ == 40 && MonsterOppItem.Typ == 52 ||
												(MonsterItem.Typ == 15 && MonsterOppItem.Typ < 8))
											{
												if (DETAIL > 1)
													Report(TMT.Name + "->" + TMTOpp.Name);
												// Surviving prey gains one Aggro point up to 64,
												// resets CountDown and turns one direction step past
												// the attacker's. A hit type 48 becomes type 49.
												MonsterOppItem.Live -= TMT.Damage;
												if (MonsterOppItem.Live > 0)
												{
													if (DETAIL > 3)
														Report(TMT.Name + TMTOpp.Name + " hitted !!!" + MonsterOppItem.Live);
													if (MonsterOppItem.Aggro < 64)
														MonsterOppItem.Aggro = MonsterOppItem.Aggro + 1;
													MonsterOppItem.CountDown = 0;
													MonsterOppItem.dir = (MonsterItem.dir + 1) % 8;
													if (MonsterOppItem.Typ == 48)
													{
														MonsterOppItem.Typ = 49;
														MonsterOppItem.Aggro = 16;
														TMTOpp = (TMonsterTyp)(MT[MonsterOppItem.Typ]);
														this.PlayFightSound(MonsterOppItem.x, MonsterOppItem.y, 123);
													}
												}
												else
												{
													// Only prey still in Modus 0 starts dying. RIP
													// records the round, which the slot-reuse rule
													// compares.
													if (MonsterOppItem.Modus == 0)
													{
														if (DETAIL > 3)
															Report(TMT.Name + TMTOpp.Name + " dead !!!!");
														MonsterOppItem.Live = 0;
														MonsterOppItem.Modus = 1;
														MonsterOppItem.CountDown = 0;
														MonsterOppItem.RIP = Round;
													}
												}
												// The prey is written back at once so its entry
												// holds the damage.
												Monster[MonsterOpp] = MonsterOppItem;
											}
										}
									}
									// Middle values 8250 to 8549 and 2251 to 2700 also count as a
									// hit. Otherwise a Foreground value above 100000 can still
									// trigger one.
									if (test >= 8250 && test < 8550 ||
										test > 2250 && test <= 2700)
										FellDown = true;
									else if (!FellDown)
									{
										test = (int)gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Foreground;
										if (test > 100000)
											FellDown = true;
									}
									// Players are scanned only in Modus 3. Peons come first, then
									// the TC list, then resources, and NoFail stops the peon and
									// TC scans after one hit.
									if (FellDown == true)
									{
										for (int p = 0; p < this.PlayerMax; p++)
										{
											if (!NoFail)
											{
												PlayerTyp PlayerX = (PlayerTyp)(Player[p]);

												if (PlayerX.Modus == 3)
												{
													for (int i2 = 0; i2 < PlayerX.P.Count; i2++)
														if (!NoFail)
														{
															Peon PeonItem = (Peon)(PlayerX.P[i2]);
															int PeonOMx = PeonItem.X * 32 + PeonItem.X32 + 3;
															int PeonUMx = PeonItem.X * 32 + PeonItem.X32 + 28;
															int PeonOMy = PeonItem.Y * 32 + PeonItem.Y32 + 3;
															int PeonUMy = PeonItem.Y * 32 + PeonItem.Y32 + 28;
															// A peon is hit when its 3 to 28 unit box overlaps
															// the monster's box, it is alive, and its Status is
															// not 18.
															if (OMx < PeonUMx && UMx > PeonOMx && OMy < PeonUMy && UMy > PeonOMy && PeonItem.Live > 0 && PeonItem.Status != 18)
															{
																PeonTyp PT = (PeonTyp)(this.PT[PeonItem.Typ]);
																// A struck worker switches to fighting this monster.
																// Non-marine workers become type 4 and take Status
																// 13. A non-worker of a bKI player takes Status 12.
																// EnemyTribe -1 marks the enemy as monster index i.
																if (PT.bWorker)
																{
																	if (!PT.bMarine)
																		PeonItem.Typ = 4;
																	PeonItem.Status = 13;
																	PeonItem.EnemyPeon = i;
																	PeonItem.EnemyTribe = -1;
																	PlayerX.P[i2] = PeonItem;
																	Player[p] = PlayerX;
																}
																else if (PlayerX.bKI)
																{
																	PeonItem.Status = 12;
																	PeonItem.EnemyPeon = i;
																	PeonItem.EnemyTribe = -1;
																	PlayerX.P[i2] = PeonItem;
																	Player[p] = PlayerX;
																}
																// When HitPlayer returns true the monster heals one
																// point, up to its maximum.
																if (HitPlayer(p, i2, TMT.Damage))
																	if (MonsterItem.Live < TMT.Live)
																		MonsterItem.Live += 1;
																NoFail = true;
																MonsterItem.FireCtr = TMT.MaxReload;
																MonsterItem.Animationctr = 0;
																this.PlayFightSound(MonsterItem.x, MonsterItem.y, TMT.FightSound);
															}
														}
													// With no peon hit, the first living TC whose box
													// overlaps is damaged instead.
													if (!NoFail)
													{
														for (int i2 = 0; i2 < PlayerX.T.Count; i2++)
															if (!NoFail)
															{
																TC TCitem = (TC)(PlayerX.T[i2]);
																int TC_MX = TCitem.X * 32 + 3;
																int TC_OX = TCitem.X * 32 + 28;
																int TC_MY = TCitem.Y * 32 + 3;
																int TC_OY = TCitem.Y * 32 + 28;
																if (OMx < TC_OX && UMx > TC_MX && OMy < TC_OY && UMy > TC_MY && TCitem.Live > 0)
																{
																	HitTC(p, i2, TMT.Damage);
																	NoFail = true;
																	MonsterItem.FireCtr = TMT.MaxReload;
																	MonsterItem.Animationctr = 0;
																	this.PlayFightSound(MonsterItem.x, MonsterItem.y, TMT.FightSound);
																}
															}
													}
													// Resources with a negative Typ and positive Value
													// can also be struck, and this loop does not stop at
													// the first one.
													if (!NoFail)
													{
														for (int i2 = 0; i2 < RES.Count; i2++)
														{
															Resource RESx = (Resource)RES[i2];
															if (RESx.Typ < 0 && RESx.Value > 0)
															{
																int RES_MX = RESx.X * 32 + 3;
																int RES_OX = RESx.X * 32 + 28;
																int RES_MY = RESx.Y * 32 + 3;
																int RES_OY = RESx.Y * 32 + 28;
																if (OMx < RES_OX && UMx > RES_MX && OMy < RES_OY && UMy > RES_MY)
																{
																	NoFail = true;
																	MonsterItem.FireCtr = TMT.MaxReload;
																	MonsterItem.Animationctr = 0;
																	// The negative Typ maps to the TCT index -Typ-1, for
																	// example -3 to entry 2.
																	TCTyp TCx = (TCTyp)(TCT[-(RESx.Typ) - 1]);
																	// Damage builds up in Value, ten per point. For
																	// example, Damage 3 at Value 50 with a limit of 100
																	// raises it to 80. The next hit would reach 110, so
																	// Value is zeroed and the tile is cleared, or set to
																	// 3031 for holy entries.
																	if (RESx.Value + TMT.Damage * 10 < TCx.ProductionTime * ProductionTimeMultiplicator)
																		RESx.Value = RESx.Value + TMT.Damage * 10;
																	else
																	{
																		RESx.Value = 0;
																		if (TCx.bHoly)
																			gameBoard[RESx.X, RESx.Y].Middle = (TileIndex)(3031);
																		else
																			gameBoard[RESx.X, RESx.Y].Middle = (TileIndex)0;
																		this.PlayFightSound(MonsterItem.x, MonsterItem.y, TMT.FightSound);
																	}
																	RES[i2] = RESx;
																}
															}
														}
													}
												}
											}
										}
									}
									// A successful strike adds a type-specific sound on top of
									// FightSound.
									if (NoFail)
										switch (MonsterItem.Typ)
										{
											case 6:
											case 7:
											case 12:
												this.PlayFightSound(MonsterItem.x, MonsterItem.y, 81);
												break;
											case 15:
											case 28:
												if (Round % 1000 < 400)
													this.PlayFightSound(MonsterItem.x, MonsterItem.y, 83);
												break;
										}
								}
								// Frames are base + 15*((dir + 1) % 8) + frame, one row of 15 per
								// direction. The counter resets to 0 on each attack so fight
								// frames start fresh.
								MonsterItem.Animationctr += 1;
								{
									switch (MonsterItem.Typ)
									{
										// Type 0 example: walking at dir 2 with Animationctr 13
										// shows frame 601 + 45 + 5 = 651. It shows the row's idle
										// frame while resting.
										case 0:
										case 53:
											if (MonsterItem.CountDown > 20)
												MonsterItem.Animat = 600 + 15 * ((MonsterItem.dir + 1) % 8);
											else
												MonsterItem.Animat = 601 + 15 * ((MonsterItem.dir + 1) % 8) + MonsterItem.Animationctr % 8;
											break;
										case 1:
											if (MonsterItem.CountDown > 50)
												MonsterItem.Animat = 1800 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.Animationctr / 2) % 9;
											else
												MonsterItem.Animat = 720 + 15 * ((MonsterItem.dir + 1) % 8) + MonsterItem.Animationctr % 8;
											break;
										// Type 2 sitting (CountDown 1 to 249) turns randomly every
										// 8 rounds: RandNext(3) results 1 and 2 turn right or
										// left, others keep the heading. The call sound depends on
										// the TagLen period.
										case 2:
											if (MonsterItem.CountDown > 0 && MonsterItem.CountDown < 250)
											{
												if (Round % 8 == 0)
												{
													int Mirko = RandNext(3);
													switch (Mirko)
													{
														case 1:
															MonsterItem.dir = (MonsterItem.dir + 1) % 8;
															break;
														case 2:
															MonsterItem.dir = (MonsterItem.dir + 7) % 8;
															break;
													}
													if (Round % 32 == 0)
													{
														int month = (int)((Round / TagLen) % 2);
														if (month == 0)
															this.PlayFightSound(MonsterItem.x, MonsterItem.y, 37);
														else
															this.PlayFightSound(MonsterItem.x, MonsterItem.y, 117 + ((int)(Round / 32)) % 2);
													}
												}
												MonsterItem.Animat = 5550 + MonsterItem.dir;
												// If its own cell's Middle is empty, sitting ends at
												// once: CountDown jumps to 250 and walking resumes.
												if (gameBoard[MonsterItem.x, MonsterItem.y].Middle == 0)
												{
													MonsterItem.CountDown = 250;
													this.PlayFightSound(MonsterItem.x, MonsterItem.y, 37);
												}
											}
											else
											{
												// Type 2 walking cycles 15 frames. When the cell
												// ahead has a Middle object or a Ground value 50000
												// to 59999 and CountDown is 0, it tries to hop onto
												// that cell.
												MonsterItem.Animat = 5400 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.Animationctr / 1) % 15;
												if (Inside(MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]))
													if ((gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Middle != 0 || ((int)gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Ground >= 50000 && (int)gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Ground <= 59999)) && MonsterItem.CountDown == 0)
													{
														// Any living type 22 TC within 12 cells blocks the
														// hop and the grain loss.
														bool Scar = false;
														for (int c = 0; c < this.Player.Count; c++)
														{
															PlayerTyp P;
															P = (PlayerTyp)(this.Player[c]);
															for (int t = 0; t < P.T.Count; t++)
															{
																TC T = (TC)(P.T[t]);
																if (T.Live > 0)
																	if (T.Typ == 22)
																		if (InRange(T.X, T.Y, MonsterItem.x, MonsterItem.y, 12))
																			Scar = true;
															}
														}
														if (Scar == false)
														{
															for (int r = 0; r < this.RES.Count; r++)
															{
																Resource RESx = (Resource)(this.RES[r]);
																if (RESx.Value > 0 && RESx.Typ >= 11 && RESx.Typ <= 12 && RESx.X == MonsterItem.x + dirx[MonsterItem.dir] && RESx.Y == MonsterItem.y + diry[MonsterItem.dir])
																{
																	// Resources of Typ 11 or 12 on the landing cell lose
																	// half their Value.
																	RESx.Value = RESx.Value / 2;
																	RES[r] = RESx;
																	Report("Grain eaten by craw!");
																}
															}
															// The hop moves the Foreground marker and sets
															// CountDown 1, which starts the sitting window
															// counted in the walk step.
															gameBoard[MonsterItem.x, MonsterItem.y].Foreground = 0;
															MonsterItem.x = MonsterItem.x + dirx[MonsterItem.dir];
															MonsterItem.y = MonsterItem.y + diry[MonsterItem.dir];
															MonsterItem.dx = 0;
															MonsterItem.dy = 0;
															MonsterItem.CountDown = 1;
															gameBoard[MonsterItem.x, MonsterItem.y].Foreground = (TileIndex)(60000 + i);
														}
														else
														{
															Report("Scared Crow!");
														}

													}
											}
											break;
										case 13:
											if (MonsterItem.CountDown > 75)
												MonsterItem.Animat = 8550 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.Animationctr / 2) % 9;
											else
												MonsterItem.Animat = 8677 + 15 * ((MonsterItem.dir + 1) % 8) + MonsterItem.Animationctr % 8;
											break;
										// Type 16 flickers through 10 frames three times faster
										// while FireCtr runs. Otherwise it animates for 20 of
										// every 30 ticks and holds frame 10 for the rest.
										case 16:
											if (MonsterItem.FireCtr > 0)
												MonsterItem.Animat = 17640 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.Animationctr * 3) % 10;
											else
												if (MonsterItem.Animationctr % 30 > 10)
													MonsterItem.Animat = 17640 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.Animationctr / 1) % 10;
												else
													MonsterItem.Animat = 17640 + 15 * ((MonsterItem.dir + 1) % 8) + 10;
											break;
										// Type 37 turns randomly every 12 rounds and becomes type
										// 0 with Live 2 after 200 active ticks.
										case 37:
											if (Round % 12 == 0)
											{
												int Mirko = RandNext(3);
												switch (Mirko)
												{
													case 1:
														MonsterItem.dir = (MonsterItem.dir + 1) % 8;
														break;
													case 2:
														MonsterItem.dir = (MonsterItem.dir + 7) % 8;
														break;
												}
											}
											MonsterItem.Animat = TMT.AnimationIdle + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr / 2 % TMT.AnimationIdleLength);
											if ((MonsterItem.RebirthCtr += 1) > 200)
											{
												MonsterItem.Typ = 0;
												MonsterItem.Live = 2;
											}
											break;
										case 38:
											if (MonsterItem.CountDown > 50)
												MonsterItem.Animat = TMT.AnimationIdle + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr / 2 % TMT.AnimationIdleLength);
											else
												MonsterItem.Animat = TMT.AnimationWalk + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr % TMT.AnimationWalkLength);
											// Type 38 becomes type 13 with Live 3 after 2000
											// active ticks when Round is divisible by 4, and type
											// 1 otherwise.
											if ((MonsterItem.RebirthCtr += 1) > 2000)
											{
												MonsterItem.RebirthCtr = 0;
												if (Round % 4 == 0)
													MonsterItem.Typ = 13;
												else
													MonsterItem.Typ = 1;
												MonsterItem.Live = 3;
											}
											break;
										case 48:
											if (MonsterItem.CountDown > 50)
												MonsterItem.Animat = TMT.AnimationIdle + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.Animationctr / 2) % TMT.AnimationIdleLength;
											else
											{
												MonsterItem.Animat = TMT.AnimationWalk + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr % TMT.AnimationWalkLength);
												// A walking type 48 becomes type 49 on rounds where
												// (Round + 4i) mod 200 is 0, and TMT switches with
												// it.
												if ((Round + i * 4) % 200 == 0)
												{
													MonsterItem.CountDown = 1;
													MonsterItem.Typ = 49;
													MonsterItem.Aggro = 16;
													TMT = (TMonsterTyp)(MT[MonsterItem.Typ]);
												}
											}
											break;
										// Type 52 shows a single frame and becomes type 48 with
										// Live 2 after 100 active ticks.
										case 52:
											MonsterItem.Animat = TMT.AnimationIdle;
											if ((MonsterItem.RebirthCtr += 1) > 100)
											{
												MonsterItem.RebirthCtr = 0;
												MonsterItem.Typ = 48;
												MonsterItem.Live = 2;
												if (DETAIL > 1)
													Report("Egg");
											}
											break;
										case 54:
											if (MonsterItem.CountDown > 0)
												MonsterItem.Animat = TMT.AnimationIdle + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr / 2 % TMT.AnimationIdleLength);
											else
												MonsterItem.Animat = TMT.AnimationWalk + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr % TMT.AnimationWalkLength);
											// Type 54 lives only 60 active ticks and then enters
											// dying.
											if ((MonsterItem.RebirthCtr += 1) > 60)
											{
												MonsterItem.RebirthCtr = 0;
												MonsterItem.Live = 0;
												MonsterItem.Modus = 1;
											}
											break;
										// For other types, fight frames run until Animationctr
										// reaches AnimationFightLength after an attack, then idle
										// frames take over. Marine types hold the first fight
										// frame.
										default:
											if (TMT.bNoDir)
												MonsterItem.Animat = TMT.AnimationFight + Round % 8;
											else
											{
												if (MonsterItem.FireCtr > 0)
												{
													if (MonsterItem.Animationctr < TMT.AnimationFightLength)
													{
														if (TMT.bMarine)
															MonsterItem.Animat = TMT.AnimationFight + TMT.h * 15 * ((MonsterItem.dir + 1) % 8);
														else
															MonsterItem.Animat = TMT.AnimationFight + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr % TMT.AnimationFightLength);
													}
													else
														MonsterItem.Animat = TMT.AnimationIdle + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr / 2 % TMT.AnimationIdleLength);
												}
												else if (MonsterItem.CountDown > 0)
													MonsterItem.Animat = TMT.AnimationIdle + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr / 2 % TMT.AnimationIdleLength);
												else
													MonsterItem.Animat = TMT.AnimationWalk + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * (MonsterItem.Animationctr % TMT.AnimationWalkLength);
											}
											// On active ticks in one 100-round block out of every
											// 2000, staggered by index, CountDown is set to 1. For
											// aggressive types this starts the idle cycle.
											if ((Round / 100 + i) % 20 == 0)
												MonsterItem.CountDown = 1;
											break;
									}
								}

							}
							else
							{
								// Inactive rounds restamp the marker, so a cell cleared by other
								// code is claimed again.
								if (MonsterItem.Live > 0 && Inside(MonsterItem.x, MonsterItem.y))
									if (TMT.bAir)
										gameBoard[MonsterItem.x, MonsterItem.y].Foreground = (TileIndex)(60000 + i);
									else
										gameBoard[MonsterItem.x, MonsterItem.y].Middle = (TileIndex)(60000 + i);
							}
							// Fires
							if (MonsterItem.fmode > 0)
							{
								// A shot whose origin cell holds Middle tile 571 is stopped: flen
								// 3168 ends it below and clears its cell.
								if (gameBoard[MonsterItem.fx, MonsterItem.fy].Middle == (TileIndex)571)
									MonsterItem.flen = 3168;
								// flen counts the shot's moves. Values of 120 or more, including
								// the 3168 set on a hit, end it: at most 119 moves of 4 units,
								// about 15 cells.
								if ((MonsterItem.flen += 1) < 120)
								{
									int dTargetX = 0, dTargetY = 0;
									// The shot homes on the stored peon's current cell. With no
									// tribe it aims at (0, 0).
									if (MonsterItem.fTribe >= 0)
									{
										PlayerTyp FPlayer = (PlayerTyp)(Player[MonsterItem.fTribe]);
										Peon FPeon = (Peon)(FPlayer.P[MonsterItem.fPeon]);
										dTargetX = FPeon.X;
										dTargetY = FPeon.Y;
									}
									// A negative GetDir result ends the shot through the else
									// branch.
									int FireDir = GetDir(MonsterItem.fx, MonsterItem.fy, dTargetX, dTargetY);

									if (FireDir >= 0)
									{
										MonsterItem.fdir = FireDir;
										// A flyer's shot still on the monster's own cell would
										// overwrite its Foreground marker, so that cell is left
										// alone.
										if (!TMT.bAir || MonsterItem.fx != MonsterItem.x || MonsterItem.fy != MonsterItem.y)
											gameBoard[MonsterItem.fx, MonsterItem.fy].Foreground = 0;
										MonsterItem.fdx += dirx[MonsterItem.fdir] * 4;
										MonsterItem.fdy += diry[MonsterItem.fdir] * 4;
										// Eight moves of 4 units carry the shot into the next
										// cell, since the offset starts aligned to a multiple of
										// 4.
										if (MonsterItem.fdx == 32)
										{
											MonsterItem.fdx = 0;
											MonsterItem.fx = MonsterItem.fx + 1;
										}
										if (MonsterItem.fdx == -32)
										{
											MonsterItem.fdx = 0;
											MonsterItem.fx = MonsterItem.fx - 1;
										}
										if (MonsterItem.fdy == 32)
										{
											MonsterItem.fdy = 0;
											MonsterItem.fy = MonsterItem.fy + 1;
										}
										if (MonsterItem.fdy == -32)
										{
											MonsterItem.fdy = 0;
											MonsterItem.fy = MonsterItem.fy - 1;
										}
										ShotTyp ST = (ShotTyp)(this.ST[TMT.ShotTyp]);
										if (!TMT.bAir || MonsterItem.fx != MonsterItem.x || MonsterItem.fy != MonsterItem.y)
										{
											// Single-frame shots use one tile per direction.
											// Others step through AnimationLength frames every 2
											// rounds within a 15-tile row.
											if (ST.AnimationLength == 1)
												gameBoard[MonsterItem.fx, MonsterItem.fy].Foreground = (TileIndex)(ST.Animation + (MonsterItem.fdir + 1) % 8 + 1);
											else
												gameBoard[MonsterItem.fx, MonsterItem.fy].Foreground = (TileIndex)(ST.Animation + ((MonsterItem.fdir + 1) % 8) * 15 + ((int)(Round / 2) % (int)ST.AnimationLength) + 1);
										}
										int FMX = 0, FOX = 0;
										int FMY = 0, FOY = 0;
										FOX = FMX = MonsterItem.fx * 32 + MonsterItem.fdx;
										FOY = FMY = MonsterItem.fy * 32 + MonsterItem.fdy;
										// For fdir 0 to 3 the hit box is a thin strip inside the
										// cell, for example 15 to 17 by 4 to 15 for fdir 0. Other
										// directions test the single point at the offset.
										switch (MonsterItem.fdir)
										{
											case 0: FOX += 15; FMX += 17; FOY += 4; FMY += 15; break;
											case 1: FOX += 16; FMX += 27; FOY += 12; FMY += 15; break;
											case 2: FOX += 15; FMX += 17; FOY += 17; FMY += 27; break;
											case 3: FOX += 4; FMX += 21; FOY += 12; FMY += 15; break;
										}
										for (int p = 0; p < this.PlayerMax; p++)
										{
											PlayerTyp PlayerX = (PlayerTyp)(Player[p]);
											if (PlayerX.Modus == 3)
											{
												bool NoFail = false;
												for (int k2 = 0; k2 < PlayerX.P.Count; k2++)
													if (!NoFail)
													{
														Peon PeonItem = (Peon)(PlayerX.P[k2]);
														int PeonOMx = PeonItem.X * 32 + PeonItem.X32 + 3;
														int PeonUMx = PeonItem.X * 32 + PeonItem.X32 + 28;
														int PeonOMy = PeonItem.Y * 32 + PeonItem.Y32 + 3;
														int PeonUMy = PeonItem.Y * 32 + PeonItem.Y32 + 28;
														// Same overlap test as melee against each peon of a
														// Modus 3 player, with at most one hit per player.
														if (FOX < PeonUMx && FMX > PeonOMx && FOY < PeonUMy && FMY > PeonOMy && PeonItem.Live > 0 && PeonItem.Status != 18)
														{
															PeonTyp PT = (PeonTyp)(this.PT[PeonItem.Typ]);
															if (PT.bWorker)
															{
																if (!PT.bMarine)
																	PeonItem.Typ = 4;
																PeonItem.Status = 12;
																PeonItem.EnemyPeon = i;
																PeonItem.EnemyTribe = -1;
																PlayerX.P[k2] = PeonItem;
																Player[p] = PlayerX;
															}
															else if (PlayerX.bKI)
															{
																PeonItem.Status = 12;
																PeonItem.EnemyPeon = i;
																PeonItem.EnemyTribe = -1;
																PlayerX.P[k2] = PeonItem;
																Player[p] = PlayerX;
															}
															HitPlayer(p, k2, TMT.Damage);
															NoFail = true;
															MonsterItem.FireCtr = TMT.MaxReload;
															MonsterItem.Animationctr = 0;
															// Setting flen to 3168 makes the next move end the
															// shot and clear its tile.
															MonsterItem.flen = 3168;
														}
													}
											}
										}
									}
									else
									{
										MonsterItem.fmode = 0;
										if (!TMT.bAir || MonsterItem.fx != MonsterItem.x || MonsterItem.fy != MonsterItem.y)
											gameBoard[MonsterItem.fx, MonsterItem.fy].Foreground = 0;
									}
								}
								else
								{
									MonsterItem.fmode = 0;
									if (!TMT.bAir || MonsterItem.fx != MonsterItem.x || MonsterItem.fy != MonsterItem.y)
										gameBoard[MonsterItem.fx, MonsterItem.fy].Foreground = 0;
								}
							}
						}
						break;
					// Dying advances on every call, not only active rounds, and reaching Modus 2
					// frees the slot for reuse.
					case 1: // Monster Dying
						MonsterItem.CountDown += 1;
						{
							switch (MonsterItem.Typ)
							{
								// Type 0 dies over 160 rounds, changing frame every 20.
								case 0:
									if (MonsterItem.CountDown >= 160)
										MonsterItem.Modus = 2;
									else
										MonsterItem.Animat = 3601 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.CountDown / 20) % 9;
									break;
								case 1:
									if (MonsterItem.CountDown >= 120)
									{
										this.PlayFightSound(MonsterItem.x, MonsterItem.y, 102);
										MonsterItem.Modus = 2;
									}
									else
										MonsterItem.Animat = 3721 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.CountDown / 20) % 7;
									break;
								// Type 2 keeps its Foreground marker while falling and clears it
								// at the end.
								case 2:
									if (MonsterItem.CountDown >= 150)
									{
										this.PlayFightSound(MonsterItem.x, MonsterItem.y, 102);
										MonsterItem.Modus = 2;
										MonsterItem.Animat = 5535 + ((MonsterItem.dir + 1) % 8) + 1;
										gameBoard[MonsterItem.x, MonsterItem.y].Foreground = 0;
									}
									else
									{
										MonsterItem.Animat = 5520 + (MonsterItem.CountDown / 10) % 15;
										gameBoard[MonsterItem.x, MonsterItem.y].Foreground = (TileIndex)(60000 + i);
									}
									break;
								case 13:
									if (MonsterItem.CountDown >= 120)
									{
										this.PlayFightSound(MonsterItem.x, MonsterItem.y, 102);
										MonsterItem.Modus = 2;
									}
									else
										MonsterItem.Animat = 8670 + 15 * ((MonsterItem.dir + 1) % 8) + (MonsterItem.CountDown / 20) % 7;
									break;
								case 16:
									if (MonsterItem.CountDown >= 150)
									{
										MonsterItem.Modus = 2;
										MonsterItem.Animat = 17640 + ((MonsterItem.dir + 1) % 8) * 15 + 11;
										this.PlayFightSound(MonsterItem.x, MonsterItem.y, 102);
									}
									else
									{
										MonsterItem.Animat = 7185 + (MonsterItem.CountDown / 10) % 11;
										gameBoard[MonsterItem.x, MonsterItem.y].Foreground = (TileIndex)(60000 + i);
									}
									break;
								// Type 54 dies in AnimationTippingLength*9 rounds and leaves an
								// empty cell with no carcass.
								case 54:
									if (MonsterItem.CountDown >= TMT.AnimationTippingLength * 9)
									{
										MonsterItem.Modus = 2;
										gameBoard[MonsterItem.x, MonsterItem.y].Middle = (TileIndex)0;
										MonsterItem.Animat = 0;
									}
									else
										MonsterItem.Animat = TMT.AnimationTipping + TMT.w * ((MonsterItem.CountDown / 10) % TMT.AnimationTippingLength) * 15;
									break;
								// Other types die over AnimationTippingLength*20 rounds. Type 53
								// also drops loot type 39 through AddLoot when it finishes.
								default:
									if (MonsterItem.CountDown >= TMT.AnimationTippingLength * 20)
									{
										if (MonsterItem.Typ == 26)
											this.PlayFightSound(MonsterItem.x, MonsterItem.y, 103);
										else
											this.PlayFightSound(MonsterItem.x, MonsterItem.y, 102);
										MonsterItem.Modus = 2;
										if (MonsterItem.Typ == 53)
										{
											LootTyp LT = (LootTyp)(this.LT[39]);
											LootItem LI = new LootItem();
											LI.Typ = 39;
											LI.Animat = LT.Animation;
											LI.x = MonsterItem.x;
											LI.y = MonsterItem.y;
											LI.dir = MonsterItem.dir;
											LI.Modus = 0;
											LI.Ctr = 0;
											this.AddLoot(LI);
										}
									}
									else
									{
										if (TMT.bImmobile == false)
										{
											if (TMT.bSimpleTipping)
												MonsterItem.Animat = TMT.AnimationTipping + TMT.h * 15 * (((MonsterItem.dir + 1) / 2) % 4) + TMT.w * ((MonsterItem.CountDown / 20) % TMT.AnimationTippingLength);
											else
												MonsterItem.Animat = TMT.AnimationTipping + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * ((MonsterItem.CountDown / 20) % TMT.AnimationTippingLength);
										}
									}
									break;
							}
							// This runs only on the call that sets Modus 2; afterwards the entry
							// falls to the default case. Immobile monsters and type 54 leave no
							// carcass.
							if (MonsterItem.Modus==2 && !TMT.bImmobile && MonsterItem.Typ != 54) // Monster Dead
							{

								bool OK = true;
								// A flyer's carcass needs an empty Middle under it. Otherwise
								// nothing is left, and non-aggressive flyers play sound 120.
								if (TMT.bAir)
								{
									gameBoard[MonsterItem.x, MonsterItem.y].Foreground = 0;
									if (gameBoard[MonsterItem.x, MonsterItem.y].Middle != 0) OK = false;
								}
								if (OK)
								{
									Resource RESx = new Resource();
									RESx.X = MonsterItem.x;
									RESx.Y = MonsterItem.y;
									if (MonsterItem.Typ < MT.Count)
									{
										// A carcass Value above 1 is scaled, for example 5 with
										// RessourceMultiplier 3 gives 15; smaller values give 1.
										if (TMT.Value > 1)
											RESx.Value = TMT.Value * RessourceMultiplier;
										else
											RESx.Value = 1;
									}
									else
										RESx.Value = 1;
									RESx.Animation = MonsterItem.Animat;
									RESx.Typ = 7; // foods
									RESx.Ctr = 0;
									if (DETAIL > 2)
										Report("Animal resource added");
									// The carcass uses the last death frame as its picture and is
									// found through the cell value 50000 + r.
									int r = AddRes(RESx);
									gameBoard[MonsterItem.x, MonsterItem.y].Middle = (TileIndex)(50000 + r);
								}
								else
								{
									Report("No room for flying monster  on ground");
									if (!TMT.bAgressive)
										PlayFightSound(MonsterItem.x, MonsterItem.y, 120);
								}

							}
						}
						break;
					case 3: // New Monster
						{
							// Rising steps only every fourth round. The countdown runs the tipping
							// frames backward, for example length 6 from 60 shows frames 0, 5, 4
							// and onward, and Modus 0 starts at 0.
							if (Round % 4 == 0)
							{
								if (MonsterItem.CountDown <= 0)
									MonsterItem.Modus = 0;
								else
								{
									MonsterItem.CountDown -= 1;
									// A type with no tipping frames only reports while rising.
									if (TMT.AnimationTippingLength > 0)
									{
										if (MonsterItem.Typ == 54)
										{
											MonsterItem.Animat = TMT.AnimationTipping + TMT.w * ((MonsterItem.CountDown / 10) % TMT.AnimationTippingLength) * 15;
										}
										else
											MonsterItem.Animat = TMT.AnimationTipping + TMT.h * 15 * ((MonsterItem.dir + 1) % 8) + TMT.w * ((MonsterItem.CountDown / 10) % TMT.AnimationTippingLength);
									}
									else if (DETAIL > 1)
										Report(TMT.Name + " rising !");
								}
							}
						}
						break;
					case 11:
						MonsterItem.CountDown = MonsterItem.CountDown + 1;
						if (MonsterItem.CountDown < 100)
						{
							// For 99 ticks the neighbour's tile steps through 8011 to 8020, one
							// tile per 10 ticks.
							gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Middle = (TileIndex)(8011 + MonsterItem.CountDown / 10);
						}
						else
						{
							gameBoard[MonsterItem.x + dirx[MonsterItem.dir], MonsterItem.y + diry[MonsterItem.dir]].Middle = (TileIndex)0;
							// From tick 100 on, each call costs 10 Live, for example 25 to 15, 5,
							// then -5, which starts dying.
							MonsterItem.Live -= 10;
							if (MonsterItem.Live < 0)
							{
								MonsterItem.CountDown = 0;
								MonsterItem.Modus = 1;
								MonsterItem.Live = 0;

							}

						}

						break;
					default:
						break;
				}
				// Written back last, so every change made during this iteration is kept.
				Monster[i] = MonsterItem;
			}
		}
	}
}
