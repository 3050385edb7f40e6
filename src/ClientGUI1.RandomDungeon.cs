/*
 * Builds a new random map in gameBoard. It paints a square of MAX_Lab cells plus an Ocean margin
 * on each side, treats the central MAX_Lab area as a 4 by 4 grid of sector-sized cells, and fills
 * that area with fixed landmarks, player starts, rivers, coasts, terrain, resources, loot and
 * monsters. A walled area east of the main square, and a strip beside it, get their own floor,
 * walls, markers and monsters, and Level2Dungeon runs between those and the rivers. Monsters go
 * into the Monster list, and for most kinds the cell's Middle becomes 60000 plus the returned id;
 * resources from AddRes are marked as 50000 plus their id. Later passes find room by testing
 * Ground values and a zero Middle, so each pass only gets the space earlier passes left, and the
 * player starts chosen early are read again to space features by distance.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
  public partial class ClientGUI1 : Form
  {
    /// <summary>
    /// Takes no arguments and returns nothing. Its inputs are fields: MAX_Lab, Ocean, MapSize, the
    /// feature counts, Quarter, the b flags and the Player entries. Its results go into gameBoard,
    /// Monster, Player, whatever AddLoot and AddRes keep, and the view fields vx, vy, AlarmX and
    /// AlarmY. Some placement loops keep drawing until a spot passes and have no try limit, so they
    /// need the board to leave room. Others stop after a fixed number of draws and then skip that
    /// item.
    /// </summary>
    public void RandomDungeon()
    {
      Report("Random Map Init");

      int xx;
      int yy;
      // The first pass covers the full board square, MAX_Lab plus an Ocean margin on each side;
      // with MAX_Lab 128 and Ocean 16 that is 160 by 160 cells. Every cell has its Ground and
      // Middle overwritten, so neither layer keeps anything from an earlier map. The Visible layer
      // is not touched here.
      for (xx = 0; xx < MAX_Lab + 2 * Ocean; ++xx)
      {
        for (yy = 0; yy < MAX_Lab + 2 * Ocean; ++yy)
        {
          // Ground is 2760 plus RandNext(15) plus one, so a draw of 0 gives 2761 and a draw of 13
          // gives 2774. Those values lie inside the 2760..2774 window that the BallFish and
          // sea-monster placement accept at the end of the method.
          gameBoard[xx, yy].Ground = (TileIndex) (2760 + RandNext(15) + 1);
          gameBoard[xx, yy].Middle = TileIndex.Empty;
          // Cells at least two in from every edge may get Middle 1471, with Fish read as a rate
          // per thousand. With Fish 5, a cell is picked when RandNext(1000) returns a value under
          // 5.
          if (xx > 1 && xx < MAX_Lab + 2 * Ocean - 2 && yy > 1 && yy < MAX_Lab + 2 * Ocean - 2 &&
            RandNext(1000) < Fish)
            gameBoard[xx, yy].Middle = (TileIndex) 1471;
          // The outermost ring, index 0 or the last index on either axis, gets a 2775-based
          // Middle. The test above already excludes these cells, so a 1471 never lands on the rim.
          if (xx == 0 || xx == MAX_Lab + 2 * Ocean - 1 || yy == 0 || yy == MAX_Lab + 2 * Ocean - 1)
            gameBoard[xx, yy].Middle = (TileIndex) (2775 + RandNext(9) + 1);
        }
      }
      // sector is a quarter of MAX_Lab and is the cell size of the 4 by 4 grid used all through
      // the method; half, derived from it later, splits the eastern area. With MAX_Lab 128, sector
      // is 32. Integer division drops any remainder, so a MAX_Lab not divisible by 4 leaves a thin
      // band past the fourth sector.
      int sector = MAX_Lab / 4;
      // Monster is emptied before anything is added, so the list holds only this map's monsters
      // when the ids below are written into Middle.
      Monster.Clear();
      // Isle is called only when the Ocean margin is at least 16 wide. It is called at eight
      // points in the margin: the four corners and the middle of each side, where Ocean/2 +
      // MAX_Lab/2 gives the midpoint coordinate. The third argument is false at three corners and
      // true at the bottom-right corner and the four side midpoints.
      if (Ocean >= 16)
      {
        this.Isle(0, 0, false);
        this.Isle(Ocean / 2 + MAX_Lab / 2, 0, true);
        this.Isle(0, Ocean / 2 + MAX_Lab / 2, true);
        this.Isle(0, Ocean + MAX_Lab, false);
        this.Isle(Ocean + MAX_Lab, 0, false);
        this.Isle(Ocean + MAX_Lab, Ocean / 2 + MAX_Lab / 2, true);
        this.Isle(Ocean / 2 + MAX_Lab / 2, Ocean + MAX_Lab, true);
        this.Isle(Ocean + MAX_Lab, Ocean + MAX_Lab, true);
      }
      // Overwrites the central MAX_Lab square with 2715-based Ground and clears its Middle. This
      // removes any 1471 from the first pass and any Middle earlier calls left inside it, so every
      // later feature starts from the same plain ground.
      for (xx = 0; xx < MAX_Lab; ++xx)
      {
        for (yy = 0; yy < MAX_Lab; ++yy)
        {
          // A draw of 0 gives 2716 and a draw of 13 gives 2729, inside the window most later
          // free-ground tests accept (above 2715 and below 2730). A draw of 14 gives 2730, which
          // only the inclusive tests, used for start squares and sand patches, accept.
          gameBoard[Ocean + xx, Ocean + yy].Ground = (TileIndex) (2715 + RandNext(15) + 1);
          gameBoard[Ocean + xx, Ocean + yy].Middle = TileIndex.Empty;
        }
      }

      int tx = RandNext(2, 13);
      int ty = RandNext(1, 7);
      // cx and cy start at the centre of the top-left sector. In classic mode the four corner
      // patches below are painted around such centres, shifted by -4 on x and -6 on y.
      int cx = Ocean + sector / 2;
      int cy = Ocean + sector / 2;
      // Classic mode clears a fixed patch near the centre of each corner sector: 10 by 10 cells,
      // or 4 by 4 when bNomad is set. With sector 32 and Ocean 16, the top-left centre is (32,
      // 32), so the patch covers columns 28..37 and rows 26..35. Middle is left as it is.
      if (bClassic)
      {
        int clearSize = 10;
        if (bNomad)
          clearSize = 4;
        for (xx = 0; xx < clearSize; ++xx)
        {
          for (yy = 0; yy < clearSize; ++yy)
            gameBoard[cx + xx - 4, yy + cy - 6].Ground = (TileIndex) (2700 + RandNext(15) + 1);
        }
        // Bottom-left patch: x stays at the first sector's centre and y moves to the centre of the
        // fourth row of sectors, Ocean + 3*sector + sector/2, which is 128 with sector 32 and
        // Ocean 16.
        cx = Ocean + sector / 2;
        cy = Ocean + 3 * sector + sector / 2;
        for (xx = 0; xx < clearSize; ++xx)
        {
          for (yy = 0; yy < clearSize; ++yy)
            gameBoard[cx + xx - 4, yy + cy - 6].Ground = (TileIndex) (2700 + RandNext(15) + 1);
        }
        // Top-right patch, followed by the bottom-right one. Both use the same size and the same
        // -4, -6 shift, with the centre x at Ocean + 3*sector + sector/2.
        cx = Ocean + 3 * sector + sector / 2;
        cy = Ocean + sector / 2;
        for (xx = 0; xx < clearSize; ++xx)
        {
          for (yy = 0; yy < clearSize; ++yy)
            gameBoard[cx + xx - 4, yy + cy - 6].Ground = (TileIndex) (2700 + RandNext(15) + 1);
        }
        cx = Ocean + 3 * sector + sector / 2;
        cy = Ocean + 3 * sector + sector / 2;
        for (xx = 0; xx < clearSize; ++xx)
        {
          for (yy = 0; yy < clearSize; ++yy)
            gameBoard[cx + xx - 4, yy + cy - 6].Ground = (TileIndex) (2700 + RandNext(15) + 1);
        }
      }

      // Working variables reused by all the monster and loot placements below. Each placement
      // assigns them before reading them, although mon is not always created anew before it is
      // filled.
      int typ;
      int id;
      MonsterTyp mon;
      TMonsterTyp mtype;
      LootTyp lootType;
      LootItem loot;

      // Non-classic start placement walks the whole 4 by 4 grid of sectors, but only the four
      // corner sectors have a player; every other sector sets placed at once and moves on. The
      // required free square has side 2*clearRadius+1, which is 11 cells normally and 5 with
      // bNomad.
      if (!bClassic)
      {
        int clearRadius = 5;
        if (bNomad)
          clearRadius = 2;
        for (int sx = 0; sx < 4; ++sx)
        {
          for (int sy = 0; sy < 4; ++sy)
          {
            bool placed = false;
            // For a corner sector this loop has no try limit. It keeps drawing until the square
            // around a candidate passes, so the sector must contain such a square.
            while (!placed)
            {
              // The candidate lies inside the sector, at least 5*MapSize from its left and top
              // edges and short of its far edges by the upper bound sector - 7*MapSize. With
              // MapSize 2 and sector 32 the offset comes from RandNext(10, 18).
              tx = Ocean + sx * sector + RandNext(5 * MapSize, sector - 7 * MapSize);
              ty = Ocean + sy * sector + RandNext(5 * MapSize, sector - 7 * MapSize);
              bool areaFree = true;
              // playerIndex stays -1 for sectors without a player, which sends them to the else
              // branch below.
              int playerIndex = -1;
              // Fixes which player owns which corner: player 0 top-left, 1 top-right, 2
              // bottom-right, 3 bottom-left, as the lobby places them. The resource pass further
              // down reads Player[0..3] back by the same corners, so both tables must match.
              if (sx == 0 && sy == 0)
                playerIndex = 0;
              if (sx == 0 && sy == 3)
                playerIndex = 3;
              if (sx == 3 && sy == 3)
                playerIndex = 2;
              if (sx == 3 && sy == 0)
                playerIndex = 1;
              // A start passes only if every cell of the square has Ground from 2715 to 2730, both
              // ends included, and a zero Middle. A single failing cell rejects the whole draw.
              if (playerIndex >= 0)
              {
                for (int oy = -clearRadius; oy <= clearRadius; ++oy)
                {
                  for (int ox = -clearRadius; ox <= clearRadius; ++ox)
                  {
                    if ((int) gameBoard[tx + ox, ty + oy].Ground < 2715 || (int) gameBoard[tx + ox, ty + oy].Ground > 2730)
                      areaFree = false;
                    if ((int) gameBoard[tx + ox, ty + oy].Middle != 0)
                      areaFree = false;
                  }
                }
                if (areaFree)
                {
                  // The start is stored by reading the Player entry, changing its x and y, and
                  // assigning it back to Player[playerIndex]. The resource pass further down reads
                  // these values back.
                  placed = true;
                  PlayerTyp playerTyp = (PlayerTyp) Player[playerIndex];
                  playerTyp.x = tx;
                  playerTyp.y = ty;
                  Player[playerIndex] = playerTyp;
                  // For the local player, numbered plnr, the view origin vx, vy and the AlarmX,
                  // AlarmY pair are set to the new start as well.
                  if (playerIndex == plnr)
                  {
                    vx = tx;
                    AlarmX = tx;
                    vy = ty;
                    AlarmY = ty;
                  }
                  // Repaints the same square with the clearing fill. Middle is not touched,
                  // because the test above already required it to be zero.
                  for (int oy = -clearRadius; oy <= clearRadius; ++oy)
                  {
                    for (int ox = -clearRadius; ox <= clearRadius; ++ox)
                      gameBoard[tx + ox, ty + oy].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                  }
                }
              }
              else
                placed = true;
            }
          }
        }
      }
      // Classic mode lays four straight strips of the clearing fill, each three cells wide: two
      // horizontal and two vertical, at offsets 8..10 and MAX_Lab-12..MAX_Lab-10 from the inner
      // edge. Each strip runs from 5 to MAX_Lab-6. With MAX_Lab 128 the strips sit at 8..10 and
      // 116..118 and span 5..122, passing through the corner and edge squares painted next.
      if (bClassic)
      {
        for (int a = 5; a < MAX_Lab - 5; ++a)
        {
          gameBoard[Ocean + a, Ocean + 8].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + a, Ocean + 9].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + a, Ocean + 10].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + a, Ocean + MAX_Lab - 12].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + a, Ocean + MAX_Lab - 11].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + a, Ocean + MAX_Lab - 10].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + 8, Ocean + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + 9, Ocean + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + 10, Ocean + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + MAX_Lab - 12, Ocean + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + MAX_Lab - 11, Ocean + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          gameBoard[Ocean + MAX_Lab - 10, Ocean + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
        }
      }
      // Paints 9 by 9 squares of the clearing fill. The centre square at MAX_Lab/2-5 is always
      // painted; in classic mode eight more are added at the corners and edge midpoints, at offset
      // 5 or MAX_Lab-15 from the inner edge. With MAX_Lab 128 the centre square covers 59..67 on
      // both axes.
      for (int a = 0; a < 9; ++a)
      {
        for (int b = 0; b < 9; ++b)
        {
          if (bClassic)
          {
            gameBoard[Ocean + a + 5, Ocean + b + 5].Ground = (TileIndex) (2700 + RandNext(15) + 1);
            gameBoard[Ocean + a + MAX_Lab - 15, Ocean + b + 5].Ground = (TileIndex) (2700 + RandNext(15) + 1);
            gameBoard[Ocean + a + 5, Ocean + b + MAX_Lab - 15].Ground = (TileIndex) (2700 + RandNext(15) + 1);
            gameBoard[Ocean + a + MAX_Lab - 15, Ocean + b + MAX_Lab - 15].Ground = (TileIndex) (2700 + RandNext(15) + 1);
            gameBoard[Ocean + a + MAX_Lab / 2 - 5, Ocean + b + 5].Ground = (TileIndex) (2700 + RandNext(15) + 1);
            gameBoard[Ocean + a + MAX_Lab / 2 - 5, Ocean + MAX_Lab - 15 + b].Ground = (TileIndex) (2700 + RandNext(15) + 1);
            gameBoard[Ocean + a + 5, Ocean + b + MAX_Lab / 2 - 5].Ground = (TileIndex) (2700 + RandNext(15) + 1);
            gameBoard[Ocean + MAX_Lab - 15 + a, Ocean + b + MAX_Lab / 2 - 5].Ground = (TileIndex) (2700 + RandNext(15) + 1);
          }
          gameBoard[Ocean + a + MAX_Lab / 2 - 5, Ocean + b + MAX_Lab / 2 - 5].Ground = (TileIndex) (2700 + RandNext(15) + 1);
        }
      }
      // Classic mode marks four squares here, plus the top-middle one, with Middle 3031 at the
      // centre cell (offset 4, 4) and 3001 at the four corner cells (offsets 0 and 8). The first
      // two set cx and cy relative to the inner edge and add Ocean at each write; the others fold
      // Ocean into cx and cy. Both forms reach the same kind of cells.
      if (bClassic)
      {
        cx = 5;
        cy = 5;
        gameBoard[Ocean + cx + 4, Ocean + cy + 4].Middle = (TileIndex) 3031;
        gameBoard[Ocean + cx, Ocean + cy].Middle = (TileIndex) 3001;
        gameBoard[Ocean + cx, Ocean + cy + 8].Middle = (TileIndex) 3001;
        gameBoard[Ocean + cx + 8, Ocean + cy + 8].Middle = (TileIndex) 3001;
        gameBoard[Ocean + cx + 8, Ocean + cy].Middle = (TileIndex) 3001;
        cx = MAX_Lab - 15;
        cy = 5;
        gameBoard[Ocean + cx + 4, Ocean + cy + 4].Middle = (TileIndex) 3031;
        gameBoard[Ocean + cx, Ocean + cy].Middle = (TileIndex) 3001;
        gameBoard[Ocean + cx, Ocean + cy + 8].Middle = (TileIndex) 3001;
        gameBoard[Ocean + cx + 8, Ocean + cy + 8].Middle = (TileIndex) 3001;
        gameBoard[Ocean + cx + 8, Ocean + cy].Middle = (TileIndex) 3001;
        cx = Ocean + 5;
        cy = Ocean + MAX_Lab - 15;
        gameBoard[cx + 4, cy + 4].Middle = (TileIndex) 3031;
        gameBoard[cx, cy].Middle = (TileIndex) 3001;
        gameBoard[cx, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy].Middle = (TileIndex) 3001;
        cx = Ocean + MAX_Lab - 15;
        cy = Ocean + MAX_Lab - 15;
        gameBoard[cx + 4, cy + 4].Middle = (TileIndex) 3031;
        gameBoard[cx, cy].Middle = (TileIndex) 3001;
        gameBoard[cx, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy].Middle = (TileIndex) 3001;
        cx = Ocean + MAX_Lab / 2 - 5;
        cy = Ocean + 5;
        gameBoard[cx, cy].Middle = (TileIndex) 3001;
        gameBoard[cx, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy].Middle = (TileIndex) 3001;
        gameBoard[cx + 4, cy + 4].Middle = (TileIndex) 3031;
      }
      // The northern feature is built in every mode. From the top-middle square, a corridor three
      // cells wide runs 20 rows down, starting just below the square, into a 7 by 7 room. With
      // MAX_Lab 128 and Ocean 16, cx is 75 and cy is 21, so the corridor covers x 78..80, y
      // 30..49, and the room covers x 76..82, y 50..56.
      cx = Ocean + MAX_Lab / 2 - 5;
      cy = Ocean + 5;
      // The 575-based Middle goes one column west of the corridor, on the corridor's second row,
      // two rows below the square's last row.
      gameBoard[cx + 2, cy + 10].Middle = (TileIndex) (575 + RandNext(2) + 1);
      cx = Ocean + MAX_Lab / 2 - 5;
      cy = Ocean + 5;
      for (int a = 0; a < 20; ++a)
      {
        for (int b = 0; b < 3; ++b)
          gameBoard[cx + 3 + b, cy + 9 + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      for (int a = 0; a < 7; ++a)
      {
        for (int b = 0; b < 7; ++b)
          gameBoard[cx + 1 + b, cy + 29 + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      // On the room's middle row, cy+33, the east cell gets Ground 19647 and both the west and
      // east cells get Middle 579. The east cell therefore carries both values.
      gameBoard[cx + 1 + 6, cy + 29 + 4].Ground = (TileIndex) 19647;
      gameBoard[cx + 1, cy + 29 + 4].Middle = (TileIndex) 579;
      gameBoard[cx + 1 + 6, cy + 29 + 4].Middle = (TileIndex) 579;
      // The southern feature mirrors the northern one for the bottom-middle square at MAX_Lab-15.
      // Its corridor runs 20 rows upward from the square's top row cy, and its room covers rows
      // cy-19 to cy-25, with the same 19647 and 579 cells on the middle row cy-23.
      cx = Ocean + MAX_Lab / 2 - 5;
      cy = Ocean + MAX_Lab - 15;
      // Only classic mode gets the 3031 centre here. The four 3001 corners for this square are
      // written after the corridor, further down.
      if (bClassic)
        gameBoard[cx + 4, cy + 4].Middle = (TileIndex) 3031;
      gameBoard[cx + 2, cy - 2].Middle = (TileIndex) (575 + RandNext(2) + 1);
      for (int a = 0; a < 20; ++a)
      {
        for (int b = 0; b < 3; ++b)
          gameBoard[cx + 3 + b, cy - a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      for (int a = 0; a < 7; ++a)
      {
        for (int b = 0; b < 7; ++b)
          gameBoard[cx + 1 + b, cy - 19 - a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      gameBoard[cx + 1 + 6, cy - 19 - 4].Ground = (TileIndex) 19647;
      gameBoard[cx + 1, cy - 19 - 4].Middle = (TileIndex) 579;
      gameBoard[cx + 1 + 6, cy - 19 - 4].Middle = (TileIndex) 579;
      if (bClassic)
      {
        gameBoard[cx, cy].Middle = (TileIndex) 3001;
        gameBoard[cx, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy].Middle = (TileIndex) 3001;
      }
      // The centre square gets Middle 3031 in every mode. Loot of type 17, reported as Excalibur,
      // is then added on that same centre cell (cx+4, cy+4), with its animation taken from LT[17].
      cx = Ocean + MAX_Lab / 2 - 5;
      cy = Ocean + MAX_Lab / 2 - 5;
      gameBoard[cx + 4, cy + 4].Middle = (TileIndex) 3031;
      typ = 17;
      lootType = (LootTyp) LT[typ];
      // Excalibur's loot entry uses Modus 0 and Ctr 0, unlike the chests (Modus 8) and Diamonds
      // (Modus 5) placed later.
      loot = new LootItem()
      {
        Typ = typ,
        Animat = lootType.Animation,
        x = cx + 4,
        y = cy + 4,
        dir = 0,
        Modus = 0,
        Ctr = 0
      };
      AddLoot(loot);
      Report("Excalibur " + typ + " added !!");
      // A type 28 monster is added one cell up-left of the centre, and only when MapSize is above
      // 2 and bCentralWyvern is set. Its id is not written into Middle, so later zero-Middle tests
      // on gameBoard do not see it; only the 2-by-2 spacing test against the Monster list does.
      if (MapSize > 2 && bCentralWyvern)
      {
        mtype = (TMonsterTyp) MT[28];
        mon = new MonsterTyp
        {
          Aggro = mtype.StartAggro,
          x = cx + 3,
          y = cy + 3,
          dx = 0,
          dy = 0,
          fmode = 0,
          Modus = 0,
          Typ = 28,
          dir = RandNext(8),
          StealthCtr = 0,
          CountDown = 0,
          Live = mtype.Live
        };
        Monster.Add(mon);
      }
      // For MapSize above 1, eight monsters of type 17 plus RandNext(3) are placed around the
      // centre, one per entry of dirx and diry. Each is offset by that direction times 11 +
      // 5*MapSize, which is 21 for MapSize 2. Each gets FireCtr 200.
      if (MapSize > 1)
      {
        for (int index = 0; index < 8; ++index)
        {
          typ = 17 + RandNext(3);
          mon = new MonsterTyp();
          mtype = (TMonsterTyp) MT[typ];
          mon.x = cx + 4 + dirx[index] * (11 + 5 * MapSize);
          mon.y = cy + 4 + diry[index] * (11 + 5 * MapSize);
          mon.Aggro = mtype.StartAggro;
          mon.dx = 0;
          mon.dy = 0;
          mon.fmode = 0;
          mon.Modus = 0;
          mon.Typ = typ;
          mon.dir = 0;
          mon.StealthCtr = 0;
          mon.CountDown = 0;
          mon.Live = mtype.Live;
          mon.FireCtr = 200;
          id = Monster.Add(mon);
          // Writing 60000 plus the id returned by Monster.Add into Middle marks the cell, so every
          // later zero-Middle test treats it as taken.
          gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
        }
      }
      // The centre square's four corners get 3001 in every mode, after the monsters around it have
      // been placed.
      gameBoard[cx, cy].Middle = (TileIndex) 3001;
      gameBoard[cx, cy + 8].Middle = (TileIndex) 3001;
      gameBoard[cx + 8, cy + 8].Middle = (TileIndex) 3001;
      gameBoard[cx + 8, cy].Middle = (TileIndex) 3001;

      // Western feature: from the left-middle square, a corridor three rows high (cy+3..cy+5) runs
      // 20 cells east from cx+9 into a 7 by 7 room at cx+29..cx+35, rows cy+1..cy+7. The 575-based
      // Middle sits at (cx+10, cy+2), on the row just above the corridor.
      cx = Ocean + 5;
      cy = Ocean + MAX_Lab / 2 - 5;
      if (bClassic)
        gameBoard[cx + 4, cy + 4].Middle = (TileIndex) 3031;
      gameBoard[cx + 10, cy + 2].Middle = (TileIndex) (575 + RandNext(2) + 1);
      for (int a = 0; a < 20; ++a)
      {
        for (int b = 0; b < 3; ++b)
          gameBoard[cx + 9 + a, cy + b + 3].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      for (int a = 0; a < 7; ++a)
      {
        for (int b = 0; b < 7; ++b)
          gameBoard[cx + 29 + a, cy + b + 1].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      typ = 20;
      mon = new MonsterTyp();
      mtype = (TMonsterTyp) MT[typ];
      // The room's centre is (cx+32, cy+4), so this type 20 monster, with FireCtr 100, stands one
      // cell west of it and one cell above it.
      mon.x = cx + 29 + 3 - 1;
      mon.y = cy + 1 + 3 - 1;
      mon.Aggro = mtype.StartAggro;
      mon.dx = 0;
      mon.dy = 0;
      mon.fmode = 0;
      mon.Modus = 0;
      mon.Typ = typ;
      mon.dir = 0;
      mon.StealthCtr = 0;
      mon.CountDown = 0;
      mon.Live = mtype.Live;
      mon.FireCtr = 100;
      id = Monster.Add(mon);
      gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
      if (bClassic)
      {
        gameBoard[cx, cy].Middle = (TileIndex) 3001;
        gameBoard[cx, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy].Middle = (TileIndex) 3001;
      }
      // Eastern feature, built from the right-middle square at MAX_Lab-15. Its corridor runs 29
      // cells west, starting on the square's own west column cx, and its 7 by 7 room covers
      // cx-28..cx-22. The 575-based Middle is at (cx-2, cy+2), just west of the square.
      cx = Ocean + MAX_Lab - 15;
      cy = Ocean + MAX_Lab / 2 - 5;
      if (bClassic)
        gameBoard[cx + 4, cy + 4].Middle = (TileIndex) 3031;
      gameBoard[cx - 2, cy + 2].Middle = (TileIndex) (575 + RandNext(2) + 1);
      for (int a = 0; a < 29; ++a)
      {
        for (int b = 0; b < 3; ++b)
          gameBoard[cx - a, cy + b + 3].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      for (int a = 0; a < 7; ++a)
      {
        for (int b = 0; b < 7; ++b)
          gameBoard[cx - 28 + a, cy + b + 1].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      typ = 20;
      mon = new MonsterTyp();
      mtype = (TMonsterTyp) MT[typ];
      // cx-28-3+5 is cx-26, one cell west of the room's centre (cx-25, cy+4). This is the last new
      // monster object before the boss of the eastern area, which reuses the variable mon.
      mon.x = cx - 28 - 3 + 5;
      mon.y = cy + 1 + 3;
      mon.Aggro = mtype.StartAggro;
      mon.dx = 0;
      mon.dy = 0;
      mon.fmode = 0;
      mon.Modus = 0;
      mon.Typ = typ;
      mon.dir = 0;
      mon.StealthCtr = 0;
      mon.CountDown = 0;
      mon.Live = mtype.Live;
      mon.FireCtr = 100;
      id = Monster.Add(mon);
      gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
      if (bClassic)
      {
        gameBoard[cx, cy].Middle = (TileIndex) 3001;
        gameBoard[cx, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy + 8].Middle = (TileIndex) 3001;
        gameBoard[cx + 8, cy].Middle = (TileIndex) 3001;
      }
      // Four small clearings, 5 wide and 4 high, sit at sector+10 and 3*sector-10 on each axis,
      // which is 42 and 86 for sector 32. Each covers cx-2..cx+2 and cy-2..cy+1 around its point.
      cx = Ocean + sector + 10;
      cy = Ocean + sector + 10;
      for (int a = 0; a < 5; ++a)
      {
        for (int b = 0; b < 4; ++b)
          gameBoard[cx + a - 2, b + cy - 2].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      // The point itself gets Middle 2325 + RandNext(2)*2 + 7; a draw of 0 gives 2332 and a draw
      // of 1 gives 2334.
      gameBoard[cx, cy].Middle = (TileIndex) (2325 + RandNext(2) * 2 + 6 + 1);
      cx = Ocean + 3 * sector - 10;
      cy = Ocean + sector + 10;
      for (int a = 0; a < 5; ++a)
      {
        for (int b = 0; b < 4; ++b)
          gameBoard[cx + a - 2, b + cy - 2].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      gameBoard[cx, cy].Middle = (TileIndex) (2325 + RandNext(2) * 2 + 6 + 1);
      cx = Ocean + 3 * sector - 10;
      cy = Ocean + 3 * sector - 10;
      for (int a = 0; a < 5; ++a)
      {
        for (int b = 0; b < 4; ++b)
          gameBoard[cx + a - 2, b + cy - 2].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      gameBoard[cx, cy].Middle = (TileIndex) (2325 + RandNext(2) * 2 + 6 + 1);
      cx = Ocean + sector + 10;
      cy = Ocean + 3 * sector - 10;
      for (int a = 0; a < 5; ++a)
      {
        for (int b = 0; b < 4; ++b)
          gameBoard[cx + a - 2, b + cy - 2].Ground = (TileIndex) (2700 + RandNext(15) + 1);
      }
      gameBoard[cx, cy].Middle = (TileIndex) (2325 + RandNext(2) * 2 + 6 + 1);
      // Unless bRevealMap is set, the Visible layer of the eastern walled area is cleared. The
      // area spans MAX_Lab+sector up to 2*MAX_Lab-sector on a, shifted right by 2*Ocean, and
      // sector up to MAX_Lab-sector on b, shifted down by Ocean. With MAX_Lab 128 and Ocean 16
      // that is x 192..255 and y 48..111, a square two sectors wide.
      if (!bRevealMap)
      {
        for (int a = MAX_Lab + sector; a < MAX_Lab * 2 - sector; ++a)
        {
          for (int b = sector; b < MAX_Lab - sector; ++b)
            gameBoard[2 * Ocean + a, Ocean + b].Visible = TileIndex.Empty;
        }
      }
      // Fills the eastern area with floor and builds its double wall. The fill bounds stop one
      // short of the hidden region on each axis, leaving the last column and row for the outer
      // wall lines written inside the loop.
      for (int a = MAX_Lab + sector; a < MAX_Lab * 2 - sector - 1; ++a)
      {
        for (int b = sector; b < MAX_Lab - sector - 1; ++b)
        {
          // When RandNext(10) returns 0 the floor tile is 3105-based; otherwise it is 3090-based.
          if (RandNext(10) == 0)
            gameBoard[2 * Ocean + a, Ocean + b].Ground = (TileIndex) (3105 + RandNext(8) + 1);
          else
            gameBoard[2 * Ocean + a, Ocean + b].Ground = (TileIndex) (3090 + RandNext(15) + 1);
          // The wall cells are written inside the a, b loop, but their positions depend only on b
          // or on neither. Each is rewritten on every pass of a, and the last pass decides its
          // random tile and the (a+b) % 10 test. On the outer east column, cells where a+b is a
          // multiple of ten get 546 instead of the 510-based tile.
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 1, Ocean + b].Middle = (TileIndex) 546;
          else
            gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 1, Ocean + b].Middle = (TileIndex) (510 + RandNext(2) * 4 + 1);
          // The inner east wall column, one west of the outer one, always takes a 512-based tile.
          gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 2, Ocean + b].Middle = (TileIndex) (512 + RandNext(2) * 4 + 1);
          // The west wall pair sits at MAX_Lab+sector and the column east of it. The outer column
          // gets 512-based tiles; the inner one gets 510-based tiles, or 550 where a+b is a
          // multiple of ten.
          gameBoard[2 * Ocean + MAX_Lab + sector, Ocean + b].Middle = (TileIndex) (512 + RandNext(2) * 4 + 1);
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + MAX_Lab + sector + 1, Ocean + b].Middle = (TileIndex) 550;
          else
            gameBoard[2 * Ocean + MAX_Lab + sector + 1, Ocean + b].Middle = (TileIndex) (510 + RandNext(2) * 4 + 1);
          // The north wall lies along y = Ocean+sector and uses b as the x offset from
          // 2*Ocean+MAX_Lab, so it starts at the west wall column. The row below it gets 511-based
          // tiles, or 551 every tenth.
          gameBoard[2 * Ocean + MAX_Lab + b, Ocean + sector].Middle = (TileIndex) (513 + RandNext(2) * 4 + 1);
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + MAX_Lab + b + 1, Ocean + sector + 1].Middle = (TileIndex) 551;
          else
            gameBoard[2 * Ocean + MAX_Lab + b + 1, Ocean + sector + 1].Middle = (TileIndex) (511 + RandNext(2) * 4 + 1);
          // The south wall pair uses rows Ocean+3*sector-2 and -1 with the same scheme, and 547 as
          // its tenth tile.
          gameBoard[2 * Ocean + MAX_Lab + b, Ocean + 3 * sector - 2].Middle = (TileIndex) (513 + RandNext(2) * 4 + 1);
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + MAX_Lab + b + 1, Ocean + 3 * sector - 1].Middle = (TileIndex) 547;
          else
            gameBoard[2 * Ocean + MAX_Lab + b + 1, Ocean + 3 * sector - 1].Middle = (TileIndex) (511 + RandNext(2) * 4 + 1);
          // Fixed tiles close the four corners of the double wall. In each pass they are written
          // after the side walls, so the corner cells keep these values over the side tiles
          // written on them.
          gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 1, Ocean + 3 * sector - 1].Middle = (TileIndex) 520;
          gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 2, Ocean + 3 * sector - 2].Middle = (TileIndex) 541;
          gameBoard[2 * Ocean + MAX_Lab + sector, Ocean + 3 * sector - 1].Middle = (TileIndex) 521;
          gameBoard[2 * Ocean + MAX_Lab + sector + 1, Ocean + 3 * sector - 2].Middle = (TileIndex) 523;
          gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 1, Ocean + sector].Middle = (TileIndex) 519;
          gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 2, Ocean + sector + 1].Middle = (TileIndex) 525;
          gameBoard[2 * Ocean + MAX_Lab * 2 - sector - 1, Ocean + sector + 1].Middle = (TileIndex) 511;
          gameBoard[2 * Ocean + MAX_Lab + sector, Ocean + sector].Middle = (TileIndex) 522;
          gameBoard[2 * Ocean + MAX_Lab + sector + 1, Ocean + sector + 1].Middle = (TileIndex) 524;
        }
      }
      // Places a 2655 + RandNext(2)*30 + 1 Middle ten cells inside each inner corner of the
      // eastern area. Here Ocean, sector and MAX_Lab are folded into cx and cy differently from
      // the loop above. With MAX_Lab 128 and Ocean 16 the four points are x 202 or 246 and y 58 or
      // 102.
      cx = Ocean * 2 + 10;
      cy = Ocean + 10;
      gameBoard[MAX_Lab + sector + cx, sector + cy].Middle = (TileIndex) (2655 + RandNext(2) * 30 + 1);
      cx = Ocean * 2 + sector * 2 - 10;
      cy = Ocean + 10;
      gameBoard[MAX_Lab + sector + cx, sector + cy].Middle = (TileIndex) (2655 + RandNext(2) * 30 + 1);
      cy = Ocean + sector * 2 - 10;
      cx = Ocean * 2 + 10;
      gameBoard[MAX_Lab + sector + cx, sector + cy].Middle = (TileIndex) (2655 + RandNext(2) * 30 + 1);
      cx = Ocean * 2 + sector * 2 - 10;
      cy = Ocean + sector * 2 - 10;
      gameBoard[MAX_Lab + sector + cx, sector + cy].Middle = (TileIndex) (2655 + RandNext(2) * 30 + 1);
      // Middle 3031 goes at the centre of the eastern area, which is (224, 80) with MAX_Lab 128
      // and Ocean 16, and at four points ten cells in from the middle of each wall: (224, 58),
      // (224, 102), (202, 80) and (246, 80).
      gameBoard[2 * Ocean + MAX_Lab + sector + sector, Ocean + sector + 10].Middle = (TileIndex) 3031;
      gameBoard[2 * Ocean + MAX_Lab + sector + sector, Ocean + MAX_Lab - sector - 10].Middle = (TileIndex) 3031;
      gameBoard[2 * Ocean + MAX_Lab + sector + 10, Ocean + sector + sector].Middle = (TileIndex) 3031;
      gameBoard[2 * Ocean + 2 * MAX_Lab - sector - 10, Ocean + sector + sector].Middle = (TileIndex) 3031;
      gameBoard[2 * Ocean + MAX_Lab + sector + sector, Ocean + sector + sector].Middle = (TileIndex) 3031;
      // The type 27 monster, with FireCtr 100, stands two cells west of the centre. The variable
      // mon is not created anew here; all the fields set below are assigned again before
      // Monster.Add.
      typ = 27;
      mtype = (TMonsterTyp) MT[typ];
      mon.Aggro = mtype.StartAggro;
      mon.x = 2 * Ocean + MAX_Lab + sector + sector - 2;
      mon.y = Ocean + sector + sector;
      mon.dx = 0;
      mon.dy = 0;
      mon.fmode = 0;
      mon.Modus = 0;
      mon.Typ = typ;
      mon.dir = 0;
      mon.StealthCtr = 0;
      mon.CountDown = 0;
      mon.Live = mtype.Live;
      mon.FireCtr = 100;
      id = Monster.Add(mon);
      gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
      // mon.x+2 and mon.y+4 put a 2481-based Middle on the centre column, four rows below the
      // centre.
      gameBoard[mon.x + 2, mon.y + 4].Middle = (TileIndex) (2481 + RandNext(2) * 2 + 1);
      // half is sector/2, which is 16 for sector 32, and splits the eastern area into a 4 by 4
      // grid of half-sized cells. The walls and crosses use the three inner grid lines at half,
      // 2*half and 3*half.
      int half = sector / 2;
      for (int a = 0; a < 3; ++a)
      {
        if (a != 1)
        {
          // The four InnerWall variants are called only for the outer lines, a = 0 and a = 2, so
          // nothing is added on the middle line.
          this.InnerWall(half * (1 + a), half / 2 - half / 8);
          this.InnerWall2(half * (1 + a), 2 * sector - 3);
          this.InnerWall3(1, half * (1 + a));
          this.InnerWall4(2 * sector - 2, half * (1 + a));
        }
        for (int b = 0; b < 3; ++b)
        {
          // InnerCross is called at all nine crossings of the inner lines except the middle one, a
          // = b = 1, which gives eight calls.
          if (a != 1 || b != 1)
            this.InnerCross(half * (1 + a), half * (1 + b));
        }
      }
      // A second pass over the same 4 by 4 grid of half-sized cells fills each cell with markers,
      // props, monsters and loot. Quarter[dqx, dqy], read as 0, 1 or 2, decides which kinds appear
      // and shifts their type numbers.
      for (int dqx = 0; dqx < 4; ++dqx)
      {
        for (int dqy = 0; dqy < 4; ++dqy)
        {
          bool placed = false;
          // Three markers go in every cell, with Middle 3006, 3007 and 3008 for levels 0, 1 and 2.
          // placed is reset after each level so the next level draws again.
          for (int level = 0; level < 3; ++level)
          {
            while (!placed)
            {
              // Draws stay at least 4*MapSize from the cell's left and top edges; with MapSize 1
              // and half 16 the offset comes from RandNext(4, 11). There is no try limit.
              tx = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4 * MapSize, half - 5 * MapSize);
              ty = Ocean + sector + dqy * half + RandNext(4 * MapSize, half - 5 * MapSize);
              // Only a zero Middle is required, so walls and earlier markers are avoided, while
              // the floor value itself is ignored.
              if ((int) gameBoard[tx, ty].Middle == 0)
              {
                placed = true;
                gameBoard[tx, ty].Middle = (TileIndex) (3005 + level + 1);
                // Around a marker, the 3 by 3 block gets 3105-based floor wherever Middle is still
                // zero. Walls, other objects and the marker itself keep their Ground.
                for (int oy = -1; oy <= 1; ++oy)
                {
                  for (int ox = -1; ox <= 1; ++ox)
                  {
                    if ((int) gameBoard[tx + ox, ty + oy].Middle == 0)
                      gameBoard[tx + ox, ty + oy].Ground = (TileIndex) (3105 + RandNext(8) + 1);
                  }
                }
              }
            }
            placed = false;
          }
          // Each of the Sarkophags gets one draw only. A spot is used if its Middle is Empty and
          // none of its eight neighbours from dirx and diry has a positive Middle; a failed draw
          // is lost, so fewer than Sarkophags may appear.
          for (int n = 0; n < Sarkophags; ++n)
          {
            tx = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
            ty = Ocean + sector + dqy * half + RandNext(4, half - 5);
            bool placeFree = gameBoard[tx, ty].Middle == TileIndex.Empty;
            for (int d = 0; d < 8; ++d)
            {
              if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle > 0)
                placeFree = false;
            }
            if (placeFree)
              gameBoard[tx, ty].Middle = (TileIndex) (22 + RandNext(4) + 1);
          }
          // Each sand patch starts at a random point of the cell and walks east for length
          // columns. Its top row moves by RandNext(3) - 1 on every column, so the patch wanders up
          // and down.
          for (int n = 0; n < SandAreas; ++n)
          {
            int startX = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
            int startY = Ocean + sector + dqy * half + RandNext(4, half - 5);
            // The width starts at RandNext(4) + 2 and is kept at least 3; a width above 10 is set
            // to 9.
            int width = RandNext(4) + 2;
            int length = 3 + RandNext(7);
            for (int col = 0; col < length; ++col)
            {
              tx = startX + col;
              startY += RandNext(3) - 1;
              if (dqy > 0 && dqy < length - 1)
                width += RandNext(3) - 1;
              if (width < 3)
                width = 3;
              if (width > 10)
                width = 9;
              for (int row = 0; row < width; ++row)
              {
                ty = startY + row;
                // A cell is painted only inside the board bounds, with x below 2*Ocean + 2*MAX_Lab
                // - 1, a zero Middle and a positive Ground, so walls, markers and props keep their
                // tiles.
                if (ty > 0 && ty < MAX_Lab + 2 * Ocean - 1 && tx > 0 && tx < 2 * Ocean + MAX_Lab * 2 - 1 &&
                    (int) gameBoard[tx, ty].Middle == 0 && (int) gameBoard[tx, ty].Ground > 0)
                {
                  // 4410 + RandNext(3) + 12 + RandNext(6)*15 + 1 picks one of three neighbouring
                  // values and steps them by 15 up to five times; draws of 1 and 2 give 4410 + 1 +
                  // 12 + 30 + 1 = 4454.
                  int tile = 4410 + RandNext(3) + 12 + RandNext(6) * 15 + 1;
                  gameBoard[tx, ty].Ground = (TileIndex) tile;
                  // The first and last column and the top and bottom row of the patch go back to
                  // the clearing fill, so each patch is framed by it.
                  if (col == 0 || col == length - 1 || row == 0 || row == width - 1)
                    gameBoard[tx, ty].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                }
              }
            }
          }
          // Props per cell number MapSize*MapSize/2 in integer division, so MapSize 1 gives none
          // and MapSize 3 gives 4. A spot must meet the same free-cell rule as the Sarkophags.
          for (int n = 0; n < MapSize * MapSize / 2; ++n)
          {
            tx = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
            ty = Ocean + sector + dqy * half + RandNext(4, half - 5);
            bool placeFree = gameBoard[tx, ty].Middle == TileIndex.Empty;
            for (int d = 0; d < 8; ++d)
            {
              if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle > 0)
                placeFree = false;
            }
            if (placeFree)
            {
              // Quarter 0 and 1 each use one base value. Quarter 2 picks the 142 base when
              // RandNext(5) returns 0, else the 83 base when RandNext(3) returns 0, else the 69
              // base. Any other Quarter value leaves the cell empty.
              switch (Quarter[dqx, dqy])
              {
                case 0:
                  gameBoard[tx, ty].Middle = (TileIndex) (100 + RandNext(5) + 1);
                  break;
                case 1:
                  gameBoard[tx, ty].Middle = (TileIndex) (113 + RandNext(7) + 1);
                  break;
                case 2:
                  if (RandNext(5) == 0)
                    gameBoard[tx, ty].Middle = (TileIndex) (142 + RandNext(3) + 1);
                  else if (RandNext(3) == 0)
                    gameBoard[tx, ty].Middle = (TileIndex) (83 + RandNext(4) + 1);
                  else
                    gameBoard[tx, ty].Middle = (TileIndex) (69 + RandNext(6) + 1);
                  break;
              }
            }
          }
          // Minotaurs of type 7 go into every cell of the eastern area. Each makes up to 998
          // draws, because the counter is incremented before it is compared with 999, and gives up
          // if none passes.
          for (int n = 0; n < Minotaurs; ++n)
          {
            mon = new MonsterTyp();
            bool ok = false;
            int tries = 0;
            while (!ok && ++tries < 999)
            {
              mon.x = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
              mon.y = Ocean + sector + dqy * half + RandNext(4, half - 5);
              // A draw needs a zero Middle. It must also not share a 2-by-2 block, found by
              // halving x and y, with any monster already in the list; for example x 10 and x 11
              // both halve to 5.
              if ((int) gameBoard[mon.x, mon.y].Middle == 0)
                ok = true;
              if (ok)
              {
                for (int m = 0; m < Monster.Count; ++m)
                {
                  MonsterTyp other = (MonsterTyp) Monster[m];
                  if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                    ok = false;
                }
              }
            }
            if (ok)
            {
              mtype = (TMonsterTyp) MT[7];
              mon.Aggro = mtype.StartAggro;
              mon.dx = 0;
              mon.dy = 0;
              mon.fmode = 0;
              mon.Modus = 0;
              mon.Typ = 7;
              // dir cycles through 0..7 with n, and CountDown steps by 5 modulo 30 (0, 5, 10, 15,
              // 20, 25, 0, ...), so monsters of one batch get different starting values.
              mon.dir = n % 8;
              mon.StealthCtr = 0;
              mon.CountDown = n * 5 % 30;
              mon.Live = mtype.Live;
              id = Monster.Add(mon);
              gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
            }
          }
          // Ghosts (type 14) appear only in cells with Quarter above 0 and use the same draws,
          // spacing rule and staggered values as the minotaurs.
          if (Quarter[dqx, dqy] > 0)
          {
            for (int n = 0; n < Ghosts; ++n)
            {
              mon = new MonsterTyp();
              bool ok = false;
              int tries = 0;
              while (!ok && ++tries < 999)
              {
                mon.x = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
                mon.y = Ocean + sector + dqy * half + RandNext(4, half - 5);
                if ((int) gameBoard[mon.x, mon.y].Middle == 0)
                  ok = true;
                if (ok)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      ok = false;
                  }
                }
              }
              if (ok)
              {
                mtype = (TMonsterTyp) MT[14];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 14;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          // Skeletons appear only when MapSize is above 1.
          if (MapSize > 1)
          {
            for (int n = 0; n < Skeletons; ++n)
            {
              mon = new MonsterTyp();
              bool ok = false;
              int tries = 0;
              while (!ok && ++tries < 999)
              {
                mon.x = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
                mon.y = Ocean + sector + dqy * half + RandNext(4, half - 5);
                if ((int) gameBoard[mon.x, mon.y].Middle == 0)
                  ok = true;
                if (ok)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      ok = false;
                  }
                }
              }
              if (ok)
              {
                // The type is 23 + RandNext(Quarter + 1), so a higher Quarter widens the choice:
                // Quarter 2 can give 23, 24 or 25.
                typ = 23 + RandNext(Quarter[dqx, dqy] + 1);
                mtype = (TMonsterTyp) MT[typ];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = typ;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          // LavaGolems (type 26) appear only where Quarter is above 1.
          if (Quarter[dqx, dqy] > 1)
          {
            for (int n = 0; n < LavaGolems; ++n)
            {
              mon = new MonsterTyp();
              bool ok = false;
              int tries = 0;
              while (!ok && ++tries < 999)
              {
                mon.x = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
                mon.y = Ocean + sector + dqy * half + RandNext(4, half - 5);
                if ((int) gameBoard[mon.x, mon.y].Middle == 0)
                  ok = true;
                if (ok)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      ok = false;
                  }
                }
              }
              if (ok)
              {
                mtype = (TMonsterTyp) MT[26];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 26;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          // TombStones is the number of further monsters with FireCtr 100 placed by the same
          // rules.
          for (int n = 0; n < TombStones; ++n)
          {
            mon = new MonsterTyp();
            bool ok = false;
            int tries = 0;
            while (!ok && ++tries < 999)
            {
              mon.x = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
              mon.y = Ocean + sector + dqy * half + RandNext(4, half - 5);
              if ((int) gameBoard[mon.x, mon.y].Middle == 0)
                ok = true;
              if (ok)
              {
                for (int m = 0; m < Monster.Count; ++m)
                {
                  MonsterTyp other = (MonsterTyp) Monster[m];
                  if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                    ok = false;
                }
              }
            }
            if (ok)
            {
              // The type is 17 + Quarter + RandNext(2*Quarter); Quarter 1 gives 18 or 19, so both
              // the base and the spread rise with Quarter.
              typ = 17 + Quarter[dqx, dqy] + RandNext(Quarter[dqx, dqy] * 2);
              mtype = (TMonsterTyp) MT[typ];
              mon.Aggro = mtype.StartAggro;
              mon.dx = 0;
              mon.dy = 0;
              mon.fmode = 0;
              mon.Modus = 0;
              mon.Typ = typ;
              mon.dir = 0;
              mon.StealthCtr = 0;
              mon.CountDown = 0;
              mon.Live = mtype.Live;
              mon.FireCtr = 100;
              id = Monster.Add(mon);
              gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
            }
          }
          // Chests are loot with Modus 8. The draw repeats with no limit until it hits a cell
          // whose Middle is zero; existing loot on that cell is not checked.
          for (int n = 0; n < Chests; ++n)
          {
            bool done = false;
            while (!done)
            {
              tx = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
              ty = Ocean + sector + dqy * half + RandNext(4, half - 5);
              if ((int) gameBoard[tx, ty].Middle == 0)
              {
                // The loot type is 26 + Quarter: 26, 27 or 28 for Quarter 0, 1 or 2.
                typ = 26 + Quarter[dqx, dqy];
                lootType = (LootTyp) LT[typ];
                loot = new LootItem()
                {
                  Typ = typ,
                  Animat = lootType.Animation,
                  x = tx,
                  y = ty,
                  dir = 0,
                  Modus = 8,
                  Ctr = 0
                };
                AddLoot(loot);
                done = true;
              }
            }
          }
          // Diamonds are loot of type 19 + Quarter with Modus 5 and a starting Ctr from
          // RandNext(30), placed with the same unlimited draw as the chests.
          for (int n = 0; n < Diamonds; ++n)
          {
            bool done = false;
            while (!done)
            {
              tx = 2 * Ocean + MAX_Lab + sector + dqx * half + RandNext(4, half - 5);
              ty = Ocean + sector + dqy * half + RandNext(4, half - 5);
              if ((int) gameBoard[tx, ty].Middle == 0)
              {
                typ = 19 + Quarter[dqx, dqy];
                lootType = (LootTyp) LT[typ];
                loot = new LootItem()
                {
                  Typ = typ,
                  Animat = lootType.Animation,
                  x = tx,
                  y = ty,
                  dir = 0,
                  Modus = 5,
                  Ctr = RandNext(30)
                };
                AddLoot(loot);
                done = true;
              }
            }
          }
        }
      }
      // The last sector/2 columns up to 2*MAX_Lab are hidden over the full MAX_Lab height in every
      // mode, unlike the area before them, which bRevealMap can leave visible.
      for (int a = MAX_Lab * 2 - sector / 2; a < MAX_Lab * 2; ++a)
      {
        for (int b = 0; b < MAX_Lab; ++b)
          gameBoard[2 * Ocean + a, Ocean + b].Visible = TileIndex.Empty;
      }
      // A 2655-based Middle goes near the strip's lower end, sector/4 cells in from the east and
      // south limits.
      gameBoard[2 * Ocean + 2 * MAX_Lab - sector / 4, Ocean + MAX_Lab - sector / 4].Middle = (TileIndex) (2655 + RandNext(2) * 30 + 1);
      // Floor and double walls for the strip are built like those of the eastern area. Floor
      // covers columns 2*MAX_Lab - sector/2 + 1 to 2*MAX_Lab - 3 and rows 1 to MAX_Lab - 2.
      for (int a = 2 * MAX_Lab - sector / 2 + 1; a < 2 * MAX_Lab - 2; ++a)
      {
        for (int b = 1; b < MAX_Lab - 1; ++b)
        {
          if (RandNext(10) == 0)
            gameBoard[2 * Ocean + a, Ocean + b].Ground = (TileIndex) (3105 + RandNext(8) + 1);
          else
            gameBoard[2 * Ocean + a, Ocean + b].Ground = (TileIndex) (3090 + RandNext(15) + 1);
          // The east wall pair is at 2*MAX_Lab - 2 (outer, with 546 every tenth) and 2*MAX_Lab -
          // 3.
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + MAX_Lab * 2 - 2, Ocean + b].Middle = (TileIndex) 546;
          else
            gameBoard[2 * Ocean + MAX_Lab * 2 - 2, Ocean + b].Middle = (TileIndex) (510 + RandNext(2) * 4 + 1);
          // The west wall pair is at 2*MAX_Lab - sector/2 and one column east of it, with 550
          // every tenth on the inner column.
          gameBoard[2 * Ocean + MAX_Lab * 2 - sector / 2, Ocean + b].Middle = (TileIndex) (512 + RandNext(2) * 4 + 1);
          gameBoard[2 * Ocean + MAX_Lab * 2 - 3, Ocean + b].Middle = (TileIndex) (512 + RandNext(2) * 4 + 1);
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + MAX_Lab * 2 - sector / 2 + 1, Ocean + b].Middle = (TileIndex) 550;
          else
            gameBoard[2 * Ocean + MAX_Lab * 2 - sector / 2 + 1, Ocean + b].Middle = (TileIndex) (510 + RandNext(2) * 4 + 1);
          // Here the horizontal walls use a, the column, along the last two rows and the first two
          // rows of the main area's height, with 547 and 551 every tenth.
          gameBoard[2 * Ocean + a, MAX_Lab + Ocean - 2].Middle = (TileIndex) (513 + RandNext(2) * 4 + 1);
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + a, MAX_Lab + Ocean - 1].Middle = (TileIndex) 547;
          else
            gameBoard[2 * Ocean + a, MAX_Lab + Ocean - 1].Middle = (TileIndex) (511 + RandNext(2) * 4 + 1);
          gameBoard[2 * Ocean + a, Ocean].Middle = (TileIndex) (513 + RandNext(2) * 4 + 1);
          if ((a + b) % 10 == 0)
            gameBoard[2 * Ocean + a, Ocean + 1].Middle = (TileIndex) 551;
          else
            gameBoard[2 * Ocean + a, Ocean + 1].Middle = (TileIndex) (511 + RandNext(2) * 4 + 1);
          // As in the eastern area, fixed corner tiles are written after the sides in every pass,
          // so they keep those cells.
          gameBoard[2 * Ocean + 2 * MAX_Lab - 2, MAX_Lab + Ocean - 1].Middle = (TileIndex) 520;
          gameBoard[2 * Ocean + 2 * MAX_Lab - 3, MAX_Lab + Ocean - 2].Middle = (TileIndex) 541;
          gameBoard[2 * Ocean + 2 * MAX_Lab - sector / 2, MAX_Lab + Ocean - 1].Middle = (TileIndex) 521;
          gameBoard[2 * Ocean + 2 * MAX_Lab - sector / 2 + 1, MAX_Lab + Ocean - 2].Middle = (TileIndex) 523;
          gameBoard[2 * Ocean + MAX_Lab * 2 - 2, Ocean].Middle = (TileIndex) 519;
          gameBoard[2 * Ocean + MAX_Lab * 2 - 3, Ocean + 1].Middle = (TileIndex) 525;
          gameBoard[2 * Ocean + 2 * MAX_Lab - sector / 2, Ocean].Middle = (TileIndex) 522;
          gameBoard[2 * Ocean + 2 * MAX_Lab - sector / 2 + 1, Ocean + 1].Middle = (TileIndex) 524;
        }
      }
      // Level2Dungeon runs after both eastern regions are built and before the rivers, coasts and
      // the per-sector pass of the main area.
      this.Level2Dungeon();
      // crossingOffset shifts the Middle of a river crossing, written as 2745 + crossingOffset +
      // orient*3 + b. That gives 2755..2757 for orient 0 and 2758..2760 for orient 1.
      int crossingOffset = 10;

      // The 4 by 4 loop only acts on edge sectors away from the corners. rx 1 or 2 with ry 0
      // starts one river at the top edge and one at the bottom edge of that sector column; ry 1 or
      // 2 starts a river at the west edge when rx is 0 and at the east edge when rx is 3. That
      // makes eight rivers, each centred sector/2 into its sector.
      for (int rx = 0; rx < 4; ++rx)
      {
        for (int ry = 0; ry < 4; ++ry)
        {
          // bridgePlaced limits each river to one crossing, and every river block sets it back to
          // false before it starts.
          bool bridgePlaced = false;
          if (rx == 1 || rx == 2)
          {
            if (ry == 0)
            {
              bridgePlaced = false;
              // North river: tx is the centre column, Ocean + rx*sector + sector/2, and ty is the
              // first row of the main area. The mouth spans columns tx-2..tx+2 from row ty-1 down
              // to row ty+2.
              tx = Ocean + rx * sector + sector / 2;
              ty = Ocean;
              // The mouth's two top corners at ty-1 and its outer columns get bank tiles, while
              // its three middle columns get the same 2760-based fill as the first pass.
              gameBoard[tx - 2, ty - 1].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
              gameBoard[tx - 2, ty].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
              gameBoard[tx - 1, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + 1, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + 2, ty].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
              gameBoard[tx + 2, ty - 1].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
              for (int a = 1; a < 3; ++a)
              {
                gameBoard[tx - 2, ty + a].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                gameBoard[tx - 1, ty + a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx, ty + a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + 1, ty + a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + 2, ty + a].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
              }
              // Row ty+3 narrows the mouth from five columns to three, with bank tiles on both
              // outer cells and both inner cells.
              int edge = 3;
              gameBoard[tx - 2, ty + edge].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
              gameBoard[tx - 1, ty + edge].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
              gameBoard[tx, ty + edge].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + 1, ty + edge].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
              gameBoard[tx + 2, ty + edge].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
              // Rows ty+4..ty+7 form a channel three cells wide: bank tiles on tx-1 and tx+1 and
              // the 2760-based fill only on tx.
              for (int a = 4; a < 8; ++a)
              {
                gameBoard[tx - 1, ty + a].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                gameBoard[tx, ty + a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + 1, ty + a].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
              }
              // Rows ty+8..ty+10 take fixed 2806-, 2810- and 2808-based tiles across the channel.
              for (int a = 8; a < 11; ++a)
              {
                gameBoard[tx - 1, ty + a].Ground = (TileIndex) (2806 + RandNext(2) * 4 + 1);
                gameBoard[tx, ty + a].Ground = (TileIndex) (2810 + RandNext(2) * 4 + 1);
                gameBoard[tx + 1, ty + a].Ground = (TileIndex) (2808 + RandNext(2) * 4 + 1);
              }
              // Riverlength segments of three rows each follow, starting at row 11. Only this
              // north river caps the count at 6 on MapSize 1; the other three rivers use
              // Riverlength as it stands.
              int segments = Riverlength;
              if (MapSize == 1 && segments > 6)
                segments = 6;
              for (int seg = 0; seg < segments; ++seg)
              {
                // RandNext(3) makes each segment straight, a jog one column west, or a jog one
                // column east. A jog paints a bend over its three rows and then moves tx, so the
                // next segment continues from the new column; with tx 64, two west jogs and a
                // straight segment leave tx at 62.
                switch (RandNext(3))
                {
                  case 0:
                    // A straight segment covers rows 11+3*seg to 13+3*seg; seg 2 covers rows
                    // 17..19 below ty.
                    for (int a = 11 + seg * 3; a < 11 + seg * 3 + 3; ++a)
                    {
                      gameBoard[tx - 1, ty + a].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                      gameBoard[tx, ty + a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                      gameBoard[tx + 1, ty + a].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                      // On a straight row the centre cell gets Middle 1471 when RandNext(10)
                      // returns 0. Otherwise a crossing is laid when a second RandNext(10) returns
                      // 0, but only if this river has none yet.
                      if (RandNext(10) == 0)
                        gameBoard[tx, ty + a].Middle = (TileIndex) 1471;
                      else if (RandNext(10) == 0 && !bridgePlaced)
                      {
                        // Orient 0 lays the crossing across the row, from tx to tx+2. Orient 1
                        // lays it along the river, from the current row up to two rows north.
                        int orient = RandNext(2);
                        for (int b = 0; b < 3; ++b)
                        {
                          if (orient == 0)
                            gameBoard[tx + b, ty + a].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                          else
                            gameBoard[tx, ty + a - b].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                        }
                        bridgePlaced = true;
                      }
                    }
                    break;
                  case 1:
                    // West jog: the first row widens the bed to tx-2, the second carries the water
                    // over tx-2..tx+1, and the third closes the old east bank. After that, tx
                    // moves one column west.
                    int row1 = 11 + seg * 3;
                    gameBoard[tx - 2, ty + row1].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
                    gameBoard[tx - 1, ty + row1].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty + row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty + row1].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++row1;
                    gameBoard[tx - 2, ty + row1].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx - 1, ty + row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx, ty + row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty + row1].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++row1;
                    gameBoard[tx - 2, ty + row1].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx - 1, ty + row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx, ty + row1].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
                    gameBoard[tx + 1, ty + row1].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
                    --tx;
                    break;
                  case 2:
                    // East jog: the mirror of the west case. It widens to tx+2 and then moves tx
                    // one column east.
                    int row2 = 11 + seg * 3;
                    gameBoard[tx - 1, ty + row2].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty + row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty + row2].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
                    gameBoard[tx + 2, ty + row2].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                    ++row2;
                    gameBoard[tx - 1, ty + row2].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty + row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty + row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 2, ty + row2].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++row2;
                    gameBoard[tx - 1, ty + row2].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty + row2].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
                    gameBoard[tx + 1, ty + row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 2, ty + row2].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++tx;
                    break;
                }
                // After the last segment, one end row at 11 + 3*segments closes the river with
                // three cap tiles around the final tx; with six segments that is row 29 below ty.
                if (seg == segments - 1)
                {
                  int end = 11 + seg * 3 + 3;
                  gameBoard[tx - 1, ty + end].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                  gameBoard[tx, ty + end].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                  gameBoard[tx + 1, ty + end].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
                }
              }
            }
          }
          // South river: the same construction turned to run upward. It starts at ty = Ocean +
          // MAX_Lab - 2 and subtracts row offsets from ty where the north river adds them.
          if (rx == 1 || rx == 2)
          {
            if (ry == 0)
            {
              bridgePlaced = false;
              tx = Ocean + rx * sector + sector / 2;
              ty = Ocean + MAX_Lab - 2;
              // The mouth's two bottom corners at ty+2 get bank tiles, and the loop from -1 to 2
              // paints rows ty+1 up to ty-2.
              gameBoard[tx - 2, ty + 2].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
              gameBoard[tx + 2, ty + 2].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
              for (int a = -1; a < 3; ++a)
              {
                gameBoard[tx - 2, ty - a].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                gameBoard[tx - 1, ty - a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx, ty - a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + 1, ty - a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + 2, ty - a].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
              }
              int edge = 3;
              gameBoard[tx - 2, ty - edge].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
              gameBoard[tx - 1, ty - edge].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
              gameBoard[tx, ty - edge].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + 1, ty - edge].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
              gameBoard[tx + 2, ty - edge].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
              // The narrowing row, the channel and the fixed rows 8..10 follow at the same offsets
              // as the north river, counted upward.
              for (int a = 4; a < 8; ++a)
              {
                gameBoard[tx - 1, ty - a].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                gameBoard[tx, ty - a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + 1, ty - a].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
              }
              for (int a = 8; a < 11; ++a)
              {
                gameBoard[tx - 1, ty - a].Ground = (TileIndex) (2806 + RandNext(2) * 4 + 1);
                gameBoard[tx, ty - a].Ground = (TileIndex) (2810 + RandNext(2) * 4 + 1);
                gameBoard[tx + 1, ty - a].Ground = (TileIndex) (2808 + RandNext(2) * 4 + 1);
              }
              int segments = Riverlength;
              for (int seg = 0; seg < segments; ++seg)
              {
                // The segments follow the north river's pattern with rows counted upward, and the
                // bend tiles are mirrored top to bottom. The west jog still moves tx one column
                // west and the east jog one column east.
                switch (RandNext(3))
                {
                  case 0:
                    for (int a = 11 + seg * 3; a < 11 + seg * 3 + 3; ++a)
                    {
                      gameBoard[tx - 1, ty - a].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                      gameBoard[tx, ty - a].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                      gameBoard[tx + 1, ty - a].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                      if (RandNext(10) == 0)
                        gameBoard[tx, ty - a].Middle = (TileIndex) 1471;
                      else if (RandNext(10) == 0 && !bridgePlaced)
                      {
                        int orient = RandNext(2);
                        for (int b = 0; b < 3; ++b)
                        {
                          if (orient == 0)
                            gameBoard[tx + b, ty - a].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                          else
                            gameBoard[tx, ty - a - b].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                        }
                        bridgePlaced = true;
                      }
                    }
                    break;
                  case 1:
                    int row1 = 11 + seg * 3;
                    gameBoard[tx - 2, ty - row1].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                    gameBoard[tx - 1, ty - row1].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty - row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty - row1].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++row1;
                    gameBoard[tx - 2, ty - row1].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx - 1, ty - row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx, ty - row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty - row1].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++row1;
                    gameBoard[tx - 2, ty - row1].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx - 1, ty - row1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx, ty - row1].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
                    gameBoard[tx + 1, ty - row1].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                    --tx;
                    break;
                  case 2:
                    int row2 = 11 + seg * 3;
                    gameBoard[tx - 1, ty - row2].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty - row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty - row2].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
                    gameBoard[tx + 2, ty - row2].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
                    ++row2;
                    gameBoard[tx - 1, ty - row2].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty - row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 1, ty - row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 2, ty - row2].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++row2;
                    gameBoard[tx - 1, ty - row2].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
                    gameBoard[tx, ty - row2].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
                    gameBoard[tx + 1, ty - row2].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + 2, ty - row2].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                    ++tx;
                    break;
                }
                // The end row sits 11 + 3*segments above ty, with cap tiles mirrored from the
                // north river.
                if (seg == segments - 1)
                {
                  int end = 11 + seg * 3 + 3;
                  gameBoard[tx - 1, ty - end].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
                  gameBoard[tx, ty - end].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                  gameBoard[tx + 1, ty - end].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                }
              }
            }
          }
          // West river: the same pieces turned on their side. tx is Ocean, ty is the centre row of
          // sector ry, and column offsets are added to tx where the north river adds rows.
          if (ry == 1 || ry == 2)
          {
            if (rx == 0)
            {
              bridgePlaced = false;
              tx = Ocean;
              ty = Ocean + ry * sector + sector / 2;
              // outer = -1 paints the mouth's first column inside the margin, one column west of
              // the main area, with bank tiles at its two ends.
              int outer = -1;
              gameBoard[tx + outer, ty - 2].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
              gameBoard[tx + outer, ty - 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + outer, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + outer, ty + 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + outer, ty + 2].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
              for (int a = 0; a < 3; ++a)
              {
                gameBoard[tx + a, ty - 2].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                gameBoard[tx + a, ty - 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + a, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + a, ty + 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + a, ty + 2].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
              }
              int edge = 3;
              gameBoard[tx + edge, ty - 2].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
              gameBoard[tx + edge, ty - 1].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
              gameBoard[tx + edge, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx + edge, ty + 1].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
              gameBoard[tx + edge, ty + 2].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
              // The channel runs east over columns tx+4..tx+7 with rows ty-1 and ty+1 as banks and
              // only ty filled; columns tx+8..tx+10 take the fixed tiles.
              for (int a = 4; a < 8; ++a)
              {
                gameBoard[tx + a, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                gameBoard[tx + a, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx + a, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
              }
              for (int a = 8; a < 11; ++a)
              {
                gameBoard[tx + a, ty - 1].Ground = (TileIndex) (2806 + RandNext(2) * 4 + 1);
                gameBoard[tx + a, ty].Ground = (TileIndex) (2810 + RandNext(2) * 4 + 1);
                gameBoard[tx + a, ty + 1].Ground = (TileIndex) (2808 + RandNext(2) * 4 + 1);
              }
              // The segments run three columns each, starting at column 11. The jogs move ty
              // instead of tx: case 1 moves ty one row up and case 2 moves it one row down.
              int segments = Riverlength;
              for (int seg = 0; seg < segments; ++seg)
              {
                switch (RandNext(3))
                {
                  case 0:
                    for (int a = 11 + seg * 3; a < 11 + seg * 3 + 3; ++a)
                    {
                      gameBoard[tx + a, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                      gameBoard[tx + a, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                      gameBoard[tx + a, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                      if (RandNext(10) == 0)
                        gameBoard[tx + a, ty].Middle = (TileIndex) 1471;
                      else if (RandNext(10) == 0 && !bridgePlaced)
                      {
                        int orient = RandNext(2);
                        for (int b = 0; b < 3; ++b)
                        {
                          if (orient == 0)
                            gameBoard[tx + a + b, ty].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                          else
                            gameBoard[tx + a, ty - b].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                        }
                        bridgePlaced = true;
                      }
                    }
                    break;
                  case 1:
                    // Upward jog: the first column widens the bed to ty-2, the second carries
                    // water over ty-2..ty, and the third closes the old south bank. Then ty moves
                    // one row up.
                    int col1 = 11 + seg * 3;
                    gameBoard[tx + col1, ty - 2].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col1, ty - 1].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col1, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col1, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++col1;
                    gameBoard[tx + col1, ty - 2].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col1, ty - 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col1, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col1, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++col1;
                    gameBoard[tx + col1, ty - 2].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col1, ty - 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col1, ty].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col1, ty + 1].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
                    --ty;
                    break;
                  case 2:
                    // Downward jog: the mirror case. It widens to ty+2 and then moves ty one row
                    // down.
                    int col2 = 11 + seg * 3;
                    gameBoard[tx + col2, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col2, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col2, ty + 1].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col2, ty + 2].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                    ++col2;
                    gameBoard[tx + col2, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col2, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col2, ty + 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col2, ty + 2].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++col2;
                    gameBoard[tx + col2, ty - 1].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col2, ty].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
                    gameBoard[tx + col2, ty + 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx + col2, ty + 2].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++ty;
                    break;
                }
                if (seg == segments - 1)
                {
                  // The end column sits at 11 + 3*segments east of tx and closes the river with
                  // three cap tiles.
                  int end = 11 + seg * 3 + 3;
                  gameBoard[tx + end, ty - 1].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                  gameBoard[tx + end, ty].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                  gameBoard[tx + end, ty + 1].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
                }
              }
            }
          }
          // East river: the mirror of the west one. It starts at tx = Ocean + MAX_Lab - 2,
          // subtracts column offsets from tx, and its jogs move ty as well.
          if (ry == 1 || ry == 2)
          {
            if (rx == 3)
            {
              bridgePlaced = false;
              tx = Ocean + MAX_Lab - 2;
              ty = Ocean + ry * sector + sector / 2;
              for (int a = -1; a < 3; ++a)
              {
                gameBoard[tx - a, ty - 2].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                gameBoard[tx - a, ty - 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx - a, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx - a, ty + 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx - a, ty + 2].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
              }
              // The mouth's two outer corners lie at tx+2, one column beyond the loop that paints
              // tx+1 down to tx-2.
              gameBoard[tx + 2, ty - 2].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
              gameBoard[tx + 2, ty + 2].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
              int edge = 3;
              gameBoard[tx - edge, ty - 2].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
              gameBoard[tx - edge, ty - 1].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
              gameBoard[tx - edge, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
              gameBoard[tx - edge, ty + 1].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
              gameBoard[tx - edge, ty + 2].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
              for (int a = 4; a < 8; ++a)
              {
                gameBoard[tx - a, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                gameBoard[tx - a, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                gameBoard[tx - a, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
              }
              for (int a = 8; a < 11; ++a)
              {
                gameBoard[tx - a, ty - 1].Ground = (TileIndex) (2806 + RandNext(2) * 4 + 1);
                gameBoard[tx - a, ty].Ground = (TileIndex) (2810 + RandNext(2) * 4 + 1);
                gameBoard[tx - a, ty + 1].Ground = (TileIndex) (2808 + RandNext(2) * 4 + 1);
              }
              int segments = Riverlength;
              for (int seg = 0; seg < segments; ++seg)
              {
                switch (RandNext(3))
                {
                  case 0:
                    // A straight segment here may also lay its single crossing, eastward from tx-a
                    // for orient 0 or northward for orient 1.
                    for (int a = 11 + seg * 3; a < 11 + seg * 3 + 3; ++a)
                    {
                      gameBoard[tx - a, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                      gameBoard[tx - a, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                      gameBoard[tx - a, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                      if (RandNext(10) == 0)
                        gameBoard[tx - a, ty].Middle = (TileIndex) 1471;
                      else if (RandNext(10) == 0 && !bridgePlaced)
                      {
                        int orient = RandNext(2);
                        for (int b = 0; b < 3; ++b)
                        {
                          if (orient == 0)
                            gameBoard[tx - a + b, ty].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                          else
                            gameBoard[tx - a, ty - b].Middle = (TileIndex) (2745 + crossingOffset + orient * 3 + b);
                        }
                        bridgePlaced = true;
                      }
                    }
                    break;
                  case 1:
                    int col1 = 11 + seg * 3;
                    gameBoard[tx - col1, ty - 2].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col1, ty - 1].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col1, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col1, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++col1;
                    gameBoard[tx - col1, ty - 2].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col1, ty - 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col1, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col1, ty + 1].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++col1;
                    gameBoard[tx - col1, ty - 2].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col1, ty - 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col1, ty].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col1, ty + 1].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                    --ty;
                    break;
                  case 2:
                    int col2 = 11 + seg * 3;
                    gameBoard[tx - col2, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col2, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col2, ty + 1].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col2, ty + 2].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
                    ++col2;
                    gameBoard[tx - col2, ty - 1].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col2, ty].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col2, ty + 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col2, ty + 2].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++col2;
                    gameBoard[tx - col2, ty - 1].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col2, ty].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
                    gameBoard[tx - col2, ty + 1].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                    gameBoard[tx - col2, ty + 2].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                    ++ty;
                    break;
                }
                if (seg == segments - 1)
                {
                  int end = 11 + seg * 3 + 3;
                  gameBoard[tx - end, ty - 1].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
                  gameBoard[tx - end, ty].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                  gameBoard[tx - end, ty + 1].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                }
              }
            }
          }
        }
      }
      // Coasts are laid after the rivers. Each side of the main area gets three coast calls
      // covering the spans between the two river mouths on that side, and the four outer corners
      // get single bank tiles. The spans end at sector + sector/2 - 2 and resume at sector +
      // sector/2 + 3 past each mouth centre, which leaves a gap around the mouth columns. The last
      // argument is Ocean/2 for every call.
      gameBoard[Ocean - 1, Ocean - 1].Ground = (TileIndex) (2748 + RandNext(2) * 4 + 1);
      NorthCoast(Ocean, Ocean + sector + sector / 2 - 2, Ocean - 1, Ocean / 2);
      NorthCoast(Ocean + sector + sector / 2 + 3, Ocean + 2 * sector + sector / 2 - 2, Ocean - 1, Ocean / 2);
      NorthCoast(Ocean + 2 * sector + sector / 2 + 3, Ocean + MAX_Lab, Ocean - 1, Ocean / 2);
      gameBoard[Ocean + MAX_Lab, Ocean - 1].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
      gameBoard[Ocean - 1, Ocean + MAX_Lab].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
      SouthCoast(Ocean, Ocean + sector + sector / 2 - 2, Ocean + MAX_Lab, Ocean / 2);
      SouthCoast(Ocean + sector + sector / 2 + 3, Ocean + 2 * sector + sector / 2 - 2, Ocean + MAX_Lab, Ocean / 2);
      SouthCoast(Ocean + 2 * sector + sector / 2 + 3, Ocean + MAX_Lab, Ocean + MAX_Lab, Ocean / 2);
      gameBoard[Ocean + MAX_Lab, Ocean + MAX_Lab].Ground = (TileIndex) (2746 + RandNext(2) * 4 + 1);
      WestCoast(Ocean - 1, Ocean, Ocean + sector + sector / 2 - 2, Ocean / 2);
      WestCoast(Ocean - 1, Ocean + sector + sector / 2 + 3, Ocean + 2 * sector + sector / 2 - 2, Ocean / 2);
      WestCoast(Ocean - 1, Ocean + 2 * sector + sector / 2 + 3, Ocean + MAX_Lab, Ocean / 2);
      EastCoast(Ocean + MAX_Lab, Ocean, Ocean + sector + sector / 2 - 2, Ocean / 2);
      EastCoast(Ocean + MAX_Lab, Ocean + sector + sector / 2 + 3, Ocean + 2 * sector + sector / 2 - 2, Ocean / 2);
      EastCoast(Ocean + MAX_Lab, Ocean + 2 * sector + sector / 2 + 3, Ocean + MAX_Lab, Ocean / 2);
      // BallFish (type 36) are placed only when Ocean is above 5, anywhere on the main board
      // square, with coordinates from RandNext(2, 2*Ocean + MAX_Lab - 3).
      if (Ocean > 5)
      {
        for (int n = 0; n < BallFish; ++n)
        {
          mon = new MonsterTyp();
          bool ok = false;
          int tries = 0;
          while (!ok && ++tries < 999)
          {
            mon.x = RandNext(2, Ocean * 2 + MAX_Lab - 3);
            mon.y = RandNext(2, Ocean * 2 + MAX_Lab - 3);
            // A spot needs Ground from 2760 to 2774 and a zero Middle, so the pools' interior and
            // the margin fill qualify while river banks and cleared ground do not. It also needs
            // the usual 2-by-2 spacing, and a fish is skipped after 998 failed draws.
            if ((int) gameBoard[mon.x, mon.y].Ground >= 2760 && (int) gameBoard[mon.x, mon.y].Ground < 2775 && (int) gameBoard[mon.x, mon.y].Middle == 0)
              ok = true;
            if (ok)
            {
              for (int m = 0; m < Monster.Count; ++m)
              {
                MonsterTyp other = (MonsterTyp) Monster[m];
                if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                  ok = false;
              }
            }
          }
          if (ok)
          {
            typ = 36;
            mtype = (TMonsterTyp) MT[typ];
            mon.Aggro = mtype.StartAggro;
            mon.dx = 0;
            mon.dy = 0;
            mon.fmode = 0;
            mon.Modus = 0;
            mon.Typ = typ;
            mon.dir = n % 8;
            mon.Live = mtype.Live;
            mon.StealthCtr = 0;
            mon.CountDown = n * 5 % 30;
            id = Monster.Add(mon);
            gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
          }
        }
      }
      // Five sea monsters are placed when Ocean is above 10, alternating type 46 and 47 by n % 2,
      // with the same spot rules as the BallFish.
      int seaMonsters = 5;
      if (Ocean > 10)
      {
        for (int n = 0; n < seaMonsters; ++n)
        {
          mon = new MonsterTyp();
          bool ok = false;
          int tries = 0;
          while (!ok && ++tries < 999)
          {
            mon.x = RandNext(2, Ocean * 2 + MAX_Lab - 3);
            mon.y = RandNext(2, Ocean * 2 + MAX_Lab - 3);
            if ((int) gameBoard[mon.x, mon.y].Ground >= 2760 && (int) gameBoard[mon.x, mon.y].Ground < 2775 && (int) gameBoard[mon.x, mon.y].Middle == 0)
              ok = true;
            if (ok)
            {
              for (int m = 0; m < Monster.Count; ++m)
              {
                MonsterTyp other = (MonsterTyp) Monster[m];
                if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                  ok = false;
              }
            }
          }
          if (ok)
          {
            typ = 46 + n % 2;
            mtype = (TMonsterTyp) MT[typ];
            mon.Aggro = mtype.StartAggro;
            mon.dx = 0;
            mon.dy = 0;
            mon.fmode = 0;
            mon.Modus = 0;
            mon.Typ = typ;
            mon.dir = n % 8;
            mon.Live = mtype.Live;
            mon.StealthCtr = 0;
            mon.CountDown = n * 5 % 30;
            id = Monster.Add(mon);
            gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
          }
        }
      }

      // Main per-sector pass over the 4 by 4 grid of the central area. For each sector it places,
      // in order: hills, pools, stone circles, level markers, houses, food, animals, monsters,
      // plants, resources, loot, ground patches and a final marker. Later steps test for free
      // cells, so earlier steps claim the space first.
      for (int ax = 0; ax < 4; ++ax)
      {
        for (int ay = 0; ay < 4; ++ay)
        {
          // step numbers the progress reports inside a sector, and these reports are written only
          // when DETAIL is above 3.
          int step = 0;
          if (DETAIL > 3)
            Report("Creation:" + ax + "-" + ay);
          // For the four corner sectors hasStart is set and startX, startY take that player's
          // start, using the same corner table as the start placement. Other sectors keep hasStart
          // false, so the distance rules below are skipped there.
          bool hasStart = false;
          int startX = 0;
          int startY = 0;
          if (ax == 0 && ay == 0)
          {
            hasStart = true;
            PlayerTyp playerTyp = (PlayerTyp) Player[0];
            startX = playerTyp.x;
            startY = playerTyp.y;
          }
          if (ax == 0 && ay == 3)
          {
            hasStart = true;
            PlayerTyp playerTyp = (PlayerTyp) Player[3];
            startX = playerTyp.x;
            startY = playerTyp.y;
          }
          if (ax == 3 && ay == 3)
          {
            hasStart = true;
            PlayerTyp playerTyp = (PlayerTyp) Player[2];
            startX = playerTyp.x;
            startY = playerTyp.y;
          }
          if (ax == 3 && ay == 0)
          {
            hasStart = true;
            PlayerTyp playerTyp = (PlayerTyp) Player[1];
            startX = playerTyp.x;
            startY = playerTyp.y;
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Caps Hills at 3 on MapSize 1 by writing to the field itself, so the cap stays for the
          // remaining sectors and for any later reader of Hills. Pools is capped the same way
          // further down.
          if (Hills > 3 && MapSize == 1)
            Hills = 3;
          // Each hill is a rectangle whose south-east corner is (hx, hy) and which extends radiusX
          // cells west and radiusY cells north. The draw loop has no try limit.
          for (int hill = 0; hill < Hills; ++hill)
          {
            bool hillPlaced = false;
            while (!hillPlaced)
            {
              int hx = Ocean + ax * sector + RandNext(7, sector - 3);
              int hy = Ocean + ay * sector + RandNext(7, sector - 3);
              // Each radius is 1 + RandNext(4 + MapSize*2). With MapSize 1 that is RandNext(6), so
              // a draw of 5 gives a radius of 6.
              int radiusX = 1 + RandNext(4 + MapSize * 2);
              int radiusY = 1 + RandNext(4 + MapSize * 2);
              // The first hill of a sector always has exactly one radius equal to 4. radiusY is
              // forced to 4 on a coin flip or when Quarter is 1, otherwise radiusX is, and if the
              // other radius also drew 4 it becomes 5. That side carries the opening built below.
              if (hill == 0)
              {
                if (RandNext(2) == 0 || Quarter[ax, ay] == 1)
                {
                  radiusY = 4;
                  if (radiusX == 4)
                    radiusX = 5;
                }
                else
                {
                  radiusX = 4;
                  if (radiusY == 4)
                    radiusY = 5;
                }
              }
              // Every cell of the footprint plus its border, 1 cell or 2 for the first hill, must
              // have Ground from 2716 to 2730, a zero Middle and a FreeWay result of 0. The scan
              // runs from -radius-border to +border, so it reaches the border cells east and south
              // of (hx, hy) too.
              hillPlaced = true;
              int border = 1;
              if (hill == 0)
                border = 2;
              for (int a = -radiusX - border; a < 1 + border; ++a)
              {
                for (int b = -radiusY - border; b < 1 + border; ++b)
                {
                  if ((int) gameBoard[hx + a, hy + b].Ground < 2716)
                    hillPlaced = false;
                  if ((int) gameBoard[hx + a, hy + b].Ground > 2730)
                    hillPlaced = false;
                  if ((int) gameBoard[hx + a, hy + b].Middle != 0)
                    hillPlaced = false;
                  if (FreeWay(hx + a, hy + b, 0, false) != 0)
                    hillPlaced = false;
                }
              }
              if (hillPlaced)
              {
                // The north-east corner gets a 483-based Middle. The east side is then built by
                // one of three branches, and the west column at hx-radiusX gets 452-based tiles in
                // all three.
                gameBoard[hx, hy - radiusY].Middle = (TileIndex) (483 + RandNext(2) * 4 + 1);
                // On the first hill with radiusY 4 and Quarter above 0, the east side becomes an
                // opening with a monster at (hx+1, hy-2). Its type is 8, or 9 with Middle 574 when
                // Quarter is above 1, else Middle 572.
                if (hill == 0 && radiusY == 4 && Quarter[ax, ay] > 0)
                {
                  for (int a = 1; a < radiusY; ++a)
                    gameBoard[hx - radiusX, hy - a].Middle = (TileIndex) (452 + RandNext(2) * 4 + 1);
                  gameBoard[hx, hy - 1].Middle = (TileIndex) (458 + RandNext(2) * 4 + 1);
                  gameBoard[hx, hy - 2].Middle = (TileIndex) (492 + RandNext(3) + 1);
                  gameBoard[hx + 1, hy - 1].Middle = (TileIndex) (480 + RandNext(2) * 4 + 1);
                  typ = 8;
                  if (Quarter[ax, ay] > 1)
                  {
                    gameBoard[hx + 1, hy - 2].Middle = (TileIndex) 574;
                    typ = 9;
                  }
                  else
                    gameBoard[hx + 1, hy - 2].Middle = (TileIndex) 572;
                  mon = new MonsterTyp();
                  mtype = (TMonsterTyp) MT[typ];
                  mon.x = hx + 1;
                  mon.y = hy - 2;
                  mon.Aggro = mtype.StartAggro;
                  mon.dx = 0;
                  mon.dy = 0;
                  mon.fmode = 0;
                  mon.Modus = 0;
                  mon.Typ = typ;
                  mon.dir = 0;
                  mon.StealthCtr = 0;
                  mon.CountDown = 0;
                  mon.Live = mtype.Live;
                  // FireCtr is 5000 - CaveBears*50, so CaveBears 20 gives 4000 and CaveBears 100
                  // gives 0. The monster's id then replaces the opening tile in Middle.
                  mon.FireCtr = 5000 - CaveBears * 50;
                  id = Monster.Add(mon);
                  gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
                  gameBoard[hx + 1, hy - 3].Middle = (TileIndex) (483 + RandNext(2) * 4 + 1);
                  gameBoard[hx, hy - 3].Middle = (TileIndex) 463;
                }
                else if (radiusY != 4)
                {
                  // A plain east side: the column hx gets 450-based tiles. When RandNext(10)
                  // returns 0, a 488-based tile is also placed next to the column, east of hx or
                  // west of the west column.
                  for (int a = 1; a < radiusY; ++a)
                  {
                    gameBoard[hx, hy - a].Middle = (TileIndex) (450 + RandNext(2) * 4 + 1);
                    if (RandNext(10) == 0)
                      gameBoard[hx + 1, hy - a].Middle = (TileIndex) (488 + RandNext(4) + 1);
                    gameBoard[hx - radiusX, hy - a].Middle = (TileIndex) (452 + RandNext(2) * 4 + 1);
                    if (RandNext(10) == 0)
                      gameBoard[hx - radiusX - 1, hy - a].Middle = (TileIndex) (488 + RandNext(4) + 1);
                  }
                }
                else
                {
                  // radiusY is 4 on a hill that gets no monster: the opening tiles are built as
                  // above, but (hx+1, hy-2) gets a 450-based tile instead of a monster.
                  for (int a = 1; a < radiusY; ++a)
                    gameBoard[hx - radiusX, hy - a].Middle = (TileIndex) (452 + RandNext(2) * 4 + 1);
                  gameBoard[hx, hy - 1].Middle = (TileIndex) (458 + RandNext(2) * 4 + 1);
                  gameBoard[hx, hy - 2].Middle = (TileIndex) (492 + RandNext(3) + 1);
                  gameBoard[hx + 1, hy - 1].Middle = (TileIndex) (480 + RandNext(2) * 4 + 1);
                  gameBoard[hx + 1, hy - 2].Middle = (TileIndex) (450 + RandNext(2) * 4 + 1);
                  gameBoard[hx + 1, hy - 3].Middle = (TileIndex) (483 + RandNext(2) * 4 + 1);
                  gameBoard[hx, hy - 3].Middle = (TileIndex) 463;
                }
                // The south-east corner gets a 480-based Middle. The south side then uses the same
                // three-way choice on radiusX.
                gameBoard[hx, hy].Middle = (TileIndex) (480 + RandNext(2) * 4 + 1);
                // The south opening has its monster at (hx-2, hy+1). Its type is 10, or 11 with
                // Middle 575 when Quarter is above 1, else Middle 573, and FireCtr is the same as
                // above.
                if (hill == 0 && radiusX == 4 && Quarter[ax, ay] > 0)
                {
                  for (int a = 1; a < radiusX; ++a)
                    gameBoard[hx - a, hy - radiusY].Middle = (TileIndex) (453 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 1, hy].Middle = (TileIndex) (458 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 2, hy].Middle = (TileIndex) (492 + RandNext(3) + 1);
                  gameBoard[hx - 3, hy].Middle = (TileIndex) (460 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 1, hy + 1].Middle = (TileIndex) (480 + RandNext(2) * 4 + 1);
                  typ = 10;
                  if (Quarter[ax, ay] > 1)
                  {
                    gameBoard[hx - 2, hy + 1].Middle = (TileIndex) 575;
                    typ = 11;
                  }
                  else
                    gameBoard[hx - 2, hy + 1].Middle = (TileIndex) 573;
                  mon = new MonsterTyp();
                  mtype = (TMonsterTyp) MT[typ];
                  mon.x = hx - 2;
                  mon.y = hy + 1;
                  mon.Aggro = mtype.StartAggro;
                  mon.dx = 0;
                  mon.dy = 0;
                  mon.fmode = 0;
                  mon.Modus = 0;
                  mon.Typ = typ;
                  mon.dir = 0;
                  mon.StealthCtr = 0;
                  mon.CountDown = 0;
                  mon.Live = mtype.Live;
                  mon.FireCtr = 5000 - CaveBears * 50;
                  id = Monster.Add(mon);
                  gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
                  gameBoard[hx - 3, hy + 1].Middle = (TileIndex) (481 + RandNext(2) * 4 + 1);
                }
                else if (radiusX == 4)
                {
                  // radiusX is 4 without a monster: the south opening tiles are built and (hx-2,
                  // hy+1) gets a 451-based tile.
                  for (int a = 1; a < radiusX; ++a)
                    gameBoard[hx - a, hy - radiusY].Middle = (TileIndex) (453 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 1, hy].Middle = (TileIndex) (458 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 2, hy].Middle = (TileIndex) (492 + RandNext(3) + 1);
                  gameBoard[hx - 3, hy].Middle = (TileIndex) (460 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 1, hy + 1].Middle = (TileIndex) (480 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 2, hy + 1].Middle = (TileIndex) (451 + RandNext(2) * 4 + 1);
                  gameBoard[hx - 3, hy + 1].Middle = (TileIndex) (481 + RandNext(2) * 4 + 1);
                }
                else
                {
                  // A plain south side: the row hy gets 451-based tiles and the north row
                  // hy-radiusY gets 453-based tiles. When RandNext(10) returns 0, a 488-based tile
                  // goes just outside either row.
                  for (int a = 1; a < radiusX; ++a)
                  {
                    gameBoard[hx - a, hy].Middle = (TileIndex) (451 + RandNext(2) * 4 + 1);
                    if (RandNext(10) == 0)
                      gameBoard[hx - a, hy + 1].Middle = (TileIndex) (488 + RandNext(4) + 1);
                    gameBoard[hx - a, hy - radiusY].Middle = (TileIndex) (453 + RandNext(2) * 4 + 1);
                    if (RandNext(10) == 0)
                      gameBoard[hx - a, hy - radiusY - 1].Middle = (TileIndex) (488 + RandNext(4) + 1);
                  }
                }
                // The two west corners are set last among the rim tiles. The inside cells, offsets
                // 1 to radius-1 on both axes, get 492-based Middle.
                gameBoard[hx - radiusX, hy].Middle = (TileIndex) (481 + RandNext(2) * 4 + 1);
                gameBoard[hx - radiusX, hy - radiusY].Middle = (TileIndex) (482 + RandNext(2) * 4 + 1);
                for (int a = 1; a < radiusY; ++a)
                {
                  for (int b = 1; b < radiusX; ++b)
                    gameBoard[hx - b, hy - a].Middle = (TileIndex) (492 + RandNext(3) + 1);
                }
                // Finally the whole footprint and its border get the clearing fill. Later
                // free-ground tests need Ground above 2715, so nothing else is placed on or around
                // the hill.
                for (int a = -radiusY - border; a < 1 + border; ++a)
                {
                  for (int b = -radiusX - border; b < 1 + border; ++b)
                    gameBoard[hx + b, hy + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          if (Pools > 3 && MapSize == 1)
            Pools = 3;
          // A pool covers the rectangle extending sizeX cells west and sizeY cells north of (px,
          // py). The draw loop has no try limit.
          for (int pool = 0; pool < Pools; ++pool)
          {
            bool poolPlaced = false;
            while (!poolPlaced)
            {
              int px = Ocean + ax * sector + RandNext(7, sector - 3);
              int py = Ocean + ay * sector + RandNext(7, sector - 3);
              // Each size is 2 + RandNext(3 + MapSize*2); with MapSize 1, a draw of 4 gives 6.
              int sizeX = 2 + RandNext(3 + MapSize * 2);
              int sizeY = 2 + RandNext(3 + MapSize * 2);
              bool placeFree = true;
              // The scan covers the rectangle plus one cell east and south of (px, py). Each cell
              // needs Ground from 2716 to 2730, a zero Middle and FreeWay 0.
              for (int a = -1; a < 1 + sizeX; ++a)
              {
                for (int b = -1; b < 1 + sizeY; ++b)
                {
                  if ((int) gameBoard[px - a, py - b].Ground < 2716)
                    placeFree = false;
                  if ((int) gameBoard[px - a, py - b].Ground > 2730)
                    placeFree = false;
                  if ((int) gameBoard[px - a, py - b].Middle != 0)
                    placeFree = false;
                  if (FreeWay(px - a, py - b, 0, false) != 0)
                    placeFree = false;
                }
              }
              if (placeFree)
              {
                poolPlaced = true;
                // The interior, offsets 1 to size-1, gets the 2760-based fill. The four sides and
                // four corners then get bank tiles.
                for (int b = 1; b < sizeY; ++b)
                {
                  for (int a = 1; a < sizeX; ++a)
                    gameBoard[px - a, py - b].Ground = (TileIndex) (2760 + RandNext(15) + 1);
                }
                gameBoard[px, py - sizeY].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                for (int b = 1; b < sizeY; ++b)
                {
                  gameBoard[px, py - b].Ground = (TileIndex) (2732 + RandNext(2) * 4 + 1);
                  gameBoard[px - sizeX, py - b].Ground = (TileIndex) (2730 + RandNext(2) * 4 + 1);
                }
                gameBoard[px, py].Ground = (TileIndex) (2740 + RandNext(2) * 4 + 1);
                for (int a = 1; a < sizeX; ++a)
                {
                  gameBoard[px - a, py].Ground = (TileIndex) (2733 + RandNext(2) * 4 + 1);
                  gameBoard[px - a, py - sizeY].Ground = (TileIndex) (2731 + RandNext(2) * 4 + 1);
                }
                gameBoard[px - sizeX, py].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                gameBoard[px - sizeX, py - sizeY].Ground = (TileIndex) (2738 + RandNext(2) * 4 + 1);
                // Even-numbered pools get Middle 1471 on the cell just inside the south-east
                // corner.
                if (pool % 2 == 0)
                  gameBoard[px - 1, py - 1].Middle = (TileIndex) 1471;
                // Each of the south-west and north-east corners may, on a coin flip, be cut back
                // to 2715-based ground, with its two neighbouring bank tiles changed to round it
                // off.
                if (sizeX > 1 && sizeY > 1)
                {
                  if (RandNext(2) == 0)
                  {
                    gameBoard[px - sizeX, py - 1].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                    gameBoard[px - sizeX + 1, py - 1].Ground = (TileIndex) (2749 + RandNext(2) * 4 + 1);
                    gameBoard[px - sizeX + 1, py].Ground = (TileIndex) (2741 + RandNext(2) * 4 + 1);
                    gameBoard[px - sizeX, py].Ground = (TileIndex) (2715 + RandNext(15) + 1);
                  }
                  if (RandNext(2) == 0)
                  {
                    gameBoard[px - 1, py - sizeY].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                    gameBoard[px - 1, py - sizeY + 1].Ground = (TileIndex) (2747 + RandNext(2) * 4 + 1);
                    gameBoard[px, py - sizeY + 1].Ground = (TileIndex) (2739 + RandNext(2) * 4 + 1);
                    gameBoard[px, py - sizeY].Ground = (TileIndex) (2715 + RandNext(15) + 1);
                  }
                }
                // When both sides are larger than 3, a coin flip may add a short inlet of fixed
                // tiles. It goes either on the south side at column px-2, reaching one or two rows
                // north, or on the east side at row py-2, reaching one or two cells west.
                if (sizeX > 3 && sizeY > 3 && RandNext(2) == 0)
                {
                  if (RandNext(2) == 0)
                  {
                    gameBoard[px - 2, py].Ground = (TileIndex) 2809;
                    if (RandNext(2) == 0)
                    {
                      gameBoard[px - 2, py - 1].Ground = (TileIndex) (2811 + RandNext(2) * 2);
                      if (RandNext(2) == 0)
                        gameBoard[px - 2, py - 2].Ground = (TileIndex) (2811 + RandNext(2) * 2);
                    }
                  }
                  else
                  {
                    gameBoard[px, py - 2].Ground = (TileIndex) 2808;
                    if (RandNext(2) == 0)
                    {
                      gameBoard[px - 1, py - 2].Ground = (TileIndex) (2810 + RandNext(2) * 2);
                      if (RandNext(2) == 0)
                        gameBoard[px - 2, py - 2].Ground = (TileIndex) (2810 + RandNext(2) * 2);
                    }
                  }
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Stone circles appear only outside classic mode and only in sectors with Quarter 0. The
          // draw loop has no try limit.
          bool found = false;
          if (!bClassic && Quarter[ax, ay] == 0)
          {
            while (!found)
            {
              // The 7 by 7 square around the spot must hold Ground from 2715 to 2730 and a zero
              // Middle. The draw's upper bound is sector - 7*MapSize.
              tx = Ocean + ax * sector + RandNext(5, sector - 7 * MapSize);
              ty = Ocean + ay * sector + RandNext(5, sector - 7 * MapSize);
              bool spotFree = true;
              for (int a = -3; a <= 3; ++a)
              {
                for (int b = -3; b <= 3; ++b)
                {
                  if ((int) gameBoard[tx + b, ty + a].Ground < 2715 || (int) gameBoard[tx + b, ty + a].Ground > 2730)
                    spotFree = false;
                  if ((int) gameBoard[tx + b, ty + a].Middle != 0)
                    spotFree = false;
                }
              }
              if (hasStart)
              {
                // In a start sector the distance, with the square root truncated to an int, must
                // be 10 to 30. A start at (40, 40) and a spot at (52, 56) give sqrt(144 + 256) =
                // 20, which passes.
                int distX = Math.Abs(tx - startX);
                int distY = Math.Abs(ty - startY);
                int dist = (int) Math.Sqrt((double) (distX * distX + distY * distY));
                int minDist = 10;
                int maxDist = minDist + 20;
                if (dist < minDist || dist > maxDist)
                  spotFree = false;
              }
              for (int d = 0; d < 8; ++d)
              {
                if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle != 0)
                  spotFree = false;
              }
              // The circle is Middle 3031 at the centre and 3001 at the four corners of the 7 by 7
              // square. Free ground inside it is repainted with the clearing fill.
              if (spotFree)
              {
                found = true;
                gameBoard[tx, ty].Middle = (TileIndex) 3031;
                gameBoard[tx - 3, ty - 3].Middle = (TileIndex) 3001;
                gameBoard[tx - 3, ty + 3].Middle = (TileIndex) 3001;
                gameBoard[tx + 3, ty - 3].Middle = (TileIndex) 3001;
                gameBoard[tx + 3, ty + 3].Middle = (TileIndex) 3001;
                for (int a = -3; a <= 3; ++a)
                {
                  for (int b = -3; b <= 3; ++b)
                  {
                    if ((int) gameBoard[tx + b, ty + a].Ground > 2715 && (int) gameBoard[tx + b, ty + a].Ground < 2730 && (int) gameBoard[tx + b, ty + a].Middle == 0)
                      gameBoard[tx + b, ty + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                  }
                }
              }
            }
            // found is reset so the marker search below starts; every search in this pass needs
            // found to be false when it begins.
            found = false;
          }
          // Level markers: 1 + MapSize/3 rings, so one ring below MapSize 3 and two from MapSize 3
          // to 5. Each ring places markers 3006, 3007 and 3008 for levels 0 to 2, and each search
          // has no try limit.
          for (int ring = 0; ring < 1 + MapSize / 3; ++ring)
          {
            for (int level = 0; level < 3; ++level)
            {
              while (!found)
              {
                tx = Ocean + ax * sector + RandNext(5, sector - 7);
                ty = Ocean + ay * sector + RandNext(5, sector - 7);
                if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
                {
                  found = true;
                  if (hasStart)
                  {
                    int distX = Math.Abs(tx - startX);
                    int distY = Math.Abs(ty - startY);
                    int dist = (int) Math.Sqrt((double) (distX * distX + distY * distY));
                    // In a start sector a marker must lie at a distance from level*2 + 7 + ring*32
                    // to that value plus 3. Ring 0 gives 7..10, 9..12 and 11..14, and ring 1 adds
                    // 32. In other sectors any free cell with free neighbours is used.
                    int minDist = level * 2 + 7 + ring * 32;
                    int maxDist = minDist + 3;
                    if (dist < minDist || dist > maxDist)
                      found = false;
                  }
                  for (int d = 0; d < 8; ++d)
                  {
                    if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle != 0)
                      found = false;
                  }
                  if (found)
                  {
                    // After the marker is written, free ground in the 3 by 3 block around it is
                    // repainted; the marker's own cell is skipped because its Middle is now taken.
                    gameBoard[tx, ty].Middle = (TileIndex) (3005 + level + 1);
                    for (int a = -1; a <= 1; ++a)
                    {
                      for (int b = -1; b <= 1; ++b)
                      {
                        if ((int) gameBoard[tx + b, ty + a].Ground > 2715 && (int) gameBoard[tx + b, ty + a].Ground < 2730 && (int) gameBoard[tx + b, ty + a].Middle == 0)
                          gameBoard[tx + b, ty + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                      }
                    }
                  }
                }
              }
              found = false;
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Old houses appear only in Quarter 1 sectors, with up to 998 draws each; a house with
          // no spot is dropped.
          if (Quarter[ax, ay] == 1)
          {
            for (int house = 0; house < OldHouses; ++house)
            {
              int tries = 0;
              while (!found && ++tries < 999)
              {
                tx = Ocean + ax * sector + RandNext(5, sector - 7);
                ty = Ocean + ay * sector + RandNext(5, sector - 7);
                if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
                {
                  found = true;
                  // The house is a Resource with Value 80. Its Typ is stored as -typ-1, giving -16
                  // or -17 for typ 15 or 16, which alternate by house number, and its Animation
                  // comes from TCT[typ].
                  Resource resource = new Resource
                  {
                    X = tx,
                    Y = ty,
                    Value = 80,
                    Ctr = 0
                  };
                  typ = 15 + house % 2;
                  TCTyp tctyp = (TCTyp) TCT[typ];
                  resource.Animation = tctyp.Animation;
                  resource.Typ = -typ - 1;
                  int resId = AddRes(resource);
                  // The 3 by 3 ring is repainted before the marker is written, so the house cell,
                  // still free at that point, is repainted as well.
                  for (int a = -1; a <= 1; ++a)
                  {
                    for (int b = -1; b <= 1; ++b)
                    {
                      if ((int) gameBoard[tx + b, ty + a].Ground > 2715 && (int) gameBoard[tx + b, ty + a].Ground < 2730 && (int) gameBoard[tx + b, ty + a].Middle == 0)
                        gameBoard[tx + b, ty + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                    }
                  }
                  // Middle gets 50000 plus the id returned by AddRes.
                  gameBoard[tx, ty].Middle = (TileIndex) (50000 + resId);
                  // A sign goes three cells out in the first of the eight dirx, diry directions
                  // that lands on free ground; if none does, the house gets no sign.
                  bool signPlaced = false;
                  for (int d = 0; d < 8; ++d)
                  {
                    if (!signPlaced)
                    {
                      int sx = tx + dirx[d] * 3;
                      int sy = ty + diry[d] * 3;
                      if ((int) gameBoard[sx, sy].Ground > 2715 && (int) gameBoard[sx, sy].Ground < 2730 && (int) gameBoard[sx, sy].Middle == 0)
                      {
                        signPlaced = true;
                        gameBoard[sx, sy].Middle = (TileIndex) (2796 + RandNext(8) + 1);
                      }
                    }
                  }
                }
              }
              found = false;
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Berries appear in sectors with Quarter below 2, with up to 998998 draws per bush.
          if (Quarter[ax, ay] < 2)
          {
            for (int berry = 0; berry < Berries; ++berry)
            {
              int tries = 0;
              while (!found && ++tries < 998999)
              {
                // Each draw sets found to true, and each failed rule clears it.
                found = true;
                tx = Ocean + ax * sector + RandNext(4, sector - 6);
                ty = Ocean + ay * sector + RandNext(4, sector - 6);
                if (hasStart)
                {
                  int distX = Math.Abs(tx - startX);
                  int distY = Math.Abs(ty - startY);
                  int dist = (int) Math.Sqrt((double) (distX * distX + distY * distY));
                  // In a start sector, bush number berry must lie berry + 8 to berry + 13 from the
                  // start, so later bushes sit farther out.
                  int minDist = berry + 8;
                  int maxDist = minDist + 5;
                  if (dist < minDist || dist > maxDist)
                    found = false;
                }
                for (int d = 0; d < 8; ++d)
                {
                  if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle != 0)
                    found = false;
                }
                if (found)
                {
                  // The cell's own ground and Middle are tested after its neighbours, so a cell
                  // with free neighbours that is itself taken still fails.
                  found = false;
                  if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
                  {
                    found = true;
                    gameBoard[tx, ty].Middle = (TileIndex) 2851;
                  }
                }
              }
              found = false;
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // The animals and monsters of a sector share one pattern. Each gets up to 998 draws of a
          // cell 2 to sector-2 into the sector with Ground above 2715 and below 2730, a zero
          // Middle and no monster in the same 2-by-2 block. Its fields then come from MT[type],
          // with dir from n % 8 and CountDown from n*5 % 30. Rabbits (type 0) need Quarter above
          // 0.
          if (Quarter[ax, ay] > 0)
          {
            for (int n = 0; n < Rabbits; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[0];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 0;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                // The RebirthCtr draw differs per kind: RandNext(100000) for rabbits,
                // RandNext(10000) for chickens and RandNext(50000) for sheep. Other kinds leave it
                // unset.
                mon.RebirthCtr = RandNext(100000);
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          // Chickens (type 48) appear only in Quarter 0 sectors.
          if (Quarter[ax, ay] < 1)
          {
            for (int n = 0; n < Chicken; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[48];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 48;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                mon.RebirthCtr = RandNext(10000);
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Sheep appear in Quarter 0 and 1 sectors.
          if (Quarter[ax, ay] < 2)
          {
            for (int n = 0; n < Sheep; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[1];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 1;
                // Every fourth sheep, where n % 4 is 1 (n = 1, 5, 9, ...), gets Typ 13, while its
                // Aggro and Live still come from MT[1].
                if (n % 4 == 1)
                  mon.Typ = 13;
                mon.dir = n % 8;
                mon.Live = mtype.Live;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.RebirthCtr = RandNext(50000);
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Birds (type 2) appear in Quarter 0 and 1 sectors.
          if (Quarter[ax, ay] < 2)
          {
            for (int n = 0; n < Birds; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[2];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 2;
                mon.dir = n % 8;
                mon.Live = mtype.Live;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Wolves (type 5) appear in Quarter 0 and 1 sectors.
          if (Quarter[ax, ay] < 2)
          {
            for (int n = 0; n < Wolves; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[5];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 5;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Totems (type 39) appear only in Quarter 2 sectors with MapSize above 1.
          if (Quarter[ax, ay] == 2 && MapSize > 1)
          {
            for (int n = 0; n < Totem; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[39];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 39;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          // WerBears (type 6) appear in sectors with Quarter above 0.
          if (Quarter[ax, ay] > 0)
          {
            for (int n = 0; n < WerBears; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[6];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 6;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          // WhiteWerBears (type 12) appear only where Quarter is above 1, drawn 6 to sector-6 into
          // the sector.
          if (Quarter[ax, ay] > 1)
          {
            for (int n = 0; n < WhiteWerBears; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(6, sector - 6);
                mon.y = Ocean + ay * sector + RandNext(6, sector - 6);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[12];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 12;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Minotaurs (type 7) appear in sectors with Quarter above 1 and MapSize above 0, with
          // draws from 1 to sector-1.
          if (Quarter[ax, ay] > 1 && MapSize > 0)
          {
            for (int n = 0; n < Minotaurs; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              int maxOffset = 25;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(1, sector - 1);
                mon.y = Ocean + ay * sector + RandNext(1, sector - 1);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
                // A cell is kept only if both x and y, as board coordinates, lie within 25 of
                // MAX_Lab/2. With MAX_Lab 128 that is 39..89 on each axis, so in a sector wholly
                // outside that window every draw fails and the monster is dropped after 998 draws.
                if (Math.Abs(mon.x - MAX_Lab / 2) > maxOffset || Math.Abs(mon.y - MAX_Lab / 2) > maxOffset)
                  found = false;
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[7];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 7;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Dinos (type 15) appear in sectors with Quarter above 1 and MapSize above 1. They use
          // the same 25-cell window, with draws 7 to sector-7 into the sector.
          if (Quarter[ax, ay] > 1 && MapSize > 1)
          {
            for (int n = 0; n < Dinos; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              int maxOffset = 25;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(7, sector - 7);
                mon.y = Ocean + ay * sector + RandNext(7, sector - 7);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
                if (Math.Abs(mon.x - MAX_Lab / 2) > maxOffset || Math.Abs(mon.y - MAX_Lab / 2) > maxOffset)
                  found = false;
              }
              if (found)
              {
                mtype = (TMonsterTyp) MT[15];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = 15;
                mon.dir = n % 8;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.Live = mtype.Live;
                id = Monster.Add(mon);
                gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
              }
            }
            // DinoNests (type 35, FireCtr 7500) are added to Monster but not marked in Middle.
            // Only the 2-by-2 spacing test keeps later monsters off them, and plants or loot
            // placed later can land on their cells.
            for (int n = 0; n < DinoNests; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                typ = 35;
                mtype = (TMonsterTyp) MT[typ];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = typ;
                mon.dir = n % 8;
                mon.Live = mtype.Live;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.FireCtr = 7500;
                Monster.Add(mon);
              }
            }
          }
          // One pirate per sector where Quarter is above 1, MapSize is above 2 and bPirateCamp is
          // set.
          if (Quarter[ax, ay] > 1 && MapSize > 2 && bPirateCamp)
          {
            int pirates = 1;
            for (int n = 0; n < pirates; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                // The pirate's type is 41 + RandNext(4), with FireCtr 1, and it is not marked in
                // Middle.
                typ = 41 + RandNext(4);
                mtype = (TMonsterTyp) MT[typ];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = typ;
                mon.dir = n % 8;
                mon.Live = mtype.Live;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                mon.FireCtr = 1;
                Monster.Add(mon);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Archepopterixs (type 16) appear in sectors with Quarter above 0 and are not marked in
          // Middle.
          if (Quarter[ax, ay] > 0)
          {
            for (int n = 0; n < Archepopterixs; ++n)
            {
              mon = new MonsterTyp();
              found = false;
              int tries = 0;
              while (!found && ++tries < 999)
              {
                mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                  found = true;
                if (found)
                {
                  for (int m = 0; m < Monster.Count; ++m)
                  {
                    MonsterTyp other = (MonsterTyp) Monster[m];
                    if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                      found = false;
                  }
                }
              }
              if (found)
              {
                typ = 16;
                mtype = (TMonsterTyp) MT[typ];
                mon.Aggro = mtype.StartAggro;
                mon.dx = 0;
                mon.dy = 0;
                mon.fmode = 0;
                mon.Modus = 0;
                mon.Typ = typ;
                mon.dir = n % 8;
                mon.Live = mtype.Live;
                mon.StealthCtr = 0;
                mon.CountDown = n * 5 % 30;
                Monster.Add(mon);
              }
            }
            if (Quarter[ax, ay] == 1)
            {
              // Nests (type 34, FireCtr 1000) appear only in Quarter 1 sectors and are not marked
              // in Middle either.
              for (int n = 0; n < ArcheopterixNests; ++n)
              {
                mon = new MonsterTyp();
                found = false;
                int tries = 0;
                while (!found && ++tries < 999)
                {
                  mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
                  mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
                  if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                    found = true;
                  if (found)
                  {
                    for (int m = 0; m < Monster.Count; ++m)
                    {
                      MonsterTyp other = (MonsterTyp) Monster[m];
                      if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                        found = false;
                    }
                  }
                }
                if (found)
                {
                  typ = 34;
                  mtype = (TMonsterTyp) MT[typ];
                  mon.Aggro = mtype.StartAggro;
                  mon.dx = 0;
                  mon.dy = 0;
                  mon.fmode = 0;
                  mon.Modus = 0;
                  mon.Typ = typ;
                  mon.dir = n % 8;
                  mon.Live = mtype.Live;
                  mon.StealthCtr = 0;
                  mon.CountDown = n * 5 % 30;
                  mon.FireCtr = 1000;
                  Monster.Add(mon);
                }
              }
            }
            if (DETAIL > 3)
              Report("Creation:" + ++step);
          }
          // One monster per pool value, with its type alternating 50 and 51. The Pools field was
          // capped to 3 on MapSize 1 earlier, and these monsters are not marked in Middle.
          for (int n = 0; n < Pools; ++n)
          {
            mon = new MonsterTyp();
            found = false;
            int tries = 0;
            // Here up to 9998 draws are allowed.
            while (!found && ++tries < 9999)
            {
              mon.x = Ocean + ax * sector + RandNext(2, sector - 2);
              mon.y = Ocean + ay * sector + RandNext(2, sector - 2);
              // FreePeon(x, y, false, true) replaces the usual ground test, while the 2-by-2
              // spacing test still applies.
              if (FreePeon(mon.x, mon.y, false, true))
                found = true;
              if (found)
              {
                for (int m = 0; m < Monster.Count; ++m)
                {
                  MonsterTyp other = (MonsterTyp) Monster[m];
                  if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                    found = false;
                }
              }
            }
            if (found)
            {
              typ = 50 + n % 2;
              mtype = (TMonsterTyp) MT[typ];
              mon.Aggro = mtype.StartAggro;
              mon.dx = 0;
              mon.dy = 0;
              mon.fmode = 0;
              mon.Modus = 0;
              mon.Typ = typ;
              mon.dir = n % 8;
              mon.Live = mtype.Live;
              mon.StealthCtr = 0;
              mon.CountDown = n * 5 % 30;
              Monster.Add(mon);
            }
          }
          // Spiders (type 45) appear in sectors with Quarter above 0, with up to 998 draws each.
          if (Quarter[ax, ay] > 0)
          {
            for (int n = 0; n < Spider; ++n)
            {
              bool spiderPlaced = false;
              int tries = 0;
              while (!spiderPlaced && ++tries < 999)
              {
                tx = Ocean + ax * sector + RandNext(1, sector - 2);
                ty = Ocean + ay * sector + RandNext(1, sector - 2);
                if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
                {
                  bool nearTree = false;
                  for (int a = -6; a <= 6; ++a)
                  {
                    for (int b = -6; b <= 6; ++b)
                    {
                      // The spot must be free ground with some Middle from 2895 to 3000 within six
                      // cells on either axis; Inside guards the scan near the board edge.
                      if (Inside(tx + a, ty + b) && (int) gameBoard[tx + a, ty + b].Middle >= 2895 && (int) gameBoard[tx + a, ty + b].Middle <= 3000)
                        nearTree = true;
                    }
                  }
                  if (nearTree)
                  {
                    bool spaceFree = true;
                    for (int m = 0; m < Monster.Count; ++m)
                    {
                      MonsterTyp other = (MonsterTyp) Monster[m];
                      // The spacing test compares the candidate with every listed monster before
                      // mon is created, and the spider is then placed and marked.
                      if (other.x / 2 == tx / 2 && other.y / 2 == ty / 2)
                        spaceFree = false;
                    }
                    if (spaceFree)
                    {
                      mon = new MonsterTyp();
                      spiderPlaced = true;
                      mtype = (TMonsterTyp) MT[45];
                      mon.Aggro = mtype.StartAggro;
                      mon.dx = 0;
                      mon.dy = 0;
                      mon.x = tx;
                      mon.y = ty;
                      mon.fmode = 0;
                      mon.Modus = 0;
                      mon.Typ = 45;
                      mon.dir = n % 8;
                      mon.StealthCtr = 0;
                      mon.CountDown = n * 5 % 30;
                      mon.Live = mtype.Live;
                      id = Monster.Add(mon);
                      gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
                    }
                  }
                }
              }
            }
          }
          // Wild grain gets up to 998 draws per patch.
          for (int n = 0; n < WildGrain; ++n)
          {
            bool grainPlaced = false;
            int tries = 0;
            while (!grainPlaced && ++tries < 999)
            {
              tx = Ocean + ax * sector + RandNext(1, sector - 2);
              ty = Ocean + ay * sector + RandNext(1, sector - 2);
              if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
              {
                bool nearWater = false;
                for (int a = -3; a <= 3; ++a)
                {
                  for (int b = -3; b <= 3; ++b)
                  {
                    // A candidate needs Ground above 2745 and up to 2775 within three cells. That
                    // window includes the 2760-based fill of the margin, rivers and pools, and
                    // bank values above 2745.
                    if (Inside(tx + a, ty + b) && (int) gameBoard[tx + a, ty + b].Ground > 2745 && (int) gameBoard[tx + a, ty + b].Ground <= 2775)
                      nearWater = true;
                  }
                }
                if (nearWater)
                {
                  // The cell gets a 2840-based Middle. Each of its eight neighbours that is free
                  // ground also gets one when RandNext(4) returns 0.
                  gameBoard[tx, ty].Middle = (TileIndex) (2840 + RandNext(9) + 1);
                  grainPlaced = true;
                  for (int d = 0; d < 8; ++d)
                  {
                    if (RandNext(4) == 0)
                    {
                      int nx = tx + dirx[d];
                      int ny = ty + diry[d];
                      if ((int) gameBoard[nx, ny].Ground > 2715 && (int) gameBoard[nx, ny].Ground < 2730 && (int) gameBoard[nx, ny].Middle == 0)
                        gameBoard[nx, ny].Middle = (TileIndex) (2840 + RandNext(9) + 1);
                    }
                  }
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Stones take Middle 3002 to 3005 in turn (3001 + n % 4 + 1) and keep drawing until each
          // finds free ground, with no try limit.
          for (int n = 0; n < Stones; ++n)
          {
            bool stonePlaced = false;
            while (!stonePlaced)
            {
              tx = Ocean + ax * sector + RandNext(1, sector - 2);
              ty = Ocean + ay * sector + RandNext(1, sector - 2);
              if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
              {
                gameBoard[tx, ty].Middle = (TileIndex) (3001 + n % 4 + 1);
                stonePlaced = true;
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Bushes get a single draw each and a missed draw is dropped, so Bushes is only an upper
          // bound. The tile is 2879 plus RandNext(17).
          for (int n = 0; n < Bushes; ++n)
          {
            tx = Ocean + ax * sector + RandNext(1, sector - 2);
            ty = Ocean + ay * sector + RandNext(1, sector - 2);
            if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
              gameBoard[tx, ty].Middle = (TileIndex) (2880 + RandNext(17) - 2 + 1);
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Sand patches on the main area wander like the ones in the eastern area. The x limit of
          // 2*Ocean + MAX_Lab - 1 keeps them on the main square.
          for (int n = 0; n < SandAreas; ++n)
          {
            int startX2 = Ocean + ax * sector + RandNext(2, sector - 2);
            int startY2 = Ocean + ay * sector + RandNext(2, sector - 2);
            int width = RandNext(4) + 2;
            int length = 3 + RandNext(7);
            // The patch starts with a 3075-based tile. Each painted cell redraws it when
            // RandNext(4) returns 0, and when RandNext(20) returns 0 the cell gets a 3084-based
            // tile instead.
            int tile = 3075 + RandNext(9) + 1;
            for (int col = 0; col < length; ++col)
            {
              tx = startX2 + col;
              startY2 += RandNext(3) - 1;
              if (ay > 0 && ay < length - 1)
                width += RandNext(3) - 1;
              if (width < 3)
                width = 3;
              if (width > 10)
                width = 9;
              for (int row = 0; row < width; ++row)
              {
                ty = startY2 + row;
                // A cell needs Ground from 2715 to 2730, both ends included; Middle is not tested.
                // The patch rim reverts to the clearing fill.
                if (ty > 0 && ty < MAX_Lab + 2 * Ocean - 1 && tx > 0 && tx < 2 * Ocean + MAX_Lab - 1 && (int) gameBoard[tx, ty].Ground >= 2715 && (int) gameBoard[tx, ty].Ground <= 2730)
                {
                  if (RandNext(4) == 0)
                    tile = 3075 + RandNext(9) + 1;
                  if (RandNext(20) == 0)
                    gameBoard[tx, ty].Ground = (TileIndex) (3084 + RandNext(6) + 1);
                  else
                    gameBoard[tx, ty].Ground = (TileIndex) tile;
                  if (col == 0 || col == length - 1 || row == 0 || row == width - 1)
                    gameBoard[tx, ty].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Each forest picks an origin and makes 10 + RandNext(10) attempts at points up to 20
          // cells east and south of it.
          for (int n = 0; n < Forests; ++n)
          {
            int forestX = Ocean + ax * sector + RandNext(2, sector - 2);
            int forestY = Ocean + ay * sector + RandNext(2, sector - 2);
            int treeCount = 10 + RandNext(10);
            for (int tree = 0; tree < treeCount; ++tree)
            {
              tx = forestX + RandNext(20);
              ty = forestY + RandNext(20);
              // A tree needs Ground above 2715 and below 2731 and a zero Middle, and it gets a
              // 2985-based Middle only if fewer than two of its eight neighbours are taken.
              if (ty > 0 && ty < MAX_Lab + 2 * Ocean - 1 && tx > 0 && tx < 2 * Ocean + MAX_Lab - 1 && (int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2731 && (int) gameBoard[tx, ty].Middle == 0)
              {
                int neighbours = 0;
                for (int d = 0; d < 8; ++d)
                {
                  if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle != 0)
                    ++neighbours;
                }
                if (neighbours < 2)
                  gameBoard[tx, ty].Middle = (TileIndex) (2985 + RandNext(5) + 1);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Each LeafTree gets one draw 2 to sector-3 into the sector. It also needs the cell to
          // its south-west, (tx-1, ty+1), to have a zero Middle.
          for (int n = 0; n < LeafTrees; ++n)
          {
            tx = Ocean + ax * sector + RandNext(2, sector - 3);
            ty = Ocean + ay * sector + RandNext(2, sector - 3);
            if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0 && (int) gameBoard[tx - 1, ty + 1].Middle == 0)
            {
              int neighbours = 0;
              for (int d = 0; d < 8; ++d)
              {
                if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle != 0)
                  ++neighbours;
              }
              if (neighbours < 2)
              {
                // When RandNext(4) returns 0 the tile is 3024 + RandNext(3)*2 + 1, so a draw of 2
                // gives 3029; otherwise it is 2990 + RandNext(5)*2 + 1, always odd.
                if (RandNext(4) == 0)
                  gameBoard[tx, ty].Middle = (TileIndex) (3024 + RandNext(3) * 2 + 1);
                else
                  gameBoard[tx, ty].Middle = (TileIndex) (2990 + RandNext(5) * 2 + 1);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Conifers use the forest rule of fewer than two taken neighbours, with one independent
          // draw each instead of a cluster.
          for (int n = 0; n < Conifers; ++n)
          {
            tx = Ocean + ax * sector + RandNext(2, sector - 2);
            ty = Ocean + ay * sector + RandNext(2, sector - 2);
            if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
            {
              int neighbours = 0;
              for (int d = 0; d < 8; ++d)
              {
                if ((int) gameBoard[tx + dirx[d], ty + diry[d]].Middle != 0)
                  ++neighbours;
              }
              if (neighbours < 2)
                gameBoard[tx, ty].Middle = (TileIndex) (2985 + RandNext(5) + 1);
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Growing firs are resources of Typ 0, one draw each; a draw that misses free ground is
          // dropped.
          for (int n = 0; n < GrowingFirs; ++n)
          {
            tx = Ocean + ax * sector + RandNext(2, sector - 2);
            ty = Ocean + ay * sector + RandNext(2, sector - 2);
            if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
            {
              // Value is (2000*growth + 300 + RandNext(600)) * RessourceMultiplier, so growth 2, a
              // draw of 100 and a multiplier of 1 give 4400.
              int growth = RandNext(5);
              Resource resource = new Resource()
              {
                X = tx,
                Y = ty,
                Value = (2000 * growth + 300 + RandNext(600)) * RessourceMultiplier,
                Ctr = 0,
                Typ = 0
              };
              // The switch sets Animation by growth. The cell's Middle then becomes 50000 plus the
              // id from AddRes.
              switch (growth)
              {
                case 0:
                  resource.Animation = 2911;
                  break;
                case 1:
                  resource.Animation = 2941;
                  break;
                case 2:
                  resource.Animation = 2913;
                  break;
                case 3:
                  resource.Animation = 2943;
                  break;
                case 4:
                  resource.Animation = 2945;
                  break;
                case 5:
                  resource.Animation = 2947;
                  break;
                case 6:
                  resource.Animation = 2949;
                  break;
                case 7:
                  resource.Animation = 2951;
                  break;
                case 8:
                  resource.Animation = 2953;
                  break;
              }
              int resId = AddRes(resource);
              gameBoard[tx, ty].Middle = (TileIndex) (50000 + resId);
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Mushrooms use the spider rule, some Middle from 2895 to 3000 within six cells, and get
          // a 2820-based Middle, with up to 998 draws each.
          for (int n = 0; n < Mushroom; ++n)
          {
            bool mushroomPlaced = false;
            int tries = 0;
            while (!mushroomPlaced && ++tries < 999)
            {
              tx = Ocean + ax * sector + RandNext(1, sector - 2);
              ty = Ocean + ay * sector + RandNext(1, sector - 2);
              if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
              {
                bool nearTree = false;
                for (int a = -6; a <= 6; ++a)
                {
                  for (int b = -6; b <= 6; ++b)
                  {
                    if (Inside(tx + a, ty + b) && (int) gameBoard[tx + a, ty + b].Middle >= 2895 && (int) gameBoard[tx + a, ty + b].Middle <= 3000)
                      nearTree = true;
                  }
                }
                if (nearTree)
                {
                  gameBoard[tx, ty].Middle = (TileIndex) (2820 + RandNext(20) + 1);
                  mushroomPlaced = true;
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Growing bushes (Typ 4) appear only where Quarter is above 0, one draw each.
          if (Quarter[ax, ay] > 0)
          {
            for (int n = 0; n < GrowingBushes; ++n)
            {
              tx = Ocean + ax * sector + RandNext(2, sector - 2);
              ty = Ocean + ay * sector + RandNext(2, sector - 2);
              if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
              {
                int growth = RandNext(5);
                Resource resource = new Resource()
                {
                  X = tx,
                  Y = ty,
                  Value = (100 * (growth + 1) + RandNext(50) + 1) * RessourceMultiplier,
                  Ctr = 0,
                  Typ = 4
                };
                // Animation is 2878 minus Value / (100*RessourceMultiplier) in integer division.
                // Growth 2 with a draw of 20 gives 321 per unit of the multiplier, 321 / 100 = 3,
                // and so Animation 2875 for any multiplier.
                resource.Animation = 2878 - resource.Value / (100 * RessourceMultiplier);
                int resId = AddRes(resource);
                gameBoard[tx, ty].Middle = (TileIndex) (50000 + resId);
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Leaf storms are resources of Typ 9 with Value 1, Animation 1261 and a starting Ctr
          // from RandNext(500), one draw each.
          for (int n = 0; n < LeafStorms; ++n)
          {
            tx = Ocean + ax * sector + RandNext(2, sector - 2);
            ty = Ocean + ay * sector + RandNext(2, sector - 2);
            if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
            {
              Resource resource = new Resource()
              {
                X = tx,
                Y = ty,
                Value = 1,
                Ctr = RandNext(500),
                Typ = 9,
                Animation = 1261
              };
              int resId = AddRes(resource);
              gameBoard[tx, ty].Middle = (TileIndex) (50000 + resId);
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Diamonds on the main area are loot of type 19 + Quarter with Modus 5, as in the
          // eastern area. Each keeps drawing with no limit until it finds free ground.
          for (int n = 0; n < Diamonds; ++n)
          {
            bool done = false;
            while (!done)
            {
              tx = Ocean + ax * sector + RandNext(2, sector - 2);
              ty = Ocean + ay * sector + RandNext(2, sector - 2);
              if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
              {
                typ = 19 + Quarter[ax, ay];
                lootType = (LootTyp) LT[typ];
                loot = new LootItem()
                {
                  Typ = typ,
                  Animat = lootType.Animation,
                  x = tx,
                  y = ty,
                  dir = 0,
                  Modus = 5,
                  Ctr = RandNext(30)
                };
                AddLoot(loot);
                done = true;
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          if (Quarter[ax, ay] > 0)
          {
            // HerbRunes (loot type 22, Modus 5, starting Ctr from RandNext(8)) appear only where
            // Quarter is above 0, with unlimited draws.
            for (int n = 0; n < HerbRunes; ++n)
            {
              bool done = false;
              while (!done)
              {
                tx = Ocean + ax * sector + RandNext(2, sector - 2);
                ty = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
                {
                  typ = 22;
                  lootType = (LootTyp) LT[typ];
                  loot = new LootItem()
                  {
                    Typ = typ,
                    Animat = lootType.Animation,
                    x = tx,
                    y = ty,
                    dir = 0,
                    Modus = 5,
                    Ctr = RandNext(8)
                  };
                  AddLoot(loot);
                  done = true;
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          if (Quarter[ax, ay] > 1)
          {
            // Artefacts (loot type 30, Modus 5) appear only where Quarter is above 1, with
            // unlimited draws; each one is reported with its cell when DETAIL is above 3.
            for (int n = 0; n < Artefacts; ++n)
            {
              bool done = false;
              while (!done)
              {
                tx = Ocean + ax * sector + RandNext(2, sector - 2);
                ty = Ocean + ay * sector + RandNext(2, sector - 2);
                if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
                {
                  typ = 30;
                  lootType = (LootTyp) LT[typ];
                  loot = new LootItem()
                  {
                    Typ = typ,
                    Animat = lootType.Animation,
                    x = tx,
                    y = ty,
                    dir = 0,
                    Modus = 5,
                    Ctr = RandNext(10)
                  };
                  AddLoot(loot);
                  if (DETAIL > 3)
                    Report("Artefact " + tx + ":" + ty + " added !!");
                  done = true;
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Chests on the main area are loot with Modus 8, with unlimited draws.
          for (int n = 0; n < Chests; ++n)
          {
            bool done = false;
            while (!done)
            {
              tx = Ocean + ax * sector + RandNext(2, sector - 2);
              ty = Ocean + ay * sector + RandNext(2, sector - 2);
              if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
              {
                // The type is 23 + Quarter + RandNext(2), so Quarter 1 gives 24 or 25.
                typ = 23 + Quarter[ax, ay] + RandNext(2);
                lootType = (LootTyp) LT[typ];
                loot = new LootItem()
                {
                  Typ = typ,
                  Animat = lootType.Animation,
                  x = tx,
                  y = ty,
                  dir = 0,
                  Modus = 8,
                  Ctr = 0
                };
                AddLoot(loot);
                done = true;
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // Three kinds of ground patch are laid, with counts from DarkBrownAreas, LightBrownAreas
          // and BrightSandAreas.
          for (int areaKind = 0; areaKind < 3; ++areaKind)
          {
            int areaCount = 0;
            switch (areaKind)
            {
              case 0:
                areaCount = DarkBrownAreas;
                break;
              case 1:
                areaCount = LightBrownAreas;
                break;
              case 2:
                areaCount = BrightSandAreas;
                break;
            }
            // baseTile is 4411, 4415 or 4419 for the three kinds. Every tile below is an offset
            // from baseTile, so the kinds share one layout.
            int baseTile = 4410 + areaKind * 4 + 1;
            for (int n = 0; n < areaCount; ++n)
            {
              int tries = 0;
              bool areaPlaced = false;
              while (++tries < 999 && !areaPlaced)
              {
                // Sizes are RandNext(32 - kind*2) + 4, so later kinds draw slightly smaller
                // patches.
                int sizeX = RandNext(32 - areaKind * 2) + 4;
                int sizeY = RandNext(32 - areaKind * 2) + 4;
                // A 4 by 4 draw becomes a single-cell patch on a coin flip.
                if (sizeX == 4 && sizeY == 4 && RandNext(2) == 0)
                {
                  sizeX = 1;
                  sizeY = 1;
                }
                // The top-left corner is drawn so the patch's far side stays 2 cells short of the
                // sector's end.
                int left = Ocean + ax * sector + RandNext(2, sector - 2 - sizeX);
                int top = Ocean + ay * sector + RandNext(2, sector - 2 - sizeY);
                // The margins are a quarter of each size and inset the solid core, x1..x2-1 by
                // y1..y2-1, on every side. sizeX 12 at left 50 gives marginX 3, x1 53 and x2 59.
                // The margin is also how far the edges may grow out again.
                bool areaFree = true;
                int marginX = sizeX / 4;
                int marginY = sizeY / 4;
                int x1 = left + marginX;
                int x2 = left + sizeX - marginX;
                int y1 = top + marginY;
                int y2 = top + sizeY - marginY;
                // The test covers the size plus one cell on each axis. Every cell must be inside
                // the board, have Ground from 2715 to 2730 and be accepted by FreeSand, and the
                // patch also needs five cells of board around it. Up to 998 draws are made per
                // patch.
                for (int a = 0; a < sizeX + 1; ++a)
                {
                  for (int b = 0; b < sizeY + 1; ++b)
                  {
                    if (Inside(left + a, top + b))
                    {
                      if ((int) gameBoard[left + a, top + b].Ground < 2715 || (int) gameBoard[left + a, top + b].Ground > 2730)
                        areaFree = false;
                      if (!FreeSand(left + a, top + b))
                        areaFree = false;
                    }
                    else
                      areaFree = false;
                  }
                }
                if (areaFree && Inside(left - 5, top - 5) && Inside(left + sizeX + 5, top + sizeY + 5))
                {
                  areaPlaced = true;
                  // A single-cell patch is one tile at baseTile + 78, placed at x1, y1, which
                  // equal left and top because the margins are 0.
                  if (sizeX == 1)
                  {
                    gameBoard[x1, y1].Ground = (TileIndex) (baseTile + 75 + 3);
                  }
                  else
                  {
                    // The core is filled with baseTile + 75, and one cell in ten gets baseTile +
                    // 77.
                    for (int a = x1; a < x2; ++a)
                    {
                      for (int b = y1; b < y2; ++b)
                      {
                        gameBoard[a, b].Ground = (TileIndex) (baseTile + 75);
                        if (RandNext(10) == 0)
                          gameBoard[a, b].Ground = (TileIndex) (baseTile + 75 + 2);
                      }
                    }
                    // The west and east edges wander row by row between y1+1 and y2-2; the cells
                    // between the core and the edge are filled like the core.
                    int westOffset = 0;
                    int eastOffset = 0;
                    for (int row = y1 + 1; row < y2 - 1; ++row)
                    {
                      // Shape 0 keeps the edge. Shape 1 moves it one cell further out if it stays
                      // below the margin. Shape 2 moves it one cell back in if it is out.
                      int shape = RandNext(3);
                      if (shape == 1 && westOffset + 1 >= marginX)
                        shape = 0;
                      if (shape == 2 && westOffset - 1 < 0)
                        shape = 0;
                      // On the last wandering row an edge that is still out is forced one step
                      // back in.
                      if (row == y2 - 2 && westOffset > 0)
                        shape = 2;
                      for (int c = 0; c < westOffset; ++c)
                      {
                        gameBoard[x1 - c, row].Ground = (TileIndex) (baseTile + 75);
                        if (RandNext(10) == 0)
                          gameBoard[x1 - c, row].Ground = (TileIndex) (baseTile + 75 + 2);
                      }
                      switch (shape)
                      {
                        case 0:
                          // Each shape writes transition tiles from offsets 45, 60 or the
                          // RandNext(3)*15 steps of baseTile at the edge cell, and at the next one
                          // when the edge moves.
                          gameBoard[x1 - westOffset, row].Ground = (TileIndex) (baseTile + 2 + RandNext(3) * 15);
                          break;
                        case 1:
                          gameBoard[x1 - westOffset, row].Ground = (TileIndex) (baseTile + 60 + 2);
                          ++westOffset;
                          gameBoard[x1 - westOffset, row].Ground = (TileIndex) (baseTile + 45 + 2);
                          break;
                        case 2:
                          gameBoard[x1 - westOffset, row].Ground = (TileIndex) (baseTile + 45);
                          --westOffset;
                          gameBoard[x1 - westOffset, row].Ground = (TileIndex) (baseTile + 60 + 3);
                          break;
                      }
                      // The east edge repeats the rule on its own offset, measured from the core's
                      // last column x2-1.
                      shape = RandNext(3);
                      if (shape == 1 && eastOffset + 1 >= marginX)
                        shape = 0;
                      if (shape == 2 && eastOffset - 1 < 0)
                        shape = 0;
                      if (row == y2 - 2 && eastOffset > 0)
                        shape = 2;
                      for (int c = 0; c < eastOffset; ++c)
                      {
                        gameBoard[x2 + c, row].Ground = (TileIndex) (baseTile + 75);
                        if (RandNext(10) == 0)
                          gameBoard[x2 + c, row].Ground = (TileIndex) (baseTile + 75 + 2);
                      }
                      switch (shape)
                      {
                        case 0:
                          gameBoard[x2 - 1 + eastOffset, row].Ground = (TileIndex) (baseTile + 1 + RandNext(3) * 15);
                          break;
                        case 1:
                          gameBoard[x2 - 1 + eastOffset, row].Ground = (TileIndex) (baseTile + 60);
                          ++eastOffset;
                          gameBoard[x2 - 1 + eastOffset, row].Ground = (TileIndex) (baseTile + 45 + 3);
                          break;
                        case 2:
                          gameBoard[x2 - 1 + eastOffset, row].Ground = (TileIndex) (baseTile + 45 + 1);
                          --eastOffset;
                          gameBoard[x2 - 1 + eastOffset, row].Ground = (TileIndex) (baseTile + 60 + 1);
                          break;
                      }
                    }
                    // The north and south edges follow the same rule column by column between x1+1
                    // and x2-2, bounded by marginY.
                    int northOffset = 0;
                    int southOffset = 0;
                    for (int col = x1 + 1; col < x2 - 1; ++col)
                    {
                      int shape = RandNext(3);
                      if (shape == 1 && northOffset + 1 >= marginY)
                        shape = 0;
                      if (shape == 2 && northOffset - 1 < 0)
                        shape = 0;
                      if (col == x2 - 2 && northOffset > 0)
                        shape = 2;
                      for (int c = 0; c < northOffset; ++c)
                      {
                        gameBoard[col, y1 - c].Ground = (TileIndex) (baseTile + 75);
                        if (RandNext(10) == 0)
                          gameBoard[col, y1 - c].Ground = (TileIndex) (baseTile + 75 + 2);
                      }
                      switch (shape)
                      {
                        case 0:
                          gameBoard[col, y1 - northOffset].Ground = (TileIndex) (baseTile + 3 + RandNext(3) * 15);
                          break;
                        case 1:
                          gameBoard[col, y1 - northOffset].Ground = (TileIndex) (baseTile + 60 + 2);
                          ++northOffset;
                          gameBoard[col, y1 - northOffset].Ground = (TileIndex) (baseTile + 45 + 2);
                          break;
                        case 2:
                          gameBoard[col, y1 - northOffset].Ground = (TileIndex) (baseTile + 45 + 3);
                          --northOffset;
                          gameBoard[col, y1 - northOffset].Ground = (TileIndex) (baseTile + 60);
                          break;
                      }
                      shape = RandNext(3);
                      if (shape == 1 && southOffset + 1 >= marginY)
                        shape = 0;
                      if (shape == 2 && southOffset - 1 < 0)
                        shape = 0;
                      if (col == x2 - 2 && southOffset > 0)
                        shape = 2;
                      for (int c = 0; c < southOffset; ++c)
                      {
                        gameBoard[col, y2 + c - 1].Ground = (TileIndex) (baseTile + 75);
                        if (RandNext(10) == 0)
                          gameBoard[col, y2 + c - 1].Ground = (TileIndex) (baseTile + 75 + 2);
                      }
                      switch (shape)
                      {
                        case 0:
                          gameBoard[col, y2 - 1 + southOffset].Ground = (TileIndex) (baseTile + RandNext(3) * 15);
                          break;
                        case 1:
                          gameBoard[col, y2 - 1 + southOffset].Ground = (TileIndex) (baseTile + 60 + 3);
                          ++southOffset;
                          gameBoard[col, y2 - 1 + southOffset].Ground = (TileIndex) (baseTile + 45);
                          break;
                        case 2:
                          gameBoard[col, y2 - 1 + southOffset].Ground = (TileIndex) (baseTile + 45 + 1);
                          --southOffset;
                          gameBoard[col, y2 - 1 + southOffset].Ground = (TileIndex) (baseTile + 60 + 1);
                          break;
                      }
                    }
                    // The four core corners get fixed corner tiles last, replacing the core fill
                    // there.
                    gameBoard[x1, y1].Ground = (TileIndex) (baseTile + 45 + 2);
                    gameBoard[x1, y2 - 1].Ground = (TileIndex) (baseTile + 45);
                    gameBoard[x2 - 1, y1].Ground = (TileIndex) (baseTile + 45 + 3);
                    gameBoard[x2 - 1, y2 - 1].Ground = (TileIndex) (baseTile + 45 + 1);
                  }
                }
              }
            }
          }
          if (DETAIL > 3)
            Report("Creation:" + ++step);
          // MapSize monsters of type 40 per sector, drawn 1 to sector-1 into the sector. They use
          // the same 25-cell window around MAX_Lab/2 as the minotaurs, so in a sector wholly
          // outside it every draw fails.
          for (int n = 0; n < MapSize; ++n)
          {
            mon = new MonsterTyp();
            found = false;
            int tries = 0;
            int maxOffset = 25;
            while (!found && ++tries < 999)
            {
              mon.x = Ocean + ax * sector + RandNext(1, sector - 1);
              mon.y = Ocean + ay * sector + RandNext(1, sector - 1);
              if ((int) gameBoard[mon.x, mon.y].Ground > 2715 && (int) gameBoard[mon.x, mon.y].Ground < 2730 && (int) gameBoard[mon.x, mon.y].Middle == 0)
                found = true;
              if (found)
              {
                for (int m = 0; m < Monster.Count; ++m)
                {
                  MonsterTyp other = (MonsterTyp) Monster[m];
                  if (mon.x / 2 == other.x / 2 && mon.y / 2 == other.y / 2)
                    found = false;
                }
              }
              if (Math.Abs(mon.x - MAX_Lab / 2) > maxOffset || Math.Abs(mon.y - MAX_Lab / 2) > maxOffset)
                found = false;
            }
            if (found)
            {
              mtype = (TMonsterTyp) MT[40];
              mon.Aggro = mtype.StartAggro;
              mon.dx = 0;
              mon.dy = 0;
              mon.fmode = 0;
              mon.Modus = 0;
              mon.Typ = 40;
              mon.dir = n % 8;
              mon.StealthCtr = 0;
              mon.CountDown = n * 5 % 30;
              mon.Live = mtype.Live;
              id = Monster.Add(mon);
              gameBoard[mon.x, mon.y].Middle = (TileIndex) (60000 + id);
            }
          }
          // Each sector ends with one Ground 3136 cell on free ground, drawn 5 to sector-7 into
          // the sector with no try limit.
          found = false;
          while (!found)
          {
            tx = Ocean + ax * sector + RandNext(5, sector - 7);
            ty = Ocean + ay * sector + RandNext(5, sector - 7);
            if ((int) gameBoard[tx, ty].Ground > 2715 && (int) gameBoard[tx, ty].Ground < 2730 && (int) gameBoard[tx, ty].Middle == 0)
            {
              found = true;
              gameBoard[tx, ty].Ground = (TileIndex) 3136;
              // The repaint touches only Ground from 2716 to 2729, so the 3136 cell keeps its
              // value while the free ground around it gets the clearing fill.
              for (int a = -1; a <= 1; ++a)
              {
                for (int b = -1; b <= 1; ++b)
                {
                  if ((int) gameBoard[tx + b, ty + a].Ground > 2715 && (int) gameBoard[tx + b, ty + a].Ground < 2730 && (int) gameBoard[tx + b, ty + a].Middle == 0)
                    gameBoard[tx + b, ty + a].Ground = (TileIndex) (2700 + RandNext(15) + 1);
                }
              }
            }
          }
          // found is reset so the next sector's searches start fresh.
          found = false;
        }
      }
      // When TEST2 is above 0, TESTSCENE picks a fixed extra setup on top of the finished map;
      // values other than 0 to 5 add nothing.
      if (TEST2 > 0)
      {
        switch (TESTSCENE)
        {
          // Scene 0 creates two peons near the top-left inner corner, one for player 0 and one for
          // player 1, ten cells apart.
          case 0:
            int peonX = Ocean + 5;
            int peonY = Ocean + 5;
            CreatePeon(0, peonX, peonY, 73);
            CreatePeon(1, peonX + 10, peonY, 0);
            break;
          case 1:
            // Scene 1 sets a single Ground 19647 cell; scene 2 calls CreateTC for player 1; scene
            // 3 sets TileTiefCtr to 1.
            gameBoard[Ocean + 8, Ocean + 5].Ground = (TileIndex) 19647;
            break;
          case 2:
            CreateTC(1, Ocean + 15, Ocean + 10, 5);
            break;
          case 3:
            TileTiefCtr = 1;
            break;
          case 4:
            // Scene 4 sets the four b flags on player 0 by reading the entry, changing it and
            // storing it back.
            PlayerTyp playerTyp = (PlayerTyp) Player[0];
            playerTyp.bGun = true;
            playerTyp.bLaser = true;
            playerTyp.bBlackPowder = true;
            playerTyp.bTank = true;
            Player[0] = playerTyp;
            break;
          case 5:
            // Scene 5 moves the view to a point near the eastern strip and creates three rows of
            // five peons for plnr. baseX is 2*Ocean + 2*MAX_Lab - half, and the rows go at
            // baseY+5, baseY+3 and baseY+1, two columns apart.
            int baseX = 2 * Ocean + MAX_Lab * 2 - half;
            int baseY = Ocean + MAX_Lab - half + 1 + 16;
            vx = baseX;
            vy = baseY;
            CreatePeon(plnr, baseX + 5, baseY + 5, 49);
            CreatePeon(plnr, baseX + 5 + 2, baseY + 5, 49);
            CreatePeon(plnr, baseX + 5 + 4, baseY + 5, 49);
            CreatePeon(plnr, baseX + 5 + 6, baseY + 5, 49);
            CreatePeon(plnr, baseX + 5 + 8, baseY + 5, 73);
            baseY -= 2;
            CreatePeon(plnr, baseX + 5, baseY + 5, 53);
            CreatePeon(plnr, baseX + 5 + 2, baseY + 5, 53);
            CreatePeon(plnr, baseX + 5 + 4, baseY + 5, 52);
            CreatePeon(plnr, baseX + 5 + 6, baseY + 5, 52);
            CreatePeon(plnr, baseX + 5 + 8, baseY + 5, 73);
            baseY -= 2;
            CreatePeon(plnr, baseX + 5, baseY + 5, 52);
            CreatePeon(plnr, baseX + 5 + 2, baseY + 5, 46);
            CreatePeon(plnr, baseX + 5 + 4, baseY + 5, 46);
            CreatePeon(plnr, baseX + 5 + 6, baseY + 5, 46);
            CreatePeon(plnr, baseX + 5 + 8, baseY + 5, 46);
            break;
        }
      }
      // With bRevealMap set, ClearHorizont is called once for each of the four direction values
      // with the same 200, 200, 800 arguments. The calls come after every other step, so they work
      // on the finished map.
      if (bRevealMap)
      {
        for (int direction = 0; direction < 4; ++direction)
          this.ClearHorizont(200, 200, 800, false, direction);
      }
    }
  }
}
