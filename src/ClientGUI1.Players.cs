/*
 * Resolves hits on board cells and runs each round's update for every player. HitIt decodes what
 * stands on a cell from its middle or foreground tile and sends the damage to HitPlayer for peons,
 * to the Monster list for monsters, or to HitTC for a TC. HitPlayer applies armor, may use one
 * healing potion, and on death scatters the inventory, drops loot and an ApokalypseItem and clears
 * the local selection. WorkPlayers waits while paused, reads input, then for each player counts
 * living peons, scrolls the view for the local player and steps the player's Modus state machine
 * from activation through setup and AI turns to deactivation and game over. Entries are read out
 * of Player, Monster, Loot and pp.P by cast, changed and then stored back into the same slot.
 */
using System;
using System.Windows.Forms;

namespace Tribes {
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Returns true when the cell at (x,y) held something that took the hit; a cell outside the
        /// board, or one with nothing hittable, returns false and changes nothing.
        /// </summary>
        public bool HitIt(int x, int y, int po)
        {
            bool bRetHit = false;
            if (Inside(x, y))
            {
                // The middle layer is checked first; the foreground is used only when the middle
                // value is below the peon code range that starts at 100000.
                int it = (int)gameBoard[x, y].Middle;
                if (it < 100000)
                    it = (int)gameBoard[x, y].Foreground;
                if (it >= 100000)
                {
                    // Peon codes pack player and peon index: for example it = 123456 gives n =
                    // 23456 / 10000 = 2 and pen = 23456 % 10000 = 3456.
                    int n = (it - 100000) / 10000;
                    int pen = (it - 100000) % 10000; // (x,y,pt)

                    // When NoBanner is false the peon takes no damage and the hit is reported as a
                    // miss.
                    if (NoBanner(n, x, y))
                    {
                        bRetHit = HitPlayer(n, pen, po);
                    }
                }
                else
                {
                    // The layers are read again from scratch because the monster range
                    // 60000..69999 is tested on its own, with the same middle-then-foreground
                    // order.
                    it = (int)gameBoard[x, y].Middle;
                    if (it < 60000 || it >= 70000)
                        it = (int)gameBoard[x, y].Foreground;

                    if (it >= 60000 && it < 70000)
                    {  // from Typ 0..9
                        // The tile value minus 60000 is the index into Monster, so tile 60004
                        // addresses Monster[4].
                        int b = it - 60000;

                        MonsterTyp mm = (MonsterTyp)Monster[b];

                        mm.Live -= po;
                        // Each hit resets CountDown; a monster whose Live reaches zero or less is
                        // clamped to 0 and moved to Modus 1 with the counter cleared.
                        mm.CountDown = 0;
                        if (mm.Live <= 0)
                        {
                            mm.Live = 0;
                            mm.Modus = 1; // Monster dying
                            mm.CountDown = 0;
                        }

                        // The changed monster is stored back so the damage lasts beyond this call.
                        Monster[b] = mm;
                        bRetHit = true;
                    }
                    else if ((int)gameBoard[x, y].Middle >= 2250 && (int)gameBoard[x, y].Middle < 2700 || (int)gameBoard[x, y].Middle >= 8100 && (int)gameBoard[x, y].Middle < 8550)
                    {
                        // Searches all players' TC lists for a living TC at exactly (x,y); after
                        // the first match bHit blocks the rest, so one fire hits at most one TC.
                        bool bHit = false;
                        int iHitTribe = 0;
                        int iHitNrTribe = 0;
                        for (int t = 0; t < PlayerMax; t++)
                        {
                            PlayerTyp p1 = (PlayerTyp)Player[t];
                            for (int i = 0; i < p1.T.Count; i++)
                            {
                                if (!bHit)
                                {  // only one TC per fire!
                                    TC tcc = (TC)p1.T[i];
                                    if (tcc.Live > 0 && x == tcc.X && y == tcc.Y)
                                    {
                                        TCTyp tct = (TCTyp)this.TCT[tcc.Typ];
                                        iHitTribe = t;
                                        iHitNrTribe = i;
                                        bHit = true;
                                    }
                                }
                            }
                        }
                        if (bHit)
                        {
                            // Unlike the peon case, the hit counts even when NoBanner stops the
                            // damage.
                            bRetHit = true;
                            if (NoBanner(iHitTribe, x, y))
                            {
                                // TC damage is ten times the shot power, so po = 3 removes 30.
                                HitTC(iHitTribe, iHitNrTribe, po * 10);
                            }
                        }
                    }
                }
            }
            return (bRetHit);
        }

