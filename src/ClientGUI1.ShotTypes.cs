/*
 * Fills a vertical stack of eight dungeon rooms on gameBoard and builds the ST table of projectile
 * types. Level2Dungeon places the rooms one above another in a single column. For each room it
 * writes Ground and Middle tile values, adds chest loot through AddLoot, then calls PlaceLevel2
 * with per-room ids and counts. Every placement step tests Middle for emptiness, so earlier steps
 * claim cells before later ones. InitShotTyp sets fields on one reused ShotTyp variable, appends
 * it to ST in a fixed order, then reports each entry's list position and the total count.
 */
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using System.Resources;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
    /// <summary>
    /// Builds the eight rooms in order, level 0 at the bottom. Within each room the steps run in a
    /// fixed order: floor tiles, stairs, sarcophagi, decorations, chests, then PlaceLevel2. The
    /// order matters because each step only uses cells whose Middle is still empty after the
    /// earlier steps.
    /// </summary>
    private void Level2Dungeon()
    {
      // Worked example with MAX_Lab = 64 and Ocean = 10: quarter = 16, roomSize = 8, and startX =
      // 20 + 128 - 8 = 140.
      int quarter = this.MAX_Lab / 4;
      int roomSize = quarter / 2;
      int startX = 2 * this.Ocean + this.MAX_Lab * 2 - roomSize;
      // All counts passed to PlaceLevel2 are multiples of factor, so changing it scales them
      // together.
      int factor = 1;
      
      for (int level = 0; level < 8; ++level)
      {
        // With the example numbers, xMin = 141 and xMax = 147 for every level, since x does not
        // depend on level.
        int xMin = startX + 1;
        int xMax = xMin + roomSize - 2;
        // Each level sits roomSize rows above the previous one. Level 0 gives yMin = 10 + 64 - 8 +
        // 1 = 67, and level 1 gives yMin = 59.
        int yMin = this.Ocean + this.MAX_Lab - roomSize - roomSize * level + 1;
        int yMax = yMin + roomSize - 2;
        // Only levels 1 and 2 get new floor tiles. The term level % 2 * 15 selects the base: 2716
        // for level 1 and 2701 for level 2, plus RandNext(15).
        if (level < 3 && level > 0)
        {
          // The upper bounds are exclusive, so the filled block is xMin..xMax-1 by yMin..yMax-1.
          for (int cx = xMin; cx < xMax; ++cx)
          {
            for (int cy = yMin; cy < yMax; ++cy)
            {
              this.gameBoard[cx, cy].Ground = (ClientGUI1.TileIndex) (2701 + level % 2 * 15 + this.RandNext(15));
            }
          }
        }
        bool free = false;
        int tries;
        int px;
        int py;
        // Only odd levels (1, 3, 5, 7) get the three stair tiles.
        if (level % 2 == 1)
        {
          for (int stair = 0; stair < 3; ++stair)
          {
            tries = 0;
            // The pre-increment allows at most 998 draws. If no empty cell is found in that many
            // draws, this stair is skipped without notice.
            while (!free && ++tries < 999)
            {
              px = this.RandNext(xMin, xMax);
              py = this.RandNext(yMin, yMax);
              if (this.gameBoard[px, py].Middle == (ClientGUI1.TileIndex) 0)
              {
                free = true;
                // Stair 0 gets 3006, stair 1 gets 3007, and stair 2 gets 3008.
                this.gameBoard[px, py].Middle = (ClientGUI1.TileIndex) (3005 + stair + 1);
                for (int dy = -1; dy < 2; ++dy)
                {
                  for (int dx = -1; dx < 2; ++dx)
                  {
                    // The centre cell now has a non-empty Middle, so only empty neighbours in the
                    // 3x3 block get the 3105 + RandNext(8) + 1 ground.
                    if (this.gameBoard[px + dx, py + dy].Middle == (ClientGUI1.TileIndex) 0)
                      this.gameBoard[px + dx, py + dy].Ground = (ClientGUI1.TileIndex) (3105 + this.RandNext(8) + 1);
                  }
                }
              }
            }
            // Resetting free lets the next stair start a fresh search. Without it the while loop
            // would not run again.
            free = false;
          }
        }
        // Levels 3 to 7 make Sarkophags random attempts here. A draw that fails the emptiness test
        // is not retried, so fewer may be placed.
        if (level > 2)
        {
          for (int i = 0; i < this.Sarkophags; ++i)
          {
            int x = this.RandNext(xMin, xMax);
            int y = this.RandNext(yMin, yMax);
            free = this.gameBoard[x, y].Middle == ClientGUI1.TileIndex.Empty;
            for (int dir = 0; dir < 8; ++dir)
            {
              // A cell counts as isolated only if none of its eight neighbours (via dirx/diry) has
              // a positive Middle value.
              if ((int) this.gameBoard[x + this.dirx[dir], y + this.diry[dir]].Middle > 0)
                free = false;
            }
            if (free)
              this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (22 + this.RandNext(4) + 1);
          }
        }
        // Makes 5 * MapSize decoration attempts using the same isolation rule. Level 1 has no case
        // in the switch below, so it gets no decorations here.
        for (int i = 0; i < 5 * this.MapSize; ++i)
        {
          int x = this.RandNext(xMin, xMax);
          int y = this.RandNext(yMin, yMax);
          free = this.gameBoard[x, y].Middle == ClientGUI1.TileIndex.Empty;
          for (int dir = 0; dir < 8; ++dir)
          {
            if ((int) this.gameBoard[x + this.dirx[dir], y + this.diry[dir]].Middle > 0)
              free = false;
          }
          if (free)
          {
            switch (level)
            {
              case 0:
                // A draw of 0 gives 6 * 15 + 14 + 1 = 105, and a draw of 1 gives 120.
                this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) ((6 + this.RandNext(2)) * 15 + 14 + 1);
                break;
              case 2:
                this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (100 + this.RandNext(5) + 1);
                break;
              case 3:
                // On level 3, about half of the free cells that are drawn stay empty.
                if (this.RandNext(2) == 0)
                  this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (113 + this.RandNext(7) + 1);
                break;
              // Level 4 mixes two ranges: the 101 base range and the 114 base range.
              case 4:
                if (this.RandNext(2) == 0)
                  this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (100 + this.RandNext(3) + 1);
                else
                  this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (113 + this.RandNext(2) + 1);
                break;
              case 5:
                this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) ((6 + this.RandNext(2)) * 15 + 14 + 1);
                break;
              case 6:
                // The break inside the if stops the second assignment from overwriting the first.
                if (this.RandNext(2) == 0)
                {
                  this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (83 + this.RandNext(4) + 1);
                  break;
                }
                this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (69 + this.RandNext(6) + 1);
                break;
              case 7:
                this.gameBoard[x, y].Middle = (ClientGUI1.TileIndex) (128 + this.RandNext(3) + 1);
                break;
            }
          }
        }
        // Places Chests chests per room using AddLoot rather than a Middle tile.
        for (int i = 0; i < this.Chests; ++i)
        {
          bool placed = false;
          // There is no limit on attempts here, so this loop ends only when a cell with an empty
          // Middle is drawn.
          while (!placed)
          {
            int x = this.RandNext(xMin, xMax);
            int y = this.RandNext(yMin, yMax);
            if (this.gameBoard[x, y].Middle == (ClientGUI1.TileIndex) 0)
            {
              // Two levels share each loot type: levels 0–1 use 23, 2–3 use 24, 4–5 use 25, and
              // 6–7 use 26.
              int lootIndex = 23 + level / 2;
              ClientGUI1.LootTyp lootTyp = (ClientGUI1.LootTyp) this.LT[lootIndex];
              this.AddLoot(new ClientGUI1.LootItem()
              {
                Typ = lootIndex,
                Animat = lootTyp.Animation,
                x = x,
                y = y,
                dir = 0,
                Modus = 8,
                Ctr = 0
              });
              placed = true;
            }
          }
        }
        // Gives PlaceLevel2 a per-level list of first-argument ids with counts scaled by factor.
        // Every call uses the same room bounds computed above.
        switch (level)
        {
          case 0:
            this.PlaceLevel2(45, 10 * factor, xMin, xMax, yMin, yMax);
            break;
          case 1:
            this.PlaceLevel2(45, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(39, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(7, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(41 + this.RandNext(4), 5 * factor, xMin, xMax, yMin, yMax);
            break;
          case 2:
            this.PlaceLevel2(7, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(12, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(15, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(24, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(17, 10 * factor, xMin, xMax, yMin, yMax);
            break;
          case 3:
            this.PlaceLevel2(14, 5 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(15, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(23, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(24, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(18, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(27, factor, xMin, xMax, yMin, yMax);
            break;
          case 4:
            this.PlaceLevel2(14, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(23, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(24, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(25, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(19, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(27, 2 * factor, xMin, xMax, yMin, yMax);
            break;
          case 5:
            this.PlaceLevel2(14, 5 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(24, 15 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(25, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(26, 5 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(28, factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(20, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(27, 3 * factor, xMin, xMax, yMin, yMax);
            break;
          case 6:
            this.PlaceLevel2(14, 5 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(25, 20 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(26, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(28, 5 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(21, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(27, 5 * factor, xMin, xMax, yMin, yMax);
            break;
          case 7:
            this.PlaceLevel2(53, factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(27, 10 * factor, xMin, xMax, yMin, yMax);
            this.PlaceLevel2(28, 10 * factor, xMin, xMax, yMin, yMax);
            break;
        }
      }
    }

    /// <summary>
    /// Rebuilds ST from scratch, so calling this again discards all earlier entries. Each entry's
    /// position in ST is its index, so inserting an entry shifts every later index.
    /// </summary>
    public void InitShotTyp()
    {
      this.ST = new System.Collections.ArrayList();
      // The same variable is reused for every entry. Any field that is not set before an Add keeps
      // the value assigned for an earlier entry.
      ClientGUI1.ShotTyp shotTyp = new ClientGUI1.ShotTyp();
      shotTyp.Name = "Arrow";
      shotTyp.Animation = 390;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 2;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Spear";
      shotTyp.Animation = 420;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 1;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "white sword";
      shotTyp.Animation = 885;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 1;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "black club";
      shotTyp.Animation = 870;
      // Speed is not set here, so it is still 1 from "white sword" when this entry is added.
      shotTyp.AnimationLength = 1;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Teeth";
      shotTyp.Animation = 855;
      shotTyp.AnimationLength = 1;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Magic Archer Arrow";
      shotTyp.Animation = 840;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 4;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Manticore shot";
      shotTyp.Animation = 405;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 2;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Golem shot";
      shotTyp.Animation = 11835;
      shotTyp.AnimationLength = 12;
      shotTyp.Speed = 2;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Troll shot";
      shotTyp.Animation = 11955;
      shotTyp.AnimationLength = 12;
      // Speed is still 2 from "Golem shot".
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Valkyrie shot";
      shotTyp.Animation = 1620;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 2;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Banshee AE";
      shotTyp.Animation = 1809;
      shotTyp.AnimationLength = 10;
      shotTyp.Speed = 1;
      // This is the first entry with bPBAE set to true.
      shotTyp.bPBAE = true;
      this.ST.Add((object) shotTyp);
      // Set back to false right after the Add, so entries after the Banshee one are added with
      // bPBAE false.
      shotTyp.bPBAE = false;
      shotTyp.Name = "Unicorn shot";
      shotTyp.Animation = 163;
      shotTyp.AnimationLength = 2;
      shotTyp.Speed = 4;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Basilisk shot";
      shotTyp.Animation = 283;
      shotTyp.AnimationLength = 2;
      // Speed is still 4 from "Unicorn shot".
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Catapult spear";
      shotTyp.Animation = 5310;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 8;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Phönix AE";
      shotTyp.Animation = 9012;
      shotTyp.AnimationLength = 20;
      shotTyp.bPBAE = true;
      shotTyp.Speed = 1;
      this.ST.Add((object) shotTyp);
      // Cleared again after the Phönix entry, for the same reason as after the Banshee entry.
      shotTyp.bPBAE = false;
      shotTyp.Name = "Normal sword";
      shotTyp.Animation = 885;
      shotTyp.AnimationLength = 1;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Djin Shot";
      shotTyp.Animation = 5325;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 8;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Dragon Shot";
      shotTyp.Animation = 1483;
      shotTyp.AnimationLength = 2;
      shotTyp.Speed = 8;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Cannon Ball";
      shotTyp.Animation = 3350;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 8;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Wizard Shot";
      shotTyp.Animation = 21840;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 2;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Sorceress Shot";
      shotTyp.Animation = 21825;
      shotTyp.AnimationLength = 1;
      // Speed carries over as 2 from "Wizard Shot", and also applies to the water and earth
      // entries that follow.
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Water El Shot";
      shotTyp.Animation = 1603;
      shotTyp.AnimationLength = 2;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Earth Shot";
      shotTyp.Animation = 21855;
      shotTyp.AnimationLength = 1;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Air Shot";
      shotTyp.Animation = 21870;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 4;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Fire Shot";
      shotTyp.Animation = 21810;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 8;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Shurikeen";
      shotTyp.Animation = 5340;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 2;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Wyvern Breath";
      shotTyp.Animation = 11603;
      shotTyp.AnimationLength = 7;
      // Speed is still 2 from "Shurikeen", and stays 2 for "Knife" and "Flying Axe".
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Knife";
      shotTyp.Animation = 25560;
      shotTyp.AnimationLength = 1;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Flying Axe";
      shotTyp.Animation = 26850;
      shotTyp.AnimationLength = 12;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Bullet";
      shotTyp.Animation = 8226;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 16;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "Laser";
      shotTyp.Animation = 27330;
      shotTyp.AnimationLength = 1;
      shotTyp.Speed = 32;
      this.ST.Add((object) shotTyp);
      shotTyp.Name = "HandGrenade";
      shotTyp.Animation = 5805;
      shotTyp.AnimationLength = 12;
      shotTyp.Speed = 2;
      this.ST.Add((object) shotTyp);
      // Reports each name with its list position. Arrow is 0 and HandGrenade is 31.
      for (int index = 0; index < this.ST.Count; ++index)
      {
        shotTyp = (ClientGUI1.ShotTyp) this.ST[index];
        this.Report(shotTyp.Name + ": " + index);
      }
      // Reports the final count, which is 32 with the entries above.
      this.Report(this.ST.Count + " Shots loaded.");
    }
  }
}
