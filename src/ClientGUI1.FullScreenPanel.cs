/*
 * Draws the bottom command panel of the full-screen view for the local player's current selection,
 * appending tiles and text to the visibleTiles buffer from index ti1 and returning the next free
 * index. A selected building gets a header with its name and status, then a per-type row of unit,
 * upgrade and action buttons. A selected unit gets its stats, plus a build menu if every selected
 * unit is a worker or stance and special buttons otherwise, followed by its loot. With nothing
 * selected, idle-worker, alarm and group shortcuts are shown. Tiles are redrawn on every call, but
 * the clickable entries in DisplayButton are rebuilt only when the shown selection differs from
 * the one remembered in LastShowTCTyp, OldTCSelected, LastShowPeonTyp and LastShowPeonNr.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every drawing helper takes the current buffer index and returns the next one, so b
		/// threads through the whole method and is returned at the end. ti1 is the first free slot.
		/// xoc and yoc are subtracted from every drawing position and added back when a button is
		/// registered, so buttons are stored at the position without those offsets. Button codes
		/// share one integer space: unit or building type indexes, upgrades as -up-1, unit commands
		/// from -999 to -991, building actions from 1000, loot from 10000, carried units from
		/// 20000, groups from 100000, and a few fixed shortcut codes.
		/// </summary>
		public int ShowPeonFullScreen(int ti1, int xoc, int yoc)
		{
			// RemoveTC becomes true only on a call where DisplayButton has just been cleared.
			// Every AddButton call below is gated on it, so buttons are registered once per
			// selection change, while the matching tiles are drawn again on every call.
			bool RemoveTC;
			// Player[plnr] is the local player. Its rank, research flags, unit list p.P and
			// buildings p.T drive every decision below.
			PlayerTyp p = (PlayerTyp)Player[plnr];

			int b = ti1;

			RemoveTC = false;


			// Building panel: TCSelected indexes the player's building list p.T, and TCT[tc.Typ]
			// holds that building type's name, attack and range.
			if (TCSelected > -1) {
				TC tc = (TC)p.T [TCSelected];
				TCTyp tct = (TCTyp)TCT [tc.Typ];

				// The header sits one tile row above the bottom edge DH, with the building's tile
				// at the left edge and text one tile to its right. The number shown is TCSelected
				// + 1, so building index 0 reads as 1.
				int X = -xoc;
				int Y = -yoc + DH - 48;
				b = AddTile48 (b, X, Y, 12660 + tc.Typ);
		
				X += 48;
				b = VideoTextOut (tct.Name + " " + (TCSelected + 1), b, X, Y);


				// The second text line has a fixed precedence. A pending message (DisplayCtr2 > 0)
				// comes first, then NextPeonTyp is decoded: 0 to PT.Count-1 is a unit in
				// production, -999 to -1 an upgrade, 1003 destruction, 1004 and up special, 1000
				// to 1002 an extension. Anything else shows live points, with range and damage
				// added for buildings that attack.
				if (DisplayCtr2 > 0) {
					Y += 24;
					b = VideoTextOut (DisplayText2, b, X, Y);
				} else if (tc.NextPeonTyp >= 0 && tc.NextPeonTyp < PT.Count) {
					Y += 24;

					// At the unit cap (Peons not below PeonsMax) the line reads "Production
					// stopped" instead of naming the unit.
					if (p.Peons<p.PeonsMax)
					{
						PeonTyp pt = (PeonTyp)PT [tc.NextPeonTyp];
						if (tc.OrderList.Count == 0) {
							b = VideoTextOut ("Producing " + pt.Name, b, X, Y);
						} else {

							// OrderList.Count is the number of orders queued behind the current
							// one; two queued orders give "Producing X and 2 more".
							b = VideoTextOut ("Producing " + pt.Name + " and " + tc.OrderList.Count + " more", b, X, Y);
						}
					} else {
						b = VideoTextOut("Production stopped", b, X, Y);
					}
				} else if (tc.NextPeonTyp > -1000 && tc.NextPeonTyp < 0) {
					b = VideoTextOut("Upgrading", b, X, Y + 24);
				} else if (tc.NextPeonTyp == 1003) {
					// The order of these tests matters. 1003 is tested before the > 1002 case so
					// it is not reported as Special, and 1000 to 1002 fall through to the > 999
					// test.
					b = VideoTextOut("Destruction", b, X, Y + 24);
				} else if (tc.NextPeonTyp > 1002) {
					b = VideoTextOut("Special", b, X, Y + 24);
				} else if (tc.NextPeonTyp > 999) {
					b = VideoTextOut("Extension", b, X, Y + 24);
				} else if (tct.Attack > 0) {
					Y += 24;
					b = VideoTextOut("Live " + tc.Live + "  Range " + tct.Range + "  Damage " + tct.Attack, b, X, Y);
				} else {
					b = VideoTextOut("Live " + tc.Live, b, X, Y + 24);
				}

				// A different building type or index from the last call clears the buttons and
				// forces them to be registered again. Resetting LastShowPeonTyp makes the next
				// unit selection rebuild as well, even if it is the same unit as before.
				if (LastShowTCTyp != tc.Typ || TCSelected != OldTCSelected) {
					OldTCSelected = TCSelected;
					LastShowTCTyp = tc.Typ;
					LastShowPeonTyp = -1;
					DisplayButton.Clear ();
					RemoveTC = true;
				}

				// The command row sits one row above the header (DH - 96) and starts one tile in
				// from the left. Each offer advances X by 48, and this section never wraps to
				// another row.
				X = -xoc + 48;
				Y = -yoc + DH - 96;
				// Every offer in the switch follows the same pattern: the tile is drawn each call
				// and the button is added only when RemoveTC is set. Unit buttons carry the PT
				// index, upgrade buttons carry -up-1, and building actions carry codes from 1000.
				switch (tc.Typ)
				{
				case 0: //City
				{
						int t = 0;
						// The worker offer alternates between unit types 0 and 22 with the
						// player's unit count. A count of 5 gives 5 % 4 = 1, so type 22; a count
						// of 6 gives 2, so type 0.
						if (p.P.Count % 4 < 2) {
							t = 22;
						}

						PeonTyp pt = (PeonTyp)PT[t];
						
						b = AddTile48 (b, X, Y, 12560 + t);
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, t);
						X += 48;


						// The same unit-count parity chooses between types 45 and 44 for the
						// second offer.
						t = 44;
						if (p.P.Count % 4 < 2) {
							t = 45;
						}
						b = AddTile48 (b, X, Y, 12560 + t);
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, t);
						X += 48;


						// Queen type 10 and King type 48 are offered only while the player lacks
						// them and has reached their starting rank. Type 63 appears only once both
						// exist and bPrince is still false.
						if (!p.bQueen) {
							t = 10;
							pt = (PeonTyp)PT [t];
							if (pt.StartingRank <= p.Rank) {
								b = AddTile48 (b, X, Y, 12560 + t);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						if (!p.bKing) {
							t = 48;
							pt = (PeonTyp)PT [t];
							if (pt.StartingRank <= p.Rank) {
								b = AddTile48 (b, X, Y, 12560 + t);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (p.bQueen && p.bKing && !p.bPrince) {			
							t = 63;
							pt = (PeonTyp)PT [t];
							if (pt.StartingRank <= p.Rank) {
								b = AddTile48 (b, X, Y, 12560 + t);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						// Age upgrade: up = Rank + 1, drawn with tile 12740 + up, so rank 2 offers
						// upgrade 3 as button -4. It is offered only with a queen, below rank 6,
						// and after at least two buildings in this age.
						if (p.bQueen && p.Rank < 6 && p.BuildingsInThisAge >= 2) {			
							int up = 1 + p.Rank;
							// checkRange here means "some upgrade is already pending". Any
							// negative code in progress or queued, not only this one, hides the
							// age button.
							bool checkRange = tc.NextPeonTyp < 0 && tc.NextPeonTyp > -1000;
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] < 0) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];
								t = -up - 1;
								b = AddTile48 (b, X, Y, 12740 + up);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						// At rank 6 the age upgrade becomes the fixed id 75, with the same check
						// for any pending upgrade.
						if (p.bQueen && p.Rank == 6 && p.BuildingsInThisAge >= 2) {			
							int up = 75;
							bool checkRange = tc.NextPeonTyp < 0 && tc.NextPeonTyp > -1000;
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] < 0) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];
								t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						// Peon research allows (Rank + 1) / 2 levels, using integer division, so
						// rank 3 allows 2. At level 1 this offers up = 73 as button -74. Only this
						// exact upgrade being pending hides it, so it can be queued alongside
						// other upgrades.
						if (p.iPeonResearched < (p.Rank + 1) / 2) {

							int up = 72 + p.iPeonResearched;
							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];
								t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
				}
					case 1: //Barracks
					{
						// The Barracks lists every unit type flagged bBarracks. Each is filtered
						// by research-driven replacements and hero prerequisites, then by the rank
						// window.
						for (int k = 0; k < PT.Count; k++) {
							PeonTyp pt = (PeonTyp)PT [k];
							if (pt.bBarracks) {
							
								bool checkRange = true;
								// Paired types swap on research: 14 is offered only after the
								// trapper research and 7 only before it. The pairs 17/16, 24/23
								// and 49/33 work the same way with their own flags.
								if (k == 14 && !p.bTrapperResearched) {
									checkRange = false;
								}
								if (k == 7 && p.bTrapperResearched) {
									checkRange = false;
								}
								if (k == 17 && !p.bNobleBarbarResearched) {
									checkRange = false;
								}
								if (k == 16 && p.bNobleBarbarResearched) {
									checkRange = false;
								}
								if (k == 24 && !p.bNobleVikingResearched) {
									checkRange = false;
								}
								if (k == 23 && p.bNobleVikingResearched) {
									checkRange = false;
								}
								if (k == 49 && !p.bDarkDwarfResearched) {
									checkRange = false;
								}
								if (k == 33 && p.bDarkDwarfResearched) {
									checkRange = false;
								}
								// Hero types 74, 76, 78, 81 and 86 each need their hero flag still
								// false and at least 5 of a base type in UnitCtr. For example, 74
								// needs UnitCtr[14] >= 5.
								if (k == 74) {
									if (p.bSamson) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [14];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (k == 76) {
									if (p.bBurningSpear) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [8];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (k == 78) {
									if (p.bConan) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [17];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (k == 81) {
									if (p.bWorf) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [49];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (k == 86) {
									if (p.bFreya) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [24];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (k == 91 && !p.bGun) {
									checkRange = false;
								}


								// The rank window is half-open: a type shows from StartingRank up
								// to EndingRank - 1.
								if (checkRange && p.Rank >= pt.StartingRank && p.Rank < pt.EndingRank) {
									b = AddTile48 (b, X, Y, 12560 + k);
									if (RemoveTC)
										AddButton (X + xoc, Y + yoc, 48, 48, k);
									X += 48;
								}
							}
						}
						// The Barracks research offers are upgrade 0 (button -1) below rank 2, 19
						// at ranks 1 and 2, 45 from rank 5 and 65 from rank 6. Each appears only
						// while its flag is false, and only the same upgrade being pending hides
						// it.
						if (!p.bTrapperResearched && p.Rank < 2) {
							int up = 0;


							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (!p.bNobleBarbarResearched && p.Rank > 0 && p.Rank < 3) {
							int up = 19;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}


						if (!p.bNobleVikingResearched && p.Rank >= 5 && p.Rank < 99) {
							int up = 45;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}


						if (!p.bDarkDwarfResearched && p.Rank >= 6 && p.Rank < 99) {
							int up = 65;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					// Building types 2, 14 and 71 share one menu. Unit 73 is always offered,
					// heroes 75 and 83 need 5 units counted in UnitCtr[73] and UnitCtr[12]
					// respectively, and unit 12 waits for its starting rank.
					case 2: //Cloister
					case 14: //Tom Bombadils House
					case 71: //wizard tower
					{
						int t = 73;
						PeonTyp pt = (PeonTyp)PT [t];
						b = AddTile48 (b, X, Y, 12560 + t);
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, t);
						X += 48;

						if (!p.bMerlin) {
							int hunts = (int)p.UnitCtr [73];
							if (hunts >= 5) {
								t = 75;
								b = AddTile48 (b, X, Y, 12560 + t);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (!p.bGandalf) {
							int hunts = (int)p.UnitCtr [12];
							if (hunts >= 5) {
								t = 83;
								b = AddTile48 (b, X, Y, 12560 + t);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}




						t = 12;
						pt = (PeonTyp)PT [t];
						if (pt.StartingRank <= p.Rank) {
							b = AddTile48 (b, X, Y, 12560 + t);
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, t);
							X += 48;
						}

						// After the fixed offers, every bMagic unit type is listed whose white and
						// black minimums are both met by the player's current magic levels.
						for (int h = 0; h < PT.Count; h++) {
							PeonTyp pt2 = (PeonTyp)PT [h];
							if (pt2.bMagic && pt2.MinWhiteMagic <= p.WhiteMagic && pt2.MinBlackMagic <= p.BlackMagic) {
								b = AddTile48 (b, X, Y, 12560 + h);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, h);
								X += 48;
							}
						}

             
						// White magic research uses up = 7 + level, except that level 6 maps to
						// 66, and is offered while the level is below Rank. Level 2 at rank 4
						// gives up 9, button -10. Any pending upgrade hides it. Black magic below
						// works the same way with 13 + level and 67.
						if (p.WhiteMagic < p.Rank) {
							int up = 7 + p.WhiteMagic;
							if (p.WhiteMagic == 6) {
								up = 66;
							}

							bool checkRange = tc.NextPeonTyp < 0 && tc.NextPeonTyp > -1000;
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] < 0) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];
								t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
                    
						if (p.BlackMagic < p.Rank) {
							int up = 13 + p.BlackMagic;
							if (p.BlackMagic == 6) {
								up = 67;
							}

							bool checkRange = tc.NextPeonTyp < 0 && tc.NextPeonTyp > -1000;
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] < 0) {
									checkRange = true;
								}
							}
							if (!checkRange) {

								t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						// Extension 1027 is offered only from type 2 at rank 4 or higher. Any code
						// of 1000 or more in progress or queued hides it, so only one such order
						// can be pending at a time.
						if (p.Rank >= 4 && tc.Typ == 2) {
							bool checkRange = tc.NextPeonTyp >= 1000;

							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] >= 1000) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								b = AddTile48 (b, X, Y, 12731);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, 1027);
								X += 48;
							}
						}

						// At rank 7 with black powder and without bHolyGrenade, action 1029 is
						// offered with tile 10039.
						if (p.Rank == 7 && p.bBlackPowder && !p.bHolyGrenade) {
							b = AddTile48 (b, X, Y, 10039);
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1029);
							X += 48;
						}
						break;
					}
					case 3: //Mine
					{
						// Mine research: food upgrade 20 is a one-time offer while iFoodResearched
						// is 0. Gold (21+), stone (26+) and iron (31+) add the current level and
						// are offered while that level is below Rank; gold level 2 at rank 3 gives
						// up 23, button -24. Each is hidden only by itself being pending, so all
						// four can be queued together.
						if (p.iFoodResearched == 0) {
							int up = 20;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								
								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (p.iGoldResearched < p.Rank) {
							int up = 21 + p.iGoldResearched;


							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								
								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (p.iStoneResearched < p.Rank) {
							int up = 26 + p.iStoneResearched;


							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								
								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (p.iIronResearched < p.Rank) {
							int up = 31 + p.iIronResearched;


							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								
								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					case 4: //Worker Hut
					{
						int t;

						// The Worker Hut's unit is type 13 until the werewolf research, then type
						// 36, still subject to that type's starting rank.
						t = 13;
						if (p.bWerWolveResearched) {
							t = 36;
						}

						PeonTyp pt = (PeonTyp)PT [t];
						if (pt.StartingRank <= p.Rank) {
							b = AddTile48 (b, X, Y, 12560 + t);
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, t);
							X += 48;
						}

						// The werewolf research 58 is offered at ranks 1 to 3 while not yet
						// researched.
						if (!p.bWerWolveResearched && p.Rank < 4 && p.Rank > 0) {
							int up = 58;


							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {

								t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}


						// The Wolverine (type 77) needs 5 units counted in UnitCtr[36] and
						// bWolverine still false.
						if (!p.bWolverine) {
							int hunts = (int)p.UnitCtr [36];
							if (hunts >= 5) {


								t = 77;
								b = AddTile48 (b, X, Y, 12560 + t);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}


						// Extension 1000 (tile 12672) is offered from rank 1 and hidden while any
						// code of 1000 or more is pending or queued.
						if (p.Rank >= 1) {
							bool checkRange = tc.NextPeonTyp >= 1000;

							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] >= 1000) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								
								
								b = AddTile48 (b, X, Y, 12672);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, 1000);
								X += 48;
							}
						}
						break;
					}
					case 5: //Tower
					{
						// The Tower offers upgrade 44 from rank 2 until bTower2Researched is set.
						if (!p.bTower2Researched && p.Rank >= 2) {
							int up = 44;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {

								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					case 6: //Sawmill
					{
						// Sawmill research is 36 + iWoodResearched, offered while that level is
						// below Rank.
						if (p.iWoodResearched < p.Rank) {
							int up = 36 + p.iWoodResearched;


							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					case 7: //DarkForge
					{
						// The DarkForge always shows eight fixed actions, 1018 to 1025, with tiles
						// UT.Count + 28 to + 35. They are spaced 56 pixels apart instead of 48 and
						// have no rank or research checks.
						const int t = 28;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1018);
						X += 56;

						const int t2 = t + 1;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t2));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1019);
						X += 56;

						const int t3 = t + 2;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t3));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1020);
						X += 56;

						const int t4 = t + 3;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t4));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1021);
						X += 56;

						const int t5 = t + 4;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t5));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1022);
						X += 56;

						const int t6 = t + 5;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t6));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1023);
						X += 56;

						const int t7 = t + 6;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t7));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1024);
						X += 56;

						const int t8 = t + 7;
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t8));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 1025);
						X += 56;

						break;
					}
					case 8: //Hunters Hut
					{
						for (int k = 0; k < PT.Count; k++) {
							PeonTyp pt = (PeonTyp)PT [k];
							// Archer tiers follow iArcherResearched: type 27 only at level 0, and
							// types 32, 39 and 46 only at exactly levels 1, 2 and 3. Hero 80 needs
							// 5 units counted in UnitCtr[46] and bRobinHood false.
							if (pt.bArchery) {

								bool checkRange = true;
								if (k == 27 && p.iArcherResearched > 0) {
									checkRange = false;
								}
								if (k == 32 && p.iArcherResearched != 1) {
									checkRange = false;
								}
								if (k == 39 && p.iArcherResearched != 2) {
									checkRange = false;
								}
								if (k == 46 && p.iArcherResearched != 3) {
									checkRange = false;
								}
								if (k == 80) {
									if (p.bRobinHood) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [46];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (checkRange) {
									if (p.Rank >= pt.StartingRank && p.Rank < pt.EndingRank) {
										b = AddTile48 (b, X, Y, 12560 + k);
										if (RemoveTC)
											AddButton (X + xoc, Y + yoc, 48, 48, k);
										X += 48;
									}
								}
							}
						}


						// Archer research is 55 + level and needs rank above 2, level below 3, and
						// level at most Rank - 3. Rank 4 therefore allows levels 0 and 1 (ups 55
						// and 56), and level 2 waits for rank 5.
						if (p.Rank > 2 && p.iArcherResearched < 3 && p.iArcherResearched <= p.Rank - 3) {
							int up = 55 + p.iArcherResearched;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					case 9: //Grain Mill
					{
						// Grain research is 41 + level while the level is below (Rank + 1) / 2, so
						// rank 5 allows three levels.
						if (p.iGrainResearched < (p.Rank + 1) / 2) {
							int up = 41 + p.iGrainResearched;
							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					case 11: //ToolShop
					{
						// Armor research (46 + level) needs level + 3 < Rank, so level 0 appears
						// from rank 4. Damage (49 +) and range (52 +) need level + 2 < Rank, so
						// from rank 3. Each stops after three levels.
						if (p.iArmorResearched + 3 < p.Rank && p.iArmorResearched < 3) {
							int up = 46 + p.iArmorResearched;
							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}

						}
						if (p.iDamageResearched + 2 < p.Rank && p.iDamageResearched < 3) {
							int up = 49 + p.iDamageResearched;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						if (p.iRangeResearched + 2 < p.Rank && p.iRangeResearched < 3) {
							int up = 52 + p.iRangeResearched;
							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}


						// Besides drawing the tile, this adds an entry to lst_Game when the buttons
						// are rebuilt. Its image index comes after the PT, UT and TCT images.
						if (p.iDamageResearched == 3) {
							// The tile UT.Count + 12 matches the loot-tile formula below for loot
							// type 5 (UT.Count + 10 + 5 - 3). Armor at level 3 likewise uses LT[6]
							// and UT.Count + 13.
							LootTyp lt = (LootTyp)LT [5];
							if (RemoveTC)
								lst_Game.Items.Add (lt.Name, PT.Count + UT.Count + TCT.Count + 12);
							b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 12));
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1010);
							X += 48;
						}

						if (p.iArmorResearched == 3) {
							LootTyp lt = (LootTyp)LT [6];
							if (RemoveTC)
								lst_Game.Items.Add (lt.Name, PT.Count + UT.Count + TCT.Count + 13);
							b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 13));
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1011);
							X += 48;
						}

						// Maximum range research offers action 1012 with no list entry added.
						if (p.iRangeResearched == 3) {
							b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 14));
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1012);
							X += 48;
						}

						// Action 1028 at rank 7 with black powder uses tile 10029, the same tile
						// the loot list draws for loot type 37.
						if (p.Rank == 7 && p.bBlackPowder) {
							b = AddTile48 (b, X, Y, 10029);
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1028);
							X += 48;
						}

						// The firearm chain runs: gun research 70 after black powder above rank 6;
						// laser 71 and tank 76 after the gun; rocket 78 once tank and laser exist.
						// Each disappears once its flag is set or while it is pending.
						if (p.bBlackPowder && p.Rank > 6 && !p.bGun) {
							int up = 70;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (p.bGun && p.Rank > 6 && !p.bLaser) {
							int up = 71;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (p.bGun && p.Rank > 6 && !p.bTank) {
							int up = 76;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						if (p.bTank && p.bLaser && !p.bRocket) {
							int up = 78;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						break;
					}
					case 12: //merlin
					{
						// Building type 12 offers extension 1001 (tile 12673) from rank 2, hidden
						// while any code of 1000 or more is pending. This falls in the 1000 to
						// 1002 range the status line reports as Extension.
						if (p.Rank >= 2) {
							bool checkRange = tc.NextPeonTyp >= 1000;

							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] >= 1000) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								
								
								b = AddTile48 (b, X, Y, 12673);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, 1001);
								X += 48;
							}
						}

						break;
					}
					case 13: //gandalf
					{
						// Building type 13 offers extension 1002 (tile 12670) from rank 4, with
						// the same rule that only one such order may be pending.
						if (p.Rank >= 4) {
							bool checkRange = tc.NextPeonTyp >= 1000;

							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] >= 1000) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								
								
								b = AddTile48 (b, X, Y, 12670);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, 1002);
								X += 48;
							}
						}

						break;
					}
					case 17: //DeepTower
					{
						// The DeepTower offers upgrade 62 from rank 4, only with black powder and
						// until bTower3Researched is set.
						if (!p.bTower3Researched && p.Rank >= 4 && p.bBlackPowder) {
							int up = 62;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}


					case 23: //Castle
					case 35: //Fortress
					case 51: //Crusaders Castle
					{
						// Castle-type buildings list bCastle units. Knights follow
						// iKnightResearched exactly: 30, 40, 47 and 52 for levels 0 to 3. Hero 79
						// needs 5 units counted in UnitCtr[52], type 53 needs black powder, and
						// types 96 and 97 need bTank and bTank2.
						for (int k = 0; k < PT.Count; k++) {
							PeonTyp pt = (PeonTyp)PT [k];
							if (pt.bCastle) {

								bool checkRange = true;
								if (k == 30 && p.iKnightResearched != 0) {
									checkRange = false;
								}
								if (k == 40 && p.iKnightResearched != 1) {
									checkRange = false;
								}
								if (k == 47 && p.iKnightResearched != 2) {
									checkRange = false;
								}
								if (k == 52 && p.iKnightResearched != 3) {
									checkRange = false;
								}
								if (k == 79) {
									if (p.bTimelot) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [52];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (k == 53 && !p.bBlackPowder) {
									checkRange = false;
								}
								if (k == 96 && !p.bTank) {
									checkRange = false;
								}
								if (k == 97 && !p.bTank2) {
									checkRange = false;
								}
								if (checkRange) {
									if (p.Rank >= pt.StartingRank && p.Rank < pt.EndingRank) {
										b = AddTile48 (b, X, Y, 12560 + k);
										if (RemoveTC)
											AddButton (X + xoc, Y + yoc, 48, 48, k);
										X += 48;
									}
								}
							}
						}

						// Knight research is 59 + level. It needs rank above 3, level below 3 and
						// level at most Rank - 4, so rank 5 allows levels 0 and 1.
						if (p.Rank > 3 && p.iKnightResearched < 3 && p.iKnightResearched <= p.Rank - 4) {
							int up = 59 + p.iKnightResearched;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						// The fortress upgrade 63 is offered only from building type 23 at rank 5
						// or higher, never from types 35 or 51.
						if (!p.bFortressResearched && p.Rank >= 5 && tc.Typ == 23) {
							int up = 63;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					case 30: //Stable
					{
						for (int k = 0; k < PT.Count; k++) {
							PeonTyp pt = (PeonTyp)PT [k];
							if (pt.bStable) {


								bool checkRange = true;
								// Type 89 is never offered here even if flagged bStable. Hero 82
								// needs 5 units counted in UnitCtr[37] and bGawain false.
								if (k == 89) {
									checkRange = false;
								}

								if (k == 82) {
									if (p.bGawain) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [37];
									if (hunts < 5) {
										checkRange = false;
									}
								}

								if (checkRange) {
									if (p.Rank >= pt.StartingRank && p.Rank < pt.EndingRank) {
										b = AddTile48 (b, X, Y, 12560 + k);
										if (RemoveTC)
											AddButton (X + xoc, Y + yoc, 48, 48, k);
										X += 48;
									}
								}
							}
						}
						break;
					}
					case 32: //Arsenal
					{
						if (p.Rank >= 1) {
							// For each of the first three tiers below Rank, two actions are drawn:
							// codes 1004 + tier * 2 + i with tiles UT.Count + 17 + tier * 2 + i.
							// Rank 2 gives tiers 0 and 1, so codes 1004 to 1007, which the status
							// line reports as Special.
							for (int t3 = 0; t3 < 3; t3++) {
								if (t3 < p.Rank) {
									for (int t2 = 0; t2 < 2; t2++) {
										b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 17 + t3 * 2 + t2));
										if (RemoveTC)
											AddButton (X + xoc, Y + yoc, 48, 48, 1004 + t3 * 2 + t2);
										X += 48;
									}
								}
							}
						}

						// Action 1014 (rank 4 and up) is drawn before 1013 (rank 2 and up), so at
						// rank 4 the button order is reversed relative to the codes.
						if (p.Rank >= 4) {
							b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 25));
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1014);
							X += 48;
						}

						if (p.Rank >= 2) {
							b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 23));
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1013);
							X += 48;
						}

						// The black powder research 69 is offered from rank 4 until bBlackPowder
						// is set.
						if (!p.bBlackPowder && p.Rank > 3) {
							int up = 69;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						// Unit 95 is offered below rank 6 and unit 93 above rank 4, so both appear
						// at rank 5.
						if (p.Rank < 6) {
							b = AddTile48 (b, X, Y, 12560 + 95);
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 95);
							X += 48;
						}

						if (p.Rank > 4) {
							b = AddTile48 (b, X, Y, 12560 + 93);
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 93);
							X += 48;
						}


						// Action 1026 uses tile UT.Count + 42 and appears from rank 6.
						if (p.Rank > 5) {
							b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 41 + 1));
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1026);
							X += 48;
						}
						break;
					}
					case 36: //Mage Shool
					case 37:
					{
						if (p.Rank >= 5) {
							// Types 36 and 37 offer action 1015 from rank 5. Its tile sits six
							// entries past the building's own tile, so type 36 uses 12702.
							b = AddTile48 (b, X, Y, 12660 + tc.Typ + 6);
							if (RemoveTC)
								AddButton (X + xoc, Y + yoc, 48, 48, 1015);
							X += 48;
						}
						break;
					}

					case 42: //Barber
					case 43: //Pub
					{
						// The open/closed toggle draws tile UT.Count + 26 when open and + 27 when
						// closed. The button code is 1017 when open and 1016 when closed.
						int t = 26;
						if (tc.bClosed) {
							t++;
						}
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + t));
						if (RemoveTC) {
							if (tc.bClosed) {
								AddButton (X + xoc, Y + yoc, 48, 48, 1016);
							} else {
								AddButton (X + xoc, Y + yoc, 48, 48, 1017);
							}
						}
						X += 48;

						break;
					}
					case 31: //TowerOfWisdom
					{
						// The Tower of Wisdom offers upgrade 64 from rank 6 until
						// bTower4Researched is set.
						if (!p.bTower4Researched && p.Rank >= 6) {
							int up = 64;
							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						break;
					}
					case 53: //Pub
					{
						for (int k = 0; k < PT.Count; k++) {
							PeonTyp pt = (PeonTyp)PT [k];
							if (pt.bPub) {


								bool checkRange = true;
								// Hero 85 in the pub list needs 5 units counted in UnitCtr[65] and
								// bBruceLee false.
								if (k == 85) {
									if (p.bBruceLee) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [65];
									if (hunts < 5) {
										checkRange = false;
									}
								}

								if (checkRange) {
									if (p.Rank >= pt.StartingRank && p.Rank < pt.EndingRank) {
										b = AddTile48 (b, X, Y, 12560 + k);
										if (RemoveTC)
											AddButton (X + xoc, Y + yoc, 48, 48, k);
										X += 48;
									}
								}
							}
						}
						break;
					}
					case 54: //ShipYard
					{
						for (int k = 0; k < PT.Count; k++) {
							PeonTyp pt = (PeonTyp)PT [k];
							if (pt.bMarine) {

								bool checkRange = true;
								// Type 66 is offered only before the trawler research and type 71
								// only after it. Hero 84 needs 5 units counted in UnitCtr[70].
								if (k == 66) {
									checkRange = !p.bTrawlerResearched;
								}
								if (k == 71) {
									checkRange = p.bTrawlerResearched;
								}

								if (k == 84) {
									if (p.bFlyingDutchman) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [70];
									if (hunts < 5) {
										checkRange = false;
									}
								}

								if (checkRange) {
									if (p.Rank >= pt.StartingRank && p.Rank < pt.EndingRank) {
										b = AddTile48 (b, X, Y, 12560 + k);
										if (RemoveTC)
											AddButton (X + xoc, Y + yoc, 48, 48, k);
										X += 48;
									}
								}

							}
						}

						// The trawler research 68 is offered above rank 2 until it is done.
						if (!p.bTrawlerResearched && p.Rank > 2) {
							int up = 68;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}
						break;
					}
					case 67:
					//Veteran Hut
					{
						// The Veteran Hut always offers unit type 98, with no rank check.
						int t = 98;

						b = AddTile48 (b, X, Y, 12560 + t);
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, t);
						X += 48;

						break;
					}
					case 68:
					//CatapultYard
					{
						// The CatapultYard lists bSiege units with the same knight-tier, hero,
						// black powder and tank filters as the castles.
						for (int k = 0; k < PT.Count; k++) {

							PeonTyp pt = (PeonTyp)PT [k];
							if (pt.bSiege) {

								bool checkRange = true;
								if (k == 30 && p.iKnightResearched != 0) {
									checkRange = false;
								}
								if (k == 40 && p.iKnightResearched != 1) {
									checkRange = false;
								}
								if (k == 47 && p.iKnightResearched != 2) {
									checkRange = false;
								}
								if (k == 52 && p.iKnightResearched != 3) {
									checkRange = false;
								}
								if (k == 79) {
									if (p.bTimelot) {
										checkRange = false;
									}
									int hunts = (int)p.UnitCtr [52];
									if (hunts < 5) {
										checkRange = false;
									}
								}
								if (k == 53 && !p.bBlackPowder) {
									checkRange = false;
								}
								if (k == 96 && !p.bTank) {
									checkRange = false;
								}
								if (k == 97 && !p.bTank2) {
									checkRange = false;
								}
								if (checkRange) {
									if (p.Rank >= pt.StartingRank && p.Rank < pt.EndingRank) {
										b = AddTile48 (b, X, Y, 12560 + k);
										if (RemoveTC)
											AddButton (X + xoc, Y + yoc, 48, 48, k);
										X += 48;
									}
								}
							}
						}

						// The second tank research 77 needs bTank, rank above 6, and bTank2 still
						// false.
						if (p.bTank && p.Rank > 6 && !p.bTank2) {
							int up = 77;

							bool checkRange = tc.NextPeonTyp == (-up - 1);
							for (int k = 0; k < tc.OrderList.Count; k++) {
								if ((int)tc.OrderList [k] == (-up - 1)) {
									checkRange = true;
								}
							}
							if (!checkRange) {
								UpgradeTyp ut = (UpgradeTyp)UT [up];

								int t = -up - 1;
								b = AddTile48 (b, X, Y, GetUpdateTile48 (up));
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, t);
								X += 48;
							}
						}

						break;
					}


					// These unit-type entries get no command row. Types not named anywhere in the
					// switch fall through with no row either.
					case 10: //King
					case 15: //Monk
					case 16: //Shaman
					case 18: //Dwarf
					case 19: //Medicus
					case 20: //Witch
					case 21: //Sorcerer
					case 22: //Wizard
					case 24: //Warrior
					case 25: //Mage
					case 26: //Guardian
					case 27: //Robin
					case 28: //BH
					case 29: //Rider In White
					case 33: //Mongolian
					case 34: //Rifleman
					case 38: //Knight
					case 39: //Lord
					case 40: //Hesse
					case 41: //Ninja
					case 52: //Swordsman
					case 69: //BF Schütze
					case 70: //BF Offizier
					{
						break;
					}
				}
				// The demolish action 1003 (tile UT.Count + 9) is appended after every type's
				// menu, except for building index 0. It is the code the status line reports as
				// Destruction.
				if (TCSelected > 0) {
					b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 9));
					if (RemoveTC)
						AddButton (X + xoc, Y + yoc, 48, 48, 1003);
					X += 48;
				}
			}




			if (PeonSelected > -1) {
				int tlb = 0;
				bool ok2 = true;
				bool stealth = false;
				bool uni = false;
				bool onlyWorkers=true;
				// AT holds one selection flag per index in p.P. The scan yields the count tlb and
				// several flags. ok2 means every selected unit is a worker. onlyWorkers
				// additionally requires each to stand still, have no waypoints and be type 0.
				// stealth means any selected unit has stealth, and uni means any is type 54 or 55.
				for (int i2 = 0; i2 < AT.Count; i2++) {
					if ((bool)AT [i2]) {
						tlb++;
						Peon pe2 = (Peon)p.P [i2];
						PeonTyp pt2 = (PeonTyp)PT [pe2.Typ];
						if (!pt2.bWorker || !this.StandStill (plnr, i2) || pe2.WP.Count > 0 || pe2.Typ > 0) {
							onlyWorkers = false;
						}
						if (!pt2.bWorker) {
							ok2 = false;
						}
						if (pt2.bStealth) {
							stealth = true;
						}
						if (pe2.Typ == 54 || pe2.Typ == 55) {
							uni = true;
						}
					}
				}
		
				Peon pe = (Peon)p.P [PeonSelected];
				PeonTyp pt = (PeonTyp)PT [pe.Typ];
				int t = pe.Typ;
				// Type 0 units at even indices are shown as type 22; the carried-unit list below
				// uses the same substitution.
				if (pe.Typ == 0 && PeonSelected % 2 == 0) {
					t = 22;
				}

				// A different displayed type or unit index rebuilds the buttons. Setting
				// TCSelected to -1 drops the building panel from later calls, so a unit selection
				// replaces a building selection.
				if (LastShowPeonTyp != t || LastShowPeonNr != PeonSelected) {
					LastShowPeonNr = PeonSelected;
					LastShowPeonTyp = t;
					LastShowTCTyp = -1;
					TCSelected = -1;
					DisplayButton.Clear ();
					RemoveTC = true;
				}

				int X = -xoc;
				int Y = -yoc + DH - 48;

				if (pe.Veteran > 0) {
					// The veteran badge is written straight into visibleTiles as a 32 by 32 tile,
					// inset 16 pixels, before the portrait. Its index is 2264 + (Veteran - 1) *
					// 15, so veteran level 2 gives 2279.
					visibleTiles [b].TileIndex = 2264 + (pe.Veteran - 1) * 15;
					visibleTiles [b].X = X + 16;
					visibleTiles [b].Y = Y;
					visibleTiles [b].Z = 0;
					visibleTiles [b].Color = System.Drawing.Color.White;
					visibleTiles [b].W = 32;
					visibleTiles [b].H = 32;
					b++;
				}

				b = AddTile48 (b, X, Y, 12560 + t);
				X += 48;
				if (ok2) {
					// For an all-worker selection, the build menu starts one row above the
					// portrait, one tile in.
					Y -= 48;
					//Select unit type
					if (!pt.bMarine) {
						// Workers flagged bMarine get no building list, only the trailing 230467
						// button.
						for (int h = 0; h < TCT.Count; h++) {
				
				
							TCTyp tct = (TCTyp)TCT [h];
							// While the player has no building of type 0, type 0 is offered
							// regardless of rank.
							if (tct.StartingRank <= p.Rank && tct.EndingRank > p.Rank ||
							    this.GetNumTC (plnr, 0) == 0 && h == 0) {
								bool ok = true;
								// Building types 2 and 14 are split by the worker's X. Type 2
								// needs pe.X at or below Ocean * 2 + MAX_Lab and type 14 at or
								// above it, so exactly on the boundary both are offered.
								if (pe.X > Ocean * 2 + MAX_Lab && h == 2) {
									ok = false;
								}
								if (pe.X < Ocean * 2 + MAX_Lab && h == 14) {
									ok = false;
								}
								// Exactly one tower type is offered, chosen by the highest tower
								// research held. With none it is 5, with only the second it is 17,
								// with the third but not the fourth it is 31, and with the fourth
								// it is 44.
								if (p.bTower2Researched || p.bTower3Researched || p.bTower4Researched) {
									if (h == 5) { //Tower
										ok = false;
									}
								}
								if (!p.bTower2Researched || p.bTower3Researched || p.bTower4Researched) {
									if (h == 17) { //DeepTower
										ok = false;
									}
								}
								if (!p.bTower3Researched || p.bTower4Researched) {
									if (h == 31) { //TOW
										ok = false;
									}
								}
								if (!p.bTower4Researched && h == 44) { //Watchtower
									ok = false;
								}
								// After the fortress research, type 35 replaces Castle type 23 in
								// the menu.
								if (!p.bFortressResearched && h == 35) { //Fortress
									ok = false;
								}
								if (p.bFortressResearched && h == 23) { //Castle
									ok = false;
								}
								// Types 60 to 63 are each offered only to player number 0 to 3
								// respectively.
								if (plnr != 0 && h == 60) { //Siege
									ok = false;
								}
								if (plnr != 1 && h == 61) { //Siege
									ok = false;
								}
								if (plnr != 2 && h == 62) { //Siege
									ok = false;
								}
								if (plnr != 3 && h == 63) { //Siege
									ok = false;
								}
								if (!p.bBlackPowder && h == 58) { //Shooting range
									ok = false;
								}

								if (!p.bLaser && h == 65) {
									ok = false;
								}

								if (!p.bRocket && h == 67) { //Veteran
									ok = false;
								}
								// A wonder type disappears from the menu once the player owns one.
								if (tct.bWonder && this.GetNumTC (plnr, h) > 0) {
									ok = false;
								}

								if (ok) {
									b = AddTile48 (b, X, Y, 12660 + h);
									if (RemoveTC)
										AddButton (X + xoc, Y + yoc, 48, 48, h);
							    
									X = X + 48;
									// Wrap rule: once X passes DW - 96 (after the offset), the
									// next tile goes back to the second column one row higher, so
									// overflow stacks upward.
									if (X > -xoc + DW - 48 * 2) {
										X = -xoc + 48;
										Y = Y - 48;
									}
								}
							}
						}
					}

					// The 230467 button always ends the worker's building list, even for marine
					// workers.
					b = AddTile48 (b, X, Y, 12559);
					if (RemoveTC)
						AddButton (X + xoc, Y + yoc, 48, 48, 230467);
					X = X + 48;
					if (X > -xoc + DW - 48 * 2) {
						X = -xoc + 48;
						Y = Y - 48;
					}


					// Text uses its own coordinates on the portrait row, independent of where the
					// menu left X and Y.
					int F = -xoc + 48;
					int G = -yoc + DH - 48;
					if (tlb <= 1) {
						b = VideoTextOut (pt.Name + " " + (PeonSelected + 1), b, F, G);
						if (DisplayCtr2 == 0) {
							G += 24;
							string s = "";
							// Carried amounts are held in hundredths and shown as whole units,
							// only when at least 100; Food 250 prints "2 Food".
							if (pe.Food >= 100) {
								s += pe.Food / 100;
								s += " Food  ";
							}
							if (pe.Wood >= 100) {
								s += pe.Wood / 100;
								s += " Wood  ";
							}
							if (pe.Stone >= 100) {
								s += pe.Stone / 100;
								s += " Stone  ";
							}
							if (pe.Gold >= 100) {
								s += pe.Gold / 100;
								s += " Gold  ";
							}
							if (pe.Iron >= 100) {
								s += pe.Iron / 100;
								s += " Iron  ";
							}
							b = VideoTextOut (s, b, F, G);
						}
					} else if (onlyWorkers) {
						// "idle" is printed only when every selected unit passed the onlyWorkers
						// test.
						b = VideoTextOut (tlb + " idle Villagers", b, F, G);
					} else {
						b = VideoTextOut (tlb + " Villagers", b, F, G);
					}

					if (DisplayCtr2 > 0) {
						G += 24;
						b = VideoTextOut (DisplayText2, b, F, G);
					}
				} else {
					// For non-worker selections, text restarts on the portrait row to the right of
					// the portrait.
					X = -xoc + 48;
					Y = -yoc + DH - 48;
					if (tlb <= 1) {
						string s = pt.Name + " " + (PeonSelected + 1);
						// Type 10 shows the player's rank title followed by the name typed into
						// txt_Name instead of type name and index.
						if (pe.Typ == 10) {
							s = Title [p.Rank] + " " + txt_Name.Text;
						}
						b = VideoTextOut (s, b, X, Y);

						if (DisplayCtr2 == 0) {
							Y += 24;
							s = "";
							if (pe.Live > 0) {
								s += pe.Live + " Live  ";
							}
							if (pe.Magic > 0) {
								s += pe.Magic + " Magic  ";
							}
							string move = "Ground ";
							if (pt.bAir) {
								move = "Air ";
							}
							// Marine is assigned after Air, so a type with both flags reads
							// Marine.
							if (pt.bMarine) {
								move = "Marine ";
							}
							// Example: Speed 2 with Boots7Miles becomes 3, and with Speed2 = 4 the
							// line reads "Ground 12".
							int speed = pt.Speed;
							if (pe.Boots7Miles) {
								speed++;
							}
							// The speed line shows the speed with the Boots7Miles bonus times Speed2.
							move = move + speed * pt.Speed2;
							s = s + move + "  ";

							// Trained units (barracks, castle, stable, pub, or types 63, 9, 11):
							// melee damage adds iDamageResearched and the sword, while ranged
							// shows the base damage. Armor research is added only when the type
							// has base armor; otherwise only inventory pieces count.
							if (pt.bBarracks || pt.bCastle || pt.bStable || pt.bPub
							    || pe.Typ == 63 || pe.Typ == 9 || pe.Typ == 11) {
								if (pt.Damage > 0) {
									if (!pt.bRanged) {
										s += "Damage " + (pt.Damage + p.iDamageResearched + pe.InventorySword) + "  ";
									} else {
										s += "Damage " + pt.Damage + "  ";
									}
								}
								if (pe.InventoryArmor > 0 || pe.InventoryShield > 0 || pe.InventoryHelmet > 0) {
									if (pt.Armor > 0) {
										s += "Armor " + (pt.Armor + p.iArmorResearched + pe.InventoryShield + pe.InventoryArmor + pe.InventoryHelmet) + "  ";
									} else {
										s += "Armor " + (pe.InventoryShield + pe.InventoryArmor + pe.InventoryHelmet) + "  ";
									}
								} else {
									if (pt.Armor > 0) {
										s += "Armor " + (pt.Armor + p.iArmorResearched) + "  ";
									}
								}
							} else {
								// For other units the damage shown alternates with the phase II =
								// (Round / TagLen) % 2. In phase 0 white-magic types get Damage +
								// Damage / 2 (7 becomes 10), and in phase 1 black-magic types do.
								// The black test runs second, so a type with both minimums follows
								// the black rule.
								int ia = pt.Damage;
								int II = Round / TagLen % 2;			
								if (II == 0) {
									if (pt.MinWhiteMagic > 0) {
										ia = pt.Damage + pt.Damage / 2;
									}
									if (pt.MinBlackMagic > 0) {
										ia = pt.Damage;
									}
								} else {
									if (pt.MinWhiteMagic > 0) {
										ia = pt.Damage;
									}
									if (pt.MinBlackMagic > 0) {
										ia = pt.Damage + pt.Damage / 2;
									}
								}
								if (ia > 0) {
									s += "Damage " + ia + "  ";
								}
								// Outside the trained-unit branch, armor adds inventory pieces but
								// never iArmorResearched.
								if (pe.InventoryShield > 0 || pe.InventoryArmor > 0 || pe.InventoryHelmet > 0) {
									s += "Armor " + (pt.Armor + pe.InventoryShield + pe.InventoryArmor + pe.InventoryHelmet) + "  ";
								} else {
									if (pt.Armor > 0) {
										s += "Armor " + (pt.Armor) + "  ";
									}
								}
							}

							// Healers and type 73 always show range, with each staff level adding
							// 2. Other units show range only when above 1, and range research is
							// added only for archery types, or for types 18 and 4 when carrying a
							// bow.
							if (pt.bHealer || pe.Typ == 73) {
								if (pe.InventoryStaff > 0) {
									s += "Range " + (pt.Range + pe.InventoryStaff * 2) + "  ";
								} else {
									s += "Range " + (pt.Range) + "  ";
								}
							} else {
								if (pt.Range > 1) {
									if (pe.InventoryBow > 0) {
										if (pt.bArchery || pe.Typ == 18 || pe.Typ == 4) {
											s += "Range " + (pt.Range + p.iRangeResearched + pe.InventoryBow) + "  ";
										} else {
											s += "Range " + (pt.Range + pe.InventoryBow) + "  ";
										}
									} else if (pt.bArchery) {
										s += "Range " + (pt.Range + p.iRangeResearched) + "  ";
									} else {
										s += "Range " + (pt.Range) + "  ";
									}
								}
							}
				
							b = VideoTextOut (s, b, X, Y);
						}
					} else {
						// With several units selected only the count is printed, and the stats
						// line is skipped.
						b = VideoTextOut (tlb + " Units", b, X, Y);
					}

					if (DisplayCtr2 > 0) {
						Y += 24;
						b = VideoTextOut (DisplayText2, b, X, Y);
					}
		
					X = -xoc + 48;
					Y = -yoc + DH - 48 - 48;
					// Four stance buttons, codes -995 to -998, go one row above the portrait. The
					// active stance's tile is shifted by 4: if stance 2 is active it uses UT.Count
					// + 7, while the others use UT.Count + 1 + st.
					for (int st = 0; st < 4; st++) {
						int st2 = 0;
						if (pe.Stance == st) {
							st2 = 4;
						}
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 1 + st + st2));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, -995 - st);
						X = X + 48;
					}
				





					// Type 14 gets command -999 with tile UT.Count.
					if (pe.Typ == 14) {
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, -999);
						X = X + 48;
					}
						

					// Commands -994 (any stealth unit selected), -993 (any type 54 or 55 selected;
					// tile cycles with unit count mod 4) and -991 (type 10 while bApokalypse is
					// false) follow in that order.
					if (stealth) {
						b = AddTile48 (b, X, Y, 12632);
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, -994);
						X = X + 48;
					}

					if (uni) {
						b = AddTile48 (b, X, Y, 12616 + p.P.Count % 4);
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, -993);
						X = X + 48;
					}
					if (!bApokalypse && pe.Typ == 10) {
						b = AddTile48 (b, X, Y, GetUpdateTile48 (UT.Count + 36));
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, -991);
						X += 48;
					}


					if (X < MAX_Lab + 2 * Ocean && pe.Typ == 12 && pe.Typ == 83) {
						b = AddTile48 (b, X, Y, 12558);
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 11 + -999 + 4 - 4 - 4);
						X += 48;
					}

					if (pt.MaxOnBoard > 0) {
						// For types that can carry units, every living unit of this player with
						// Status 18 and EnemyTribe and EnemyPeon pointing at the selected unit is
						// listed. Its button is 20000 plus its index in p.P.
						for (int i3 = 0; i3 < p.P.Count; i3++) {
							Peon pe2 = (Peon)p.P [i3];
							if (pe2.Live > 0 && pe2.Status == 18 && pe2.EnemyTribe == plnr &&
							    pe2.EnemyPeon == PeonSelected) {
								int pet = pe2.Typ;
								if (pe2.Typ == 0 && i3 % 2 == 0) {
									pet = 22;
								}
								b = AddTile48 (b, X, Y, 12560 + pet);
								if (RemoveTC)
									AddButton (X + xoc, Y + yoc, 48, 48, 20000 + i3);
								X = X + 48;

								if (X > -xoc + DW - 48 * 2) {
									X = -xoc + 48;
									Y = Y - 48;
								}
							}
						}
					}

					if (tlb > 1) {
						// With several units selected, a group button 100000 is added, labelled
						// with iGroup + 1 when a group is active.
						b = AddTile48 (b, X, Y, 12389);
						if (iGroup >= 0) {
							b = VideoTextOut ("" + (iGroup + 1), b, X + 16, Y + 16);
						}
						if (RemoveTC)
							AddButton (X + xoc, Y + yoc, 48, 48, 100000);

						X = X + 48;
						if (X > -xoc + DW - 48 * 2) {
							X = -xoc + 48;
							Y = Y - 48;
						}
					}
				}
				// Loot is listed for both workers and other units, continuing from the current X
				// and Y and wrapping like the menus. Each button is 10000 plus the position in
				// pe.L, not the loot id.
				for (int i = 0; i < pe.L.Count; i++) {
					LootItem li = (LootItem)Loot [(int)pe.L [i]];
					LootTyp lt = (LootTyp)LT [li.Typ];
					// The tile is UT.Count + Typ + 7, plus 1 from type 29 on: type 5 gives
					// UT.Count + 12 and type 30 gives UT.Count + 38.
					int t2 = UT.Count + 10 + li.Typ - 3;
					if (li.Typ >= 29) {
						t2 += 1;
					}

					if (li.Typ < 35) {
						b = AddTile48 (b, X, Y, GetUpdateTile48 (t2));
					} else {
						// Loot types 35 and up use 10009 + (Typ - 35) * 10, so type 36 uses 10019.
						b = AddTile48 (b, X, Y, 10009 + (li.Typ - 35) * 10);
					}
					if (RemoveTC)
						AddButton (X + xoc, Y + yoc, 48, 48, 10000 + i);
					X += 48;
					if (X > -xoc + DW - 48 * 2) {
						X = -xoc + 48;
						Y = Y - 48;
					}
				}
			}

			// With nothing selected, the panel shows shortcuts. RemoveTC starts false here and
			// becomes true only when the idle or alarm logic clears DisplayButton, which also
			// gates the group buttons below.
			if (TCSelected == -1 && PeonSelected == -1) {
				OldTCSelected = -1;
				LastShowPeonTyp = -1;
				RemoveTC = false;

				int X = -xoc + 48;
				int Y = -yoc + DH - 48 - 48;
				int tlb = 0;
				// Idle workers are type 0 units that stand still and have no waypoints.
				for (int i = 0; i < p.P.Count; i++) {
					Peon pe = (Peon)p.P [i];
					PeonTyp pt = (PeonTyp)PT [pe.Typ];
					if (pe.Typ == 0) {
						if (this.StandStill (plnr,i) && pe.WP.Count==0) {
							tlb++;
						}
					}
				}

				if (tlb > 0) {
					b = AddTile48 (b, X, Y, 12388);
					// The idle-worker button 230468 is kept at DisplayButton[0]. If another entry
					// is there, the list is cleared and the button re-added. With no idle workers,
					// a leading 230468 entry is removed.
					if (DisplayButton.Count > 0) {
						ButtonTile b2 = (ButtonTile)DisplayButton [0];
						if (b2.Typ != 230468) {
							DisplayButton.Clear ();
							AddButton (X + xoc, Y + yoc, 48, 48, 230468);
							RemoveTC = true;
						}
					} else {
						AddButton (X + xoc, Y + yoc, 48, 48, 230468);
					}
					X += 48;
					if (X > -xoc + DW - 48 * 2) {
						X = -xoc + 48;
						Y = Y - 48;
					}
				} else {
					if (DisplayButton.Count > 0) {
						ButtonTile b2 = (ButtonTile)DisplayButton [0];
						if (b2.Typ == 230468) {
							DisplayButton.RemoveAt (0);
						}
					}
				}

				X = -xoc + 48 * 2;
				Y = -yoc + DH - 48 - 48;
				if (Alarm > 0) {
					// The alarm tile animates over nine frames, changing every 10 rounds. Round 35
					// gives frame 3, tile 5639.
					b = AddTile48 (b, X, Y, 5600 + Round / 10 % 9 * 10 + 9);
					// The alarm button 230469 may sit at index 0 or 1. With two or more entries
					// and neither matching, the list is cleared and rebuilt; with one other entry
					// it is simply appended.
					if (DisplayButton.Count > 0) {
						ButtonTile b2 = (ButtonTile)DisplayButton [0];
						if (b2.Typ != 230469) {
							if (DisplayButton.Count > 1) {
								b2 = (ButtonTile)DisplayButton [1];
								if (b2.Typ != 230469) {
									DisplayButton.Clear ();
									AddButton (X + xoc, Y + yoc, 48, 48, 230469);
									RemoveTC = true;
								}
							} else {
								AddButton (X + xoc, Y + yoc, 48, 48, 230469);
							}
						}
					} else {
						AddButton (X + xoc, Y + yoc, 48, 48, 230469);
					}

					X += 48;
					if (X > -xoc + DW - 48 * 2) {
						X = -xoc + 48;
						Y = Y - 48;
					}
				}

				X = -xoc + 48 * 3;
				Y = -yoc + DH - 48 - 48;
				// Numbered group buttons 100001 + i are shown only while no group is active,
				// starting at the fourth column.
				if (iGroup == -1) {
					for (int i = 0; i < this.Group.Count; i++) {
						b = AddTile48 (b, X, Y, 12389);
						b = this.VideoTextOut ("" + (i + 1), b, X + 16, Y + 16);

						if (RemoveTC)
							this.AddButton (X + xoc, Y + yoc, 48, 48, 100001 + i);

						X += 48;
						if (X > -xoc + DW - 48 * 2) {
							X = -xoc + 48;
							Y = Y - 48;
						}
					}
				}

				// A pending message takes the bottom row here.
				if (DisplayCtr2 > 0) {
					X = -xoc + 48;
					Y = -yoc + DH - 48;
					b = VideoTextOut (DisplayText2, b, X, Y);
				}
			}

			// The caller receives the next free visibleTiles index after everything drawn in this
			// call.
			return b;
		}
	}
}
