/*
 * Drives computer-controlled players by handing out jobs to their units. Each order routine reads
 * Player[nr] and picks a unit from its P list that passes its type (PT) and state checks. It runs
 * one of the Find searches from that unit's position, writes a target into the unit, then stores
 * the unit back into pl.P and pl back into Player[nr]. Most Find searches walk rings of gameBoard
 * cells outward from a start point and stop at the first cell that matches and still has room,
 * judged by GetNumWorkerOnRes or GetNumBoatsOnFish. The found position comes back through the ref
 * coordinates, which stay unchanged when nothing is found.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Tribes;
using Microsoft.Win32;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		// Simple Kl fuer den Computer.
		public void DungeonDiscover(int nr) { // suche unerkundete Dungeons
			// Sends at most one idle land non-worker unit whose X lies beyond MAX_Lab+Ocean*2
			// toward a distant point in a random one of 8 directions. cnt is incremented before
			// the test, so a list of n units gets at most 2n-1 random draws and an empty list gets
			// none, so RandNext is not called with 0 here. The same unit can be drawn more than
			// once, and the loop ends at the first accepted one.
			int cnt=0;bool bFrei=false;
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			while(!bFrei && (cnt=cnt+1)<pl.P.Count*2)
			{
				int pn=RandNext(pl.P.Count); // suche irgend ein Peon
				Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[pn];
				Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
				// StandStill and an empty WP keep out units that are already under way.
				if(pe.Live>0 && !pet.bMarine && pe.Status==1 && pe.X>MAX_Lab+(Ocean*2) && !pet.bWorker && StandStill(nr,pn) && pe.WP.Count==0) // fast alle Peons duerfen nach Dungeon suchen
				{
					int w=RandNext(8);
					// Worked example: a draw of 2 gives d=1+2*MapSize, so the target is
					// (X+dirx[w]*d, Y+diry[w]*d).
					int d=1+RandNext(8)*MapSize;
					// The order is only given if FreePeon accepts the target for this unit's air
					// and marine flags; otherwise another random unit is drawn.
					if(FreePeon(pe.X+dirx[w]*d,pe.Y+diry[w]*d,pet.bAir,pet.bMarine))
					{
						pe.Status=1;
						pe.Dir=w;pe.DX=pe.X+dirx[w]*d;pe.DY=pe.Y+diry[w]*d;
						// X32/Y32 are zeroed and WP emptied together with the new DX/DY, the same
						// reset DropOut applies.
						pe.X32=0;pe.Y32=0;pe.WP.Clear();
						pl.P[pn]=pe;
						if(DETAIL>2) Report("KI"+nr+"Dungeon Discover"+pe.Name);
						bFrei=true;
					}
				}
			}
			// Player[nr] is written back even when no unit was sent.
			Player[nr]=pl;
		}

		/// <summary>
		/// Same draw loop as DungeonDiscover, but only for unit types with Damage above 0. There is
		/// no X limit, and the reach grows with the player's Rank.
		/// </summary>
		public void Discover(int nr) // suche Neue Welt
		{
			int cnt=0;bool bFrei=false;
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			while(!bFrei && (cnt=cnt+1)<pl.P.Count*2)
			{
				int pn=RandNext(pl.P.Count); // suche irgend ein Peon
				Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[pn];
				Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
				if(pe.Live>0 && !pet.bMarine && pe.Status==1 && !pet.bWorker && pet.Damage>0 && StandStill(nr,pn) && pe.WP.Count==0) // nur Soldaten duerfen nach Welt suchen
				{
					int w=RandNext(8);
					// Worked example: a draw of 0 with Rank 3 gives d=1+0+6=7, and every extra
					// rank adds 2 steps.
					int d=1+RandNext(8)*MapSize+pl.Rank*2;
					if(FreePeon(pe.X+dirx[w]*d,pe.Y+diry[w]*d,pet.bAir,pet.bMarine))
					{
						pe.Status=1;
						pe.Dir=w;pe.DX=pe.X+dirx[w]*d;pe.DY=pe.Y+diry[w]*d;
						pe.X32=0;pe.Y32=0;pe.WP.Clear();
						pl.P[pn]=pe;
						if(DETAIL>2) Report("KI"+nr+"Discover"+pe.Name);
						bFrei=true;
					}
				}
			}
			Player[nr]=pl;
		}

		/// <summary>
		/// Sea counterpart of Discover: only marine units with Damage above 0 are drawn, and the
		/// distance is short and does not depend on MapSize.
		/// </summary>
		public void SeaDiscover(int nr) // suche Neue Welt
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			bool bFrei=false;int cnt=0;
			while(!bFrei && (cnt=cnt+1)<pl.P.Count*2)
			{
				int pn=RandNext(pl.P.Count); // suche irgend ein Boot
				Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[pn];
				Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
				if(pe.Live>0 && pet.bMarine && pe.Status==1 && !pet.bWorker && pet.Damage>0 && StandStill(nr,pn) && pe.WP.Count==0) // nur Soldaten duerfen nach Welt suchen
				{
					int w=RandNext(8);
					// If RandNext(32) yields 0..31, d runs from 2 to 33.
					int d=2+RandNext(32);
					if(FreePeon(pe.X+dirx[w]*d,pe.Y+diry[w]*d,pet.bAir,pet.bMarine))
					{
						pe.Status=1;
						pe.Dir=w;pe.DX=pe.X+dirx[w]*d;pe.DY=pe.Y+diry[w]*d;
						pe.X32=0;pe.Y32=0;
						pe.WP.Clear();
						pl.P[pn]=pe;
						if(DETAIL>2) Report("KI"+nr+"SeaDiscover"+pe.Name);
						bFrei=true;
					}
				}
			}
			Player[nr]=pl;
		}

		/// <summary>
		/// Makes one randomly chosen living land worker that is busy (Status not 1) quit. It
		/// becomes Typ 0 with Status 1, and its target is set to where it stands. Only one draw is
		/// made, so if that unit does not qualify nothing changes.
		/// </summary>
		public void DropOut(int nr) // Arbeiter schmeissen mal wieder hin
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			int pn=RandNext(pl.P.Count); // suche irgend ein Arbeiter
			Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[pn];
			Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
			if(pe.Live>0 && !pet.bMarine && pe.Status!=1 && pet.bWorker)
			{
				pe.Status=1;pe.Typ=0; // sitzt nun nur dumm rum
				pe.DX=pe.X;pe.DY=pe.Y;pe.X32=0;pe.Y32=0;pe.WP.Clear();
				pl.P[pn]=pe;// Worker nun wieder wohnend
				// Unlike the other reports here, this one is not gated by DETAIL.
				Report("KI"+nr+"Drop"+pe.Name);
			}
			Player[nr]=pl;
		}

		/// <summary>
		/// Returns whether player nr owns a living building of type typ1 or typ2. If so, zx,zy are
		/// replaced by the nearest such building by Manhattan distance from the passed-in position.
		/// Passing the same type twice searches for a single type.
		/// </summary>
		public bool FindBuilding(int nr,int typ1,int typ2, ref int zx,ref int zy) // such nach passendem Gebaeude
		{
			bool bOk=false;
			// dis starts at 1000, so only buildings closer than that count. On equal distances the
			// first in pl.T is kept because the test is strict. Example: from (10,10) a building
			// at (13,14) has distance 3+4=7.
			int wx=zx,wy=zy;int dis=1000;
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			for(int i=0;i<pl.T.Count;i++)
			{
				Tribes.ClientGUI1.TC h=(Tribes.ClientGUI1.TC)pl.T[i];
				if(h.Live>0)
				{
					if(h.Typ==typ1||h.Typ==typ2)
						if((Math.Abs(h.X-wx)+Math.Abs(h.Y-wy))<dis)
						{
							dis=(Math.Abs(h.X-wx)+Math.Abs(h.Y-wy));
							zx=h.X;zy=h.Y;bOk=true;
						}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Gives at most one idle worker (free, at its destination, no waypoints) a timber job per
		/// call. The job sets Status 2 and Typ 1, sends the worker to the found forest cell and
		/// stores that cell in ResX/ResY.
		/// </summary>
		public void LumberKI(int nr) // Holzfaeller / Frueter
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			bool bJob=false;
			for(int i=0;i<pl.P.Count;i++)
			{
				if(!bJob)
				{
					Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[i];
					Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
					if(pe.Live>0 && !pet.bMarine && pe.Status==1 &&
						pet.bWorker && pe.X==pe.DX && pe.Y==pe.DY && pe.WP.Count==0) // Nur Holzfaeller
					{
						int zx=pe.X,zy=pe.Y;
						// The return value is not used: with no type-6 building, zx,zy stay at the
						// worker's own cell, so the forest search starts there instead of at the
						// nearest such building.
						FindBuilding(nr,6,6,ref zx,ref zy);
						// When no forest is found, bJob stays false and the next idle worker is
						// tried, each one repeating the search from its own start.
						if(FindWood(nr, ref zx,ref zy)) // suche Wald
						{
							pe.Status=2;pe.Typ=1;
							bJob=true;
							pe.DX=pe.ResX=zx;
							pe.DY=pe.ResY=zy;
							pl.P[i]=pe;
							Player[nr]=pl;
							if(DETAIL>2) Report("KI Timber");
						}
						else
							if(DETAIL>2) Report("No Wood found !");
					}
				}
			}
		}

		/// <summary>
		/// Searches outward from zx,zy over main-land cells, for z up to MAX_Lab/2-1, for the first
		/// forest cell with fewer than 3 of player nr's workers on it.
		/// </summary>
		public bool FindWood(int nr,ref int zx,ref int zy) // such naechsten Baum / Wald
		{
			bool bOk=false;bool bFound=false;
			int wx=zx,wy=zy;Resource res;
			// Ring walk shared by the Find methods: start at the point z steps along direction 7,
			// then take zc=2z steps in each of the directions 2, 4, 6 and 0. Each z visits 8z
			// cells, e.g. 8 for z=1 and 16 for z=2, and bFound stops all three loops after the
			// first hit.
			for(int z=1;!bFound && z<MAX_Lab/2;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					// zr=1..4 gives (zr*2)%8 = 2, 4, 6 and 0, since * and % bind equally and
					// evaluate left to right.
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							int tile=(int)gameBoard[x,y].Middle;
							// These Middle ranges are the tiles the inline comment calls ordinary
							// forest.
							if((tile>=2986 && tile<3001)
								||(tile>=2879 && tile<=2895)
								||(tile>=3024 && tile<=3030)
								||(tile>=18091 && tile<18151)
								||(tile>=8942 && tile<8950) ) // wo normaler Wald
							{
								if(3>GetNumWorkerOnRes(nr,x,y))
								{
									bOk=true;zx=x;zy=y;bFound=true;
								}
							}
							else if((int)gameBoard[x,y].Middle>=(int)TileIndex.MonsterMiddle && (int)gameBoard[x,y].Middle<(int)TileIndex.PlayerMiddle) // Res mitte
							{
								// Middle values from MonsterMiddle up to below PlayerMiddle index
								// the RES table by their offset. Such a cell counts as wood while
								// the resource still has Value and its Typ is 0 or 4.
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle;res=(Resource)RES[nmr];
								if(res.Value>0)
								{
									int rs=res.Typ;
									if((rs==0 || rs==4) && 3>GetNumWorkerOnRes(nr,x,y))
									{bOk=true;zx=x;zy=y;bFound=true;}
								}
							}
						}
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Gives at most one idle worker a job of Typ 6 with Status 7, aimed at the nearest cell
		/// FindYard accepts.
		/// </summary>
		public void YardKI(int nr) // Wagenarbeiter
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			bool bJob=false;
			for(int i=0;i<pl.P.Count;i++)
			{
				if(!bJob)
				{
					Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[i];
					Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
					if(pe.Live>0 && !pet.bMarine && pe.Status==1 && // Frei
						pet.bWorker && pe.X==pe.DX && pe.Y==pe.DY && pe.WP.Count==0) // Nur Arbeiter
					{
						int zx=pe.X,zy=pe.Y;
						if(FindYard(ref zx,ref zy)) // suche Material
						{
							pe.Status=7;pe.Typ=6;
							bJob=true;pe.X32=0;pe.Y32=0;
							// When CloseBy returns a direction (0 or more), only Dir and ResX/ResY
							// are set and DX/DY stay at the worker's own cell. A negative result
							// instead makes the found cell the walk target DX/DY.
							int cld=CloseBy(pe.X,pe.Y,zx,zy);
							if(cld>=0)
							{
								pe.Dir=cld;pe.ResX=zx;pe.ResY=zy;
								if(DETAIL>1) Report("KI"+nr+"CLoseyard"+pe.Name);
							}
							else
							{
								pe.DX=pe.ResX=zx;
								pe.DY=pe.ResY=zy;
								if(DETAIL>2) Report("KI"+nr+"yard"+pe.Name);
							}
							pl.P[i]=pe;
							Player[nr]=pl;
						}
					}
				}
			}
		}

		/// <summary>
		/// Like the other ring searches, but limited to z below 25 and without a player or
		/// worker-count check. It accepts a resource cell whose Typ is negative, that still has
		/// Value, and whose -Typ-1 is neither 21 nor 46.
		/// </summary>
		public bool FindYard(ref int zx,ref int zy) // such naechste Wagenspur
		{
			bool bOk=false;bool bFound=false;
			int wx=zx,wy=zy;Resource res;
			for(int z=1;!bFound && z<25;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							if((int)gameBoard[x,y].Middle>=(int)TileIndex.MonsterMiddle && (int)gameBoard[x,y].Middle<(int)TileIndex.PlayerMiddle) // Res mitte
							{
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle;res=(Resource)RES[nmr];
								// Example: Typ -1 gives -(-1)-1=0 and is accepted; Typ -22 gives
								// 21 and is skipped.
								if(res.Value>0 && res.Typ<0 && -res.Typ-1!=21 && -res.Typ-1!=46)
								{bOk=true;zx=x;zy=y;bFound=true;}
							} 
						}
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Sends at most one idle land unit toward the nearest loot cell, leaving out workers,
		/// healers, priests and Typ 13, 36, 44 and 45. Only DX/DY and ResX/ResY change; Status and
		/// Typ are kept.
		/// </summary>
		public void LootKI(int nr) // Looter
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			bool bJob=false;
			for(int i=0;i<pl.P.Count;i++)
			{
				if(!bJob)
				{
					Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[i];
					Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
					if(pe.Live>0 && !pet.bMarine && pe.Status==1 && // Frei
						!pet.bWorker && !pet.bHealer && !pet.bPriest && pe.Typ!=13 &&
						pe.Typ!=36 && pe.Typ!=44 && pe.Typ!=45 && 
						pe.X==pe.DX && pe.Y==pe.DY && pe.WP.Count==0) // Nur degenerierte
					{
						int zx=pe.X,zy=pe.Y;
						if(FindLoot(ref zx,ref zy)) // suche Material
						{
							bJob=true;
							pe.DX=pe.ResX=zx;
							pe.DY=pe.ResY=zy;
							pl.P[i]=pe;
							Player[nr]=pl;
							if(DETAIL>2) Report("KI Loot");
						}
					}
				}
			}
		}

		/// <summary>
		/// Ring search up to z=12 for loot cells, whose Middle values sit 40000 above the resource
		/// band. The offset minus 40000 indexes Loot, and entries with Modus 2 are passed over.
		/// </summary>
		public bool FindLoot(ref int zx,ref int zy) // such naechste Ruine / Monster
		{
			bool bOk=false;bool bFound=false;
			int wx=zx,wy=zy;LootItem mon;
			for(int z=1;!bFound && z<13;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							if((int)gameBoard[x,y].Middle>=(int)TileIndex.MonsterMiddle+40000 && (int)gameBoard[x,y].Middle<(int)TileIndex.PlayerMiddle+40000) // Monster mitte
							{
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle-40000;mon=(LootItem)Loot[nmr];
								if(mon.Modus!=2) // nicht nen goal
								{bOk=true;zx=x;zy=y;bFound=true;}
							}
						}
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Same pattern as LumberKI: the stone search starts from the nearest building of type 0 or
		/// 3 if there is one, else from the worker. Success sets Status 7 and Typ 2.
		/// </summary>
		public void StoneKI(int nr) // Steinhauer
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			bool bJob=false;
			for(int i=0;i<pl.P.Count;i++)
			{
				if(!bJob)
				{
					Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[i];
					Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
					if(pe.Live>0 && !pet.bMarine && pe.Status==1 && // Frei
						pet.bWorker && pe.X==pe.DX && pe.Y==pe.DY && pe.WP.Count==0)
					{
						int zx=pe.X,zy=pe.Y;
						FindBuilding(nr,0,3,ref zx,ref zy);
						if(FindStone(nr, ref zx,ref zy)) // such Felsen
						{
							pe.Status=7;pe.Typ=2;
							bJob=true;
							pe.DX=pe.ResX=zx;
							pe.DY=pe.ResY=zy;
							pl.P[i]=pe;
							Player[nr]=pl;
							if(DETAIL>2) Report("KI Stone");
						}
						else
							if(DETAIL>2) Report("No Stone found !");
					}
				}
			}
		}

		/// <summary>
		/// Accepts a Stonemid tile with fewer than 5 of player nr's workers, or a RES entry of Typ
		/// 1 with Value left and fewer than 6 workers.
		/// </summary>
		public bool FindStone(int nr,ref int zx,ref int zy) // such naechsten Steinbruch
		{
			bool bOk=false;bool bFound=false;
			int wx=zx,wy=zy;Resource res;
			for(int z=1;!bFound && z<MAX_Lab/2;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							if(gameBoard[x,y].Middle==TileIndex.Stonemid && 5>GetNumWorkerOnRes(nr,x,y))
							{
								bOk=true;zx=x;zy=y;bFound=true;
							}
							else if((int)gameBoard[x,y].Middle>=(int)TileIndex.MonsterMiddle && (int)gameBoard[x,y].Middle<(int)TileIndex.PlayerMiddle) // Res mitte
							{
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle;res=(Resource)RES[nmr];
								if(res.Value>0 && res.Typ==1 && 6>GetNumWorkerOnRes(nr,x,y))
								{bOk=true;zx=x;zy=y;bFound=true;}
							}
						}
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Same flow as StoneKI but for gold; it assigns the same Status 7 and Typ 2.
		/// </summary>
		public void GoldKI(int nr) // Schmelzer
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			bool bJob=false;
			for(int i=0;i<pl.P.Count;i++)
			{
				if(!bJob)
				{
					Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[i];
					Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
					if(pe.Live>0 && !pet.bMarine && pe.Status==1 && // Frei
						pet.bWorker && pe.X==pe.DX && pe.Y==pe.DY && pe.WP.Count==0)
					{
						int zx=pe.X,zy=pe.Y;
						FindBuilding(nr,0,3,ref zx,ref zy);
						if(FindGold(nr, ref zx,ref zy)) // suche Erz
						{
							pe.Status=7;pe.Typ=2;
							bJob=true;
							pe.DX=pe.ResX=zx;
							pe.DY=pe.ResY=zy;
							pl.P[i]=pe;
							Player[nr]=pl;
							if(DETAIL>2) Report("KI Gold");
						}
						else
							if(DETAIL>2) Report("No Gold found !");
					}
				}
			}
		}

		/// <summary>
		/// Accepts a Goldmid tile with fewer than 5 workers, or a RES entry of Typ 2 with Value
		/// left and fewer than 6.
		/// </summary>
		public bool FindGold(int nr,ref int zx,ref int zy) // such naechste Goldmine
		{
			bool bOk=false;bool bFound=false;
			int wx=zx,wy=zy;Resource res;
			for(int z=1;!bFound && z<MAX_Lab/2;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							if(gameBoard[x,y].Middle==TileIndex.Goldmid && 5>GetNumWorkerOnRes(nr,x,y))
							{
								bOk=true;zx=x;zy=y;bFound=true;
							}
							else if((int)gameBoard[x,y].Middle>=(int)TileIndex.MonsterMiddle && (int)gameBoard[x,y].Middle<(int)TileIndex.PlayerMiddle) // Res mitte
							{
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle;res=(Resource)RES[nmr];
								if(res.Value>0 && res.Typ==2 && 6>GetNumWorkerOnRes(nr,x,y))
								{bOk=true;zx=x;zy=y;bFound=true;}
							}
						}
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Same flow as StoneKI but for iron, again with Status 7 and Typ 2.
		/// </summary>
		public void IronKI(int nr) // Schmelzer
		{
			Tribes.ClientGUI1.PlayerTyp pl=(Tribes.ClientGUI1.PlayerTyp)Player[nr];
			bool bJob=false;
			for(int i=0;i<pl.P.Count;i++)
			{
				if(!bJob)
				{
					Tribes.ClientGUI1.Peon pe=(Tribes.ClientGUI1.Peon)pl.P[i];
					Tribes.ClientGUI1.PeonTyp pet=(Tribes.ClientGUI1.PeonTyp)PT[pe.Typ];
					if(pe.Live>0 && !pet.bMarine && pe.Status==1 && // Frei
						pet.bWorker && pe.X==pe.DX && pe.Y==pe.DY && pe.WP.Count==0)
					{
						int zx=pe.X,zy=pe.Y;
						FindBuilding(nr,0,3,ref zx,ref zy);
						if(FindIron(nr, ref zx,ref zy)) // suche Erz
						{
							pe.Status=7;pe.Typ=2;
							bJob=true;
							pe.DX=pe.ResX=zx;
							pe.DY=pe.ResY=zy;
							pl.P[i]=pe;
							Player[nr]=pl;
							if(DETAIL>2) Report("KI Iron");
						}
						else
							if(DETAIL>2) Report("No Iron found !");
					}
				}
			}
		}

		/// <summary>
		/// Accepts an IronMid tile or a RES entry of Typ 3; both need fewer than 6 workers, and the
		/// entry also needs Value left.
		/// </summary>
		public bool FindIron(int nr,ref int zx,ref int zy) // such naechste Ecorz
		{
			bool bOk=false;bool bFound=false;
			int wx=zx,wy=zy;Resource res;
			for(int z=1;!bFound && z<MAX_Lab/2;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							if(gameBoard[x,y].Middle==TileIndex.IronMid && 6>GetNumWorkerOnRes(nr,x,y))
							{
								bOk=true;zx=x;zy=y;bFound=true;
							}
							else if((int)gameBoard[x,y].Middle>=(int)TileIndex.MonsterMiddle && (int)gameBoard[x,y].Middle<(int)TileIndex.PlayerMiddle) // Res mitte
							{
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle;res=(Resource)RES[nmr];
								if(res.Value>0 && res.Typ==3 && 6>GetNumWorkerOnRes(nr,x,y))
								{bOk=true;zx=x;zy=y;bFound=true;}
							}
						}
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Returns a job code for the first food cell in rings wd to wd+9 around zx,zy, or -1 with
		/// zx,zy unchanged. The codes are 3 for corn or one of the 20 potatofarm tiles, 5 for a
		/// hunt area and 21 for one of the 9 deadAnimal tiles.
		/// </summary>
		public int FindFood(int nr,ref int zx,ref int zy, int wd) // such alle freien Essbare Felder
		{
			int typ=-1;
			bool bFound=false;
			int wx=zx,wy=zy;
			// Starting at z=wd lets a caller skip the inner rings; e.g. wd=3 searches z=3 through
			// 12.
			for(int z=wd;!bFound && z<wd+10;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							// A farm cell is taken while fewer than 3 of player nr's workers are
							// on it.
							if(gameBoard[x,y].Middle==TileIndex.corn || (gameBoard[x,y].Middle>=TileIndex.potatofarm && (int)gameBoard[x,y].Middle<=(int)TileIndex.potatofarm+19) ) // wo farm
							{
								if(3>GetNumWorkerOnRes(nr,x,y)) 
								{typ=3;zx=x;zy=y;bFound=true;}
							}
							if(gameBoard[x,y].Middle==TileIndex.HuntArea) // wo farm
							{
								bool ok=false;
								// A hunt area needs at least one of its 8 neighbours to pass
								// FreePeon as a land cell, and fewer than 2 workers on it.
								for(int k=0;k<8;k++)
									if(FreePeon(x+dirx[k],y+diry[k],false,false))ok=true;
								if(ok && 2>GetNumWorkerOnRes(nr,x,y)) 
										{typ=5;zx=x;zy=y;bFound=true;}
							}
							// A dead animal is only taken while no worker of player nr is on it.
							if((int)gameBoard[x,y].Middle>=(int)TileIndex.deadAnimal && (int)gameBoard[x,y].Middle<=(int)TileIndex.deadAnimal+8)
								if(1>GetNumWorkerOnRes(nr,x,y))
								{typ=21;zx=x;zy=y;bFound=true;}
						}
					}
				}
			}
			return typ;
		}

		/// <summary>
		/// Water counterpart of the food search: it checks only cells off the main land, for z up
		/// to MAX_Lab/2-1, and counts boats with GetNumBoatsOnFish instead of workers.
		/// </summary>
		public bool FindSeaFood(int nr,ref int zx,ref int zy) // such naechste Sardinenfeld
		{
			bool bOk=false;bool bFound=false;
			int wx=zx,wy=zy;Resource res;
			for(int z=1;!bFound && z<MAX_Lab/2;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && !OnMainLand(x,y))
						{
							int gr=(int)gameBoard[x,y].Middle;
							if(gameBoard[x,y].Middle==TileIndex.HuntArea) // wo farm
							{
								bool ok=false;
								// Here the neighbour test is inverted: the cell qualifies only if
								// none of its 8 neighbours passes FreePeon as a land cell, and it
								// must have fewer than 2 boats.
								for(int k=0;k<8;k++)
									if(FreePeon(x+dirx[k],y+diry[k],false,false))ok=true;
								if(!ok && 2>GetNumBoatsOnFish(nr,x,y)) 
								{bOk=true;zx=x;zy=y;bFound=true;}
							}
							if(gr>=(int)TileIndex.MonsterMiddle && gr<(int)TileIndex.PlayerMiddle) // Res mitte
							{
								int nmr=gr-(int)TileIndex.MonsterMiddle;res=(Resource)RES[nmr];
								if(res.Value>0)
								{
									int rs=res.Typ;
									// Resource Typ 8 allows up to 2 boats (fewer than 3), under
									// the same no-free-neighbour rule.
									if(rs==8)
									{
										bool ok=false;
										for(int k=0;k<8;k++)
											if(FreePeon(x+dirx[k],y+diry[k],false,false))ok=true;
										if(!ok && 3>GetNumBoatsOnFish(nr,x,y))
										{bOk=true;zx=x;zy=y;bFound=true;}
									}
								}
							}
						}
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Reads the Ground layer, not Middle, for RES entries with Value left. It returns 20 for
		/// Typ 10, 21 for Typ 12, or -1 when nothing fits.
		/// </summary>
		public int FindSoilRes(int nr,ref int zx,ref int zy, int wd) // such freie Acker- und Schilffelder
		{
			int typ=-1;
			bool bFound=false;
			int wx=zx,wy=zy;
			for(int z=wd;!bFound && z<wd+10;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							if((int)gameBoard[x,y].Ground>=(int)TileIndex.MonsterMiddle && (int)gameBoard[x,y].Ground<(int)TileIndex.PlayerMiddle) // Res mitte
							{
								int nmr=(int)gameBoard[x,y].Ground-(int)TileIndex.MonsterMiddle;Resource res=(Resource)RES[nmr];
								bool isWorker=false;
								if(res.Value > 0)
									switch (res.Typ) {
										case 10:
											// continue inside the switch skips to the next cell of
											// the ring loop. With soiler 3 and iWindMill 3, every
											// Typ 10 cell is skipped.
											if(soiler>=iWindMill) continue; // es gibt zu viele Soiler im Vergleich zu den Windmuehlen.

											// A cell is taken only if neither it nor any of its 8
											// neighbours has one of player nr's workers, so
											// workers keep a gap between them.
											for(int k=0;k<8;k++) if(GetNumWorkerOnRes(nr,x+dirx[k],y+diry[k])>0) isWorker=true; // Man soll auch um den Soil herum platz lassen
											if(GetNumWorkerOnRes(nr,x,y)>0) isWorker=true;
											if(isWorker) continue;

											typ=20;zx=x;zy=y;bFound=true;break;
										case 12:
											// harvester is capped by iWindMill in the same way;
											// break here only leaves the switch, which also skips
											// the cell.
											if(harvester >= iWindMill) break;
											for(int k=0;k<8;k++) if(GetNumWorkerOnRes(nr,x+dirx[k],y+diry[k])>0) isWorker=true;
											if(GetNumWorkerOnRes(nr,x,y)>0) isWorker=true;
											if(!isWorker){typ=21;zx=x;zy=y;bFound=true;break;}
											break;
									}
							}
						}
					}
				}
			}
			return typ;
		}

		/// <summary>
		/// Returns a job code for the first usable food resource in rings wd to wd+9. The resource
		/// is read from Ground when Ground is in the resource band, and from Middle otherwise.
		/// </summary>
		public int FindFoodRes(int nr,ref int zx,ref int zy, int wd) // such alle freien Essbare Felder
		{
			int typ=-1;
			bool bFound=false;
			int wx=zx,wy=zy;
			for(int z=wd;!bFound && z<wd+10;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
                        {
                            int z0 = (int)gameBoard[x, y].Middle;
                            int z1 = (int)gameBoard[x, y].Ground;
                            if ((z0 >= (int)TileIndex.MonsterMiddle && z0 < (int)TileIndex.PlayerMiddle) || (z1 >= (int)TileIndex.MonsterMiddle && z1 < (int)TileIndex.PlayerMiddle)) // Res mitte
							{
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle;
								// Ground wins when both layers hold a resource, so the Middle
								// resource of such a cell is never looked at.
								if(z1>=(int)TileIndex.MonsterMiddle && z1<(int)TileIndex.PlayerMiddle) nmr=(int)gameBoard[x,y].Ground-(int)TileIndex.MonsterMiddle;
								Resource res=(Resource)RES[nmr];
								if(res.Value>0)
									switch(res.Typ)
									{
										// RES Typ maps to a result code with a worker limit: 5 or
										// 6 give 3 below 4 workers, 7 gives 4 below 3, 8 gives 5
										// below 2 and needs a free land neighbour, and 14 gives 21
										// and 16 gives 60, both below 3. continue moves on to the
										// next cell.
										case 5:
										case 6:if(GetNumWorkerOnRes(nr,x,y)>=4)continue;typ=3;zx=x;zy=y;bFound=true;break;
										case 7:if(GetNumWorkerOnRes(nr,x,y)>=3)continue;typ=4;zx=x;zy=y;bFound=true;break;
										case 8:
											bool ok=false;
											for(int k=0;k<8;k++) 
												if(FreePeon(x+dirx[k],y+diry[k],false,false))ok=true;
											if(!ok || GetNumWorkerOnRes(nr,x,y)>=2) continue;
											else{typ=5;zx=x;zy=y;bFound=true;}
											break;
										case 14:if(GetNumWorkerOnRes(nr,x,y)>=3)continue;typ=21;zx=x;zy=y;bFound=true;break;
										case 16:if(GetNumWorkerOnRes(nr,x,y)>=3)continue;typ=60;zx=x;zy=y;bFound=true;break;
										// Typ 15 is never taken.
										case 15:break;
										// Any other Typ below -1 gives 6 while fewer than 6
										// workers are there. E.g. Typ -2 qualifies, while -1 and
										// unmatched non-negative types do not.
										default:if(res.Typ<-1)if(GetNumWorkerOnRes(nr,x,y)<6)
												   {typ=6;zx=x;zy=y;bFound=true;}break;
									}
							}
						}
					}
				}
			}
			return typ;
		}

		/// <summary>
		/// Returns the Monster index of the first living animal in rings wd to wd+9 that is neither
		/// aggressive nor airborne, and moves zx,zy onto it; otherwise it returns -1. Index 0 is a
		/// valid hit, so callers must compare with -1 rather than test for a positive value.
		/// </summary>
		public int FindHunt(ref int zx, ref int zy, int wd) // such lebende Wild
		{
			int typ=-1;
			bool bFound=false;
			int wx=zx,wy=zy;
			for(int z=wd;!bFound && z<wd+10;z++)
			{
				int x=wx+dirx[7]*z,y=wy+diry[7]*z;
				int zc=z*2;
				for(int zr=1;!bFound && zr<5;zr++)
				{
					int d=zr*2 % 8;
					for(int i=0;!bFound && i<zc;i++)
					{
						x+=dirx[d];y+=diry[d];
						if(Inside(x,y) && OnMainLand(x,y))
						{
							// Monster cells use Middle values 10000 above the resource band;
							// subtracting MonsterMiddle and 10000 gives the Monster index.
							if((int)gameBoard[x,y].Middle>=10000+(int)TileIndex.MonsterMiddle && (int)gameBoard[x,y].Middle<10000+(int)TileIndex.PlayerMiddle) // Monster mitte
							{
								int nmr=(int)gameBoard[x,y].Middle-(int)TileIndex.MonsterMiddle-10000;MonsterTyp mon=(MonsterTyp)Monster[nmr];
								if(mon.Live>0)
								{
									TMonsterTyp mnt=(TMonsterTyp)MT[mon.Typ];
									if(!mnt.bAgressive && !mnt.bAir){typ=nmr;zx=x;zy=y;bFound=true;if(DETAIL>2)Report("KI Hunt");}// Nicht agressiv und am Boden
								}
							}
						}
					}
				}
			}
			return typ;
		}

	}
}
