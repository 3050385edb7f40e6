/*
 * Advances each player in Modus 3 by one pass, working on every living TC record in that player's
 * T list. Each record first clears the horizon around it and marks its DX,DY cell. It then applies
 * the periodic effect chosen by its Typ, such as Power, resources, raising peons' Live, moving
 * peons through a gate, picking a target to fire at, or animating its tile. After that it runs its
 * production queue: it takes the next order from OrderList, draws a progress frame, counts down
 * and at zero creates a peon or monster, changes the record, drops loot or applies an upgrade.
 * Records, peons and players are read into locals, changed, and written back to their lists, so
 * every write-back must follow the last change to that local. The population summed over living
 * records becomes PP.PeonsMax, which caps unit creation on the next pass.
 */
using System;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Timed effects use Round tests of the form Round % N == k, so each one fires only on
        /// passes where Round meets its test. Per-record counters such as iToilet, iBookStore,
        /// FireCtr, CountDown and CountDown1 instead step once per call. Every player slot is
        /// stored back into Player at the end, including slots that are not in Modus 3, which pass
        /// through unchanged.
        /// </summary>
        public void WorkTC()
        {
            // TR is the player index. It is also the tribe number that tile codes and CreatePeon
            // receive, and it is compared with plnr to tell when the local player's interface
            // state must be reset.
            for (int TR = 0; TR < PlayerMax; TR++)
            {
                ClientGUI1.PlayerTyp PP = (ClientGUI1.PlayerTyp)Player[TR];
                // Only players in Modus 3 have their records processed. Other players skip the
                // whole body and reach the final Player[TR] = PP with no change.
                if (PP.Modus == 3)
                {
                    // Accumulates the population allowance of this player's living records during
                    // the pass. It replaces PP.PeonsMax only after all records are done, so the
                    // cap test in the completion step below still reads the previous pass's total.
                    int TMTxPMax = 0;
                    for (int TMCo = 0; TMCo < PP.T.Count; TMCo++)
                    {
                        ClientGUI1.TC LTC = (ClientGUI1.TC)PP.T[TMCo];
                        // Records with Live of 0 or less are skipped entirely. That includes the
                        // write-back at the end of the block, so a record destroyed by the 1003
                        // order stops counting toward population and stops producing from the next
                        // pass on.
                        if (LTC.Live > 0)
                        {
                            // These flags are only ever set to true here, never cleared. Any
                            // living record beyond the given X limits switches them on for the
                            // rest of the run. With MAX_Lab 128 and Ocean 8, the limits are X >
                            // 144 for bDungeon and X > 256 + 16 - 16 = 256 for bDungeon2.
                            if (LTC.X > MAX_Lab + 2 * Ocean) bDungeon = true;
                            if (LTC.X > MAX_Lab * 2 + Ocean * 2 - MAX_Lab / 8) bDungeon2 = true;
                            ClientGUI1.TCTyp PLTCT = (ClientGUI1.TCTyp)TCT[LTC.Typ];

                            // Horizon clearing runs on one pass in 32. The radius shrinks by
                            // TileOff: 0 or 2 on the near side, alternating with the parity of
                            // Round / TagLen, and always 3 when X is at or beyond MAX_Lab + 2 *
                            // Ocean. Note that this test uses <, while the bDungeon test above
                            // uses >.
                            if (Round % 32 == 0)
                            {
                                int FR = Round / TagLen;
                                int AOffset = FR % 2;
                                int TileOff = 0;

                                // Worked example: TagLen 1000, Round 3200 gives FR 3 and AOffset
                                // 1. A record with X below the limit then clears Horizont - 2. At
                                // Round 4000 FR is 4, AOffset is 0, and it clears the full
                                // Horizont.
                                if (LTC.X < MAX_Lab + 2 * Ocean)
                                {
                                    if (AOffset == 1) TileOff = 2;
                                }
                                else TileOff = 3;
                                ClearHorizont(LTC.X, LTC.Y, PLTCT.Horizont - TileOff, false, TR);
                            }

                            // The DX,DY cell gets a marker tile only when its Foreground is empty,
                            // so a tile already placed there is never replaced. FlagTyp 2 and 3
                            // give Stand3. FlagTyp 1 picks between Stand1 and Stand2. Any other
                            // FlagTyp leaves the cell empty.
                            if (gameBoard[LTC.DX, LTC.DY].Foreground == 0)
                            {
                                switch (PLTCT.FlagTyp)
                                {
                                    case 1:
                                        // Stand2 is chosen when Middle holds a value strictly
                                        // between 0 and 60000, or when Ground is above 50000.
                                        // Otherwise Stand1 is used.
                                        if (((int)gameBoard[LTC.DX, LTC.DY].Middle > 0 && (int)gameBoard[LTC.DX, LTC.DY].Middle < 60000) || (int)gameBoard[LTC.DX, LTC.DY].Ground > 50000) gameBoard[LTC.DX, LTC.DY].Foreground = ClientGUI1.TileIndex.Stand2;
                                        else gameBoard[LTC.DX, LTC.DY].Foreground = ClientGUI1.TileIndex.Stand1;
                                        break;
                                    case 2: case 3: gameBoard[LTC.DX, LTC.DY].Foreground = ClientGUI1.TileIndex.Stand3; break;
                                }
                            }

                            int TPopulation;
                            // The base allowance is the type's MaxPopulation. While iToilet is
                            // positive it gains a quarter, using integer division. For example,
                            // MaxPopulation 10 gives 10 + 10 / 4 = 12, and MaxPopulation 3 gives 3
                            // + 0 = 3.
                            TPopulation = PLTCT.MaxPopulation;
                            if (LTC.iToilet > 0) TPopulation += PLTCT.MaxPopulation / 4;
                            // Both timers drop by one each pass until they reach zero. Cases 33
                            // and 34 below reset them to 2000 for records within range, so the
                            // bonus lasts as long as that refresh keeps coming. iBookStore
                            // shortens upgrade production further down.
                            if (LTC.iToilet > 0) LTC.iToilet--;
                            if (LTC.iBookStore > 0) LTC.iBookStore--;
                            TMTxPMax += TPopulation;
                            // This is how much CountDown falls per pass while an order is running.
                            // It is 1 except for Typ 11, whose rule is explained above. A value of
                            // 0 freezes the countdown and the progress frame.
                            int CountDownDelta = 1;

                            // For type 11, progress per tick equals the number of the player's
                            // living units of type 31. With none of them, production stalls at its
                            // current countdown.
                            if (LTC.Typ == 11)
                            {
                                CountDownDelta = 0;
                                for (int Bob = 0; Bob < PP.P.Count; Bob++)
                                {
                                    ClientGUI1.Peon ADDBOB = (ClientGUI1.Peon)PP.P[Bob];
                                    if (ADDBOB.Live > 0 && ADDBOB.Typ == 31)
                                        CountDownDelta++;
                                }
                                // With at least one contributing peon, a sound plays on passes
                                // where Round is a multiple of 100.
                                if (CountDownDelta > 0 && Round % 100 == 0)
                                    PlayFightSound(LTC.X, LTC.Y, 13);
                            }
                            // The switch uses Typ as it stands at the start of the pass. Typ
                            // changes made by finished orders further down take effect from the
                            // next pass.
                            switch (LTC.Typ)
                            {
                                case 2:
                                    // Every 2048 rounds, Power and StatsManaTotal each gain Rank +
                                    // 1. For example, Rank 2 adds 3 to both.
                                    if (Round % 2048 == 0)
                                    {
                                        PP.Power = PP.Power + (PP.Rank + 1);
                                        PP.StatsManaTotal = PP.StatsManaTotal + (PP.Rank + 1);
                                        PlayFightSound(LTC.X, LTC.Y, 11);
                                    }
                                    break;

                                case 14:
                                    // The offset 1024 puts this tick half a cycle after the case 2
                                    // tick. Power gains a flat 1 while StatsManaTotal gains Rank +
                                    // 1, so with Rank 3 the two values rise by 1 and 4.
                                    if (Round % 2048 == 1024)
                                    {
                                        PP.Power = PP.Power + 1;
                                        PP.StatsManaTotal = PP.StatsManaTotal + (PP.Rank + 1);
                                        PlayFightSound(LTC.X, LTC.Y, 45);
                                    }
                                    break;
                                // Typ 71 gains twice in each 2048-round cycle, at offsets 0 and
                                // 256. Each time Power rises by 1 and StatsManaTotal by Rank + 1,
                                // and the two ticks use different sounds.
                                case 71:
                                    if (Round % 2048 == 0)
                                    {
                                        PP.Power = PP.Power + 1;
                                        PP.StatsManaTotal = PP.StatsManaTotal + (PP.Rank + 1);
                                        PlayFightSound(LTC.X, LTC.Y, 11);
                                    }
                                    if (Round % 2048 == 256)
                                    {
                                        PP.Power = PP.Power + 1;
                                        PP.StatsManaTotal = PP.StatsManaTotal + (PP.Rank + 1);
                                        PlayFightSound(LTC.X, LTC.Y, 45);
                                    }
                                    break;
                                case 35: case 23: case 65: case 70: case 44: case 17: case 5: case 51: case 31:
                                    // These types look for something to fire at on one pass in 16.
                                    // FireCtr counts down the reload delay in those same steps. A
                                    // new target is picked only when no shot is in flight (fmode
                                    // 0) and reload has finished.
                                    if (Round % 16 == 0)
                                    {
                                        if (LTC.FireCtr > 0) LTC.FireCtr--;

                                        if (LTC.fmode == 0 && LTC.FireCtr == 0 && LTC.Typ != 8)
                                        {
                                            bool Found = false;
                                            // The search radius is two less than the horizon, and
                                            // is halved beyond the MAX_Lab + 2 * Ocean line. For
                                            // example, Horizont 10 gives 8, or 4 past the line.
                                            int RangeMax = PLTCT.Horizont - 2;
                                            if (LTC.X > MAX_Lab + 2 * Ocean) RangeMax /= 2;
                                            int FPeonNr = -1;
                                            int FTribeNr = -1;
                                            // Range is a float copy that shrinks as closer peons
                                            // turn up. RangeMax stays as the integer limit, which
                                            // the monster search below uses if no peon is found.
                                            float Range = RangeMax;

                                            // All other player slots are scanned, using
                                            // Player.Count as the bound. The record's own player,
                                            // LE == TR, is skipped.
                                            for (int LE = 0; LE < Player.Count; LE++)
                                                if (LE != TR)
                                                {
                                                    ClientGUI1.PlayerTyp LPP = (ClientGUI1.PlayerTyp)Player[LE];
                                                    // Dead players are ignored. In cooperative mode, a
                                                    // pair in which neither side has bKI set is also
                                                    // skipped, so only pairings that involve a bKI
                                                    // player can target each other.
                                                    bool cCOOP = LPP.Live > 0;
                                                    if (bCooperative)
                                                    {
                                                        if (cCOOP && !LPP.bKI && !PP.bKI) cCOOP = false;
                                                    }

                                                    if (cCOOP)
                                                    {
                                                        for (int AF = 0; AF < LPP.P.Count; AF++)
                                                        {
                                                            ClientGUI1.Peon ELP = (ClientGUI1.Peon)LPP.P[AF];
                                                            // Peons flagged bStealth cannot be targeted by this
                                                            // search at all, wherever they are.
                                                            if (ELP.Live > 0 && !ELP.bStealth)
                                                            {
                                                                ClientGUI1.PeonTyp PPT = (ClientGUI1.PeonTyp)PT[ELP.Typ];
                                                                // InRange with twice the horizon is a cheap square
                                                                // filter. Only peons that pass it get the exact
                                                                // distance test.
                                                                if (InRange(LTC.X, LTC.Y, ELP.X, ELP.Y, PLTCT.Horizont * 2))
                                                                {
                                                                    float DeltaX = Math.Abs(LTC.X - ELP.X);
                                                                    float DeltaY = Math.Abs(LTC.Y - ELP.Y);
                                                                    // The distance is Euclidean. For a record at (10,10)
                                                                    // and a peon at (13,14): DeltaX 3, DeltaY 4, so Abst
                                                                    // is 5. With Range still 8, that peon becomes the
                                                                    // target and Range drops to 5.
                                                                    float Abst = (float)Math.Sqrt(DeltaX * DeltaX + DeltaY * DeltaY);
                                                                    // The comparison is strict, so on a tie the peon
                                                                    // found first keeps the slot. Because Range only
                                                                    // shrinks, the final choice is the nearest
                                                                    // qualifying peon.
                                                                    if (Abst < Range)
                                                                    {
                                                                        Range = Abst;
                                                                        Found = true;
                                                                        FPeonNr = AF;
                                                                        FTribeNr = LE;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                            // The chosen player and peon indices are stored on the
                                            // record. The record keeps these indices, not the peon
                                            // itself, so any later code that follows the shot
                                            // relies on those list positions.
                                            if (Found)
                                            {
                                                ClientGUI1.PlayerTyp CCPP = (ClientGUI1.PlayerTyp)Player[FTribeNr];
                                                ClientGUI1.Peon CELP = (ClientGUI1.Peon)CCPP.P[FPeonNr];
                                                LTC.EnemyTribe = FTribeNr;
                                                LTC.EnemyPeon = FPeonNr;
                                                // Firing restarts the reload at MaxReload. The
                                                // FireCtr countdown above then holds back the next
                                                // search for MaxReload sixteen-round steps.
                                                LTC.FireCtr = PLTCT.MaxReload;
                                                LTC.fmode = 1;
                                                // Clears the shot's step and sub-cell state before a
                                                // new shot begins. Otherwise values left from the
                                                // previous shot would carry into this one.
                                                LTC.fdy = LTC.fdx = LTC.fx32 = LTC.fy32 = LTC.flen = 0;

                                                // The shot starts one cell from the record in the
                                                // direction of the target, using the same dirx and
                                                // diry tables that the rest of this file uses.
                                                LTC.fdir = GetDir(LTC.X, LTC.Y, CELP.X, CELP.Y);
                                                LTC.fx = LTC.X + dirx[LTC.fdir];
                                                LTC.fy = LTC.Y + diry[LTC.fdir];
                                                if (LTC.Typ == 65)
                                                {
                                                    // Typ 65 shows a facing frame. The frames sit 30
                                                    // apart, and the index is rotated by one. For
                                                    // example, fdir 2 gives Animation + 90, and fdir 7
                                                    // wraps to Animation + 0.
                                                    gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)(PLTCT.Animation + ((LTC.fdir + 1) % 8) * 30);
                                                    PlayFightSound(LTC.X, LTC.Y, 119);
                                                }
                                                else
                                                    PlayFightSound(LTC.X, LTC.Y, 8);
                                            }
                                            else
                                            {
                                                // Monsters are considered only when no enemy peon
                                                // qualified. A monster must be alive and marked
                                                // bAgressive in its type to be picked.
                                                for (int GG = 0; GG < Monster.Count; GG++)
                                                {
                                                    ClientGUI1.MonsterTyp GML = (ClientGUI1.MonsterTyp)Monster[GG];
                                                    ClientGUI1.TMonsterTyp GMT = (ClientGUI1.TMonsterTyp)MT[GML.Typ];
                                                    if (GML.Live > 0)
                                                    {
                                                        if (GMT.bAgressive)
                                                        {
                                                            // The monster search filters with the type's Range
                                                            // rather than Horizont, and compares distance
                                                            // against the integer RangeMax.
                                                            if (InRange(LTC.X, LTC.Y, GML.x, GML.y, PLTCT.Range))
                                                            {
                                                                // Monster distance is Manhattan. A monster at offset
                                                                // (3,4) counts as 7. It is chosen only if 7 <
                                                                // RangeMax, and that value then becomes the new
                                                                // limit.
                                                                int DistDelta = Math.Abs(LTC.X - GML.x) + Math.Abs(LTC.Y - GML.y);
                                                                if (DistDelta < RangeMax)
                                                                {
                                                                    RangeMax = DistDelta;
                                                                    Found = true;
                                                                    FPeonNr = GG;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                if (Found)
                                                {
                                                    ClientGUI1.MonsterTyp ELP = (ClientGUI1.MonsterTyp)Monster[FPeonNr];
                                                    // EnemyTribe -1 marks the target as an entry in the
                                                    // Monster list rather than a tribe's peon. EnemyPeon
                                                    // then holds the monster index.
                                                    LTC.EnemyTribe = -1;
                                                    LTC.EnemyPeon = FPeonNr;
                                                    LTC.FireCtr = PLTCT.MaxReload;
                                                    LTC.fmode = 1;
                                                    LTC.fdy = LTC.fdx = LTC.fx32 = LTC.fy32 = LTC.flen = 0;

                                                    LTC.fdir = GetDir(LTC.X, LTC.Y, ELP.x, ELP.y);
                                                    LTC.fx = LTC.X + dirx[LTC.fdir];
                                                    LTC.fy = LTC.Y + diry[LTC.fdir];
                                                    if (LTC.Typ == 65)
                                                    {
                                                        gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)(PLTCT.Animation + ((LTC.fdir + 1) % 8) * 30);
                                                        PlayFightSound(LTC.X, LTC.Y, 119);
                                                    }
                                                    else
                                                        PlayFightSound(LTC.X, LTC.Y, 8);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case 6:
                                    // Typ 6 steps its frame while CountDown1 runs down from 70.
                                    // Frames advance every 10 ticks by 2 tile indices. For
                                    // example, CountDown1 45 shows Pfahlbu1 + (25 / 10) * 2 =
                                    // Pfahlbu1 + 4.
                                    if (LTC.CountDown1 > 0)
                                    {
                                        LTC.CountDown1--;
                                        if (LTC.CountDown1 == 0)
                                        {
                                            gameBoard[LTC.X, LTC.Y].Middle = ClientGUI1.TileIndex.Pfahlbu8;
                                            // While CountDown2 remains, the cycle restarts at 70
                                            // with a sound, and CountDown2 drops by one. When both
                                            // reach zero, the tile rests on Pfahlbu8.
                                            if (LTC.CountDown2 > 0)
                                            {
                                                PlayFightSound(LTC.X, LTC.Y, 5);
                                                LTC.CountDown1 = 70;
                                                LTC.CountDown2--;
                                            }
                                        }
                                        else
                                            gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Pfahlbu1 + ((70 - LTC.CountDown1) / 10) * 2);
                                    }
                                    break;
                                case 9:
                                    // Typ 9 works the same way over 250 ticks, but computes the
                                    // frame before decrementing. For example, CountDown1 131 shows
                                    // Pfahl1 + (119 / 10) * 2 = Pfahl1 + 22. The tile returns to
                                    // Pfahl1 at zero.
                                    if (LTC.CountDown1 > 0)
                                    {
                                        gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Pfahl1 + ((250 - LTC.CountDown1) / 10) * 2);
                                        LTC.CountDown1--;
                                        if (LTC.CountDown1 == 0)
                                        {
                                            gameBoard[LTC.X, LTC.Y].Middle = ClientGUI1.TileIndex.Pfahl1;
                                            if (LTC.CountDown2 > 0)
                                            {

                                                LTC.CountDown1 = 250;
                                                LTC.CountDown2--;
                                            }
                                        }
                                    }
                                    // The sound is spread across records by list index, so each
                                    // record sounds once per 1000-round cycle. A record at index
                                    // 1000 or higher never matches, because Round % 1000 is always
                                    // below 1000.
                                    if (Round % 1000 == TMCo)
                                        PlayFightSound(LTC.X, LTC.Y, 6);
                                    break;
                                case 11:
                                    // When the cell two rows below is empty, a resource of Typ 13
                                    // with Value 999 is registered there. Its index from AddRes is
                                    // written into Middle offset by 50000. The unit-assignment
                                    // code below turns a new Typ 0 peon into Typ 31 when a Typ 13
                                    // resource is at the record's DX,DY cell.
                                    if (gameBoard[LTC.X, LTC.Y + 2].Middle == 0)
                                    {
                                        ClientGUI1.Resource LR = new ClientGUI1.Resource();
                                        LR.X = LTC.X;
                                        LR.Y = LTC.Y + 2;
                                        LR.Value = 999;
                                        LR.Animation = 41;
                                        LR.Typ = 13;
                                        LR.Ctr = 0;
                                        Report("Amboss resource added");
                                        int reserr = AddRes(LR);
                                        gameBoard[LR.X, LR.Y].Middle = (ClientGUI1.TileIndex)(50000 + reserr);
                                        // Clears the cell at (X-2, Y-4), the same cell the
                                        // production progress frames below are drawn into.
                                        gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = 0;
                                    }
                                    break;
                                case 20:
                                    // Every 4096 rounds, each of the player's living peons within
                                    // 10 cells on both axes gains one Live. The cap is MaxLive +
                                    // Veteran. For example, MaxLive 12 and Veteran 3 cap Live at
                                    // 15.
                                    if (Round % 4096 == 0)
                                        for (int LL = 0; LL < PP.P.Count; LL++)
                                        {
                                            ClientGUI1.Peon LELP = (ClientGUI1.Peon)PP.P[LL];
                                            ClientGUI1.PeonTyp LPPT = (ClientGUI1.PeonTyp)PT[LELP.Typ];
                                            if (LELP.Live > 0)
                                            {
                                                int Range = 10;
                                                // The two separate axis tests make the area a
                                                // square, not a circle. Offsets up to 9 in both X
                                                // and Y count, so (9,9) is in range and (10,0) is
                                                // not.
                                                if (Math.Abs(LTC.X - LELP.X) < Range)
                                                    if (Math.Abs(LTC.Y - LELP.Y) < Range)
                                                    {
                                                        if (LELP.Live < LELP.MaxLive + LELP.Veteran)
                                                            LELP.Live++;
                                                        PP.P[LL] = LELP;
                                                    }
                                            }
                                        }
                                    break;
                                case 22:
                                    // For the first 640 rounds of each 4000-round cycle, the frame
                                    // is (Round / 40) % 16. Outside that window the tile keeps its
                                    // last frame. At Round 4000 the first frame is 100 % 16 = 4,
                                    // and it then wraps through all 16.
                                    if (Round % 4000 < 640)
                                        gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)(PLTCT.Animation + (Round / 40) % 16);
                                    break;
                                case 30:
                                    // While CountDown1 is running, the tile shows Animation + 4,
                                    // and it returns to Animation on the pass that reaches 0.
                                    // Completing a unit at a Typ 30 record sets CountDown1 to 200,
                                    // and so does creating the 87 monster at any record.
                                    if (LTC.CountDown1 > 0)
                                    {
                                        LTC.CountDown1--;
                                        if (LTC.CountDown1 == 0)
                                            gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)PLTCT.Animation;
                                        else
                                            gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)(PLTCT.Animation + 4);
                                    }
                                    break;
                                case 33:
                                    // Every 1024 rounds, living records of this player within a
                                    // 10-cell square whose type has MaxPopulation above 0 get
                                    // iToilet = 2000. That gives them the quarter population bonus
                                    // above until the counter runs out.
                                    if (Round % 1024 == 0)
                                        for (int LL = 0; LL < PP.T.Count; LL++)
                                        {
                                            ClientGUI1.TC LELP = (ClientGUI1.TC)PP.T[LL];
                                            if (LELP.Live > 0)
                                            {
                                                int Range = 10;
                                                if (Math.Abs(LTC.X - LELP.X) < Range)
                                                    if (Math.Abs(LTC.Y - LELP.Y) < Range)
                                                    {
                                                        ClientGUI1.TCTyp LPPT = (ClientGUI1.TCTyp)TCT[LELP.Typ];
                                                        if (LPPT.MaxPopulation > 0)
                                                        {
                                                            LELP.iToilet = 2000;
                                                            PP.T[LL] = LELP;
                                                        }
                                                    }
                                            }
                                        }
                                    break;
                                case 34:
                                    // Every 1024 rounds, all living records within a 10-cell
                                    // square get iBookStore = 2000, whatever their type. While
                                    // that counter is positive, upgrade production time is cut to
                                    // three quarters.
                                    if (Round % 1024 == 0)
                                        for (int LL = 0; LL < PP.T.Count; LL++)
                                        {
                                            ClientGUI1.TC LELP = (ClientGUI1.TC)PP.T[LL];
                                            if (LELP.Live > 0)
                                            {
                                                int Range = 10;
                                                if (Math.Abs(LTC.X - LELP.X) < Range)
                                                    if (Math.Abs(LTC.Y - LELP.Y) < Range)
                                                    {
                                                        ClientGUI1.TCTyp LPPT = (ClientGUI1.TCTyp)TCT[LELP.Typ];
                                                        LELP.iBookStore = 2000;
                                                        PP.T[LL] = LELP;
                                                    }
                                            }
                                        }
                                    break;
                                case 42: case 43:
                                    // An open gate moves the player's own ground peons that are
                                    // about to cross it. Peons whose type has bAir set are
                                    // ignored, and a closed gate (set by order 1017) moves nobody.
                                    if (!LTC.bClosed)
                                        for (int LL = 0; LL < PP.P.Count; LL++)
                                        {
                                            ClientGUI1.Peon LELP = (ClientGUI1.Peon)PP.P[LL];
                                            ClientGUI1.PeonTyp LPPT = (ClientGUI1.PeonTyp)PT[LELP.Typ];
                                            if (LELP.Live > 0)
                                            {
                                                int Range = 2;
                                                // Only peons within InRange distance 2 of the gate
                                                // are checked. The crossing itself is tested from
                                                // the peon's direction and its DX or DY target.
                                                if (InRange(LTC.X, LTC.Y, LELP.X, LELP.Y, Range) && !LPPT.bAir)
                                                {
                                                    if (LTC.Typ == 43)
                                                    {
                                                        // Typ 43 handles crossings along X. A peon facing
                                                        // Dir 1, 2 or 3 that stands left of the gate with DX
                                                        // beyond it is moved 4 cells to the right. Dir 5, 6
                                                        // or 7 with the mirror positions moves it 4 to the
                                                        // left.
                                                        if (LELP.Dir == 1 || LELP.Dir == 2 || LELP.Dir == 3)
                                                            if (LELP.X < LTC.X && LELP.DX > LTC.X)
                                                            {
                                                                gameBoard[LELP.X, LELP.Y].Middle = 0;
                                                                LELP.X = LELP.X + 4;
                                                                PP.P[LL] = LELP;
                                                                Report("Gate transit x+");
                                                                // The peon's board cell is written as 100000 + TR *
                                                                // 10000 + LL. For example, player 1 and peon 7 give
                                                                // 110007. The old cell is cleared first so that only
                                                                // one cell holds this code.
                                                                gameBoard[LELP.X, LELP.Y].Middle = (ClientGUI1.TileIndex)(100000 + TR * 10000 + LL);
                                                            }
                                                    }
                                                    if (LTC.Typ == 43)
                                                    {
                                                        if (LELP.Dir == 5 || LELP.Dir == 6 || LELP.Dir == 7)
                                                            if (LELP.X > LTC.X && LELP.DX < LTC.X)
                                                            {
                                                                gameBoard[LELP.X, LELP.Y].Middle = 0;
                                                                LELP.X = LELP.X - 4;
                                                                PP.P[LL] = LELP;
                                                                Report("Gate transit x-");
                                                                gameBoard[LELP.X, LELP.Y].Middle = (ClientGUI1.TileIndex)(100000 + TR * 10000 + LL);
                                                            }
                                                    }
                                                    if (LTC.Typ == 42)
                                                    {
                                                        // Typ 42 does the same along Y. Dir 3, 4 or 5 with
                                                        // the peon above the gate and DY below it moves the
                                                        // peon down by 4. Dir 7, 0 or 1 with the reverse
                                                        // positions moves it up by 4.
                                                        if (LELP.Dir == 3 || LELP.Dir == 4 || LELP.Dir == 5)
                                                            if (LELP.Y < LTC.Y && LELP.DY > LTC.Y)
                                                            {
                                                                gameBoard[LELP.X, LELP.Y].Middle = 0;
                                                                LELP.Y = LELP.Y + 4;
                                                                PP.P[LL] = LELP;
                                                                Report("Gate transit y+");
                                                                gameBoard[LELP.X, LELP.Y].Middle = (ClientGUI1.TileIndex)(100000 + TR * 10000 + LL);
                                                            }
                                                    }
                                                    if (LTC.Typ == 42)
                                                    {
                                                        if (LELP.Dir == 7 || LELP.Dir == 0 || LELP.Dir == 1)
                                                            if (LELP.Y > LTC.Y && LELP.DY < LTC.Y)
                                                            {
                                                                gameBoard[LELP.X, LELP.Y].Middle = 0;
                                                                LELP.Y = LELP.Y - 4;
                                                                PP.P[LL] = LELP;
                                                                Report("Gate transit y-");
                                                                gameBoard[LELP.X, LELP.Y].Middle = (ClientGUI1.TileIndex)(100000 + TR * 10000 + LL);
                                                            }
                                                    }
                                                }
                                            }
                                        }
                                    break;
                                case 47:
                                    // Typ 47, 48 and 49 each add one unit of Iron, Gold or Stone
                                    // to the player every 1024 rounds, with no cap.
                                    if (Round % 1024 == 0)
                                        PP.Iron++;
                                    break;
                                case 48:
                                    if (Round % 1024 == 0)
                                        PP.Gold++;
                                    break;
                                case 49:
                                    if (Round % 1024 == 0)
                                        PP.Stone++;
                                    break;
                                case 53:
                                    // Makes sure a Hugel1 tile sits two rows below the record.
                                    // Because the tile is set first, the healing test below can
                                    // pass on the same pass. If that cell holds something else, no
                                    // healing happens.
                                    if (gameBoard[LTC.X, LTC.Y + 2].Middle == 0)
                                    {
                                        gameBoard[LTC.X, LTC.Y + 2].Middle = ClientGUI1.TileIndex.Hugel1;
                                        Report("Trog resource added");
                                    }
                                    // Healing follows the same rule as case 20: one Live per peon
                                    // within the 10-cell square, up to MaxLive + Veteran. Here it
                                    // comes every 2048 rounds.
                                    if (gameBoard[LTC.X, LTC.Y + 2].Middle == ClientGUI1.TileIndex.Hugel1)
                                        if (Round % 2048 == 0)
                                            for (int LL = 0; LL < PP.P.Count; LL++)
                                            {
                                                ClientGUI1.Peon LELP = (ClientGUI1.Peon)PP.P[LL];
                                                ClientGUI1.PeonTyp LPPT = (ClientGUI1.PeonTyp)PT[LELP.Typ];
                                                if (LELP.Live > 0)
                                                {
                                                    int Range = 10;
                                                    if (Math.Abs(LTC.X - LELP.X) < Range)
                                                        if (Math.Abs(LTC.Y - LELP.Y) < Range)
                                                        {
                                                            if (LELP.Live < LELP.MaxLive + LELP.Veteran)
                                                                LELP.Live++;
                                                            PP.P[LL] = LELP;
                                                        }

                                                }
                                            }
                                    break;
                                case 54:
                                    // Shows the queued unit at (X+3, Y) as its idle frame. Types
                                    // 66 and 67 are offset by 151, types 68, 69 and 71 by 226, and
                                    // type 70 by 301. Other types from 1 to 999 leave the cell as
                                    // it is. Any NextPeonTyp outside 1 to 999, including 0, idle
                                    // and upgrades, clears the cell.
                                    if (LTC.NextPeonTyp > 0 && LTC.NextPeonTyp < 1000)
                                    {
                                        ClientGUI1.PeonTyp LPPT = (ClientGUI1.PeonTyp)PT[LTC.NextPeonTyp];
                                        switch (LTC.NextPeonTyp)
                                        {
                                            case 66:
                                            case 67:
                                                gameBoard[LTC.X + 3, LTC.Y].Foreground = (ClientGUI1.TileIndex)(LPPT.IdleAnimation + 30 + 120 + 1);
                                                break;
                                            case 68: case 69: case 71:
                                                gameBoard[LTC.X + 3, LTC.Y].Foreground = (ClientGUI1.TileIndex)(LPPT.IdleAnimation + 45 + 180 + 1);
                                                break;
                                            case 70:
                                                gameBoard[LTC.X + 3, LTC.Y].Foreground = (ClientGUI1.TileIndex)(LPPT.IdleAnimation + 60 + 240 + 1);
                                                break;
                                        }
                                    }
                                    else
                                        gameBoard[LTC.X + 3, LTC.Y].Foreground = 0;
                                    // Every 128 rounds, living peons whose type has bMarine set
                                    // and that stand within a 9-cell square gain one Live, up to
                                    // MaxLive + Veteran. HealAnimationCtr is set to 60 only when
                                    // Live actually rose.
                                    if (Round % 128 == 0)
                                        for (int LL = 0; LL < PP.P.Count; LL++)
                                        {
                                            ClientGUI1.Peon LELP = (ClientGUI1.Peon)PP.P[LL];
                                            ClientGUI1.PeonTyp LPPT = (ClientGUI1.PeonTyp)PT[LELP.Typ];
                                            if (LELP.Live > 0)
                                            {
                                                int Range = 9;
                                                if (Math.Abs(LTC.X - LELP.X) < Range)
                                                    if (Math.Abs(LTC.Y - LELP.Y) < Range)
                                                        if (LPPT.bMarine)
                                                        {
                                                            if (LELP.Live < LELP.MaxLive + LELP.Veteran)
                                                            {
                                                                LELP.Live++;
                                                                LELP.HealAnimationCtr = 60;
                                                            }
                                                            PP.P[LL] = LELP;
                                                        }
                                            }
                                        }
                                    break;
                                case 55:
                                    if (Round % 64 == 0)
                                        for (int LL = 0; LL < PP.P.Count; LL++)
                                        {
                                            ClientGUI1.Peon LELP = (ClientGUI1.Peon)PP.P[LL];
                                            ClientGUI1.PeonTyp LPPT = (ClientGUI1.PeonTyp)PT[LELP.Typ];
                                            if (LELP.Live > 0)
                                            {
                                                // Every 64 rounds, any living peon within a 50-cell
                                                // square whose Moral is below 20 is reset to 100.
                                                // Peons with Moral 20 or more are left alone.
                                                int Range = 50;
                                                if (Math.Abs(LTC.X - LELP.X) < Range)
                                                    if (Math.Abs(LTC.Y - LELP.Y) < Range)
                                                    {
                                                        if (LELP.Moral < 20)
                                                            LELP.Moral = 100;
                                                        PP.P[LL] = LELP;
                                                    }
                                            }
                                        }
                                    break;
                                case 60:
                                case 61:
                                case 62:
                                case 63:
                                    int TAnimation = PLTCT.Animation;
                                    // Cycles through three frames with phase 0, 1, 2, 3 giving +0,
                                    // +1, +2, +1. Each phase lasts 768 rounds, and the record
                                    // index shifts both the timing and the phase. For example,
                                    // TMCo 2 at Round 1600 gives (1620 / 768 + 2) % 4 = 0, so +0.
                                    switch (((Round + TMCo * 10) / 768 + TMCo) % 4)
                                    {
                                        case 1: case 3: TAnimation++; break;
                                        case 2: TAnimation = TAnimation + 2; break;
                                    }
                                    gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)TAnimation;
                                    break;
                                case 64:
                                    // Every 16384 rounds, Power and StatsManaTotal each gain 5.
                                    // For the first 256 rounds of each cycle the tile shows
                                    // Animation + 3, and otherwise it shows Animation.
                                    if (Round % 16384 == 0)
                                    {
                                        PP.Power = PP.Power + 5;
                                        PP.StatsManaTotal = PP.StatsManaTotal + 5;
                                        PlayFightSound(LTC.X, LTC.Y, 83);
                                    }
                                    int TRnd2 = PLTCT.Animation;
                                    if (Round % 16384 < 256) TRnd2 = TRnd2 + 3;
                                    gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)TRnd2;
                                    break;
                                case 66:
                                    // Oil grows by one every 1024 rounds but never goes past 999,
                                    // so the cap holds only as long as nothing else raises Oil.
                                    if (Round % 1024 == 0 && PP.Oil < 999)
                                        PP.Oil = PP.Oil + 1;
                                    break;
                                case 69:
                                    // Every 2048 rounds, Food rises by one. The sound cycles
                                    // through 99, 100 and 101 as Round / 2048 advances.
                                    if (Round % 2048 == 0)
                                    {
                                        PP.Food++;
                                        PlayFightSound(LTC.X, LTC.Y, 99 + (Round / 2048) % 3);
                                    }
                                    break;
                                default: break;
                            }
                            // Every 1024 rounds, a record below three quarters of MaxStructure
                            // plays a warning sound. For example, with MaxStructure 200 it sounds
                            // while Live is below 150.
                            if (Round % 1024 == 0)
                                if (LTC.Live < PLTCT.MaxStructure * 3 / 4)
                                    PlayFightSound(LTC.X, LTC.Y, 121);

                            // NextPeonTyp -1000 means no order is running. Values from 0 to 999
                            // are units, 1000 and above are record orders, and other negative
                            // values are upgrades with index -NextPeonTyp - 1.
                            if (LTC.NextPeonTyp == -1000)
                            {
                                if (LTC.OrderList.Count > 0)
                                {
                                    // Takes the head of OrderList, so orders are served in the
                                    // order they were queued. The entry is removed only after its
                                    // CountDown has been set.
                                    LTC.NextPeonTyp = (int)LTC.OrderList[0];
                                    if (LTC.NextPeonTyp >= 0)
                                    {
                                        if (LTC.NextPeonTyp < 1000)
                                        {
                                            ClientGUI1.PeonTyp LQPT = (ClientGUI1.PeonTyp)PT[LTC.NextPeonTyp];
                                            // Units take their listed ProductionTime.
                                            LTC.CountDown = LQPT.ProductionTime;
                                        }
                                        else
                                        {
                                            // Record orders default to 1000 ticks. The cases below
                                            // override that for specific order codes.
                                            LTC.CountDown = 1000;
                                            switch (LTC.NextPeonTyp)
                                            {
                                                case 1000: case 1001: case 1002: case 1003: case 1027:
                                                    // Orders 1000 to 1003 and 1027 put a Stand5 marker
                                                    // on the record's own cell if it is empty. Each
                                                    // completion case removes it again only if the cell
                                                    // still shows Stand5.
                                                    if (gameBoard[LTC.X, LTC.Y].Foreground == 0)
                                                        gameBoard[LTC.X, LTC.Y].Foreground = ClientGUI1.TileIndex.Stand5;
                                                    break;
                                                case 1010: case 1011: case 1012:
                                                    LTC.CountDown = 20000;
                                                    break;
                                                case 1015:
                                                    LTC.CountDown = 2000;
                                                    break;
                                                case 1016:
                                                    LTC.CountDown = 200;
                                                    break;
                                                case 1017:
                                                    LTC.CountDown = 100;
                                                    break;
                                                case 1026:
                                                    LTC.CountDown = 10000;
                                                    break;
                                                default:
                                                    // The market orders 1018 to 1025 finish in 10 ticks.
                                                    // Any other unlisted code keeps the 1000 default.
                                                    if (LTC.NextPeonTyp >= 1018 && LTC.NextPeonTyp <= 1025)
                                                        LTC.CountDown = 10;
                                                    break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Upgrade codes are negative. For example, -5 selects
                                        // UT[4], and its ProductionTime becomes the countdown.
                                        int UgTyp = -LTC.NextPeonTyp - 1;
                                        ClientGUI1.UpgradeTyp UPT = (ClientGUI1.UpgradeTyp)UT[UgTyp];
                                        LTC.CountDown = UPT.ProductionTime;
                                        // An active iBookStore timer cuts the time to three
                                        // quarters, dividing before multiplying. For example, 100
                                        // becomes 75, 101 also becomes 75, and 3 becomes 0.
                                        if (LTC.iBookStore > 0) LTC.CountDown = LTC.CountDown / 4 * 3;
                                    }
                                    LTC.OrderList.RemoveAt(0);
                                }
                            }
                            else
                            {
                                // While an order runs, the (X-2, Y-4) cell shows a progress frame,
                                // but only when that cell is Inside the board. Unit orders use
                                // three phases: a rising start sequence in the first 80 ticks, a
                                // countdown sequence in the last 80, and a 20-frame loop in
                                // between.
                                if (LTC.NextPeonTyp >= 0)
                                {
                                    if (LTC.NextPeonTyp < 1000)
                                    {
                                        ClientGUI1.PeonTyp LQPT = (ClientGUI1.PeonTyp)PT[LTC.NextPeonTyp];
                                        // In the start phase the frame rises every 5 ticks. For
                                        // example, ProductionTime 300 and CountDown 290 give
                                        // Dec40_1 + 2. When ProductionTime is below 160 this phase
                                        // overlaps the final one and wins, because it is tested
                                        // first.
                                        if (LTC.CountDown > LQPT.ProductionTime - 80)
                                        {
                                            if (Inside(LTC.X - 2, LTC.Y - 4))
                                            {
                                                // The frame is cleared when this pass's decrement
                                                // will finish the order, so no progress frame is
                                                // left behind.
                                                if (LTC.CountDown <= CountDownDelta)
                                                    gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = 0;
                                                else
                                                    gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec40_1 + (LQPT.ProductionTime - LTC.CountDown) / 5);
                                            }
                                        }
                                        else
                                            if (LTC.CountDown < 80)
                                        {
                                            // In the final phase the frame falls with the
                                            // countdown. For example, CountDown 37 gives Dec41_1 +
                                            // 37 / 5 - 1 = Dec41_1 + 6. In between, the loop frame
                                            // is Dec58 + (CountDown / 5) % 20, so CountDown 150
                                            // gives Dec58 + 10.
                                            if (Inside(LTC.X - 2, LTC.Y - 4))
                                            {
                                                if (LTC.CountDown <= CountDownDelta)
                                                    gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = 0;
                                                else
                                                    gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec41_1 + LTC.CountDown / 5 - 1);
                                            }
                                        }
                                        else
                                            if (Inside(LTC.X - 2, LTC.Y - 4))
                                            gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec58 + LTC.CountDown / 5 % 20);
                                    }
                                    else
                                        if (LTC.NextPeonTyp >= 1000)
                                    {
                                        // Record orders have no start phase. They show the
                                        // 20-frame loop until CountDown falls below 80, then
                                        // switch to the falling frames.
                                        if (LTC.CountDown < 80)
                                        {
                                            if (Inside(LTC.X - 2, LTC.Y - 4))
                                            {
                                                if (LTC.CountDown <= CountDownDelta)
                                                    gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = 0;
                                                else
                                                    gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec41_1 + LTC.CountDown / 5 - 1);
                                            }
                                        }
                                        else
                                            if (Inside(LTC.X - 2, LTC.Y - 4))
                                            gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec58 + LTC.CountDown / 5 % 20);
                                    }
                                }
                                else
                                {
                                    int LUgTyp = -LTC.NextPeonTyp - 1;
                                    ClientGUI1.UpgradeTyp UPT = (ClientGUI1.UpgradeTyp)UT[LUgTyp];
                                    int CountDownMax = UPT.ProductionTime;
                                    // The full length is recomputed from the current iBookStore on
                                    // every pass, and the start-phase frames are measured against
                                    // it. The frame is cleared at CountDown 1 or less, with no
                                    // reference to CountDownDelta.
                                    if (LTC.iBookStore > 0) CountDownMax = UPT.ProductionTime / 4 * 3;
                                    if (LTC.CountDown > CountDownMax - 80)
                                    {
                                        if (Inside(LTC.X - 2, LTC.Y - 4))
                                        {
                                            if (LTC.CountDown <= 1)
                                                gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = 0;
                                            else
                                                gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec40_1 + (CountDownMax - LTC.CountDown) / 5);
                                        }
                                    }
                                    else
                                        if (LTC.CountDown < 80)
                                    {
                                        if (Inside(LTC.X - 2, LTC.Y - 4))
                                        {
                                            if (LTC.CountDown <= 1)
                                                gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = 0;
                                            else
                                                gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec41_1 + LTC.CountDown / 5 - 1);
                                        }
                                    }
                                    else
                                        if (Inside(LTC.X - 2, LTC.Y - 4))
                                        gameBoard[LTC.X - 2, LTC.Y - 4].Foreground = (ClientGUI1.TileIndex)(ClientGUI1.TileIndex.Dec58 + LTC.CountDown / 5 % 20);
                                }

                                // Progress is applied after the frame is drawn. The frame
                                // therefore always shows the value from before this pass's step.
                                LTC.CountDown -= CountDownDelta;

                                // The order completes once CountDown reaches zero or below.
                                // OldTCSelected is reset for the local player so that the
                                // interface picks the change up.
                                if (LTC.CountDown <= 0)
                                {
                                    if (TR == plnr)
                                        OldTCSelected = -1;
                                    // Units are created only while the peon count is below
                                    // PeonsMax from the previous pass. An order that fails this
                                    // test keeps its NextPeonTyp and keeps CountDown at zero or
                                    // below, so it completes on the first pass with free capacity.
                                    // Upgrades, the 1000+ orders and codes above PT.Count bypass
                                    // the cap.
                                    if (PP.Peons < PP.PeonsMax || LTC.NextPeonTyp < 0 || LTC.NextPeonTyp > PT.Count)
                                    {
                                        // PP is stored back before creation and read again after
                                        // CreatePeon. The index it returns is then used on the
                                        // PP.P list that was read again.
                                        Player[TR] = PP;
                                        if (LTC.NextPeonTyp >= 0)
                                        {
                                            // Order 87 creates a Monster entry of Typ 38 instead
                                            // of a peon. It is placed in the first of the 8
                                            // directions around (X+2, Y-1) whose Middle is empty.
                                            // If every one is taken, nothing is created and the
                                            // order is still used up.
                                            if (LTC.NextPeonTyp == 87)
                                            {
                                                bool PWork = false;
                                                for (int PDir = 0; PDir < 8; PDir++)
                                                    if (!PWork)
                                                        if (gameBoard[LTC.X + 2 + dirx[PDir], LTC.Y - 1 + diry[PDir]].Middle == 0)
                                                        {
                                                            PWork = true;

                                                            ClientGUI1.MonsterTyp LMT = new ClientGUI1.MonsterTyp();
                                                            LMT.OldDir = LMT.dir = PDir;
                                                            LMT.x = LTC.X + 2 + dirx[PDir];
                                                            LMT.y = LTC.Y - 1 + diry[PDir];
                                                            LMT.dy = LMT.dx = 0;
                                                            LMT.Modus = 0;
                                                            LMT.Typ = 38;
                                                            ClientGUI1.TMonsterTyp TMT = (ClientGUI1.TMonsterTyp)MT[LMT.Typ];
                                                            // The new monster starts with its type's Live and
                                                            // StartAggro. Its CountDown is ten times
                                                            // AnimationTippingLength, and RebirthCtr is 500.
                                                            LMT.Live = TMT.Live;
                                                            LMT.Aggro = TMT.StartAggro;
                                                            LMT.CountDown = TMT.AnimationTippingLength * 10;
                                                            LMT.RebirthCtr = 500;
                                                            int KI = Monster.Add(LMT);
                                                            Report("Sheep:" + TMT.Name);
                                                            // The monster's Monster list index is written into
                                                            // the board as 60000 + KI. Air types go on the
                                                            // Foreground layer and all other types on Middle.
                                                            if (Inside(LMT.x, LMT.y))
                                                                if (TMT.bAir)
                                                                    gameBoard[LMT.x, LMT.y].Foreground = (ClientGUI1.TileIndex)(60000 + KI);
                                                                else
                                                                    gameBoard[LMT.x, LMT.y].Middle = (ClientGUI1.TileIndex)(60000 + KI);
                                                            LTC.CountDown1 = 200;
                                                        }
                                            }
                                            else if (LTC.NextPeonTyp < 1000)
                                            {
                                                bool CanCreate = true;
                                                // A unique unit is refused while its player flag is
                                                // set. For example, type 48 is refused while bKing
                                                // is true. The order is then used up with only a
                                                // report and no refund.
                                                if (PP.bKing && LTC.NextPeonTyp == 48) CanCreate = false;
                                                if (PP.bPrince && LTC.NextPeonTyp == 63) CanCreate = false;
                                                if (PP.bSamson && LTC.NextPeonTyp == 74) CanCreate = false;
                                                if (PP.bMerlin && LTC.NextPeonTyp == 75) CanCreate = false;
                                                if (PP.bBurningSpear && LTC.NextPeonTyp == 76) CanCreate = false;
                                                if (PP.bWolverine && LTC.NextPeonTyp == 77) CanCreate = false;
                                                if (PP.bConan && LTC.NextPeonTyp == 78) CanCreate = false;
                                                if (PP.bTimelot && LTC.NextPeonTyp == 79) CanCreate = false;
                                                if (PP.bRobinHood && LTC.NextPeonTyp == 80) CanCreate = false;
                                                if (PP.bWorf && LTC.NextPeonTyp == 81) CanCreate = false;
                                                if (PP.bGawain && LTC.NextPeonTyp == 82) CanCreate = false;
                                                if (PP.bGandalf && LTC.NextPeonTyp == 83) CanCreate = false;
                                                if (PP.bFlyingDutchman && LTC.NextPeonTyp == 84) CanCreate = false;
                                                if (PP.bBruceLee && LTC.NextPeonTyp == 85) CanCreate = false;

                                                if (CanCreate)
                                                {
                                                    // The default spawn cell is (X+1, Y-1). Typ 54
                                                    // records search rings of radius 1 to 7 in all 8
                                                    // directions and take the first cell FreePeon
                                                    // accepts. If none is free, they keep the default.
                                                    int XX = LTC.X + 1;
                                                    int YY = LTC.Y - 1;
                                                    if (LTC.Typ == 54)
                                                    {
                                                        bool Found2 = false;
                                                        for (int QQ = 1; QQ < 8; QQ++)
                                                            if (!Found2)
                                                                for (int RR = 0; RR < 8; RR++)
                                                                    if (!Found2)
                                                                        if (FreePeon(XX + dirx[RR] * QQ, YY + diry[RR] * QQ, false, true))
                                                                        {
                                                                            Found2 = true;
                                                                            XX = XX + dirx[RR] * QQ;
                                                                            YY = YY + diry[RR] * QQ;
                                                                        }
                                                    }
                                                    int PeoCu = CreatePeon(TR, XX, YY, LTC.NextPeonTyp);
                                                    PP = (ClientGUI1.PlayerTyp)Player[TR];
                                                    // UnitCtr keeps a per-type count of units produced.
                                                    // It is incremented after creation, so it counts
                                                    // completed units only.
                                                    int tmt = (int)PP.UnitCtr[LTC.NextPeonTyp];
                                                    tmt++;
                                                    PP.UnitCtr[LTC.NextPeonTyp] = tmt;
                                                    ClientGUI1.Peon LPeo = (ClientGUI1.Peon)PP.P[PeoCu];

                                                    // A new Typ 22 becomes Typ 0 straight away, so it
                                                    // goes through the job assignment below like any Typ
                                                    // 0.
                                                    if (LPeo.Typ == 22)
                                                        LPeo.Typ = 0;

                                                    bool XWork = true;
                                                    // A new Typ 0 peon takes a job from the record's
                                                    // DX,DY cell. A live resource there sets its Typ and
                                                    // Status by resource type. The loop does not stop,
                                                    // so when several resources share the cell the last
                                                    // one wins. A matching resource of an unlisted type
                                                    // leaves Typ 0 but still counts as work.
                                                    if (LPeo.Typ == 0)
                                                    {
                                                        bool XWork2 = false;
                                                        for (int RR = 0; RR < RES.Count; RR++)
                                                        {
                                                            ClientGUI1.Resource LRES = (ClientGUI1.Resource)RES[RR];
                                                            if (LRES.X == LTC.DX && LRES.Y == LTC.DY && LRES.Value > 0)
                                                            {
                                                                switch (LRES.Typ)
                                                                {
                                                                    case 0: case 4: LPeo.Typ = 1; LPeo.Status = 2; break;
                                                                    case 1: case 2: case 3: LPeo.Typ = 2; LPeo.Status = 7; break;
                                                                    case 5: case 6: LPeo.Typ = 3; LPeo.Status = 7; break;
                                                                    case 7: LPeo.Typ = 4; LPeo.Status = 7; break;
                                                                    case 8: LPeo.Typ = 5; LPeo.Status = 7; break;
                                                                    case 10: LPeo.Typ = 20; LPeo.Status = 7; break;
                                                                    case 12: case 14: LPeo.Typ = 21; LPeo.Status = 7; break;
                                                                    case 13: LPeo.Typ = 31; LPeo.Status = 7; break;
                                                                    case 16: LPeo.Typ = 60; LPeo.Status = 7; break;
                                                                }
                                                                XWork2 = true;
                                                            }
                                                        }
                                                        // With no resource on the cell, the Middle tile
                                                        // value decides instead. Certain index ranges give
                                                        // Typ 1 with Status 2, and the switch below checks
                                                        // specific raw values and ranges for Typ 2, 3, 5 or
                                                        // 21.
                                                        if (!XWork2)
                                                        {
                                                            int LDX = LTC.DX;
                                                            int LDY = LTC.DY;
                                                            if ((gameBoard[LDX, LDY].Middle >= ClientGUI1.TileIndex.ToBeerLayer && gameBoard[LDX, LDY].Middle < ClientGUI1.TileIndex.ToBeerLayer + 15 ||
                                                                (gameBoard[LDX, LDY].Middle >= ClientGUI1.TileIndex.Grain3 && gameBoard[LDX, LDY].Middle <= ClientGUI1.TileIndex.Grain9 ||
                                                                    (gameBoard[LDX, LDY].Middle >= ClientGUI1.TileIndex.Fishery1 && gameBoard[LDX, LDY].Middle <= ClientGUI1.TileIndex.Deco7 ||
                                                                        (gameBoard[LDX, LDY].Middle >= ClientGUI1.TileIndex.Wood7 && gameBoard[LDX, LDY].Middle < ClientGUI1.TileIndex.Wood7 + 60 ||
                                                                    (int)gameBoard[LDX, LDY].Middle >= 8942 && (int)gameBoard[LDX, LDY].Middle < 8942 + 8)))))
                                                            {
                                                                LPeo.Typ = 1;
                                                                LPeo.Status = 2;
                                                                XWork2 = true;
                                                            }
                                                            switch ((int)gameBoard[LDX, LDY].Middle)
                                                            {
                                                                case 3006: case 3007: case 3008: LPeo.Typ = 2; LPeo.Status = 7; XWork2 = true; break;
                                                                case 2851: LPeo.Typ = 3; LPeo.Status = 7; XWork2 = true; break;
                                                                case 1471: LPeo.Typ = 5; LPeo.Status = 7; XWork2 = true; break;
                                                                default:
                                                                    if ((int)gameBoard[LDX, LDY].Middle > 2820 && (int)gameBoard[LDX, LDY].Middle < 2820 + 20 + 1)
                                                                    {
                                                                        LPeo.Typ = 3;
                                                                        LPeo.Status = 7;
                                                                        XWork2 = true;
                                                                    }
                                                                    else
                                                                    if ((int)gameBoard[LDX, LDY].Middle >= 2840 && (int)gameBoard[LDX, LDY].Middle < 2840 + 9 + 1)
                                                                    {
                                                                        LPeo.Typ = 21;
                                                                        LPeo.Status = 7;
                                                                        XWork2 = true;
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        // A peon that found work is sent to the resource
                                                        // cell itself, and ResX and ResY are set to it.
                                                        // Otherwise XWork stays true and it is spread around
                                                        // DX,DY.
                                                        if (XWork2) XWork = false;
                                                    }
                                                    // Typ 66 and 71 take Status 7 from a Typ 8 resource
                                                    // on the cell, or from the raw Middle value checked
                                                    // below. Any live resource there, of any type, sends
                                                    // them to that cell.
                                                    if (LPeo.Typ == 66 || LPeo.Typ == 71)
                                                    {
                                                        bool XWork2 = false;
                                                        for (int RR = 0; RR < RES.Count; RR++)
                                                        {
                                                            ClientGUI1.Resource LRES = (ClientGUI1.Resource)RES[RR];
                                                            if (LRES.X == LTC.DX && LRES.Y == LTC.DY && LRES.Value > 0)
                                                            {
                                                                switch (LRES.Typ)
                                                                {
                                                                    case 8: LPeo.Status = 7; break;
                                                                }
                                                                XWork2 = true;
                                                            }
                                                        }
                                                        if (!XWork2)
                                                        {
                                                            int LDX = LTC.DX;
                                                            int LDY = LTC.DY;
                                                            switch ((int)gameBoard[LDX, LDY].Middle)
                                                            {
                                                                case 1471: LPeo.Status = 7; XWork2 = true; break;
                                                            }
                                                        }
                                                        if (XWork2) XWork = false;
                                                    }

                                                    if (XWork)
                                                    {
                                                        // Idle new peons fan out in a 5 by 3 grid from
                                                        // DX,DY, keyed by their list index. For example,
                                                        // PeoCu 12 lands at (+2, +2) and PeoCu 17 at (+2,
                                                        // +0).
                                                        LPeo.DX = LTC.DX + PeoCu % 5;
                                                        LPeo.OldX = LPeo.DX;
                                                        LPeo.DY = LTC.DY + PeoCu / 5 % 3;
                                                        LPeo.OldY = LPeo.DY;
                                                    }
                                                    else
                                                    {
                                                        LPeo.ResX = LPeo.DX = LPeo.OldX = LTC.DX;
                                                        LPeo.ResY = LPeo.DY = LPeo.OldY = LTC.DY;
                                                    }
                                                    // Typ 51 records produce units with Veteran 16. Typ
                                                    // 0 records give 3, 6 or 10 according to
                                                    // iPeonResearched.
                                                    if (LTC.Typ == 51)
                                                        LPeo.Veteran = 16;

                                                    if (LTC.Typ == 0)
                                                    {
                                                        switch (PP.iPeonResearched)
                                                        {
                                                            case 1: LPeo.Veteran = 3; break;
                                                            case 2: LPeo.Veteran = 6; break;
                                                            case 3: LPeo.Veteran = 10; break;
                                                        }
                                                    }
                                                    // Live is raised by whatever Veteran the peon now
                                                    // has, matching the MaxLive + Veteran caps used by
                                                    // the healing cases above.
                                                    LPeo.Live = LPeo.Live + LPeo.Veteran;
                                                    switch (LTC.NextPeonTyp)
                                                    {
                                                        case 48:
                                                            // For players other than the local one, a unique
                                                            // event is announced through DisplayText and
                                                            // DisplayCtr. TR 0 maps to north, 1 to west, 2 to
                                                            // south and 3 to east.
                                                            if (TR != plnr)
                                                            {
                                                                switch (TR)
                                                                {
                                                                    case 0: DisplayText = "The Queen of the northern Empire has married."; break;
                                                                    case 3: DisplayText = "The Queen of the eastern Empire has married."; break;
                                                                    case 2: DisplayText = "The Queen of the southern Empire has married."; break;
                                                                    case 1: DisplayText = "The Queen of the western Empire has married."; break;
                                                                }
                                                                DisplayCtr = 450;
                                                            }
                                                            break;
                                                        case 63:
                                                            if (TR != plnr)
                                                            {
                                                                switch (TR)
                                                                {
                                                                    case 0: DisplayText = "The Queen of the northern Empire has born a new prince."; break;
                                                                    case 3: DisplayText = "The Queen of the eastern Empire has born a new prince."; break;
                                                                    case 2: DisplayText = "The Queen of the southern Empire has born a new prince"; break;
                                                                    case 1: DisplayText = "The Queen of the western Empire has born a new prince"; break;
                                                                }
                                                                DisplayCtr = 350;
                                                            }
                                                            break;
                                                    }
                                                    if (LTC.NextPeonTyp == 44 || LTC.NextPeonTyp == 45)
                                                    {
                                                        int LN = 0;
                                                        // Orders for type 44 or 45 alternate by list index:
                                                        // even indices become 45 and odd become 44,
                                                        // whichever of the two was queued.
                                                        if (PeoCu % 2 == 0) LN = 45; else LN = 44;
                                                        LPeo.Typ = LN;
                                                    }

                                                    if (LPeo.Typ == 88)
                                                    {
                                                        // Typ 88 gets a Typ 89 companion created one step
                                                        // behind its facing. Each stores the other's index
                                                        // in EnemyPeon, and the companion copies the
                                                        // leader's DX,DY.
                                                        int JJ = CreatePeon(TR, XX - dirx[LPeo.Dir], YY - diry[LPeo.Dir], 89);
                                                        ClientGUI1.Peon JJP = (ClientGUI1.Peon)PP.P[JJ];
                                                        JJP.EnemyPeon = PeoCu;
                                                        JJP.DX = LPeo.DX;
                                                        JJP.DY = LPeo.DY;
                                                        PP.P[JJ] = JJP;
                                                        LPeo.EnemyPeon = JJ;
                                                    }
                                                    // For players with bKI set, type 95 starts with
                                                    // Stance 0.
                                                    if (LTC.NextPeonTyp == 95)
                                                        if (PP.bKI)
                                                            LPeo.Stance = 0;

                                                    // Writes the finished peon back. It has to come
                                                    // after all the Typ, Status, Veteran and link
                                                    // changes above, which were made on the LPeo copy.
                                                    PP.P[PeoCu] = LPeo;
                                                    // Restarts the case 30 animation window of 200
                                                    // passes whenever a Typ 30 record completes a unit.
                                                    if (LTC.Typ == 30)
                                                        LTC.CountDown1 = 200;

                                                    if (LTC.Typ == 23 || LTC.Typ == 51 || LTC.Typ == 35)
                                                        if (LPeo.Typ == 30 || LPeo.Typ == 40 || LPeo.Typ == 47 ||
                                                            LPeo.Typ == 52 || LPeo.Typ == 79)
                                                            PlayFightSound(LPeo.X, LPeo.Y, 122);
                                                }
                                                else
                                                    Report("Single Unit only");
                                            }
                                            else
                                            {
                                                // Record orders end here. Every path resets
                                                // OldTCSelected, and the record's tile and Live are
                                                // recalculated below.
                                                OldTCSelected = -1;
                                                switch (LTC.NextPeonTyp)
                                                {
                                                    case 1000:
                                                        // Orders 1000, 1001 and 1002 change the record to
                                                        // Typ 12, 13 and 10, removing the Stand5 marker if
                                                        // it is still showing.
                                                        LTC.Typ = 12;
                                                        if (gameBoard[LTC.X, LTC.Y].Foreground == ClientGUI1.TileIndex.Stand5)
                                                            gameBoard[LTC.X, LTC.Y].Foreground = 0;
                                                        break;

                                                    case 1001:
                                                        LTC.Typ = 13;
                                                        if (gameBoard[LTC.X, LTC.Y].Foreground == ClientGUI1.TileIndex.Stand5)
                                                            gameBoard[LTC.X, LTC.Y].Foreground = 0;
                                                        break;

                                                    case 1002:
                                                        LTC.Typ = 10;
                                                        if (gameBoard[LTC.X, LTC.Y].Foreground == ClientGUI1.TileIndex.Stand5)
                                                            gameBoard[LTC.X, LTC.Y].Foreground = 0;
                                                        break;

                                                    case 1003:
                                                        // Demolition refunds half the type's wood and stone
                                                        // cost, rounding down. For example, CostWood 75
                                                        // returns 37. Setting Live to 0 keeps the refresh
                                                        // below from running and takes the record out of
                                                        // later passes.
                                                        PP.Wood = PP.Wood + PLTCT.CostWood / 2;
                                                        PP.Stone = PP.Stone + PLTCT.CostStone / 2;
                                                        LTC.Live = 0;
                                                        gameBoard[LTC.X, LTC.Y].Middle = 0;
                                                        if (gameBoard[LTC.X, LTC.Y].Foreground == ClientGUI1.TileIndex.Stand5)
                                                            gameBoard[LTC.X, LTC.Y].Foreground = 0;

                                                        // The local player's selection is cleared if it
                                                        // pointed at this record, so it no longer refers to
                                                        // a removed entry.
                                                        if (TR == plnr)
                                                            if (TCSelected == TMCo)
                                                                TCSelected = -1;
                                                        // bHoly types leave an Efeu2 tile behind, and all
                                                        // other types leave an empty cell. The h value of
                                                        // the type chooses which Foreground cell is cleared
                                                        // and which sound plays.
                                                        if (PLTCT.bHoly) gameBoard[LTC.X, LTC.Y].Middle = ClientGUI1.TileIndex.Efeu2;
                                                        else
                                                            gameBoard[LTC.X, LTC.Y].Middle = 0;
                                                        switch (PLTCT.h)
                                                        {
                                                            case 1: gameBoard[LTC.X, LTC.Y].Foreground = 0; PlayFightSound(LTC.X, LTC.Y, 56); break;
                                                            case 2: if (Inside(LTC.X - 1, LTC.Y - 3)) gameBoard[LTC.X - 1, LTC.Y - 3].Foreground = 0; PlayFightSound(LTC.X, LTC.Y, 34); break;
                                                        }
                                                        break;

                                                    case 1004: case 1005: case 1006: case 1007: case 1008: case 1009:
                                                        // Orders 1004 to 1009 map to loot types 10 to 15.
                                                        // For example, 1006 gives type 12. The item is
                                                        // dropped two cells away in direction 3.
                                                        int LTyp = LTC.NextPeonTyp - 1004 + 10;
                                                        ClientGUI1.LootTyp LLT = (ClientGUI1.LootTyp)LT[LTyp];
                                                        ClientGUI1.LootItem LLI = new ClientGUI1.LootItem();
                                                        LLI.Typ = LTyp;
                                                        LLI.Animat = LLT.Animation;
                                                        LLI.x = LTC.X + dirx[3] * 2;
                                                        LLI.y = LTC.Y + diry[3] * 2;
                                                        LLI.dir = 3;
                                                        LLI.Modus = 0;
                                                        LLI.Ctr = 0;
                                                        AddLoot(LLI);
                                                        Report("Drink " + LTyp + " added !!");
                                                        break;

                                                    case 1010: case 1011: case 1012:
                                                        // Orders 1010 to 1012 map to loot types 5 to 7,
                                                        // dropped two cells away in direction 2.
                                                        int LTyp2 = LTC.NextPeonTyp - 1010 + 5;
                                                        ClientGUI1.LootTyp LLT2 = (ClientGUI1.LootTyp)LT[LTyp2];
                                                        ClientGUI1.LootItem LLI2 = new ClientGUI1.LootItem();
                                                        LLI2.Typ = LTyp2;
                                                        LLI2.Animat = LLT2.Animation;
                                                        LLI2.x = LTC.X + dirx[2] * 2;
                                                        LLI2.y = LTC.Y + diry[2] * 2;
                                                        LLI2.dir = 2;
                                                        LLI2.Modus = 0;
                                                        LLI2.Ctr = 0;
                                                        AddLoot(LLI2);
                                                        Report("Magic weapon " + LTyp2 + " added !!");
                                                        break;

                                                    case 1013: //Candle
                                                        int LTyp3 = 16;
                                                        ClientGUI1.LootTyp LLT3 = (ClientGUI1.LootTyp)LT[LTyp3];
                                                        ClientGUI1.LootItem LLI3 = new ClientGUI1.LootItem();
                                                        LLI3.Typ = LTyp3;
                                                        LLI3.Animat = LLT3.Animation;
                                                        LLI3.x = LTC.X + dirx[1] * 2;
                                                        LLI3.y = LTC.Y + diry[1] * 2;
                                                        LLI3.dir = 1;
                                                        LLI3.Modus = 0;
                                                        LLI3.Ctr = 0;
                                                        AddLoot(LLI3);
                                                        Report("Candles added !!");
                                                        break;

                                                    case 1014: //Venom
                                                        int LTyp5 = 18;
                                                        ClientGUI1.LootTyp LLT5 = (ClientGUI1.LootTyp)LT[LTyp5];
                                                        ClientGUI1.LootItem LLI5 = new ClientGUI1.LootItem();
                                                        LLI5.Typ = LTyp5;
                                                        LLI5.Animat = LLT5.Animation;
                                                        LLI5.x = LTC.X + dirx[3] * 2;
                                                        LLI5.y = LTC.Y + diry[3] * 2;
                                                        LLI5.dir = 3;
                                                        LLI5.Modus = 0;
                                                        LLI5.Ctr = 0;
                                                        AddLoot(LLI5);
                                                        Report("Venom added !!");
                                                        break;

                                                    case 1015: //Tax Tower
                                                        // Order 1015 raises Typ by 6. The refresh below then
                                                        // applies the new type's Animation and its
                                                        // MaxStructure difference.
                                                        LTC.Typ = LTC.Typ + 6;
                                                        break;

                                                    case 1016: //Open gate
                                                        if (TR == plnr)
                                                            LastShowTCTyp = -1;
                                                        // Opening or closing changes bClosed, which the case
                                                        // 42 and 43 transit code reads. The refresh below
                                                        // shows Animation + 2 when the gate is open and
                                                        // Animation when it is closed.
                                                        LTC.bClosed = false;
                                                        break;

                                                    case 1017:
                                                        if (TR == plnr)
                                                            LastShowTCTyp = -1;
                                                        LTC.bClosed = true;
                                                        break;
                                                    case 1018: //Food 
                                                        // Selling adds the current shared rate to Gold, then
                                                        // lowers the rate to no less than 1. Buying adds 100
                                                        // of the good and raises the rate. For example,
                                                        // WoodRate 5: selling gives 5 Gold and leaves the
                                                        // rate at 4.
                                                        PP.Gold = PP.Gold + FoodRate;
                                                        if (FoodRate > 1) FoodRate--;
                                                        // These rates are shared fields rather than player
                                                        // fields, so every player's trades move the same
                                                        // prices. The panel reset does not check TR against
                                                        // plnr.
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1019: //Food +
                                                        PP.Food = PP.Food + 100;
                                                        FoodRate++;
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1020: //Wood
                                                        PP.Gold = PP.Gold + WoodRate;
                                                        if (WoodRate > 1) WoodRate--;
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1021: //Wood +
                                                        PP.Wood = PP.Wood + 100;
                                                        WoodRate++;
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1022: //Stone
                                                        PP.Gold = PP.Gold + StoneRate;
                                                        if (StoneRate > 1) StoneRate--;
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1023: //Stone +
                                                        PP.Stone = PP.Stone + 100;
                                                        StoneRate++;
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1024: //Iron
                                                        PP.Gold = PP.Gold + IronRate;
                                                        if (IronRate > 1) IronRate--;
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1025: //Iron +
                                                        PP.Iron = PP.Iron + 100;
                                                        IronRate++;
                                                        if (LastShowTCTyp == 7) LastShowTCTyp = -1;
                                                        break;

                                                    case 1026: //7 MilesBoots
                                                        int LTyp4 = 34;
                                                        ClientGUI1.LootTyp LLT4 = (ClientGUI1.LootTyp)LT[LTyp4];
                                                        ClientGUI1.LootItem LLI4 = new ClientGUI1.LootItem();
                                                        LLI4.Typ = LTyp4;
                                                        LLI4.Animat = LLT4.Animation;
                                                        LLI4.x = LTC.X + dirx[3] * 2;
                                                        LLI4.y = LTC.Y + diry[3] * 2;
                                                        LLI4.dir = 3;
                                                        LLI4.Modus = 0;
                                                        LLI4.Ctr = 0;
                                                        AddLoot(LLI4);
                                                        Report("7Miles Bootz added !!");
                                                        break;

                                                    case 1027: //Horde Meetingplace
                                                        // Order 1027 changes the record to Typ 71, which
                                                        // gains the two-tick Power income in the effect
                                                        // switch above.
                                                        LTC.Typ = 71;
                                                        if (gameBoard[LTC.X, LTC.Y].Foreground == ClientGUI1.TileIndex.Stand5)
                                                            gameBoard[LTC.X, LTC.Y].Foreground = 0;
                                                        break;

                                                    case 1028: //Grenade
                                                        int LTyp6 = 37;
                                                        ClientGUI1.LootTyp LLT6 = (ClientGUI1.LootTyp)LT[LTyp6];
                                                        ClientGUI1.LootItem LLI6 = new ClientGUI1.LootItem();
                                                        LLI6.Typ = LTyp6;
                                                        LLI6.Animat = LLT6.Animation;
                                                        LLI6.x = LTC.X + dirx[3] * 2;
                                                        LLI6.y = LTC.Y + diry[3] * 2;
                                                        LLI6.dir = 3;
                                                        LLI6.Modus = 0;
                                                        LLI6.Ctr = 0;
                                                        AddLoot(LLI6);
                                                        Report("Grenade added !!");
                                                        break;

                                                    case 1029: //Holy Grenade
                                                        int LTyp7 = 38;
                                                        ClientGUI1.LootTyp LLT7 = (ClientGUI1.LootTyp)LT[LTyp7];
                                                        ClientGUI1.LootItem LLI7 = new ClientGUI1.LootItem();
                                                        LLI7.Typ = LTyp7;
                                                        LLI7.Animat = LLT7.Animation;
                                                        LLI7.x = LTC.X + dirx[3] * 2;
                                                        LLI7.y = LTC.Y + diry[3] * 2;
                                                        LLI7.dir = 3;
                                                        LLI7.Modus = 0;
                                                        LLI7.Ctr = 0;
                                                        AddLoot(LLI7);
                                                        Report("Holy Grenade added !!");
                                                        // Besides dropping loot type 38, this order sets
                                                        // bHolyGrenade on the player.
                                                        PP.bHolyGrenade = true;
                                                        break;
                                                    default: break;
                                                }
                                                // Runs for every record order that leaves the record
                                                // alive. Live shifts by the new type's MaxStructure
                                                // minus the one read at the start of the pass. For
                                                // example, Live 250, old maximum 300 and new maximum
                                                // 400 give 350. For orders that keep the type, the
                                                // shift is 0.
                                                if (LTC.Live > 0)
                                                {
                                                    ClientGUI1.TCTyp PLTC2 = (ClientGUI1.TCTyp)TCT[LTC.Typ];
                                                    if (LTC.Typ == 42 || LTC.Typ == 43)
                                                    {
                                                        if (LTC.bClosed)
                                                            gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)PLTC2.Animation;
                                                        else
                                                            gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)(PLTC2.Animation + 2);
                                                    }
                                                    else
                                                        gameBoard[LTC.X, LTC.Y].Middle = (ClientGUI1.TileIndex)PLTC2.Animation;
                                                    LTC.Live = LTC.Live + (PLTC2.MaxStructure - PLTCT.MaxStructure);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Upgrades apply player-wide effects. Several of them
                                            // convert living peons or records of one Typ into
                                            // another.
                                            OldTCSelected = -1;
                                            switch (LTC.NextPeonTyp)
                                            {
                                                // Living Typ 7 peons become Typ 14. Their Live
                                                // shifts by the MaxLive difference and MaxLive takes
                                                // the new value. For example, Live 8 with maximum
                                                // 10, moving to maximum 15, becomes 13.
                                                case -1: PP.bTrapperResearched = true;
                                                    for (int CC = 0; CC < PP.P.Count; CC++)
                                                    {
                                                        ClientGUI1.Peon XPeon = (ClientGUI1.Peon)PP.P[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 7)
                                                            {
                                                                ClientGUI1.PeonTyp XTpTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Typ = 14;
                                                                ClientGUI1.PeonTyp XTTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Live = XPeon.Live + XTTyp.MaxLive - XTpTyp.MaxLive;
                                                                XPeon.MaxLive = XTTyp.MaxLive;
                                                                PP.P[CC] = XPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -2: case -3: case -4: case -5: case -6: case -7:
                                                    // Codes -2 to -7 set Rank to 1 to 6 and reset
                                                    // BuildingsInThisAge. They also add 2 Veteran to the
                                                    // peon at index 0 of the player's list.
                                                    PP.Rank = -LTC.NextPeonTyp - 1;
                                                    PP.BuildingsInThisAge = 0;
                                                    ClientGUI1.Peon Htk = (ClientGUI1.Peon)PP.P[0];
                                                    Htk.Veteran = Htk.Veteran + 2;
                                                    PP.P[0] = Htk;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    // LevelCtr is shared rather than per player, so any
                                                    // player's rank-up sets it. Only the local player
                                                    // hears the lobby sound.
                                                    LevelCtr = 500;
                                                    if (TR == plnr)
                                                        PlayLobbySound(25);
                                                    break;
                                                case -8: case -9: case -10: case -11: case -12: case -13:
                                                    // Codes -8 to -13 set WhiteMagic to 1 to 6, and -14
                                                    // to -19 set BlackMagic to 1 to 6. The level comes
                                                    // straight from the code, so a later order can also
                                                    // lower it.
                                                    PP.WhiteMagic = -LTC.NextPeonTyp - 7;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -14: case -15: case -16: case -17: case -18: case -19:
                                                    PP.BlackMagic = -LTC.NextPeonTyp - 13;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -20: PP.bNobleBarbarResearched = true;
                                                    for (int CC = 0; CC < PP.P.Count; CC++)
                                                    {
                                                        ClientGUI1.Peon XPeon = (ClientGUI1.Peon)PP.P[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 16)
                                                            {
                                                                ClientGUI1.PeonTyp XTpTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Typ = 17;
                                                                ClientGUI1.PeonTyp XTTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Live = XPeon.Live + XTTyp.MaxLive - XTpTyp.MaxLive;
                                                                XPeon.MaxLive = XTTyp.MaxLive;
                                                                PP.P[CC] = XPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -21:
                                                    // Each research line below turns its code range into
                                                    // a level starting at 1. For example, -24 gives
                                                    // iGoldResearched 3, and -44 gives iGrainResearched
                                                    // 3.
                                                    PP.iFoodResearched = -LTC.NextPeonTyp - 20;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -22: case -23: case -24: case -25: case -26:
                                                    PP.iGoldResearched = -LTC.NextPeonTyp - 21;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -27: case -28: case -29: case -30: case -31:
                                                    PP.iStoneResearched = -LTC.NextPeonTyp - 26;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -32: case -33: case -34: case -35: case -36:
                                                    PP.iIronResearched = -LTC.NextPeonTyp - 31;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -37: case -38: case -39: case -40: case -41:
                                                    PP.iWoodResearched = -LTC.NextPeonTyp - 36;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -42: case -43: case -44:
                                                    PP.iGrainResearched = -LTC.NextPeonTyp - 41;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                // Living Typ 5 records become Typ 17. The record
                                                // being processed is changed through LTC rather than
                                                // PP.T, because LTC is written back into PP.T[TMCo]
                                                // at the end of the pass and would replace a direct
                                                // write.
                                                case -45: PP.bTower2Researched = true;
                                                    for (int CC = 0; CC < PP.T.Count; CC++)
                                                    {
                                                        ClientGUI1.TC XPeon = (ClientGUI1.TC)PP.T[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 5)
                                                            {
                                                                ClientGUI1.TCTyp XTpTyp = (ClientGUI1.TCTyp)TCT[17];
                                                                gameBoard[XPeon.X, XPeon.Y].Middle = (ClientGUI1.TileIndex)XTpTyp.Animation;
                                                                if (CC == TMCo)
                                                                {
                                                                    LTC.Typ = 17;
                                                                    LTC.Live = LTC.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                }
                                                                else
                                                                {
                                                                    XPeon.Typ = 17;
                                                                    XPeon.Live = XPeon.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                    PP.T[CC] = XPeon;
                                                                }
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -46: PP.bNobleVikingResearched = true;
                                                    for (int CC = 0; CC < PP.P.Count; CC++)
                                                    {
                                                        ClientGUI1.Peon XPeon = (ClientGUI1.Peon)PP.P[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 23)
                                                            {
                                                                ClientGUI1.PeonTyp XTpTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Typ = 24;
                                                                ClientGUI1.PeonTyp XTTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Live = XPeon.Live + XTTyp.MaxLive - XTpTyp.MaxLive;
                                                                XPeon.MaxLive = XTTyp.MaxLive;
                                                                PP.P[CC] = XPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -47: case -48: case -49:
                                                    PP.iArmorResearched = -LTC.NextPeonTyp - 46;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -50: case -51: case -52:
                                                    PP.iDamageResearched = -LTC.NextPeonTyp - 49;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -53: case -54: case -55:
                                                    PP.iRangeResearched = -LTC.NextPeonTyp - 52;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -56: case -57: case -58:
                                                    // Each archer level converts the previous tier in a
                                                    // chain: 27 to 32, 32 to 39, 39 to 46. Only Typ
                                                    // changes here, and Live and MaxLive are left as
                                                    // they are.
                                                    PP.iArcherResearched = -LTC.NextPeonTyp - 55;

                                                    int Pt = 0;
                                                    int PNew = 0;
                                                    switch (PP.iArcherResearched)
                                                    {
                                                        case 1: Pt = 27; PNew = 32; break;
                                                        case 2: Pt = 32; PNew = 39; break;
                                                        case 3: Pt = 39; PNew = 46; break;
                                                    }

                                                    for (int Ha = 0; Ha < PP.P.Count; Ha++)
                                                    {
                                                        ClientGUI1.Peon OPeon = (ClientGUI1.Peon)PP.P[Ha];
                                                        if (OPeon.Live > 0)
                                                            if (OPeon.Typ == Pt)
                                                            {
                                                                OPeon.Typ = PNew;
                                                                PP.P[Ha] = OPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -59: PP.bWerWolveResearched = true;
                                                    for (int CC = 0; CC < PP.P.Count; CC++)
                                                    {
                                                        ClientGUI1.Peon XPeon = (ClientGUI1.Peon)PP.P[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 13)
                                                            {
                                                                ClientGUI1.PeonTyp XTpTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Typ = 36;
                                                                ClientGUI1.PeonTyp XTTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Live = XPeon.Live + XTTyp.MaxLive - XTpTyp.MaxLive;
                                                                XPeon.MaxLive = XTTyp.MaxLive;
                                                                PP.P[CC] = XPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -62:
                                                case -61:
                                                case -60:
                                                    // Knight levels run 30 to 40 to 47 to 52. Unlike the
                                                    // archer chain, Live shifts by the MaxLive
                                                    // difference and MaxLive is updated.
                                                    PP.iKnightResearched = -LTC.NextPeonTyp - 59;

                                                    int Pt99 = 0;
                                                    int PNew99 = 0;
                                                    switch (PP.iKnightResearched)
                                                    {
                                                        case 1: Pt99 = 30; PNew99 = 40; break;
                                                        case 2: Pt99 = 40; PNew99 = 47; break;
                                                        case 3: Pt99 = 47; PNew99 = 52; break;
                                                    }

                                                    for (int Ha = 0; Ha < PP.P.Count; Ha++)
                                                    {
                                                        ClientGUI1.Peon OPeon = (ClientGUI1.Peon)PP.P[Ha];
                                                        if (OPeon.Live > 0)
                                                            if (OPeon.Typ == Pt99)
                                                            {
                                                                OPeon.Typ = PNew99;
                                                                ClientGUI1.PeonTyp T5 = (ClientGUI1.PeonTyp)PT[Pt99];
                                                                ClientGUI1.PeonTyp T6 = (ClientGUI1.PeonTyp)PT[PNew99];
                                                                OPeon.Live = OPeon.Live + T6.MaxLive - T5.MaxLive;
                                                                OPeon.MaxLive = T6.MaxLive;
                                                                PP.P[Ha] = OPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                // The record upgrades chain Typ 5 to 17 (-45), 17 to
                                                // 31 (-63) and 31 to 44 (-65). -64 turns Typ 23 into
                                                // 35. They all update the current record through LTC
                                                // for the same write-back reason.
                                                case -63: PP.bTower3Researched = true;
                                                    for (int CC = 0; CC < PP.T.Count; CC++)
                                                    {
                                                        ClientGUI1.TC XPeon = (ClientGUI1.TC)PP.T[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 17)
                                                            {
                                                                ClientGUI1.TCTyp XTpTyp = (ClientGUI1.TCTyp)TCT[31];
                                                                gameBoard[XPeon.X, XPeon.Y].Middle = (ClientGUI1.TileIndex)XTpTyp.Animation;
                                                                if (CC == TMCo)
                                                                {
                                                                    LTC.Typ = 31;
                                                                    LTC.Live = LTC.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                }
                                                                else
                                                                {
                                                                    XPeon.Typ = 31;
                                                                    XPeon.Live = XPeon.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                    PP.T[CC] = XPeon;
                                                                }
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -64: PP.bFortressResearched = true;
                                                    for (int CC = 0; CC < PP.T.Count; CC++)
                                                    {
                                                        ClientGUI1.TC XPeon = (ClientGUI1.TC)PP.T[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 23)
                                                            {
                                                                ClientGUI1.TCTyp XTpTyp = (ClientGUI1.TCTyp)TCT[35];
                                                                gameBoard[XPeon.X, XPeon.Y].Middle = (ClientGUI1.TileIndex)XTpTyp.Animation;
                                                                if (CC == TMCo)
                                                                {
                                                                    LTC.Typ = 35;
                                                                    LTC.Live = LTC.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                }
                                                                else
                                                                {
                                                                    XPeon.Typ = 35;
                                                                    XPeon.Live = XPeon.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                    PP.T[CC] = XPeon;
                                                                }
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -65: PP.bTower4Researched = true;
                                                    for (int CC = 0; CC < PP.T.Count; CC++)
                                                    {
                                                        ClientGUI1.TC XPeon = (ClientGUI1.TC)PP.T[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 31)
                                                            {
                                                                ClientGUI1.TCTyp XTpTyp = (ClientGUI1.TCTyp)TCT[44];
                                                                gameBoard[XPeon.X, XPeon.Y].Middle = (ClientGUI1.TileIndex)XTpTyp.Animation;
                                                                if (CC == TMCo)
                                                                {
                                                                    LTC.Typ = 44;
                                                                    LTC.Live = LTC.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                }
                                                                else
                                                                {
                                                                    XPeon.Typ = 44;
                                                                    XPeon.Live = XPeon.Live + XTpTyp.MaxStructure - PLTCT.MaxStructure;
                                                                    PP.T[CC] = XPeon;
                                                                }
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -66: PP.bDarkDwarfResearched = true;
                                                    for (int CC = 0; CC < PP.P.Count; CC++)
                                                    {
                                                        ClientGUI1.Peon XPeon = (ClientGUI1.Peon)PP.P[CC];
                                                        if (XPeon.Live > 0)
                                                            if (XPeon.Typ == 33)
                                                            {
                                                                ClientGUI1.PeonTyp XTpTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Typ = 49;
                                                                ClientGUI1.PeonTyp XTTyp = (ClientGUI1.PeonTyp)PT[XPeon.Typ];
                                                                XPeon.Live = XPeon.Live + XTTyp.MaxLive - XTpTyp.MaxLive;
                                                                XPeon.MaxLive = XTTyp.MaxLive;
                                                                PP.P[CC] = XPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -67: PP.WhiteMagic = 7;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;

                                                case -68: PP.BlackMagic = 7;
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                case -69: PP.bTrawlerResearched = true;

                                                    int Pt3 = 66;
                                                    int PNew3 = 71;

                                                    for (int Ha = 0; Ha < PP.P.Count; Ha++)
                                                    {
                                                        ClientGUI1.Peon OPeon = (ClientGUI1.Peon)PP.P[Ha];
                                                        if (OPeon.Live > 0)
                                                            if (OPeon.Typ == Pt3)
                                                            {
                                                                OPeon.Typ = PNew3;
                                                                // Living Typ 66 peons become Typ 71 and have their
                                                                // Live set to a flat 20, not adjusted by a
                                                                // difference.
                                                                OPeon.Live = 20;
                                                                PP.P[Ha] = OPeon;
                                                            }
                                                    }
                                                    if (TR == plnr)
                                                        LastShowTCTyp = -1;
                                                    break;
                                                // These codes only set player flags or levels, with
                                                // no conversion and no panel reset.
                                                case -70: PP.bBlackPowder = true; break;
                                                case -71: PP.bGun = true; break;
                                                case -72: PP.bLaser = true; break;
                                                case -73: PP.iPeonResearched = 1; break;
                                                case -74: PP.iPeonResearched = 2; break;
                                                case -75: PP.iPeonResearched = 3; break;
                                                case -76: PP.Rank = 7; break;
                                                case -77: PP.bTank = true; break;
                                                case -78: PP.bTank2 = true; break;
                                                case -79: PP.bRocket = true; break;
                                                // An unknown upgrade code is only reported, and the
                                                // order is still cleared below.
                                                default: Report("!default Update!"); break;
                                            }
                                        }
                                        // Every completed order, whether it created something, was
                                        // refused as a unique unit, or was unknown, returns the
                                        // record to idle. The next order then starts on the
                                        // following pass.
                                        LTC.NextPeonTyp = -1000;
                                    }
                                }
                                else
                                if (LTC.Typ == 8 && LTC.NextPeonTyp >= 0 && LTC.NextPeonTyp < 1000)
                                {
                                    // While a Typ 8 record is producing a unit, it starts a shot
                                    // with EnemyTribe -2 at three set countdown values, aimed at
                                    // (X, Y-6), (X-1, Y-6) and (X-2, Y-6). Each shot is launched
                                    // only if that cell shows Deco9.
                                    ClientGUI1.PeonTyp PT2 = (ClientGUI1.PeonTyp)PT[LTC.NextPeonTyp];
                                    // The trigger points are multiples of ProductionTime / 25. For
                                    // example, ProductionTime 250 gives 20, 40 and 60, reached in
                                    // the order 60, 40, 20. A ProductionTime below 25 gives 0,
                                    // which this branch never sees because CountDown is still
                                    // positive.
                                    if (LTC.CountDown == PT2.ProductionTime / 25 * 2)
                                    {
                                        LTC.EnemyTribe = -2;
                                        LTC.fdx = LTC.X - 2;
                                        LTC.fdy = LTC.Y - 6;
                                        if (gameBoard[LTC.fdx, LTC.fdy].Middle == ClientGUI1.TileIndex.Deco9)
                                        {
                                            LTC.flen = 0;
                                            LTC.fmode = 1;
                                            LTC.fx = LTC.X;
                                            LTC.fy = LTC.Y;
                                            LTC.fx32 = 0;
                                            LTC.fy32 = 0;
                                        }
                                    }
                                    if (LTC.CountDown == PT2.ProductionTime / 25 * 4)
                                    {
                                        LTC.EnemyTribe = -2;
                                        LTC.fdx = LTC.X - 1;
                                        LTC.fdy = LTC.Y - 6;
                                        if (gameBoard[LTC.fdx, LTC.fdy].Middle == ClientGUI1.TileIndex.Deco9)
                                        {
                                            LTC.flen = 0;
                                            LTC.fmode = 1;
                                            LTC.fx = LTC.X;
                                            LTC.fy = LTC.Y;
                                            LTC.fx32 = 0;
                                            LTC.fy32 = 0;
                                        }
                                    }
                                    if (LTC.CountDown == PT2.ProductionTime / 25 * 6)
                                    {
                                        LTC.EnemyTribe = -2;
                                        LTC.fdx = LTC.X;
                                        LTC.fdy = LTC.Y - 6;
                                        if (gameBoard[LTC.fdx, LTC.fdy].Middle == ClientGUI1.TileIndex.Deco9)
                                        {
                                            LTC.flen = 0;
                                            LTC.fmode = 1;
                                            LTC.fx = LTC.X;
                                            LTC.fy = LTC.Y;
                                            LTC.fx32 = 0;
                                            LTC.fy32 = 0;
                                        }
                                    }
                                }
                            }
                            // Stores the record's changes from this pass. Any direct change to
                            // PP.T[TMCo] earlier in the pass is replaced by this write.
                            PP.T[TMCo] = LTC;
                        }
                    }
                    // The new cap counts only records that are alive at the start of their turn. A
                    // player with no living record ends up with PeonsMax 0, which blocks unit
                    // creation on the next pass.
                    PP.PeonsMax = TMTxPMax;
                }
                // Stores the player's changes to resources, flags, lists and counters back into
                // the Player list. Players that were not processed are stored back unchanged.
                Player[TR] = PP;
            }
        }
    }
}
