/*
 * Builds one frame of a menu or status screen as a flat list of 32-pixel tile records, then hands
 * them to the tile renderer. UpdateScene picks a screen layout from its argument and fills the
 * visibleTiles buffer with a base grid of tiles. It then rewrites individual cells for blinking,
 * animation, player slots and joystick state. Score digits, high-score tables and overlay banners
 * are appended after the grid. Finally it clears the renderer's list, centres everything by a
 * window- or screen-dependent offset, and adds and flushes the tiles. UpdateCtr advances once per
 * call and drives every animation and blink, so the method must be called once per displayed
 * frame.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Timers;
using System.Media;

namespace Tribes {
	public partial class ClientGUI1 : System.Windows.Forms.Form {
		/// <summary>
		/// Nr1 selects the screen layout; 11 reuses layout 6 with extra rules. visibleTiles
		/// persists between calls and na counts how many entries are filled this frame. Only
		/// entries 0..na-1 are drawn, so stale entries past na are harmless.
		/// </summary>
		private void UpdateScene(int Nr1) {
			try {
				// Grid cells are placed at multiples of 32 * zoomFactor. The score, high-score and
				// banner tiles further down use fixed pixel positions that do not scale with the
				// zoom.
				float TILESIZEX = (32.0F * zoomFactor);
				float TILESIZEY = (32.0F * zoomFactor);
				int VisTiles = TotalTiles;

				// The buffer is reallocated only when TotalTiles changes size; otherwise the same
				// array is refilled each frame. If a frame needs more than TotalTiles entries, the
				// write throws and the catch at the end skips drawing for that call.
				if (visibleTiles == null ||
					VisTiles != visibleTiles.Length) {
					visibleTiles = new TileInstance[VisTiles];
				}
				// NrController selects the layout rules while Nr1 keeps the caller's value. This
				// lets layout 11 share every rule of layout 6 yet still be told apart at the Nr1
				// == 11 checks.
				int NrController = Nr1;
				int na = 0;

				int end = MAXY;
				int start = 0;

				if (Nr1 == 11) {
					NrController = 6;
				}
				// Layout 2 draws only the top rows: 5 in phase 7, 10 for dungeon 6 when internet
				// high scores are off, otherwise 7.
				if (NrController == 2) {
					if (Phase == 7) {
						end = 5;
					}
					else if (Dungeon == 6 && bInternetHiScore == false) {
						end = 10;
					}
					else {
						end = 7;
					}
				}

				// Layout 3 normally covers rows 0..6. When bDSD is false, start is also 7, so the
				// grid loop draws nothing and only the hint row and later overlays appear.
				// Dungeons 3, 12 and 19 extend the grid to row 9.
				if (NrController == 3) {
					end = 7;
					if (bDSD == false) {
						start = 7;
					}
					if (Dungeon == 3 || Dungeon == 12 || Dungeon == 19) {
						end = 9;
					}
					// The hint row is appended before the main grid, so it takes the first MAXX
					// buffer entries. Row 9 of layout 3 starts at 0x1c2 + 135 + 450 (1035 with
					// 0x1c2 = 450).
					if (bInternetHiScoreHint == true) {
						for (int i1 = 0; i1 < MAXX; i1++) {
							int j1 = 9;
							int k1 = (int) (i1 * TILESIZEX);
							int l1 = (int) (j1 * TILESIZEY);
							float l2 = 0.0F;
							int i3 = 0x1c2 + i1 + j1 * 15 + 150 * NrController;

							visibleTiles[na].TileIndex = i3;
							visibleTiles[na].X = k1;
							visibleTiles[na].Y = l1;
							visibleTiles[na].Z = l2;
							visibleTiles[na].Color = Color.White;

							na++;
						}
					}
				}

				// One increment per frame; every "UpdateCtr / 20" and "UpdateCtr % n" below
				// depends on this. For example, % 80 < 30 gives 30 visible frames out of every 80.
				UpdateCtr++;
				// Column-major walk: for each column l5, rows start..end-1 are emitted, so buffer
				// order is column by column.
				for (int l5 = 0; l5 < MAXX; l5++) {
					for (int j = start; j < end; j++) {
						int k2 = (int) (l5 * TILESIZEX);
						int i = (int) (j * TILESIZEY);

						float d = 0.0F;
						// Each layout owns a block of 150 tile indices laid out 15 per row. Layout
						// 2, row 3, column 4 gives 450 + 4 + 45 + 300 = 799. The rules below only
						// overwrite k for particular cells, with 0 used as an empty cell. Later
						// rules win over earlier ones.
						int k = 0x1c2 + l5 + j * 15 + 150 * NrController;

						if (NrController == 1) {
							// On a game-over screen row 2 is always blanked. Row 0 is blanked only
							// when the game over came from a loaded state (bLoadedGameOver without
							// bGameOver).
							if (bGameOver || bLoadedGameOver) {
								if (j == 2) {
									k = 0;
								}
								if (!bGameOver && j == 0) {
									k = 0;
								}
							}
							else {
								if (j == 0) {
									k = 0;
								}
								// Both branches show DungeonSaved + 1 using digit tiles based at
								// 53 (54 + d equals 53 + (d + 1)). DungeonSaved 4 puts tile 58 at
								// column 13. DungeonSaved 11 shows "12" as tiles 54 and 55 in
								// columns 13 and 14. The split at 9 starts the two-digit form when
								// the shown value reaches 10.
								if (DungeonSaved < 9) {
									if (j == 2 && l5 == 13) {
										k = 54 + DungeonSaved;
									}
								}
								else {
									if (j == 2 && l5 == 13) {
										k = 53 + (DungeonSaved + 1) / 10;
									}
									if (j == 2 && l5 == 14) {
										k = 53 + (DungeonSaved + 1) % 10;
									}
								}
							}
						}
						// Outside phases 6 and 15, row 8 columns 6..9 are blanked. Row 9 columns
						// 6..9 blink: for 30 of every 80 frames they are either blank when no
						// joystick is present or tiles 0x137..0x13a, and for the other 50 frames
						// they keep the grid tile.
						if (NrController == 1 && Phase != 6 && Phase != 15) {
							if (j == 8 && l5 == 6) {
								k = 0;
							}
							if (j == 8 && l5 == 7) {
								k = 0;
							}
							if (j == 8 && l5 == 8) {
								k = 0;
							}
							if (j == 8 && l5 == 9) {
								k = 0;
							}
							if (UpdateCtr % 80 < 30) {
								if (JoyStickMax == 0) {
									if (j == 9 && l5 == 6) {
										k = 0;
									}
									if (j == 9 && l5 == 7) {
										k = 0;
									}
									if (j == 9 && l5 == 8) {
										k = 0;
									}
									if (j == 9 && l5 == 9) {
										k = 0;
									}
								}
								else {
									if (j == 9 && l5 == 6) {
										k = 0x137 + 0;
									}
									if (j == 9 && l5 == 7) {
										k = 0x137 + 1;
									}
									if (j == 9 && l5 == 8) {
										k = 0x137 + 2;
									}
									if (j == 9 && l5 == 9) {
										k = 0x137 + 3;
									}
								}
							}
						}
						else if (NrController == 1) {
							// In phases 6 and 15, rows 9 and 10 columns 6..9 are blanked for the
							// whole time, with no blinking.
							if (j == 9 && l5 == 6) {
								k = 0;
							}
							if (j == 9 && l5 == 7) {
								k = 0;
							}
							if (j == 9 && l5 == 8) {
								k = 0;
							}
							if (j == 9 && l5 == 9) {
								k = 0;
							}
							if (j == 10 && l5 == 6) {
								k = 0;
							}
							if (j == 10 && l5 == 7) {
								k = 0;
							}
							if (j == 10 && l5 == 8) {
								k = 0;
							}
							if (j == 10 && l5 == 9) {
								k = 0;
							}
						}
						// In dungeons 3, 12 and 19 each player's 2x2 slot (rows 7-8) is blanked
						// until that player is alive and has moved. Player 0 uses columns 10-11
						// and player 1 columns 3-4. Player 1 is also hidden when PlayerMax is 1.
						// Player[0] and Player[1] are read in every such call, whatever PlayerMax
						// is.
						if (NrController == 3) {
							if (Dungeon == 3 || Dungeon == 12 || Dungeon == 19) {
								PlayerTyp PlayerTyp1 = (PlayerTyp) Player[0];
								if (PlayerTyp1.Live == 0 ||
									PlayerTyp1.bMoved == false) {
									if (j == 7 && l5 == 10) {
										k = 0;
									}
									if (j == 8 && l5 == 10) {
										k = 0;
									}
									if (j == 7 && l5 == 11) {
										k = 0;
									}
									if (j == 8 && l5 == 11) {
										k = 0;
									}
								}
								PlayerTyp PlayerTyp2 = (PlayerTyp) Player[1];
								if (PlayerTyp2.Live == 0 || PlayerMax == 1 ||
									PlayerTyp2.bMoved == false) {
									if (j == 7 && l5 == 3) {
										k = 0;
									}
									if (j == 8 && l5 == 3) {
										k = 0;
									}
									if (j == 7 && l5 == 4) {
										k = 0;
									}
									if (j == 8 && l5 == 4) {
										k = 0;
									}
								}
								// Without bQuartett, the third and fourth slots (columns 1-2 and
								// 12-13) are blanked outright. With it, each is blanked until its
								// player exists (PlayerMax at least 3 or 4), is alive and has
								// moved.
								if (bQuartett == false) {
									if (j == 7 && l5 == 1) {
										k = 0;
									}
									if (j == 8 && l5 == 1) {
										k = 0;
									}
									if (j == 7 && l5 == 2) {
										k = 0;
									}
									if (j == 8 && l5 == 2) {
										k = 0;
									}
									if (j == 7 && l5 == 12) {
										k = 0;
									}
									if (j == 8 && l5 == 12) {
										k = 0;
									}
									if (j == 7 && l5 == 13) {
										k = 0;
									}
									if (j == 8 && l5 == 13) {
										k = 0;
									}
								}
								else {
									PlayerTyp PlayerTyp3 = (PlayerTyp) Player[2];
									if (PlayerTyp3.Live == 0 || PlayerMax < 3 ||
										PlayerTyp3.bMoved == false) {
										if (j == 7 && l5 == 1) {
											k = 0;
										}
										if (j == 8 && l5 == 1) {
											k = 0;
										}
										if (j == 7 && l5 == 2) {
											k = 0;
										}
										if (j == 8 && l5 == 2) {
											k = 0;
										}
									}
									PlayerTyp PlayerTyp4 = (PlayerTyp) Player[3];
									if (PlayerTyp4.Live == 0 || PlayerMax < 4 ||
										PlayerTyp4.bMoved == false) {
										if (j == 7 && l5 == 12) {
											k = 0;
										}
										if (j == 8 && l5 == 12) {
											k = 0;
										}
										if (j == 7 && l5 == 13) {
											k = 0;
										}
										if (j == 8 && l5 == 13) {
											k = 0;
										}
									}
								}
							}
						}
						// Layout 5 in single-size mode swaps two cells in row 2 to tiles 267 and
						// 268. This happens only on frames where UpdateCtr is a multiple of 50, so
						// one frame in 50.
						if (NrController == 5 && !bDoubleSize) {
							if (UpdateCtr % 50 == 0) {
								if (j == 2 && l5 == 3) {
									k = 267;
								}
								if (j == 2 && l5 == 4) {
									k = 268;
								}
							}
						}
						// Row 1 column 4 shows a tile for 1 to 4 joysticks. Any other JoyStickMax
						// leaves the grid tile.
						if (NrController == 6) {
							switch (JoyStickMax) {
								case 1: {
									if (j == 1 && l5 == 4) {
										k = 0x12c + 2;
									}
									break;
								}

								case 2: {
									if (j == 1 && l5 == 4) {
										k = 0x12d + 2;
									}
									break;
								}

								case 3: {
									if (j == 1 && l5 == 4) {
										k = 435;
									}
									break;
								}

								case 4: {
									if (j == 1 && l5 == 4) {
										k = 436;
									}
									break;
								}
							}
							// For layout 11 this blanks every row below 2. The row 4 and row 7
							// rules that follow run afterwards, so those cells are drawn again
							// even in layout 11.
							if (Nr1 == 11 && j > 2) {
								k = 0;
							}
							// Each player cell cycles through three frames, advancing every 20
							// frames. UpdateCtr 45 gives 45/20 % 3 = 2, so column 5 shows 0x4f +
							// 9.
							if (j == 4 && l5 == 5) {
								k = 0x4f + (UpdateCtr / 20 % 3) * 4 + 1;
							}
							if (j == 4 && l5 == 9) {
								k = 0x41 + (UpdateCtr / 20 % 3) * 4 + 1;
							}
							if (bQuartett) {
								if (j == 4 && l5 == 1) {
									k = 378 + (UpdateCtr / 20 % 3) * 4 + 1;
								}
								if (j == 4 && l5 == 13) {
									k = 350 + (UpdateCtr / 20 % 3) * 4 + 1;
								}
								// In network games a remote player's animated cell is blanked.
								// Player 0 maps to column 9, 1 to column 5, 2 to column 1 and 3 to
								// column 13, matching the cells set above.
								if (bNetwork) {
									for (int l3 = 0; l3 < PlayerMax; l3++) {
										PlayerTyp PlayerTyp5 =
											(PlayerTyp) Player[l3];
										if (PlayerTyp5.bRemote) {
											switch (l3) {
												case 1: {
													if (j == 4 && l5 == 5) {
														k = 0;
													}
													break;
												}

												case 0: {
													if (j == 4 && l5 == 9) {
														k = 0;
													}
													break;
												}

												case 2: {
													if (j == 4 && l5 == 1) {
														k = 0;
													}
													break;
												}

												case 3: {
													if (j == 4 && l5 == 13) {
														k = 0;
													}
													break;
												}
											}
										}
									}
									// colorselectnr puts a pair of tiles on the two cells either
									// side of that player's column. Player 0 uses 8 and 10, player
									// 1 uses 4 and 6, player 2 uses 0 and 2, and player 3 uses 12
									// and 14. Values outside 0..3 add nothing.
									switch (colorselectnr) {
										case 1: {
											if (j == 4 && l5 == 4) {
												k = 0x7d8 + 0;
											}
											if (j == 4 && l5 == 6) {
												k = 0x7d8 + 1;
											}
											break;
										}

										case 0: {
											if (j == 4 && l5 == 8) {
												k = 0x7c9 + 0;
											}
											if (j == 4 && l5 == 10) {
												k = 0x7c9 + 1;
											}
											break;
										}

										case 2: {
											if (j == 4 && l5 == 0) {
												k = 0x7f6 + 0;
											}
											if (j == 4 && l5 == 2) {
												k = 0x7f6 + 1;
											}
											break;
										}

										case 3: {
											if (j == 4 && l5 == 12) {
												k = 0x7e7 + 0;
											}
											if (j == 4 && l5 == 14) {
												k = 0x7e7 + 1;
											}
											break;
										}
									}
									// Only in layout 11 does row 7 columns 5..8 blink in four
									// tiles, on the same 30-of-80 cycle as the joystick prompt.
									if (Nr1 == 11 && UpdateCtr % 80 < 30) {
										if (j == 7 && l5 == 5) {
											k = 0xa6e + 0;
										}
										if (j == 7 && l5 == 6) {
											k = 0xa6e + 1;
										}
										if (j == 7 && l5 == 7) {
											k = 0xa6e + 2;
										}
										if (j == 7 && l5 == 8) {
											k = 0xa6e + 3;
										}
									}
								}
							}
							else if (j >= 2 && j <= 6) {
								// Without bQuartett, rows 2..6 keep only columns 3..11, hiding the
								// outer player columns.
								if (l5 <= 2 || l5 >= 12) {
									k = 0;
								}
							}
							// Rows below 7, columns 1..7, are blanked unless internet high scores
							// are enabled and neither loaded nor loading.
							if (j > 7) {
								if (bInternetHiScore == false ||
									bInternetHiScoreLoaded == true ||
									bInternetHiScoreLoading == true) {
									if (l5 >= 1 && l5 <= 7) {
										k = 0;
									}
								}
							}
						}
						// The four corner cells animate with the phase sequence 0,1,2,1 (3 is
						// folded back to 1), one step per 20 frames. Left corners add 1 and right
						// corners add 3. The top-left corner is blank while paused.
						if (NrController == 7) {
							if (j == 0 && l5 == 0) {
								int j4 = (UpdateCtr / 20) % 4;
								if (j4 == 3) {
									j4 = 1;
								}
								k = 0xff + j4 * 4 + 1;
								if (bPause) {
									k = 0;
								}
							}
							if (j == 0 && l5 == 14) {
								int k4 = (UpdateCtr / 20) % 4;
								if (k4 == 3) {
									k4 = 1;
								}
								k = 0xff + k4 * 4 + 3;
							}
							if (j == 9 && l5 == 0) {
								int l4 = (UpdateCtr / 20) % 4;
								if (l4 == 3) {
									l4 = 1;
								}
								k = 0xff + l4 * 4 + 1;
							}
							if (j == 9 && l5 == 14) {
								int i5 = (UpdateCtr / 20) % 4;
								if (i5 == 3) {
									i5 = 1;
								}
								k = 0xff + i5 * 4 + 3;
							}
						}

						// Every grid cell is emitted, even with k = 0, so na advances by MAXX *
						// (end - start) here.
						visibleTiles[na].TileIndex = k;
						visibleTiles[na].X = k2;
						visibleTiles[na].Y = i;
						visibleTiles[na].Z = d;
						visibleTiles[na].Color = Color.White;

						na++;
					}
				}
				// Two score readouts, player 1 with digit base 43 and player 0 with base 53,
				// shifted 307 pixels right. Digits are placed right to left, 11 pixels apart,
				// starting at x = 3 * tile width + 7.
				if (NrController == 1) {
					for (int l = 0; l < 2; l++) {
						PlayerTyp playerTyp = (PlayerTyp) Player[l];
						int l3 = 43;
						if (l == 0) {
							l3 += 10;
						}
						int inst = (int) (3 * TILESIZEX) + 7;
						int l1 = (int) (8 * TILESIZEY) + 13;

						if (l == 0) {
							inst += 307;
						}
						float i2 = 0.0F;
						visibleTiles[na].TileIndex = l3;
						visibleTiles[na].X = inst;
						visibleTiles[na].Y = l1;
						visibleTiles[na].Z = i2;
						visibleTiles[na].Color = Color.White;

						na++;
						// A zero score shows a single zero digit. A positive score gets a second
						// zero, then the hundreds digit, and more digits only as the value grows.
						// Score 12300 reads 1,2,3,0,0 from left to right, with the last two cells
						// the constant zero tile. Player scores stop at six digits.
						if (playerTyp.Score > 0) {
							visibleTiles[na].TileIndex = l3;
							visibleTiles[na].X = inst - 11;
							visibleTiles[na].Y = l1;
							visibleTiles[na].Z = i2;
							visibleTiles[na].Color = Color.White;

							na++;
							visibleTiles[na].TileIndex =
								(l3 + (playerTyp.Score / 100) % 10);
							visibleTiles[na].X = inst - 22;
							visibleTiles[na].Y = l1;
							visibleTiles[na].Z = i2;
							visibleTiles[na].Color = Color.White;
							na++;

							if (playerTyp.Score > 999) {
								visibleTiles[na].TileIndex =
									(l3 + (playerTyp.Score / 1000) % 10);
								visibleTiles[na].X = inst - 33;
								visibleTiles[na].Y = l1;

								visibleTiles[na].Z = i2;
								visibleTiles[na].Color = Color.White;

								na++;
								if (playerTyp.Score > 9999) {
									visibleTiles[na].TileIndex =
										(l3 + (playerTyp.Score / 10000) % 10);

									visibleTiles[na].X = inst - 44;
									visibleTiles[na].Y = l1;

									visibleTiles[na].Z = i2;
									visibleTiles[na].Color = Color.White;

									na++;
									if (playerTyp.Score > 99999) {
										visibleTiles[na].TileIndex =
											(l3 +
											 (playerTyp.Score / 100000) % 10);

										visibleTiles[na].X = inst - 55;
										visibleTiles[na].Y = l1;
                                        
										visibleTiles[na].Z = i2;
										visibleTiles[na].Color = Color.White;

										na++;
									}
								}
							}
						}
					}
				}
				// Local table of RowMax entries, one row every 22 pixels from y = 121. The score
				// is drawn right-aligned at x = 260 the same way as the player scores. Three
				// initials are drawn at +20, +31 and +42 from tile base 0x13b; a negative initial
				// is skipped.
				if (NrController == 1) {
					for (int i1 = 0; i1 < RowMax; i1++) {
						HiScoreTyp HiScoreTyp1 = (HiScoreTyp) HiScore[i1];
						int l4 = 53;
						int j5 = 0x13b + 0;
						int j2 = 260;
						int k3 = 121 + 22 * i1;
						float l1 = 0.0F;
						visibleTiles[na].TileIndex = l4;
						visibleTiles[na].X = j2;
						visibleTiles[na].Y = k3;
						visibleTiles[na].Z = l1;
						visibleTiles[na].Color = Color.White;

						na++;
						if (HiScoreTyp1.Score > 0) {
							visibleTiles[na].TileIndex = l4;
							visibleTiles[na].X = j2 - 11;
							visibleTiles[na].Y = k3;
							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
							visibleTiles[na].TileIndex =
								(l4 + (HiScoreTyp1.Score / 100) % 10);
							visibleTiles[na].X = j2 - 22;
							visibleTiles[na].Y = k3;
							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;
							na++;

							if (HiScoreTyp1.Score > 999) {
								visibleTiles[na].TileIndex =
									(l4 + (HiScoreTyp1.Score / 1000) % 10);
								visibleTiles[na].X = j2 - 33;
								visibleTiles[na].Y = k3;

								visibleTiles[na].Z = l1;
								visibleTiles[na].Color = Color.White;

								na++;
								if (HiScoreTyp1.Score > 9999) {
									visibleTiles[na].TileIndex =
										(l4 + (HiScoreTyp1.Score / 10000) % 10);

									visibleTiles[na].X = j2 - 44;
									visibleTiles[na].Y = k3;

									visibleTiles[na].Z = l1;
									visibleTiles[na].Color = Color.White;

									na++;
									if (HiScoreTyp1.Score > 99999) {
										visibleTiles[na].TileIndex =
											(l4 +
											 (HiScoreTyp1.Score / 100000) % 10);

										visibleTiles[na].X = j2 - 55;
										visibleTiles[na].Y = k3;

										visibleTiles[na].Z = l1;
										visibleTiles[na].Color = Color.White;

										na++;
									}
								}
							}
						}
						if (HiScoreTyp1.Char1 >= 0) {
							visibleTiles[na].TileIndex =
								(j5 + HiScoreTyp1.Char1);

							visibleTiles[na].X = j2 + 20;
							visibleTiles[na].Y = k3;


							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						if (HiScoreTyp1.Char2 >= 0) {
							visibleTiles[na].TileIndex =
								(j5 + HiScoreTyp1.Char2);

							visibleTiles[na].X = j2 + 31;
							visibleTiles[na].Y = k3;

							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						if (HiScoreTyp1.Char3 >= 0) {
							visibleTiles[na].TileIndex =
								(j5 + HiScoreTyp1.Char3);

							visibleTiles[na].X = j2 + 42;
							visibleTiles[na].Y = k3;

							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						// During phase 15 (entering initials), each player whose rank is this row
						// and who has fewer than 3 letters gets a marker at +60 and the current
						// letter at 20 + 12 * HiScorePos. Players 0-1 use markers 0xee+i, players
						// 2-3 use 0x1a2+(i-2).
						if (Phase == 15) {
							for (int i4 = 0; i4 < PlayerMax; i4++) {
								PlayerTyp playerTyp1 =
									(PlayerTyp) Player[i4];
								if (playerTyp1.HiScoreRank == i1 &&
									playerTyp1.HiScorePos < 3) {
									int k1 = 0xee + 0;
									if (i4 < 2) {
										k1 += i4;
									}
									else {
										k1 = 0x1a2 + i4 - 2;
									}
									visibleTiles[na].TileIndex = k1;
									visibleTiles[na].X = j2 + 60;

									visibleTiles[na].Y = k3;

									visibleTiles[na].Z = l1;
									visibleTiles[na].Color = Color.White;

									na++;
									visibleTiles[na].TileIndex =
										(j5 + playerTyp1.HiScoreValue);

									visibleTiles[na].X =
										j2 + 20 + playerTyp1.HiScorePos * 12;
									visibleTiles[na].Y = k3;

									visibleTiles[na].Z = l1;
									visibleTiles[na].Color = Color.White;

									na++;
								}
							}
						}
					}
				}
				// World table: 24 entries in two columns of 12. Entry j1 is at x = 140 and entry
				// j1 + 12 at x = 377, both at y = 35 + 22 * j1. The left column prints up to seven
				// digits and the right column up to six.
				if (NrController == 7) {
					for (int j1 = 0; j1 < 12; j1++) {
						HiScoreTyp HiScoreTyp2 =
							(HiScoreTyp) WorldHiScore[j1];
						int i5 = 53;
						int k5 = 315;
						int l2 = 140;
						int l3 = 35 + 22 * j1;
						float l1 = 0.0F;
						visibleTiles[na].TileIndex = i5;
						visibleTiles[na].X = l2;
						visibleTiles[na].Y = l3;
						visibleTiles[na].Z = l1;
						visibleTiles[na].Color = Color.White;

						na++;
						if (HiScoreTyp2.Score > 0) {
							visibleTiles[na].TileIndex = i5;
							visibleTiles[na].X = l2 - 11;
							visibleTiles[na].Y = l3;
							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
							visibleTiles[na].TileIndex =
								(i5 + (HiScoreTyp2.Score / 100) % 10);
							visibleTiles[na].X = l2 - 22;
							visibleTiles[na].Y = l3;
							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;
							na++;

							if (HiScoreTyp2.Score > 999) {
								visibleTiles[na].TileIndex =
									(i5 + (HiScoreTyp2.Score / 1000) % 10);
								visibleTiles[na].X = l2 - 33;
								visibleTiles[na].Y = l3;

								visibleTiles[na].Z = l1;
								visibleTiles[na].Color = Color.White;

								na++;
								if (HiScoreTyp2.Score > 9999) {
									visibleTiles[na].TileIndex =
										(i5 + (HiScoreTyp2.Score / 10000) % 10);

									visibleTiles[na].X = l2 - 44;
									visibleTiles[na].Y = l3;

									visibleTiles[na].Z = l1;
									visibleTiles[na].Color = Color.White;

									na++;
									if (HiScoreTyp2.Score > 99999) {
										visibleTiles[na].TileIndex =
											(i5 +
											 (HiScoreTyp2.Score / 100000) % 10);

										visibleTiles[na].X = l2 - 55;
										visibleTiles[na].Y = l3;

										visibleTiles[na].Z = l1;
										visibleTiles[na].Color = Color.White;

										na++;
										if (HiScoreTyp2.Score > 999999) {
											visibleTiles[na].TileIndex =
												(i5 +
												 (HiScoreTyp2.Score / 1000000) %
												 10);

											visibleTiles[na].X = l2 - 66;
											visibleTiles[na].Y = l3;

											visibleTiles[na].Z = l1;
											visibleTiles[na].Color = Color.White;

											na++;
										}
									}
								}
							}
						}
						if (HiScoreTyp2.Char1 >= 0) {
							visibleTiles[na].TileIndex =
								(k5 + HiScoreTyp2.Char1);

							visibleTiles[na].X = l2 + 20;
							visibleTiles[na].Y = l3;

							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						if (HiScoreTyp2.Char2 >= 0) {
							visibleTiles[na].TileIndex =
								(k5 + HiScoreTyp2.Char2);

							visibleTiles[na].X = l2 + 31;
							visibleTiles[na].Y = l3;

							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						if (HiScoreTyp2.Char3 >= 0) {
							visibleTiles[na].TileIndex =
								(k5 + HiScoreTyp2.Char3);

							visibleTiles[na].X = l2 + 42;
							visibleTiles[na].Y = l3;

							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						// WorldHiScore must hold at least 24 entries; index j1 + 12 reaches 23.
						HiScoreTyp2 = (HiScoreTyp) WorldHiScore[j1 + 12];
						l2 = 377;
						l3 = 35 + 22 * j1;
						visibleTiles[na].TileIndex = i5;
						visibleTiles[na].X = l2;
						visibleTiles[na].Y = l3;
						visibleTiles[na].Z = l1;
						visibleTiles[na].Color = Color.White;

						na++;
						if (HiScoreTyp2.Score > 0) {
							visibleTiles[na].TileIndex = i5;
							visibleTiles[na].X = l2 - 11;
							visibleTiles[na].Y = l3;
							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
							visibleTiles[na].TileIndex =
								(i5 + (HiScoreTyp2.Score / 100) % 10);
							visibleTiles[na].X = l2 - 22;
							visibleTiles[na].Y = l3;
							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;
							na++;

							if (HiScoreTyp2.Score > 999) {
								visibleTiles[na].TileIndex =
									(i5 + (HiScoreTyp2.Score / 1000) % 10);
								visibleTiles[na].X = l2 - 33;
								visibleTiles[na].Y = l3;

								visibleTiles[na].Z = l1;
								visibleTiles[na].Color = Color.White;

								na++;
								if (HiScoreTyp2.Score > 9999) {
									visibleTiles[na].TileIndex =
										(i5 + (HiScoreTyp2.Score / 10000) % 10);

									visibleTiles[na].X = l2 - 44;
									visibleTiles[na].Y = l3;

									visibleTiles[na].Z = l1;
									visibleTiles[na].Color = Color.White;

									na++;
									if (HiScoreTyp2.Score > 99999) {
										visibleTiles[na].TileIndex =
											(i5 +
											 (HiScoreTyp2.Score / 100000) % 10);

										visibleTiles[na].X = l2 - 55;
										visibleTiles[na].Y = l3;

										visibleTiles[na].Z = l1;
										visibleTiles[na].Color = Color.White;

										na++;
									}
								}
							}
						}
						if (HiScoreTyp2.Char1 >= 0) {
							visibleTiles[na].TileIndex =
								(k5 + HiScoreTyp2.Char1);

							visibleTiles[na].X = l2 + 20;
							visibleTiles[na].Y = l3;

							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						if (HiScoreTyp2.Char2 >= 0) {
							visibleTiles[na].TileIndex =
								(k5 + HiScoreTyp2.Char2);

							visibleTiles[na].X = l2 + 31;
							visibleTiles[na].Y = l3;

							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
						if (HiScoreTyp2.Char3 >= 0) {
							visibleTiles[na].TileIndex =
								(k5 + HiScoreTyp2.Char3);

							visibleTiles[na].X = l2 + 42;
							visibleTiles[na].Y = l3;
							visibleTiles[na].Z = l1;
							visibleTiles[na].Color = Color.White;

							na++;
						}
					}
				}
				// The pause banner is two tiles at fixed pixel positions, independent of zoom and
				// grid.
				if (bPause) {
					visibleTiles[na].TileIndex = 300;
					visibleTiles[na].X = 0.0F;
					visibleTiles[na].Y = 0.0F;
					visibleTiles[na].Z = 0.0F;
                    visibleTiles[na].Color = Color.White;
                    
					na++;
					visibleTiles[na].TileIndex = 301;
					visibleTiles[na].X = 32.0F;
					visibleTiles[na].Y = 0.0F;

					visibleTiles[na].Z = 0.0F;
					visibleTiles[na].Color = Color.White;

					na++;
				}
				// While internet scores load, a four-tile banner runs from x = 367 to 463 on the
				// top line.
				if (bInternetHiScoreLoading) {
					for (int j3 = 0; j3 < 4; j3++) {
						visibleTiles[na].TileIndex = 304 + j3;
						visibleTiles[na].X = 367 + j3 * 32;
						visibleTiles[na].Y = 0.0F;

						visibleTiles[na].Z = 0.0F;
						visibleTiles[na].Color = Color.White;

						na++;
					}
				}
				// Deathmatch adds a four-tile banner from x = 172 on the top line.
				if (bDeathMatch) {
					int l5 = 172;

					for (int k4 = 0; k4 < 4; k4++) {
						visibleTiles[na].TileIndex = 437 + k4;
						visibleTiles[na].X = l5 + k4 * 32;
						visibleTiles[na].Y = 0.0F;
						visibleTiles[na].Z = 0.0F;
						visibleTiles[na].Color = Color.White;

						na++;
					}
				}

				// The renderer's list is cleared only now, after the buffer is built. An exception
				// during building therefore leaves the previous call's tiles in the renderer.
				ClearTiles();
				int sincy = 0;
				int sinc = 0;

				// The quartet offset only survives when the window or screen is no larger than
				// 480x320 in both directions; any larger size overwrites sincy below.
				if (bQuartett) {
					sincy = 32;
				}

				// Double size is recomputed every frame, so resizing between calls switches modes
				// immediately.
				bDoubleSize = false;

				if (!bFull) {
					int dw = 480;
					int dh = 320;
					
					// In a window of at least 960x640 the scene is doubled and the spare space is
					// divided by 4. A 1100x700 window gives offsets 35 and 15. A 600x400 window is
					// not doubled and gives (600-480)/2 = 60 and 40. At 480x320 or smaller no
					// offset is applied.
					if ((D.Width >= dw*2) && (D.Height >= dh*2)) {
						dh *= 2;
						dw *= 2;
						bDoubleSize = true;
						sinc = (int) ((D.Width - dw) / 4);
						sincy = (int) ((D.Height - dh) / 4);
					}
					else if ((D.Width > dw) && (D.Height > dh)) {
						sinc = (int) ((D.Width - dw) / 2);
						sincy = (int) ((D.Height - dh) / 2);					
					}
				}
				else {
					int dw = 480;
					int dh = 320;

					// Full screen uses the video mode size, kept in DW and DH, with the same
					// rules. al is 2 for plain centring and 4 when doubled; at 1280x1024, doubling
					// gives (1280-960)/4 = 80 and (1024-640)/4 = 96.
					DW = GetVideoWidth();
					DH = GetVideoHeight();
					if ((DW > dw) && (DH > dh)) {
                        
						int al = 2;
						if ((DW >= (dw * 2)) && (DH >= (dh*2))) {
							al = 4;
							dh *= 2;
							dw *= 2;
							bDoubleSize = true;
						}
						sinc = (int) ((DW - dw) / al);
						sincy = (int) ((DH - dh) / al);
					}
				}

				// The same offset is added to every tile, including banners and grid. Each is
				// added as a 32x32 tile regardless of zoom.
				for (int k3 = 0; k3 < na; k3++) {
					AddTile(visibleTiles[k3].X + sinc,
							visibleTiles[k3].Y + sincy, visibleTiles[k3].Z,
							visibleTiles[k3].TileIndex, 32, 32, false);
				}
				// The double-size flag goes to the flush; the returned count is only used for the
				// report.
				int TilesDrawn = FlushTiles(bDoubleSize);


                if (DETAIL > 2) {
					Report("Flush:" + TilesDrawn);
				}
			}
			catch (Exception Ex) {
				// Any failure during the frame is swallowed and reported only at high detail with
				// TEST set, so rendering continues on the next call.
				if ((DETAIL > 2) && (TEST > 0)) {
					Report("Ex  UpdVisTil:" + DebugPhase + ":" + Ex.Message);
				}
			}
		}
	}
}