        /// <summary>
        /// Applies po damage to peon penr of player p; returns true only when this hit kills the
        /// peon, which also triggers the death handling below.
        /// </summary>
        public bool HitPlayer(int p, int penr, int po)
        {
            bool bRetHit = false;
            if (DETAIL > 2)
                Report("HitPlayer" + p + "-" + penr + "po:" + po);
            PlayerTyp pp = (PlayerTyp)Player[p]; // player

            ClientGUI1.Peon pen = (ClientGUI1.Peon)pp.P[penr];

            // A dead peon, or one with Status 18, takes no damage and the call returns false,
            // though the peon and player are still written back below.
            if ((pen.Live > 0) && (pen.Status != 18))
            {
                // Being hit always ends stealth.
                pen.bStealth = false;

                // For the local player this raises the screen alarm for 5000 ticks at the peon's
                // position.
                if (p == plnr && Alarm <= 0 && AlarmX != pen.X && AlarmY != pen.Y)
                {
                    Alarm = 5000;
                    AlarmX = pen.X;
                    AlarmY = pen.Y;
                }
                // The player's own alarm record is updated on every hit; AlarmTyp starts at 0 and
                // is raised to 2 below when a surviving peon is of type 10.
                pp.AlarmX = pen.X;
                pp.AlarmY = pen.Y;
                pp.AlarmRound = Round;
                pp.AlarmTyp = 0;

                // Types 44 and 45 fall back to type 0 with 4 extra Live, no Magic and MaxLive 10
                // before the type table is read, so the hit is taken with type 0 armor.
                if (pen.Typ == 44 || pen.Typ == 45)
                {
                    pen.Typ = 0;
                    pen.Live += 4;
                    pen.Magic = 0;
                    pen.MaxLive = 10;
                }

                PeonTyp penTyp = (PeonTyp)this.PT[pen.Typ];
                int iarmor = penTyp.Armor;
                // Researched armor is added only for units with one of these four building flags
                // and only when the base armor is above zero.
                if (penTyp.bBarracks || penTyp.bCastle || penTyp.bStable || penTyp.bPub)
                {
                    if (iarmor > 0)
                        iarmor += pp.iArmorResearched;
                }
                iarmor += pen.InventoryArmor + pen.InventoryShield + pen.InventoryHelmet;
                // Damage is po minus total armor, with a floor of 1: armor 3 against po 5 costs 2
                // Live, armor 5 or more against po 5 costs 1.
                if (iarmor < po)
                {
                    pen.Live -= (po - iarmor);
                }
                else
                {
                    pen.Live--;
                }

                // HEAL!!
                if (pen.Live < pen.MaxLive / 2 && pen.L.Count > 0)
                {
                    // Potions are tried only when Live is below half of MaxLive (integer division,
                    // so MaxLive 15 means below 7) and the inventory is not empty; the first
                    // potion in inventory order is drunk and bHealUse stops any other.
                    bool bHealUse = false;
                    for (int idx = 0; idx < pen.L.Count; idx++)
                    {
                        if (!bHealUse)
                        {
                            // Inventory entries are indices into the shared Loot list, not the
                            // items themselves.
                            int iLootNr = (int)pen.L[idx];
                            ClientGUI1.LootItem ltAi = (ClientGUI1.LootItem)Loot[iLootNr];
                            if (ltAi.Typ == 3)
                            {  // Heal4 potion 
                                // Healing is capped at MaxLive plus Veteran: Live 3 with MaxLive
                                // 10 and Veteran 2 becomes 53 and is clamped to 12.
                                pen.Live += 50;  // 50 Hp
                                if (pen.Live > pen.MaxLive + pen.Veteran)
                                    pen.Live = pen.MaxLive + pen.Veteran;
                                pen.HealAnimationCtr = 60;
                                // Modus 3 marks the loot item as used up; its index is then
                                // removed from the inventory.
                                ltAi.Modus = 3;
                                Loot[iLootNr] = ltAi;
                                // Removing shifts the later indices, but bHealUse keeps the loop
                                // from looking at any more entries.
                                pen.L.RemoveAt(idx);
                                bHealUse = true;
                                Report("Heal4 Potion used!");
                                PlayFightSound(pen.X, pen.Y, 52);
                            }
                            // These are separate if statements, but only one can match since the
                            // item's Typ does not change inside the loop.
                            if (ltAi.Typ == 10)
                            {  // Heal1 potion 
                                pen.Live += 10;  // 10 Hp
                                if (pen.Live > pen.MaxLive + pen.Veteran)
                                    pen.Live = pen.MaxLive + pen.Veteran;
                                pen.HealAnimationCtr = 30; // halbe animation!
                                ltAi.Modus = 3;
                                Loot[iLootNr] = ltAi;
                                pen.L.RemoveAt(idx);
                                bHealUse = true;
                                Report("Heal1 Potion used!");
                                PlayFightSound(pen.X, pen.Y, 52);
                            }
                            if (ltAi.Typ == 12)
                            {  // Heal2 potion 
                                pen.Live += 20;  // 20 Hp
                                if (pen.Live > pen.MaxLive + pen.Veteran)
                                    pen.Live = pen.MaxLive + pen.Veteran;
                                pen.HealAnimationCtr = 40;
                                ltAi.Modus = 3;
                                Loot[iLootNr] = ltAi;
                                pen.L.RemoveAt(idx);
                                bHealUse = true;
                                Report("Heal2 Potion used!");
                                PlayFightSound(pen.X, pen.Y, 52);
                            }
                            if (ltAi.Typ == 14)
                            {  // Heal3 potion 
                                pen.Live += 30;  // 30 Hp
                                if (pen.Live > pen.MaxLive + pen.Veteran)
                                    pen.Live = pen.MaxLive + pen.Veteran;
                                pen.HealAnimationCtr = 50;
                                ltAi.Modus = 3;
                                Loot[iLootNr] = ltAi;
                                pen.L.RemoveAt(idx);
                                bHealUse = true;
                                Report("Heal3 Potion used!");
                                PlayFightSound(pen.X, pen.Y, 52);
                            }
                        }
                    }
                }

                // alive
                if (pen.Live > 0)
                {
                    // Only type 10 peons set the warrior alarm type and, for the local player, the
                    // on-screen attack message.
                    if (pen.Typ == 10)
                    { // warrior
                        // The warning sound plays once per player, because bLowHealthHint is set
                        // here and never cleared in this code.
                        if (pen.Live < pen.MaxLive / 2 && p == plnr && !pp.bLowHealthHint && penTyp.Speed2 < 4) // but not for cavalery (they also run when damaged)
                        {  // Warrior running away!
                            pp.bLowHealthHint = true;
                            PlayFightSound(pen.X, pen.Y, 35);
                        }
                        if (p == plnr)
                        {
                            DisplayText = "Your "+pen.Name+" is under attack !";
                            DisplayCtr = 50;
                        }
                        pp.AlarmTyp = 2;
                    }
                    // HittedCtr is started at 1 only when it is idle, so a counter already running
                    // is not restarted by further hits.
                    if (pen.HittedCtr == 0)
                    {
                        pen.HittedCtr = 1;
                    }
                }
                else
                {  // dying!
                    // Death sound depends on type: 95 horns, 13 and 36 alternate two grunts by
                    // even or odd Round, others use the rules below.
                    if (pen.Typ == 95)
                        PlayFightSound(pen.X, pen.Y, 37); // horns
                    else if (pen.Typ == 13 || pen.Typ == 36)
                        PlayFightSound(pen.X, pen.Y, 26 + (Round % 2));  // grunt sounds
                    else
                    {
                        // Death cries play only for the local player's ordinary units below three
                        // veteran ranks, and at most once every 1024 rounds via LastOhh.
                        if (pen.Veteran < 3 && !penTyp.bMagic && !penTyp.bSiege && !penTyp.bMarine &&
                            plnr == p && LastOhh + 1024 < Round)
                        {  // no magican dead sounds !
                            // Round modulo 3 picks one of three cries, giving some variety without
                            // extra random calls.
                            switch (Round % 3)
                            {
                                case 0: PlayFightSound(pen.X, pen.Y, 30); break; // deadsound1
                                case 1: PlayFightSound(pen.X, pen.Y, 38); break; // deadsound3
                                case 2: PlayFightSound(pen.X, pen.Y, 39); break; // deadsound4
                            }
                            LastOhh = Round;
                        }
                        if (penTyp.bMarine)
                            PlayFightSound(pen.X, pen.Y, 84);
                    }
                    // free inventories
                    bRetHit = true;
                    // Live is forced to 0 even if the damage drove it negative, and RIP records
                    // the round of death.
                    pen.Live = 0;
                    pen.AnimationCtr = 0;
                    pen.RIP = Round;
                    // Each carried item except type 30 is dropped on a neighbor cell, starting at
                    // the peon's facing and turning one direction per item; from the ninth item on
                    // directions repeat.
                    for (int i = 0; i < pen.L.Count; i++)
                    {
                        int n = (int)pen.L[i];
                        ClientGUI1.LootItem l = (ClientGUI1.LootItem)Loot[n];
                        if (l.Typ != 30) // not the coin any more
                        {
                            ClientGUI1.LootTyp lt = (ClientGUI1.LootTyp)LT[l.Typ];
                            l.Animat = lt.Animation;
                            l.x = pen.X + dirx[(pen.Dir + i) % 8];
                            l.y = pen.Y + diry[(pen.Dir + i) % 8];
                            l.dir = (pen.Dir + i) % 8;
                            l.Modus = 0;
                            l.Ctr = 0;
                            Loot[n] = l;
                        }
                    }

                    // A peon with bRanjana drops a new type 30 item on its own cell, with a random
                    // counter from RandNext(10) so several drops do not animate in step.
                    if (pen.bRanjana)
                    {
                        int n = 30; // Ranjana 
                        ClientGUI1.LootTyp lt = (ClientGUI1.LootTyp)LT[n];
                        ClientGUI1.LootItem l = new ClientGUI1.LootItem();

                        l.Typ = n;
                        l.Animat = lt.Animation;
                        l.x = pen.X;
                        l.y = pen.Y;
                        l.dir = 0;
                        l.Modus = 5; // 0->5:
                        l.Ctr = RandNext(10); // animatino varietation
                        AddLoot(l);
                        if (DETAIL > 3)
                        {
                            Report("Artefact " + pen.X + ":" + pen.Y + " added !!");
                        }
                    }
                    // Non-marine deaths add an ApokalypseItem; later flags overwrite earlier ones,
                    // so stable beats magic, magic beats castle, castle beats archery and 23 is
                    // the default.
                    if (!penTyp.bMarine)
                    {
                        ApokalypseItem api = new ApokalypseItem();  // Apokalypse!!
                        api.x = pen.X;
                        api.y = pen.Y;
                        api.Typ = 23;
                        if (penTyp.bArchery)
                            api.Typ = 24;
                        if (penTyp.bCastle)
                            api.Typ = 25;
                        if (penTyp.bMagic)
                            api.Typ = 14;
                        if (penTyp.bStable)
                            api.Typ = 15;

                        APO.Add(api);
                    }
                    // For the local player the dead peon is taken out of the AT selection flags
                    // and, if it was the selected peon, PeonSelected is cleared to -1.
                    if (p == plnr)
                    {
                        if ((bool)AT[penr])
                            this.AT[penr] = false;
                        if (PeonSelected == penr)
                            PeonSelected = -1;
                    }

                    // pets dying
                    if (pen.Typ == 88 || pen.Typ == 89)
                    {
                        // Types 88 and 89 are a pair linked through EnemyPeon, so the death of one
                        // kills its partner in the same player's list.
                        int enemy_pen_nr = pen.EnemyPeon;
                        if (enemy_pen_nr < pp.P.Count)
                        {
                            ClientGUI1.Peon enemypen = (ClientGUI1.Peon)pp.P[enemy_pen_nr];
                            enemypen.Live = 0;
                            enemypen.AnimationCtr = 0;
                            pp.P[enemy_pen_nr] = enemypen;
                        }
                    }

                    if (DETAIL > 1)
                    {
                        Report("Player " + (p + 1) + "Peon" + penr + " hit:" + po);
                    }
                }
            }

            // The peon and player are written back on every path, including when the peon was
            // already dead.
            pp.P[penr] = pen;
            Player[p] = pp;

            if (bRetHit)
            {  // RIP-Cross during first timeframe
                // The cross tile is placed only when CheckSomething(p) returns false for this
                // player.
                if (!this.CheckSomething(p))
                {
                    gameBoard[pen.X, pen.Y - 1].Middle = (ClientGUI1.TileIndex)1929;
                }
            }

            return (bRetHit);
        }


