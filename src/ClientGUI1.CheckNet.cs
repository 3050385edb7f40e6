/*
 * Runs one synchronisation exchange with the game server and applies the commands it returns to
 * the shared game state. The method builds a round message under a mutex, attaching at most one
 * queued order. It keeps sending until a reply starting with "OK" arrives. That reply holds one
 * entry per player slot, each a command code followed by comma-separated integers. Each entry
 * changes that player's peons, town centres, resources, loot or the gameBoard tiles. A non-OK
 * reply makes the loop sleep and resend the same message, so a queued order is dequeued only once
 * per exchange.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Tribes;
namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Blocks the calling thread until one "OK" reply has been fully applied or WorkerAlive
		/// turns false. Between attempts it sleeps 5 ms, so it can wait indefinitely while other
		/// players are not ready.
		/// </summary>
		public void CheckNet()
		{
			// Set only after an "OK" reply has been processed; this ends the loop after exactly
			// one successful exchange.
			bool bEnd = false;
			// When false, the next pass resends the previous sSend unchanged instead of building a
			// new message. This prevents a second order from being taken off OrderList for the
			// same exchange.
			bool bCont = true;
			string sSend = "";
			while(WorkerAlive && !bEnd)
			{
				TestPhase = 91;
				if (bCont)
				{
					// Example: player 1, round 12, randctr 345 gives "Ro1;12;345;", followed by
					// the first queued order or "No".
					sSend = "Ro" + plnr + ";" + Round + ";" + randctr + ";";
					// OrderList is read and shortened only while holding mut, oldest entry first,
					// with one order per message.
					mut.WaitOne();
					if (OrderList.Count > 0)
					{
						String sL = (String)OrderList[0];
						sSend += sL;
						OrderList.RemoveAt(0);
					}
					else
					{
						sSend += "No";
					}
					mut.ReleaseMutex();
				}
				TestPhase = 92;
				// Send returns the raw reply; only its prefix ("OK" or "Waiting") decides which
				// branch runs.
				string sReceive = Send(sSend);
				if (sReceive.StartsWith("OK"))
				{
					TestPhase = 93;
					bEnd = true;
					// After "OK" the rest is split on ';'. For "OKPM3,10,20;;WP0,5,5" slot 0 gets
					// "PM3,10,20", slot 1 is empty, and slot 2 gets "WP0,5,5".
					string sAll = sReceive.Substring(2);
					String[] saAll = sAll.Split(';');
					int rr;
					// At most four slots are read, and fewer if the reply has fewer fields. Slot
					// index rr is both the Player index and the tribe number used in tile codes
					// below.
					for(rr=0;rr<4 && rr<saAll.Length;rr++)
					{
						PlayerTyp oPr = (PlayerTyp)Player[rr];
						String sP = saAll[rr];
						// An empty field means that player sent no command this round.
						if (sP.Length > 0)
						{
							if (sP.StartsWith("PM"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								// Each command checks its exact field count, and a mismatch is
								// only reported. A non-numeric field makes Convert.ToInt32 throw
								// out of this method.
								if (saRest.Length == 3)
								{
									int pn = Convert.ToInt32(saRest[0]);
									int x = Convert.ToInt32(saRest[1]);
									int y = Convert.ToInt32(saRest[2]);
									// continue jumps to the next player slot, so an out-of-range
									// peon index or coordinate changes nothing for this slot.
									if (!IndexInRange(pn, oPr.P.Count) || !OnGameBoard(x, y))
									{
										Report("Wrong PM Index");
										continue;
									}
									Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									// A direct move order discards any queued waypoints and makes
									// (x,y) both the destination and OldX/OldY.
									oPe.WP.Clear();
									oPe.DX = oPe.OldX = x;
									oPe.DY = oPe.OldY = y;
									oPe.Status = 1;
									// These form-specific types are swapped for their alternate
									// form before moving. Type 94 becomes 93 with Status 23 and a
									// restarted animation, overriding the Status set just above.
									if (oPe.Typ == (int)PeonEnum.Imp)
									{
										oPe.Typ = (int)PeonEnum.ImpBoard;
									}
									if (oPe.Typ == (int)PeonEnum.UFO)
									{
										oPe.Typ = (int)PeonEnum.UFOBoard;
									}
									if (oPe.Typ == 94)
									{
										oPe.Typ = 93;
										oPe.Status = 23;
										oPe.AnimationCtr = 0;
									}
									// oPT was read before the type swaps above, so the worker test
									// uses the peon's original type.
									if (oPT.bWorker && !oPT.bMarine)
									{
										oPe.Typ = 0;
									}
									oPe.bFollow = false;
									// A stance of 0 is lifted to 2 whenever the peon is given a
									// move or attack order.
									if (oPe.Stance == 0)
									{
										oPe.Stance = 2;
									}
									oPe.WalkCtr = 0;
									oPe.RumbelCtr = 0;
									// The edited peon is stored back into the peon list and the
									// player back into Player; the following branches repeat this
									// write-back.
									oPr.P[pn] = oPe;
									Player[rr] = oPr;
								}else{
									Report("Wrong PM Size");
								}
							}else if (sP.StartsWith("WP"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 3)
								{
									int pn = Convert.ToInt32(saRest[0]);
									int x = Convert.ToInt32(saRest[1]);
									int y = Convert.ToInt32(saRest[2]);
									if (!IndexInRange(pn, oPr.P.Count) || !OnGameBoard(x, y))
									{
										Report("Wrong WP Index");
										continue;
									}
									Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									// A peon already standing on its destination takes the
									// waypoint as its new destination directly. A peon still
									// walking gets the point appended to WP, to be reached after
									// the current target.
									if ((oPe.DX == oPe.X) && (oPe.Y == oPe.DY))
									{
										oPe.DX = oPe.OldX = x;
										oPe.DY = oPe.OldY = y;
									}
									else
									{
										Point oPt = new Point(x,y);
										oPe.WP.Add(oPt);
									}
									oPe.Status = 1;
									if (oPe.Typ == (int)PeonEnum.Imp)
									{
										oPe.Typ = (int)PeonEnum.ImpBoard;
									}
									if (oPe.Typ == (int)PeonEnum.UFO)
									{
										oPe.Typ = (int)PeonEnum.UFOBoard;
									}
									if (oPe.Typ == 94)
									{
										oPe.Typ = 93;
										oPe.Status = 23;
										oPe.AnimationCtr = 0;
									}
									if (oPT.bWorker && !oPT.bMarine)
									{
										oPe.Typ = 0;
									}
									oPe.bFollow = false;
									oPr.P[pn] = oPe;
									Player[rr] = oPr;
								}else{
									Report("Wrong PW Size");
								}
							}else if (sP.StartsWith("PT"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 5)
								{
									int pn = Convert.ToInt32(saRest[0]);
									int x = Convert.ToInt32(saRest[1]);
									int y = Convert.ToInt32(saRest[2]);
									int tr = Convert.ToInt32(saRest[3]);
									int pe = Convert.ToInt32(saRest[4]);
									if (!IndexInRange(pn, oPr.P.Count) || !OnGameBoard(x, y))
									{
										Report("Wrong PT Index");
										continue;
									}
									Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									oPe.WP.Clear();
									oPe.DX = oPe.OldX = x;
									oPe.DY = oPe.OldY = y;
									// Same preparation as a move, but with Status 17, and the
									// target tribe and peon are recorded in EnemyTribe and
									// EnemyPeon.
									oPe.Status = 17;
									if (oPe.Typ == (int)PeonEnum.Imp)
									{
										oPe.Typ = (int)PeonEnum.ImpBoard;
									}
									if (oPe.Typ == (int)PeonEnum.UFO)
									{
										oPe.Typ = (int)PeonEnum.UFOBoard;
									}
									if (oPe.Typ == 94)
									{
										oPe.Typ = 93;
										oPe.Status = 23;
										oPe.AnimationCtr = 0;
									}
									if (oPT.bWorker && !oPT.bMarine)
									{
										oPe.Typ = 0;
									}
									oPe.bFollow = false;
									oPe.EnemyTribe = tr;
									oPe.EnemyPeon = pe;
									oPr.P[pn] = oPe;
									Player[rr] = oPr;
								}else{
									Report("Wrong PT Size");
								}
							}else if (sP.StartsWith("PA"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 5)
								{
									int pn = Convert.ToInt32(saRest[0]);
									int x = Convert.ToInt32(saRest[1]);
									int y = Convert.ToInt32(saRest[2]);
									int tr = Convert.ToInt32(saRest[3]);
									int pe = Convert.ToInt32(saRest[4]);
									// A tribe value of -1 means pe indexes the Monster list, so pe
									// is range-checked against Monster only in that case.
									if (!IndexInRange(pn, oPr.P.Count) || !OnGameBoard(x, y) || (tr == -1 && !IndexInRange(pe, Monster.Count)))
									{
										Report("Wrong PA Index");
										continue;
									}
									Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									oPe.WP.Clear();
									oPe.DX = oPe.OldX = x;
									oPe.DY = oPe.OldY = y;
									if (oPe.Stance == 0)
									{
										oPe.Stance = 2;
									}
									// The attack sound plays only when the peon was in Status 1
									// and is not a board or type-93 unit whose two walk animations
									// differ. The sound id alternates between 77 and 78 with the
									// parity of Round.
									if (oPe.Status == 1 && oPe.Typ != (int)PeonEnum.ImpBoard && oPe.Typ != (int)PeonEnum.UFOBoard && oPe.Typ != 93 && oPT.WalkAnimation != oPT.WalkAnimation2)
									{
										PlayFightSound(oPe.X, oPe.Y, 77 + Round % 2);
									}
									oPe.Status = 12;
									// Against a monster whose type Value exceeds 10, the target
									// square is also stored as ResX/ResY.
									if (tr == -1)
									{
										MonsterTyp oMo = (MonsterTyp)Monster[pe];
										TMonsterTyp oMT = (TMonsterTyp)MT[oMo.Typ];
										if (oMT.Value > 10)
										{
											oPe.ResX = x;
											oPe.ResY = y;
										}
									}
									if (oPT.bWorker && !oPT.bMarine)
									{
										oPe.Typ = (int)PeonEnum.Smitty;
									}
									oPe.AnimationCtr = 0;
									oPe.bFollow = true;
									oPe.WalkCtr = 0;
									oPe.RumbelCtr = 0;
									// A SuicideBody attacking a valid player peon takes on that
									// enemy's type, full life, idle animation and zero Magic. The
									// tribe and peon indices are range-checked here because only
									// tr == -1 was checked above.
									if (tr >= 0 && oPe.Typ == (int)PeonEnum.SuicideBody && IndexInRange(tr, Player.Count) && IndexInRange(pe, ((PlayerTyp)Player[tr]).P.Count))
									{
										PlayerTyp pE = (PlayerTyp)Player[tr];
										Peon enemy = (Peon)(pE.P[pe]);
										PeonTyp eT = (PeonTyp)PT[enemy.Typ];
										oPe.Typ = enemy.Typ;
										oPe.Live = enemy.MaxLive;
										oPe.Animation = eT.IdleAnimation;
										oPe.AnimationCtr = 0;
										oPe.Magic = 0;
									}
									oPe.EnemyTribe = tr;
									oPe.EnemyPeon = pe;
									oPr.P[pn] = oPe;
									Player[rr] = oPr;
								}else{
									Report("Wrong PA Size");
								}
							}else if (sP.StartsWith("PW"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 5)
								{
									int pn = Convert.ToInt32(saRest[0]);
									int x = Convert.ToInt32(saRest[1]);
									int y = Convert.ToInt32(saRest[2]);
									int typ = Convert.ToInt32(saRest[3]);
									int st = Convert.ToInt32(saRest[4]);
									// Only an upper bound is checked for typ, because a negative
									// typ is allowed and means "keep the current type" below.
									if (!IndexInRange(pn, oPr.P.Count) || !OnGameBoard(x, y) || typ >= PT.Count)
									{
										Report("Wrong PW Index");
										continue;
									}
									Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									oPe.WP.Clear();
									oPe.ResX = oPe.DX = x;
									oPe.ResY = oPe.DY = y;
									// Unlike the other orders, PW sets Status directly from the
									// message and fills ResX/ResY instead of OldX/OldY.
									if (typ >= 0)
									{
										oPe.Typ = typ;
									}
									oPe.Status = st;
									oPe.WalkCtr = 0;
									oPe.RumbelCtr = 0;
									oPr.P[pn] = oPe;
									Player[rr] = oPr;
								}else{
									Report("Wrong PW Size");
								}
							}else if (sP.StartsWith("PS"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 2)
								{
									int pn = Convert.ToInt32(saRest[0]);
									int st = Convert.ToInt32(saRest[1]);
									if (!IndexInRange(pn, oPr.P.Count))
									{
										Report("Wrong PS Index");
										continue;
									}
                                    Peon oPe = (Peon)oPr.P[pn];
									oPe.Stance = st;
									// Stance 1 freezes the peon: its destination becomes its
									// current square, waypoints are cleared and the sub-tile
									// offsets X32/Y32 are zeroed.
									if (st == 1)
									{
										oPe.DX = oPe.X;
										oPe.DY = oPe.Y;
										oPe.WP.Clear();
										oPe.X32 = 0;
										oPe.Y32 = 0;
									}
									oPr.P[pn] = oPe;
									Player[rr] = oPr;
									Report(oPe.Name+" Stance:"+oPe.Stance);
								}else{
									Report("Wrong PS Size");
								}
							}else if (sP.StartsWith("PB"))
							{
                                string sRest = sP.Substring(2);
                                String[] saRest = sRest.Split(',');
                                if (saRest.Length == 3)
                                {
                                    int pn = Convert.ToInt32(saRest[0]);
                                    int fx = Convert.ToInt32(saRest[1]);
                                    int fy = Convert.ToInt32(saRest[2]);
                                    if (!IndexInRange(pn, oPr.P.Count) || !OnGameBoard(fx, fy))
                                    {
                                        Report("Wrong PB Index");
                                        continue;
                                    }
                                    Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									// Requires Magic to equal the type's full Magic value, a free
									// target tile (FreeWay returns 0), and a non-negative CloseBy
									// result. Otherwise the order is silently ignored.
									if (oPe.Magic == oPT.Magic && FreeWay(fx,fy,0,false)==0 && CloseBy(oPe.X,oPe.Y,fx,fy)>=0)
									{
										oPe.Magic = 0;
										// The tile value is 7 plus the player slot, so each
										// player's placed tile differs, for example 9 for slot 2.
										gameBoard[fx,fy].Middle = (TileIndex)(7+rr);
										oPr.P[pn] = oPe;
										Player[rr] = oPr;
										Report(oPe.Name+" Baerenfalle:"+rr);
									}
                                }else{
                                    Report("Wrong PS Size");
                                }
							}else if (sP.StartsWith("TH"))
							{
                                string sRest = sP.Substring(2);
                                String[] saRest = sRest.Split(',');
                                if (saRest.Length == 3)
                                {
                                    int pn = Convert.ToInt32(saRest[0]);
                                    int ax = Convert.ToInt32(saRest[1]);
                                    int ay = Convert.ToInt32(saRest[2]);
                                    if (!IndexInRange(pn, oPr.P.Count))
                                    {
                                        Report("Wrong TH Index");
                                        continue;
                                    }
                                    Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									// Costs 75 Magic and starts only if ax is below
									// MAX_Lab*2*Ocean and no effect is running (TileTiefCtr == 0).
									// Setting TileTiefCtr to 1 below blocks further casts until
									// something resets it.
									if (oPe.Magic>=75 && ax < MAX_Lab*2*Ocean && TileTiefCtr == 0)
									{
										oPe.Magic = oPe.Magic - 75;
										oPr.P[pn] = oPe;
										Player[rr] = oPr;
										TileTiefx = ax;
										TileTiefy = ay;
										TileTiefGroesse = 20;
										PlayFightSound(TileTiefx,TileTiefy,54);
										// The 25 drops are created once; every cast then
										// re-randomises all 25 inside a square of TileTiefGroesse
										// (20) from (TileTiefx,TileTiefy), with a start counter in
										// 0..39 from RandNext.
										if (TileRain.Count == 0)
										{
											for(int rri=0;rri<25;rri++)
											{
												RainDrop d = new RainDrop();
												d.X = TileTiefx+RandNext(TileTiefGroesse);
												d.Y = TileTiefy+RandNext(TileTiefGroesse);
												d.Ctr = RandNext(40);
												TileRain.Add(d);
											}
										}
										// Indexing 0..24 relies on TileRain holding at least 25
										// entries, which the block above ensures only when the
										// list was empty.
										for(int rri=0;rri<25;rri++)
										{
											RainDrop d = (RainDrop)TileRain[rri];
											d.X = TileTiefx+RandNext(TileTiefGroesse);
											d.Y = TileTiefy+RandNext(TileTiefGroesse);
											d.Ctr = RandNext(40);
											TileRain[rri] = d;
										}
										TileTiefCtr = 1;
										if (DETAIL>1)
										{
											Report(oPe.Name+" Tilehagel:"+rr+"-"+TileTiefx+":"+TileTiefy);
										}
									}
									else
									{
										// The shortage message goes only to the local player, and
										// only when no other text is showing, so it does not
										// overwrite a current message.
										if (rr==plnr && DisplayCtr == 0)
										{
											DisplayText = " Not enough mana";
											DisplayCtr = 100;
										}
									}
                                }else{
                                    Report("Wrong TH Size");
                                }
							}else if (sP.StartsWith("APO"))
							{
								PlayLobbySound(54);
								bApokalypse = true;
								ApokalypseCtr = 1;
								// Has no fields. It sets the apocalypse flags, plays sound 54, and
								// before game over resets the Visible value of board regions. It
								// then calls ApocalypseNow.
								int iBorderLab = MAX_Lab/4;
								if (!bGameOver)
								{
									// Covers the square from 0 to MAX_Lab+2*Ocean-1 in both
									// directions.
									for(int iy=0;iy<MAX_Lab+2*Ocean;iy++)
									{
										for(int ix=0;ix<MAX_Lab+2*Ocean;ix++)
										{
											gameBoard[ix,iy].Visible = 0;
										}
									}
									for(int ix=MAX_Lab+iBorderLab+2*Ocean;ix<MAX_Lab*2-iBorderLab+2*Ocean;ix++)
									{
										for(int iy=iBorderLab+Ocean;iy<MAX_Lab-iBorderLab+Ocean;iy++)
										{
											gameBoard[ix,iy].Visible = (TileIndex)0;
										}
									}
								}
								ApocalypseNow();
							}else if (sP.StartsWith("PH"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 2)
								{
									int source = Convert.ToInt32(saRest[0]);
									int target = Convert.ToInt32(saRest[1]);
									if (!IndexInRange(source, oPr.P.Count) || !IndexInRange(target, oPr.P.Count))
									{
										Report("Wrong PH Index");
										continue;
									}
                                    Peon oSo = (Peon)(oPr.P[source]);
                                    PeonTyp oPT = (PeonTyp)PT[oSo.Typ];
                                    Peon oTa = (Peon)(oPr.P[target]);
									PeonTyp oTT = (PeonTyp)PT[oTa.Typ];
                                    // The heal starts only if the target is below MaxLive+Veteran
                                    // and the source has Status 1 and some Magic. The source stops
                                    // in place, enters Status 14 and targets its own tribe's peon.
                                    if (oTa.Live < oTa.MaxLive+oTa.Veteran && oSo.Status==1 && oSo.Magic > 0)
                                    {
                                        oSo.DX = oSo.X;
                                        oSo.DY = oSo.Y;
                                        oSo.Y32 = oSo.X32 = 0;
                                        oSo.AnimationCtr = 0;
										oSo.Status = 14;
										oSo.EnemyTribe = rr;
										oSo.EnemyPeon = target;
										Report("Manualheal");
										oPr.P[source] = oSo;
										Player[rr] = oPr;
                                    }
								}
							}else if (sP.StartsWith("PD"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 2)
								{
									int source = Convert.ToInt32(saRest[0]);
									int target = Convert.ToInt32(saRest[1]);

									if (!IndexInRange(source, oPr.P.Count) || !IndexInRange(target, oPr.P.Count))
									{
										Report("Wrong PD Index");
										continue;
									}
                                    Peon oSo = (Peon)(oPr.P[source]);
                                    PeonTyp oPT = (PeonTyp)PT[oSo.Typ];
                                    Peon oTa = (Peon)(oPr.P[target]);
                                    PeonTyp oTT = (PeonTyp)PT[oTa.Typ];
									Report("Deboarding "+oTa.Name);
									bool bFree=false;
									// The passenger is placed on the first of the eight
									// neighbouring squares that FreePeon accepts. bFree stops
									// later directions from placing it again, and no change is
									// made if every neighbour is blocked.
									for(int idir=0;idir<8;idir++)
									{
										if (!bFree && FreePeon(oSo.X+dirx[idir],oSo.Y+diry[idir],oTT.bAir,oTT.bMarine))
										{
											bFree = true;
											oTa.DX = oTa.X = oSo.X+dirx[idir];
											oTa.DY = oTa.Y = oSo.Y+diry[idir];
											oTa.Status = 1;
											if (oTT.bAir)
											{
												// The tile code is 100000 + tribe*10000 + peon
												// index; for example, tribe 2 and peon 5 give
												// 120005. Air units go to the Foreground layer and
												// others to Middle.
												gameBoard[oTa.X,oTa.Y].Foreground = (TileIndex)(100000+rr*10000+target);
											}
											else
											{
												gameBoard[oTa.X,oTa.Y].Middle = (TileIndex)(100000+rr*10000+target);
											}
											// The carrier's OnBoard count drops by one only when a
											// square was found.
											oSo.OnBoard--;
											oPr.P[source] = oSo;
											oPr.P[target] = oTa;
											Player[rr] = oPr;
											Report(oTa.Name+" deboarding "+oSo.Name);
										}
									}
								}else{
									Report("Wrong PD Size");
								}
							}else if (sP.StartsWith("PI"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 3)
								{
									int pn = Convert.ToInt32(saRest[0]);
									int pi = Convert.ToInt32(saRest[1]);
									int lo = Convert.ToInt32(saRest[2]);
									// pi is not range-checked here. The item in the loot list is
									// repositioned first, and the inventory entry is removed only
									// if pi is valid.
									if (!IndexInRange(pn, oPr.P.Count) || !IndexInRange(lo, Loot.Count))
									{
										Report("Wrong PI Index");
										continue;
									}
                                    Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									if (DETAIL>2)
									{
										Report("Inv. Item "+pi+" loot:"+lo);
									}
									LootItem lT = (LootItem)Loot[lo];
									LootTyp lI = (LootTyp)LT[lT.Typ];
									lT.Animat = lI.Animation;
									// The dropped item is placed on the square the peon faces
									// (dirx/diry indexed by Dir), with its direction, Modus and
									// Ctr reset.
									lT.x = oPe.X+dirx[oPe.Dir];
									lT.y = oPe.Y+diry[oPe.Dir];
									lT.dir = oPe.Dir;
									lT.Modus = 0;
									lT.Ctr = 0;
									Loot[lo] = lT;
									if (pi < oPe.L.Count)
									{
										oPe.L.RemoveAt(pi);
									}
									else
									{
										Report("Could not remove loot!!!");
									}
									// Each dropped item type clears its matching equipment slot or
									// flag on the peon; types not listed change nothing here.
									switch(lT.Typ)
									{
									case (int)LootEnum.ImpSword:
										oPe.InventorySword=0;
										break;
									case (int)LootEnum.ImpArmor:
										oPe.InventoryArmor=0;
										break;
									case (int)LootEnum.ImpBow:
										oPe.InventoryBow=0;
										break;
									case (int)LootEnum.ImpStaff:
										oPe.InventoryStaff=0;
										break;
									case (int)LootEnum.ImpStick:
										oPe.InventorySword=0;
										break;
									case (int)LootEnum.Can:
										oPe.bCandles=false;
										break;
									case (int)LootEnum.RunningSword:
										oPe.InventorySword=0;
										break;
									case (int)LootEnum.ImpShield:
										oPe.InventoryShield=0;
										break;
									case (int)LootEnum.Ranjana:
										oPe.bRanjana = false;
										break;
									case (int)LootEnum.ImpGoldHelmet:
										oPe.InventoryHelmet=0;
										break;
									case (int)LootEnum.ImpHelmet:
										oPe.InventoryHelmet=0;
										break;
									case (int)LootEnum.Hat:
										oPe.InventoryIndyHat = false;
										break;
									case (int)LootEnum.Boots7:
										oPe.Boots7Miles = false;
										break;
									case (int)LootEnum.LifeRing:
										oPe.bLifeRing = false;
										break;
									case (int)LootEnum.ManaRing:
										oPe.bManaRing = false;
										break;
									// Grenades are counted, so one drop removes one grenade. A
									// grenade-carrying Imp that runs out becomes ImpWithBow and
									// resets LastShowPeonTyp under the stated condition, forcing
									// the shown peon type to refresh.
									case (int)LootEnum.LootGrenade:
										if (oPe.Grenades > 0)
										{
											oPe.Grenades = oPe.Grenades - 1;
											if (oPe.Grenades == 0 && oPe.Typ == (int)PeonEnum.ImpWithGrenade)
											{
												oPe.Typ = (int)PeonEnum.ImpWithBow;
												if (rr==plnr && PeonSelected==rr)
												{
													LastShowPeonTyp = -1;
												}
											}
										}
										break;
									case (int)LootEnum.HolyGrenade:
										oPe.bHolyGrenade = false;
										break;
									case (int)LootEnum.Grail:
										oPe.bGrail = false;
										break;
									}
                                    oPr.P[pn] = oPe;
                                    Player[rr] = oPr;
								}else{
                                    Report("Wrong PI Size");
								}
							}else if (sP.StartsWith("PC"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 1)
								{
									int pn = Convert.ToInt32(saRest[0]);
									if (!IndexInRange(pn, oPr.P.Count))
									{
										Report("Wrong PC Index");
										continue;
									}
                                    Peon oPe = (Peon)oPr.P[pn];
									// The child type cycles through four beginner types by the
									// tribe's current peon count; for example, 6 peons give
									// ImpBeginner0+2.
									int ChildTyp = (int)PeonEnum.ImpBeginner0+oPr.P.Count%4;
									PeonTyp oPT = (PeonTyp)PT[ChildTyp];
									// A child is created only if the faced square is free for that
									// child type and the parent has at least 50 Magic, which is
									// then spent.
									if (FreePeon(oPe.X+dirx[oPe.Dir],oPe.Y+diry[oPe.Dir],oPT.bAir,oPT.bMarine) && oPe.Magic>=50)
									{
										oPe.Magic = oPe.Magic - 50;
										CreatePeon(rr,oPe.X+dirx[oPe.Dir],oPe.Y+diry[oPe.Dir],ChildTyp);
										oPr.P[pn] = oPe;
										Player[rr] = oPr;
										Report(oPe.Name+ " creates:"+oPT.Name);
									}
								}else{
									Report("Wrong PS Size");
								}
							}else if (sP.StartsWith("ST"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 1)
								{
									int pn = Convert.ToInt32(saRest[0]);
									if (!IndexInRange(pn, oPr.P.Count))
									{
										Report("Wrong ST Index");
										continue;
									}
									Peon oPe = (Peon)oPr.P[pn];
									PeonTyp oPT = (PeonTyp)PT[oPe.Typ];
									// Only living peons whose type allows stealth can toggle.
									// Switching off is always allowed, but switching on needs
									// Magic above 0.
									if (oPT.bStealth && oPe.Live > 0)
									{
										if (oPe.bStealth)
										{
											oPe.bStealth = false;
										}
										else if (oPe.Magic > 0)
										{
											oPe.bStealth = true;
										}
										oPr.P[pn] = oPe;
										Player[rr] = oPr;
										Report(oPe.Name+ " stealth toggle");
									}
								}else{
									Report("Wrong PS Size");
								}
							}
							// A second command chain for town-centre commands (TP, TD, TC). These
							// codes do not share a prefix with the chain above, so at most one
							// branch in either chain runs for a given entry.
							if (sP.StartsWith("TP"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 3)
								{
									int tcn = Convert.ToInt32(saRest[0]);
									int nx = Convert.ToInt32(saRest[1]);
									int ny = Convert.ToInt32(saRest[2]);
									if (!IndexInRange(tcn, oPr.T.Count) || !OnGameBoard(nx, ny))
									{
										Report("Wrong TP Index");
										continue;
									}
                                    TC oTC = (TC)oPr.T[tcn];
									if (oTC.Live > 0)
									{
										// The old DX/DY square's Foreground is cleared before the
										// point moves, and only for a living town centre.
										gameBoard[oTC.DX,oTC.DY].Foreground = TileIndex.Empty;
										oTC.DX = nx;
										oTC.DY = ny;
										oPr.T[tcn] = oTC;
	                                    Player[rr] = oPr;
										if (DETAIL > 1)
										{
											Report("Auslagerungspunkt gesetzt");
										}
									}
								}
							}else if (sP.StartsWith("TD"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 2)
								{
									int tcn = Convert.ToInt32(saRest[0]);
									if (!IndexInRange(tcn, oPr.T.Count))
									{
										Report("Wrong TD Index");
										continue;
									}
                                    TC oTC = (TC)oPr.T[tcn];
									int target = Convert.ToInt32(saRest[1]);
									bool bFound = false;
									// The queue is searched from its newest entry backward and
									// only the first match is removed. Types 44 and 45 count as
									// the same order, and the removed type's full cost is
									// refunded.
									if (oTC.OrderList.Count > 0)
									{
										for(int io = oTC.OrderList.Count-1;io >= 0;io--)
										{
											if (!bFound)
											{
												int iOrd = (int)oTC.OrderList[io];
												if (IndexInRange(target, PT.Count) && (target == iOrd || (((target == 44) || (target == 45)) && ((iOrd == 44) || (iOrd == 45)))))
												{
													PeonTyp pT = (PeonTyp)PT[target];
													oPr.Food +=  pT.CostFood;
													oPr.Wood +=  pT.CostWood;
													oPr.Gold +=  pT.CostGold;
													oPr.Iron +=  pT.CostIron;
													oPr.Power += pT.CostMagic;
													oTC.OrderList.RemoveAt(io);
													bFound = true;
													oPr.T[tcn] = oTC;
													Report(pT.Name+" deleted from Orderlist");
													Player[rr] = oPr;
													PlayFightSound(oTC.X, oTC.Y, 113);
	                                    		}
											}
										}
									}
									// If nothing queued matched, the unit currently in production
									// (NextPeonTyp) is cancelled and refunded instead. -1000 marks
									// that no unit is in production.
									if (!bFound)
									{
										if (IndexInRange(target, PT.Count) && (target == oTC.NextPeonTyp || (((target == 44) || (target == 45)) && ((oTC.NextPeonTyp == 44) || (oTC.NextPeonTyp == 45)))))
										{
											PeonTyp pT = (PeonTyp)PT[target];
											oPr.Food +=  pT.CostFood;
											oPr.Wood +=  pT.CostWood;
											oPr.Gold +=  pT.CostGold;
											oPr.Iron +=  pT.CostIron;
											oPr.Power += pT.CostMagic;
											oTC.NextPeonTyp = -1000;
											oPr.T[tcn] = oTC;
											Report(pT.Name+" stopped");
											Player[rr] = oPr;
											PlayFightSound(oTC.X, oTC.Y, 113);
                                    	}
									}
									// The Foreground tile at (X-2, Y-4) relative to the town
									// centre is cleared when that square lies inside the board.
									if (Inside(oTC.X-2,oTC.Y-4))
									{
										gameBoard[oTC.X-2,oTC.Y-4].Foreground = 0;
									}
								}
							}else if (sP.StartsWith("TC"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 2)
								{
									int tcn = Convert.ToInt32(saRest[0]);
									if (!IndexInRange(tcn, oPr.T.Count))
									{
										Report("Wrong TC Index");
										continue;
									}
                                    TC oTC = (TC)oPr.T[tcn];
									int target = Convert.ToInt32(saRest[1]);
									// A negative target encodes an upgrade as -(index+1); for
									// example, target -3 means UpgradeTyp index 2. The negative
									// value itself is what gets queued.
									if (target<0)
									{
										int Typ = -target-1;
										if (!IndexInRange(Typ, UT.Count))
										{
											Report("Wrong TC Index");
											continue;
										}
										UpgradeTyp UT1 = (UpgradeTyp)UT[Typ];
										// Upgrades also check and spend Stone, which the unit
										// branch below does not.
										if (UT1.CostFood <= oPr.Food && UT1.CostIron <= oPr.Iron && UT1.CostWood <= oPr.Wood && UT1.CostStone <= oPr.Stone && UT1.CostGold <= oPr.Gold && UT1.CostMagic <= oPr.Power)
										{
											oPr.Food = oPr.Food - UT1.CostFood;
											oPr.Wood = oPr.Wood - UT1.CostWood;
											oPr.Gold = oPr.Gold - UT1.CostGold;
											oPr.Iron = oPr.Iron - UT1.CostIron;
											oPr.Stone = oPr.Stone - UT1.CostStone;
											oPr.Power = oPr.Power - UT1.CostMagic;
											oTC.OrderList.Add(target);
											Report("Upgrade "+Typ);
											oPr.T[tcn] = oTC;
											Player[rr] = oPr;
										}
									}else{
										if (target<PT.Count)
										{
											PeonTyp pT = (PeonTyp)PT[target];
											int PowerCost = pT.CostMagic;
											// MagicPerson's Magic cost rises by 10 for each one
											// the player already counts; for example, base 20 with
											// 3 existing gives 50.
											if (target == (int)PeonEnum.MagicPerson)
											{
												PowerCost = pT.CostMagic + (int)oPr.UnitCtr[(int)PeonEnum.MagicPerson]*10;
											}
											// Resources are spent when the order is queued, and
											// the unit type index is added to the town centre's
											// OrderList.
											if (pT.CostFood <= oPr.Food && pT.CostWood <= oPr.Wood && pT.CostGold <= oPr.Gold && pT.CostIron <= oPr.Iron && PowerCost <= oPr.Power)
											{
												oPr.Food = oPr.Food - pT.CostFood;
												oPr.Wood = oPr.Wood - pT.CostWood;
												oPr.Gold = oPr.Gold - pT.CostGold;
												oPr.Iron = oPr.Iron - pT.CostIron;
												oPr.Power = oPr.Power - PowerCost;
		                                        oTC.OrderList.Add(target);
												oPr.T[tcn] = oTC;
												Report(pT.Name+" added 2 Orderlist");
												Player[rr] = oPr;
												PlayFightSound(oTC.X, oTC.Y, pT.FightSound);
											}
										}
										else
										{
											// Targets at or beyond PT.Count are special orders
											// with fixed or derived costs. All costs start at
											// zero, so a case that sets only some of them leaves
											// the rest free.
											int CostWood = 0;
											int CostStone = 0;
											int CostGold = 0;
											int CostMagic = 0;
											int CostFood = 0;
											int CostIron = 0;
											switch(target)
											{
											// Upgrade steps cost the difference between the next
											// and the current building type's wood and stone; for
											// example, 120 minus 80 wood gives 40.
											case 1000:
												TCTyp TC1 = (TCTyp)TCT[(int)TCTyps.BuildFort];
												TCTyp TC2 = (TCTyp)TCT[(int)TCTyps.BuildWatchTower];
												CostWood = TC2.CostWood - TC1.CostWood;
												CostStone = TC2.CostStone - TC1.CostStone;
												// Resetting TCSelected forces the town-centre screen
												// to refresh for the local player's selected centre.
												if (rr==plnr && tcn == TCSelected)
												{
													TCSelected = -1; // Force update of TC-Screen
												}
												break;
											case 1001:
												TCTyp TC3 = (TCTyp)TCT[(int)TCTyps.BuildWatchTower];
												TCTyp TC4 = (TCTyp)TCT[(int)TCTyps.BuildTower];
												CostWood = TC4.CostWood - TC3.CostWood;
												CostStone = TC4.CostStone - TC3.CostStone;
												if (rr==plnr && tcn == TCSelected)
												{
													TCSelected = -1; // Force update of TC-Screen
												}
												break;
											case 1002:
												TCTyp TC5 = (TCTyp)TCT[(int)TCTyps.BuildTower];
												TCTyp TC6 = (TCTyp)TCT[(int)TCTyps.BuildWall];
												CostWood = TC6.CostWood - TC5.CostWood;
												CostStone = TC6.CostStone - TC5.CostStone;
												if (rr==plnr && tcn == TCSelected)
												{
													TCSelected = -1; // Force update of TC-Screen
												}
												break;
											case 1003:
												CostWood = 0;
												CostGold = 0;
												if (rr==plnr && tcn == TCSelected)
												{
													TCSelected = -1; // Force update of TC-Screen
												}
												break;
											case 1004:
											case 1005:
												CostWood = 10;
												CostGold = 1;
												break;
											case 1006:
											case 1007:
												CostWood = 20;
												CostGold = 2;
												break;
											case 1008:
											case 1009:
												CostWood = 30;
												CostGold = 3;
												break;
											case 1010:
											case 1011:
											case 1012:
												CostWood = 50;
												CostMagic = 2;
												break;
											case 1015:
												TCTyp TD1 = (TCTyp)TCT[(int)TCTyps.BuildAlche];
												TCTyp TD2 = (TCTyp)TCT[(int)TCTyps.BuildUniversity];
												CostWood = TD2.CostWood - TD1.CostWood;
												CostStone = TD2.CostStone - TD1.CostStone;
												break;
											case 1018:
												CostFood = 100;
												break;
											// These orders are priced in Gold at the current
											// exchange rates, while the paired even codes cost 100
											// of a raw resource.
											case 1019:
												CostGold = FoodRate;
												break;
											case 1020:
												CostWood = 100;
												break;
											case 1021:
												CostGold = WoodRate;
												break;
											case 1022:
												CostStone = 100;
												break;
											case 1023:
												CostGold = StoneRate;
												break;
											case 1024:
												CostIron = 100;
												break;
											case 1025:
												CostGold = IronRate;
												break;
											case 1026:
												CostIron = 20;
												CostMagic = 2;
												break;
											case 1027:
												TCTyp TE1 = (TCTyp)TCT[2];
												TCTyp TE2 = (TCTyp)TCT[(int)TCTyps.BuildWatchTower2];
												CostWood = TE2.CostWood - TE1.CostWood;
												CostStone = TE2.CostStone - TE1.CostStone;
												break;
											case 1028:
												CostIron = 20;
												break;
											case 1029:
												CostIron = 20;
												CostMagic = 2;
												break;
											case 1016:
											case 1017:
												break;
									
											// Any unlisted code costs 20 wood and 5 gold, while
											// 1016 and 1017 cost nothing.
											default:
												CostWood = 20;
												CostGold = 5;
												break;
											}
											// The order is queued only when every cost is covered.
											// Note that it is the code itself, not the cost, that
											// is added to OrderList.
											if (oPr.Wood >= CostWood && oPr.Stone >= CostStone && oPr.Gold >= CostGold && oPr.Power >= CostMagic && oPr.Food >= CostFood && oPr.Iron >= CostIron)
											{
												oPr.Stone = oPr.Stone - CostStone;
												oPr.Wood = oPr.Wood - CostWood;
												oPr.Power = oPr.Power - CostMagic;
												oPr.Gold = oPr.Gold - CostGold;
												oPr.Iron = oPr.Iron - CostIron;
												oPr.Food = oPr.Food - CostFood;
		                                        oTC.OrderList.Add(target);
												oPr.T[tcn] = oTC;
												Report("added 2 Orderlist");
												Player[rr] = oPr;
												PlayFightSound(oTC.X, oTC.Y, 112);
											}
										}
									}
								}
							}
							// Ends cooperative play for everyone. The message names the declaring
							// slot's direction, or says "Your" when it is the local player, and
							// stays for 600 display ticks.
							if (sP.StartsWith("WAR"))
							{
								bCooperative = false;
								if (rr==plnr)
								{
									DisplayText = "Your Empire declares War";
								}
								else
								{
									switch(rr)
									{
									case 0:
										DisplayText = "The northern Empire declares war";
										break;
									case 1:
										DisplayText = "The western Empire declares war";
										break;
									case 2:
										DisplayText = "The southern Empire declares war";
										break;
									case 3:
										DisplayText = "The eastern Empire declares war";
										break;
									}
								}
								DisplayCtr = 600;
							}
							// Places a new building or resource of TCTyp Typ at (x,y) after
							// checking the index, the board coordinates and, for full buildings on
							// the left board part, the whole footprint.
							if (sP.StartsWith("RE"))
							{
								string sRest = sP.Substring(2);
								String[] saRest = sRest.Split(',');
								if (saRest.Length == 3)
								{
									int Typ = Convert.ToInt32(saRest[0]);
									int x = Convert.ToInt32(saRest[1]);
									int y = Convert.ToInt32(saRest[2]);
									if (!IndexInRange(Typ, TCT.Count) || !OnGameBoard(x, y))
									{
										Report("Wrong RE Index");
										continue;
									}
									TCTyp oTT = (TCTyp)TCT[Typ];
									// Buildings four wide are anchored at their bottom row, so
									// their footprint starts three rows above y.
									int iTop = oTT.w == 4 ? y-3 : y;
									if (x<MAX_Lab && oTT.bFullBuilding && (!OnGameBoard(x, iTop) || !OnGameBoard(x+oTT.w-1, iTop+oTT.h-1)))
									{
										Report("Wrong RE Index");
										continue;
									}
									// A Middle value of 50000 or more marks a square that already
									// holds a resource, so building there is refused. Stone and
									// Iron are checked here too.
									if ((int)gameBoard[x,y].Middle < 50000 && oTT.CostWood <= oPr.Wood && oTT.CostStone <= oPr.Stone && oTT.CostIron <= oPr.Iron && oTT.CostGold <= oPr.Gold)
									{
										oPr.Wood = oPr.Wood - oTT.CostWood;
										oPr.Stone = oPr.Stone - oTT.CostStone;
										oPr.Iron = oPr.Iron - oTT.CostIron;
										oPr.Gold = oPr.Gold - oTT.CostGold;
										Player[rr] = oPr;
										Resource R = new Resource();
										R.X = x;
										R.Y = y;
										// The remaining build time is the type's ProductionTime
										// times ProductionTimeMultiplicator; Ctr starts at the
										// building height in pixels (h*32).
										R.Value = oTT.ProductionTime*ProductionTimeMultiplicator;
										R.Animation = oTT.Animation;
										R.Typ = -Typ-1;  // 0->-1   1->-2    2->-3   3->-4  
										R.Ctr = oTT.h*32;
										// Several types pick an animation variant from the
										// square's coordinates; for example, BuildFort at (5,8)
										// gives (13%3)*2 = +2, and at (5,7) it gives +0.
										if (Typ == 7 && (x+y)%2 == 0)
										{
											R.Animation = oTT.Animation - 2;
										}
										if (Typ == (int)TCTyps.BuildFort)
										{
											R.Animation = oTT.Animation+(x+y)%3*2;
										}
										if (Typ == (int)TCTyps.BuildTower)
										{
											R.Animation = oTT.Animation+(x+y)%2*30;
										}
										if (Typ == 11 && (x+y)%2 == 0)
										{
											R.Animation = oTT.Animation + 2;
										}
										if (Typ == 14)
										{
											R.Animation = oTT.Animation+(x+y)%3*2+(plnr*2*15);
										}
										if (Typ == (int)TCTyps.BuildKathedrale && (x+y)%2 == 0)
										{
											R.Animation = oTT.Animation + 15;
										}
										if (Typ == (int)TCTyps.BuildFarm2 && (x+y)%2 == 0)
										{
											R.Animation = oTT.Animation + 2;
										}
										// AddRes returns the new resource's index, and Middle is
										// set to 50000 plus that index, which is the marker tested
										// before placement.
										int ri = AddRes(R);
										gameBoard[R.X,R.Y].Middle = (TileIndex)(50000+ri);
										if (x<MAX_Lab)
										{
											if (oTT.bFullBuilding)
											{
												// Ground tiles under the footprint whose value is in
												// 2700..2729 are replaced with 2701..2715. For
												// example, Round 4 at (10,6) with offsets 0,0 gives
												// 20%15+1 = 6, so 2706.
												if (oTT.w == 4)
												{
													for(int rw=0;rw<oTT.w;rw++)
													{
														for(int rh=0;rh<oTT.h;rh++)
														{
															int Gr = (int)gameBoard[x+rw,y+rh-3].Ground;
															// The four-wide case offsets rows by -3 to match the
															// raised anchor computed above.
															if(Gr >= 2700 && Gr < 2700+30)
															{
																gameBoard[x+rw,y+rh-3].Ground = (TileIndex)(2700+(Round+x+rw+y+rh)%15+1);
															}
														}
													}
												}
												else
												{
													for(int rw=0;rw<oTT.w;rw++)
													{
														for(int rh=0;rh<oTT.h;rh++)
														{
															int Gr = (int)gameBoard[x+rw,y+rh].Ground;
															if(Gr >= 2700 && Gr < 2700+30)
															{
																gameBoard[x+rw,y+rh].Ground = (TileIndex)(2700+(Round+x+rw+y+rh)%15+1);
															}
														}
													}
												}
											}
											else if (Typ != (int)TCTyps.BuildPipe)
											{
												// Single-square placements other than BuildPipe
												// retile only their own square, using the same
												// formula.
												int Gr = (int)gameBoard[x,y].Ground;
												if(Gr >= 2700 && Gr < 2700+30)
												{
													gameBoard[x,y].Ground = (TileIndex)(2700+(Round+x+y)%15+1);
												}
											}
										}
									}
								}
							}
						}
					}
					// iWaiting4Others is reset because an exchange completed, while on the waiting
					// path it counts failed attempts.
					TestPhase = 94;
					iWaiting4Others = 0;
					bCont = true;
				}else{
					TestPhase = 95;
					// A reply such as "Waiting3" sets TotalWaiting to 3; the length check ensures
					// digits follow the prefix.
					if (sReceive.StartsWith("Waiting") && sReceive.Length > 7)
					{
						TotalWaiting = Convert.ToInt32(sReceive.Substring(7));
					}
					// bCont = false makes the next pass resend the same message, so the order
					// already removed from OrderList is not lost or duplicated.
					Thread.Sleep(5);
					iWaiting4Others ++;
					bCont = false;
				}
			}
		}

		/// <summary>
		/// Half-open check: a negative index or a zero count always fails.
		/// </summary>
		private static bool IndexInRange(int index, int count)
		{
			return index >= 0 && index < count;
		}

		/// <summary>
		/// Uses the actual array dimensions of gameBoard, so it stays correct whatever board size
		/// was allocated.
		/// </summary>
		private bool OnGameBoard(int x, int y)
		{
			return x >= 0 && y >= 0 && x < gameBoard.GetLength(0) && y < gameBoard.GetLength(1);
		}
	}
}
