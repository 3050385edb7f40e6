/*
 * Turns the mouse state over board cell (x,y) into edge-scroll flags, selection changes, camera
 * jumps and order strings queued through AddOrder. Buttons are polled through Control.MouseButtons
 * on each call, so bLMouseDown and bRMouseDown are what separate a fresh press from a held button
 * or a release. With the left button, full-screen mode first hit-tests DisplayButton and ends the
 * call on a hit; otherwise the click places the armed building or selects a TC or peon nearby.
 * Releasing after a drag selects peons in the rectangle cx1..cx2, cy1..cy2. A right press moves
 * the selected peons in formation, sends the selected TC to a cell, or moves the view through
 * special tiles.
 */
using System;
using System.Collections;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Does nothing unless x lies in [0, 2*MAX_Lab+2*Ocean) and y in [0, MAX_Lab+2*Ocean), so a
		/// call outside the board leaves the mouse-down flags unchanged as well.
		/// </summary>
		private void GetMouseInput(int x, int y)
		{
			// Edge margin for scrolling: for example, bScrollUp is set while my<32 and
			// bScrollRight while mx>DW-64, since the right edge subtracts a further 32.
			int b=32;
			if (x>=0 && x<MAX_Lab*2+Ocean*2 && y>=0 && y<MAX_Lab+Ocean*2)
			{
				if (bCursorInside || bFull)
				{
					bScrollUp=(my<b);
					bScrollRight=(mx > DW-b-32);
					if (mx>0)
					{
						if (DETAIL>4)
						{
							Report("mx:"+mx);
						}
						// Outside full-screen mode, left scrolling is only switched off, and only
						// while mx>0; at mx<=0 the flag keeps its previous value.
						if (!bFull) bScrollLeft=false;
					}
					if (bFull) bScrollLeft=(mx<b);

					bScrollDown=(my>DH-b);
				
					// The equality test means left and right held together count as neither
					// button.
					if (Control.MouseButtons==MouseButtons.Left)
					{
						// cx1,cy1 are fixed on the press and cx2,cy2 follow the cursor while the
						// button is held; the release branch uses them as the drag rectangle.
						if (!bLMouseDown)
						{
							cx1=x; cy1=y;
						}
						cx2=x; cy2=y;
						PlayerTyp pl=(PlayerTyp)Player[plnr];
						bool bButton=false;
						if (bFull)
						{
							try
							{
								if (DisplayButton.Count>0)
								{
									for (int j=0; j<DisplayButton.Count;j++)
									{
										ButtonTile h1=(ButtonTile)DisplayButton[j];
										int hoehe=16;
									
										// mx is shifted by 16 before the test, so a button with
										// X=100 and W=40 is hit for mx from 84 to 123.
										if (mx+hoehe>=h1.X && mx+hoehe<h1.X+h1.W && my>=h1.Y && my<h1.Y+h1.H)
										{
											bButton=true;
											// Acting only when the button was not already down
											// keeps a held button from repeating the action on
											// every call.
											if (!bLMouseDown)
											{
						
												// Division binds first, so the index is
												// 105+((Round/4)%6); with Round=30 that is 105+7%6 =
												// 106.
												PlayLobbySound(105+Round/4 % 6);
												int iKind=h1.Typ;
												// TC Baschah
												if (TCSelected>=0)
												{
													// A negative kind is an index into UT: -1 gives
													// UT[0] and -3 gives UT[2]. The order still carries
													// the negative kind, and it is only sent if all six
													// costs are covered.
													if (iKind<0)
													{
														int iUpgrade=-iKind-1;
														UpgradeTyp u1=(UpgradeTyp)UT[iUpgrade];
														if (u1.CostFood<=pl.Food && u1.CostIron<=pl.Iron && u1.CostWood<=pl.Wood && u1.CostStone<=pl.Stone && u1.CostGold<=pl.Gold && u1.CostMagic<=pl.Power)
														{
															AddOrder("TC"+TCSelected+","+iKind);
															LastShowTCTyp=-1;
														}
													} else
													{
														// Kinds below PT.Count are queued with no cost check
														// here; Ctrl queues 5 and Shift 10, and Shift wins
														// if both are held.
														if (iKind<PT.Count)
														{
															int howmany=1;
															if ((Control.ModifierKeys & Keys.Control) == Keys.Control) howmany=5;
															if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) howmany=10;												
															for (int n=0; n<howmany; n++)
															{
																AddOrder("TC"+TCSelected+","+iKind);
															}
														} else
														{
															int howmany=1;
															// Only kinds 1018 to 1025 may be repeated with Ctrl
															// or Shift; every other special kind is queued at
															// most once per click.
															if (iKind>=1018 && iKind<=1025)
															{
																if ((Control.ModifierKeys & Keys.Control) == Keys.Control) howmany=5;
																if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) howmany=10;
															}
															for (int n=0; n<howmany; n++)
															{
																int food=0; int wood=0; int stone=0; int magic=0; int gold=0; int iron=0;
																switch (iKind)
																{
																	// Upgrade costs are the wood and stone differences
																	// between two TCT entries; e.g. 50 wood for TCT[12]
																	// against 20 for TCT[4] asks 30 wood.
																	case 1000: // Stoneworker
																		TCTyp t1=(TCTyp)TCT[4]; // Campfire
																		TCTyp t2=(TCTyp)TCT[12]; // Stoneworker
																		wood=t2.CostWood-t1.CostWood;
																		stone=t2.CostStone-t1.CostStone;
																		break;
																	case 1001: // Forge
																		t1=(TCTyp)TCT[12]; // Stoneworker
																		t2=(TCTyp)TCT[13]; // Forge
																		wood=t2.CostWood-t1.CostWood;
																		stone=t2.CostStone-t1.CostStone;
																		break;
																	case 1002: // Silversmith
																		t1=(TCTyp)TCT[13]; // Forge
																		t2=(TCTyp)TCT[10]; // Silversmith
																		wood=t2.CostWood-t1.CostWood;
																		stone=t2.CostStone-t1.CostStone;
																		break;
																	case 1004: // Food Production I
																	case 1005: // Food Production II + Farmer
																		wood=10;
																		gold=1;
																		break;
																	case 1006: // Food Production III + Farmer
																	case 1007: // Food Production IV+ Farmer
																		wood=20;
																		gold=2;
																		break;
																	case 1008: // Food Production V + Farmer
																	case 1009: // Food Production VI+ Farmer
																		wood=30;
																		gold=3;
																		break;
																	
																	case 1010: // Weaponsmith + Soldier
																	case 1011: // Weaponsmith + Soldier
																	case 1012: // Weaponsmith + Soldier
																		wood=50;
																		magic=2;
																		break;
																	case 1015: // Taverne
																		t1=(TCTyp)TCT[36]; // (Campfire)
																		t2=(TCTyp)TCT[42]; // (Taverne)
																		wood=t2.CostWood-t1.CostWood;
																		stone=t2.CostStone-t1.CostStone;
																		break;
																	case 1018: // Research
																		food=100;
																		break;
																	case 1019: // Research Food
																		gold=FoodRate;
																		break;
																	case 1020: // Research Wood
																		wood=100;
																		break;
																	case 1021: // Research Wood
																		gold=WoodRate;
																		break;
																	case 1022: // Research Stone
																		stone=100;
																		break;
																	case 1023: // Research Stone
																		gold=StoneRate;
																		break;
																	case 1024: // Research Iron
																		iron=100;
																		break;
																	case 1025: // Research Iron
																		gold=IronRate;
																		break;
																	case 1026: // Lexicon
																		iron=20;
																		magic=2;
																		break;
																	case 1027: // Translator
																		t1=(TCTyp)TCT[2];
																		TCTyp t3=(TCTyp)TCT[71];
																		wood=t3.CostWood-t1.CostWood;
																		stone=t3.CostStone-t1.CostStone;
																		break;
																	// Parliament
																	case 1003: 
																	case 1016: 
																	case 1017: 
																		break;
																	// Military Academy
																	default: // UnitKind
																		wood=20;
																		gold=5;
																		break;
																}
																// All six stocks are compared here, with magic
																// checked against pl.Power.
																if (pl.Wood>=wood && pl.Stone>=stone && pl.Gold>=gold && pl.Power>=magic && pl.Food>=food && pl.Iron>=iron)
																{
																	AddOrder("TC"+TCSelected+","+iKind);
																	LastShowTCTyp=-1;
																}
															}
															// Cleared whether or not any order went out.
															LastShowTCTyp=-1;
														}
													}
												}

												// Peon Baschah
												if (PeonSelected>=0)
												{
													// Negative codes are special peon commands, checked
													// before the ranges of positive codes.
													if (h1.Typ==-991) // Apokalypse
													{
														if (!bApokalypse)
														{
															AddOrder("APO");
															LastShowPeonTyp=-1;
														}
													} else if (h1.Typ==-992)
													{
														// Only arms the cursor; the banner order is built at
														// the next board click, in the -992 branch further
														// down.
														bBuildCursor=true;
														iBaustelle=h1.Typ;
													} else if (h1.Typ==-994)
													{
														// Every peon flagged in AT gets its own order, not
														// only PeonSelected.
														for (int n=0;n<AT.Count;n++)
														{
															if ((bool)AT[n]) AddOrder("ST"+n);
														}
													} else if (h1.Typ==-993)
													{
														for (int n=0;n<AT.Count;n++)
														{
															if ((bool)AT[n]) AddOrder("PC"+n);
														}
													} else if (h1.Typ==-999)
													{
														bBuildCursor=true;
														iBaustelle=h1.Typ;
													} else if (h1.Typ>=-998 && h1.Typ<=-995)
													{
														// Maps -995..-998 to 0..3; for example -997 gives
														// -(-2) = 2.
														int itemp=-(h1.Typ+995)+0;
														LastShowPeonTyp=-1;
														for (int n=0;n<AT.Count;n++)
														{
															if ((bool)AT[n]) 
															{
																AddOrder("PS"+n+","+itemp);
															}
														}
													} else if (h1.Typ==230467) // Cancel
													{
														// Cancel disarms the build cursor and clears both
														// the leading peon and every AT flag.
														bBuildCursor=false;
														PeonSelected=-1;
														for (int n=0;n<AT.Count;n++) AT[n]=false;
													} else if (h1.Typ==100000)
													{//	Toggle
														Groupie();
													}
													else if (h1.Typ!=230468) // Next Idle unit is handled below
													{
														if (h1.Typ>=10000 && h1.Typ<20000)
														{
															// The offset 0..9999 indexes pe.L, and the order
															// carries that slot's current value.
															int i=h1.Typ-10000; // Wert des Typs 0-3, [0] Waffe, [1] Ruestung, [2] Armbrust and [3] Bogen
															Peon pe=(Peon)pl.P[PeonSelected];
															int ii=(int)pe.L[i];
															AddOrder("PI"+PeonSelected+","+i+","+ii);
															LastShowPeonTyp=-1;
														}
														else if (h1.Typ>=20000 && h1.Typ<30000) // Domestic Animals define
														{
															if (h1.Typ>19999)
															{
																int i=h1.Typ-20000;
																AddOrder("PD"+PeonSelected+","+i);
																LastShowPeonTyp=-1;
															}
														} 
														else
														{
															// Every remaining code, including a non-negative TCT
															// index, arms the build cursor with that code as
															// iBaustelle.
															bBuildCursor=true;
															iBaustelle=h1.Typ;
														}
													}
												}
								
												// Reached whether or not a peon is selected; Ctrl
												// picks AllIdle, Shift PrevIdle, otherwise NextIdle.
												if (h1.Typ==230468) // Next Idle
												{
													if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
													{
														AllIdle();
													} else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
													{
														PrevIdle();
													} else
													{
														NextIdle();
													}
													// Blocks the calling thread for half a second after
													// the jump.
													Thread.Sleep(500);
												}
												else if (h1.Typ==230469) // Alarm Location
												{
													// Moves the view to the stored alarm position and
													// resets Alarm.
													vx=AlarmX;
													vy=AlarmY;
													Alarm=0;
													// Stop alarm
													DisplayText2="  ";
													DisplayCtr2=0;
													Thread.Sleep(500);
												}

												else if (h1.Typ>100000) // Group
												{												
													// The old selection is replaced: only living members
													// get flagged, and the first living one leads and
													// centres the view.
													for (int n=0;n<AT.Count;n++) AT[n]=false;
													ArrayList aj=(ArrayList)Group[h1.Typ-100001];
													bool bFirs=false;
													for (int nn=0;nn<aj.Count;nn++)
													{
														int n=(int)aj[nn];
														Peon p1=(Peon)pl.P[n];
														if (!bFirs && p1.Live>0)
														{
															bFirs=true;
															PeonSelected=n;
															vx=p1.X;
															vy=p1.Y;
														}
														
														if (p1.Live>0) AT[n]=true;
													}
													// iGroup is kept so a later right-click uses that
													// group's Distance and Formation.
													iGroup=(int)h1.Typ-100001;
													ShowPeon();
													Thread.Sleep(500);
												}
											}
										}
									}
								}
							} catch (Exception eins)
							{
								// Any exception in the button handling is reported and dropped,
								// and the method carries on with bButton as it stood.
								Report("FullScreenInput:"+eins.Message);
							}

						}
						// bPress is true only on the first call of a press, since it is read
						// before bLMouseDown is set.
						bool bPress=!bLMouseDown;
						bLMouseDown=true;
						// A button hit ends the call, so board clicks and the right button are
						// skipped; bLMouseDown stays set so the release is still seen.
						if (bButton) return;
						// Placement only happens away from the outer cell on each side and above
						// the last rows of the board.
						if (bBuildCursor && x>=1 && x<Ocean*2+MAX_Lab*2-1 && y>=1 && y<Ocean*2+MAX_Lab-5) // eg not below info lines
						{
							PlayLobbySound(105+Round/4 % 6);
							// A wall needs the peon's Magic to equal its type's full Magic, a free
							// target cell and a non-negative CloseBy result.
							if (iBaustelle==-999 && PeonSelected>-1) // Wall planing
							{
							
								Peon p2=(Peon)pl.P[PeonSelected];
								PeonTyp p2t=(PeonTyp)PT[p2.Typ];
								if (p2.Magic==p2t.Magic && FreeWay(x,y,0,false)==0 && CloseBy(p2.X,p2.Y,x,y)>=0)
								{
									AddOrder("PB"+PeonSelected+","+x+","+y);
									bBuildCursor=false; // Only once
								}
							}
							if (iBaustelle==-992 && PeonSelected>-1) // Holy Site Banner planing
							{
								Peon p2=(Peon)pl.P[PeonSelected];
								PeonTyp p2t=(PeonTyp)PT[p2.Typ];
								// The banner needs Magic of at least 75 and a target within the
								// peon's Horizont, and the order carries the cell offset by -10 on
								// each axis.
								if (p2.Magic>=75 && InRange(p2.X,p2.Y,x,y,p2t.Horizont))
								{
									AddOrder("TH"+PeonSelected+","+(x-10)+","+(y-10));
									bBuildCursor=false; // Only once
								}
							}
							// A non-negative iBaustelle is an index into TCT, and each kind of
							// building has its own placement rule below.
							if (iBaustelle>=0 && PeonSelected>-1) // Something else was planed
							{

								TCTyp t2 = (TCTyp)TCT[iBaustelle];
								bool baubar=true;
								if (t2.bHoly) // This we build onto the Holy site, so it's far less easy to place
								{
									bool bHolyPlace=false;
									// Scans a ring one cell wider than the footprint, starting at
									// (-1,-1). The first 3031 tile found moves x,y onto it and
									// ends the scan; any other non-empty Middle, or an empty
									// Ground, met on the way makes the site unbuildable.
									for (int i=-1;!bHolyPlace && i<t2.w+1;i++)
										for (int j=-1;!bHolyPlace && j<t2.h+1;j++) 
										{
											if (gameBoard[x+i,y+j].Middle!=(TileIndex)00) 
											{
												if (gameBoard[x+i,y+j].Middle==(TileIndex)3031) 
												{
													bHolyPlace=true; x+=i; y+=j;
												} else baubar=false;
											}
											if (gameBoard[x+i,y+j].Ground==(TileIndex)00) baubar=false;
										}
									if (gameBoard[x,y].Middle==(TileIndex)3031) {bHolyPlace=true;} else baubar=false;
									if (!bHolyPlace) baubar=false;
								} else if (t2.bMine) // Mines may be placed exactly over the crop
								{
									// A mine is only placed on the matching resource tile: TCT 47
									// on 3002, 48 on 3003 and 49 on 3005.
									baubar=false;
									if (gameBoard[x,y].Middle==(TileIndex)3002 && iBaustelle==47) baubar=true; // Iron Mine
									if (gameBoard[x,y].Middle==(TileIndex)3003 && iBaustelle==48) baubar=true; // Gold Mine
									if (gameBoard[x,y].Middle==(TileIndex)3005 && iBaustelle==49) baubar=true; // Stone Mine
								} else if (iBaustelle==66) // Bridge needs no space at all
								{
									baubar=false;
									if (gameBoard[x,y].Ground==(TileIndex)3136) baubar=true;
									if (gameBoard[x,y].Middle!=(TileIndex)00) baubar=false;
								} else if (t2.w>1 || t2.h>1)
								{
									// Whatever the real w and h, only the 2x2 block from (x,y) to
									// (x+1,y+1) is checked.
									for (int k=0;k<2;k++) for (int l=0;l<2;l++)
									{
										if (gameBoard[x+k,y+l].Middle!=(TileIndex)00) baubar=false;
										if (gameBoard[x+k,y+l].Ground==(TileIndex)00) baubar=false;
										if (FreeWay(x+k,y+l,0,false)!=0) baubar=false;
									}
								} else 
								{
									if (gameBoard[x,y].Middle!=(TileIndex)00) baubar=false;
									if (gameBoard[x,y].Ground==(TileIndex)00) baubar=false;
									if (FreeWay(x,y,0,false)!=0) baubar=false;
								}
								// Food and magic are not compared here, only wood, stone, gold and
								// iron.
								if (baubar && t2.CostWood<=pl.Wood && t2.CostStone<=pl.Stone && t2.CostGold<= pl.Gold && t2.CostIron <=pl.Iron)
								{
									// x1..x2 and y1..y2 are half-open ranges; a plain click covers
									// the single cell (x,y).
									int x1=x; int x2=x+1;
									int y1=y; int y2=y+1;
									if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) // Range Building
									{
										Report("Shift"+x+":"+y);
										// sx==0 means no first corner is stored, so a range can't
										// begin at column 0. After the second corner the range
										// collapses to a single row or column along its longer
										// side, except for type 57.
										// A held button comes here every round; only the press itself sets a corner.
										if (sx==0 && bPress)
										{ // First placement
											sx=x;
											sy=y;
										} else if (bPress)
										{ // second placement
											// Example: corners (10,5) and (14,7) give x 10..15 and
											// y 5..8. The range is wider than it is tall, so y2
											// becomes 6, leaving one row at y=5 stepped by t2.w.
											if (sx<x) {x1=sx; x2=x+1;} else {x1=x; x2=sx+1;}
											if (sy<y) {y1=sy; y2=y+1;} else {y1=y; y2=sy+1;}
											if (iBaustelle!=57) // Forest not single line
											{
												if (x2-x1>y2-y1) y2=y1+1;
												else x2=x1+1;
											}
											sx=0;
											for (int xx=x1; xx<x2;xx+=t2.w) for (int yy=y1; yy<y2;yy+=t2.h)
											{
												// A cell is only planned where FreePeon reports it
												// free.
												if (FreePeon(xx,yy,false,false))
												{
													AddOrder("RE"+iBaustelle+","+xx+","+yy); // Raise prio
												}
											}
											for (int n=0;n<AT.Count;n++)
											{
												if ((bool)AT[n]) 
												{
													// Every selected peon is sent to the range's corner
													// (x1,y1) with the search distance and the fixed 7.
													int iMax=6; // Build distance
													if (iBaustelle==21 || iBaustelle==46 || iBaustelle==57) iMax=15; //Wall / Farm / Forest
													AddOrder("PW"+n+","+x1+","+y1+","+iMax+","+7);													
												}
											}
										}
									} else
									{
										// A plain click drops any half-made range, and Ctrl leaves
										// the cursor armed for more placements.
										sx=0;
										if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
										{
											bBuildCursor=false; // Only once. Otherwise its untilcanceld
										}
										AddOrder("RE"+iBaustelle+","+x+","+y);
										for (int n=0;n<AT.Count;n++)
										{
											if ((bool)AT[n]) 
											{
												int iMax=6; // Build distance
												if (iBaustelle==21 || iBaustelle==46 || iBaustelle==57) iMax=15; //Wall / Farm / Forest
												AddOrder("PW"+n+","+x+","+y+","+iMax+","+7);
											}
										}
									}
								}
							}
						} else  // baut nicht, cursor aus
						{
							// Selection mode: the group is forgotten, so a later formation move
							// uses the defaults.
							iGroup=-1;
							// TC erstmal checken
							bool found=false;
							// Starting at 3 means only objects within Manhattan distance 2
							// qualify; a TC at (10,10) is taken for a click at (11,11) but not at
							// (12,11).
							int best=3;
							int bestx=-1;
							// TCs zuerst
							if (!found)
							{
								for (int i=0; i<pl.T.Count; i++)
								{
									if (!found)
									{
										TC b1=(TC)pl.T[i];
										if (b1.Live>0)
										{
											int dist=Math.Abs(b1.X-x)+Math.Abs(b1.Y-y);
											if (dist<best)
											{
												best=dist;
												bestx=i;
											}
											// An exact hit wins and stops the scan of the
											// remaining TCs.
											if (b1.X==x && b1.Y==y)
											{
												found=true;
												bestx=i;
											}
										}
									}
								}
								// A TC that is only near still leaves found false, so peons are
								// scanned next.
								if (bestx>-1)
								{
									PeonSelected=-1;
									TCSelected=bestx;
									SelectedRound=Round;
									for (int i=0; i<AT.Count; i++) AT[i]=false;
								}
								else
								{
									TCSelected=-1;
								}
							}
							//...und dann Peons
							if (!found)
							{
								// best is not reset, so a peon must lie strictly nearer than the
								// TC already found to take the selection over.
								bestx=-1;
								for (int i=0; i<pl.P.Count; i++)
								{
									if (!found)
									{
										Peon b1 = (Peon)pl.P[i];
										// Peons whose Status is 18 can't be picked, here or by a
										// drag.
										if (b1.Live>0 && b1.Status!=18)
										{
											int dist=Math.Abs(b1.X-x)+Math.Abs(b1.Y-y);
											if (dist<best)
											{
												best=dist;
												bestx=i;
											}
											if (x==b1.X && y==b1.Y)
											{
												found=true;
												bestx=i;
											}
										}
									}
								}
								if (bestx>-1)
								{
									Peon p1 = (Peon)pl.P[bestx];
									int kind=p1.Typ;
									// Ctrl adds to the current selection instead of replacing it.
									if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
									{
										for (int i=0; i<AT.Count; i++) AT[i]=false;
									}
									AT[bestx]=true;
									PeonSelected=bestx;
									TCSelected=-1;
									SelectedRound=Round;
									// A second click within 50 rounds of the last release also
									// selects every living peon of the same type inside that
									// type's Horizont square around the click.
									if (LastClickRound+50>Round) // doppelklick
									{
										for (int i=0; i<pl.P.Count; i++)
										{
												Peon b1 = (Peon)pl.P[i];
												if (b1.Live>0 && b1.Typ==kind)
												{
													PeonTyp b1t=(PeonTyp)PT[b1.Typ];
													if (Math.Abs(b1.X-x)<=b1t.Horizont && Math.Abs(b1.Y-y)<=b1t.Horizont)
													{
														AT[i]=true;
													}
												}
										}
									}
									found=true;
								}
								else
								{
									// No peon qualified: the peon selection is cleared, though a
									// TC picked above stays selected.
									PeonSelected=-1;
									for (int i=0; i<AT.Count; i++) AT[i]=false;
								}
							}
						}
						Player[plnr]=pl;
					} else
					{
						if (bLMouseDown) // Mouse was just released
						{
							// A drag only counts if the cursor ended right of or below the press
							// point, and the tests below expect cx1<=cx2 and cy1<=cy2.
							if (cx2>cx1 || cy2>cy1)
							{
								if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
								{
									for (int i=0; i<AT.Count; i++) AT[i]=false;
									PeonSelected=-1;
								}
								PlayerTyp pl2=(PlayerTyp)Player[plnr];
								for (int i=0; i<pl2.P.Count; i++)
								{
									Peon p2=(Peon)pl2.P[i];
									if (p2.Live>0 && p2.Status!=18)
									{
										if (p2.X>=cx1 && p2.X<=cx2 && p2.Y>=cy1 && p2.Y<=cy2)
										{
											// The first peon found in the rectangle leads unless
											// one already does.
											if (PeonSelected==-1)
											{
												PeonSelected=i;
											}
											AT[i]=true;
										}
									}
								}
							}
							// Every left release stamps the round for double-click checks by
							// either button.
							LastClickRound=Round;
						}
						bLMouseDown=false;
					}

					if (Control.MouseButtons==MouseButtons.Right)
					{
						// Only the first call of a right press acts, and only inside the board.
						if (!bRMouseDown && Inside(x,y))
						{
							bBuildCursor=false;
							bRMouseDown=true;
							PlayerTyp pl=(PlayerTyp)Player[plnr];

							if (PeonSelected>-1)
							{
								int pn=0; 
								int pn2=0;

								Peon erster=(Peon)pl.P[PeonSelected];
								// pn2 is the number of selected peons; pn counts them from 1 as
								// they are handled.
								for (int i=0; i<AT.Count; i++) if ((bool)AT[i]) pn2++;
								for (int i=0; i<AT.Count; i++)
								{
									if ((bool)AT[i])
									{
										pn++;
										Peon b1=(Peon)pl.P[i];
										if (b1.Status!=18 && b1.Live>0)
										{
											PeonTyp p1=(PeonTyp)PT[b1.Typ];
											// The clicked cell is tried first, then its 8
											// neighbours, until CheckPos accepts one for this
											// peon.
											bool berechtigt=CheckPos(x,y,i);
											for (int dir=0; !berechtigt && dir<8; dir++)
											{
												if (!berechtigt && Inside(x+dirx[dir],y+diry[dir]))
												{
													berechtigt=CheckPos(x+dirx[dir],y+diry[dir],i);
												}
											}
											pl=(PlayerTyp)Player[plnr]; // Reload it Due to CheckPos in CheckPos
											b1=(Peon)pl.P[i];
											// If no cell was accepted and the leader has a
											// direction, the peon is sent to a slot in a formation
											// laid out along that direction.
											if (!berechtigt && erster.Dir>=0)
											{ 
												if (pn2<2) pn2=2; // sonst kommt es fuer div durch 0 :)
												int dist=2; // default
												int formation=0;
												if (iGroup>=0)
												{
													dist=(int)Distance[iGroup];
													formation=(int)Formation[iGroup];
												}
												// Side of the grid: with 9 selected, sqrt(8)+1 is
												// about 3.8, so 3; the peon with pn=5 goes to column
												// 5%3=2, row 5/3=1, each multiplied by dist.
												int howbig=(int)(Math.Sqrt(pn2-1)+1);
												int xx=x+dirx[erster.Dir]*(pn % howbig)*dist;
												int yy=y+diry[erster.Dir]*(pn / howbig)*dist;
												// Formation 1 puts peons in a line along x, 2 in a
												// line along y, and 3 matches the default grid but
												// reduces Dir modulo 8.
												switch (formation)
												{
													case 1: 
														howbig=pn2; xx=x+dirx[erster.Dir]*(pn % howbig)*dist;yy=y;
														break;
													case 2: 
														howbig=pn2; xx=x;yy=y+diry[erster.Dir]*(pn % howbig)*dist;
														break;
													case 3: 
														howbig=(int)(Math.Sqrt(pn2-1)+1);xx=x+dirx[erster.Dir % 8]*(pn % howbig)*dist; yy=y+diry[erster.Dir % 8]*(pn / howbig)*dist;
														break;
												}
												if (Inside(xx,yy))
												{
													// Orders go out only if the peon and the slot lie on
													// the same side of column Ocean*2+MAX_Lab; a peon
													// exactly on that column gets none.
													if ((int)b1.X<Ocean*2+MAX_Lab && xx<Ocean*2+MAX_Lab || (int)b1.X>Ocean*2+MAX_Lab && xx>Ocean*2+MAX_Lab)
													{
														// Ctrl adds a waypoint; otherwise a plain move order
														// is sent.
														if ((Control.ModifierKeys & Keys.Control) == Keys.Control) // Waypoint
														{
															AddOrder("WP"+i+","+xx+","+yy);
														} else AddOrder("PM"+i+","+xx+","+yy);
														// A double right-click also centres the view on the
														// clicked cell.
														if (LastClickRound+50>Round) // doppelklick
														{
															vx=x;vy=y;
														}
													}
												}
											}
										}
									}
								}
							} else
							{
								if (TCSelected>-1 && TCSelected<pl.T.Count)
								{
									TC t1=(TC)pl.T[TCSelected];
									if (t1.Live>0)
									{
										// TC types 0 and 54 are aimed at the clicked cell if its
										// Middle is in 1..59999 or its Ground above 50000, else at
										// the first neighbour that is; with no match the clicked
										// cell is kept.
										if (t1.Typ==0 || t1.Typ==54)
										{
											int ccx=x; int ccy=y;
											if (((int)gameBoard[x,y].Middle>0 && (int)gameBoard[x,y].Middle<60000) || (int)gameBoard[x,y].Ground>50000)
											{
												ccx=x; ccy=y;
											}
											else
												{
													bool baubar=false;
													for (int i=0;!baubar && i<8;i++) 
													if (((int)gameBoard[x+dirx[i],y+diry[i]].Middle>0 && (int)gameBoard[x+dirx[i],y+diry[i]].Middle<60000) || (int)gameBoard[x+dirx[i],y+diry[i]].Ground>50000) 
													{
														ccx=x+dirx[i]; ccy=y+diry[i]; baubar=true;
													}
												}
											AddOrder("TP"+TCSelected+","+ccx+","+ccy);
										}
										else
										{ 
											AddOrder("TP"+TCSelected+","+x+","+y);
										}
									}
								} else // Inspect the terrain
								{
									// With nothing selected, the view is centred on the clicked
									// cell and its drift is zeroed.
									vx=x; vdx=0;
									vy=y; vdy=0;
									int border=MAX_Lab/4;
									bool gefunden=false;
									if (gameBoard[x,y].Middle==(TileIndex)2656 || gameBoard[x,y].Middle==(TileIndex)2686)
									// Ladder to Hell
									{
										// Left of 2*MAX_Lab+2*Ocean-border the view jumps back by
										// MAX_Lab+Ocean; further right it goes to a fixed spot set
										// by border.
										if (x<2*MAX_Lab+2*Ocean-border) {vx-=MAX_Lab+Ocean;} else
										{vx=2*Ocean+MAX_Lab+border+border;vy=Ocean+border+border+4;}
										gefunden=true;
									} else if ((int)gameBoard[x,y].Middle>=2332 && (int)gameBoard[x,y].Middle<=2334)
									{ // Giant's entry
										if (x<MAX_Lab+2*Ocean) {vx+=MAX_Lab+Ocean;} else
										{vx=2*Ocean+2*MAX_Lab-border/4;vy=Ocean+MAX_Lab-border/4;}
										gefunden=true;
									} else
										for (int i=0;!gefunden && i<8;i++)
										{
											int xx=x+dirx[i]; int yy=y+diry[i];
											if (Inside(xx,yy))
											{
												if (gameBoard[xx,yy].Middle==(TileIndex)2656 || gameBoard[xx,yy].Middle==(TileIndex)2686)
												{
													if (x<2*MAX_Lab+2*Ocean-border) {vx-=MAX_Lab+Ocean;DisplayCtr=100;DisplayText="Surface";} else
													{vx=2*Ocean+MAX_Lab+border+border;vy=Ocean+border+border+4;DisplayCtr=100;DisplayText="Dungeon Lvl 1";}
													gefunden=true;
												} else if ((int)gameBoard[xx,yy].Middle>=2332 && (int)gameBoard[xx,yy].Middle<=2334)
												{
													if (x<MAX_Lab+2*Ocean) {vx+=MAX_Lab+Ocean;DisplayCtr=100;DisplayText="Dungeon";} else
													{vx=2*Ocean+2*MAX_Lab-border/4;vy=Ocean+MAX_Lab-border/4;DisplayCtr=100;DisplayText="Dungeon Lvl 2";}
													gefunden=true;
												} 
												// A separate if rather than an else branch, so this
												// range is also tested after one of the checks above
												// has matched.
												if ((int)gameBoard[xx,yy].Middle>=2482 && (int)gameBoard[xx,yy].Middle<=2484)
												{
													if (x<MAX_Lab+2*Ocean) {vx+=MAX_Lab+Ocean;DisplayCtr=100;DisplayText="Dungeon";} else
													{vx=2*Ocean+2*MAX_Lab-border/4;vy=Ocean+MAX_Lab-border/4;DisplayCtr=100;DisplayText="Dungeon Lvl 2";}
													gefunden=true;
												} 

											}
										}
									// Sound 41 plays at the new view position, and only after a
									// jump.
									if (gefunden)
									{
										PlayFightSound(vx,vy,41);
									}
									Thread.Sleep(10);
								}
							}
						}
					} else
					{
						// Releasing the right button also stamps LastClickRound, so the next press
						// of either button within 50 rounds counts as a double click.
						if (bRMouseDown) LastClickRound=Round;
						bRMouseDown=false;
					}
				} // if cursor inside screen
			} // if iniside 
		} // input	
	}
}
