/*
 * Advances every shot in flight by one tick and resolves what it hits, for each peon of each
 * player. A peon's shot state is held in its own fields: fmode, the tile fx/fy, the sub-tile
 * offset fx32/fy32, the step counter flen and the target EnemyTribe/EnemyPeon. EnemyTribe -2 means
 * a resource, -1 a monster, and 0 or more a player's peon or, with a negative EnemyPeon, a
 * building. Peon and player records are read into locals, changed, and stored back into Player.
 * They are also stored before each HitPlayer call and re-read after it, so the call and the loop
 * see the same data.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Runs one tick of shot handling. A peon with fmode 0 has no shot and is skipped, and flen
		/// counts ticks since the shot started.
		/// </summary>
		public void WorkShots()
		{

			// Any exception stops the whole tick, so the remaining players and peons are not
			// processed and unstored local changes are lost.
			try
			{
				int pl;
				PlayerTyp p;
				int i;
				Peon w;
				PeonTyp wt;
				ShotTyp sh;
				int r;
				int t;
				TCTyp tt;

				for (pl=0;pl<PlayerMax;pl++)
				{
					p=(PlayerTyp)Player[pl];
					for (i=0;i<p.P.Count;i++)
					{
						w=(Peon)p.P[i];
						wt=(PeonTyp)PT[w.Typ];
						sh=(ShotTyp)ST[wt.ShotTyp];
					
						// fmode 1 is a normal shot; fmode 2 is the area phase that shot types 31
						// and 18 enter when their first phase ends.
						if (w.fmode>0)
						{
							// Effective range in tiles: base range, plus range research for
							// archery types, plus bow inventory once the range exceeds 1. For
							// example, Range 4, research 2 and bow 1 give 7, so the shot lives
							// while flen is 224 or less.
							r=wt.Range;
							if (wt.bArchery)
							{
								r=r+p.iRangeResearched;
							}
							if (r>1)
							{
								r=r+w.InventoryBow;
							}
						
							// Setting flen above r*32 is how a hit ends the shot: the next tick
							// takes the else branch below.
							if (w.flen<=r*32)
							{
								// The tile the shot leaves is cleared before it moves. An air
								// unit's shot still on its own tile is left alone so the unit's
								// sprite is not erased.
								if ((!wt.bAir) || (w.fx!=w.X) || (w.fy!=w.Y))
								{
									gameBoard[w.fx,w.fy].Foreground=TileIndex.Empty;
								}
							
	
								// Resource target: the shot moves at the shot type's Speed and
								// damages the resource's Value.
								if (w.EnemyTribe==-2)
								{
									Resource res = (Resource) this.RES[w.EnemyPeon];
									t=GetDir(w.fx, w.fy, res.X, res.Y);
									w.fx32=w.fx32+dirx[t]*sh.Speed;
									w.fy32=w.fy32+diry[t]*sh.Speed;
							
									// Once the sub-tile offset reaches 32 on either axis, the shot
									// moves one whole tile and the offset restarts at 0. At Speed
									// 2 this takes 16 ticks per tile.
									if (Math.Abs(w.fx32)==32 || Math.Abs(w.fy32)==32)
									{
										w.fx=w.fx+dirx[t];
										w.fy=w.fy+diry[t];
										w.fx32=0;
										w.fy32=0;
									}

									// A shot whose tile has middle index 571 is stopped there.
									if (gameBoard[w.fx,w.fy].Middle==(TileIndex)571) {
										w.flen=3168;
									}

									w.fdir=t;
									// A hit only counts on a resource with a negative Typ, which
									// selects its entry in TCT.
									if (w.fx==res.X && w.fy==res.Y && res.Value>0 && res.Typ<0)
									{
										// Typ -1 maps to TCT[0], -2 to TCT[1], and so on.
										tt=(TCTyp)TCT[-res.Typ-1];
										w.flen=3168;
										// Each hit adds Damage*10 to Value until the limit
										// ProductionTime*ProductionTimeMultiplicator would be
										// reached. Then Value drops to 0 and the middle tile is
										// replaced.
										if (res.Value+wt.Damage*10<tt.ProductionTime*ProductionTimeMultiplicator)
										{
											res.Value=res.Value+wt.Damage*10;
										}
										else
										{
											res.Value=0;
											if (tt.bHoly)
											{
												gameBoard[res.X,res.Y].Middle=(TileIndex)3031;
											}
											else
											{
												gameBoard[res.X,res.Y].Middle=TileIndex.Empty;
											}
										}
										this.RES[w.EnemyPeon]=res;
										// Peon type 98 calls HitIt with 50 on a 14 by 14 block
										// from X-7 to X+6 and Y-7 to Y+6, then sets its own Live
										// to 0.
										if (w.Typ==98)
										{
											for (int xx=w.X-7; xx<w.X+7; xx++)
											{
												for (int yy=w.Y-7; yy<w.Y+7; yy++)
												{
													HitIt(xx,yy,50);
												}
											}
											w.Live=0;
										}
									}
								}
								// Monster target, either by area effect or by a single projectile.
								if (w.EnemyTribe==-1)
								{
									MonsterTyp m=(MonsterTyp)Monster[w.EnemyPeon];
									TMonsterTyp mm=(TMonsterTyp)MT[m.Typ];
									
									// Area branch: a shot type with bPBAE is centred on the
									// shooter, and the fmode 2 phase is centred on the shot tile
									// with a fixed length of 15.
									if (sh.bPBAE || w.fmode==2)
									{
										int range=3;

										int xx=w.X;
										int yy=w.Y;
										int len=sh.AnimationLength;
										if (w.fmode==2)
										{
											xx=w.fx;
											yy=w.fy;
											len=15;
											gameBoard[w.fx,w.fy].Foreground=(TileIndex) (9010+(w.flen % len)*45);
										}
										// Damage is applied once, halfway through the animation;
										// with len 15 that is at flen 7. The 7 by 7 square around
										// the centre is scanned.
										if (w.flen==len/2)
										{
											for (int xxx=-range;xxx<=range;xxx++)
											{
												for (int yyy=-range;yyy<=range;yyy++)
												{
													// A board cell holds a peon reference as a value of
													// 100000 or more, in Middle or else in Foreground.
													int xy=(int)gameBoard[xx+xxx,yy+yyy].Middle;
													if (xy<100000)
													{
														xy=(int)gameBoard[xx+xxx,yy+yyy].Foreground;
													}
			
													if (xy>=100000)
													{
														// The value encodes player*10000 + peon index after
														// subtracting 100000. For example, 120005 gives
														// player 2, peon 5.
														int who=(xy-100000)/10000;
														// The shooter's own tribe is not hit by its own area
														// effect.
														if (who!=pl)
														{
															int ppp=(xy-100000)%10000;
															int da=wt.Damage;
															// The magic bonus depends on the day parity
															// (Round/TagLen)%2. Even phases give white-magic
															// types Damage + Damage/2, for example 7 becomes 10;
															// odd phases give that bonus to black magic. If both
															// minimums are set, the black-magic line runs last
															// and decides.
															int rd = (this.Round / this.TagLen) % 2; 
															if (rd == 0)
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage + wt.Damage / 2;
																if (wt.MinBlackMagic > 0) da = wt.Damage;
															}
															else
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage;
																if (wt.MinBlackMagic > 0) da = wt.Damage + wt.Damage / 2;
															}
															// The current shooter state is stored before
															// HitPlayer and reloaded afterwards, so the call
															// works on up-to-date records and whatever it writes
															// to Player is not lost.
															p.P[i] =w;
															Player[pl] = p;
															if (HitPlayer(who,ppp,da))
															{
																p.StatsKills++;
															}
															p=(PlayerTyp)Player[pl];
															w=(Peon)p.P[i];
														}
													}	

													// Every living monster on the scanned tile takes the
													// full area damage with no armor reduction.
													for (int j=0; j<this.Monster.Count; j++)
													{
														MonsterTyp mong=(MonsterTyp)Monster[j];
														TMonsterTyp mmong=(TMonsterTyp)MT[mong.Typ];
														if (mong.x==xx+xxx && mong.y==yy+yyy && mong.Live>0)
														{
															int da=wt.Damage;
															int rd = (this.Round / this.TagLen) % 2; 
															if (rd == 0)
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage + wt.Damage / 2;
																if (wt.MinBlackMagic > 0) da = wt.Damage;
															}
															else
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage;
																if (wt.MinBlackMagic > 0) da = wt.Damage + wt.Damage / 2;
															}
															// A surviving monster gains aggro up to 64, and a
															// non-aggressive one turns to the next of the 8
															// directions after the shot's direction.
															mong.Live=mong.Live - da;
															if (mong.Live>0) 
															{
																this.Report("Animal AE hitted !");
																if (mong.Aggro < 64) mong.Aggro++;
																mong.CountDown=0;
																if (!mmong.bAgressive)
																{
																	int dir1=GetDir(w.fx,w.fy,mong.x,mong.y);
																	mong.dir=(dir1+1)%8;
																}
															} 
															else
															{
																// Modus 0 means the monster is not yet dying, so
																// loot, the report and veteran gain happen only once
																// per monster.
																if (mong.Modus==0)
																{
																	m.RIP=Round;
																	mong.Live=0;
																	mong.Modus=1;
																	mong.CountDown=0;
																	DoLoot(mong.x,mong.y,mmong.DropRate);
																	this.Report("Animal AE dead !");
																	if (mm.bAgressive && w.Veteran<16)
																	{
																		if (m.Typ!=54)
																		{
																			w.Veteran++;
																			w.Live++;
																			p.StatsMonster++;
																		}
																	}
																}
																else
																{
																	this.Report("Animal already dead !");
																}
															}
															Monster[j]=mong;
														}
													}
												}
											}

										}
										// When the animation is over, flen is set to r*32. The
										// flen++ at the end makes it r*32+1, so the next tick ends
										// the shot.
										if (w.flen>len)
										{
											w.flen=r*32;
											// Type 99 turns into type 91 when its grenades are
											// used up. LastShowPeonTyp is reset if that peon is
											// the one selected by plnr.
											if (w.Typ==99)
											{															
												if (w.Grenades==0)
												{
													w.Typ=91;
													if (pl==plnr && PeonSelected==i)
													{
														LastShowPeonTyp=-1;
													}
												}
											}
										}
									}
									else
									{
										// Single projectile toward the monster, moving at a fixed
										// 2 units per tick rather than the shot type's Speed.
										int dir=GetDir(w.fx,w.fy,m.x,m.y);
										w.fx32=w.fx32+dirx[dir]*2;
										w.fy32=w.fy32+diry[dir]*2;
							
										if (Math.Abs(w.fx32)==32 || Math.Abs(w.fy32)==32)
										{
											w.fx=w.fx+dirx[dir];
											w.fy=w.fy+diry[dir];
											w.fx32=0;
											w.fy32=0;
										}

										if (gameBoard[w.fx,w.fy].Middle==(TileIndex)571) {
											w.flen=3168;
										}

										w.fdir=dir;
										// The hit happens when the shot stands on the monster's
										// tile while the monster still lives.
										if (w.fx==m.x && w.fy==m.y && m.Live>0)
										{
											w.flen=3168;
											int da=wt.Damage;
											// Melee units (Range 1) of these building types or
											// peon types add damage research and sword inventory.
											if ((wt.bBarracks || wt.bCastle || wt.bStable || wt.bPub || w.Typ==63 || w.Typ==9 || w.Typ==11))
											{
												if (wt.Range==1)
												{
													da=da+p.iDamageResearched+w.InventorySword;
												}
											}

											// For magic types these assignments replace da with
											// the base Damage, dropping any melee bonus added
											// above.
											int rd = (this.Round / this.TagLen) % 2; 
											if (rd == 0)
											{
												if (wt.MinWhiteMagic > 0) da = wt.Damage + wt.Damage / 2;
												if (wt.MinBlackMagic > 0) da = wt.Damage;
											}
											else
											{
												if (wt.MinWhiteMagic > 0) da = wt.Damage;
												if (wt.MinBlackMagic > 0) da = wt.Damage + wt.Damage / 2;
											}

											// The first loot item of type 18 carried by the peon
											// is used up: it is placed on the shot tile with Modus
											// 4, taken from the peon's list, and adds 5 damage.
											try
											{										
												bool hasvenom = false;
												for (int j=0; j<w.L.Count; j++)
												{
													if (!hasvenom)
													{
														int index = (int) w.L[j];
														LootItem li = (LootItem) Loot[index];
														if (li.Typ == 18)
														{
														
															hasvenom = true;
															li.Modus = 4;
															li.Ctr = 0;
															li.x = w.fx;
															li.y = w.fy;
															Loot[index]=li;
															w.L.RemoveAt(j);
															if (DETAIL>2)
															{
																this.Report("Venom Used");
															}
														}
													}
												}
												if (hasvenom) da=da+5;
											}
											catch
											{
												this.Report("Venom Exception");
											}
										
											// Armor is subtracted, with a minimum of 1. For
											// example, 6 damage against armor 8 deals 1.
											if (da>mm.Armor)
											{
												da=da-mm.Armor;
											} 
											else
											{
												da=1;
											}
											m.Live=m.Live-da;
											// Type 94 heals half the damage dealt, types 26 and 77
											// heal 1, and a melee peon with a sword heals by the
											// sword value. Each heal is capped at MaxLive+Veteran.
											if (w.Typ==94)
											{
												w.Live=w.Live+da/2;
												if (w.Live>w.MaxLive+w.Veteran)
												{
													w.Live=w.MaxLive+w.Veteran;
												}
											}
											if (w.Typ==26 || w.Typ==77 )
											{
												w.Live=w.Live+1;
												if (w.Live>w.MaxLive+w.Veteran)
												{
													w.Live=w.MaxLive+w.Veteran;
												}
											}
											if (wt.bRanged==false && w.InventorySword>0)
											{
												w.Live=w.Live+w.InventorySword;
												if (w.Live>w.MaxLive+w.Veteran)
												{
													w.Live=w.MaxLive+w.Veteran;
												}
											}
						
											// Hit monster that survives: type 48 turns into type
											// 49 with aggro 16, and mm is reloaded to match.
											if (m.Live>0)
											{	
												if (DETAIL>3)
												{
													this.Report(mm.Name + w.EnemyPeon + " hitted !" + m.Live);
												}                                            
												if (m.Aggro < 64) m.Aggro++;
												if (!mm.bAgressive)
												{
													m.CountDown=0;
													m.dir=(dir+1)%8;

													if (m.Typ==48) 
													{
														m.Typ=49;
														m.Aggro=16;
														mm=(TMonsterTyp)MT[m.Typ];														
														PlayFightSound(m.x,m.y,123);
													}
												}
											}
											else
											{
												// Type 54 never counts toward StatsMonster, veteran
												// gain or apokalypse items.
												m.RIP=Round;
												if (m.Typ!=54)
												{
													p.StatsMonster++;									
												}
											
												// Modus 2 skips the whole death handling; the death
												// sound depends on the monster type.
												if (m.Modus!=2)
												{
													switch (m.Typ)
													{
														case 1: 
															PlayFightSound(m.x,m.y,14+(this.Round%3));
															break;

														case 2:
														case 13:
															PlayFightSound(m.x,m.y,37);
															break;

														case 6:
														case 7:
														case 12:
															PlayFightSound(m.x,m.y,82);
															break;

														case 16:
															PlayFightSound(m.x,m.y,89);
															break;

														case 30:
															PlayFightSound(m.x,m.y,38);
															break;
														case 31:
															PlayFightSound(m.x,m.y,39);
															break;

														case 32:
															PlayFightSound(m.x,m.y,36);
															break;
														case 36:
															PlayFightSound(m.x,m.y,84);
															break;

														case 37:
														case 38: 
														case 52:
															PlayFightSound(m.x,m.y,120);
															break;

														case 53:
															PlayLobbySound(122);
															break;
													}

													m.Animationctr=0;
													m.Live=0;
													m.Modus=1;
													m.CountDown=0;

													if (m.Typ==2 && m.CountDown>0 && m.CountDown<250)
													{
														m.CountDown=140; 
													}
													else
													{
														if (DETAIL>3)
															this.Report(mm.Name + Convert.ToString(w.EnemyPeon) + "Dead!");
													}

													// Marine monsters drop no loot.
													if (!mm.bMarine)
													{
														DoLoot(m.x,m.y,mm.DropRate);
													}			
													if (mm.bAgressive && w.Veteran<16)
													{
														if (m.Typ!=54)
														{
															w.Veteran++;
															w.Live++;
														}
													}

													// Unless bApokalypse is set, each kill queues an
													// ApokalypseItem at the shooter's tile. Its type is
													// the monster's type, or 29 for non-aggressive
													// monsters and type 5, 16 for those that fly, and 26
													// for immobile ones.
													if (bApokalypse==false)
													{
														if (m.Typ!=54)
														{
															ApokalypseItem a = new ApokalypseItem();
															a.x=w.X;
															a.y=w.Y;
															a.Typ=m.Typ;
															if (!mm.bAgressive || m.Typ==5)
															{
																a.Typ=29;
																if (mm.bAir)
																{
																	a.Typ=16;
																}
															}
															if (mm.bImmobile) a.Typ=26;
															this.APO.Add(a);
														}
													}
										
												}
																					
											}										
											// The monster record is stored back whether it
											// survived or died.
											Monster[w.EnemyPeon]=m;
											if (w.Typ==98)
											{
												//Bomb
												for (int xx=w.X-7; xx<w.X+7; xx++)
												{
													for (int yy=w.Y-7; yy<w.Y+7; yy++)
													{
														HitIt(xx,yy,50);
													}
												}
												w.Live=0;
											}
										}
										else
										{
											// The target tile was reached but the monster is
											// already dead: flen 9999 ends the shot without
											// damage.
											if (w.fx==m.x && w.fy==m.y)
											{
												w.flen=9999; //hit but dead
											}
										}


										// Single-frame shot types choose their tile by cycling
										// flen (every 8 or 32 ticks) or by direction. The
										// direction index is (fdir+1)%8.
										if (sh.AnimationLength==1)
										{
											if (wt.ShotTyp==31)
											{
												gameBoard[w.fx,w.fy].Foreground=(TileIndex) (sh.Animation+(w.flen % 12)+1);
											}
											if (wt.ShotTyp==25)
											{
												gameBoard[w.fx,w.fy].Foreground=(TileIndex) (sh.Animation+(w.flen % 8)+1);
											}
											else
											{
												if (wt.ShotTyp==27)
												{
													gameBoard[w.fx,w.fy].Foreground=(TileIndex) (sh.Animation+(w.flen % 32)+1);
												}
												else
												{
													gameBoard[w.fx,w.fy].Foreground=(TileIndex) (sh.Animation+((w.fdir+1) % 8)+1);
												}
											}
										}
										else
										{
											// Multi-frame shots use blocks of 15 tiles per
											// direction plus the frame flen%AnimationLength. For
											// example, fdir 2, flen 20 and length 6 give
											// Animation+45+1+2.
											gameBoard[w.fx,w.fy].Foreground=(TileIndex)(sh.Animation+((w.fdir+1) % 8)*15+1+(w.flen % sh.AnimationLength));
										}
									}
								}

								// Player target: a non-negative EnemyPeon is a peon, and a
								// negative one is a building (TC) index.
								if (w.EnemyTribe>=0)
								{
									PlayerTyp peno=(PlayerTyp)Player[w.EnemyTribe];
									int x2=0;
									int y2=0;
									int Live=0;
									if (w.EnemyPeon>=0)
									{
										Peon w2=(Peon)peno.P[w.EnemyPeon];
										x2=w2.X;
										y2=w2.Y;
										Live=w2.Live;
									}
									else
									{
										// EnemyPeon -1 selects T[0], -2 selects T[1].
										TC ttt=(TC)peno.T[-w.EnemyPeon-1];
										x2=ttt.X;
										y2=ttt.Y;
										Live=ttt.Live;
									
									}

									// Same area handling as for monsters, except that monster
									// kills here always grant veteran and StatsMonster.
									if (sh.bPBAE || w.fmode==2)
									{
										int range=3;

										int xx=w.X;
										int yy=w.Y;
										int len=sh.AnimationLength;
										if (w.fmode==2)
										{
											xx=w.fx;
											yy=w.fy;
											len=15;
											gameBoard[w.fx,w.fy].Foreground=(TileIndex) (9010+(w.flen % len)*45);
										}
										if (w.flen==len/2)
										{
											for (int xxx=-range;xxx<=range;xxx++)
											{
												for (int yyy=-range;yyy<=range;yyy++)
												{
													int xy=(int)gameBoard[xx+xxx,yy+yyy].Middle;
													if (xy<100000)
													{
														xy=(int)gameBoard[xx+xxx,yy+yyy].Foreground;
													}
			
													if (xy>=100000)
													{
														int who=(xy-100000)/10000;
														if (who!=pl)
														{
															int ppp=(xy-100000)%10000;
															int da=wt.Damage;
															int rd = (((this.Round / this.TagLen)) % 2); 
															if (rd == 0)
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage + wt.Damage / 2;
																if (wt.MinBlackMagic > 0) da = wt.Damage;
															}
															else
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage;
																if (wt.MinBlackMagic > 0) da = wt.Damage + wt.Damage / 2;
															}
															p.P[i] =w;
															Player[pl] = p;
															if (HitPlayer(who,ppp,da))
															{
																p.StatsKills++;
															}
															p=(PlayerTyp)Player[pl];
															w=(Peon)p.P[i];
														}
													}	

													for (int j=0; j<this.Monster.Count; j++)
													{
														MonsterTyp mong=(MonsterTyp)Monster[j];
														TMonsterTyp mmong=(TMonsterTyp)MT[mong.Typ];
														if (mong.x==xx+xxx && mong.y==yy+yyy && mong.Live>0)
														{
															int da=wt.Damage;
															int rd = (((this.Round / this.TagLen)) % 2); 
															if (rd == 0)
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage + wt.Damage / 2;
																if (wt.MinBlackMagic > 0) da = wt.Damage;
															}
															else
															{
																if (wt.MinWhiteMagic > 0) da = wt.Damage;
																if (wt.MinBlackMagic > 0) da = wt.Damage + wt.Damage / 2;
															}
															mong.Live=mong.Live - da;
															if (mong.Live>0) 
															{
																this.Report("Animal AE hitted !");
																if (mong.Aggro < 64) mong.Aggro++;
																mong.CountDown=0;
																		
																if (!mmong.bAgressive)
																{
																	int dir1=GetDir(w.fx,w.fy,mong.x,mong.y);
																	mong.dir=(dir1+1)%8;
																}
															} 
															else
															{
																if (mong.Modus==0)
																{
																	mong.Live=0;
																	mong.Modus=1;
																	mong.CountDown=0;
																	if (!mmong.bMarine)
																	{
																		DoLoot(mong.x,mong.y,mmong.DropRate);
																	}
																	this.Report("Animal AE dead !");
																	if (w.Veteran<16)
																	{
																		w.Veteran++;
																		w.Live++;
																	}
																	p.StatsMonster++;
																}
																else
																{
																	this.Report("Animal already dead !");
																}
															}
															Monster[j]=mong;
														}
													}
												}
											}

										}
										// Moves flen past r*32 on the next increment, which ends
										// the shot.
										if (w.flen>len)
										{
											w.flen=r*32;
										}
									}
									else
									{	
										// Single projectile toward the peon or building position
										// read above.
										int dir=GetDir(w.fx,w.fy,x2,y2);
										w.fx32=w.fx32+dirx[dir]*2;
										w.fy32=w.fy32+diry[dir]*2;
							
										if (Math.Abs(w.fx32)==32 || Math.Abs(w.fy32)==32)
										{
											w.fx=w.fx+dirx[dir];
											w.fy=w.fy+diry[dir];
											w.fx32=0;
											w.fy32=0;
										}
										
										if (gameBoard[w.fx,w.fy].Middle==(TileIndex)571) {
											w.flen=3168;
										}

										w.fdir=dir;

										// Hits only a target that is still alive on the shot's
										// current tile.
										if (w.fx==x2 && w.fy==y2 && Live>0)
										{											
											w.flen=3168;
											int da=wt.Damage;

											if ((wt.bBarracks || wt.bCastle || wt.bStable || wt.bPub || w.Typ==63 || w.Typ==9 || w.Typ==11))
											{
												if (wt.Range==1)
												{
													da=da+p.iDamageResearched+w.InventorySword;
												}
											}


											int rd = (this.Round / this.TagLen) % 2; 
											if (rd == 0)
											{
												if (wt.MinWhiteMagic > 0) da = wt.Damage + wt.Damage / 2;
												if (wt.MinBlackMagic > 0) da = wt.Damage;
											}
											else
											{
												if (wt.MinWhiteMagic > 0) da = wt.Damage;
												if (wt.MinBlackMagic > 0) da = wt.Damage + wt.Damage / 2;
											}


											try
											{										
												bool hasvenom = false;
												for (int j=0; j<w.L.Count; j++)
												{
													if (!hasvenom)
													{
														int index = (int) w.L[j];
														LootItem li = (LootItem) Loot[index];
														if (li.Typ == 18)
														{
														
															hasvenom = true;
															li.Modus = 4;
															li.Ctr = 0;
															li.x = w.fx;
															li.y = w.fy;
															Loot[index]=li;
															w.L.RemoveAt(j);
															this.Report("Venom Used");
														}
													}
												}
												if (hasvenom) da=da+5;
											}
											catch
											{
												this.Report("Venom Exception");
											}
										
											// A peon target is hit through HitPlayer, and a
											// building target through HitTC.
											if (w.EnemyPeon>=0)
											{
												Peon peon=(Peon)peno.P[w.EnemyPeon];
												PeonTyp ptt=(PeonTyp)this.PT[peon.Typ];
												// A struck worker becomes type 4 unless it is
												// marine, gets status 13 and targets the shooter in
												// return. It is stored back before HitPlayer reads
												// it.
												if (ptt.bWorker)
												{
													
													if (!ptt.bMarine) 
														peon.Typ=4;
													peon.Status=13;
													peon.EnemyPeon=i;
													peon.EnemyTribe=pl;
													peno.P[w.EnemyPeon]=peon;
													Player[w.EnemyTribe]=peno;
												}
												p.P[i] =w;
												Player[pl] = p;
												// HitPlayer returns whether the target died; the
												// shooter is re-read because Player was stored just
												// before.
												bool killed=HitPlayer(w.EnemyTribe,w.EnemyPeon,da);
												p=(PlayerTyp)Player[pl];
												w=(Peon)p.P[i];
												if (killed)
												{
													// Kills against players raise veteran up to 32,
													// compared with 16 for monster kills.
													if (w.Veteran<32)
													{
														w.Veteran++;
														w.Live++;
													}
													if (w.Typ==94)
													{
														w.Live=w.Live+da/2;
														if (w.Live>w.MaxLive+w.Veteran)
														{
															w.Live=w.MaxLive+w.Veteran;
														}
													}
													if (w.Typ==26 || w.Typ==77 )
													{
														w.Live=w.Live+1;
														if (w.Live>w.MaxLive+w.Veteran)
														{
															w.Live=w.MaxLive+w.Veteran;
														}
													}
													if (w.Typ==98)
													{
														//Bomb
														for (int xx=w.X-7; xx<w.X+7; xx++)
														{
															for (int yy=w.Y-7; yy<w.Y+7; yy++)
															{
																HitIt(xx,yy,50);
															}
														}
														w.Live=0;
													}

													p.StatsKills++;
												}
											}
											else
											{
												// Siege units deal ten times the damage to
												// buildings.
												if (wt.bSiege)
												{
													da=da*10;
												}
												if (HitTC(w.EnemyTribe,-w.EnemyPeon-1,da))
												{
													p.StatsBuildingsDestroyed++;
												}
												if (w.Typ==98)
												{
													//Bomb
													for (int xx=w.X-7; xx<w.X+7; xx++)
													{
														for (int yy=w.Y-7; yy<w.Y+7; yy++)
														{
															HitIt(xx,yy,50);
														}
													}
													w.Live=0;
												}
											}
										}
										else
										{
											// Reached a dead target: ends the shot without damage.
											if (w.fx==x2 && w.fy==y2)
											{
												w.flen=9999; //hit but dead
											}
										}
										
										if (sh.AnimationLength==1)
										{
											if (wt.ShotTyp==25)
											{
												gameBoard[w.fx,w.fy].Foreground=(TileIndex) (sh.Animation+(w.flen % 8)+1);
											}
											else
											{
												if (wt.ShotTyp==27)
												{
													gameBoard[w.fx,w.fy].Foreground=(TileIndex) (sh.Animation+(w.flen % 32)+1);
												}
												else
												{
													gameBoard[w.fx,w.fy].Foreground=(TileIndex) (sh.Animation+((w.fdir+1) % 8)+1);
												}
											}
										}
										else
										{
											// Against players the multi-frame animation advances
											// every second tick (flen/2).
											gameBoard[w.fx,w.fy].Foreground=(TileIndex)(sh.Animation+((w.fdir+1) % 8)*15+1+((w.flen/2) % sh.AnimationLength));
										}
									}
								}
								// Counts one tick of flight or animation.
								w.flen++;
							}
							else
							{
								// Shot ended. Area shots (bPBAE) leave the foreground tile as it
								// is.
								if (sh.bPBAE==false) 
									gameBoard[w.fx,w.fy].Foreground=TileIndex.Empty; //end last animation
								// Shot types 31 and 18 go into the fmode 2 area phase after the
								// first phase, and end only after that phase.
								if (wt.ShotTyp==31 || wt.ShotTyp==18)
								{
									if (w.fmode==1)
									{
										w.fmode=2;
										w.flen=0;
									}
									else
									{
										w.fmode=0;
										// Reload time is MaxReload less veteran, and 5 shorter
										// again when above 15 with morale. For example, 30 and
										// veteran 4 give 26, then 21.
										w.FireCtr=wt.MaxReload-w.Veteran;
										if (w.FireCtr>15 && w.Moral>0) w.FireCtr=w.FireCtr-5;
									}
								}
								else
								{
									w.fmode=0;
									w.FireCtr=wt.MaxReload-w.Veteran;
									if (w.FireCtr>15 && w.Moral>0) w.FireCtr=w.FireCtr-5;
								}
						
							}
						}
						// Stores the updated peon each iteration, whether or not it had a shot.
						p.P[i] =w;
					}
					// Stores the player record after all its peons are processed.
					Player[pl] = p;
				}
			}
			catch(Exception e)
			{
				// Exceptions are only reported when DETAIL is above 0.
				if (DETAIL>0)
					this.Report("Work shot Exception:"+e.Message);
			}
		}
	}

}
