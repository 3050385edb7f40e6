using System.Collections;
using System.Windows.Forms;
namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// returns if a tile is seen by a player
		/// </summary>
		/// <param name="p">The player</param>
		/// <param name="x">The x poistion</param>
		/// <param name="y">The y poistion</param>
		/// <returns></returns>
		public bool IsVisible(int p,int x,int y)
		{
			// Visible is a bit mask with one bit per player: One=1, Two=2, Three=4, Four=8. A
			// player number outside these cases leaves hlp at 0, and the test below then always
			// returns true.
			bool b=false;
			int hlp=0;

			switch (p)
			{
				case (int) PlayerNumber.One:
					hlp = 1;
					break;
				case (int) PlayerNumber.Two :
					hlp = 2;
					break;
				case (int) PlayerNumber.Three :
					hlp = 4;
					break;
				case (int) PlayerNumber.Four :
					hlp = 8;
					break;
			}
			if( (((int)gameBoard[x,y].Visible) & hlp) == hlp)
			{
				b = true;
			}

			return (b);
		}
		/// <summary>
		/// creates a new peon of a given type and fills all needed fields with values
		/// </summary>
		/// <param name="plnr1">the Player of the new Peon</param>
		/// <param name="tmpX">the x position</param>
		/// <param name="tmpY">the y position</param>
		/// <param name="Typ">the peon type</param>
		/// <returns>the index of the new peon</returns>
		public int CreatePeon(int plnr1,int tmpX,int tmpY,int Typ)
		{
			PlayerTyp pt = (PlayerTyp) Player[plnr1];
			pt.Peons++;
			pt.StatsUnits++;

			Peon p = new Peon();
			PeonTyp ptyp = (PeonTyp) PT[Typ];
			p.Name = ptyp.Name + " " + (pt.P.Count+1);
			p.Status = (int) PeonAction.NewPeon;
			if (Typ == (int) PlayerTypes.Bird)
			{
				p.Status = (int) PeonAction.Flies;
			}
			p.Typ = Typ;
			p.MaxLive = ptyp.MaxLive;
			p.Faith = ptyp.Faith;
			// The tag phase flips every TagLen rounds. In phase 0 white-magic types get one and a
			// half times their base life, and in phase 1 black-magic types do. For example,
			// MaxLive 10 with Veteran 0 gives 15. If a type has both magics, the second check in
			// each branch wins.
			int tag = (Round/TagLen) % 2;
			if (tag == 0)
			{
				if (ptyp.MinWhiteMagic > 0)
				{
					p.MaxLive = p.Live= ptyp.MaxLive + ptyp.MaxLive/2 + p.Veteran;
				}
				if (ptyp.MinBlackMagic > 0)
				{
					p.MaxLive = p.Live= ptyp.MaxLive + p.Veteran;
				}
			}
			else
			{
				if (ptyp.MinBlackMagic > 0)
				{
					p.MaxLive = p.Live= ptyp.MaxLive + ptyp.MaxLive/2 + p.Veteran;
				}
				if (ptyp.MinWhiteMagic > 0)
				{
					p.MaxLive = p.Live= ptyp.MaxLive + p.Veteran;
				}
			}
			p.X = p.ResX = tmpX;
			p.OldX = p.DX = p.X;
			p.Y = p.ResY = tmpY;
			p.OldY = p.DY = p.Y;
			p.X32 = 0;p.Y32 = 0;
			p.Speed = ptyp.Speed;
			p.bMoved = false;
			p.Amount = 0;
			p.WP = new ArrayList();
			p.L = new ArrayList();
			p.LookAroundCtr = 0;
			p.AngryCtr = 0;
			p.Animation = ptyp.WalkAnimation;
			p.AnimationLength = 1;
			p.AnimationCtr = pt.P.Count%20;
			p.Dir = pt.P.Count%8;
			p.InventorySword =0;
			p.InventoryArmor =0;
			p.InventoryShield =0;
			p.InventoryHelmet =0;
			p.InventoryBow =0;
			p.InventoryStaff =0;
			// This overwrites any Live set above with MaxLive, so a new unit always starts at full
			// life.
			p.Live = p.MaxLive;
			if (ptyp.bHealer)
			{
				p.Magic = ptyp.Magic/2;
			}
			p.Stance = ptyp.Stance;
			if (pt.bKI)
			{
				if (!ptyp.bWorker)
				{
					p.Stance = (int) PeonPostures.StandAttack;
				}
				// A computer-controlled player keeps its fourth and later Builders standing their
				// ground unless the map is revealed.
				if (!bRevealMap && p.Typ == (int)PlayerTypes.Builder && (int) pt.UnitCtr[(int)PlayerTypes.Builder] >2)
				{
					p.Stance = (int) PeonPostures.StandGround;
				}
			}
			p.Veteran = 0;
			p.Drill = 0;
			p.fmode = 0;	// normal

			int hlp=0;
			bool bNew = false;
			// A slot is reused only when its unit has exited and died more than 2000 rounds ago.
			// Only the first such slot is taken. AT is indexed in parallel with pt.P, so it must
			// be reset or grown together with pt.P.
			for (int i=0;i<pt.P.Count;i++)
			{
				if (!bNew)
				{
					if (((Peon) pt.P[i]).Status == (int) PeonAction.DieExit && (((Peon) pt.P[i]).RIP) + 2000 < Round)
					{
						bNew = true;
						pt.P[i] = p;
						AT[i] = false;
						hlp = i;
						if (DETAIL > 3)
						{
							Report(p.Name + " of player" + plnr1 + " reborn");
						}
					}
				}
			}
			if (!bNew)
			{
				AT.Add(false);
				hlp = pt.P.Add(p);
				if (DETAIL > 3)
				{
					Report(p.Name + " of player " + plnr1 + " new Soul");
				}
			}
			// Writes the updated player record back into Player.
			Player[plnr1] = pt;
			// The unit's tile code is 100000 + player*10000 + index. For example, player 2 at
			// index 5 gives 120005. Indexes must stay below 10000 so that codes from different
			// players do not collide.
			gameBoard[p.X,p.Y].Middle = (TileIndex) (100000+ (plnr1 * 10000) + hlp);
			int Houses = 0;
			// On tiles with x below Ocean*2+MAX_Lab the sight radius is cut by 2, and which units
			// get the cut depends on the tag phase.
			if (tmpX < Ocean*2 + MAX_Lab)
			{
				tag = (Round/TagLen) %2;
				if (tag == 0)
				{
					if (ptyp.bMagic && ptyp.MinBlackMagic >0)
					{
						Houses = 2;
					}
				}
				else
				{
					if (ptyp.bMagic && ptyp.MinBlackMagic>0)
					{
						Houses = 0;
					}
					else
					{
						Houses = 2;
					}
				}
			}
			ClearHorizont(p.X,p.Y,ptyp.Horizont-Houses,false,plnr1);
			return (hlp);
		}
		public bool StandStill(int plnr,int p)
		{
			bool b = false;
			PlayerTyp pt = (PlayerTyp) Player[plnr];
			Peon peon = (Peon) pt.P[p];

			// A unit counts as standing still only if it is alive, has reached its destination
			// tile and has no sub-tile offset.
			if (peon.Live >0 && peon.DX == peon.X && peon.DY == peon.Y && peon.X32 == 0 && peon.Y32 == 0)
			{
				b = true;
			}
			return(b);
		}
			
		public bool Arrived(int plnr,int p)
		{
			bool b = false;

			PlayerTyp pt = (PlayerTyp) Player[plnr];
			Peon peon = (Peon) pt.P[p];
			// This is the same as StandStill, but it also requires that no waypoints are left.
			if (peon.Live >0 && peon.DX == peon.X && peon.DY == peon.Y && peon.X32 == 0 && peon.Y32 == 0 && peon.WP.Count ==0)
			{
				b = true;
			}
			return (b);
		}
		/// <summary>
		/// check if two tiles are next to each other
		/// </summary>
		/// <param name="x1">first x</param>
		/// <param name="y1">first y</param>
		/// <param name="x2">second x</param>
		/// <param name="y2">second y</param>
		/// <returns>0 if equal, 0..7 as directional index if adjacent, else -1</returns>
		public int CloseBy(int x1,int y1,int x2,int y2)
		{
			int b= -1;
			// The same tile returns 0, which cannot be told apart from direction index 0.
			if (x1 == x2 && y1 == y2)
			{
				b = 0;
			}
			for (int i=0;i<8;i++)
			{
				if (x1 + dirx[i]==x2 && y1 + diry[i] == y2)
				{
					b = i;
				}
			}
			return b;

		}
		/// <summary>
		/// check if no other object blocks this square
		/// </summary>
		/// <param name="x">x pos</param>
		/// <param name="y">y pos</param>
		/// <param name="typ">the type of peon that wants one trace there</param>
		/// <param name="dir">the orientation of the peon</param>
		/// <returns>true if peon can walk one step there</returns>
		public bool FreePeon(int x,int y,int typ,int dir)
		{
			PeonTyp pt = (PeonTyp) PT[typ];
			bool b = FreePeon(x,y,pt.bAir,pt.bMarine);
			return (b);

		}
		/// <summary>
		/// check if no other object blocks this square
		/// </summary>
		/// <param name="x">x pos</param>
		/// <param name="y">y pos</param>
		/// <param name="bAir">who want to walk there can fly</param>
		/// <param name="bMarine"> who want to walk there can swim</param>
		/// <returns>true if peon can walk one step there</returns>
		public bool FreePeon(int x,int y,bool bAir,bool bMarine)
		{
			bool b = false;

			// The board is MAX_Lab*2+Ocean*2 tiles wide and MAX_Lab+Ocean*2 tiles high. Anything
			// outside counts as blocked.
			if (x >= 0 && x <MAX_Lab*2 +Ocean*2 && y >= 0 && y <MAX_Lab+Ocean*2)
			{
				b=true;
				if (bAir)
				{
					if(gameBoard[x,y].Middle == TileIndex.Gate)
					{
						b=false;
					}
					if (gameBoard[x,y].Ground == TileIndex.Empty)
					{
						b=false;
					}
					// Foreground values of 50000 and above block flyers.
					if ((int) gameBoard[x,y].Foreground >=50000)
					{
						b=false;
					}
				}
				else
				{
					if (gameBoard[x,y].Middle != TileIndex.Empty)
					{
						b=false;
					}
					if (bMarine)
					{
						// Swimmers need ground above Lava1 up to Bricks3, and walkers need ground
						// outside Lava1..Bricks3. Lava1 itself blocks both.
						if (gameBoard[x,y].Ground <= TileIndex.Lava1 || gameBoard[x,y].Ground > TileIndex.Bricks3)
						{
							b=false;
						}
					}
					else
					{
						if (gameBoard[x,y].Ground >= TileIndex.Lava1 && gameBoard[x,y].Ground <= TileIndex.Bricks3)
						{
							b=false;
						}
					}
				}
			}

			return (b);
		}
		/// <summary>
		/// check if the way is free for building a trench under it
		/// </summary>
		/// <param name="x">x pos</param>
		/// <param name="y">y pos</param>
		/// <returns>true if free</returns>
		public bool FreeSand(int x,int y)
		{
			bool b = false;

			if (x >= 0 && x <MAX_Lab*2 +Ocean*2 && y >= 0 && y <MAX_Lab+Ocean*2)
			{
				b=true;
				// Ground from CliffDown1 to Bricks3 cannot be dug.
				if (gameBoard[x,y].Ground >= TileIndex.CliffDown1 && gameBoard[x,y].Ground <= TileIndex.Bricks3)
				{
					b=false;
				}
			}

			return (b);
		}

		/// <summary>
		/// recursive routine to produce a path map for a given target
		/// this path map ist usesd for path finding
		/// </summary>
		/// <param name="x">x pos we want to write in in the path map</param>
		/// <param name="y">y pos we want to write in in the path map</param>
		/// <param name="v">value, counter from destination</param>
		public void APath(int x,int y, int v)	
		{
			// A tile is written only when v improves on it, so Path must be filled with large
			// values before the first call.
			if ((int) gameBoard[x,y].Path > v)
			{
				gameBoard[x,y].Path = (TileIndex) v;
				tst ++;	// debug only
				if (x == DestX && y == DestY)
				{
					// Reaching the destination caps PathMax, and branches at or beyond that length
					// stop expanding.
					PathMax = v;
					return;
				}
				if (v < PathMax)
				{
					for (int i=0;i<8;i++)
					{
						int dir = (DestDir + i) % 8;;	// try target direction first

						if (Inside(x+dirx[dir],y+diry[dir]) && (int) gameBoard[x+dirx[dir],y+diry[dir]].Path > v+1)
						{
							// The destination is entered even if it is occupied, so a path can end
							// on a blocked target.
							if (FreePeon(x+dirx[dir],y+diry[dir],PathAir,PathMarine) ||
								(x+dirx[dir] == DestX && y+diry[dir] == DestY))
							{
								APath(x+dirx[dir],y+diry[dir],v+1);
							}
							else
							{
								// Blocked tiles get 0, and since 0 is never greater than v they
								// are never expanded later.
								gameBoard[x+dirx[dir],y+diry[dir]].Path = (TileIndex) 0;
							}
						}
					}
				}
			}
		}

	}
}
