/*
 * Picks the mouse cursor for a map tile from what lies there and from flags describing the
 * selected unit, and reports whether a context cursor applies. Inside is a plain bounds test on
 * the board, which is twice as wide as it is high before the ocean margin. DoCursor reads the
 * shared board, the player and monster lists and the current CursorNr. Its checks run in a fixed
 * order, and a later match overwrites the cursor set by an earlier one, so the monster scan at the
 * end has the final say.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Drawing.Imaging;
using System.Media;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Width is MAX_Lab*2+Ocean*2 and height MAX_Lab+Ocean*2; with MAX_Lab 10 and Ocean 2, x
        /// must lie in 0..23 and y in 0..13.
        /// </summary>
        private bool Inside(int x,int y)
        { bool b=false;
			if((x>=0) && (x<MAX_Lab*2+Ocean*2) && (y>=0) && (y<MAX_Lab+Ocean*2))b=true;
			return(b);
        }

		/// <summary>
		/// Returns true when some context cursor was chosen; false when the tile is off the board
		/// or not visible to the current player. Each branch compares CursorNr first and assigns
		/// this.Cursor only when the number changes, so repeated calls over the same tile leave the
		/// cursor object alone.
		/// </summary>
		private bool DoCursor(int x,int y,bool bWorker,bool bPeaceful,bool bMarine,bool bHealer,bool Convert)
		{ bool b=false;
			try
			{
				PlayerTyp p=(PlayerTyp)Player[plnr];
				int k=0;
				// k is the current player's visibility bit: players 0 to 3 map to 1, 2, 4 and 8.
				// Any other plnr leaves k at 0, and then the mask test below passes for every
				// non-negative Visible.
				switch(plnr)
				{ case 0:k=1;break;
				  case 1:k=2;break;
				  case 2:k=4;break;
				  case 3:k=8;break;
				}


				if((x>=0) && (x<MAX_Lab*2+Ocean*2) && (y>=0) && (y<MAX_Lab+Ocean*2))
				{
					if(((int)gameBoard[x,y].Visible>=0) && (((int)gameBoard[x,y].Visible & k)==k))
					{
						// Peon tiles encode owner and slot as 100000 + player*10000 + index;
						// 120005 decodes to player 2, peon 5. Only values below 150000 are taken
						// as peons.
						if((gameBoard[x,y].Foreground>=(TileIndex)100000) && (gameBoard[x,y].Foreground<(TileIndex)150000) && (PeonSelected>-1)) // Enemy Peon
						{ int kv=(int)gameBoard[x,y].Foreground;
						  int plEnemy=(kv-100000)/10000;
						  int KEnemy=(kv-100000)%10000;
						  PlayerTyp pEnemy=(PlayerTyp)Player[plEnemy];
						  Peon e=(Peon)pEnemy.P[KEnemy];
						  PeonTyp et=(PeonTyp)PT[e.Typ];
						  if(plEnemy!=plnr)
						  { b=true;
						    // Foreign peon under the cursor: pray when converting, otherwise the
						    // fight cursor for the player's rank, numbered 26+Rank.
						    if(Convert)
							{ if(CursorNr!=11)
							  { this.Cursor=CursorPray;
								CursorNr=11;
							  }
							}
							else
							{ if(CursorNr!=(26+p.Rank))
								{ this.Cursor=CursorFight[p.Rank];
								  CursorNr=26+p.Rank;
								}
							}
						  }
						  else // my own peon
						  { if(bHealer && (e.Live<e.MaxLive+e.Veteran))
							{ b=true;
							  if(CursorNr!=11)
							  { this.Cursor=CursorPray;
							    CursorNr=11;
							  }
							}
						  }
						}
						// The same peon encoding is read from the Middle layer. These results can
						// overwrite anything set by the Foreground check above.
						if((gameBoard[x,y].Middle>=(TileIndex)100000) && (gameBoard[x,y].Middle<(TileIndex)150000))
						{
							if(PeonSelected>-1)
							{ int kv=(int)gameBoard[x,y].Middle;
							  int pl=(kv-100000)/10000;
							  int K=(kv-100000)%10000;
							  PlayerTyp p2=(PlayerTyp)Player[pl];
							  Peon pe=(Peon)p2.P[K];
							  PeonTyp pet=(PeonTyp)PT[pe.Typ];

							  if(pl==plnr)
							  { if(pet.MaxOnBoard>0)
								{ b=true;
									if(CursorNr!=15)
									{ this.Cursor=CursorDungeon;
									  CursorNr=15;
									}
								}
								else
								{ if(bHealer && (pe.Live<pe.MaxLive+pe.Veteran))
									{ b=true;
									  if(CursorNr!=11)
									  { this.Cursor=CursorPray;
										CursorNr=11;
									  }
									}
								}
							  }
							  else // other Player
							  { b=true;
							    if(Convert)
								{ if(CursorNr!=11)
								  { this.Cursor=CursorPray;
									CursorNr=11;
								  }
								}
								else
								{ if(CursorNr!=(26+p.Rank))
									{ this.Cursor=CursorFight[p.Rank];
									  CursorNr=26+p.Rank;
									}
								}
							  }
							}
							// Reached when no unit is selected, or for an own unit that matched no
							// case. b can already be true from the Foreground check, and then the
							// hand is skipped. The hand shows as pressed while the left button is
							// held.
							if(b==false)
							{ b=true;
							  if(bLMouseDown)
							  { if(CursorNr!=20)
								{ this.Cursor=CursorHandDown;
								  CursorNr=20;
								}
							  }
							  else
							  { if(CursorNr!=8)
								{ this.Cursor=CursorHand;
								  CursorNr=8;
								}
							  }
							}
						}
						else if((gameBoard[x,y].Middle>=(TileIndex)2332) && (gameBoard[x,y].Middle<=(TileIndex)2334) || (gameBoard[x,y].Middle==(TileIndex)542))
						{ if(PeonSelected>-1)
						  { b=true;
							  if(CursorNr!=34)
							  { this.Cursor=CursorDungeon2;
								CursorNr=34;
							  }
							}
							else
							{ b=true;
							  if(CursorNr!=16)
							  { this.Cursor=CursorDungeonNoSelect;
								CursorNr=16;
							  }
							}
						}
						else if((gameBoard[x,y].Middle>=(TileIndex)2250) && (gameBoard[x,y].Middle<(TileIndex)2700) || (gameBoard[x,y].Middle>=(TileIndex)8100) && (gameBoard[x,y].Middle<(TileIndex)8550))
						{ b=true;
						  // v marks an own living structure on this tile, vn a damaged one and
						  // bres a resource building. Once vn is set, the remaining entries are
						  // not inspected.
						  bool v=false,vn=false,bres=false;

						  for(int i=0;i<p.T.Count;i++)
						  { if(!vn)
						    { TC t=(TC)p.T[i];
							  if(t.Live>0 && (x==t.X) && (y==t.Y))
							  { TCTyp ct=(TCTyp)TCT[t.Typ];
							    if(t.Live<ct.MaxStructure)
							    { vn=true;
							    }
							    if(ct.bResourceBuilding)
							    { bres=true;
							    }
							    v=true;
							  }
						    }
						  }
						  // Order of choice: a non-marine worker gets the hammer to repair a
						  // damaged own structure; a worker gets the basket at a resource
						  // building; any own structure gets the hand; tiles 2656 and 2686 get the
						  // second dungeon cursor. Anything else, meaning a structure that is not
						  // the player's, gets the fight cursor.
						  if(vn && bWorker!=false && !bMarine)
						  { if(CursorNr!=23)
							{ this.Cursor=CursorHammer;
							  CursorNr=23;
							}
						  }
						  else 
						  { if(bWorker && bres!=false)
							{ if(CursorNr!=101)
							  { this.Cursor=CursorBasket;
								CursorNr=101;
							  }
							}
							else if(v==true)
							{ if(bLMouseDown)
							  { if(CursorNr!=20)
								{ this.Cursor=CursorHandDown;
								  CursorNr=20;
								}
							  }
							  else 
							  { if(CursorNr!=8)
								{ this.Cursor=CursorHand;
								  CursorNr=8;
								}
							  }
							}
							else if((gameBoard[x,y].Middle==(TileIndex)2656) || (gameBoard[x,y].Middle==(TileIndex)2686))
							{ if(CursorNr!=34)
							  { this.Cursor=CursorDungeon2;
								CursorNr=34;
							  }
							}
							else
							{ if(CursorNr!=(26+p.Rank))
							  { this.Cursor=CursorFight[p.Rank];
								CursorNr=26+p.Rank;
							  }
							}
						  }
						}
						else if((gameBoard[x,y].Middle>=(TileIndex)90000) && (gameBoard[x,y].Middle<(TileIndex)99999))
						{ b=true;
						  if(CursorNr!=25)
						  { this.Cursor=CursorMystery;
							CursorNr=25;
						  }
						}
						else if(bWorker && !bMarine)
						{
							if(((gameBoard[x,y].Middle>=(TileIndex)2986) && (gameBoard[x,y].Middle<(TileIndex)3001)) || (gameBoard[x,y].Middle>=(TileIndex)2879) && (gameBoard[x,y].Middle<=(TileIndex)2895) || (gameBoard[x,y].Middle>=(TileIndex)3024) && (gameBoard[x,y].Middle<=(TileIndex)3030) || (gameBoard[x,y].Middle>=(TileIndex)18091) && (gameBoard[x,y].Middle<(TileIndex)18151) || (gameBoard[x,y].Middle>=(TileIndex)8942) && (gameBoard[x,y].Middle<(TileIndex)8950))
							{ b=true;
							  if(CursorNr!=1)
							  { this.Cursor=CursorWood;
								CursorNr=1;
							  }
							}
							else if((gameBoard[x,y].Middle>=(TileIndex)50000) && (gameBoard[x,y].Middle<(TileIndex)60000) || (gameBoard[x,y].Ground>=(TileIndex)50000) && (gameBoard[x,y].Ground<(TileIndex)60000))
							{ b=true;
								// The resource index comes from Middle, and Ground replaces it
								// when Ground is in the 50000 range. With Middle 2000 and Ground
								// 50012, r becomes 12. A Middle below 50000 gives a negative r,
								// which the range check rejects.
								int r=(int)gameBoard[x,y].Middle-50000;
								if((gameBoard[x,y].Ground>=(TileIndex)50000) && (gameBoard[x,y].Ground<(TileIndex)60000))
								{ r=(int)gameBoard[x,y].Ground-50000;
								}
								// An out-of-range index is reported and leaves the cursor
								// unchanged, though b stays true.
								if(r>=0 && r<RES.Count)
							    { Resource res=(Resource)RES[r];
									// Depleted resources (Value 0 or less) keep the current
									// cursor.
									if(res.Value>0)
									{ switch(res.Typ)
									  {case 0:
										case 4:
									    if(CursorNr!=1)
									    { this.Cursor=CursorWood;
										  CursorNr=1;
									    }
									    break;
									    case 1:
									    if(CursorNr!=2)
									    { this.Cursor=CursorStone;
										  CursorNr=2;
									    }
									    break;
									    case 2:
									    if(CursorNr!=3)
									    { this.Cursor=CursorGold;
										  CursorNr=3;
									    }
									    break;
									    case 3:
									    if(CursorNr!=4)
									    { this.Cursor=CursorIron;
										  CursorNr=4;
									    }
									    break;
										case 5:
									    if(CursorNr!=5)
									    { this.Cursor=CursorBerry;
										  CursorNr=5;
									    }
									    break;
										case 6:
									    if(CursorNr!=6)
									    { this.Cursor=CursorMushroom;
										  CursorNr=6;
									    }
									    break;
										case 7:
									    if(CursorNr!=13)
									    { this.Cursor=CursorMeat;
										  CursorNr=13;
									    }
									    break;
										case 8:
									    if(CursorNr!=12)
									    { this.Cursor=CursorFish;
										  CursorNr=12;
									    }
									    break;
										case 10:
										case 12:
										case 14:
									    if(CursorNr!=22)
									    { this.Cursor=CursorGrain;
										  CursorNr=22;
									    }
									    break;
										case 13:
									    if(CursorNr!=23)
									    { this.Cursor=CursorHammer;
										  CursorNr=23;
									    }
									    break;
										case 16:
									    if(CursorNr!=99)
									    { this.Cursor=CursorVino;
										  CursorNr=99;
									    }
									    break;
										default:
											// A negative resource type selects the build cursor.
											// Any other unlisted type keeps the current cursor.
											if(res.Typ<0)
											{ if(CursorNr!=17)
											  { this.Cursor=CursorBuild;
												CursorNr=17;
											  }
											}
											break;
									  }
									}
								}
								else
								{ Report("Wrong Resource Index");
								}
							}
							else if(gameBoard[x,y].Middle==(TileIndex)3006)
							{ b=true;
							  if(CursorNr!=2)
							  { this.Cursor=CursorStone;
								CursorNr=2;
							  }
							}
							else if(gameBoard[x,y].Middle==(TileIndex)3007)
							{ b=true;
							  if(CursorNr!=3)
							  { this.Cursor=CursorGold;
								CursorNr=3;
							  }
							}
							else if(gameBoard[x,y].Middle==(TileIndex)3008)
							{ b=true;
							  if(CursorNr!=4)
							  { this.Cursor=CursorIron;
								CursorNr=4;
							  }
							}
							else if(gameBoard[x,y].Middle==(TileIndex)2851)
							{ b=true;
							  if(CursorNr!=5)
							  { this.Cursor=CursorBerry;
								CursorNr=5;
							  }
							}
							else if(gameBoard[x,y].Middle==(TileIndex)1471)
							{ b=true;
							  if(CursorNr!=12)
							  { this.Cursor=CursorFish;
								CursorNr=12;
							  }
							}
							else if(gameBoard[x,y].Middle==(TileIndex)3031)
							{ b=true;
							  if(CursorNr!=11)
							  { this.Cursor=CursorPray;
								CursorNr=11;
							  }
							}
							else if(p.Rank>=7 && gameBoard[x,y].Ground==(TileIndex)3136)
							{ b=true;
							  if(CursorNr!=31)
							  { this.Cursor=CursorOil;
								CursorNr=31;
							  }
							}
							else
							{
								// The mine test does not end the chain. The mushroom and grain
								// ranges below are still checked afterwards.
								if(p.Rank>=6)
								{ if(gameBoard[x,y].Middle==(TileIndex)3002 || gameBoard[x,y].Middle==(TileIndex)3003 || gameBoard[x,y].Middle==(TileIndex)3005)
									{ b=true;
									  if(CursorNr!=100)
									  { this.Cursor=CursorMine;
										CursorNr=100;
									  }
									}
								}
								if((gameBoard[x,y].Middle>=(TileIndex)2821) && (gameBoard[x,y].Middle<(TileIndex)2841))
								{ b=true;
								  if(CursorNr!=6)
								  { this.Cursor=CursorMushroom;
									CursorNr=6;
								  }
								}
								else if((gameBoard[x,y].Middle>=(TileIndex)2841) && (gameBoard[x,y].Middle<(TileIndex)2850))
								{ b=true;
								  if(CursorNr!=22)
								  { this.Cursor=CursorGrain;
									CursorNr=22;
								  }
								}
							}
						}
						else if(bWorker)
						{ if(bMarine)
						  {	if(gameBoard[x,y].Middle==(TileIndex)1471)
							{ b=true;
							  if(CursorNr!=12)
							  { this.Cursor=CursorFish;
								CursorNr=12;
							  }
							}
							else if((gameBoard[x,y].Middle>=(TileIndex)50000) && (gameBoard[x,y].Middle<(TileIndex)60000) || (gameBoard[x,y].Ground>=(TileIndex)50000) && (gameBoard[x,y].Ground<(TileIndex)60000))
							{ int r=(int)gameBoard[x,y].Middle-50000;
							  if((gameBoard[x,y].Ground>=(TileIndex)50000) && (gameBoard[x,y].Ground<(TileIndex)60000))
							  { r=(int)gameBoard[x,y].Ground-50000;
							  }
							  if(r>=0 && r<RES.Count)
							  { Resource res=(Resource)RES[r];
							    if(res.Value>0)
								{ switch(res.Typ)
								  {
									case 8:
									if(CursorNr!=12)
									{ this.Cursor=CursorFish;
									  CursorNr=12;
									}
									b=true;
									break;
								  }
								}
							  }
							}
						  }
						}
						// A selected unit that is neither worker nor peaceful gets the fight
						// cursor on a resource of negative type. This index is used without a
						// range check, so a bad value ends in the catch handler with b as it
						// stood.
						if((bWorker==false) && (bPeaceful==false))
						{ if((gameBoard[x,y].Middle>=(TileIndex)50000) && (gameBoard[x,y].Middle<(TileIndex)60000))
						  { Resource re=(Resource)RES[(int)gameBoard[x,y].Middle-50000];
							if(re.Typ<0)
							{ b=true;
							  if(CursorNr!=(26+p.Rank))
							  { this.Cursor=CursorFight[p.Rank];
								 CursorNr=26+p.Rank;
							  }
							}
						  }
						}
						bool boo=false;
						// Only the first living monster on the tile is used, and it overrides
						// every earlier choice. A worker facing a non-aggressive monster gets the
						// meat cursor, a peaceful unit gets the refusal cursor, and all others get
						// the fight cursor.
						for(int i=0;i<Monster.Count;i++)
						{ if(boo==false)
						  { MonsterTyp mt=(MonsterTyp)Monster[i];
							TMonsterTyp tmt=(TMonsterTyp)MT[mt.Typ];
							if((mt.x==x) && (mt.y==y) && (mt.Live>0))
							{ boo=true;
							  b=true;
							  if(bWorker && (tmt.bAgressive==false))
							  { if(CursorNr!=13)
								{ this.Cursor=CursorMeat;
								  CursorNr=13;
								}
							  }
							  else if(bPeaceful)
							  { if(CursorNr!=7)
								{ this.Cursor=CursorNo;
								  CursorNr=7;
								}
							  }
							  else
							  { if(CursorNr!=(26+p.Rank))
								{ this.Cursor=CursorFight[p.Rank];
								  CursorNr=26+p.Rank;
								}
							  }
							}
						  }
						}
					}
				}
				else b=false;
			}
			catch(Exception e2){ if(DETAIL>2) Report("DoCursor Ex:"+e2.Message); }
			// After an exception the result is whatever b held when it was thrown; the message is
			// reported only when DETAIL exceeds 2.
			return(b);
		}

	}
}
