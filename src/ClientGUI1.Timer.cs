/*
 * Runs the form's per-tick behaviour from one handler that branches on Phase, the shared state
 * value that selects start-up, setup, lobby, menu scenes, campaign and the running game. A few
 * branches advance Phase themselves: 1 moves to 21 and 22 moves to 7. The other branches leave
 * Phase to other code. While the game runs, the handler refreshes visible tiles, flashes an alarm,
 * builds the full-screen tooltip text DisplayText2 for the hovered button, and picks a mouse
 * cursor from the current selection and the tile under the pointer. CursorNr records which cursor
 * was last assigned, so a cursor object is set only when the choice changes. Report writes
 * diagnostic lines into a list box and marshals the call to the form's thread when needed.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.Security.Cryptography;

using System.Net.Sockets;
using System.Text.RegularExpressions;

 

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
       

        /// <summary>
        /// Handles a tick of timer1. The first block animates the window icon for any positive
        /// Phase, and the switch then does the work of the current Phase.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Phases -1 and 0 skip the icon work, so the icons are loaded only once a positive
            // phase has been reached.
            if (Phase >0)
                {
                // IconAniCtr counts ticks spent in positive phases. It drives both the one-time
                // icon load and the periodic rank check below.
                IconAniCtr++;
                // On the first counted tick, seven icons are loaded from a relative Resources
                // folder. The path is resolved against the process working directory, and a
                // missing file makes the Icon constructor throw out of this handler.
                if (IconAniCtr == 1)
                    {
                    Icon1 = new Icon("Resources\\FightCursor0.ico");
                    Icon2 = new Icon("Resources\\FightCursor1.ico");
                    Icon3 = new Icon("Resources\\FightCursor2.ico");
                    Icon4 = new Icon("Resources\\FightCursor3.ico");
                    Icon5 = new Icon("Resources\\FightCursor4.ico");
                    Icon6 = new Icon("Resources\\FightCursor5.ico");
                    Icon7 = new Icon("Resources\\FightCursor6.ico");
                    }
                // Every 160th counted tick (160, 320, ...), the window icon is matched to the
                // local player's Rank, but only when Rank differs from oldIconAni.
                if (IconAniCtr % 160 == 0)
                    {
                    // plnr is the index of the local player in Player. The same lookup is repeated
                    // throughout this handler.
                    PlayerTyp thisP = (PlayerTyp)Player[plnr];
                    if (oldIconAni != thisP.Rank)
                        {
                        // Ranks 0 to 6 map to Icon1 to Icon7. Any other rank leaves the current
                        // icon in place.
                        switch (thisP.Rank)
                            {
                            case 0: this.Icon = Icon1; break;
                            case 1: this.Icon = Icon2; break;
                            case 2: this.Icon = Icon3; break;
                            case 3: this.Icon = Icon4; break;
                            case 4: this.Icon = Icon5; break;
                            case 5: this.Icon = Icon6; break;
                            case 6: this.Icon = Icon7; break;
                            }
                        }
                    }
                }
            switch (Phase)//uebergangsgeschmacklos
                {
                // This is the start-up step. Sound is muted when checkBox_List is unchecked, and
                // GetInfo runs on every pass. When networked, video starts only after GameLogin
                // succeeds. Without a network, video starts straight away. This branch never
                // changes Phase itself.
                case -1:
                    SetMute(!checkBox_List.Checked);
                    GetInfo();
                    if (bNetwork)
                        {
                        if (GameLogin())
                            {
                            // bOnline is set only on a successful login. A failed login leaves it
                            // untouched and reports nothing here.
                            bOnline = true; Report("Connected" );
                            StartVideo();
                            }
                        }
                    else
                        {
                        StartVideo();
                        }
                    
                    break;

              
                // This is one-time setup: sound, input devices, high scores and tiles are
                // initialised, then Phase is switched so the lobby runs from the next tick.
                case 1:
                    #region setup
                    if (TEST>0)Report("Phase 1:");
                    // The DirectSound result is only reported when TEST is positive. Setup
                    // continues whatever the result.
                    int iResult = InitDirectSound(); if(TEST>0)Report("InitDSound:" + iResult);
                    // Only a joining client plays lobby sound 28. The host skips it.
                    if (!bHost)
                        PlayLobbySound(28);
                    // The return value of InitializeInputDevices becomes the JoyStickMax used
                    // elsewhere.
                    JoyStickMax = InitializeInputDevices();
                    LoadHiScore();
                    
                    SettilesEnabled(true);
 
                    // After this assignment, case 21 handles every following tick until something
                    // else changes Phase.
                    Phase = 21;// Uebergangsphase endet:

                   
                    // Only the host gets the visible start button. Clients wait for the server to
                    // start.
                    if(bHost)cmd_GoNow.Visible = true;
                    // The hand cursor is set directly here without updating CursorNr.
                    Cursor = CursorHand;
                    if(TEST>0)Report("Phase 2: LobbyLoop start");
                    #endregion 
                    break;
               
                case 6:
                    #region logo im fs
                    // Phase 6 checks the screen mode first and then refreshes tiles.
                    CheckFullScreen();
                    UpdateVisibleTiles();
                    #endregion
                    break;

                case 7:
                    #region welcome to archon
                    // Phase 7 does the same two calls as Phase 6 in the opposite order.
                    UpdateVisibleTiles();
                    CheckFullScreen();
                 
                    #endregion
                    break;
                case 8:
                    #region campaign 
                    // Phase 8 only keeps the full-screen state checked.
                    CheckFullScreen();
                    break;
                #endregion
                // Phases 9 and 10 share the running-game logic: tile refresh, unit display, alarm
                // flashing, tooltips and cursor choice.
                case 9:
                case 10:
                    #region the game runs
                    // Visible tiles are recomputed only when Round has advanced past OldRound, or
                    // on every tick while Round is 4 or less. For example, with OldRound 20 and
                    // Round still 20, the call is skipped.
                    if ((Round > OldRound) || Round <= 4) 
                        {
                        UpdateVisibleTiles();
                        OldRound = Round;
                        }
                   
                    CheckFullScreen();
                    // ShowPeon runs once Round is at least 75 beyond LastShowPeonRound. For
                    // example, with LastShowPeonRound 100 it runs from Round 175.
                    if(Round>=LastShowPeonRound+75)
                        {
                        ShowPeon();
                        // The first such call swaps the report panel for the game panel. Clearing
                        // bFirstShow keeps this swap to a single time.
                        if (bFirstShow)
                            {
                            bFirstShow =false;
                            pan_Game.Show();
                            pan_Report.Hide();
                            }
                        }
                    // Alarm drops by one per tick. Values above 4950 flash colours, and the tick
                    // that lowers it to exactly 4950 restores black. Below that it counts down to
                    // zero with no visual effect. For example, Alarm 5000 flashes on 50 ticks
                    // (5000 down to 4951).
                    if (Alarm > 0)
                        {
                        if ( Alarm>4950)
                            {
                            // The form background is only changed in windowed mode. The colour
                            // index (Round / 10) % 4 changes every 10 rounds. For example, Round
                            // 25 gives 2, which is blue.
                            if(!bFull)switch ((Round / 10) % 4)
                                {
                                case 0: this.BackColor = Color.Red; break;
                                case 1: this.BackColor = Color.DarkGray; break;
                                case 2: this.BackColor = Color.Blue; break;
                                case 3: this.BackColor = Color.Yellow; break;
                                }
                            // The video background uses the same index in both windowed and
                            // full-screen mode, so both surfaces flash in step.
                            switch ((Round / 10) % 4)
                                {
                                case 0: SetVideoBackColor(255, 0, 0);               // Alarm hat immer vorrang vor Video
                                    break;
                                case 1: SetVideoBackColor(16, 32, 16);
                                    break;
                                case 2: SetVideoBackColor(0, 0, 255);
                                    break;
                                case 3: SetVideoBackColor(255, 255,0);
                                    break;
                                }
                            }
                        Alarm -= 1;
                        // The reset happens only on the tick Alarm reaches 4950. An Alarm started
                        // at 4950 or lower neither flashes nor resets the colours.
                        if (Alarm == 4950)
                            {
                            if (!bFull)this.BackColor = Color.Black;
                            SetVideoBackColor(0, 0, 0);               
                            }
                       
                        }

                    // Cursor handling runs only when the pointer is inside the game area or the
                    // game is full screen.
                    if (bCursorInside || bFull)
                        {
                        // Each scroll flag has its own cursor number, 300 to 303. If several flags
                        // are set, the later checks win on every tick. For example, left and down
                        // together end with the down cursor.
                        if (bScrollLeft && CursorNr != 300)
                            {
                            Cursor = CursorLeft;
                            CursorNr = 300;
                            }
                        if (bScrollRight && CursorNr != 301)
                            {
                            Cursor = CursorRight;
                            CursorNr = 301;
                            }
                        if (bScrollUp && CursorNr != 302)
                            {
                            Cursor = CursorUp;
                            CursorNr = 302;
                            }
                        if (bScrollDown && CursorNr != 303)
                            {
                            Cursor = CursorDown;
                            CursorNr = 303;
                            }
                        // bAction becomes true only in the full-screen button scan below. In
                        // windowed mode the code further down therefore takes the not-in-button
                        // path.
                        bool bAction = false;
                        if (bFull)
                            {
                         // Any exception while building tooltips is caught and reported with the
                         // "FullScreenInput:" prefix, so the rest of the tick still runs.
                         try
                            {
                            // Buttons are scanned only when DisplayButton has entries and
                            // DisplayCtr is zero. Otherwise no tooltip is written and bAction
                            // stays false.
                            if (DisplayButton.Count > 0)
                                {
                                if (DisplayCtr == 0) // not active
                                    {
                                    for (int i = 0; i < DisplayButton.Count; i++)
                                        {
                                        // Each entry of DisplayButton is cast to ButtonTile, whose
                                        // X, Y, W, H give its rectangle and whose Typ is the code
                                        // tested below.
                                        ButtonTile bt = (ButtonTile)DisplayButton[i];
                                        int x = 16;
                                        x = 16;
                                        // The hit test shifts mx right by 16 pixels but uses my
                                        // unchanged. The X and Y edges count as inside; X+W and
                                        // Y+H count as outside.
                                        if (mx + x >= bt.X && mx + x < bt.X + bt.W && my >= bt.Y && my < bt.Y + bt.H) // Cursor im Button
                                            {
                                            // Any hovered button sets bAction, even one that
                                            // produces no tooltip. bAction selects the button
                                            // cursors further down.
                                            bAction = true;
                                            // With a building selected, the code picks the tooltip
                                            // source: negative codes index UT, codes from 0 up to
                                            // PT.Count index PT, and everything else falls to the
                                            // fixed codes in the switch.
                                            if (TCSelected >= 0)
                                                {
                                                if (bt.Typ < 0) // Upgrade
                                                    {
                                                    // Upgrade codes are stored negated and offset by
                                                    // one. For example, code -1 means UT[0] and code -4
                                                    // means UT[3].
                                                    int ut = -bt.Typ - 1;
                                                    UpgradeTyp thisUT = (UpgradeTyp)UT[ut];
                                                    string temp = thisUT.Name;
                                                    // Only costs above zero are appended, each after two
                                                    // spaces. For example: "Name  20 Food  5 Gold".
                                                    if (thisUT.CostFood > 0) temp = temp + "  " + thisUT.CostFood + " Food";
                                                    if (thisUT.CostWood > 0) temp = temp + "  " + thisUT.CostWood + " Wood";
                                                    if (thisUT.CostGold > 0) temp = temp + "  " + thisUT.CostGold + " Gold";
                                                    if (thisUT.CostIron > 0) temp = temp + "  " + thisUT.CostIron + " Iron";
                                                    if (thisUT.CostStone > 0) temp = temp + "  " + thisUT.CostStone + " Stone";
                                                    if (thisUT.CostMagic > 0) temp = temp + "  " + thisUT.CostMagic + " Mana";
                                                    DisplayText2 = temp ;
                                                    // Setting DisplayCtr2 to 10 keeps the tooltip for
                                                    // about ten ticks. Hovering refreshes it on each
                                                    // tick, and leaving the button lets the countdown
                                                    // below run out.
                                                    DisplayCtr2 = 10;// this is about tooltipps
                                                    }
                                                else
                                                    if (bt.Typ >= 0 && bt.Typ < PT.Count) // Buld Peon
                                                        {
                                                        // Unit types list food, wood, gold, iron and mana
                                                        // costs, with no stone cost.
                                                        PeonTyp thisType = (PeonTyp)PT[bt.Typ];
                                                        string temp = thisType.Name;
                                                        if (thisType.CostFood > 0) temp = temp + "  " + thisType.CostFood + " Food";
                                                        if (thisType.CostWood > 0) temp = temp + "  " + thisType.CostWood + " Wood";
                                                        if (thisType.CostGold > 0) temp = temp + "  " + thisType.CostGold + " Gold";
                                                        if (thisType.CostIron > 0) temp = temp + "  " + thisType.CostIron + " Iron";
                                                        if (thisType.CostMagic > 0) temp = temp + "  " + thisType.CostMagic + " Mana";
                                                        DisplayText2 = temp;
                                                        DisplayCtr2 = 10;
                                                        }
                                                    else
                                                        {
                                                        switch (bt.Typ)
                                                            {
                                                            // Expansion tooltips show the wood difference
                                                            // between the target and the current building type
                                                            // in TCT. For example, 100 wood for TCT[12] and 40
                                                            // for TCT[4] shows "Expand to small House  60 Wood".
                                                            // A difference of zero or less leaves an empty
                                                            // string.
                                                            case 1000:
                                                                {
                                                                TCTyp tcMin = (TCTyp)TCT[4];
                                                                TCTyp tcMax = (TCTyp)TCT[12];
                                                                String temp = "";
                                                                if (tcMax.CostWood - tcMin.CostWood > 0) temp = "Expand to small House  " + (tcMax.CostWood - tcMin.CostWood) + " Wood";
                                                                DisplayText2 = temp;
                                                                DisplayCtr2 = 10;
                                                                break;
                                                                }
                                                            case 1001:
                                                                {
                                                                TCTyp tcMin = (TCTyp)TCT[12];
                                                                TCTyp tcMax = (TCTyp)TCT[13];
                                                                String temp = "";
                                                                if (tcMax.CostWood - tcMin.CostWood > 0) temp = "Expand to medium House  " + (tcMax.CostWood - tcMin.CostWood) + " Wood";
                                                                DisplayText2 = temp;
                                                                DisplayCtr2 = 10;
                                                                break;
                                                                }
                                                            case 1002:
                                                                {
                                                                // This step goes from TCT[13] to TCT[10]. The
                                                                // upgrade chain does not follow ascending indexes.
                                                                TCTyp tcMin = (TCTyp)TCT[13];
                                                                TCTyp tcMax = (TCTyp)TCT[10];
                                                                String temp = "";
                                                                if (tcMax.CostWood - tcMin.CostWood > 0) temp = "Expand to big House  " + (tcMax.CostWood - tcMin.CostWood) + " Wood";
                                                                DisplayText2 = temp;
                                                                DisplayCtr2 = 10;
                                                                break;
                                                                }
                                                            // Codes with fixed prices use literal text instead
                                                            // of looking up TCT.
                                                            case 1003: DisplayText2 = "Destruction"; DisplayCtr2 = 10; break;

                                                            case 1004: DisplayText2 = "Small heal potion  10 Wood  1 gold"; DisplayCtr2 = 10; break;
                                                            case 1005: DisplayText2 = "Small mana potion  10 Wood  1 gold"; DisplayCtr2 = 10; break;
                                                            case 1006: DisplayText2 = "Medium heal potion  20 Wood  2 gold"; DisplayCtr2 = 10; break;
                                                            case 1007: DisplayText2 = "medium mana potion  20 Wood  2 gold"; DisplayCtr2 = 10; break;
                                                            case 1008: DisplayText2 = "goodl heal potion  30 Wood  3 gold"; DisplayCtr2 = 10; break;
                                                            case 1009: DisplayText2 = "good mana potion  30 Wood  3 gold"; DisplayCtr2 = 10; break;

                                                            case 1010: DisplayText2 = "Magic Sword  50 Wood  2 power"; DisplayCtr2 = 10; break;
                                                            case 1011: DisplayText2 = "Magic Armor  50 Wood  2 power"; DisplayCtr2 = 10; break;
                                                            case 1012: DisplayText2 = "Magic Bow  50 Wood  2 power"; DisplayCtr2 = 10; break;

                                                            case 1013: DisplayText2 = "candles  20 Wood  2 power"; DisplayCtr2 = 10; break;
                                                            case 1014: DisplayText2 = "Poison 20 Wood  2 power"; DisplayCtr2 = 10; break;

                                                            // The gate house expansion compares the stone costs
                                                            // of TCT[36] and TCT[42] instead of wood.
                                                            case 1015:
                                                                {
                                                                TCTyp tcMin = (TCTyp)TCT[36];
                                                                TCTyp tcMax = (TCTyp)TCT[42];
                                                                String temp = "";
                                                                if (tcMax.CostStone - tcMin.CostStone > 0) temp = "Expand to Gate House  " + (tcMax.CostStone - tcMin.CostStone) + " Stoone";
                                                                DisplayText2 = temp;
                                                                DisplayCtr2 = 10;
                                                                break;
                                                                }
                                                            case 1016: DisplayText2 = "open gate"; DisplayCtr2 = 10; break;
                                                            case 1017: DisplayText2 = "close gate"; DisplayCtr2 = 10; break;


                                                            // Market texts embed the current rate field for each
                                                            // resource. Buy and sell of the same resource show
                                                            // the same rate.
                                                            case 1018: DisplayText2 = "sell 100 food  for " + FoodRate + " gold"; DisplayCtr2 = 10; break;
                                                            case 1019: DisplayText2 = "buy 100 food  for " + FoodRate + " gold"; DisplayCtr2 = 10; break;
                                                            case 1020: DisplayText2 = "sell 100 wood  for " + WoodRate + " gold"; DisplayCtr2 = 10; break;
                                                            case 1021: DisplayText2 = "buy 100 wood  for " + WoodRate + " gold"; DisplayCtr2 = 10; break;
                                                            case 1022: DisplayText2 = "sell 100 stone  for " + StoneRate + " gold"; DisplayCtr2 = 10; break;
                                                            case 1023: DisplayText2 = "buy 100 stone  for " + StoneRate + " gold"; DisplayCtr2 = 10; break;
                                                            case 1024: DisplayText2 = "sell 100 iron  for " + IronRate + " gold"; DisplayCtr2 = 10; break;
                                                            case 1025: DisplayText2 = "buy 100 iron  for " + IronRate + " gold"; DisplayCtr2 = 10; break;


                                                            case 1026: DisplayText2 = "7 Miles Boots  20 iron  2 power"; DisplayCtr2 = 10; break;

                                                            // Only the wood difference decides whether the dome
                                                            // text appears. The stone difference is printed as
                                                            // computed, even when it is zero or negative.
                                                            case 1027:
                                                                {
                                                                String temp = "";
                                                                TCTyp tcMin = (TCTyp)TCT[2];
                                                                TCTyp tcMax = (TCTyp)TCT[71];
                                                                if (tcMax.CostWood - tcMin.CostWood > 0) temp = "Expand to Dom  " + (tcMax.CostWood - tcMin.CostWood) + " Wood  " + (tcMax.CostStone - tcMin.CostStone) + " Stone";
                                                                DisplayText2 = temp;
                                                                DisplayCtr2 = 10;
                                                                break;
                                                                }
                                                            case 1028: DisplayText2 = "Grenade  10 iron"; DisplayCtr2 = 10; break;
                                                            case 1029: DisplayText2 = "Holy Hand Grenade 10 iron 2 power"; DisplayCtr2 = 10; break;
                                                            }
                                                        }
                                                }
                                                    // With a unit selected, a second set of codes
                                                    // applies. Codes from 0 up to TCT.Count show
                                                    // building tooltips, and the negative and large
                                                    // codes below show abilities, groups, units and
                                                    // items.
                                                    if (PeonSelected >= 0)
                                                        {
                                                        if (bt.Typ >= 0 && bt.Typ < TCT.Count)  // Upgrade
                                                            {
                                                            TCTyp thisTC = (TCTyp)TCT[bt.Typ];
                                                            string temp = thisTC.Name;
                                                            if (thisTC.CostWood > 0) temp = temp + " " + thisTC.CostWood + " Wood";
                                                            if (thisTC.CostStone > 0) temp = temp + " " + thisTC.CostStone + " Stone";
                                                            if (thisTC.CostIron > 0) temp = temp + " " + thisTC.CostIron + " Iron";
                                                            if (thisTC.CostGold > 0) temp = temp + " " + thisTC.CostGold + " Gold";
                                                            if (thisTC.CostMagic > 0) temp = temp + " " + thisTC.CostMagic + " Mana";
                                                            PlayerTyp thisP = (PlayerTyp)Player[plnr];
                                                            // The building's ToolTip text is added only when its
                                                            // StartingRank equals the local player's current
                                                            // Rank.
                                                            if(thisTC.StartingRank==thisP.Rank) temp = temp + "  " + thisTC.ToolTip;
                                                            DisplayText2 = temp;
                                                            DisplayCtr2 = 10;
                                                            }
                                                        if (bt.Typ >= -998 && bt.Typ <= -995)
                                                            {
                                                            // Stance codes -995 to -998 map to StanceText[0] to
                                                            // StanceText[3]. For example, -997 gives -(-997 +
                                                            // 995) = 2.
                                                            int stance = -(bt.Typ + 995);
                                                            DisplayText2 = StanceText[stance];
                                                            DisplayCtr2 = 10;
                                                            }
                                                        if (bt.Typ == -999)
                                                            {
                                                            DisplayText2 = "Bear Trap 10 Mana";
                                                            DisplayCtr2 = 10;
                                                            }

                                                        if (bt.Typ == -994)
                                                            {
                                                            DisplayText2 = "Stealth Toggle";
                                                            DisplayCtr2 = 10;
                                                            }
                                                        if (bt.Typ == -993)
                                                            {
                                                            DisplayText2 = "Call Elemental 50 Mana";
                                                            DisplayCtr2 = 10;
                                                            }
                                                        if (bt.Typ == -991)
                                                            {
                                                            DisplayText2 = "Call Apokalypse";
                                                            DisplayCtr2 = 10;
                                                            }
                                                        if (bt.Typ == -992)
                                                            {
                                                            DisplayText2 = "TileHagel 75 Mana";
                                                            DisplayCtr2 = 10;
                                                            }

      
                                                        // Codes 230467 and 230468 are tested before the ">
                                                        // 100000" group test, because they would otherwise
                                                        // match it. The idle-worker text for 230468 is set
                                                        // in the block further down.
                                                        if (bt.Typ == 230467)  // cancel buildaktion
                                                            {
                                                            DisplayText2 = "Cancels the Construction";
                                                            DisplayCtr2 = 10;
                                                            }
                                                        else if (bt.Typ == 230468) // next free worker
                                                            {
                                                            }
                                                        else if (bt.Typ == 100000) // Group 0
                                                            {
                                                            // iGroup is the active group. When one is set, the
                                                            // tooltip counts groups from 1, so iGroup 0 shows
                                                            // "Release Group 1".
                                                            if (iGroup >= 0)
                                                                DisplayText2 = "Release Group " + (iGroup + 1);
                                                            else
                                                                DisplayText2 = "New Group";
                                                            DisplayCtr2 = 10;
                                                            }
                                                        else if (bt.Typ > 100000) // Group 
                                                            {
                                                            // Group buttons carry 100000 plus the group number.
                                                            // For example, 100002 shows "Group 2".
                                                            DisplayText2 = "Group " + (bt.Typ - 100000);
                                                            DisplayCtr2 = 10;
                                                            }
                                                        else if (bt.Typ >= 20000) // Individual
                                                            {
                                                            // Unit buttons carry 20000 plus an index into the
                                                            // local player's P list. The label counts from 1, so
                                                            // 20004 names the unit at index 4 as number 5.
                                                            int iNr = bt.Typ - 20000;
                                                            PlayerTyp thisP = (PlayerTyp)Player[plnr];
                                                            Peon thisPeon = (Peon)thisP.P[iNr];
                                                            PeonTyp thisPT = (PeonTyp)PT[thisPeon.Typ];
                                                            DisplayText2 = thisPT.Name + " " + (iNr + 1);
                                                            DisplayCtr2 = 10;
                                                            }
                                                        else if (bt.Typ >= 10000) // Individual - Item
                                                            {
                                                            // Item buttons carry 10000 plus a slot in the
                                                            // selected unit's L list. That slot holds an index
                                                            // into Loot, whose Typ then indexes LT for the name.
                                                            int iNr = bt.Typ - 10000;
                                                            PlayerTyp thisP = (PlayerTyp)Player[plnr];
                                                            Peon thisPeon = (Peon)thisP.P[PeonSelected];
                                                            LootItem thisLI = (LootItem)Loot[(int)thisPeon.L[iNr]];
                                                            LootTyp thisLT = (LootTyp)LT[thisLI.Typ];
                                                            DisplayText2 = thisLT.Name;
                                                            DisplayCtr2 = 10;
                                                            }
                                                        }
                                            
                                                // These codes are checked for every hovered button,
                                                // whatever is selected.
                                                if (bt.Typ == 230467)  // cancel buildaktion
                                                    {
                                                    }
                                                else if (bt.Typ == 230468) // next free worker
                                                    {
                                                    // Idle workers are units of type 0 that StandStill
                                                    // reports as still and that have no waypoints in WP.
                                                    // A tooltip appears only when at least one is found,
                                                    // with the singular form for exactly one.
                                                    int iFree =0;
                                                    PlayerTyp thisP =(PlayerTyp)Player[plnr];
                                                    for (int j = 0; j < thisP.P.Count; j++)
                                                        {
                                                        Peon thisPeon = (Peon)thisP.P[j];
                                                        PeonTyp thisPT = (PeonTyp)PT[thisPeon.Typ];
                                                        if (thisPeon.Typ == 0 && StandStill(plnr, j) && thisPeon.WP.Count == 0) iFree++;
                                                        }
                                                    if (iFree > 0)
                                                        {
                                                        if(iFree>1)
                                                            DisplayText2 = iFree + " idle workers";
                                                        else
                                                            DisplayText2 = iFree + " idle worker";
                                                        DisplayCtr2 = 10;
                                                        }
                                                    }
                                            else if (bt.Typ==230469) // attack
                                                {
                                                // Code 230469 is the under-attack button and gets a
                                                // fixed message.
                                                DisplayText2 = "you are under attack";
                                                DisplayCtr2 = 10;
                                                }
                                            else if (bt.Typ > 100000) // Group 
                                                {
                                                // The group tooltip is repeated here so it also
                                                // shows when no unit is selected.
                                                DisplayText2 = "Group " + (bt.Typ - 100000);
                                                DisplayCtr2 = 10;
                                                }
                                            }
                                        }
                                    }
                                }
                                // The tooltip countdown runs once per full-screen tick, whether or
                                // not a button is hovered, and stops at zero.
                                if (DisplayCtr2 > 0) DisplayCtr2--;
                            }
                            catch (System.Exception eX)
                                {
                                Report("FullScreenInput:" + eX.Message);
                                }


                            }
                        // Over a button, the cursor reflects the mouse button and the held
                        // modifier key. Ctrl and Shift while pressed share cursor 33.
                        if (bAction) // cursor in Button
                            {
                            if (bLMouseDown)
                                {
                                // Ctrl is tested before Shift, so holding both gives the Ctrl
                                // variant.
                                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                    if (CursorNr != 33)
                                        {
                                        Cursor = CursorSCDown;
                                        CursorNr = 33;
                                        }
                                    }
                                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                    if (CursorNr != 33)
                                        {
                                        Cursor = CursorSCDown;
                                        CursorNr = 33;
                                        }
                                    }
                                else
                                    {
                                    if (CursorNr != 20)
                                        {
                                        Cursor = CursorHandDown;
                                        CursorNr = 20;
                                        }
                                    }

                                }
                            else
                                {
                                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                    if (CursorNr != 32)
                                        {
                                        Cursor = CursorControl;
                                        CursorNr = 32;
                                        }
                                    }
                                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                    if (CursorNr != 31)
                                        {
                                        Cursor = CursorShift;
                                        CursorNr = 31;
                                        }
                                    }
                                else
                                    {
                                    if (CursorNr != 8)
                                        {
                                        Cursor = CursorHand;
                                        CursorNr = 8;
                                        }
                                    }
                                }
                            }
                        else // cursor not inside Botton
                            {
                            // The tile cursor is recomputed only when no scroll flag is set, so an
                            // active scroll keeps its arrow.
                            if (!bScrollLeft && !bScrollRight && !bScrollUp && !bScrollDown) //nicht zuviele Fehler rutschen durch
                                {
                                // pl2x and pl2y give the board position under test. The flags
                                // below describe what the current selection can act on and are
                                // passed to every DoCursor call.
                                int hx = pl2x;
                                int hy = pl2y;
                                bool bSearchWorker = false;
                                bool bSearch = true;
                                bool bSearchMarine = true;
                                bool bCanHeal = false;
                                bool bCanPriest = false;
                                PlayerTyp thisP = (PlayerTyp)Player[plnr];
                                // When the selected unit is alive, the flags are combined over
                                // each entry marked true in AT. A worker, a healer with Magic
                                // above 0, or a priest with at least 10 Magic among the live ones
                                // enables that option. Any unit with Damage above zero turns
                                // bSearch off, and a single non-marine turns bSearchMarine off.
                                if (PeonSelected > -1)
                                    {
                                    Peon thisPeon = (Peon)thisP.P[PeonSelected];
                                    // If the selected unit is dead, the defaults stay in place:
                                    // worker, heal and priest are off, and search and marine are
                                    // on.
                                    if (thisPeon.Live > 0)
                                        {
                                        int selected = 0;
                                        for (int i = 0; i < AT.Count; i++)
                                            {
                                            if ((bool)AT[i])
                                                {
                                                selected++;
                                                // AT is indexed in step with the player's P list, so
                                                // entry i refers to unit i.
                                                Peon h = (Peon)thisP.P[i];
                                                if (h.Live > 0)
                                                    {
                                                    PeonTyp thisPT = (PeonTyp)PT[h.Typ];
                                                    if (thisPT.bWorker) bSearchWorker = true;
                                                    if (thisPT.Damage > 0) bSearch = false;
                                                    if (!thisPT.bMarine) bSearchMarine = false;
                                                    if (thisPT.bHealer && h.Magic > 0) bCanHeal = true;
                                                    if (thisPT.bPriest && h.Magic>=10) bCanPriest = true;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                else
                                    {
                                    // Without a selected unit, marine search starts off. Building
                                    // type 0 enables worker search, and type 54 enables both
                                    // worker and marine search.
                                    bSearchMarine = false;
                                    if (TCSelected > -1)
                                        {
                                        TC thisTC = (TC)thisP.T[TCSelected];
                                        if (thisTC.Typ == 0) bSearchWorker = true;
                                        if (thisTC.Typ == 54) { bSearchWorker = true; bSearchMarine = true; }
                                        }
                                    }

                                // DoCursor is tried on the tile itself first, then on each of the
                                // eight neighbours given by dirx and diry, until one returns true.
                                bool bSearched = DoCursor(hx, hy, bSearchWorker, bSearch, bSearchMarine, bCanHeal,bCanPriest);
                                for (int i = 0; i < 8; i++)
                                    {
                                    if (!bSearched)
                                        {
                                        bSearched = DoCursor(hx + dirx[i], hy + diry[i], bSearchWorker, bSearch, bSearchMarine, bCanHeal, bCanPriest);
                                        }
                                    }
                                // If no call matched, a fallback cursor is chosen only for a tile
                                // that Inside accepts and whose Visible is zero or more. Otherwise
                                // the cursor is left as it was.
                                if (!bSearched && Inside(hx, hy) && gameBoard[hx, hy].Visible >= 0)
                                    {
                                    // A Middle value of 0 allows the move and build cursors. Any
                                    // other value gives the not-allowed cursor 7.
                                    if (gameBoard[hx, hy].Middle == 0)
                                        {
                                        if (PeonSelected > -1)
                                            {

                                            if (bBuildCursor)
                                                {
                                                // In build mode the cursor follows iBaustelle. Codes
                                                // 20, 21, 46, 48 and 49 use the shovel, -999 the
                                                // bear trap, -992 the TileHagel cursor, and any
                                                // other code the build cursor.
                                                if (iBaustelle == 20 || iBaustelle == 21 || iBaustelle == 46 || iBaustelle == 48 || iBaustelle == 49)
                                                    {
                                                    if (CursorNr != 21)
                                                        {
                                                        Cursor = CursorSchaufel;
                                                        CursorNr = 21;
                                                        }
                                                    }
                                                else if (iBaustelle == -999)
                                                    {
                                                    if (CursorNr != 28)
                                                        {
                                                        Cursor = CursorBearTrap;
                                                        CursorNr = 28;
                                                        }
                                                    }
                                                else if (iBaustelle == -992)
                                                    {
                                                    if (CursorNr != 29)
                                                        {
                                                        Cursor = CursorTileHagel;
                                                        CursorNr = 29;
                                                        }
                                                    }
                                                else
                                                    {
                                                    if (CursorNr != 17)
                                                        {
                                                        Cursor = CursorBuild;
                                                        CursorNr = 17;
                                                        }
                                                    }
                                                }
                                            else
                                                {
                                                // Outside build mode, holding Ctrl shows the
                                                // waypoint arrow instead of the plain arrow.
                                                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                                    {
                                                    if (CursorNr != 19)
                                                        {
                                                        Cursor = CursorArrowWP;
                                                        CursorNr = 19;
                                                        }
                                                    }
                                                else
                                                    {
                                                    if (CursorNr != 0)
                                                        {
                                                        Cursor = CursorArrow;
                                                        CursorNr = 0;
                                                        }
                                                    }
                                                }
                                            }
                                        else
                                            {
                                            // With no unit selected, an empty tile shows the
                                            // no-selection cursor 10.
                                            if (CursorNr != 10)
                                                {
                                                Cursor = CursorNoSelect;
                                                CursorNr = 10;
                                                }
                                            }
                                        }
                                    else
                                        {
                                        if (CursorNr != 7)
                                            {
                                            Cursor = CursorNo;
                                            CursorNr = 7;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    // In windowed mode, a 50-pixel strip on the game surface's left edge, more than
                    // 120 pixels below the window's top, sets left scrolling. It uses cursor 30,
                    // not 300, so the left cursor is assigned again here. bScrollLeft is not
                    // cleared in this method.
                    if (!bFull && Cursor.Position.X >= D.Left && Cursor.Position.X < D.Left + 50 && Cursor.Position.Y > this.Top + 120)
                        {
                        // The strip sets the flag even in phases where the rest of the cursor code
                        // was skipped, as long as the window is not full screen.
                        bScrollLeft = true;
                        if (CursorNr != 30)
                            {
                            Cursor = CursorLeft;
                            CursorNr = 30;
                            }
                        }
                    #endregion
                    break;
                case 11:
                case 12:
                    #region level loop
                    // Phases 11 and 12 only keep the full-screen state checked.
                    CheckFullScreen();
                    break;
                    #endregion
                case 13:
                    #region mission accomplished
                    // Scene phases pass their own scene number to UpdateScene. Phases 17, 18 and
                    // 19 below skip CheckFullScreen.
                    UpdateScene(3);
                    CheckFullScreen();
                    break;
                #endregion
                case 14:
                    #region exit
                    // The game is shut down before the form is closed.
                    CloseGame();
                    Close();
                    break;
                #endregion
                case 15:
                    #region story
                    UpdateScene(1);
                    CheckFullScreen();
                    break;
                #endregion
                case 16:
                    #region hi score
                    UpdateScene(5);
                    CheckFullScreen();
                    break;
                #endregion
                case 17:
                    #region credits
                    UpdateScene(6);
                    break;
                #endregion
                case 18:
                    #region instr
                    UpdateScene(7);
                    break;
                #endregion
                case 19:
                    #region reg
                    UpdateScene(10);

                    break;
                #endregion
                case 20:
                    #region  Lobby main menu

                    // In the lobby main menu, each tick only reads user input.
                    ReadUserInput();

                    break;
                #endregion
                case 21:
                    #region LOBBY
                    // In the lobby, each tick shows the game panel, updates the status labels in
                    // windowed mode, refreshes the player list and, on the host, checks whether
                    // the game can start.
                    pan_Game.Show(); pan_Report.Hide();
                    if(!bFull)
                        {
                        if (bHost)
                            {
                            lbl_Typ.Text = "Waiting for more..";
                            // The host shows its IP so other players can see the address to join.
                            lbl2.Text = IP;
                            }
                        else
                            {
                            lbl_Typ.Text = "Waiting for Server";
                            }
                        }
                    
                        // The start button text is updated even in full screen. For example:
                        // "Start 3 Player Game".
                        cmd_GoNow.Text = "Start " + iPlayersOnline + " Player Game";
                    // The list is rebuilt only when its item count differs from iPlayersOnline.
                    // Each confirmed player among the first PlayerMax entries is added with image
                    // index 10.
                    if (!bFull && iPlayersOnline != lst_Game.Items.Count)
                        {
                        lst_Game.Items.Clear();
                        for (int i = 0; i < PlayerMax; i++)
                            {
                            PlayerTyp thisP = (PlayerTyp)Player[i];
                            if (thisP.bConfirmed)
                                lst_Game.Items.Add(thisP.Name, 10);
                            }
                        }

                    // Focus returns to the start button on every lobby tick.
                    cmd_GoNow.Focus();

                   
                    CheckFullScreen();
                    UpdateVisibleTiles();
                    if (bHost)
                        {
                        // Only the host decides when the game starts.
                        Check4Start();
                        }
                    break;

                #endregion
                case 22:
                    #region transition to campaign
                    // A 600-tick message is set for the campaign start, and Phase moves to 7 on
                    // the same tick.
                    DisplayText ="Find the holy grail * in the heart of the dungeon";
                    DisplayCtr=600;
                    UpdateVisibleTiles();
                    Phase = 7;
                    break;
                #endregion
                }

            }
        // Report: writes to a Listbox, threadsafe
        public void Report(string text)
            {
            // Reports are dropped entirely in full screen.
            if (bFull)return;
            // Every exception, including one raised through Invoke, is swallowed, so a failed
            // report never interrupts the caller.
            try
                {
                // Calls from other threads are re-run on the form's thread through a
                // SetTextCallback pointing back to this method. Invoke blocks the caller until
                // that call completes.
                if (lst_Report.InvokeRequired)
                    {
                    SetTextCallback d = new SetTextCallback(Report);
                    this.Invoke(d, new object[] { text });
                    }
                else
                    {
                    // Lines are kept only when chk_ListIt is checked. The newest line goes to
                    // index 0, at the top.
                    if(chk_ListIt.Checked)
                            lst_Report.Items.Insert(0, text);
                    }
                }
            catch
                {
                }
            }


     
        }
    }
