/*
 * Builds, locates and damages a player's buildings (TC entries in PlayerTyp.T) on the shared
 * gameBoard. CreateTC picks the building's tile from its type and map position, seeds farm fields
 * and forge resources, updates the player's counters and reveals the area around it. The
 * Look4Nearest methods scan one player's living buildings of a chosen kind for the closest one by
 * Manhattan distance. HitTC subtracts damage, redraws damage-bar and flame tiles, and when a full
 * building falls calls CheckSomething to decide whether that player is defeated and, if only one
 * player remains, to start the apocalypse. NoBanner tests whether a point lies within the horizon
 * of the player's buildings of types 60 to 63.
 */
using System;
using System.Collections;
using System.Windows.Forms;   

namespace Tribes
{	
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
                /// <summary>
                /// Creates a building of type typ for player plnrx at (tmpX, tmpY) and returns its
                /// index in that player's T list. The type's TCTyp entry supplies the name, base
                /// tile, structure, reload and horizon; the board tile is then varied per type by
                /// position parity. The modified PlayerTyp is written back to Player before the
                /// horizon is cleared.
                /// </summary>
                public int CreateTC(int plnrx, int tmpX, int tmpY, int typ)
                 {
                 // returns new tc number
                 int tmpnr;TC tc;int tmp;
                 PlayerTyp p1;int tmp2;
                 int tmp3;int tmp5;int tmp6;int tmp7;Resource res;
                 
                 p1 =(PlayerTyp)(Player[plnrx]);
         
                 tc = new TC();
                 tc.Status = 1;
                 tc.Typ = typ;
                 
                 TCTyp tct1 =(TCTyp)(TCT[tc.Typ]);
                 // Only types flagged bFullBuilding count toward StatsBuildings here and toward
                 // BuildingsInThisAge further down.
                 if (tct1.bFullBuilding) p1.StatsBuildings= p1.StatsBuildings+1;
                 
                 tc.Y = tmpY;
                 tc.X = tmpX;
                                 

                 // The number is taken before the building is added, so a player who already owns
                 // 3 buildings gets the name "<type name> 4".
                 tc.Name = tct1.Name + " "+(p1.T.Count+1);
                 // The type's base Animation is the default tile; the type blocks below may
                 // overwrite it with a variant.
                 gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation);
                  if (typ == 4)  //vinyard
                      {
                      // Picks one of three variants, offset 0, 2 or 4, from the position. For
                      // example at (5, 6): (11/2)%3 = 5%3 = 2, giving Animation+4.
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation + (((tmpX + tmpY)/2) % 3) * 2);
                      }
                    if (typ == 7)  // lumberjack hut
                      {
                      // On squares where x+y is even the variant two tiles below the base
                      // Animation is used; odd squares keep the base.
                      if ((tmpX + tmpY) % 2 == 0)
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation - 2);
                      }
                     if (typ == 14)   // mine
                      {
                      // Alternates between Animation and Animation+2 by the parity of x+y.
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation + ((tmpX + tmpY) % 2) * 2);
                      }
                       if (typ == 13)  // iron
                      {
                      // Alternates between Animation and Animation+30 by the parity of x+y.
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation + ((tmpX + tmpY) % 2) * 30);
                      }
                    if (typ == 18)   // fortress
                      {
                     // If the left or right neighbour's Middle tile is 2298 or 2326, this building
                     // takes tile 2326. The neighbours are read without an Inside check, so the
                     // building must not sit on the board edge.
                     if (gameBoard[tc.X-1, tc.Y ].Middle == (TileIndex)2298 || gameBoard[tc.X-1, tc.Y ].Middle == (TileIndex)2326) gameBoard[tc.X, tc.Y].Middle = (TileIndex)2326;
                     if (gameBoard[tc.X+1, tc.Y ].Middle == (TileIndex)2298 || gameBoard[tc.X+1, tc.Y ].Middle == (TileIndex)2326) gameBoard[tc.X, tc.Y].Middle = (TileIndex)2326;

                     }
                    if (typ == 19) // Tower
                    {
                     // Same rule as the fortress, but the tiles above and below are checked
                     // instead of the ones to the left and right.
                     if (gameBoard[tc.X, tc.Y-1 ].Middle == (TileIndex)2298 || gameBoard[tc.X , tc.Y-1].Middle == (TileIndex)2326) gameBoard[tc.X, tc.Y].Middle = (TileIndex)2326;
                     if (gameBoard[tc.X, tc.Y+1 ].Middle == (TileIndex)2298 || gameBoard[tc.X , tc.Y+1].Middle == (TileIndex)2326) gameBoard[tc.X, tc.Y].Middle = (TileIndex)2326;
                    }
                  if (typ == 24)  //Pyr
                      {
                      // Alternates between Animation and Animation+1 by the parity of x+y.
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation + ((tmpX + tmpY)%2));
                      }
                  if (typ == 25)  // Tem
                      {
                      // Uses the same parity rule as the type above.
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation + ((tmpX + tmpY)%2));
                      }
                   // Scans a 6 by 6 block, columns -2..3 and rows -3..2 around the farm, and acts
                   // only on ground tiles in the listed ranges. The outer ring becomes field
                   // resources, while the central 2x2 (columns 0..1, rows -1..0) only gets new
                   // ground.
                   if (typ == 9)   // Farm
                      {
                       
                      // get pseudo resources
                      for ( tmp2 = -2; tmp2 < 4; tmp2++)
                          {
                          // Row offsets run from -3 to 2, so the block reaches one more row above
                          // the farm than below it.
                          for ( tmp3 = -3; tmp3 < 3; tmp3++)
                              {
                              // Each cell is checked with Inside before the board is read, so
                              // farms near the edge seed fewer cells.
                              if (Inside( tc.X + tmp2, tc.Y + tmp3) )
                              {
                              // Subtracting 1 before the range test means a Ground value of 2701
                              // is tested as 2700.
                              tmp5 = (int)(gameBoard[tc.X + tmp2, tc.Y + tmp3].Ground  ) -1;
                              // test for or y =2700..- 2729,4425.. 4500 not rocky
                              if ((tmp5 >=2700 && tmp5<2730) || (tmp5 >=4425 && tmp5<4501))
                                 {
                            
                                 // Cells whose column offset lies outside 0..1 are always field
                                 // cells, whatever their row.
                                 if (tmp2<0 || tmp2>1)
                                     {
                                     res = new Resource();
                                     res.X= tc.X+ tmp2;
                                     res.Y = tc.Y + tmp3;
                                     res.Value = 250;
                                     res.Typ = 10;
                                     res.Ctr = 0;
                                     res.Animation = 3113;
                                     // AddRes returns the resource's index, and the Ground tile
                                     // stores it as 50000+index. For example, index 7 becomes tile
                                     // 50007.
                                     tmp6 = AddRes(res);
                                     gameBoard[res.X, res.Y].Ground = (TileIndex)(50000 +tmp6);
                                     }
                                 else if (tmp3<-1 || tmp3>0)
                                     {
                                     // This cell lies in the central two columns but above or
                                     // below the two central rows. For example, offset (0, -3)
                                     // lands here and becomes a field, while (0, -1) falls through
                                     // to the else.
                                     res = new Resource();
                                     res.X= tc.X+ tmp2;
                                     res.Y = tc.Y + tmp3;
                                     res.Typ = 10;
                                     res.Value = 250;
                                     res.Ctr = 0;
                                     res.Animation = 3113;
                                     tmp7 = AddRes(res);
                                     gameBoard[res.X, res.Y].Ground = (TileIndex)(50000 + tmp7);
                                     }
                                 else
                                     {
                                    // Central cells under the farm are not turned into resources;
                                    // they get a ground tile of 2700 + RandNext(15) + 1.
                                    gameBoard[tc.X + tmp2, tc.Y + tmp3].Ground =(TileIndex)(2700+RandNext(15)+1);
                                     }
                                 
                                 }
                             }
                         }
                     } // feld
                 }    // farm

                 if (typ == 6)  // sawmil
                 {
                    // The flag stays set on the player; nothing in this code clears it.
                    p1.bSawMillBuilt = true;
                 }
  
                 if (typ == 8)   //shrine
                 {

                    // Only the (X-2, Y-6) corner is tested with Inside. The three cells in row Y-6
                    // at X, X-1 and X-2 get Middle tile 30 only when they are still empty.
                    if (Inside( tc.X-2, tc.Y-6))
                    {
                        if ( gameBoard[tc.X, tc.Y-6].Middle == 0) gameBoard[tc.X, tc.Y-6].Middle = (TileIndex)30;
                        if ( gameBoard[tc.X-1, tc.Y-6].Middle == 0) gameBoard[tc.X-1, tc.Y-6].Middle = (TileIndex)30;
                    
                        if ( gameBoard[tc.X-2, tc.Y-6].Middle == 0) gameBoard[tc.X-2, tc.Y-6].Middle = (TileIndex)30;
                     }
                  }
                  
                 if (typ == 11)    // forge
                      {
                      // Even squares use the variant two tiles above the base Animation.
                      if ((tmpX + tmpY) % 2 == 0)
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation+2);
                      }
                  
                 // A forge with an empty Middle tile two rows below gets a type-13 resource there,
                 // with Value 999. As with the farm, the tile stores 50000+index, but here in
                 // Middle rather than Ground.
                 if (typ == 11 && gameBoard[tc.X, tc.Y+2].Middle == 0)
                     {
                      res = new Resource();
                      res.X= tc.X;
                      res.Y = tc.Y +2;
                      res.Value = 999;
                      res.Animation = 41;
                      res.Typ = 13;  // iron
                      res.Ctr = 0;  
                      Report("Amboss resource added");
                      tmp6 = AddRes(res);
                      gameBoard[res.X, res.Y].Middle = (TileIndex)(50000 +tmp6);
                     }
                     
                 if (typ == 33)    // sheepgrazer
                      {
                      // Even squares use Animation+15.
                      if ((tmpX + tmpY) % 2 == 0)
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation+15);
                      }
                  if (typ == 34)    // quarry
                      {
                      // Even squares use Animation+2.
                      if ((tmpX + tmpY) % 2 == 0)
                      gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation+2);
                      }
  
                 // The closed or open graphic is chosen from bClosed as it stands on the freshly
                 // constructed TC.
                 if (tc.Typ == 42 || tc.Typ == 43)  // drawbridge
                      {
                      if (tc.bClosed == true) 
                        gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation);
                      else
                        gameBoard[tc.X, tc.Y].Middle = (TileIndex)(tct1.Animation +2);
                      }
                   

                 // init
                 tc.Reload = tct1.MaxReload;
                 tc.DX = tmpX +3;
                 tc.DY =tmpY +3;
                 // A new building starts at the full structure of its type. HitTC scales the
                 // damage bar against this same MaxStructure.
                 tc.Live = tct1.MaxStructure;
                 tc.CountDown = 0;
                 tc.OrderList = new ArrayList();
                 tc.NextPeonTyp = -1000;
                  
                 if (tct1.bFullBuilding) p1.BuildingsInThisAge=   p1.BuildingsInThisAge+1;
                 // ArrayList.Add returns the new element's index, which is what this method
                 // returns. Writing p1 back into Player keeps the updated counters and list.
                 tmpnr = p1.T.Add(tc); 
                 Player[plnrx] = p1;
                 if (plnrx == plnr) OldTCSelected = -1;  // update defense screen
                 
                  // (Round / TagLen) % 2 alternates between 0 and 1 every TagLen rounds. In odd
                  // phases the revealed horizon is 2 smaller. For example, with TagLen 100, round
                  // 250 gives 0 (full horizon) and round 150 gives 1.
                  tmp7 = (int)(Round / TagLen) % 2;
                  tmp = 0;
                  if (tmp7 == 1)
                      {
                      tmp = 2;
                      }
                  ClearHorizont(tc.X, tc.Y, tct1.Horizont-tmp, false,  plnrx);
                
                
                 // The announcement depends on the owner. Other players' messages exist only for
                 // indices 0 to 3; for any other index DisplayText keeps its old value, but
                 // DisplayCtr is still set.
                 if (tct1.bWonder)
                 {
                 if (plnrx == plnr)
                     {
                      DisplayText = "Your Empire has finished the Wonder of " + tct1.Name;
                      }
                 else
                     {
                 	switch (plnrx)
		                {
		                	case 0 : 	 DisplayText = "The northern Empire has finished the Wonder of " + tct1.Name;break;
		                	case 1 : 	 DisplayText = "The western Empire has finished the Wonder of " + tct1.Name;break;
		                	case 2 : 	 DisplayText = "The southern Empire has finished the Wonder of " + tct1.Name;break;
		                	case 3 : 	 DisplayText = "The eastern Empire has finished the Wonder of " + tct1.Name;break; 
		                }  
		         } 

                 DisplayCtr = 500;
                 }
                 return  tmpnr;
                 }


                /// <summary>
                /// Returns the index of player plnr's nearest living building whose type is flagged
                /// bResourceBuilding, or -1 if none qualifies or plnr is not below PlayerMax. The
                /// parameter plnr hides the field of the same name inside this method.
                /// </summary>
                public int Look4NearestTCNr( int plnr, int px1, int py1, int maxdist)
                {
                int redi = -1;  // return value
                int tx,ty,px,py;
                int d,dist;

                px = px1;
                py = py1;
                // Starting at 10000 means a maxdist above 10000 has no further effect.
                dist = 10000;
                if (plnr < PlayerMax)
                    {
                    PlayerTyp p2 =(PlayerTyp)(Player[plnr]);
                    for ( int tmpnr=0;tmpnr<p2.T.Count; tmpnr++)
                            {
                             TC tc =(TC)(p2.T[tmpnr]);
                             if (tc.Live > 0)
                                    {
                                    if ( ((TCTyp)(TCT[tc.Typ])).bResourceBuilding)
                                        {
                                         tx = tc.X;
                                         ty = tc.Y;
                                         d =0;
                                         // The two steps add |dx| + |dy|, the Manhattan distance.
                                         // For example, from (10, 10) to a building at (13, 8) the
                                         // distance is 3 + 2 = 5.
                                         if (px < tx) d = d + (tx - px); else d =d + (px - tx);
                                         if (py < ty) d = d + (ty - py); else d = d + (py - ty);
                                         // Both comparisons are strict, so a building exactly
                                         // maxdist away is rejected. On equal distances the
                                         // earlier list index is kept.
                                         if (d <  dist && d < maxdist) // new nearest tc
                                                {
                                                dist = d; redi = tmpnr;
                                                }
                                        }
                                    } // live>0
                             } // for nr
                     } // if plnr
                return redi;
                }


                /// <summary>
                /// Same search as Look4NearestTCNr, but over types flagged bWoodBuilding. It
                /// returns 0 when nothing is found, which is the same value as the first building's
                /// index.
                /// </summary>
                public int Look4NearestTCNrWood( int plnr, int px1, int py1, int maxdist)
                {
                int redi = 0;  // return value
                int tx,ty,px,py;
                int d,dist;

                px = px1;
                py = py1;
                dist = 10000;
                if (plnr < PlayerMax)
                    {
                    PlayerTyp p2 =(PlayerTyp)(Player[plnr]);
                    for ( int tmpnr=0;tmpnr<p2.T.Count; tmpnr++)
                            {
                             TC tc =(TC)(p2.T[tmpnr]);
                             if (tc.Live > 0)
                                    {
                                    if ( ((TCTyp)(TCT[tc.Typ])).bWoodBuilding)  // stone, wood, both
                                        {
                                         tx = tc.X;
                                         ty = tc.Y;
                                         d =0;
                                         if (px < tx) d = d + (tx - px); else d =d + (px - tx);
                                         if (py < ty) d = d + (ty - py); else d = d + (py - ty);
                                         if (d <  dist && d < maxdist) // new nearest tc
                                                {
                                                dist = d; redi = tmpnr;
                                                }
                                        }
                                    } // live>0
                             } // for nr
                     } // if plnr
                return redi;
                }

                /// <summary>
                /// Accepts resource buildings and type 9 (farms). As in the wood search, the result
                /// is 0 when nothing is found.
                /// </summary>
                public int Look4NearestTCNrGrain( int plnr, int px1, int py1, int maxdist)
                {
                int redi = 0;  // return value
                int tx,ty,px,py;
                int d,dist;

                px = px1;
                py = py1;
                dist = 10000;
                if (plnr < PlayerMax)
                    {
                    PlayerTyp p2 =(PlayerTyp)(Player[plnr]);
                    for ( int tmpnr=0;tmpnr<p2.T.Count; tmpnr++)
                            {
                             TC tc =(TC)(p2.T[tmpnr]);
                             if (tc.Live > 0)
                                    {
                                    if ( ((TCTyp)(TCT[tc.Typ])).bResourceBuilding || tc.Typ == 9)
                                        {
                                         tx = tc.X;
                                         ty = tc.Y;
                                         d =0;
                                         if (px < tx) d = d + (tx - px); else d =d + (px - tx);
                                         if (py < ty) d = d + (ty - py); else d = d + (py - ty);
                                         if (d <  dist && d < maxdist) // new nearest tc
                                                {
                                                dist = d; redi = tmpnr;
                                                }
                                        }
                                    } // live>0
                             } // for nr
                     } // if plnr
                return redi;
                }
                
                 /// <summary>
                 /// Only buildings of type 45 qualify; the result is -1 when none is within
                 /// maxdist.
                 /// </summary>
                 public int Look4NearestTCNrVino( int plnr, int px1, int py1, int maxdist)
                {
                int redi = -1;  // return value
                int tx,ty,px,py;
                int d,dist;

                px = px1;
                py = py1;
                dist = 10000;
                if (plnr < PlayerMax)
                    {
                    PlayerTyp p2 =(PlayerTyp)(Player[plnr]);
                    for ( int tmpnr=0;tmpnr<p2.T.Count; tmpnr++)
                            {
                             TC tc =(TC)(p2.T[tmpnr]);
                             if (tc.Live > 0)
                                    {
                                    TCTyp tct2 = (TCTyp)(TCT[tc.Typ]);
                                    if ( tc.Typ == 45)
                                        {
                                         tx = tc.X;
                                         ty = tc.Y;
                                         d =0;
                                         if (px < tx) d = d + (tx - px); else d =d + (px - tx);
                                         if (py < ty) d = d + (ty - py); else d = d + (py - ty);
                                         if (d <  dist && d < maxdist) // new nearest tc
                                                {
                                                dist = d; redi = tmpnr;
                                                }
                                        }
                                    } // live>0
                             } // for nr
                     } // if plnr
                return redi;
                }

               /// <summary>
               /// Only buildings of type 54 qualify; the result is -1 when none is within maxdist.
               /// </summary>
               public int Look4NearestTCNrDock( int plnr, int px1, int py1, int maxdist)
                {
                int redi = -1;  // return value
                int tx,ty,px,py;
                int d,dist;

                px = px1;
                py = py1;
                dist = 10000;
                if (plnr < PlayerMax)
                    {
                    PlayerTyp p2 =(PlayerTyp)(Player[plnr]);
                    for ( int tmpnr=0;tmpnr<p2.T.Count; tmpnr++)
                            {
                             TC tc =(TC)(p2.T[tmpnr]);
                             if (tc.Live > 0)
                                    {
                                    TCTyp tct2 = (TCTyp)(TCT[tc.Typ]);
                                    if ( tc.Typ == 54)
                                        {
                                         tx = tc.X;
                                         ty = tc.Y;
                                         d =0;
                                         if (px < tx) d = d + (tx - px); else d =d + (px - tx);
                                         if (py < ty) d = d + (ty - py); else d = d + (py - ty);
                                         if (d <  dist && d < maxdist) // new nearest tc
                                                {
                                                dist = d; redi = tmpnr;
                                                }
                                        }
                                    } // live>0
                             } // for nr
                     } // if plnr
                return redi;
                }
                
               
  
                /// <summary>
                /// Applies po points of damage to building tcnr of player p and returns true only
                /// when a bFullBuilding building is destroyed by this hit. A building already at
                /// Live 0 or less is left unchanged and the method returns false.
                /// </summary>
                public bool HitTC(int p, int tcnr, int po)
                {
                 bool RetVal = false;
                if (DETAIL > 2) Report("HitTC"+p + "-"+ tcnr+ "po:"+po);
                PlayerTyp p1 = (PlayerTyp)(Player[p]);
                TC tc= (TC)(p1.T[tcnr]);
               
                if (tc.Live > 0)
                   {
                   
                   // The global alarm is raised only for the local player, and only when it is not
                   // already running. It is set to a countdown of 5000 at the building's position.
                   if (p == plnr && Alarm <=0) 
                       {
                       Alarm = 5000;AlarmX = tc.X;AlarmY = tc.Y;
                       }
                   
                   tc.Live = tc.Live - po;
                                                 
                   if (tc.Live > 0)
                       {
                       // The player's own alarm record is updated only while the building survives
                       // the hit.
                       p1.AlarmX = tc.X;p1.AlarmY = tc.Y;p1.AlarmRound = Round;p1.AlarmTyp =1;
                       TCTyp tct1 = (TCTyp)(TCT[tc.Typ]);
                      
                       switch ( tct1.h)
                          {
                          case 1 :  // wall like
                             // The damage bar index is 30 * Live / MaxStructure, truncated, and
                             // each step is 15 tiles. For example, Live 50 of 200 gives 7.5,
                             // truncated to 7, so tile 1813 + 105 = 1918.
                             float dg11 = 30.0f * tc.Live / tct1.MaxStructure;
                             gameBoard[tc.X, tc.Y].Foreground = (TileIndex)(1813 +((int)dg11) *15);
                             break;   
                          case 2 :  // tower like
                             if (Inside( tc.X-1, tc.Y-3))
                             {
                             float dg12 = 30.0f * tc.Live / tct1.MaxStructure;
                             gameBoard[tc.X-1, tc.Y-3].Foreground = (TileIndex)(1813 +((int)dg12) *15);
                             }
                           // Below three quarters of its structure, a tower-like building gets
                           // tile 19814 at (X-1, Y-1), but only if its StartingRank is below 99
                           // and the cell is empty.
                           if (tc.Live < tct1.MaxStructure *3/4  && Inside( tc.X-1, tc.Y-1) && tct1.StartingRank < 99 && gameBoard[tc.X-1, tc.Y-1].Middle == 0)
                                    gameBoard[tc.X-1, tc.Y-1].Middle = (TileIndex)19814;
                                    // and add flame
                  
                             break;  
                          default: // city like
                             if (Inside( tc.X-4, tc.Y-4))
                             {
                             float dg1 = 30.0f * tc.Live / tct1.MaxStructure;
                             gameBoard[tc.X-4, tc.Y-4].Foreground = (TileIndex)(1813 +((int)dg1) *15);
                             }
                             // City-like buildings below three quarters can mark up to three empty
                             // cells in column X-1, at rows Y-1 to Y-3, with tile 19814.
                             if (tc.Live < tct1.MaxStructure *3/4)
                             {
                                    for ( int tmpi =0;tmpi <3;tmpi++)
                                     {
                                      if (Inside( tc.X-1, tc.Y-1-tmpi) && gameBoard[tc.X-1, tc.Y-1-tmpi].Middle == 0)
                                    gameBoard[tc.X-1, tc.Y-1-tmpi].Middle = (TileIndex)19814;
                                      }
                              } 
                             break;
                          }// switch
                       
                       
                     }
                   else  // tc dies
                     {
                      // Live is clamped to 0 so an overkill hit leaves no negative structure.
                      tc.Live = 0;
                      TCTyp tct2 = (TCTyp)(TCT[tc.Typ]);
                     // Only full buildings make the method return true. That also triggers the
                     // defeat check at the end.
                     if (tct2.bFullBuilding) RetVal = true;   //  check after return if still living
                     // Holy buildings leave tile 3031 on the site; all others clear it to 0.
                     if (tct2.bHoly) 
                        gameBoard[tc.X, tc.Y].Middle = (TileIndex)3031;
                     else 
                        gameBoard[tc.X, tc.Y].Middle = 0;
                     
                     switch ( tct2.h)
                        {
                          case 1 :  // wall like
                              gameBoard[tc.X , tc.Y ].Foreground = (TileIndex)0;
                              PlayFightSound(tc.X,tc.Y,56);
                              break;
                          case 2 :  // tower like
                              if (Inside( tc.X-1, tc.Y-3))
                               gameBoard[tc.X-1 , tc.Y-3 ].Foreground = (TileIndex)0;
                             
                              PlayFightSound(tc.X,tc.Y,34);
                             
                              // On destruction, the cells at the same offsets used for tile 19814
                              // are cleared only if they still hold that tile.
                              if (Inside( tc.X-1, tc.Y-1) && gameBoard[tc.X-1, tc.Y-1].Middle == (TileIndex)19814)
                                    gameBoard[tc.X-1, tc.Y-1].Middle = 0;
                             
                              break;  
                          default : // city like
                              if (Inside( tc.X-4, tc.Y-4))
                               gameBoard[tc.X-4, tc.Y-4].Foreground = (TileIndex)0;
                             
                              PlayFightSound(tc.X,tc.Y,34);
                              for (int tmpi=0;tmpi <3;tmpi++)
                                    if (Inside( tc.X-1, tc.Y-1-tmpi) && gameBoard[tc.X-1, tc.Y-1-tmpi].Middle == (TileIndex)19814)
                                    gameBoard[tc.X-1, tc.Y-1-tmpi].Middle = 0;
                             break;
                        
                        }// switch
                   
                      if (DETAIL > 2) Report("Player "+ (p+1) +"TC"+ tcnr+" hit:"+po);
                      }
                       
                   }// live>0
                   // The TC and PlayerTyp are stored back even when nothing changed, so the list
                   // entry always matches the local copy.
                   p1.T[tcnr] = tc;
                   Player[p] = p1;
                  // When a full building fell and CheckSomething finds nothing left, tile 1929 is
                  // set directly above the building. That cell is written without an Inside check.
                  if (RetVal && CheckSomething(p) == false) gameBoard[tc.X, tc.Y-1].Middle = (TileIndex)1929;
                  
                return RetVal;
                }

                
                
                /// <summary>
                /// Returns true while player p still has a living peon whose type is not a worker,
                /// or a living building of type 0. Otherwise it marks the player dead, announces
                /// the fall and may end the game. A player whose Live is already 0 returns false
                /// with no further effect.
                /// </summary>
                public bool CheckSomething(int p)
                {
                bool RetVal = false;
                TC tc;Peon peon; PeonTyp pt;
                int tmTC;int tmpi;
                PlayerTyp p1 = (PlayerTyp)(Player[p]);
                if (p1.Live > 0)
                    {
                    for ( int i=0;i<p1.P.Count; i++)     // peons
                         {
                            peon = (Peon)(p1.P[i]);
                            pt = (PeonTyp)(PT[peon.Typ]);
                            // Every peon and building is scanned even after one survivor is found;
                            // only RetVal's final value matters.
                            if (peon.Live > 0 && pt.bWorker == false) RetVal = true;   // >0
                         }
                    
                     for ( int i=0;i<p1.T.Count; i++)     // TC
                         {
                             tc = (TC)(p1.T[i]);
                            if (tc.Live > 0 && tc.Typ == 0) RetVal = true;
                         }
                    
                    if (RetVal == false)    // ATTENTION PEONTYP WORKERS
                           { 
                            // Setting Live to 0 and storing p1 also stops later calls from
                            // repeating the announcement, because of the Live check above.
                            p1.Live = 0;Player[p] = p1;

                            if (plnr == p) 
                               {
                               bGameOver = true;
                               PlayLobbySound(18);
                               DisplayText = "Your Empire has fallen";
                               DisplayCtr = 200;
                               }
                            else
                               {
                               PlayLobbySound(122);
                               switch (p)
									{
										
									case 0 :   
										DisplayText = "The northern Empire has fallen";
										 break;
									case 1 :   
										DisplayText = "The western Empire has fallen";
										 break;
									case 2 :   
										DisplayText = "The southern Empire has fallen";
										 break;
									case 3 :   
										DisplayText = "The eastern Empire has fallen";
										 break;
									}
                               DisplayCtr = 500;
                               }
                            // Clears a horizon of 800 around (200, 200) for the defeated player.
                            ClearHorizont(200,200,800, false, p);
                            
                            
                            // find out if game is over
                            
                            tmTC = 0;tmpi =0;
                            // Counts the players still alive and remembers the last one found. p1
                            // is reused here and no longer refers to the defeated player.
                            for ( int i=0;i<PlayerMax; i++)    //Player
                               { 
                                p1 = (PlayerTyp)(Player[i]);
                                if (p1.Live > 0)
                                    {tmTC++;tmpi = i;}
                               }
                            // With exactly one survivor, the apocalypse starts once, guarded by
                            // bApokalypse. If the survivor is not the local player, the Visible
                            // flags are reset first.
                            if (tmTC == 1)
                                {
                                // own player is winner - but apply drama
                                if (tmpi == plnr) bWinner = true;
                                
                                // apocalypse
                                if (bApokalypse == false)
                                    {
                                     // tmpApoX is a quarter of MAX_Lab. For example, with MAX_Lab
                                     // 100 and Ocean 10 it is 25: the first loop resets cells
                                     // 0..119 in both axes, and the second resets columns 145..194
                                     // and rows 35..84.
                                     bApokalypse = true;ApokalypseCtr = 1;
                                     int tmpApoX = MAX_Lab / 4;
                                     if (tmpi != plnr)
                                        {
                                        for ( int i1 =0;i1< MAX_Lab+2*Ocean;i1++)
                                            {for ( int j =0;j< MAX_Lab+2*Ocean;j++)
                                                 { gameBoard[i1, j].Visible = 0;}
                                            }
                                        // north west
                                        for ( int i1=MAX_Lab+tmpApoX+2*Ocean;i1<MAX_Lab*2 -tmpApoX+2*Ocean;i1++)
                                            {for ( int j =tmpApoX+Ocean;j<MAX_Lab -tmpApoX+Ocean;j++)
                                                 { gameBoard[i1, j].Visible =0;}
                                            }
                                        }
                                    ApocalypseNow();
                                    }
                                }
                      }    // no workers, thus dead
                 } // if player live >0
             return RetVal;
             }

                    /// <summary>
                    /// Returns false when (x, y) lies inside the square of side 2*Horizont around
                    /// any living building of player p with type 60 to 63. Both |dx| and |dy| must
                    /// be at most that type's Horizont. A dead player never blocks, so the result
                    /// is then true.
                    /// </summary>
                    public bool NoBanner(int p, int x, int y)
                {
                 TC tc; TCTyp t;
                 bool RetVal = true;
                 PlayerTyp p1 = (PlayerTyp)(Player[p]);
                    if (p1.Live > 0)
                        {
                       for ( int tmpi1=0;tmpi1<p1.T.Count; tmpi1++)
                           {
                             tc = (TC)(p1.T[tmpi1]);
                             t = (TCTyp)(TCT[tc.Typ]);
                             if (tc.Live > 0 && tc.Typ >= 60 && tc.Typ <= 63)
                                { if (Math.Abs(x - tc.X) <= t.Horizont && Math.Abs(y - tc.Y) <= t.Horizont)
                                      RetVal = false;    // blocked
                                }
                            } // foreach TC
                        } // if p>0
                        return RetVal;
                }
                
           
	}     	// Class
}  // Namespace
