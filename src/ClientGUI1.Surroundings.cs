/*
 * These methods of the game form look at the board around a cell to drive monster behaviour.
 * AlarmMobs raises the aggro of monsters near a point, and NoMonster, PeonCloseBy and
 * ResourceCloseBy check one cell or its eight neighbours through the dirx/diry offset tables.
 * GetFreeDir picks a step direction. On most rounds it searches growing square rings for a visible
 * peon, then for town centres if hunting terrain was seen, then for a resource next to the cell,
 * and otherwise falls back to random free directions. GetClosestPeon runs the same ring search and
 * also returns the peon it found through ref parameters.
 */
using Tribes;

namespace Tribes
{
	using System;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only monsters strictly within radius-1 on both axes count. For a point (20,20), a
		/// monster at (29,11) is alarmed and one at (30,20) is not. Types 11 and 20 never gain
		/// aggro, and aggro stops at 63.
		/// </summary>
		public void AlarmMobs(int x, int y)
		{
			int radius = 10;
			for (int i=0; i<Monster.Count; i++)
			{
				MonsterTyp m = (MonsterTyp)Monster[i];
				if (m.x>x-radius && m.x<x+radius && m.y>y-radius && m.y<y+radius)
				{
					if (m.Typ!=11 && m.Typ!=20 && m.Aggro<63)
					{
						m.Aggro++;
					}
					Monster[i] = m;
				}
			}
		}
		/// <summary>
		/// Starts from FreeWay's result but forces 4 when the cell is off the board or has any
		/// foreground value of 1 or more. Callers below treat 4 as a blocked way.
		/// </summary>
		public int FreeWayM(int x, int y, int dir, bool bGates, bool bMarine)
		{
			int nReturn = FreeWay(x, y, dir, bGates, bMarine);
			if (x<MAX_Lab*2+Ocean*2 && y<MAX_Lab+Ocean*2 && x>=0 && y>=0)
			{
				int nTerrain = (int)gameBoard[x, y].Foreground-1;
				if (nTerrain>=0)
				{
					nReturn = 4;
				}
			}
			else
			{
				nReturn = 4;
			}
			return nReturn;
		}
		/// <summary>
		/// Only monsters in MOVING mode block the cell, and the loop checks every monster without
		/// stopping early.
		/// </summary>
		public bool NoMonster(int x, int y)
		{
			bool nReturn = true;
			for (int i=0; i<Monster.Count; i++)
			{
				MonsterTyp m = (MonsterTyp)Monster[i];
				if (m.Modus==MonsterStatus.MOVING && m.x==x && m.y==y)
				{
					nReturn = false;
				}
			}
			return nReturn;
		}
		/// <summary>
		/// Scans all eight neighbours for a peon code in the 100000–200000 range in either layer.
		/// The highest matching direction index wins because later matches overwrite earlier ones,
		/// and the result is -1 when nothing matches.
		/// </summary>
		public int PeonCloseBy(int x, int y)
		{
			int nReturn = -1;
			for (int i=0; i<8; i++)
			{
				if (Inside(x+dirx[i], y+diry[i]))
				{
					if ((int)gameBoard[x+dirx[i], y+diry[i]].Middle>=100000 && (int)gameBoard[x+dirx[i], y+diry[i]].Middle<=200000)
					{
						nReturn = i;
					}
					if ((int)gameBoard[x+dirx[i], y+diry[i]].Foreground>=100000 && (int)gameBoard[x+dirx[i], y+diry[i]].Foreground<=200000)
					{
						nReturn = i;
					}
				}
			}
			return nReturn;
		}
		/// <summary>
		/// Works like PeonCloseBy but only checks the Middle layer for values from 50000 to 60000.
		/// </summary>
		public int ResourceCloseBy(int x, int y)
		{
			int nReturn = -1;
			for (int i=0; i<8; i++)
			{
				if (Inside(x+dirx[i], y+diry[i]))
				{
					if ((int)gameBoard[x+dirx[i], y+diry[i]].Middle>=50000 &&
						(int)gameBoard[x+dirx[i], y+diry[i]].Middle<=60000)
					{
						nReturn = i;
					}
				}
			}
			return nReturn;
		}
		public int GetFreeDir(int x, int y)
		{
			return GetFreeDir(x, y, true, false);
		}
		public int GetFreeDir(int x, int y, bool bPl, bool bMarine)
		{
			int nReturn = 0;
			bool nFound = false;
			int counter = 0;
			// The targeted search runs only for bPl calls and on 8 of every 10 rounds (Round%10
			// from 0 to 7). Other calls go straight to the random fallback.
			if (bPl && Round%10<8)
			{
				int radius = 13;
				int lmax = 12;
				if (x>MAX_Lab)
				{
					lmax = 9;
				}

				if (bApokalypse)
				{
					radius+=ApokalypseIntervall;
					lmax += 2*ApokalypseIntervall;
				}

				int tx = 0;
				int ty = 0;

				bool flag = false;
				bool bhunt = false;
				bool btc = false;

				// flag is set once a visible peon is found, so the ring search stops at the nearest.
				for (int l=1; !flag&&l<lmax; l++)
				{
					// Ring l starts at a corner offset by l steps in direction 7, and each of its
					// four sides takes 2l steps in directions 2, 4, 6 and 0. For l=1 that visits
					// the 8 cells around (x,y), ending back at the corner.
					int nextx = x+dirx[7]*l;
					int nexty = y+diry[7]*l;
					int smax = l*2;
					for (int side=1; !flag && side<5; side++)
					{
						int s = (side*2)%8;
						for (int i=0; !flag && i<smax; i++)
						{
							nextx+=dirx[s];
							nexty+=diry[s];
							if (Inside(nextx, nexty))
							{
								int terrain = (int)gameBoard[nextx, nexty].Middle;
								// Seeing Middle values from 8250 to 8549 or from 2251 to 2700
								// anywhere on the rings turns on the town-centre search below.
								if (terrain>=8250 && terrain<8550)
								{
									bhunt = true;
								}
								if (terrain>2250 && terrain<=2700)
								{
									bhunt = true;
								}
								if (terrain<100000)
								{
									terrain = (int)gameBoard[nextx, nexty].Foreground;
								}
								if (terrain>=100000)
								{
									// Peon codes hold the tribe in the ten-thousands and the index
									// in the rest, so 123456 gives tribe 2 and peon 3456.
									int tribe = (terrain-100000)/10000;
									int j = (terrain-100000)%10000;
									PlayerTyp p = (PlayerTyp)Player[tribe];
									Peon peon = (Peon)p.P[j];
									if (!peon.bStealth || btc)
									{
										tx = peon.X;
										ty = peon.Y;
										nFound = true;
										flag = true;
									}
								}
							}
						}
					}
				}
				if (bhunt)
				{
					if (!nFound && !bMarine)
					{
						// The first pass only takes town centres whose type has Attack>0, and the
						// second takes any living one. Each pass stops at the first match in
						// player and list order inside the radius square and under the lmax
						// distance.
						for (int k=0; !nFound && k<PlayerMax; k++)
						{
							PlayerTyp p = (PlayerTyp)Player[k];
							if (p.Modus==PlayerStatus.NORMAL)
							{
								for (int t=0; !nFound && t<p.T.Count; t++)
								{
									TC tc = (TC)p.T[t];
									TCTyp tcTyp = (TCTyp)TCT[tc.Typ];
									if (tcTyp.Attack>0 && tc.X>x-radius && tc.X<x+radius && tc.Y>y-radius && tc.Y<y+radius && tc.Live>0 && Math.Abs(tc.X-x)+Math.Abs(tc.Y-y)<lmax)
									{
										lmax = Math.Abs(tc.X-x)+Math.Abs(tc.Y-y);
										tx = tc.X;
										ty = tc.Y;
										nFound = true;
									}
								}
							}
						}
					}
					if (!nFound && !bMarine)
					{
						for (int k=0; !nFound && k<PlayerMax; k++)
						{
							PlayerTyp p = (PlayerTyp)Player[k];
							if (p.Modus==PlayerStatus.NORMAL)
							{
								for (int t=0; !nFound && t<p.T.Count; t++)
								{
									TC tc = (TC)p.T[t];
									if (tc.X>x-radius && tc.X<x+radius && tc.Y>y-radius && tc.Y<y+radius && tc.Live>0 && Math.Abs(tc.X-x)+Math.Abs(tc.Y-y)<lmax)
									{
										lmax = Math.Abs(tc.X-x)+Math.Abs(tc.Y-y);
										tx = tc.X;
										ty = tc.Y;
										nFound = true;
									}
								}
							}
						}
					}
				}
				if (!nFound && !bMarine)
				{
					// The direction to an adjacent resource is applied as an offset to every
					// resource with Typ<0, and the first shifted position in range becomes the
					// target.
					int res = ResourceCloseBy(x, y);
					if (res>=0)
					{
						for (int i=0; i<RES.Count; i++)
						{
							if (!nFound)
							{
								Resource r = (Resource)RES[i];
								int tx2 = r.X+dirx[res];
								int ty2 = r.Y+diry[res];
								if (r.Typ<0 && tx2>x-radius && tx2<x+radius && ty2>y-radius && ty2<y+radius && r.Value>0 && Math.Abs(tx2-x)+Math.Abs(ty2-y)<lmax)
								{
									lmax = Math.Abs(tx2-x)+Math.Abs(ty2-y);
									tx = tx2;
									ty = ty2;
									nFound = true;
								}
							}
						}
					}
				}
				if (nFound)
				{
					nFound = false;
					int dir = -1;
					// The target is turned into one of eight directions; for example, a target at
					// (x+3,y-2) gives 1.
					if (tx<x)
					{
						dir = 6;
						if (ty>y)
						{
							dir = 5;
						}
						if (ty<y)
						{
							dir = 7;
						}
					}
					else if (tx>x)
					{
						dir = 2;
						if (ty>y)
						{
							dir = 3;
						}
						if (ty<y)
						{
							dir = 1;
						}
					}
					else
					{
						if (ty>y)
						{
							dir = 4;
						}
						else
						{
							dir = 0;
						}
					}
					if (dir>=0)
					{
						// The chosen direction is kept only if the next cell is not blocked (not
						// 4); otherwise the random fallback runs.
						int rueck = FreeWay(x+dirx[dir], y+diry[dir], dir, false, bMarine);
						if (rueck!=4)
						{
							nFound = true;
							nReturn = dir;
						}
					}
				}
			}
			// Makes up to 98 random picks, each needing FreeWay from here to return 0 and the next
			// cell not to be 4. If every pick fails, the last one is returned anyway.
			while (!nFound)
			{
				if (++counter>=99)
				{ 
					break;
				}
				nReturn=RandNext(8);
				if (FreeWay(x, y, nReturn, false)==0)
				{
					int tr = FreeWay(x+dirx[nReturn], y+diry[nReturn], nReturn, false);
					if (tr!=4)
					{
						nFound = true;
					}
				}
			}
			return nReturn;
		}
		public int GetClosestPeon(int x, int y, ref int tribe, ref int penr, int range, int typ)
		{
			int dir = -1;
			int lmax = 13;
			int radius = range;
			// East of MAX_Lab+2*Ocean the search radius shrinks by 2, and it never drops below 1.
			if (x>MAX_Lab+2*Ocean)
			{
				radius-=2;
			}
			if (radius<1)
			{
				radius=1;
			}
			if (bApokalypse)
			{
				lmax+=ApokalypseIntervall;
				radius+=2*ApokalypseIntervall;
			}
			int tx = 0;
			int ty = 0;
			bool flag = false;
			bool btc = false;
			// Monster types 5, 6 and 12 also detect peons with bStealth set.
			if (typ == 5||typ == 6||typ == 12)
			{
				btc = true;
			}
			bool found = false;
			for (int l=1; !flag&&l<radius; l++)
			{
				int nextx = x+dirx[7]*l;
				int nexty = y+diry[7]*l;
				int smax = l*2;
				for (int side=1; !flag && side<5; side++)
				{
					int s = (side*2)%8;
					for (int i=0; !flag && i<smax; i++)
					{
						nextx+=dirx[s];
						nexty+=diry[s];
						if (Inside(nextx, nexty))
						{
							int terrain = (int)gameBoard[nextx, nexty].Middle;
							if (terrain<100000)
							{
								terrain = (int)gameBoard[nextx, nexty].Foreground;
							}
							if (terrain>=100000)
							{
								int t = (terrain-100000)/10000;
								int j = (terrain-100000)%10000;
								PlayerTyp p = (PlayerTyp)Player[t];
								Peon peon = (Peon)p.P[j];
								if (!peon.bStealth || btc)
								{
									tx = peon.X;
									ty = peon.Y;
									found = true;
									tribe = t;
									penr = j;
									flag = true;
								}
							}
						}
					}
				}
			}
			// Returns -1 when no peon was found, and tribe and penr keep their incoming values.
			// Unlike GetFreeDir, the returned direction is not checked for a free way.
			if (found)
			{
				found = false;
				dir = -1;
				if (tx<x)
				{
					dir = 6;
					if (ty>y)
					{
						dir = 5;
					}
					if (ty<y)
					{
						dir = 7;
					}
				}
				else if (tx>x)
				{
					dir = 2;
					if (ty>y)
					{
						dir = 3;
					}
					if (ty<y)
					{
						dir = 1;
					}
				}
				else
				{
					if (ty>y)
					{
						dir = 4;
					}
					else
					{
						dir = 0;
					}
				}
				if (dir>=0)
				{
					found=true;
				}
			}
			return dir;
		}
	}
}