        public void ShowWorriors(int p)
        {
        }

        /// <summary>
        /// Runs one round for all players; blocks here as long as bPause is set and WorkerAlive
        /// stays true.
        /// </summary>
        public void WorkPlayers()
        {
            // Process the clien stuff
            while (bPause && WorkerAlive)
            {
                // While paused, input is still read every 500 ms, so the pause can be lifted from
                // within this loop.
                System.Threading.Thread.Sleep(500);
                this.ReadUserInput();
            }
            this.ReadUserInput();
            // TestPhase is set to markers 40 to 43 as the update advances, recording which step is
            // running.
            this.TestPhase = 40;
            // iDoubleScore counts down by one per round until it reaches zero.
            if (iDoubleScore > 0)
                iDoubleScore--;

            for (int j = 0; j < PlayerMax; j++)
            {
                ClientGUI1.PlayerTyp pp = (ClientGUI1.PlayerTyp)Player[j];

                // number peons working:
                int npeons = 0;
                // Peons counts only living peons and is recomputed from scratch each round.
                for (int i = 0; i < pp.P.Count; i++)
                {
                    ClientGUI1.Peon pn = (ClientGUI1.Peon)pp.P[i];
                    if (pn.Live > 0)
                    {
                        npeons++;
                        if (pn.bRanjana)
                        {  // Gives Power to caster
                            // Each living bRanjana peon adds one Power and one to StatsManaTotal
                            // when Round is a multiple of 4096, so two such peons add 2.
                            if (Round % 4096 == 0)
                            {  // every 4096 round!
                                pp.Power = pp.Power + 1;
                                pp.StatsManaTotal = pp.StatsManaTotal + 1;
                                PlayFightSound(pn.X, pn.Y, 111);
                            }
                        }
                    }
                }
                pp.Peons = npeons;

                // only if it's my own player id:
                if (j == this.plnr)
                {
                    // vdx and vdy are sub-tile offsets kept between -16 and 16; reaching either
                    // end steps vx or vy one tile and jumps the offset to the other end, for
                    // example vdx 0 minus 16 gives vx - 1 and vdx 16.
                    int speed = 16;

                    // Each scroll direction moves both offsets, up making both smaller, down both
                    // larger, left and right in opposite signs.
                    if (bScrollUp)
                    {
                        vdx -= speed;
                        vdy -= speed;
                        if (vdx <= -16)
                        {
                            vx--;
                            vdx = 16;
                        }
                        if (vdy <= -16)
                        {
                            vy--;
                            vdy = 16;
                        }
                    }
                    if (bScrollDown)
                    {
                        vdx += speed;
                        vdy += speed;
                        if (vdx >= 16)
                        {
                            vx++;
                            vdx = -16;
                        }
                        if (vdy >= 16)
                        {
                            vy++;
                            vdy = -16;
                        }
                    }
                    if (bScrollLeft)
                    {
                        vdx -= speed;
                        vdy += speed;
                        // When bFull is false, left scrolling applies the step twice in one round.
                        if (!bFull)
                        {
                            vdx -= speed;
                            vdy += speed;
                        }
                        if (vdx <= -16)
                        {
                            vx--;
                            vdx = 16;
                        }
                        if (vdy >= 16)
                        {
                            vy++;
                            vdy = -16;
                        }

                    }
                    if (bScrollRight)
                    {
                        vdx += speed;
                        vdy -= speed;
                        if (vdx >= 16)
                        {
                            vx++;
                            vdx = -16;
                        }
                        if (vdy <= -16)
                        {
                            vy--;
                            vdy = 16;
                        }
                    }
                    // The title shows the local player's round, peons and resources unless
                    // bSHOWAIRES is set, in which case player 1's values are shown instead.
                    if (!bSHOWAIRES)
                    {
                        SetTitle(Round, pp.Peons, pp.PeonsMax, pp.Food, pp.Wood, pp.Stone, pp.Iron, pp.Gold, pp.Power, pl2x < Ocean * 2 + MAX_Lab);
                    }
                }
                Player[j] = pp;
                TestPhase = 41;
                if (this.bSHOWAIRES && j == 1)
                    SetTitle(Round, pp.Peons, pp.PeonsMax, pp.Food, pp.Wood, pp.Stone, pp.Iron, pp.Gold, pp.Power, pl2x < Ocean * 2 + MAX_Lab);

                // Round >>> ShotReload!
                if (pp.ShotReload > 0)
                {
                    // ShotReload counts down one per round and stops at zero.
                    pp.ShotReload--;
                }
                Player[j] = pp;

                // Modus steps: 0 waiting, 1 setup, 2 opening scroll, 3 active, 4 dead but counting
                // down, 5 deactivated.
                switch (pp.Modus)
                {
                    // A player leaves Modus 0 only after it is activated or is run by the AI.
                    case 0:
                        int sc = pp.Score;
                        if (pp.bActivated || pp.bKI) // activated player (first come , first serve)
                            pp.Modus = 1; // raise flag
                        break;
                    case 1: // placing begin flag with TC
                        // Setup clears movement and keys, faces down, grants 100 ticks of
                        // PvsPImunCtr and the starting rank, then moves on to Modus 2.
                        pp.dy = 0;
                        pp.dx = 0;
                        pp.Keys = 0;
                        pp.GreenKeys = 0;
                        pp.dir2 = pp.dir = 3; //DOWN
                        pp.PvsPImunCtr = 100;
                        pp.Modus = 2;
                        pp.Rank = StartingRanks;
                        Player[j] = pp;
                        int n;
                        int t;
                        // In nomad mode no TC is built; a type 88 and a type 89 peon are created
                        // and linked to each other through EnemyPeon, StartPeons is capped at 6,
                        // and a peon is selected instead of a TC.
                        if (bNomad)
                        {
                            n = CreatePeon(j, pp.x - 2, pp.y - 2, 88);

                            ClientGUI1.Peon p = (ClientGUI1.Peon)pp.P[n];
                            t = CreatePeon(j, p.X - dirx[p.Dir], p.Y - diry[p.Dir], 89);

                            ClientGUI1.Peon p2 = (ClientGUI1.Peon)pp.P[t];
                            p2.EnemyPeon = n;
                            p2.DX = p.DX;
                            p2.DY = p.DY;
                            pp.P[t] = p2;

                            p.EnemyPeon = t; // double linking
                            if (this.StartPeons > 6)
                                this.StartPeons = 6;
                            p.OnBoard = StartPeons + 1;
                            pp.P[n] = p;

                            Player[j] = pp;

                            // select the peon instead of a TC

                            TCSelected = -1;
                            PeonSelected = 1;
                            this.AT[1] = true;
                        }
                        else
                        {
                            // Without nomad mode the player starts with a type 0 TC two cells up
                            // and left of the start point.
                            CreateTC(j, pp.x - 2, pp.y - 2, 0); // im Kreis drehen, falls an der Stelle schon ein TC steht
                        }
                        // Player[j] is read again after each create call so pp includes what
                        // CreateTC or CreatePeon added, and stored before each call so those calls
                        // see the latest fields.
                        pp = (ClientGUI1.PlayerTyp)Player[j];
                        pp.BuildingsInThisAge = 0;
                        this.Player[j] = pp;

                        // Schmied:
                        n = CreatePeon(j, pp.x - 5, pp.y + 1, 10);
                        // n is the index CreatePeon returned for the type 10 peon, used to fetch
                        // it from pp.P.
                        pp = (ClientGUI1.PlayerTyp)Player[j];
                        ClientGUI1.Peon pen = (ClientGUI1.Peon)pp.P[n];
                        // Status 18 also makes HitPlayer ignore all damage to this peon.
                        if (bNomad && !pp.bKI)
                        {  // Nomad-Schmied!
                            pen.EnemyTribe = j; // NPC-DEAD-Rip, but not for smith who is the bonus
                            pen.EnemyPeon = 0; // dieser Peon darf, was sonst keiner kann
                            pen.Status = 18; // show hands

                        }
                        // Every starting type 10 peon carries loot types 35 and 36 in Modus 2,
                        // added to the shared Loot list and to its inventory, with bLifeRing and
                        // bManaRing set.
                        int ltnr = 35; // ring of life (double live, (<50% live) healing+50%)
                        ClientGUI1.LootTyp lt = (ClientGUI1.LootTyp)LT[ltnr];
                        ClientGUI1.LootItem l = new ClientGUI1.LootItem();
                        l.Typ = ltnr;
                        l.Animat = lt.Animation;
                        l.x = pen.X;
                        l.y = pen.Y;
                        l.dir = 0;
                        l.Modus = 2;
                        l.Ctr = 0;
                        int lootNr = AddLoot(l); // returns nr 
                        pen.L.Add(lootNr);
                        pen.bLifeRing = true;


                        ltnr = 36; // ring of mana (double mana)
                        lt = (ClientGUI1.LootTyp)LT[ltnr];
                        l = new ClientGUI1.LootItem();
                        l.Typ = ltnr;
                        l.Animat = lt.Animation;
                        l.x = pen.X;
                        l.y = pen.Y;
                        l.dir = 0;
                        l.Modus = 2;
                        l.Ctr = 0;
                        lootNr = AddLoot(l); // returns nr 
                        pen.L.Add(lootNr);
                        pen.bManaRing = true;

                        // Only the test scene 6 setup adds loot types 37 to 39, one grenade and
                        // the holy grenade and grail flags.
                        if (TEST > 0 && TESTSCENE == 6)
                        {
                            for (int k = 37; k < 40; k++)
                            {
                                ltnr = k; // grail/holy grenade
                                lt = (ClientGUI1.LootTyp)LT[ltnr];
                                l = new ClientGUI1.LootItem();
                                l.Typ = ltnr;
                                l.Animat = lt.Animation;
                                l.x = pen.X;
                                l.y = pen.Y;
                                l.dir = 0;
                                l.Modus = 2;
                                l.Ctr = 0;
                                lootNr = AddLoot(l); // returns nr 
                                pen.L.Add(lootNr);
                            }
                            pen.Grenades++;
                            pen.bHolyGrenade = true;
                            pen.bGrail = true;
                        }
                        pp.P[n] = pen;
                        this.Player[j] = pp;

                        // Start peons are laid out five per row, two cells apart, going left from
                        // x + 5; for example i = 7 lands at x + 1, y + 2.
                        for (int i = 0; i < StartPeons; i++)
                        {
                            Player[j] = pp;
                            n = CreatePeon(j, pp.x + 5 - (i % 5) * 2, pp.y + i / 5 * 2, 0);
                            pp = (ClientGUI1.PlayerTyp)Player[j];
                            if (bNomad && !pp.bKI)
                            {  // Nomad-Peons!
                                ClientGUI1.Peon p = (ClientGUI1.Peon)pp.P[n];
                                p.EnemyTribe = j; // NPC-DEAD-Rip, but not for peons
                                p.EnemyPeon = 0; // dieser Peon darf, was sonst keiner kann
                                p.Status = 18; // show hands
                                pp.P[n] = p;
                            }
                            Player[j] = pp;
                        }
                        break;
                    case 2: // scrolling for first time
                        // dy grows by 2 per round until it reaches 32, so after 16 rounds y moves
                        // one tile and the player becomes active with bMoved set.
                        pp.dy += 2;
                        if (Math.Abs(pp.dy) == 32)
                        {
                            pp.dy = 0;
                            pp.y += 1;
                            pp.Modus = 3;
                            pp.bMoved = true;
                        }
                        break;
                    case 3: // active, normal player, now done by TC
                        // Only AI players with KITyp 0 act here, and pp is read again after DoKI1
                        // so the final write does not lose what DoKI1 stored.
                        if (pp.bKI)
                        {
                            int KIType = pp.KITyp;
                            switch (KIType)
                            {
                                case 0:
                                    TestPhase = 42;
                                    this.DoKI1(j);
                                    TestPhase = 43;
                                    pp = (ClientGUI1.PlayerTyp)Player[j];
                                    break;
                            }
                        }

                        break;
                    case 4: // Player dead, but still have buildings alive!
                        // CountDown runs from 0 to 60 rounds: a sound at 30, then the decision at
                        // 60.
                        pp.CountDown++;
                        if (pp.CountDown >= 60)
                        {
                            // A player whose Live is still zero or less is set to Modus 5, and the
                            // game ends when every other player is in Modus 5 or never moved.
                            if (pp.Live <= 0)
                            {
                                pp.Modus = 5; // deactivate 
                                Player[j] = pp;

                                bool b = true;
                                for (int i = 0; i < PlayerMax; i++)
                                {
                                    if (i != j)
                                    {
                                        ClientGUI1.PlayerTyp p1 = (ClientGUI1.PlayerTyp)Player[i];
                                        if (p1.Modus != 5 && p1.bMoved)
                                        {
                                            b = false;
                                        }
                                    }
                                }

                                bGameOver = b;
                                if (bGameOver)
                                {
                                    // Game over switches Phase to 9, plays the lobby sound and
                                    // saves the level.
                                    Phase = 9;
                                    PlayLobbySound(16);
                                    SaveLevel();
                                }
                            }
                            else
                            {
                                // A player with Live left goes back to Modus 0 and, once
                                // activated, through setup again in Modus 1.
                                pp.Modus = 0;
                            }
                            pp.CountDown = 0;
                        }
                        if (pp.CountDown == 30)
                        {
                            PlayFightSound(pp.x, pp.y, 4);
                        }
                        break;
                }
                // The final write stores everything changed by the Modus step for this player.
                Player[j] = pp;
            }
        }


    }
}
