/*
 * Builds the per-frame list of sprites for the isometric view and hands it to the tile renderer.
 * It projects vx, vy and vdx, vdy into screen space as pl1x, pl1y, and derives the shift dx, dy
 * that moves that point to the screen centre. It then walks a clamped window of gameBoard in three
 * layer passes. For each cell the local player can see, it writes one or more TileInstance records
 * into the reused visibleTiles buffer, picking sprite index, size and offset per tile, peon, loot,
 * monster or resource. Overlays, HUD counters, text, a minimap and statistics are appended after
 * that. Last, it clears the renderer, drops entries that fall off screen, sends the rest through
 * AddTile and calls FlushTiles.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Tribes
{
	public partial class ClientGUI1
	{
		/// <summary>
		/// All input comes from form fields and all output goes into visibleTiles and the renderer
		/// calls at the end. The local counter v is the one write cursor into visibleTiles. Each
		/// block fills the entry at v and then advances it, so an entry written without a following
		/// increment is overwritten by the next block.
		/// </summary>
		private void UpdateVisibleTiles()
		{
			// DebugPhase is part of the message the catch block reports, so it marks how far the
			// method ran before an exception.
			DebugPhase = 0;
			try
			{
				// bDoubleSize is reset to false on every call and is the argument later passed to
				// FlushTiles.
				bDoubleSize = false;
				int cX = 0;
				int cY = 0;
				int dx = 0;
				int dy = 0;
				//** Note: This is the offset
				int ofsX = 5;
				int ofsY = 4;

				int screenX = GetVideoWidth();
				int screenY = GetVideoHeight();


				// xx and yy are the on-screen size of one map cell in pixels after zoom. A
				// zoomFactor of 1.5 gives 48 for both. Every projection below multiplies cell
				// coordinates by these.
				float xx = 32 * zoomFactor;
				float yy = 32 * zoomFactor;
				pl1x = (int)((ofsX) * xx + 16);
				pl1y = (int)((ofsY) * yy + 16);

				// Isometric projection: screen X is half the difference and screen Y a quarter of
				// the sum of the pixel positions along the two map axes. Example at zoom 1 with vx
				// 10, vy 4 and vdx, vdy 0: X = 320/2 - 128/2 = 96 and Y = 128/4 + 320/4 = 112.
				// Each half is truncated to int on its own.
				pl1x = (int)(((vx) * xx) + vdx) / 2 -
					(int)(((vy) * yy) + vdy) / 2;
				pl1y = (int)(((vy) * yy) + vdy) / 4 +
					(int)(((vx) * xx) + vdx) / 4;

				// correction for tags
				cX = pl1x;
				cY = pl1y;
				// dx, dy move the projected point to the screen centre and are added to every
				// world entry at culling time. For the same reason, HUD items placed at -dx, -dy
				// land at the screen's top-left corner. Example: screenX 800 and cX 96 give dx =
				// -(96 - 400) = 304.
				dx = -(cX - (screenX / 2));
				dy = -(cY - (screenY / 2));


				// DRAW EVERYTHING IN THE FIELD NOW
				int ctr = 100000;
				// The buffer holds 100000 entries. It is allocated only when missing or a
				// different length, so in practice it is created once and reused every frame
				// without being cleared.
				if (visibleTiles == null || ctr != visibleTiles.Length)
				{
					visibleTiles = new TileInstance[ctr];
				}
				int v = 0;  // visibleTiles-index
				// vLen is kept to clamp the cursor after the world pass and before the HUD entries
				// are added.
				int vLen = visibleTiles.GetLength(0);

				// Column bounds depend on which side of Ocean*2+MAX_Lab vx lies. Below it, columns
				// run from 0 to Ocean*2+MAX_Lab. Past it, they run from Ocean*2+MAX_Lab to
				// Ocean*2+MAX_Lab*2. minY serves as the lower and minX as the upper column bound.
				int minX = (Ocean * 2 + MAX_Lab);
				int minY = 0;
				if (vx > (Ocean * 2 + MAX_Lab))
				{
					minX = (Ocean * 2 + MAX_Lab * 2);
					minY = (Ocean * 2 + MAX_Lab);
				}

				// The window reaches screenX*2 divided by the integer cell width on each side of
				// vx. With screenX 800 and xx 32 that is 50 columns either way, and each end is
				// then clamped into the bounds above.
				int von = vx;
				int bis = von - screenX * 2 / (int)(xx);
				if (bis < minY)
				{
					bis = minY;
				}
				if (bis > minX)
				{
					bis = minX;
				}
				// xMax is exclusive in the loops below, so the clamped upper column itself is
				// never drawn.
				int xMin = bis;
				bis = von + screenX * 2 / (int)(xx);
				if (bis < minY)
				{
					bis = minY;
				}
				if (bis > minX)
				{
					bis = minX;
				}
				int xMax = bis;

				// Rows use the same reach rule as columns, screenY*2 over the cell height, clamped
				// to 0 through Ocean*2+MAX_Lab.
				bis = vy - screenY * 2 / (int)yy;
				if (bis < 0)
				{
					bis = 0;
				}
				if (bis > (Ocean * 2 + MAX_Lab))
				{
					bis = (Ocean * 2 + MAX_Lab);
				}
				int yMin = bis;

				bis = vy + screenY * 2 / (int)yy;
				if (bis < 0)
				{
					bis = 0;
				}
				if (bis > (Ocean * 2 + MAX_Lab))
				{
					bis = (Ocean * 2 + MAX_Lab);
				}
				int yMax = bis;

				// layer 0 ist der untergrund, layer 1 sind objekte auf
				// dem layer

				int viz = 0;
				// viz is the visibility bit of local player plnr 0 to 3. Any other plnr leaves viz
				// at 0, and since (x & 0) == 0 every cell then passes the visibility test.
				switch (plnr)
				{
					case 0:
						viz = (int)TileVisible.Player1;
						break;
					case 1:
						viz = (int)TileVisible.Player2;
						break;
					case 2:
						viz = (int)TileVisible.Player3;
						break;
					case 3:
						viz = (int)TileVisible.Player4;
						break;
					default:
						break;

				}


				// Three passes over the same window: ground, then middle, then foreground. All
				// entries of one pass are written before any of the next, so the buffer holds the
				// layers in that order. Selection and range outlines are attached to pass 0, and
				// paths and the build ghost to pass 2.
				for (int layer = 0; layer < 3; layer++)
				{
					for (int xx2 = xMin; xx2 < xMax; xx2++)
					{
						for (int yy2 = yMin; yy2 < yMax; yy2++)
						{
							// A cell is drawn only when every bit of viz is set in its Visible
							// flags.
							if (((int)(gameBoard[xx2, yy2].Visible) & viz) == viz)
							{
								// Same projection as for pl1x, pl1y but without vdx, vdy, because
								// sub-cell scrolling is applied later through dx, dy.
								cX = (int)(((xx2) * xx)) / 2 -
									(int)(((yy2) * yy)) / 2;
								cY = (int)(((yy2) * yy)) / 4 +
									(int)(((xx2) * xx)) / 4;
								float z = 0;
								// bi is a 1-based sprite number: 0 or less means the layer is
								// empty here, and the stored index is bi - 1 unless a special case
								// below replaces it.
								int bi = -1;
								switch (layer)
								{
									case 0: // Ground
										bi = (int)gameBoard[xx2, yy2].Ground;
										break;
									case 1: // Middle
										bi = (int)gameBoard[xx2, yy2].Middle;
										if (gameBoard[xx2, yy2].Middle ==
											TileIndex.SpinningStarsSmall)
										{
											// Ping-pong animation: (Round/50)%6 runs 0 to 5, so 3
											// minus it runs 3, 2, 1, 0, -1, -2, and the absolute
											// value gives frames 3, 2, 1, 0, 1, 2, one step per 50
											// rounds.
											bi = (int)TileIndex.SpinningStarsSmall + Math.Abs(3 - (Round / 50) % 6);
										}
										break;
									case 2: // Foreground
										bi = (int)gameBoard[xx2, yy2]
											.Foreground;
										break;
									default:
										break;
								} // switch layer

								// Only a positive bi produces an entry. The path, range and build
								// overlays further down are still checked for the cell even when
								// this is skipped.
								if (bi > 0)
								{
									// Default entry: a 32 by 32 sprite at the projected cell with
									// white colour and depth z (0). The special cases below only
									// adjust fields of this same entry or add extra ones.
									visibleTiles[v].TileIndex = bi - 1;
									visibleTiles[v].X = cX;
									visibleTiles[v].Y = cY;
									visibleTiles[v].Z = z;
									visibleTiles[v].Color = Color.White;
									visibleTiles[v].W = 32;
									visibleTiles[v].H = 32;
									// The checks below are independent ifs, not an else chain,
									// except where written. A bi matching several ranges gets
									// every matching adjustment, and later assignments override
									// earlier ones.
									if (bi > 1)
									{
										// Sprites numbered 2731 to 2785 and 2806 to 2820 sit 16
										// pixels lower than the cell origin.
										if ((bi >= 2731
											&&
											bi <= 2785)
											|| (bi >= 2806
											&&
											bi <= 2820)
										)
										{
											visibleTiles[v].Y += 16;
										}
										// Animated sprite 1471, phase-shifted per cell by
										// xx2*MAX_Lab+yy2 within a 2000-round cycle. In each
										// 1000-round half, the first 360 rounds play 12 frames of
										// 30 rounds each, and the remaining 640 set index 0, which
										// culling skips. The second half uses the row 15 further
										// on. Example: dir 1100 becomes 100, giving frame bi + 3 +
										// 15.
										if (bi == 1471)
										{
											visibleTiles[v].Y += 16;
											int dir = (Round +
												xx2 * (MAX_Lab) + yy2)
												% 2000;
											if (dir < 1000)
											{
												if (dir >= 360)
												{
													visibleTiles[v].TileIndex =
														0;
												}
												else
												{
													visibleTiles[v].TileIndex = bi +
														(dir / 30) % 12;
												}
											}
											else
											{
												dir -= 1000;
												if (dir >= 360)
												{
													visibleTiles[v].TileIndex =
														0;
												}
												else
												{
													visibleTiles[v].TileIndex = bi +
														(dir / 30) % 12 + 15;
												}
											}
										}
										// Sprite 2851 shows one of 5 variants, bi to bi+4, chosen
										// from Round/2000 plus the cell coordinates, so it changes
										// every 2000 rounds and differs between neighbours.
										if (bi == 2851)
										{
											visibleTiles[v].TileIndex = bi +
												(int)((Round / 2000 + xx2 + yy2)
												% 5);
										}
										// Tall sprites in 2986 to 3000 and 3024 to 3030. From 2991
										// up, the entry becomes 64 by 64, raised 32, using the
										// sprite one row of 15 above (bi - 16). For 2986 to 2990
										// it becomes 32 by 96, raised 64, two rows above (bi -
										// 31).
										if (bi >= 2986
											&&
											bi <= 3000
											|| bi >= 3024 && bi <= 3030
											)
										{
											visibleTiles[v].W = 32;
											if (bi >= 2991)
											{
												visibleTiles[v].W = 64;
												visibleTiles[v].Y -= 32;
												visibleTiles[v].TileIndex = bi -
													15 - 1;
												visibleTiles[v].H = 64;
											}
											else
											{
												visibleTiles[v].TileIndex
													= bi - 30 - 1;
												visibleTiles[v].H = 96;
												visibleTiles[v].Y -= 64;
											}
											// During the first 200 of every 1000 rounds, Z
											// wobbles. 5 - ((Round+cX+cY)/50)%10 lies in -4 to 5,
											// and after division by 1000 Z lies between -0.004 and
											// 0.005, varying with screen position.
											if ((Round % 1000) < 200)
											{
												visibleTiles[v].Z =
													5 - ((Round + cX + cY) / 50) %
													10;
												visibleTiles[v].Z /= 1000;
											}
										}
										// Sprites 8942 to 8949 get the same 64 by 64 one-row-up
										// treatment and the same periodic Z wobble as the tall
										// range above.
										if (bi >= 8942 && bi < 8950)
										{
											visibleTiles[v].TileIndex = bi -
												15 - 1;
											visibleTiles[v].H = 64;
											visibleTiles[v].W = 64;
											visibleTiles[v].Y -= 32;
											if ((Round % 1000) < 200)
											{
												visibleTiles[v].Z =
													5 - ((Round + cX + cY) / 50) %
													10;
												visibleTiles[v].Z /= 1000;
											}
										}
										// Sprites 6750 to 6765 keep their index but are drawn 96
										// high and raised 64 so they stand on the cell.
										if (bi >= 6750 && bi <= 6765)
										{
											visibleTiles[v].H = 96;
											visibleTiles[v].Y -= 64;
										}
										// These five sprites span 128 by 64 and are shifted 96
										// left and 32 up, so they extend across neighbouring
										// cells.
										switch (bi) //tidenhübe
										{
											case 19647:
											case 19677:
											case 19737:
											case 19767:
											case 19707:
												visibleTiles[v].W = 128;
												visibleTiles[v].Y -= 32;
												visibleTiles[v].H = 64;
												visibleTiles[v].X -= 96;
												break;
											default:
												break;
										}
										// Sprite 3004 is drawn 64 high and raised 32.
										if (bi == 3004) //piste
										{
											visibleTiles[v].H = 64;
											visibleTiles[v].Y -= 32;
										}
										// Rain: any of the 20 Rain entries whose position
										// matches this tile lifts it by 400 - Ctr*4 px while Ctr <
										// 100. Ctr 0 lifts it by 400 px and Ctr 99 by 4, so the
										// sprite falls onto the tile.
										if (bi == 1336 || bi == 27909)
										{
											// regendrops
											int y1;
											int x1;
											// Rain is read at indices 0 to 19 and each element is
											// cast to RainDrop, so the collection needs at least
											// 20 RainDrop entries. Each matching entry subtracts
											// its own lift.
											for (y1 = 0; y1 < 20; y1++)
											{
												//weil nur 20 Tropfen möglich
												RainDrop rd = (RainDrop)Rain[y1];
												x1 = rd.X;
												int y = rd.Y;
												int c = rd.Ctr;
												if (x1 == xx2 && y == yy2
													&& c < 100)
												{
													visibleTiles[v].Y -= 400 - c * 4;
												}
											}
										}
										// Sprite 3031 plays 15 frames starting at bi, one per 30
										// rounds.
										if (bi == 3031)
										{
											visibleTiles[v].TileIndex =
												bi + (int)((Round / 30) % 15);
										}
										// Flags 3..6 show only when bi-3 equals the local player
										// number. The visible one is swapped for a 9-frame
										// animation advancing every 50 rounds. Others get
										// TileIndex 0 and are skipped at culling.
										if (bi >= 3 && bi <= 6)
										{
											// flags
											if (bi - 3 != plnr)
											{
												visibleTiles[v].TileIndex = 0;
											}
											else
											{
												// Example: Round 1234 gives 1234/50 = 24 and 24 % 9
												// = 6, so the flag shows sprite 25598.
												visibleTiles[v].TileIndex = 25592 +
													(Round / 50) % 9;
											}
										}
										// Sprites 1635, 1770 and 1785 each play 9 frames starting
										// at bi itself, one per 25 rounds.
										if (bi == 1635 || bi == 1770 || bi == 1785)
										{
											visibleTiles[v].TileIndex = bi +
												(int)((Round / 25) % 9);
										}
										// Sprites 451 to 509 are drawn 48 high and raised 16.
										if (bi > 450 && bi < 510)
										{
											visibleTiles[v].H = 48;
											visibleTiles[v].Y -= 16;
										}
										// Sprites 656 to 660 look for a drop in TileRain's 25
										// entries, and only the first entry on this cell counts.
										// Below Ctr 25 the sprite is 64 high and lifted by 200 -
										// Ctr*8, so Ctr 0 lifts 200 and Ctr 24 lifts 8. From 25
										// on, the height becomes 32 + (25 - Ctr) and Y moves down
										// by Ctr - 25. Example: Ctr 30 gives height 27, 5 pixels
										// lower.
										if (bi >= 656 && bi <= 660)
										{
											// raindrops
											bool bFound = false;
											for (int tc = 0; tc < 25; tc++) //weil nur 25 Tropfen
											{
												if (!bFound)
												{
													RainDrop rd = (RainDrop)
													   TileRain[tc];
													int xxx = rd.X;
													int yyy = rd.Y;
													int ccc = rd.Ctr;
													if (xxx == xx2 && yyy == yy2)
													{
														bFound = true;
														if (ccc < 25)
														{
															visibleTiles[v].Y -=
																200 - ccc * 8;
															visibleTiles[v].H = 64;
														}
														else
														{
															visibleTiles[v].H = 32
															   + (25 - ccc);
															visibleTiles[v].Y -=
															   25 -
															   ccc;
														}
													} // rd
												} // found
											} // for
										} // matsch
										else if (bi >= 510 && bi < 900)
										{
											// berge wasser
											if ((bi >= 600))
											{
												// Because this is an else branch of the check above,
												// sprites 656 to 660 never reach it. From 600 to
												// 899, only sprites whose position in a 15-wide row,
												// (bi-1)%15, is 9 to 14 switch to the tall version
												// one row above. Example: bi 611 gives 610%15 = 10,
												// so the index becomes 595 and the sprite is 64
												// high, raised 32.
												if ((bi - 1) % 15 > 8)
												{
													visibleTiles[v].TileIndex -=
													   15;
													visibleTiles[v].H = 64;
													visibleTiles[v].Y -= 32;
												}
											}
											else
											{
												// Sprites 510 to 599 are always drawn 64 high and
												// raised 32, keeping their own index.
												visibleTiles[v].H = 64;
												visibleTiles[v].Y -= 32;
											}

										}

										// Building sprites: 2251 to 2700 on any layer, and 26551
										// to 27000 only on the middle layer. When entry TCSelected
										// of the local player's T is alive and on this cell, a 64
										// by 64 marker goes in first. Its index is 10363 +
										// ((Round/50)%16)*30, 16 frames 30 apart. The extra
										// increment pushes the building to the next slot, so the
										// marker is written before it.
										if ((bi > 2250 && bi < 2701)
											|| (bi > 26550 && bi < 27001 && layer == 1)
										)
										{

											if (TCSelected >= 0)
											{
												PlayerTyp pl = (PlayerTyp)
													Player[plnr];
												TC tt = (TC)pl.T[TCSelected];
												if (tt.Live > 0)
												{
													if (tt.X == xx2 &&
														tt.Y == yy2)
													{
														visibleTiles[v]
															.TileIndex =
														   10363 +
														   (Round / 50) % 16 *
														   30;
														visibleTiles[v].X =
														   cX + 4;
														visibleTiles[v].Y =
														   cY - 12;
														visibleTiles[v].Z =
														   0;
														visibleTiles[v]
															.Color =
														   Color.White;
														visibleTiles[v].W =
														   64;
														visibleTiles[v].H =
														   64;
														v++;
													}
												}

											}

											// The building entry is rewritten in full, because the
											// marker branch may have used the previous slot. It is
											// 64 by 64, raised 32, from the row above (bi - 16).
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = 0;
											visibleTiles[v].Color = Color.White;

											visibleTiles[v].H = 64;
											visibleTiles[v].W = 64;
											visibleTiles[v].Y -= 32;
											visibleTiles[v].TileIndex =
												bi - 15 - 1;
											// Sprite 2536 steps dir over 200 positions every 20
											// rounds, capped at 150, so it rests on one frame for
											// the last 50. dir2 = dir%25 picks the frame: the row
											// is 18 + (dir2/7)*2 and the column (dir2%7)*2 in a
											// 15-wide sheet from 2250. Example: dir 30 gives dir2
											// 5, so 2250 + 270 + 10 = 2530.
											if (bi == 2536)
											{
												visibleTiles[v].X -= 8;
												int dir =
												   (Round / 20 + xx2 * 5 +
													(yy2) / 5) % 200;
												if (dir > 150)
												{
													dir = 150;
												}

												int dir2 = dir % 25;
												visibleTiles[v].TileIndex =
												   2250 +
												   (18 + (dir2 / 7) * 2) * 15 +
												   dir2 % 7 * 2;
											}
											// Sprite 2276 cycles 9 frames, phase-shifted per cell.
											// The index is 18900 + (1 + dir2*2)*15 + 9, so frames
											// lie two rows apart. Example: dir2 0 gives 18924.
											if (bi == 2276)
											{
												int dir =
												   (Round / 20 + xx2 * 5 +
													yy2 / 5) % 9;
												int dir2 = dir % 9;
												visibleTiles[v].TileIndex =
													18900 + (1 + dir2 * 2) * 15 +
													9;
											}
										}
										// Single-sprite size overrides keep the default index.
										// 7934 and 24764 become 64 by 64 raised 32. 17878, 21613
										// and 14728 become 96 by 96 shifted 16 left and 48 up.
										// 19152 becomes 128 by 128 shifted 32 left and 64 up.
										if (bi == 7934)
										{
											visibleTiles[v].H = 64;
											visibleTiles[v].W = 64;
											visibleTiles[v].Y -= 32;
										}
										if (bi == 24764)
										{
											visibleTiles[v].H = 64;
											visibleTiles[v].W = 64;
											visibleTiles[v].Y -= 32;
										}
										if (bi == 17878)
										{
											visibleTiles[v].H = 96;
											visibleTiles[v].W = 96;
											visibleTiles[v].Y -= 48;
											visibleTiles[v].X -= 16;
										}
										if (bi == 21613)
										{
											visibleTiles[v].H = 96;
											visibleTiles[v].W = 96;
											visibleTiles[v].Y -= 48;
											visibleTiles[v].X -= 16;
										}
										if (bi == 19152)
										{
											visibleTiles[v].H = 128;
											visibleTiles[v].W = 128;
											visibleTiles[v].Y -= 64;
											visibleTiles[v].X -= 32;
										}
										if (bi == 14728)
										{
											visibleTiles[v].H = 96;
											visibleTiles[v].W = 96;
											visibleTiles[v].Y -= 48;
											visibleTiles[v].X -= 16;
										}
										// Large buildings 8250 to 8549 get the same selected-entry
										// marker as above, placed 10 rather than 12 pixels up. The
										// building itself is 128 by 128, raised 80, and drawn from
										// three rows above (bi - 46).
										if (bi >= 8250 && bi < 8550)
										{
											if (TCSelected >= 0)
											{
												PlayerTyp pl = (PlayerTyp)
													Player[plnr];
												TC tt = (TC)pl.T[TCSelected];
												if (tt.Live > 0)
												{
													if (tt.X == xx2 && tt.Y == yy2)
													{
														visibleTiles[v]
															.TileIndex =
														   10363 +
														   (Round / 50) % 16 *
														   30;
														visibleTiles[v].X =
														   cX + 4;
														visibleTiles[v].Y =
														   cY - 10;
														visibleTiles[v].Z =
														   0;
														visibleTiles[v]
															.Color =
														   Color.White;
														visibleTiles[v].W =
														   64;
														visibleTiles[v].H =
														   64;
														v++;
													}
												}
											}

											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = 0;
											visibleTiles[v].Color = Color.White;

											visibleTiles[v].H = 128;
											visibleTiles[v].W = 128;
											visibleTiles[v].Y -= 80;
											visibleTiles[v].TileIndex =
												bi - 45 - 1;
											// Sprite 8368 is taller still: 96 by 256, raised a
											// further 128, from four more rows up (bi - 106).
											if (bi == 8368)
											{
												visibleTiles[v].H = 256;
												visibleTiles[v].Y -= 128;
												visibleTiles[v].W = 96;
												visibleTiles[v].TileIndex =
													bi - 45 - 60 - 1;
											}
											// Sprite 8424 is 224 wide, so it is shifted 104 left
											// of the cell and moved 24 back down.
											if (bi == 8424)
											{
												visibleTiles[v].X =
													cX - 96 - 8;
												visibleTiles[v].Y += 24;
												visibleTiles[v].W = 224;
											}
											// Sprite 8536 adds an animation above it while
											// Round/TagLen is odd or bApokalypse is set. The
											// increment comes first, so the building keeps its
											// slot. The overlay plays 15 frames 30 apart, one per
											// 25 rounds, 84 pixels up. The closing increment after
											// this block then moves past the overlay.
											if (bi == 8536)
											{
												int dir =
													(Round / TagLen) % 2;
												if (dir == 1 || bApokalypse)
												{
													v++;
													visibleTiles[v]
														.TileIndex =
													   23863 +
													   (Round / 25) % 15 * 30;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY - 68 -
													   16;
													visibleTiles[v].Z = 0;
													visibleTiles[v]
														.Color = Color.White;
													visibleTiles[v].W = 64;
													visibleTiles[v].H = 64;
												}
											} //kleine Angkor-Stadt
										}
										// Water sprites 2761 to 2774 bob with a wave running
										// diagonally. The phase is (xx2 + yy2 + Round/64)%8:
										// phases 0 and 1 lift by TidenHub, phase 4 lowers by it,
										// and the rest stay put. Example: cell 3,4 at Round 640
										// gives 17%8 = 1, lifted.
										if (bi > 2760 && bi < 2775)
										{
											//Ebbe und Flut
											if (((xx2 + yy2 + Round / 64) %
											   8) <
											   2)
											{
												visibleTiles[v].Y -= TidenHub;
											}
											if (((xx2 + yy2 + Round / 64) %
											   8) ==
											   4)
											{
												visibleTiles[v].Y += TidenHub;
											}
										}
										// Waterfall sprites 1034 and 1035 are 32 by 224 and raised
										// by their full height, so they hang above the cell.
										if (bi == 1034 || bi == 1035) //Wasserfall
										{
											visibleTiles[v].Y -= 224;
											visibleTiles[v].H = 224;
											visibleTiles[v].W = 32;
										}
										// Fifteen sprites spaced 45 apart, 9010 to 9640, are drawn
										// 96 by 96 and shifted 32 up and left.
										switch (bi)
										{
											case 9010:
											case 9055:
											case 9100:
											case 9145:
											case 9190:
											case 9235:
											case 9280:
											case 9325:
											case 9370:
											case 9415:
											case 9460:
											case 9505:
											case 9550:
											case 9595:
											case 9640:
												visibleTiles[v].Y -= 32;
												visibleTiles[v].X -= 32;
												visibleTiles[v].H = 96;
												visibleTiles[v].W = 96;
												break;
											default:
												break;
										}
										// Sprite 19814 plays 25 frames 30 indices apart, one per 4
										// rounds, phase-shifted per cell. It is drawn 64 by 64 and
										// raised 24.
										if (bi == 19814) //Wetterhahn
										{
											visibleTiles[v].Y -= 24;
											visibleTiles[v].H = 64;
											visibleTiles[v].W = 64;
											visibleTiles[v].TileIndex =
												   bi - 1 +
												   ((Round / 4) + xx2 + yy2) % 25 *
												   30;
										}
										// Cell values from 100000 encode a peon as 100000 +
										// player*10000 + index. Example: 123456 gives player 2 and
										// index 3456. The else chain below covers 90000 to 99999
										// as loot, 60000 to 89999 as monsters and 50000 to 59999
										// as resources.
										if (bi > 99999)
										{
											// peons

											int p = (bi - 100000) / 10000;
											int i = (bi - 100000) % 10000;
											PlayerTyp pt = (PlayerTyp)
											   Player[p];
											Peon peon = (Peon)
											   pt.P[i];
											PeonTyp pet = (PeonTyp)PT[peon.Typ];
											// While Status is 4 and AnimationCtr is below 60, a 32
											// by 32 extra sprite is drawn at the peon's ResX, ResY
											// cell: 3046, or 3047 when Dir is above 3. It takes
											// its own slot before the peon's entries.
											if (peon.Status == 4 && peon.AnimationCtr / 10 < 6)
											{
												// mining
												visibleTiles[v].TileIndex = 3046;
												if ((int)peon.Dir > 3)
												{
													visibleTiles[v].TileIndex++;
												}

												cX = (int)((peon.ResX) * xx) / 2 -
													(int)((peon.ResY) * yy) / 2;
												cY = (int)((peon.ResY) * yy) / 4 +
													(int)((peon.ResX) * xx) / 4;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = 0;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											// For Status 9 in the same counter window, or Status 8
											// for types 3, 5 and 66, a carried-goods sprite is
											// drawn at ResX, ResY. The checks run in order and the
											// last match wins: food over iron over gold over
											// stone, each needing more than 10 units.
											if (peon.Status == 9
												&& peon.AnimationCtr / 10 < 6
												|| peon.Status == 8
												&& (peon.Typ == 3 || peon.Typ == 5 || peon.Typ == 66))
											{
												// working eg. bringing things
												cX = (int)((peon.ResX) * xx) / 2 -
													(int)((peon.ResY) * yy) / 2;
												cY = (int)((peon.ResY) * yy) / 4 +
													(int)((peon.ResX) * xx) / 4;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = 0;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												visibleTiles[v].TileIndex = 3048;
												if (peon.Stone > 10)
												{
													visibleTiles[v].TileIndex = 3049;
												}
												if (peon.Gold > 10)
												{
													visibleTiles[v].TileIndex = 3050;
												}
												if (peon.Iron > 10)
												{
													visibleTiles[v].TileIndex = 3051;
												}
												if (peon.Food > 10)
												{
													if (peon.Typ == 5 || peon.Typ == 66)
													{
														visibleTiles[v].TileIndex = 3054;
													}
													else if (peon.Typ == 4)
													{
														visibleTiles[v].TileIndex = 3055;
													}
													else if (peon.Typ == 21) //Nahrung ins Ziel bringen
													{
														visibleTiles[v].TileIndex =
														   3056;
													}
													else if (peon.Typ == 60)
													{
														visibleTiles[v].TileIndex = 3057;
													}
													else
													{
														visibleTiles[v].TileIndex = 3052;
														// For other peon types carrying food, 3052 is used,
														// or 3053 when the middle layer at ResX, ResY is
														// empty.
														if (gameBoard[peon.ResX,
														   peon.ResY]
															   .Middle == 0)
														{
															visibleTiles[v].TileIndex++;
														}
													}
												}
												// Status 8 overrides the goods choice. Type 3 always
												// shows 3048. Types 5 and 66 show a 15-frame
												// animation from 435, one per 15 rounds, lowered 16.
												if (peon.Status == 8)
												{
													// working eg. bringing things
													if (peon.Typ == 3)
													{
														visibleTiles[v].TileIndex =
														   3048;
													}
													if (peon.Typ == 5 || peon.Typ == 66)
													{
														visibleTiles[v].TileIndex =
														   435 +
														   (Round / 15) % 15;
														visibleTiles[v].Y += 16;
													}
												}
												// The goods sprite keeps its slot. The next slot is
												// pre-sized here and its position, index and further
												// entries are filled in below.
												v++;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												visibleTiles[v].Z = z;

												visibleTiles[v].Color =
														   Color.White;
											}

											// The peon's pixel position includes its sub-cell
											// offsets X32, Y32, so moving peons are drawn between
											// cells rather than at the cell origin.
											cX = (int)((peon.X) * xx +
												peon.X32) / 2 -
												(int)((peon.Y) * yy +
												peon.Y32)
												/ 2;
											visibleTiles[v].X = cX;
											cY = (int)((peon.Y) * yy +
												peon.Y32) / 4 +
												(int)((peon.X) * xx +
												peon.X32) / 4;
											// A health bar is shown for living peons with Status
											// other than 18 whose Live is below MaxLive + Veteran.
											// It is shown only when the peon is not stealthed or
											// belongs to the local player.
											if (peon.Live > 0 &&
											   peon.Status
											   != 18 &&
											   peon.Live <
											   peon.MaxLive +
											   peon.Veteran)
											{
												if (!peon.bStealth ||
													plnr == p)
												{
													visibleTiles[v].Y =
													   cY - 6;
													// The bar moves up to cY-12 when the mana bar below
													// will also be drawn, so the two do not overlap.
													if (peon.Live > 0 &&
													   peon.Magic
													   < pet.Magic)
													{
														visibleTiles[v].Y = cY - 12;
													}
													// The fill level is 30 * Live / (MaxLive + Veteran),
													// capped at 29, which selects one of 30 frames 15
													// apart. Own peons use the column at 1813 and others
													// the one at 1812. Example: Live 50 of 100 gives 15,
													// so an enemy bar shows 1812 + 225 = 2037.
													float zx = (float)
														   (30.0 * peon.Live /
															(peon.MaxLive +
															peon.Veteran));
													if (zx > 29)
													{
														zx = 29;
													}
													if (plnr == p)
													{
														visibleTiles[v]
															.TileIndex =
															  1813 + ((int)(zx) * 15);
													}
													else
													{
														visibleTiles[v]
															.TileIndex =
															  1812 + ((int)(zx) * 15);
													}
													v++;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v]
													   .Color = Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
												} // stealth
											} //live
											// Peons with bRanjana get a 10-frame animation from
											// 4935, one per 40 rounds, 16 pixels above them.
											if (peon.bRanjana)
											{
												visibleTiles[v].Y =
													   cY - 16;
												visibleTiles[v].TileIndex =
													   4935 + (Round / 40) %
													   10;
												v++;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v]
												   .Color = Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
											} //ranjana
											// Conversion progress picks frame Conversion/2, capped
											// at 15, in the row chosen by ConversionColor.
											// Example: Conversion 9 and colour 2 give 25965 + 4 +
											// 30. It is drawn 32 above the peon.
											if (peon.Conversion > 0)
											{
												// Conversion
												int p1 = (peon.Conversion / 2);
												if (p1 > 15)
												{
													p1 = 15;
												}
												visibleTiles[v].Y =
													cY - 32;
												visibleTiles[v].TileIndex =
													25965 + p1 +
													(peon.ConversionColor * 15);
												v++;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
											} // conversion
											// The mana bar needs Magic below the type's Magic, so
											// 30 * Magic / pet.Magic stays under 30 and the frame
											// from 1814 is at most 29 rows down, with no cap
											// needed. It shares the health bar's stealth rule.
											if (peon.Live > 0 && peon.Status !=
												18 &&
												peon.Magic < pet.Magic)
											{
												if (!peon.bStealth ||
													plnr == p)
												{
													visibleTiles[v]
													   .Y = cY - 6;
													float zx =
													   (float)(30.0 * peon.Magic /
															pet.Magic);
													visibleTiles[v]
													   .TileIndex =
													   1814 + ((int)(zx) * 15);
													v++;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v]
													   .Color = Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
												} //stealth
											} // magic
											if (peon.Live > 0)
											{
												if (!peon.bStealth ||
													plnr == p)
												{
													// d is the number of rounds per frame for the ring
													// marker below. 50 animates twice as fast as 100.
													int d = 100;
													//moral-face
													if (peon.Moral > 80)
													{
														// Peons with Moral above 80 get a 4-frame face from
														// 1644, one per 50 rounds, 5 pixels below the peon.
														visibleTiles[v].Y = cY + 5;
														visibleTiles[v].TileIndex =
																	1644 + (Round / 50)
																	% 4;
														v++;
														visibleTiles[v].X = cX;
														visibleTiles[v].Y = cY;
														visibleTiles[v].Z = z;
														visibleTiles[v].Color = Color.White;
														visibleTiles[v].W = 32;
														visibleTiles[v].H = 32;
													}
													//moral-face-end

													if (plnr == p)
													{
														// For the local player's peons, a ring is drawn only
														// for the selected peon (fast, d 50) or when AT at
														// its index is true (d 100). The ring has 16 frames
														// in a row chosen by player: 3270 + frame + p*16.
														bool bOK = false;
														if (i == PeonSelected)
														{
															d = 50;
															bOK = true;
														}
														else if ((bool)AT[i])
														{
															d = 100;
															bOK = true;
														}
														if (bOK)
														{
															visibleTiles[v].Y = cY + 5;
															visibleTiles[v].TileIndex =
																   3270 + (Round / d) %
																   16 + p *
																   16;
															// Non-worker marine types use the 64 by 64 marker
															// from 10363 instead, shifted 16 left and, except
															// type 70, 16 up.
															if (pet.bMarine && !pet.bWorker)
															{
																visibleTiles[v].TileIndex =
																   10363 +
																   (Round / d) % 16 * 30;
																visibleTiles[v].W = 64;
																visibleTiles[v].H = 64;
																visibleTiles[v].X -= 16;
																if (peon.Typ != 70)
																{
																	visibleTiles[v].Y -=
																	   16;
																}
															}
															v++;
															visibleTiles[v].X =
																   cX;
															visibleTiles[v].Y =
																   cY;
															visibleTiles[v].Z =
																   z;
															visibleTiles[v]
															   .Color =
															   Color.White;
															visibleTiles[v].W =
																   32;
															visibleTiles[v].H =
																   32;
														} //d
													} // player
													else if (!peon.bStealth && !bGameOver)
													{
														// Visible enemy peons always get the ring while the
														// game is not over. It animates fast while Moral is
														// above 0 and at d 100 otherwise.
														if (peon.Moral > 0)
														{
															d = 50;
														}
														visibleTiles[v].Y =
															cY + 5;
														visibleTiles[v].TileIndex =
															3270 + (Round / d) %
															16 + p * 16;
														if (pet.bMarine &&
															!pet.bWorker)
														{
															visibleTiles[v].TileIndex =
															   10363 +
															   (Round / d) % 16 *
															   30;
															visibleTiles[v].W = 64;
															visibleTiles[v].H = 64;
															visibleTiles[v].X -= 16;
															if (peon.Typ != 70)
															{
																visibleTiles[v].Y -=
																   16;
															}
														}
														v++;
														visibleTiles[v].X = cX;
														visibleTiles[v].Y = cY;
														visibleTiles[v].Z = z;
														visibleTiles[v]
														   .Color = Color.White;
														visibleTiles[v].W = 32;
														visibleTiles[v].H = 32;
													} //player
												}//stealth
											} // live defender

											// shotrange
											if (peon.fmode > 0)
											{
												// In fire mode, a peon whose shot type has bPBAE
												// gets a 96 by 96 effect centred on it, 32 up and
												// left. Its frame is st.Animation + (flen%10)*45.
												ShotTyp st =
												   (ShotTyp)ST[pet.ShotTyp];
												if (st.bPBAE)
												{
													visibleTiles[v].X =
													   cX - 32;
													visibleTiles[v].Y =
													   cY - 32;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32 * 3;
													visibleTiles[v].H = 32 * 3;
													visibleTiles[v].TileIndex
														= st.Animation +
														peon.flen % 10 * 45;
													v++;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v]
													   .Color = Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
												} //pbaebogenschuetzen
											} //fmode

											// flaktuerne

											if (pet.ShotTyp == 18
												&& peon.fmode == 1)
											{
												// Shot type 18 in fire mode 1 draws an 8-frame
												// effect, frame FireCtr%8, on the neighbouring cell
												// in direction Dir. That cell is found through dirx,
												// diry and projected like any cell, then raised 24.
												int bx = xx2 + dirx[peon.Dir];
												int by = yy2 + diry[peon.Dir];
												int xx3 = (int)((bx)
												   * xx) / 2 -
												   (int)((by) * yy) / 2;
												int yy3 = (int)((by) * yy) / 4 +
												   (int)((bx) * xx) / 4;
												visibleTiles[v].X = xx3;
												visibleTiles[v].Y = yy3 - 24;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												visibleTiles[v].TileIndex =
																20627 +
																(peon.FireCtr % 8);
												v++;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
											} //fmode


											// The peon's own sprite uses its Animation index.
											// Stealthed peons and Status 18 get 0, which culling
											// skips, whoever owns them.
											int dir = peon.Animation;
											if (peon.bStealth || peon.Status == 18)
											{
												dir = 0;
											}
											visibleTiles[v].TileIndex = dir;
											// Position is recomputed from the peon itself, because
											// the resource branches above may have left cX, cY
											// pointing at ResX, ResY.
											cX = (int)((peon.X) * xx +
												peon.X32) / 2 -
												(int)((peon.Y) * yy +
												peon.Y32)
												/ 2;
											visibleTiles[v].X = cX;
											cY = (int)((peon.Y) * yy +
												peon.Y32) / 4 +
												(int)((peon.X) * xx +
												peon.X32) / 4;
											// Marine units follow the same diagonal tide wave as
											// water sprites, using their cell's phase.
											if (pet.bMarine)
											{
												if (((xx2 + yy2 + Round / 64) %
													   8) <
													   2)
												{
													cY -= TidenHub;
												}
												if (((xx2 + yy2 + Round / 64) %
													   8) ==
													   4)
												{
													cY += TidenHub;
												}
											}
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color
												= Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											//groesser=gestell
											if (peon.Status == 1 && pet.bStable)
											{
												visibleTiles[v].W = 64;
												visibleTiles[v].H = 64;
												visibleTiles[v].X = cX - 16;
												visibleTiles[v].Y = cY - 16;
											}
											if (pet.bSiege) // kanone auf karren
											{
												visibleTiles[v].W = 64;
												visibleTiles[v].H = 64;
												visibleTiles[v].X = cX - 16;
												visibleTiles[v].Y = cY - 16;
											}
											if (pet.bMarine)
											{
												// Ship sizes by type are kept centred by shifting
												// half the extra size. 66 and 67 are 64 wide with a
												// 16 shift, 68, 69 and 71 are 96 with a 32 shift,
												// and 70 is 128 with a 48 shift.
												switch (peon.Typ)
												{
													case 66: // longship
													case 67: // canoe
														visibleTiles[v].W = 64;
														visibleTiles[v].H = 64;
														visibleTiles[v].X =
															   cX - 16;
														visibleTiles[v].Y =
															   cY - 16;
														break;
													case 68: // transporter
													case 69: // galleon
													case 71: // war galleon
														visibleTiles[v].W = 96;
														visibleTiles[v].H = 96;
														visibleTiles[v].X =
															   cX - 32;
														visibleTiles[v].Y =
															   cY - 32;
														break;
													case 70: // ice ship
														visibleTiles[v].W = 128;
														visibleTiles[v].H = 128;
														visibleTiles[v].X =
															   cX - 48;
														visibleTiles[v].Y =
															   cY - 48;
														break;
													default:
														break;
												}
												// A dead ship sinks during its first
												// AnimationTippingLength*5 counter steps. It moves
												// down by AnimationCtr/5, its height becomes 64
												// minus the same amount, and Z becomes
												// AnimationCtr/200. Example: counter 50 gives 10
												// down, height 54 and Z 0.25.
												if (peon.Live <= 0 &&
													peon.AnimationCtr <
													pet.AnimationTippingLength * 5)
												{
													visibleTiles[v].Y =
													   cY + peon.AnimationCtr / 5;
													visibleTiles[v].H = 64 -
													   (peon.AnimationCtr / 5);
													visibleTiles[v].Z =
													   peon.AnimationCtr;
													visibleTiles[v].Z /= 200;
												}
											}
											if (peon.HealAnimationCtr > 0)
											{
												//healing
												v++;
												// The heal animation takes a new slot after the peon
												// and has three phases by counter. Above 45 it uses
												// 4875 + (60-c)%15, so c 50 gives 4885. Below 20 it
												// uses 4889 + (20-c)%20, and otherwise 4909 + c%20.
												// It is drawn 32 above the peon.
												if (peon.HealAnimationCtr > 45)
												{
													visibleTiles[v].TileIndex =
													   4875 +
													   (60 - peon.HealAnimationCtr) %
													   15;
												}
												else if (peon.HealAnimationCtr < 20)
												{
													visibleTiles[v].TileIndex =
													   4889 +
													   (20 - peon.HealAnimationCtr) %
													   20;
												}
												else
												{
													visibleTiles[v].TileIndex =
													   4909 +
													   peon.HealAnimationCtr %
													   20;
												}
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY - 32;
												visibleTiles[v].Z = 0;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
											}
											if (peon.ManaAnimationCtr > 0)
											{
												//mana
												v++;
												// The mana animation uses the same three-phase
												// counter scheme with bases 7560, 7574 and 7594. It
												// takes its own slot and is drawn 48 above the peon.
												if (peon.ManaAnimationCtr > 45)
												{
													visibleTiles[v].TileIndex =
													   7560 +
													   (60 -
														peon.ManaAnimationCtr) %
													   15;
												}
												else if (peon.ManaAnimationCtr < 20)
												{
													visibleTiles[v].TileIndex =
													   7574 +
													   (20 -
													   peon.ManaAnimationCtr) % 20;
												}
												else
												{
													visibleTiles[v].TileIndex =
													   7594 + peon.ManaAnimationCtr %
													   20;
												}
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY - 48;
												visibleTiles[v].Z = 0;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
											}
										} //peons
										else if (bi > 89999)
										{
											// loot on ground
											LootItem llt =
											   (LootItem)Loot[bi - 90000];
											// Loot cells hold 90000 + index into Loot. Modes 0 and
											// 1 move the item from its cell by Ctr/5 pixels along
											// the dirx, diry step of its direction. The sprite is
											// 64 high, raised 32, from the row above the stored
											// animation. Example: Ctr 50 offsets it 10 pixels
											// before projection.
											if (llt.Modus == 0 || llt.Modus == 1)
											{
												cX =
												   (int)((llt.x) * xx +
														dirx[llt.dir] *
														llt.Ctr / 5) / 2
												   -
												   (int)((llt.y) * yy +
													dirx[llt.dir]
												   * llt.Ctr / 5) / 2;
												cY =
												   (int)((llt.y) * yy +
													diry[llt.dir] *
													llt.Ctr / 5)
												   / 4 +
												   (int)((llt.x) * xx +
												   diry[llt.dir]
												   * llt.Ctr / 5)
												   / 4;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY - 32;
												visibleTiles[v].H = 64;
												visibleTiles[v].TileIndex =
													llt.Animat - 15;
											}
											// Mode 4 uses the same moving position but the 32-high
											// sprite at Animat itself.
											if (llt.Modus == 4)
											{
												cX =
												   (int)((llt.x) * xx +
														dirx[llt.dir] *
														llt.Ctr / 5) / 2
												   -
												   (int)((llt.y) * yy +
													dirx[llt.dir] *
													llt.Ctr / 5) / 2;
												cY =
												   (int)((llt.y) * yy +
													diry[llt.dir] *
													llt.Ctr / 5) / 4 +
												   (int)((llt.x) * xx +
												   diry[llt.dir]
												   * llt.Ctr / 5)
												   / 4;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].H = 32;
												visibleTiles[v].TileIndex =
													llt.Animat;
											}
											if (llt.Modus == 5 || llt.Modus == 6
											   || llt.Modus == 7)
											{
												// Modes 5 to 7 stay at the cell. Loot type 22 is 64
												// high, raised 32, from the row above, and the
												// others are 32 high.
												if (llt.Typ == 22)
												{
													visibleTiles[v].H = 64;
													visibleTiles[v].TileIndex =
														llt.Animat - 15;
													visibleTiles[v].Y = cY - 32;
												}
												else
												{
													visibleTiles[v].H = 32;
													visibleTiles[v].TileIndex =
														llt.Animat;
												}
												visibleTiles[v].W = 32;
											}
											// Mode 8 is a plain 32 by 32 sprite at the cell.
											if (llt.Modus == 8)
											{
												visibleTiles[v].H = 32;
												visibleTiles[v].TileIndex =
													llt.Animat;
												visibleTiles[v].W = 32;
											}
										} // item on ground
										else
										{
											if (bi > 59999)
											{
												// monster
												MonsterTyp mt = (MonsterTyp)Monster[bi - 60000];
												TMonsterTyp tmt = (TMonsterTyp)MT[mt.Typ];
												switch (mt.Modus)
												{
													case 0: // walking
													case 1: // dying
													case 3: // dying2
														// Walking (0) and both dying modes (1, 3) are drawn
														// at the monster's pixel position including dx, dy.
														// Air monsters are 16 higher and fall by
														// CountDown/40 while dying with Live below 1. Marine
														// monsters are 16 lower.
														cX =
														   (int)((mt.x) * xx +
																   mt.dx) /
														   2 -
														   (int)((mt.y) * yy +
														   mt.dy) / 2;
														cY =
														   (int)((mt.y) * yy +
															   mt.dy) / 4 +
														   (int)((mt.x) * xx +
															   mt.dx) / 4;
														if (tmt.bAir)
														{
															cY -= 16;
															if (mt.Modus == 1
																&& mt.Live < 1)
															{
																cY +=
																   mt.CountDown / 40;
															}
														}
														if (tmt.bMarine)
														{
															cY += 16;
														}
														visibleTiles[v].X = cX;
														visibleTiles[v].Y = cY;
														// Health bar only while walking and damaged: 30 *
														// Live / tmt.Live picks a frame from 1812. It is
														// lifted further when a mana bar follows, and by 32
														// more for immobile or taller monsters.
														if (mt.Modus == 0
															&& mt.Live < tmt.Live)
														{
															visibleTiles[v].Y =
															   cY - 6;
															if (mt.Modus == 0 &&
															   mt.Magic <
															   tmt.Magic)
															{
																visibleTiles[v]
																	.Y = cY - 12;
															}
															if (tmt.bImmobile
															   || tmt.h > 1)
															{
																visibleTiles[v]
																	.Y -=
																   32;
															}
															float zl = (float)
																   (30.0 *
															   mt.Live /
															   tmt.Live);
															visibleTiles[v]
																.TileIndex =
															   1812 + ((int)(zl) * 15);
															v++;
															visibleTiles[v].X =
																   cX;
															visibleTiles[v].Y =
																   cY;
															visibleTiles[v].Z =
																   z;
															visibleTiles[v]
															   .Color = Color.White;
															visibleTiles[v].W =
																   32;
															visibleTiles[v].H =
																   32;
														}
														// The mana bar is shown while walking with Magic
														// below the type's maximum, using frames from 1814
														// in its own slot.
														if (mt.Modus == 0 &&
														   mt.Magic <
														   tmt.Magic)
														{
															visibleTiles[v].Y =
															   cY - 6;
															float zm =
															   (float)(30.0 *
																   mt.Magic /
																   tmt.Magic);
															visibleTiles[v]
																.TileIndex =
															   1814 + ((int)(zm) * 15);
															v++;
															visibleTiles[v].X =
																   cX;
															visibleTiles[v].Y =
																   cY;
															visibleTiles[v].Z =
																   z;
															visibleTiles[v]
															   .Color = Color.White;
															visibleTiles[v].W =
																   32;
															visibleTiles[v].H =
																   32;
														}

														// The monster sprite itself is w*32 by h*32 cells
														// with index Animat.
														visibleTiles[v].W =
														   tmt.w * 32;
														visibleTiles[v].H =
														   tmt.h * 32;
														visibleTiles[v]
															.TileIndex =
														   mt.Animat;
														// Immobile monsters show a walk animation only while
														// walking: AnimationWalk plus h*15 times
														// (Animationctr/3 % AnimationWalkLength). In any
														// other mode their index is 0 and they are not
														// drawn. Type 33 is 96 by 96 shifted 32 up and left.
														// Other 1 by 2 types are 32 by 64 raised 32, and
														// type 39 adds one of 3 variants every 1000 rounds.
														if (tmt.bImmobile)
														{
															if (mt.Modus != 0)
															{
																visibleTiles[v]
																	.TileIndex
																	= 0;
															}
															else
															{
																visibleTiles[v]
																	.TileIndex =
																   tmt.AnimationWalk +
																   tmt.h * 15 *
																   (mt.Animationctr
																	/ 3 %
																	tmt.AnimationWalkLength
																   );
															}
															if (mt.Typ ==
															   33) // baum
															{
																visibleTiles[v].X
																	= cX - 32;
																visibleTiles[v].Y
																	= cY - 32;
																visibleTiles[v].W
																	= 96;
																visibleTiles[v].H
																	= 96;
															}
															else if (tmt.w == 1
															   && tmt.h == 2)
															{
																visibleTiles[v].Y
																	= cY - 32;
																visibleTiles[v].W
																	= 32;
																visibleTiles[v].H
																	= 64;
																if (mt.Typ == 39)
																{
																	visibleTiles[v].
																		TileIndex +=
																	   (Round / 1000)
																	   % 3;
																}

															}
														}
														else
														{
															// Mobile two-wide monsters shift 16 left. Two-high
															// ones are raised 32 and use the row above their
															// animation index.
															if (tmt.w == 2)
															{
																visibleTiles[v].X
																	= cX - 16;
															}
															if (tmt.h == 2)
															{
																visibleTiles[v].Y
																	= cY - 32;
																visibleTiles[v]
																	.TileIndex
																	-= 15;
															}
														}
														break;
													case 2:
													default:
														// tent

														if (mt.Modus == 2)
														{
															// Mode 2 is never drawn. Any mode other than 0 to 3
															// is drawn at the monster position, except immobile
															// types, which are hidden.
															visibleTiles[v]
																.TileIndex = 0;
														}
														else
														{

															cX =
															   (int)((mt.x) * xx +
																   mt.dx) / 2
															   -
															   (int)((mt.y) * yy +
															   mt.dy) / 2;
															cY =
															   (int)((mt.y) * yy +
															   mt.dy) / 4 +
															   (int)((mt.x) * xx +
															   mt.dx) / 4;
															visibleTiles[v].X = cX;
															visibleTiles[v].Y = cY;
															visibleTiles[v].W =
															   tmt.w * 32;
															visibleTiles[v].H =
															   tmt.h * 32;
															if (!tmt.bImmobile)
															{
																if (tmt.w == 2)
																{
																	visibleTiles[v].X = cX - 16;
																}
																if (tmt.h == 2)
																{
																	visibleTiles[v].Y = cY - 32;
																	visibleTiles[v].TileIndex -= 15;
																}
																visibleTiles[v]
																	.TileIndex =
																   mt.Animat;
															}
															else
															{
																// idle tent
																visibleTiles[v].Y =
																   cY - 32;
																visibleTiles[v]
																	.TileIndex = 0;
															}
														}
														break;
												}
											}
											else
											{
												if (bi > 49999)
												{

													//Resources
													Resource res =
													   (Resource)RES[bi - 50000];
													// Resource cells hold 50000 + index into RES. The
													// default index is Animation - 1, and res.Typ
													// selects the special handling.
													visibleTiles[v].TileIndex =
													   res.Animation - 1;
													switch (res.Typ)
													{
														case 0:

															// Type 0 from 2970 up is tall. From 2991 it is 64 by
															// 64, raised 32, one row up. 2970 to 2990 are 32 by
															// 96, raised 64, two rows up.
															if (res.Animation >= 2970)
															{
																if (res.Animation >= 2991)
																{
																	visibleTiles[v].W = 64;
																	visibleTiles[v].H = 64;
																	visibleTiles[v].TileIndex =
																	   res.Animation - 15 - 1;
																	visibleTiles[v].Y -= 32;
																}
																else
																{
																	visibleTiles[v].H = 96;
																	visibleTiles[v].TileIndex =
																	   res.Animation - 30 - 1;
																	visibleTiles[v].Y -= 64;
																	visibleTiles[v].W = 32;
																}
																// Once Ctr passes 200 the sprite slides: pp is Ctr
																// capped at 315, X moves left by ((pp-200)/4)*3, Y
																// rises by (pp-200)/4, and Z becomes (5 -
																// (pp-200))/100. Example: pp 260 gives X -45, Y -15
																// and Z -0.55.
																if (res.Ctr > 200)
																{
																	int pp = res.Ctr;
																	if (pp > 315)
																	{
																		pp = 315;
																	}
																	visibleTiles[v].X -= ((pp - 200) / 4) * 3;
																	visibleTiles[v].Y -= ((pp - 200) / 4);
																	visibleTiles[v].Z = 5 - (pp - 200);
																	visibleTiles[v].Z /= 100;
																}


																// Below 4000 Value the sprite becomes a stage image:
																// 3116, plus one for each of 3000, 2000 and 1000
																// that Value is below, so 1500 gives 3118. Below 1
																// it is hidden. At 4000 or more with Ctr at least
																// 315, a crown sprite 148 is added in its own slot.
																if (res.Value < 4000)
																{
																	visibleTiles[v].TileIndex = 3116;
																	if (res.Value < 3000)
																	{
																		visibleTiles[v].TileIndex++;
																	}
																	if (res.Value < 2000)
																	{
																		visibleTiles[v].TileIndex++;
																	}
																	if (res.Value < 1000)
																	{
																		visibleTiles[v].TileIndex++;
																	}
																	visibleTiles[v].W = 32;
																	if (res.Value < 1)
																	{
																		visibleTiles[v].TileIndex = 0;
																		visibleTiles[v].H = 32;
																	}
																}
																else
																{
																	// add crown
																	if (res.Ctr >= 315)
																	{
																		v++;
																		visibleTiles[v].TileIndex = 148;
																		visibleTiles[v].X = cX;
																		visibleTiles[v].Y = cY;
																		visibleTiles[v].Z = z;
																		visibleTiles[v].Color = Color.White;
																		visibleTiles[v].W = 32;
																		visibleTiles[v].H = 32;
																	}
																}
															} //ende
															else
															{
																// Type 0 below 2970 is 64 wide. From 2945 it is 128
																// high, raised 96, three rows up. Otherwise it is 64
																// high, raised 32, one row up.
																visibleTiles[v].W = 64;
																// Gruftsteine
																if (res.Animation >= 2945)
																{

																	visibleTiles[v].TileIndex =
																	   res.Animation - 45 - 1;
																	visibleTiles[v].Y -= 96;
																	visibleTiles[v].H = 128;
																}
																else
																{
																	visibleTiles[v].TileIndex =
																	   res.Animation - 15 - 1;
																	visibleTiles[v].Y -= 32;
																	visibleTiles[v].H = 64;
																}

																// Here the slide and the stage or crown swap happen
																// only once Ctr passes 200. The stage sprite ends as
																// 32 by 96 because the height is set after the Value
																// below 1 check, and the crown here is 149.
																if (res.Ctr > 200)
																{
																	int pp = res.Ctr;
																	if (pp > 315)
																	{
																		pp = 315;
																	}
																	visibleTiles[v].X -= ((pp - 200) / 4) * 3;
																	visibleTiles[v].Y -= ((pp - 200) / 4);
																	visibleTiles[v].Z = 5 - (pp - 200);

																	visibleTiles[v].Z /= 100;

																	if (res.Value < 4000)
																	{
																		visibleTiles[v].TileIndex = 3116;
																		if (res.Value < 3000)
																		{
																			visibleTiles[v].TileIndex++;
																		}
																		if (res.Value < 2000)
																		{
																			visibleTiles[v].TileIndex++;
																		}
																		if (res.Value < 1000)
																		{
																			visibleTiles[v].TileIndex++;
																		}
																		visibleTiles[v].W = 32;
																		if (res.Value < 1)
																		{
																			visibleTiles[v].TileIndex = 0;
																			visibleTiles[v].H = 32;
																		}
																		visibleTiles[v].H = 96;
																		visibleTiles[v].W = 32;
																	}
																	else
																	{
																		// add crown
																		if (pp >= 315)
																		{
																			v++;
																			visibleTiles[v].TileIndex = 149;
																			visibleTiles[v].X = cX;
																			visibleTiles[v].Y = cY;
																			visibleTiles[v].Z = z;
																			visibleTiles[v].Color = Color.White;
																			visibleTiles[v].W = 32;
																			visibleTiles[v].H = 32;
																		}
																	}
																}
																else
																{
																	// Heiligtuemer
																	if (((Round % 1000) < 200))
																	{
																		// Below Ctr 200, these sprites get the periodic Z
																		// wobble during the first 200 of every 1000 rounds,
																		// from -0.004 to 0.005.
																		visibleTiles[v].Z =
																		   5 - ((Round + cX + cY)
																		   / 50)
																		   % 10;
																		visibleTiles[v].Z /=
																		   1000;
																	}
																}
															}
															break;
														case 1: //Iron
														case 2: // Stone
														case 3: // Gold
															// Iron, stone and gold deposits move down by 20 -
															// Value/(10000*RessourceMultiplier), so they sink as
															// they are mined. With a multiplier of 1, Value
															// 50000 lowers by 15 and Value 200000 by 0.
															visibleTiles[v]
															   .TileIndex =
															   res.Animation - 1;
															visibleTiles[v].Y += (20 -
															   (res.Value /
															   (10000 *
															   RessourceMultiplier)));
															break;
														case 4: //Wood
															visibleTiles[v]
															   .TileIndex =
															   res.Animation -
															   1;
															// Wood above 1100 times the multiplier is swapped
															// for a 20-frame animation from 4005. It steps every
															// 25 rounds during the first 200 of each 1000 and
															// every 100 rounds otherwise.
															if (res.Value >
															   1100 *
															   RessourceMultiplier)
															{
																if (((Round % 1000) < 200))
																{
																	visibleTiles[v]
																		.TileIndex =
																	  4005 + (Round / 25)
																	  % 20;
																}
																else
																{
																	visibleTiles[v]
																		.TileIndex =
																	  4005 + (Round / 100)
																	  % 20;
																}
															}
															break;
														case 5: // Food
															// Food starts 5 frames past its base and advances
															// one frame for each threshold (10000, 8000, 6000,
															// 4000, 2000 times the multiplier) that Value is
															// below. Example: multiplier 1 and Value 5000 are
															// below three thresholds, giving Animation + 7.
															visibleTiles[v]
															   .TileIndex =
															   res.Animation + 5 - 1;
															if (res.Value < 10000 * RessourceMultiplier)
															{
																visibleTiles[v].TileIndex++;
															}
															if (res.Value < 8000 * RessourceMultiplier)
															{
																visibleTiles[v].TileIndex++;
															}
															if (res.Value < 6000 * RessourceMultiplier)
															{
																visibleTiles[v].TileIndex++;
															}
															if (res.Value < 4000 * RessourceMultiplier)
															{
																visibleTiles[v].TileIndex++;
															}
															if (res.Value < 2000 * RessourceMultiplier)
															{
																visibleTiles[v].TileIndex++;
															}
															break;
														case 6: // Oil
															visibleTiles[v]
															   .TileIndex =
															   res.Animation - 1;
															break;
														case 7: // Spell Ball
															visibleTiles[v]
															   .TileIndex =
															   res.Animation - 1;
															break;
														case 8: // Volcanos
															// Volcanoes use the same 2000-round,
															// 360-round-visible cycle as sprite 1471 with base
															// 1471, phase-shifted per cell and lowered 16.
															// Outside the visible window the index is 0.
															visibleTiles[v]
															   .TileIndex =
															   0;
															visibleTiles[v].Y += 16;
															int dir =
															   (Round + xx2 *
																(MAX_Lab) + yy2)
															   % 2000;
															if (dir < 1000)
															{
																if (dir >= 360)
																{
																	visibleTiles[v]
																		.TileIndex = 0;
																}
																else
																{
																	visibleTiles[v]
																	   .TileIndex =
																	   1471 + (dir / 30)
																	   % 12;
																}
															}
															else
															{
																dir -= 1000;
																if (dir >= 360)
																{
																	visibleTiles[v]
																		.TileIndex = 0;
																}
																else
																{
																	visibleTiles[v]
																	   .TileIndex =
																	   1471 + (dir / 30)
																	   % 12 + 15;
																}
															}
															break;
														case 9: // Resurrection
															// Resurrection frames advance with Ctr from
															// Animation, with no -1 offset.
															visibleTiles[v]
															   .TileIndex =
															   res.Animation +
															   res.Ctr;
															break;
														case 10: // Revelation
															// Revelation shows Animation itself. While Ctr is at
															// least 0 and Value is below 250, an extra sprite
															// 3120 is added whose width shrinks 2 pixels per 20
															// Value: Value 100 gives 22.
															visibleTiles[v]
															   .TileIndex =
															   res.Animation;
															if (res.Ctr >= 0 && res.Value
															   < 250)
															{
																v++;
																visibleTiles[v]
																   .TileIndex =
																   3120;
																visibleTiles[v].X =
																   cX;
																visibleTiles[v].Y =
																   cY;
																visibleTiles[v].Z = z;
																visibleTiles[v]
																   .Color =
																   Color.White;
																visibleTiles[v].W =
																   32 - res.Value /
																   20 * 2;
																visibleTiles[v].H =
																   32;
															}
															break;
														case 11: // Walkabout
														case 12: // Abyss
															// Walkabout and Abyss show Animation + 1. When Ctr
															// is at least 0, an extra frame 3120 + Ctr - 1 is
															// added, replaced by 3114 for an Abyss below 300
															// Value.
															visibleTiles[v]
															   .TileIndex =
															   res.Animation + 1;
															if (res.Ctr >= 0)
															{
																v++;
																visibleTiles[v]
																   .TileIndex =
																   3120 + res.Ctr - 1;
																if (res.Typ == 12 &&
																   res.Value < 300)
																{
																	visibleTiles[v]
																		.TileIndex =
																	  3114;
																}
																visibleTiles[v].X =
																   cX;
																visibleTiles[v].Y =
																   cY;
																visibleTiles[v].Z = z;
																visibleTiles[v]
																   .Color =
																   Color.White;
																visibleTiles[v].W =
																   32;
																visibleTiles[v].H =
																   32;
															}
															break;
														case 13: // Nirwana
															// Nirwana is hidden until Value reaches 500.
															if (res.Value >= 500)
															{
																visibleTiles[v]
																   .TileIndex =
																   res.Animation - 1;
															}
															else
															{
																visibleTiles[v]
																   .TileIndex = 0;
															}
															break;
														case 14: // Bloodoil
															visibleTiles[v]
															   .TileIndex =
															   res.Animation - 1;
															break;
														case 15: // Lifepitch
														case 16: // Manapitch
															visibleTiles[v]
															   .TileIndex =
															   res.Animation - 1;
															break;
														default: // TC
															if (res.Typ < 0)
															{
																// A negative Typ encodes a building type as -Typ -
																// 1, so Typ -5 is entry 4 of TCT. A finished full
																// building with Value above 250 first gets a base
																// sprite: 2322 at 64 by 64 raised 16 for width 2,
																// otherwise 8314 at 128 by 128 raised 64. Other
																// buildings get 3115, or nothing for type 58. Either
																// way the base keeps its own slot.
																int tc = (res.Typ * (-1)) - 1;
																TCTyp tct = (TCTyp)TCT[tc];
																if (res.Value > 250 && tct.bFullBuilding)
																{
																	if (tct.w == 2)
																	{
																		visibleTiles[v].TileIndex = 2322;
																		visibleTiles[v].Y -= 16;
																		visibleTiles[v].W = 64;
																		visibleTiles[v].H = 64;
																	}
																	else
																	{
																		visibleTiles[v].TileIndex = 8314;
																		visibleTiles[v].Y -= 64;
																		visibleTiles[v].W = 128;
																		visibleTiles[v].H = 128;
																	}
																	v++;
																}
																else
																{
																	if (tc == 58)
																	{
																		visibleTiles[v].TileIndex =
																		  0;
																	}
																	else
																	{
																		visibleTiles[v]
																		   .TileIndex =
																		   3115;
																	}
																	v++;
																}

																visibleTiles[v].X = cX;
																visibleTiles[v].Y = cY;
																visibleTiles[v].Z = z;
																visibleTiles[v]
																   .Color =
																   Color.White;
																// The building sprite uses the row matching its
																// height, Animation - 1 - (h-1)*15. Its height
																// shrinks by Ctr while its top moves down by the
																// same amount, so the bottom edge stays fixed.
																// Example: h 2 and Ctr 10 give height 54 and a 22
																// lift, bottom at cY+32 as unshrunk.
																visibleTiles[v]
																   .TileIndex =
																   res.Animation -
																   1 - (tct.h - 1) *
																   15;
																visibleTiles[v].W =
																   tct.w * 32;
																int buildCtr = res.Ctr;
																if (tct.w == 4)
																{
																	visibleTiles[v].Y
																	= cY;
																}
																visibleTiles[v].H =
																   tct.h * 32 - buildCtr;
																visibleTiles[v].Y
																   -= (tct.h - 1) *
																   32 - buildCtr;
															} //tc

															break;
													}

												} // Resource
											} // Monster
										} // peon
									} // tiles

									// This single increment claims the main entry of the cell.
									// Every extra entry above was claimed by its own increment
									// before or after this one.
									v++; // zaehler fuer sichtbare objekte im
									// visibletiles
								}

								// paths

								if (bLMouseDown && layer == 2)
								{
									// While the left button is held, on the foreground pass, the
									// drag rectangle cx1, cy1 to cx2, cy2 is outlined when it
									// grows toward larger coordinates on at least one axis.
									// Corners use 53, 54, 55 and 56. Edges use 57 and 59 along
									// rows cy1 and cy2, and 58 and 68 along columns cx2 and cx1.
									// Only cells that pass the visibility test get outline pieces.
									if (cx2 > cx1 || cy2 > cy1)
									{
										if (cx1 == xx2 && cy1 == yy2)
										{
											visibleTiles[v].TileIndex = 53;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}
										if (cx2 == xx2 && cy2 == yy2)
										{
											visibleTiles[v].TileIndex = 55;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}
										if (cx2 == xx2 && cy1 == yy2)
										{
											visibleTiles[v].TileIndex = 54;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}
										if (cx1 == xx2 && cy2 == yy2)
										{
											visibleTiles[v].TileIndex = 56;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}
										// long horizontal
										if (cx1 < xx2 && cx2 > xx2 && cy1 == yy2)
										{
											visibleTiles[v].TileIndex = 57;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}

										//vertical
										if (cy1 < yy2 && cy2 > yy2 && cx2 == xx2)
										{
											visibleTiles[v].TileIndex = 58;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}

										// long horizontal
										if (cx1 < xx2 && cx2 > xx2 && cy2 == yy2)
										{
											visibleTiles[v].TileIndex = 59;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}

										//vertical
										if (cy1 < yy2 && cy2 > yy2 && cx1 == xx2)
										{
											visibleTiles[v].TileIndex = 68;
											visibleTiles[v].X = cX;
											visibleTiles[v].Y = cY;
											visibleTiles[v].Z = z;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}
									} //paths
								} //layer

								// For 150 rounds after a selection, the selected peon's attack
								// range is outlined on the ground pass. The base is the type's
								// Range. Healers and type 73 add 2 per InventoryStaff. Archers add
								// researched range plus InventoryBow, and types 18 and 4 add only
								// InventoryBow.
								if (PeonSelected > -1 && layer == 0)
								{
									if (SelectedRound + 150 > Round)
									{
										PlayerTyp pt = (PlayerTyp)Player[plnr];
										Peon peon = (Peon)pt.P[PeonSelected];
										PeonTyp pet = (PeonTyp)PT[peon.Typ];
										int r = pet.Range;
										if (pet.bHealer || peon.Typ == 73)
										{
											if (peon.InventoryStaff > 0)
											{
												r += peon.InventoryStaff * 2;
											}
										}
										else if (pet.bRanged)
										{
											if (pet.bArchery)
											{
												r = pet.Range +
													pt.iRangeResearched
													+
													peon.InventoryBow;
											}
											else if (peon.Typ == 18 || peon.Typ == 4)
											{
												r = pet.Range + peon.InventoryBow;
											}
										}

										// The outline square runs from X - r + 1 to X + r + 1 on
										// each axis, one cell toward larger coordinates. Example:
										// X 10 and r 3 give columns 8 to 14. The following test is
										// true only when r is positive.
										int _getX = peon.X - r + 1;
										int getx = peon.X + r + 1;
										int _gatheringY = peon.Y - r + 1;
										int gatheringY = peon.Y + r + 1;

										if ((getx > _getX) || (gatheringY > _gatheringY))
										{
											// Outline sprites are offsets from btnid: +8 to +11
											// for the four corners, +12 and +14 for the two
											// horizontal edges, +13 and +23 for the two vertical
											// edges. 5310 is the attack-range set.
											int btnid = 5310;
											if (_getX == xx2
												&& _gatheringY == yy2)
											{
												visibleTiles[v].TileIndex
													= btnid + 8;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (getx == xx2
												&& gatheringY == yy2)
											{
												visibleTiles[v].TileIndex
													= btnid + 10;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (getx == xx2
												&& _gatheringY == yy2)
											{
												visibleTiles[v].TileIndex
													= btnid + 9;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_getX == xx2
												&& gatheringY == yy2)
											{
												visibleTiles[v].TileIndex
													= btnid + 11;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_getX < xx2 && getx > xx2
												&& _gatheringY == yy2)
											{
												visibleTiles[v].TileIndex
													= btnid + 12;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_gatheringY < yy2
												&& gatheringY > yy2 && getx == xx2)
											{
												visibleTiles[v].TileIndex
													= btnid + 13;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_getX < xx2 && getx > xx2
												&& gatheringY == yy2)
											{
												visibleTiles[v].TileIndex
													= btnid + 14;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_gatheringY < yy2
												&& gatheringY > yy2 &&
												_getX == xx2)
											{
												visibleTiles[v].TileIndex
													= btnid + 15 + 8;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color
													= Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											// target range
											int hor = pet.Horizont;
											if (peon.X > MAX_Lab + 2 * Ocean)
											{
												if (!peon.bCandles)
												{
													hor -= 3;
												}
											}
											else
											{
												// ticks once per 100.000 rounds
												int ci2 = Round / 100000 % 2;
												if (ci2 == 0)
												{
													if (pet.bMagic && pet.MinBlackMagic > 0)
													{
														hor -= 2;
													}
												}
												else
												if (pet.bMagic && pet.MinBlackMagic > 0)
												{
													hor += 2;
												}
												else
												{
													hor -= 2;
												}
											}

											r = hor;
											_getX = peon.X - r + 1;
											getx = peon.X + r + 1;
											_gatheringY = peon.Y - r + 1;
											gatheringY = peon.Y + r + 1;

											if ((getx > _getX) || (gatheringY > _gatheringY))
											{
												btnid = 5535;
												if (_getX == xx2
													&& _gatheringY == yy2)
												{
													visibleTiles[v].TileIndex
														= btnid + 8;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (getx == xx2
													&& gatheringY == yy2)
												{
													visibleTiles[v].TileIndex
														= btnid + 10;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (getx == xx2
													&& _gatheringY == yy2)
												{
													visibleTiles[v].TileIndex
														= btnid + 9;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_getX == xx2
													&& gatheringY == yy2)
												{
													visibleTiles[v].TileIndex
														= btnid + 11;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_getX < xx2 && getx > xx2
													&& _gatheringY == yy2)
												{
													visibleTiles[v].TileIndex
														= btnid + 12;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_gatheringY < yy2
													&& gatheringY > yy2 && getx == xx2)
												{
													visibleTiles[v].TileIndex
														= btnid + 13;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_getX < xx2 && getx > xx2
													&& gatheringY == yy2)
												{
													visibleTiles[v].TileIndex
														= btnid + 14;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_gatheringY < yy2
													&& gatheringY > yy2 &&
													_getX == xx2)
												{
													visibleTiles[v].TileIndex
														= btnid + 15 + 8;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color
														= Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
											}
										}
									}
								} // peonselect
								// tcselectes attack range
								if (TCSelected > -1 && layer == 0)
								{
									if (SelectedRound + 150 > Round)
									{
										PlayerTyp pt = (PlayerTyp)Player[plnr];
										// The selected entry of the local player's T gets the same
										// two outlines from its TCTyp. The attack outline is drawn
										// only when Attack is positive.
										TC tc = (TC)pt.T[TCSelected];
										TCTyp tct = (TCTyp)TCT[tc.Typ];
										int r = tct.Range;
										int _getX = tc.X - r + 1;
										int getx = tc.X + r + 1;
										int _gatheringY = tc.Y - r + 1;
										int gatheringY = tc.Y + r + 1;
										if ((getx > _getX) || (gatheringY > _gatheringY))
										{
											if (tct.Attack > 0)
											{
												int btnid = 5310;
												if (_getX == xx2
													   && _gatheringY == yy2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 8;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (getx == xx2 &&
													   gatheringY == yy2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 10;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (getx == xx2
													   && _gatheringY == yy2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 9;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_getX == xx2
													   && gatheringY == yy2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 11;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_getX < xx2 && getx > xx2
													   &&
													   _gatheringY == yy2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 12;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_gatheringY < yy2
													   && gatheringY > yy2 &&
													   getx == xx2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 13;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_getX < xx2 && getx > xx2
													   &&
													   gatheringY == yy2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 14;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
												if (_gatheringY < yy2
													   && gatheringY > yy2 &&
													   _getX == xx2)
												{
													visibleTiles[v].TileIndex =
														  btnid + 15 + 8;
													visibleTiles[v].X = cX;
													visibleTiles[v].Y = cY;
													visibleTiles[v].Z = z;
													visibleTiles[v].Color =
														  Color.White;
													visibleTiles[v].W = 32;
													visibleTiles[v].H = 32;
													v++;
												}
											}

										} // range higher than 0
										// The horizon drops by 3 past MAX_Lab + 2*Ocean. Otherwise
										// it drops by 2, not below 0, in odd TagLen phases. Unlike
										// the peon case, it is drawn independently of the attack
										// range.
										int hor = tct.Horizont;
										if (tc.X > MAX_Lab + 2 * Ocean)
										{
											hor -= 3;
										}
										else
										{
											int ci2 = (Round / TagLen) % 2;
											if (ci2 == 1)
											{
												hor -= 2;
												if (hor < 0)
												{
													hor = 0;
												}
											}
										}
										r = hor;
										_getX = tc.X - r + 1;
										getx = tc.X + r + 1;
										_gatheringY = tc.Y - r + 1;
										gatheringY = tc.Y + r + 1;
										if ((getx > _getX) || (gatheringY > _gatheringY))
										{
											int btnid = 5535;
											if (_getX == xx2 &&
												   _gatheringY == yy2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 8;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (getx == xx2
												   && gatheringY == yy2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 10;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (getx == xx2
												   && _gatheringY == yy2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 9;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_getX == xx2
												   && gatheringY == yy2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 11;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_getX < xx2 && getx > xx2
												   &&
												   _gatheringY == yy2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 12;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_gatheringY < yy2
												   && gatheringY > yy2 &&
												   getx == xx2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 13;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_getX < xx2 && getx > xx2
												   &&
												   gatheringY == yy2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 14;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
											if (_gatheringY < yy2
												   && gatheringY > yy2 &&
												   _getX == xx2)
											{
												visibleTiles[v].TileIndex =
													  btnid + 15 + 8;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = z;
												visibleTiles[v].Color =
													  Color.White;
												visibleTiles[v].W = 32;
												visibleTiles[v].H = 32;
												v++;
											}
										}

									}
								} // targeselected
								// build outlines
								if (layer == 2 && xx2 == pl2x && yy2 == pl2y)
								{
									// only when cursor on mouseposition is xx2,yy2 and
									// when in construction mode
									if (bBuildCursor && iBaustelle >= 0)
									{
										// In build mode, a ghost of building type iBaustelle is
										// drawn on the cursor cell pl2x, pl2y during the
										// foreground pass. The listed types use their own sprite,
										// raised 16 and taken one row up when 2 high. Types 18 and
										// 19 are 64 by 64, raised 32, one row up.
										TCTyp tct = (TCTyp)TCT[iBaustelle];
										switch (iBaustelle)
										{
											case 20:
											case 21:
											case 22:
											case 24:
											case 25:
											case 26:
											case 27:
											case 28:
											case 29:
											case 33:
											case 34:
											case 35:
											case 36:
											case 37:
											case 38:
											case 39:
											case 40:
											case 41:
											case 42:
											case 43:
											case 46:
											case 50:
											case 57:
											case 58:
											case 60:
											case 61:
											case 62:
											case 63:
											case 67:
												visibleTiles[v].TileIndex =
													 tct.Animation - 1;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = 0;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = tct.w * 32;
												visibleTiles[v].H = tct.h * 32;
												if (tct.h == 2)
												{
													visibleTiles[v].Y -= 16;
													visibleTiles[v].TileIndex -= 15;
												}
												v++;
												break;
											case 18: // up-edge farms have smaller gfx
											case 19:
												visibleTiles[v].TileIndex = tct.Animation -
													 1 - 15;
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY - 32;
												visibleTiles[v].Z = 0;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = 64;
												visibleTiles[v].H = 64;
												v++;
												break;
											default:
												// The remaining types are two-wide (one row up,
												// raised 16) or large (three rows up, raised 80).
												// Type 59 goes four more rows up and 128 higher.
												visibleTiles[v].X = cX;
												visibleTiles[v].Y = cY;
												visibleTiles[v].Z = 0;
												visibleTiles[v].Color = Color.White;
												visibleTiles[v].W = tct.w * 32;
												visibleTiles[v].H = tct.h * 32;
												if (tct.w == 2)
												{
													visibleTiles[v].TileIndex =
														  tct.Animation - 1 - 15;
													visibleTiles[v].Y -= 16;
												}
												else
												{
													visibleTiles[v].TileIndex =
														  tct.Animation - 1 - 45;
													if (iBaustelle == 59)
													{
														visibleTiles[v].TileIndex =
															 tct.Animation - 1 - 45 - 60;
														visibleTiles[v].Y -= 128;
													}
													visibleTiles[v].Y -= 80;
												}
												v++;
												break;
										}
									}
								}
							}
						}
					}
				} // fertig map layers

				// outro
				if (Phase == 9 || Phase == 11 || Phase == 12)
				{
					// Phases 9, 11 and 12 draw a grid of MAXX columns from sprite sheet rows.
					// Phase 11 uses 5 rows and Phase 12 uses 10 rows (Dungeon 6 without
					// bInternetHiScore) or 8. Phase 9 uses difx 4 and 5 rows without a high score,
					// 7 with an honest one, or MAXY rows.
					int rows = MAXY;
					int difx = 2;
					if (Phase == 11)
					{
						rows = 5;
					}
					if (Phase == 12)
					{
						if (Dungeon == 6 && !bInternetHiScore)
						{
							rows = 10;
						}
						else
						{
							rows = 8;
						}
					}

					if (Phase == 9)
					{
						difx = 4;
						if (!bHighScoreReached)
						{
							rows = 5;
						}
						else if (!bHighScoreCheated)
						{
							rows = 7;
						}
					}
					for (int xx2 = 0; xx2 < MAXX; xx2++)
					{
						for (int yy2 = 0; yy2 < rows; yy2++)
						{
							int x3 = (int)((xx2) * xx) + pl1x - 240;
							int y3 = (int)((yy2) * yy) + pl1y - 160;
							if (bQuartett)
							{
								y3 += 50;
							}
							float z = 0;
							// Grid sprite index 450 + x + y*15 + 150*difx. Example: Phase 11 at
							// column 2, row 1 gives 450 + 2 + 15 + 300 = 767. The grid starts 240
							// left and 160 up of pl1x, pl1y, and 50 lower with bQuartett.
							int magic = 450 + xx2 + yy2 * 15 + 150 * difx;
							visibleTiles[v].TileIndex = magic;
							visibleTiles[v].X = x3;
							visibleTiles[v].Y = y3;
							visibleTiles[v].Z = z;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
						}
					}
				} // outro

				//leveltext
				if (LevelCtr > 0)
				{
					// While LevelCtr is positive, a 128 by 128 level title sprite is placed 64 up
					// and left of pl1x, pl1y.
					int x3 = (int)((0) * xx) + pl1x - 64;
					int y3 = (int)((0) * yy) + pl1y - 64;
					float z = 0;
					int i = 27626;
					visibleTiles[v].TileIndex = i;
					visibleTiles[v].X = x3;
					visibleTiles[v].Y = y3;
					visibleTiles[v].Z = z;
					visibleTiles[v].Color = Color.White;
					visibleTiles[v].W = 128;
					visibleTiles[v].H = 128;
					v++;
				}

				// doublescore effect
				if (bWorlord && iDoubleScore > 10)
				{
					// With bWorlord and iDoubleScore above 10, every other 20-round period resets
					// v to 0. This discards every entry collected so far this frame, so the world
					// blinks and only the overlays added after this point remain.
					if ((Round / 20) % 2 == 0)
					{
						// let screen flash when
						// double score

						v = 0;
					}
					// Above 80 double score, and outside full-screen mode, the form background
					// alternates black and blue every 20 rounds.
					if (iDoubleScore > 80 && !bFull)
					{
						int ci2 = (int)((Round / 20) % 2);
						switch (ci2)
						{
							case 0:
								this.BackColor = Color.Black;
								break;
							case 1:
								this.BackColor = Color.Blue;
								break;
							default:
								break;
						}
					}
				}

				// testmode check for max tiles billboard
				if (TEST > 0)
				{
					// In test mode MaxTilesOld records the largest entry count seen in any frame.
					if (MaxTilesOld < v)
					{
						MaxTilesOld = v;
					}
				}

				// clean up the box
				ClearTiles();

				// v is capped at the buffer length before the HUD entries are appended.
				if (v >= vLen)
				{
					v = vLen;
				}

				int ax = 0;
				int ay = 0;

				// Pause text
				if (bPause)
				{
					// Screen-fixed items use ax, ay = -dx, -dy because culling adds dx, dy back,
					// putting them at the screen's top-left. The pause label is 96 by 32 at 32
					// down.
					ax = -dx;
					ay = -dy;
					visibleTiles[v].TileIndex = 609;
					visibleTiles[v].X = ax;
					visibleTiles[v].Y = ay + 32;
					visibleTiles[v].Z = 0;
					visibleTiles[v].Color = Color.White;
					visibleTiles[v].W = 96;
					visibleTiles[v].H = 32;
					v++;
				}
				// Label 879 marks a local player whose Live is 0 or less. Label 894 marks a living
				// winner.
				PlayerTyp pt2 = (PlayerTyp)Player[plnr];
				if (pt2.Live <= 0)
				{
					ax = -dx;
					ay = -dy;
					visibleTiles[v].TileIndex = 879;
					visibleTiles[v].X = ax;
					visibleTiles[v].Y = ay + 16 + 128;
					visibleTiles[v].Z = 0;
					visibleTiles[v].Color = Color.White;
					visibleTiles[v].W = 128;
					visibleTiles[v].H = 32;
					v++;
				}

				if (bWinner && pt2.Live > 0)
				{
					ax = -dx;
					ay = -dy;
					visibleTiles[v].TileIndex = 894;
					visibleTiles[v].X = ax;
					visibleTiles[v].Y = ay + 16 + 32;
					visibleTiles[v].Z = 0;
					visibleTiles[v].Color = Color.White;
					visibleTiles[v].W = 128;
					visibleTiles[v].H = 32;
					v++;
				}

				// quickmatch ready about 4 pl
				if (iWaiting4Others > 50)
				{
					ax = -dx;
					ay = -dy;
					// While waiting for others, digit 3990 + (4 - TotalWaiting) shows how many are
					// missing, so TotalWaiting 1 shows 3993. It is followed by a 192-wide label
					// 684 at the same place.
					visibleTiles[v].TileIndex = 3990 + (4 - TotalWaiting);
					visibleTiles[v].X = ax;
					visibleTiles[v].Y = ay + 50;
					visibleTiles[v].Z = 0;
					visibleTiles[v].Color = Color.White;
					visibleTiles[v].W = 32;
					visibleTiles[v].H = 32;
					v++;
					visibleTiles[v].TileIndex = 684;
					visibleTiles[v].X = ax;
					visibleTiles[v].Y = ay + 50;
					visibleTiles[v].Z = 0;
					visibleTiles[v].Color = Color.White;
					visibleTiles[v].W = 192;
					visibleTiles[v].H = 32;
					v++;
				}

				// hiscore
				if (bInternetHiScoreLoaded &&
										   Phase == 10 && !bWorluk && !bDeathMatch
				   )
				{
					// hiscore
					int maxscore = 0;
					ax = -dx;
					ay = -dy;
					// maxscore is the highest Score among the PlayerMax players, and 0 when all
					// are 0 or less.
					for (int i = 0; i < PlayerMax; i++)
					{
						PlayerTyp pl = (PlayerTyp)Player[i];
						if (pl.Score > maxscore)
						{
							maxscore = pl.Score;
						}
					}
					// From Dungeon 3, the first of the 24 WorldHiScore entries that maxscore beats
					// is found, and who is the entry above it. Beating entry 5 gives who 4, shown
					// as rank 5 with that entry's score and initials. Beating none gives who 23.
					// Beating entry 0 gives who -1, which becomes rank 1 with maxscore itself.
					if (Dungeon >= 3)
					{
						bool gef = false;
						int who = 0;
						int score = 0;
						int c1 = 26 + 0;
						int c2 = 26 + 0;
						int c3 = 26 + 0;
						for (int i = 0; i < 24; i++)
						{
							if (!gef)
							{
								HiScoreTyp hst =
								   (HiScoreTyp)WorldHiScore[i];
								if (maxscore > hst.Score)
								{
									who = i - 1;
									gef = true;
								}
							}
						}
						if (!gef)
						{
							who = 23;
						}
						else
						{
							bHighScoreReached = true;
						}
						if (who >= 0)
						{
							HiScoreTyp hst =
							   (HiScoreTyp)WorldHiScore[who];
							score = hst.Score;
							c1 = hst.Char1;
							c2 = hst.Char2;
							c3 = hst.Char3;
						}
						else
						{
							who = 0;
							score = maxscore;
						}

						// Three label sprites, 308 to 310, precede the rank number.
						for (int i = 0; i < 3; i++)
						{
							visibleTiles[v].TileIndex =
							   308 + i;
							visibleTiles[v].X =
							   ax + 96 + 32 * i + 12;
							visibleTiles[v].Y =
							   ay + 0;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
						} // hiscore index
						// Digits are sprites 53 + digit, 11 pixels apart and written right to
						// left. The rank's ones digit is always drawn, and its tens digit from
						// rank 10 on.
						int i2 = 53;
						int dx2 = ax + 96 + 130 - 22 + 12;
						int break2 = ay + 0 - 1;
						float z2 = 0;
						visibleTiles[v].TileIndex =
						   i2 + ((who + 1) % 10);
						visibleTiles[v].X = dx2;
						visibleTiles[v].Y = break2;
						visibleTiles[v].Z = z2;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						visibleTiles[v].TileIndex = 254;
						visibleTiles[v].X = dx2 + 11;
						visibleTiles[v].Y = break2 + 0;
						visibleTiles[v].Z = z2;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						if (who > 8)
						{
							visibleTiles[v].TileIndex =
							   i2 + ((who + 1) / 10);
							visibleTiles[v].X = dx2 - 11;
							visibleTiles[v].Y = break2 + 0;
							visibleTiles[v].Z = z2;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
						}

						// score

						dx2 += 86;
						// The score's last two digits are always drawn as sprite 53 (digit 0), and
						// the real digits start at hundreds. For example, 12345 is shown as 12300,
						// and up to seven digits are drawn.
						visibleTiles[v].TileIndex = i2;
						visibleTiles[v].X = dx2;
						visibleTiles[v].Y = break2;
						visibleTiles[v].Z = z2;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						if (score > 0)
						{
							visibleTiles[v].TileIndex = i2;
							visibleTiles[v].X = dx2 - 11;
							visibleTiles[v].Y = break2 + 0;
							visibleTiles[v].Z = z2;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							visibleTiles[v].TileIndex = i2
															+ ((score / 100)
															% 10);
							visibleTiles[v].X = dx2 - 22;
							visibleTiles[v].Y = break2 + 0;
							visibleTiles[v].Z = z2;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							if (score > 999)
							{
								// 3
								visibleTiles[v].TileIndex = i2
															   + ((score / 1000)
															   % 10);
								visibleTiles[v].X = dx2 - 33;
								visibleTiles[v].Y = break2 + 0;
								visibleTiles[v].Z = z2;
								visibleTiles[v].Color = Color.White;
								visibleTiles[v].W = 32;
								visibleTiles[v].H = 32;
								v++;
								if (score > 9999)
								{
									// 3
									visibleTiles[v].TileIndex = i2
																  + ((score / 10000)
																  % 10);
									visibleTiles[v].X = dx2 - 44;
									visibleTiles[v].Y = break2 + 0;
									visibleTiles[v].Z = z2;
									visibleTiles[v].Color = Color.White;
									visibleTiles[v].W = 32;
									visibleTiles[v].H = 32;
									v++;
									if (score > 99999)
									{
										// 3
										visibleTiles[v].TileIndex = i2
																	 + ((score / 100000)
																	 % 10);
										visibleTiles[v].X = dx2 - 55;
										visibleTiles[v].Y = break2 + 0;
										visibleTiles[v].Z = z2;
										visibleTiles[v].Color = Color.White;
										visibleTiles[v].W = 32;
										visibleTiles[v].H = 32;
										v++;
										if (score > 999999)
										{
											// 3
											visibleTiles[v].TileIndex = i2
																		  + ((score / 1000000)
																		  % 10);
											visibleTiles[v].X = dx2 - 66;
											visibleTiles[v].Y = break2 + 0;
											visibleTiles[v].Z = z2;
											visibleTiles[v].Color = Color.White;
											visibleTiles[v].W = 32;
											visibleTiles[v].H = 32;
											v++;
										}
									}}}}
						// characters
						int i3 = 315;
						if (c1 >= 0)
						{
							visibleTiles[v].TileIndex = i3 + c1;
							visibleTiles[v].X = dx2 + 20;
							visibleTiles[v].Y = break2 + 1;
							visibleTiles[v].Z = z2;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
						}
						if (c2 >= 0)
						{
							visibleTiles[v].TileIndex = i3 + c2;
							visibleTiles[v].X = dx2 + 31;
							visibleTiles[v].Y = break2 + 1;
							visibleTiles[v].Z = z2;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
						}
						if (c3 >= 0)
						{
							visibleTiles[v].TileIndex = i3 + c3;
							visibleTiles[v].X = dx2 + 42;
							visibleTiles[v].Y = break2 + 1;
							visibleTiles[v].Z = z2;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
						}
					} // showhiscore world

				} //showhiscore
				// In deathmatch mode, four label sprites 437 to 440 are placed side by side at the
				// top.
				if (bDeathMatch)
				{
					// hiscore
					ax = -dx;
					ay = -dy;
					// meiste kills
					int dx2 = ax + 96 + 130 - 22 - 32;
					for (int i = 0; i < 4; i++)
					{
						visibleTiles[v].TileIndex = 437 + i;
						visibleTiles[v].X = dx2 + i * 32;
						visibleTiles[v].Y = ay + 0;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
					}


				} // show kills deathmatch

				// The resource bar covers only the local player, or every player with bSHOWAIRES.
				// Each player gets a row 32 pixels lower when bSHOWAIRES is set or the local
				// player is dead. It appears only in Phase 10.
				int a = plnr;
				int b = plnr + 1;
				if (bSHOWAIRES)
				{
					a = 0;
					b = PlayerMax;
				}
				if (Phase == 10)
				{
					for (int i = a; i < b; i++)
					{
						PlayerTyp pl = (PlayerTyp)Player[i];
						ax = -dx;
						ay = -dy;
						if (bSHOWAIRES || pt2.Live <= 0)
						{
							ay += 32 * i;
						}
						// The leading icon alternates by TagLen phase: a 30-frame animation from
						// 27345 at one frame per 50 rounds, or 4025 + (Round%9000)/1000, which
						// steps through 9 frames.
						int ci2 = (int)((Round / TagLen) % 2);
						if (ci2 == 0)
						{
							visibleTiles[v].TileIndex = 27345 + (int)((Round / 50) % 30);
						}
						else
						{
							visibleTiles[v].TileIndex = 4025 + (Round % 9000) / 1000;
						}
						int _getX = 0;
						int _gatheringY = 0;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 40;

						// Numbers are drawn left to right with digit sprites 3990 + digit, 12
						// pixels apart. Each leading digit is emitted only when the value exceeds
						// 9, 99, 999 or 9999, so 1234 gives 1, 2, 3, 4 and 7 gives just 7. Digits
						// above the ten-thousands are not shown.
						int num = pl.Peons;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 16;

						// Sprite 3074 separates the current peon count from PeonsMax.
						visibleTiles[v].TileIndex = 3074;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY - 4;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 40;
						num = pl.PeonsMax;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;

						_getX += 16;

						// Icon 143 shows steadily while Peons is below PeonsMax. At the limit it
						// blinks, hidden during the first 256 of every 512 rounds.
						if (pl.Peons < pl.PeonsMax)
						{
							visibleTiles[v].TileIndex = 143; // plus 0 f#r
															 // blinken
						}
						else if ((Round % 512) < 256)
						{
							visibleTiles[v].TileIndex = 0;
						}
						else
						{
							visibleTiles[v].TileIndex = 143;
						}
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY - 2;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 44;

						// Food, wood, gold, stone, iron and power follow with the same digit
						// layout, each followed by its icon: 3056, 3047, 3060, 3061, 3062 and
						// 3073, with 40 pixels before the next value.
						num = pl.Food;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}

						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 12;

						// food
						visibleTiles[v].TileIndex = 3056;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY - 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 40;
						num = pl.Wood;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}

						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX - 2;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 12;

						// wood
						visibleTiles[v].TileIndex = 3047;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 40;
						num = pl.Gold;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 12;
						// gold
						visibleTiles[v].TileIndex = 3060;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY - 5;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;

						_getX += 40;
						num = pl.Stone;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}

						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 12;

						// stone

						visibleTiles[v].TileIndex = 3061;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY - 5;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 40;
						num = pl.Iron;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 12;
						// iron
						visibleTiles[v].TileIndex = 3062;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY - 5;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 40;
						num = pl.Power;
						if (num > 9999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 999)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 1000)
														  % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 99)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 100) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						if (num > 9)
						{
							visibleTiles[v].TileIndex = 3990
														  + (num / 10) % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
						}
						visibleTiles[v].TileIndex = 3990 + num % 10;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY + 8;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 12;

						//power

						visibleTiles[v].TileIndex = 3073;
						visibleTiles[v].X = ax + _getX;
						visibleTiles[v].Y = ay + _gatheringY - 5;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 32;
						visibleTiles[v].H = 32;
						v++;
						_getX += 40;
						// Oil, with icon 3058, appears only once the player's Rank is above 6.
						if (pl.Rank > 6)
						{
							num = pl.Oil;
							if (num > 9999)
							{
								visibleTiles[v].TileIndex = 3990
															  + (num / 10000)
															  % 10;
								visibleTiles[v].X = ax + _getX;
								visibleTiles[v].Y = ay + _gatheringY + 8;
								visibleTiles[v].Z = 0;
								visibleTiles[v].Color = Color.White;
								visibleTiles[v].W = 32;
								visibleTiles[v].H = 32;
								v++;
								_getX += 12;
							}
							if (num > 999)
							{
								visibleTiles[v].TileIndex = 3990
															  + (num / 1000)
															  % 10;
								visibleTiles[v].X = ax + _getX;
								visibleTiles[v].Y = ay + _gatheringY + 8;
								visibleTiles[v].Z = 0;
								visibleTiles[v].Color = Color.White;
								visibleTiles[v].W = 32;
								visibleTiles[v].H = 32;
								v++;
								_getX += 12;
							}
							if (num > 99)
							{
								visibleTiles[v].TileIndex = 3990
															  + (num / 100)
															  % 10;
								visibleTiles[v].X = ax + _getX;
								visibleTiles[v].Y = ay + _gatheringY + 8;
								visibleTiles[v].Z = 0;
								visibleTiles[v].Color = Color.White;
								visibleTiles[v].W = 32;
								visibleTiles[v].H = 32;
								v++;
								_getX += 12;
							}
							if (num > 9)
							{
								visibleTiles[v].TileIndex = 3990
															  + (num / 10)
															  % 10;
								visibleTiles[v].X = ax + _getX;
								visibleTiles[v].Y = ay + _gatheringY + 8;
								visibleTiles[v].Z = 0;
								visibleTiles[v].Color = Color.White;
								visibleTiles[v].W = 32;
								visibleTiles[v].H = 32;
								v++;
								_getX += 12;
							}
							visibleTiles[v].TileIndex = 3990 + num % 10;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY + 8;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 12;
							visibleTiles[v].TileIndex = 3058;
							visibleTiles[v].X = ax + _getX;
							visibleTiles[v].Y = ay + _gatheringY - 5;
							visibleTiles[v].Z = 0;
							visibleTiles[v].Color = Color.White;
							visibleTiles[v].W = 32;
							visibleTiles[v].H = 32;
							v++;
							_getX += 40;
						}
					}
				}

				// infotext

				if (DisplayCtr > 0)
				{
					// Info text maps each upper-cased character to a glyph offset. A to Z give 0
					// to 25, the marks . , ! ? give 26 to 29, digits give 30 to 39, ; is 40, : is
					// 41, and anything else, including space, is 44. Example: "HI 5" gives 7, 8,
					// 44, 35. Glyphs are 16 by 20, advancing 14 pixels.
					string text = DisplayText;
					ax = -dx;
					ay = -dy + 64;
					for (int i = 0; i < text.Length; i++)
					{
						int _char = 44;
						string _text = text.ToUpper();
						char b2 = _text[i];
						if (b2 >= 'A' && b2 <= 'Z')
						{
							_char = b2 - 65;
						}
						if (b2 >= '0' && b2 <= '9')
						{
							_char = 30 + b2 - 48;
						}
						if (b2 == '.')
						{
							_char = 26;
						}
						if (b2 == ',')
						{
							_char = 27;
						}
						if (b2 == '!')
						{
							_char = 28;
						}
						if (b2 == '?')
						{
							_char = 29;
						}
						if (b2 == ';')
						{
							_char = 40;
						}
						if (b2 == ':')
						{
							_char = 41;
						}
						// An asterisk is drawn as sprite 145 instead of a font glyph.
						if (b2 == '*')
						{
							visibleTiles[v].TileIndex = 145;
						}
						else
						{
							visibleTiles[v].TileIndex = 3960 + _char;
						}
						visibleTiles[v].X = ax;
						visibleTiles[v].Y = ay;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 16;
						visibleTiles[v].H = 20;
						v++;
						ax += 14;
					}
					// DisplayCtr drops by one per call, so the text shows for that many frames.
					DisplayCtr--;
				}


				// server notification lobby
				if (Phase == 21)
				{
					// The lobby line uses the same glyph mapping without the asterisk case, 128
					// pixels below the top. The host is told to press Enter, and others see a
					// waiting message.
					string text = "Press ENTER to start " + iPlayersOnline + " Player Game on " + IP;
					if (!bHost)
					{
						text = "Waiting for Server to start " + iPlayersOnline + " Player Game";
					}
					ax = -dx;
					ay = -dy + 128;
					for (int i = 0; i < text.Length; i++)
					{
						int ch = 44;
						string t = text.ToUpper();
						char b2 = t[i];
						if (b2 >= 'A' && b2 <= 'Z')
						{
							ch = b2 - 65;
						}
						if (b2 >= '0' && b2 <= '9')
						{
							ch = 30 + b2 - 48;
						}
						if (b2 == '.')
						{
							ch = 26;
						}
						if (b2 == ',')
						{
							ch = 27;
						}
						if (b2 == '!')
						{
							ch = 28;
						}
						if (b2 == '?')
						{
							ch = 29;
						}
						if (b2 == ';')
						{
							ch = 40;
						}
						if (b2 == ':')
						{
							ch = 41;
						}
						visibleTiles[v].TileIndex = 3960 + ch;
						visibleTiles[v].X = ax;
						visibleTiles[v].Y = ay;
						visibleTiles[v].Z = 0;
						visibleTiles[v].Color = Color.White;
						visibleTiles[v].W = 16;
						visibleTiles[v].H = 20;
						v++;
						ax += 14;
					}
				}



				// show players on screen
				if (bFull)
				{
					// In full-screen mode, ShowPeonFullScreen takes over from round 5 and returns
					// the advanced cursor.
					if (Round > 4)
					{
						v = ShowPeonFullScreen(v, dx, dy);
					}
					else
					{
						// During the first rounds, each confirmed player gets a row 48 pixels
						// apart. The row shows an idle animation of peon type 10, whose frame row
						// depends on the row number, and the name through VideoTextOut, which also
						// returns the advanced cursor. tmpAni advances once per call.
						int ct = 0;
						for (int i = 0; i < PlayerMax; i++)
						{
							int i2;
							i2 = i;
							PlayerTyp hpt = (PlayerTyp)Player[i2];
							if (hpt.bConfirmed)
							{

								int x = (int)((0) * xx) + pl1x - 96;
								int y = (int)((0) * yy) + pl1y - 16 + ct * 48;
								float z = 0;

								// peon-icon

								PeonTyp pet = (PeonTyp)PT[10];
								// brown dwarf idle
								int i3 = pet.IdleAnimation + (4 + ct) * 15 + ((tmpAni + ct) / 10) % pet.IdleAnimationLength;
								visibleTiles[v].TileIndex = i3;
								visibleTiles[v].X = x;
								visibleTiles[v].Y = y;
								visibleTiles[v].Z = z;
								visibleTiles[v].Color = Color.White;
								visibleTiles[v].W = 32;
								visibleTiles[v].H = 32;
								v++;
								v = VideoTextOut(hpt.Name, v, x + 48, y + 8);

								ct++;

							} // confirmed
						} // i
						tmpAni++;

					}
				} // showplayersmax

				// show not modal map
				if (bMap)
				{
					// The minimap covers MapSize*128 + Ocean*2 cells per side and is centred
					// horizontally, with its top one map size above the screen centre. Each
					// visible cell becomes a 2 by 2 dot at mapX + 2x - y, mapY + 2y. viz is
					// recomputed with the same player rule as the main pass.
					PlayerTyp pl = (PlayerTyp)Player[plnr];
					int size = MapSize * 128 + Ocean * 2;
					int mapX = -dx + (screenX / 2 - (size / 2));
					int mapY = -dy + (screenY / 2 - (size));
					viz = 0;
					switch (plnr)
					{
						case 0:
							viz = (int)TileVisible.Player1;
							break;
						case 1:
							viz = (int)TileVisible.Player2;
							break;
						case 2:
							viz = (int)TileVisible.Player3;
							break;
						case 3:
							viz = (int)TileVisible.Player4;
							break;
						default:
							break;

					}

					for (int xx2 = 0; xx2 < size; xx2++)
					{
						for (int yy2 = 0; yy2 < size; yy2++)
						{
							if (((int)(gameBoard[xx2, yy2].Visible) & viz) == viz)
							{
								// Dot colour comes from the middle layer first. It checks special
								// sprite ranges and single sprites, stores, large buildings, piles
								// and monsters, where aggressive and passive types differ. Peons
								// get a per-owner colour 6750 + (16 + player)*15 + 14, so player 1
								// gives 7019. After that, water and mountain ground apply, and
								// 6809 is used otherwise.
								if ((int)(gameBoard[xx2, yy2].Middle) >= 2986 &&
									(int)(gameBoard[xx2, yy2].Middle) < 3001
									||
									((int)(gameBoard[xx2, yy2].Middle) >= 2879
										&&
										(int)(gameBoard[xx2, yy2].Middle) <= 2895
									||
									((int)(gameBoard[xx2, yy2].Middle) >= 3024
										&&
										(int)(gameBoard[xx2, yy2].Middle) <= 3030
									||
									((int)(gameBoard[xx2, yy2].Middle) >= 18091
										&&
										(int)(gameBoard[xx2, yy2].Middle) < 18151
									||
									((int)(gameBoard[xx2, yy2].Middle) >= 8942
									&& (int)(gameBoard[xx2, yy2].Middle) < 8950))))
								)
								{
									visibleTiles[v].TileIndex =
									   6854;
								}
								else
								if (gameBoard[xx2, yy2].Middle
									== TileIndex.OrangeCrystalFlower)
								{
									visibleTiles[v].TileIndex =
									   6869;
								}
								else
								if (gameBoard[xx2, yy2].Middle
									== TileIndex.Seed43)
								{
									visibleTiles[v].TileIndex =
									   6884;
								}
								else
								if (gameBoard[xx2, yy2].Middle
									== TileIndex.Seed44)
								{
									visibleTiles[v].TileIndex =
									   6899;
								}
								else
								if (gameBoard[xx2, yy2].Middle
									== TileIndex.Seed45)
								{
									visibleTiles[v].TileIndex =
									   6914;
								}
								else
								if (gameBoard[xx2, yy2].Middle
									== TileIndex.TroubleStarSmall)
								{
									visibleTiles[v].TileIndex =
									   7079;
								}
								else
								if ((int)(gameBoard[xx2, yy2].Middle) >= 2251
									&&
									(int)(gameBoard[xx2, yy2].Middle) < 2701)
								{
									visibleTiles[v].TileIndex =
									   6959;
								} //speicher
								else
								if ((int)(gameBoard[xx2, yy2].Middle) >= 8101
									&&
									(int)(gameBoard[xx2, yy2].Middle) < 8551)
								{
									visibleTiles[v].TileIndex =
									   6974;
								} //spiegel
								else
								if ((int)(gameBoard[xx2, yy2].Middle) >= 451
									&&
									(int)(gameBoard[xx2, yy2].Middle) < 576)
								{
									visibleTiles[v].TileIndex =
									   7064;
								} //erzhaufen
								else
								if ((int)(gameBoard[xx2, yy2].Middle) >= 60000
									&&
									(int)(gameBoard[xx2, yy2].Middle) < 70000
								)
								{
									int i = (int)(gameBoard[xx2, yy2].Middle) - 60000;
									MonsterTyp mt = (MonsterTyp)Monster[i];
									TMonsterTyp tmt = (TMonsterTyp)MT[mt.Typ];
									if (tmt.bAgressive)
									{
										visibleTiles[v].TileIndex =
											 6989;
									} //nicht aggro
									else
									{
										visibleTiles[v].TileIndex =
											 7199;
									}
								} // monster
								else
								if ((int)(gameBoard[xx2, yy2].Middle) >= 100000)
								{
									visibleTiles[v].TileIndex =
									   6750 + (16 + (int)(((int)(gameBoard[xx2, yy2].Middle) - 100000) / 10000)) * 15 + 14;
								}
								else
								if ((int)(gameBoard[xx2, yy2].Ground) >= 2761
									&&
									(int)(gameBoard[xx2, yy2].Ground) <= 2775)
								{
									visibleTiles[v].TileIndex =
									   6824;
								} // wasser
								else
								if ((int)(gameBoard[xx2, yy2].Ground) >= 4411
									&&
									(int)(gameBoard[xx2, yy2].Ground) <= 4501)
								{
									visibleTiles[v].TileIndex =
									   6839;
								} // berge
								else
								{
									visibleTiles[v].TileIndex =
									   6809;
								}

								visibleTiles[v].X = mapX + xx2 * 2 - yy2;
								visibleTiles[v].Y = mapY + yy2 * 2;
								visibleTiles[v].Z = 0;
								visibleTiles[v].Color = Color.White;
								visibleTiles[v].W = 2;
								visibleTiles[v].H = 2;
								v++;
							} // visible
						} // yy
					} // xx
				} // show map

				// show gameover statistics
				if (bGameOver)
				{
					// Score = units beyond StartPeons + 1, plus buildings beyond the first (all of
					// them for bNomad), plus monsters, kills times 2, destroyed buildings times 20
					// and total mana. The grail adds 10000 only after the positivity check. The
					// statistics block is shown only when that base score is above 0.
					PlayerTyp pl = (PlayerTyp)Player[plnr];
					int textX = -dx + (screenX / 2 - (512 / 2));
					int textY = -dy + (screenY / 2 - (256 / 2));
					int iz = 1;
					if (bNomad)
					{
						iz = 0;
					}
					int score = pl.StatsUnits - StartPeons - 1 +
						(pl.StatsBuildings - iz) + pl.StatsMonster
					   + pl.StatsKills * 2 + pl.StatsBuildingsDestroyed * 20
					   + pl.StatsManaTotal;
					if (score > 0)
					{
						if (pl.bGrail)
						{
							score += 10000;
						}
						v = VideoTextOut("Game stats " + pl.Name, v, textX, textY);
						textY += 36;
						v = VideoTextOut((pl.StatsUnits - StartPeons - 1) + " Units "
											+ (pl.StatsUnits - StartPeons - 1), v, textX,
											textY);
						textY += 24;
						v = VideoTextOut((pl.StatsBuildings - iz) + " Buildings "
											+ (pl.StatsBuildings - iz), v, textX,
											textY);
						textY += 24;
						v = VideoTextOut(pl.StatsMonster + " Monster " + pl.StatsMonster, v,
											textX, textY);
						textY += 24;
						v = VideoTextOut(pl.StatsKills + " Units killed " + (pl.StatsKills * 2), v,
											textX, textY);
						textY += 24;
						v = VideoTextOut(pl.StatsBuildingsDestroyed + " Buildings destroyed "
											+ (pl.StatsBuildingsDestroyed * 20), v, textX, textY);
						textY += 24;
						v = VideoTextOut(pl.StatsManaTotal + " Mana Total " + pl.StatsManaTotal,
											v, textX, textY);
						textY += 36;
						if (pl.bGrail)
						{
							v = VideoTextOut("1 Holy Grail * 10000", v, textX, textY);
						}
						textY += 36;
						v = VideoTextOut("+++ Total Score: " + score + " +++", v, textX, textY);
						textY += 36;
					}
				} // bGameOver
				else if (bHelp)
				{
					// Help lines are drawn 24 pixels apart through VideoTextOut, which returns the
					// advanced cursor.
					int textX = -dx + (screenX / 2 - (512 / 2));
					int textY = -dy + (screenY / 2 - (256 / 2));
					v = VideoTextOut("Keyboard:", v, textX, textY);
					textY += 24;
					v = VideoTextOut("ESC   LEAVE", v, textX, textY);
					textY += 24;
					v = VideoTextOut("F1    Help", v, textX, textY);
					textY += 24;
					v = VideoTextOut("F2    MAP", v, textX, textY);
					textY += 24;
					v = VideoTextOut("f3    Toggle Pause", v, textX, textY);
					textY += 24;
					v = VideoTextOut("F4    Declare War", v, textX, textY);
					textY += 24;
					v = VideoTextOut("I     Next idle", v, textX, textY);
					textY += 24;
					v = VideoTextOut("A     All Idle", v, textX, textY);
					textY += 24;
					v = VideoTextOut("H     Home start position ", v, textX, textY);
					textY += 24;
					v = VideoTextOut("SPACE goto last Alarm", v, textX, textY);
					textY += 24;
					v = VideoTextOut("use control and shift for multiple orders", v,
										textX, textY);
					textY += 24;
					v = VideoTextOut("use mouse wheel for prev next idle", v, textX, textY);
					textY += 24;
					v = VideoTextOut("Build chapels on powerpoints to gather magic", v,
										textX, textY);
					textY += 24;
				}


				//process visible tiles
				for (int i = 0; i < v; i++)
				{
					// Culling keeps entries with a non-zero index whose rectangle at X+dx, Y+dy
					// overlaps the screen. With W 32 and screenX 800, X+dx from -31 to 799 passes.
					// Index 0 is how every branch above hides an entry.
					if (visibleTiles[i].TileIndex > 0)
					{
						if (visibleTiles[i].X + dx > -visibleTiles[i].W &&
								visibleTiles[i].X + dx < screenX
							&& visibleTiles[i].Y + dy > -visibleTiles[i].H
							&& visibleTiles[i].Y + dy < screenY
						)
						{
							AddTile((int)(visibleTiles[i].X + dx),
								(int)(visibleTiles[i].Y + dy),
								visibleTiles[i].Z,
								visibleTiles[i].TileIndex,
								visibleTiles[i].W, visibleTiles[i].H,
								visibleTiles[i].Step48);
							// Step48 is passed through and then cleared, so it applies only to the
							// frame in which it was set and drawn.
							visibleTiles[i].Step48 = false;
						}
					}
				}
				// The renderer receives the whole frame only here, after every AddTile call.
				FlushTiles(bDoubleSize);
			}
			catch (Exception ex)
			{
				// Exceptions end the frame without flushing and are reported only when DETAIL is
				// above 1, tagged with DebugPhase.
				if (DETAIL > 1)
				{
					Report("Ex  UpdVisTil:" + DebugPhase + ":" + ex.Message);
				}
			}
		}
	}
}
