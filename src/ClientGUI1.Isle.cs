/*
 * Builds one square island on gameBoard and fills it with terrain and contents. Isle draws four
 * coasts around the middle half of an Ocean-wide square at (x, y) and fills the inside with random
 * ground. It then places, in order, three markers, berries, leaf trees, conifers, one monster,
 * chests and finally layered ground patches. Each placement draws random interior cells and
 * accepts only those whose Ground lies strictly between 2715 and 2730 and whose Middle is 0, so
 * each step narrows what later steps can use. The Middle and Ground codes on gameBoard, the
 * Monster list and loot passed to AddLoot are the state it changes.
 */
using System;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void Isle(int x, int y, bool bMarter)
		{
			// Size is a quarter of Ocean, and the coasts run from Size to 3*Size past the origin:
			// Ocean 40 and x 0 put them at 10 and 30.
			int Size = Ocean/4;

			NorthCoast(x+Size, x+3*Size, y+Size, Size);
			SouthCoast(x+Size, x+3*Size, y+3*Size, 3*Size);
			WestCoast(x+Size, y+Size, y+3*Size, Size);
			EastCoast(x+3*Size, y+Size, y+3*Size, Size);
			// i+Size runs from x+Size+1 to x+3*Size-1, so only cells strictly between the coast
			// lines get cleared and receive ground from the 2715 base; with Size 10 and x 0 that
			// is columns 11 to 29.
			for (int i = x+1; i < x+Size*2; i++)
				for (int j = y+1; j < y+Size*2; j++)
				{
					gameBoard[i+Size, j+Size].Middle = TileIndex.Empty;
					gameBoard[i+Size, j+Size].Ground = (TileIndex)(2715 + RandNext(15) + 1);
				}
			for (int i=0; i< 3; i++)
			{
				bool Marke = false;
				// Keeps drawing until a free interior cell turns up, with no try limit.
				while (!Marke)
				{
					int xx, yy;
					xx = x + Size + RandNext(1,2*Size);
					yy = y + Size + RandNext(1,2*Size);
					if ((int)gameBoard[xx, yy].Ground >  2715 && 
						(int)gameBoard[xx, yy].Ground <  2730 &&
						(int)gameBoard[xx, yy].Middle == 0)
					{
						Marke = true;
						gameBoard[xx,yy].Middle = (TileIndex)(3005+i+1);
						// The centre's Middle is already set, so only its empty neighbours in the
						// 3x3 block get new ground from the 2700 base; if that value stays at or
						// below 2715, later placements no longer accept those cells.
						for (int v=-1; v < 2; v++)
							for (int c=-1; c < 2; c++)
								if ((int)gameBoard[xx+c, yy+v].Ground > 2715 && 
									(int)gameBoard[xx+c, yy+v].Ground < 2730 &&
									(int)gameBoard[xx+c, yy+v].Middle == 0)
								{
									gameBoard[xx+c,yy+v].Ground = (TileIndex)(2700 + RandNext(15) + 1);
								}
					}
				}
				Marke = false;
			}
			for (int i=0; i< Berries; i++)
			{
				bool Marke = false;
				int Danger=0;
				// Gives up after 9998 draws, so a crowded island can get fewer than Berries
				// bushes.
				while (!Marke && ++Danger < 9999)
				{
					int xx, yy;
					xx = x + Size + RandNext(1,2*Size);
					yy = y + Size + RandNext(1,2*Size);
					if ((int)gameBoard[xx, yy].Ground >  2715 && 
						(int)gameBoard[xx, yy].Ground <  2730 &&
						(int)gameBoard[xx, yy].Middle == 0)
					{
						Marke = true;
						gameBoard[xx,yy].Middle = (TileIndex)(2851);
					}
				}
				Marke = false;
			}
			// Each tree gets a single draw and a rejected cell is skipped, so LeafTrees is only an
			// upper bound.
			for (int i=0; i< LeafTrees; i++)
			{
				int xx, yy;
				xx = x + Size + RandNext(1,2*Size);
				yy = y + Size + RandNext(1,2*Size);
				// The cell one column left and one row down must also have an empty Middle.
				if ((int)gameBoard[xx, yy].Ground >  2715 && 
					(int)gameBoard[xx, yy].Ground <  2730 &&
					(int)gameBoard[xx, yy].Middle == 0 &&
					(int)gameBoard[xx-1, yy+1].Middle == 0)
				{
					int MaxBorder = 0;
					for (int m=0;m < 8; m++)
					{
						if ((int)gameBoard[xx+dirx[m], yy+diry[m]].Middle != 0) 
							MaxBorder++;
					}

					// A tree goes in only when fewer than two of the eight neighbours given by
					// dirx/diry hold something, which keeps trees from clumping.
					if (MaxBorder < 2)
					{
						// When RandNext(4) returns 0 the 3024-based codes are used, otherwise the
						// 2990-based ones; both step by two from an odd offset.
						if (RandNext(4) == 0) 
							gameBoard[xx,yy].Middle = (TileIndex)(3024 + RandNext(3) * 2 + 1);
						else
							gameBoard[xx,yy].Middle = (TileIndex)(2990 + RandNext(5) * 2 + 1);
					}
				}
			}
			for (int i=0; i< Conifers; i++)
			{
				int xx, yy;
				xx = x + Size + RandNext(1,2*Size);
				yy = y + Size + RandNext(1,2*Size);
				if ((int)gameBoard[xx, yy].Ground >  2715 && 
					(int)gameBoard[xx, yy].Ground <  2730 &&
					(int)gameBoard[xx, yy].Middle == 0)
				{
					int MaxBorder =0;
					for (int m=0;m < 8; m++)
					{
						if ((int)gameBoard[xx+dirx[m], yy+diry[m]].Middle != 0) MaxBorder++;
					}
					if (MaxBorder < 2)
						gameBoard[xx,yy].Middle = (TileIndex)(2985 + RandNext(5) + 1);
				}
			}

			// Runs once, so dir and CountDown below both come out as 0.
			for (int i = 0; i < 1; i++)
			{
				MonsterTyp NewMonster = new MonsterTyp();
				bool Marke = false;
				int Danger = 0;
				// Up to 998 draws. A free cell is still rejected when it shares a 2x2 block
				// (coordinates halved) with any existing monster: (11, 7) and (10, 6) both halve
				// to (5, 3) and clash.
				while (!Marke && (++Danger < 999) )
				{
					NewMonster.x = x + Size + RandNext(1,2*Size);
					NewMonster.y = y + Size  + RandNext(1,2*Size);
					if ((int)gameBoard[NewMonster.x, NewMonster.y].Ground > 2715 && 
						(int)gameBoard[NewMonster.x, NewMonster.y].Ground < 2730 &&
						(int)gameBoard[NewMonster.x, NewMonster.y].Middle == 0) Marke = true;
					if (Marke)
						for (int j =0; j < Monster.Count; j++)
						{
							MonsterTyp OldMonster = (MonsterTyp)Monster[j];
							if (NewMonster.x/2 == OldMonster.x/2 && 
								NewMonster.y/2 == OldMonster.y/2) Marke=false;
						}
					
				}
				// If every draw failed, this island gets no monster.
				if (Marke)
				{
					TMonsterTyp TMonster = (TMonsterTyp)MT[0];

					NewMonster.Aggro = TMonster.StartAggro;
					NewMonster.dx = 0;
					NewMonster.dy = 0;
					NewMonster.fmode = 0;
					NewMonster.Modus = 0; //Ruht
					NewMonster.Typ = 0;
					NewMonster.dir = i % 8;
					NewMonster.StealthCtr = 0;
					NewMonster.CountDown = (i*5) % 30;
					NewMonster.Live = TMonster.Live;
					NewMonster.RebirthCtr = RandNext(100000);
					int MonstercIndex = Monster.Add(NewMonster);
					// Middle holds 60000 plus the index Monster.Add returned, which ties the board
					// cell to its monster entry.
					gameBoard[NewMonster.x, NewMonster.y].Middle = (TileIndex)(60000 + MonstercIndex);
				}
			}
			for (int i=0; i< Chests; i++)
			{
				bool Marke = false;
				// No try limit; this loop sets no Middle itself and only hands the loot item to
				// AddLoot.
				while (!Marke)
				{
					int xx = 0;
					int yy = 0;
					xx = x + Size + RandNext(1,2*Size);
					yy = y + Size + RandNext(1,2*Size);
					
					if ((int)gameBoard[xx, yy].Ground >  2715 && 
						(int)gameBoard[xx, yy].Ground <  2730 &&
						(int)gameBoard[xx, yy].Middle == 0)
					{
						int Selected= 24 + RandNext(2);
						LootTyp NewLootTyp = (LootTyp)LT[Selected];
						LootItem l = new LootItem();
						l.Typ = Selected;
						l.Animat = NewLootTyp.Animation;
						l.x = xx;
						l.y = yy;
						l.dir = 0;
						l.Modus = 8; //Kinderüberraschung
						l.Ctr = 0;
						this.AddLoot(l);
						Marke = true;

					}
				}
			}
			// Runs n = 2, 1, 0, so basePlus is 4419, 4415 and 4411 in turn. A footprint must still
			// hold ground from 2715 to 2730 inclusive, so a later patch cannot overlap an earlier
			// one's tiles.
			for (int n=2; n >= 0; n--)
			{
				int HellgrauSize=0;
				switch(n)
				{
					case 0: HellgrauSize = DarkBrownAreas; break;
					case 1: HellgrauSize = LightBrownAreas; break;
					case 2: HellgrauSize = BrightSandAreas; break;
				}
				int basePlus = 4410 + n*4+1;
				for (int i=0; i< HellgrauSize; i++)
				{
					int Danger=0;
					bool Marke = false;
					while (++Danger < 999 && !Marke)
					{
						// A side is RandNext(32-n*2)+4 long; a 4x4 draw becomes a single 1x1 tile
						// when RandNext(2) returns 0.
						int iX = RandNext(32-n*2)+4;
						int iY = RandNext(32-n*2)+4;
						if ((iX == 4) && (iY == 4)) 
							if ( RandNext(2) == 0 )
							{
								iX = 1;
								iY = 1;
							}
						int xx = x + Size + RandNext(1,2*Size);
						int yy = y + Size + RandNext(1,2*Size);
						bool bOk = true;
						// The core is inset by a quarter of each side. For iX 12, sx is 3 and the
						// core spans xx+3 to xx+8, so bulges up to sx-1 cells wide stay inside the
						// checked footprint.
						int sx = iX/4;
						int sy = iY/4;
						int a = xx+sx;
						int b = xx+iX-sx;
						int c = yy+sy;
						int d = yy+iY-sy;

						for (int ox=0;ox < iX; ox++)
							for (int oy=0;oy < iY; oy++)
							{
								if (Inside(xx+ox, yy+oy))
								{
									if ((int)gameBoard[xx+ox, yy+oy].Ground <  2715 || 
										(int)gameBoard[xx+ox, yy+oy].Ground > 2730) bOk = false;
								}
								else
								{
									bOk = false;
								}
							}
						// Besides a valid footprint, a five-cell margin around it must also lie
						// Inside the board.
						if (bOk && Inside(xx-5,yy-5) && Inside(xx+iX+5, yy+iY+5))
						{
							Marke = true;
							if (iX == 1)
							{
								gameBoard[a, c].Ground = (TileIndex)(basePlus + 75+3); 
							}
							else
							{
							
								// Core fill gives each cell the +75 code, and the +77 variant when
								// RandNext(10) returns 0.
								for (int px = a; px < b; px++)
									for (int py = c; py < d; py++)
									{
										gameBoard[px,py].Ground=(TileIndex)(basePlus + 75);
										if (RandNext(10) == 0) gameBoard[px,py].Ground=(TileIndex)(basePlus + 75+2);
									}
								int AktOBreite = 0;
								int AktUBreite = 0;
								// Walks rows c+1 to d-2 and tracks the left width AktOBreite and
								// the right width AktUBreite. Each row picks keep, widen or
								// shrink: widening stays below sx, shrinking stops at 0, and on
								// row d-2 a nonzero width is forced down by one.
								for (int py = c+1; py < d-1; py++)
								{
									int Seite = RandNext(3);
									// Bulge width stays below sx, so it never leaves the checked
									// footprint.
									if (Seite == 1 && AktOBreite + 1 >= sx) Seite = 0;
									if (Seite == 2 && AktOBreite - 1 <   0) Seite = 0;
									if (py == d-2 && AktOBreite > 0) Seite = 2;


									// The cells between the core and the current edge are filled
									// first. A widen step then puts a +60 piece at the old edge
									// and a +45 piece one cell further out.
									for (int px=0; px < AktOBreite; px++)
									{											
										gameBoard[a-px, py].Ground=(TileIndex)(basePlus + 75);
										if (RandNext(10) == 0) gameBoard[a-px, py].Ground=(TileIndex)(basePlus + 75+2);
									}

									switch(Seite)
									{
										case 0 :gameBoard[a-AktOBreite, py].Ground = (TileIndex)(basePlus + 2 + RandNext(3) * 15); break;
										case 1 :gameBoard[a-AktOBreite, py].Ground = (TileIndex)(basePlus + 60 +2); AktOBreite++;
											gameBoard[a-AktOBreite, py].Ground = (TileIndex)(basePlus + 45 +2); break;
										case 2 :gameBoard[a-AktOBreite, py].Ground = (TileIndex)(basePlus + 45); AktOBreite--;
											gameBoard[a-AktOBreite, py].Ground = (TileIndex)(basePlus + 60 +3); break;
																							//Ab jetzt rechte Hälfte
									}

									Seite = RandNext(3);
									if (Seite == 1 && AktUBreite + 1 >= sx) Seite = 0;
									if (Seite == 2 && AktUBreite - 1 <   0) Seite = 0;
									if (py == d-2 && AktUBreite > 0) Seite = 2;

									for (int px=0; px < AktUBreite; px++)
									{											
										gameBoard[b+px, py].Ground=(TileIndex)(basePlus + 75);
										if (RandNext(10) == 0) gameBoard[b+px, py].Ground=(TileIndex)(basePlus + 75+2);
									}
									switch(Seite)
									{
										case 0 :gameBoard[b-1+AktUBreite, py].Ground = (TileIndex)(basePlus + 1 + 
																				RandNext(3) * 15); break;
										case 1 :gameBoard[b-1+AktUBreite, py].Ground = (TileIndex)(basePlus + 60); AktUBreite++;
											gameBoard[b-1+AktUBreite, py].Ground = (TileIndex)(basePlus + 45 +3); break;
										case 2 :gameBoard[b-1+AktUBreite, py].Ground = (TileIndex)(basePlus + 45 +1); AktUBreite--;
											gameBoard[b-1+AktUBreite, py].Ground = (TileIndex)(basePlus + 60 +1); break;
									}
								}


								//Von oben nach unten
								int AktOHoehe = 0;
								int AktUHoehe = 0;
								// Same scheme for the top and bottom edges, limited by sy.
								for (int px = a+1; px < b-1; px++)
								{
									// Works like the row walk, but on columns a+1 to b-2 with
									// AktOHoehe going up from c and AktUHoehe going down from d-1.
									int Seite = RandNext(3);
									if (Seite == 1 && AktOHoehe + 1 >= sy) Seite = 0;
									if (Seite == 2 && AktOHoehe - 1 <   0) Seite = 0;
									if (px == b-2 && AktOHoehe > 0) Seite = 2;


									for (int py=0; py < AktOHoehe; py++)
									{											
										gameBoard[px, c-py].Ground=(TileIndex)(basePlus + 75);
										if (RandNext(10) == 0) gameBoard[px, c-py].Ground=(TileIndex)(basePlus + 75+2);
									}
									switch(Seite)
									{
										case 0 :gameBoard[px, c-AktOHoehe].Ground = (TileIndex)(basePlus + 3 + 
											RandNext(3) * 15); break;
										case 1 :gameBoard[px, c-AktOHoehe].Ground = (TileIndex)(basePlus + 60 +2); AktOHoehe++;
											gameBoard[px, c-AktOHoehe].Ground = (TileIndex)(basePlus + 45 +2); break;
										case 2 :gameBoard[px, c-AktOHoehe].Ground = (TileIndex)(basePlus + 45 +3); AktOHoehe--;
											gameBoard[px, c-AktOHoehe].Ground = (TileIndex)(basePlus + 60); break;
																				//Ab jetzt untere Hälfte
									}

									Seite = RandNext(3);
									if (Seite == 1 && AktUHoehe + 1 >= sy) Seite = 0;
									if (Seite == 2 && AktUHoehe - 1 <   0) Seite = 0;
									if (px == b-2 && AktUHoehe > 0) Seite = 2;

									for (int py=0; py < AktUHoehe; py++)
									{											
										gameBoard[px, d+py-1].Ground=(TileIndex)(basePlus + 75);
										if (RandNext(10) == 0) 
											gameBoard[px, d+py-1].Ground=(TileIndex)(basePlus + 75+2);
									}
									switch(Seite)
									{
										case 0 :gameBoard[px, d-1+AktUHoehe].Ground = 
												(TileIndex)(basePlus + RandNext(3) * 15); break;
										case 1 :gameBoard[px, d-1+AktUHoehe].Ground = (TileIndex)(basePlus + 60 +3); AktUHoehe++;
												gameBoard[px, d-1+AktUHoehe].Ground = (TileIndex)(basePlus + 45); break;
										case 2 :gameBoard[px, d-1+AktUHoehe].Ground = (TileIndex)(basePlus + 45 +1); AktUHoehe--;
												gameBoard[px, d-1+AktUHoehe].Ground = (TileIndex)(basePlus + 60 +1); break;
											
									}
								}

								// The four core corners are written last and overwrite whatever
								// the edge walks left there.
								gameBoard[a, c].Ground = (TileIndex)(basePlus + 45 +2);
								gameBoard[a, d-1].Ground = (TileIndex)(basePlus + 45);
								gameBoard[b-1, c].Ground = (TileIndex)(basePlus + 45 +3);
								gameBoard[b-1, d-1].Ground = (TileIndex)(basePlus + 45 +1);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only passes its init message to Report and changes no board state.
		/// </summary>
		public void RandomTitle()
		{
			Report("Random Title Init");
		}
	}
}
