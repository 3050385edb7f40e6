/*
 * Handles the game form's panel input: a click on the lst_Game list view turns the chosen row's
 * integer Tag into a selection change or an order string passed to AddOrder, while buttons, the
 * radar panel and the trackbars move the view position vx/vy, switch panels, manage groups, pause,
 * and set speed. Selection state is shared across these handlers through PeonSelected, TCSelected,
 * iGroup, AT and bBuildCursor, and most handlers read the current player from Player[plnr]. The
 * idle helpers PrevIdle, NextIdle and AllIdle scan the player's P list for type-0 entries that
 * StandStill reports as true. Starting the game, through Check4Start or cmd_GoNow_Click, switches
 * activated, unconfirmed, non-bKI players to bKI while holding mut3. PlaceLevel2 and PlaceWall
 * append MonsterTyp entries to Monster and write 60000 plus each new index into that gameBoard
 * tile's Middle field.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Dispatches a click on lst_Game by the selected row's Tag. Tag 230467 clears the
        /// selection, Tags of 60000 and up select a stored group, and smaller values become orders
        /// for the single selected peon or the selected TC, or else a new selection. br is true for
        /// a right click and only changes the order prefix when repeating TC orders. Paths that
        /// return early skip the half-second sleep at the end.
        /// </summary>
        private void lstClicked(bool br)
        {
            // Only the first selected index is read. With no row selected, the build cursor is
            // turned off and nothing else changes.
            if (this.lst_Game.SelectedIndices.Count > 0)
            {
                int selectedIndex = this.lst_Game.SelectedIndices[0];
                if (selectedIndex >= 0)
                {
                    PlayerTyp player = (PlayerTyp)this.Player[this.plnr];
                    ListViewItem item = this.lst_Game.Items[selectedIndex];
                    // Rows with no Tag are ignored, and this return also skips the final sleep.
                    if (item.Tag == null)
                    {
                        return;
                    }
                    int num = (int)item.Tag;
                    int i;
                    // Tag 230467 cancels everything: the build cursor goes off, no peon stays
                    // selected, and every AT entry becomes false. TCSelected is left as it is.
                    if (num == 230467)
                    {
                        this.bBuildCursor = false;
                        this.PeonSelected = -1;
                        for (i = 0; i < this.AT.Count; i++)
                        {
                            this.AT[i] = false;
                        }
                        return;
                    }
                    else if (num >= 60000)
                    {
                        // Tags from 60000 up select Group[num - 60000], so Tag 60002 selects
                        // Group[2]. AT is cleared first, so only living members of this group end
                        // up set.
                        for (int j = 0; j < this.AT.Count; j++)
                        {
                            this.AT[j] = false;
                        }
                        // Group entries are boxed int indexes into player.P, which the casts below
                        // rely on.
                        ArrayList arrayList = (ArrayList)this.Group[num - 60000];
                        bool flag = false;
                        for (i = 0; i < arrayList.Count; i++)
                        {
                            int num2 = (int)arrayList[i];
                            Peon peon = (Peon)player.P[num2];
                            // The first living member becomes PeonSelected and the view centres on
                            // it. Members with Live at 0 or below are skipped. If no member is
                            // alive, PeonSelected keeps its old value and the view does not move.
                            if (!flag && peon.Live > 0)
                            {
                                flag = true;
                                this.PeonSelected = num2;
                                this.vx = peon.X;
                                this.vy = peon.Y;
                            }
                            if (peon.Live > 0)
                            {
                                this.AT[num2] = true;
                            }
                        }
                        // iGroup records the active group, which Groupie, trackBar_Distance_Scroll
                        // and cb_Formation_SelectedIndexChanged then act on.
                        this.iGroup = num - 60000;
                        this.ShowPeon();
                        return;
                    }
                    else
                    {
                        // Any other Tag leaves group mode. num3 counts the set AT entries, and
                        // flag2 stays true only if the PeonTyp of every such peon has bWorker.
                        this.iGroup = -1;
                        int num3 = 0;
                        bool flag2 = true;
                        for (int k = 0; k < this.AT.Count; k++)
                        {
                            if ((bool)this.AT[k])
                            {
                                Peon peon2 = (Peon)player.P[k];
                                if (!((PeonTyp)this.PT[peon2.Typ]).bWorker)
                                {
                                    flag2 = false;
                                }
                                num3++;
                            }
                        }
                        // Two or more selected peons that are all workers, with a peon in focus
                        // and a Tag below 10000, arm the build cursor and store the Tag in
                        // iBaustelle.
                        if (this.PeonSelected >= 0 && flag2 && num3 > 1 && num < 10000)
                        {
                            this.bBuildCursor = true;
                            this.iBaustelle = num;
                        }
                        else if (num3 == 1 && this.PeonSelected >= 0)
                        {
                            // With exactly one selected peon, the Tag picks an action for
                            // PeonSelected. The cases are tested in this order: the 20000+ offset,
                            // the 10000+ offset, the worker build cursor, the first four rows,
                            // stealth, then types 14, 10 and 12, and finally a default that needs
                            // Magic.
                            Peon peon3 = (Peon)player.P[this.PeonSelected];
                            PeonTyp peonTyp = (PeonTyp)this.PT[peon3.Typ];
                            if (num >= 20000)
                            {
                                // Tags from 20000 up send PD with the offset. For example, Tag
                                // 20003 with peon 5 selected sends "PD5,3". LastShowPeonTyp is
                                // reset to -1 after each order in this branch.
                                int num4 = num - 20000;
                                this.AddOrder("PD" + this.PeonSelected + "," + num4);
                                this.LastShowPeonTyp = -1;
                            }
                            else if (num >= 10000)
                            {
                                // Tags from 10000 to 19999 index peon3.L. The order carries both
                                // the offset and the int stored at that position. An offset at or
                                // beyond L.Count sends nothing.
                                int num5 = num - 10000;
                                if (num5 < peon3.L.Count)
                                {
                                    int num6 = (int)peon3.L[num5];
                                    this.AddOrder("PI" + this.PeonSelected + "," + num5 + "," + num6);
                                    this.LastShowPeonTyp = -1;
                                }
                            }
                            else if (peonTyp.bWorker && !peonTyp.bMarine)
                            {
                                // A worker type without bMarine arms the build cursor with the Tag
                                // stored as iBaustelle.
                                this.bBuildCursor = true;
                                this.iBaustelle = num;
                            }
                            else if (selectedIndex < 4)
                            {
                                // Here the row position is sent, not the Tag: any of the first
                                // four rows sends "PS<peon>,<row>".
                                this.LastShowPeonTyp = -1;
                                this.AddOrder("PS" + this.PeonSelected + "," + selectedIndex);
                            }
                            else if (peonTyp.bStealth)
                            {
                                this.LastShowPeonTyp = -1;
                                // A type with bStealth sends ST followed by the peon index.
                                this.AddOrder("ST" + this.PeonSelected);
                            }
                            else if (peon3.Typ == 14)
                            {
                                // Type 14 arms the build cursor only once its Magic has reached
                                // the Magic value of its PeonTyp.
                                if (peon3.Magic >= peonTyp.Magic)
                                {
                                    this.bBuildCursor = true;
                                    this.iBaustelle = num;
                                }
                            }
                            else if (peon3.Typ == 10)
                            {
                                if (!this.bApokalypse)
                                {
                                    // Type 10 sends the bare APO order, and only while bApokalypse
                                    // is false.
                                    this.AddOrder("APO");
                                    this.LastShowPeonTyp = -1;
                                }
                            }
                            else if (peon3.Typ == 12)
                            {
                                // Type 12 needs Magic of 75 or more before the build cursor is
                                // armed.
                                if (peon3.Magic >= 75)
                                {
                                    this.bBuildCursor = true;
                                    this.iBaustelle = num;
                                }
                            }
                            else if (peon3.Magic >= 50)
                            {
                                // Any other type sends PC once Magic is 50 or more. Below that,
                                // nothing happens.
                                this.AddOrder("PC" + this.PeonSelected);
                            }
                        }
                        else if (this.TCSelected >= 0)
                        {
                            // With a TC selected, a negative Tag is an upgrade: -num - 1 indexes
                            // UT, so Tag -1 reads UT[0] and Tag -3 reads UT[2].
                            if (num < 0)
                            {
                                int num7 = -num - 1;
                                UpgradeTyp upgradeTyp = (UpgradeTyp)this.UT[num7];
                                // Every upgrade cost must be covered by the player's stock, with
                                // CostMagic compared against Power. Only then is TC sent with the
                                // negative Tag unchanged, and the clicked row is removed from
                                // lst_Game.
                                if (upgradeTyp.CostFood <= player.Food && upgradeTyp.CostIron <= player.Iron && upgradeTyp.CostWood <= player.Wood && upgradeTyp.CostStone <= player.Stone && upgradeTyp.CostGold <= player.Gold && upgradeTyp.CostMagic <= player.Power)
                                {
                                    this.AddOrder("TC" + this.TCSelected + "," + num);
                                    this.lst_Game.Items.RemoveAt(selectedIndex);
                                    this.LastShowTCTyp = -1;
                                }
                            }
                            else if (num < this.PT.Count)
                            {
                                // A Tag below PT.Count repeats its order num8 times: 1 by default,
                                // 5 with Ctrl, 10 with Shift. If both keys are held, Shift wins
                                // because it is checked last. No cost is checked on this path.
                                int num8 = 1;
                                if ((ModifierKeys & Keys.Control) == Keys.Control)
                                {
                                    num8 = 5;
                                }
                                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                {
                                    num8 = 10;
                                }
                                for (int l = 0; l < num8; l++)
                                {
                                    // A right click sends TD in place of TC for each repeat.
                                    if (br)
                                    {
                                        this.AddOrder("TD" + this.TCSelected + "," + num);
                                    }
                                    else
                                    {
                                        this.AddOrder("TC" + this.TCSelected + "," + num);
                                    }
                                }
                                this.LastShowTCTyp = -1;
                            }
                            else
                            {
                                // Tags of PT.Count and up get a repeat count that Ctrl or Shift
                                // raises only for Tags 1018 to 1025. All other Tags make a single
                                // attempt.
                                int num9 = 1;
                                if (num >= 1018 && num <= 1025)
                                {
                                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                                    {
                                        num9 = 5;
                                    }
                                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                        num9 = 10;
                                    }
                                }
                                for (int m = 0; m < num9; m++)
                                {
                                    // Cost for this Tag: num10 wood, num11 stone, num12 gold,
                                    // num13 food, num14 power and num15 iron. These match the
                                    // comparisons in the stock check after the switch.
                                    int num10 = 0;
                                    int num11 = 0;
                                    int num12 = 0;
                                    int num13 = 0;
                                    int num14 = 0;
                                    int num15 = 0;
                                    switch (num)
                                    {
                                        default:
                                            // Tags without their own case cost 20 wood and 5 gold.
                                            num10 = 20;
                                            num12 = 5;
                                            break;
                                        case 1000:
                                            {
                                                // Cases that read two TCT entries charge the
                                                // difference between the CostWood and CostStone of
                                                // those entries. For example, if TCT[12] costs 150
                                                // wood and TCT[4] costs 100, Tag 1000 needs 50 wood.
                                                TCTyp tcttyp = (TCTyp)this.TCT[4];
                                                TCTyp tcttyp2 = (TCTyp)this.TCT[12];
                                                num10 = tcttyp2.CostWood - tcttyp.CostWood;
                                                num11 = tcttyp2.CostStone - tcttyp.CostStone;
                                                break;
                                            }
                                        case 1001:
                                            {
                                                TCTyp tcttyp3 = (TCTyp)this.TCT[12];
                                                TCTyp tcttyp4 = (TCTyp)this.TCT[13];
                                                num10 = tcttyp4.CostWood - tcttyp3.CostWood;
                                                num11 = tcttyp4.CostStone - tcttyp3.CostStone;
                                                break;
                                            }
                                        case 1002:
                                            {
                                                TCTyp tcttyp5 = (TCTyp)this.TCT[13];
                                                TCTyp tcttyp6 = (TCTyp)this.TCT[10];
                                                num10 = tcttyp6.CostWood - tcttyp5.CostWood;
                                                num11 = tcttyp6.CostStone - tcttyp5.CostStone;
                                                break;
                                            }
                                        case 1004:
                                        case 1005:
                                            num10 = 10;
                                            num12 = 1;
                                            break;
                                        case 1006:
                                        case 1007:
                                            num10 = 20;
                                            num12 = 2;
                                            break;
                                        case 1008:
                                        case 1009:
                                            num10 = 30;
                                            num12 = 3;
                                            break;
                                        case 1010:
                                        case 1011:
                                        case 1012:
                                            num10 = 50;
                                            num14 = 2;
                                            break;
                                        case 1015:
                                            {
                                                TCTyp tcttyp7 = (TCTyp)this.TCT[36];
                                                TCTyp tcttyp8 = (TCTyp)this.TCT[42];
                                                num10 = tcttyp8.CostWood - tcttyp7.CostWood;
                                                num11 = tcttyp8.CostStone - tcttyp7.CostStone;
                                                break;
                                            }
                                        case 1018:
                                            // Tags 1018 to 1025 alternate between a flat 100 of
                                            // one resource and a gold cost equal to the current
                                            // FoodRate, WoodRate, StoneRate or IronRate field.
                                            num13 = 100;
                                            break;
                                        case 1019:
                                            num12 = this.FoodRate;
                                            break;
                                        case 1020:
                                            num10 = 100;
                                            break;
                                        case 1021:
                                            num12 = this.WoodRate;
                                            break;
                                        case 1022:
                                            num11 = 100;
                                            break;
                                        case 1023:
                                            num12 = this.StoneRate;
                                            break;
                                        case 1024:
                                            num15 = 100;
                                            break;
                                        case 1025:
                                            num12 = this.IronRate;
                                            break;
                                        case 1026:
                                            num15 = 20;
                                            num14 = 2;
                                            break;
                                        case 1027:
                                            {
                                                TCTyp tcttyp9 = (TCTyp)this.TCT[2];
                                                TCTyp tcttyp10 = (TCTyp)this.TCT[71];
                                                num10 = tcttyp10.CostWood - tcttyp9.CostWood;
                                                num11 = tcttyp10.CostStone - tcttyp9.CostStone;
                                                break;
                                            }
                                        case 1028:
                                            num15 = 20;
                                            break;
                                        case 1029:
                                            num15 = 20;
                                            num14 = 2;
                                            break;
                                        // Tags 1003, 1016 and 1017 leave every cost at zero, so
                                        // the check passes whenever no stock is negative.
                                        case 1003:
                                        case 1016:
                                        case 1017:
                                            break;
                                    }
                                    // An order is queued only when every stock covers its matching
                                    // cost. Each repeat runs the same check against the same
                                    // player fields.
                                    if (player.Wood >= num10 && player.Stone >= num11 && player.Gold >= num12 && player.Power >= num14 && player.Food >= num13 && player.Iron >= num15)
                                    {
                                        this.AddOrder("TC" + this.TCSelected + "," + num);
                                        this.LastShowTCTyp = -1;
                                    }
                                }
                            }
                        }
                        else if (num < 0)
                        {
                            // With no single peon and no TC chosen, a negative Tag selects TC -num
                            // - 1, so Tag -1 gives TC 0. It also clears the peon selection and
                            // centres the view on that TC.
                            this.PeonSelected = -1;
                            for (i = 0; i < this.AT.Count; i++)
                            {
                                this.AT[i] = false;
                            }
                            this.TCSelected = -num - 1;
                            TC tC = (TC)player.T[this.TCSelected];
                            this.vx = tC.X;
                            this.vy = tC.Y;
                        }
                        else if (num < player.P.Count)
                        {
                            // A Tag below P.Count selects that peon alone: AT holds just its
                            // entry, TC selection is dropped, iBaustelle returns to -1, and the
                            // view moves to the peon.
                            this.PeonSelected = num;
                            for (i = 0; i < this.AT.Count; i++)
                            {
                                this.AT[i] = false;
                            }
                            this.AT[this.PeonSelected] = true;
                            this.TCSelected = -1;
                            Peon peon4 = (Peon)player.P[num];
                            this.vx = peon4.X;
                            this.vy = peon4.Y;
                            this.iBaustelle = -1;
                        }
                    }
                }
                else
                {
                    // A negative selected index also turns the build cursor off.
                    this.bBuildCursor = false;
                }
            }
            else
            {
                this.bBuildCursor = false;
            }
            // Blocks the calling thread for 500 ms after handling a click that did not return
            // early.
            Thread.Sleep(500);
        }

        /// <summary>
        /// Left empty. Row clicks are handled in lst_Game_MouseClick instead.
        /// </summary>
        private void lst_Game_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lst_Game_MouseClick(object sender, MouseEventArgs e)
        {
            // Both mouse buttons go through lstClicked, and br tells it whether the right one was
            // used.
            bool br = e.Button == MouseButtons.Right;
            this.lstClicked(br);
        }

        /// <summary>
        /// A double-click on a peon row selects and centres on that peon without changing AT or
        /// sending orders. It does nothing while a TC is selected.
        /// </summary>
        private void lst_Game_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.lst_Game.SelectedIndices.Count > 0)
            {
                int selectedIndex = this.lst_Game.SelectedIndices[0];
                if (selectedIndex >= 0)
                {
                    ListViewItem listViewItem = this.lst_Game.Items[selectedIndex];
                    if (listViewItem.Tag == null)
                    {
                        return;
                    }
                    int num = (int)listViewItem.Tag;
                    if (this.TCSelected >= 0)
                    {
                        return;
                    }
                    PlayerTyp playerTyp = (PlayerTyp)this.Player[this.plnr];
                    if (num < playerTyp.P.Count)
                    {
                        this.PeonSelected = num;
                        this.TCSelected = -1;
                        Peon peon = (Peon)playerTyp.P[num];
                        this.vx = peon.X;
                        this.vy = peon.Y;
                        return;
                    }
                }
                else
                {
                    this.bBuildCursor = false;
                    return;
                }
            }
            else
            {
                this.bBuildCursor = false;
            }
        }

        private void cmd_Home_Click(object sender, EventArgs e)
        {
            // Selects TC 0 and moves the view to the player's stored x and y before refreshing
            // with ShowPeon.
            this.TCSelected = 0;
            PlayerTyp playerTyp = (PlayerTyp)this.Player[this.plnr];
            this.vx = playerTyp.x;
            this.vy = playerTyp.y;
            this.ShowPeon();
        }

        /// <summary>
        /// Searches backward from PeonSelected for a type-0 peon that StandStill reports true, then
        /// wraps from the end of P. For example, with 10 peons and PeonSelected 3, it checks 2, 1,
        /// 0, then 9 down to 4. The current peon is never rechecked. With no peon selected the
        /// start is 0, so peon 0 is not examined. A match becomes the only set AT entry, clears TC
        /// selection, centres the view, and triggers ShowPeon.
        /// </summary>
        public void PrevIdle()
        {
            bool flag = false;
            PlayerTyp playerTyp = (PlayerTyp)this.Player[this.plnr];
            int num = this.PeonSelected;
            if (num < 0)
            {
                num = 0;
            }
            for (int i = num - 1; i >= 0; i--)
            {
                // Once flag is set, the remaining iterations do nothing, so the first match found
                // is kept.
                if (!flag)
                {
                    Peon peon = (Peon)playerTyp.P[i];
                    PeonTyp peonTyp = (PeonTyp)this.PT[peon.Typ];
                    if (peon.Typ == 0 && this.StandStill(this.plnr, i))
                    {
                        flag = true;
                        this.PeonSelected = i;
                        for (int j = 0; j < this.AT.Count; j++)
                        {
                            this.AT[j] = false;
                        }
                        this.AT[i] = true;
                        this.TCSelected = -1;
                        this.vx = peon.X;
                        this.vy = peon.Y;
                    }
                }
            }
            if (!flag)
            {
                // Wrap-around pass, running from the last index down to just above the starting
                // index.
                for (int k = playerTyp.P.Count - 1; k > num; k--)
                {
                    if (!flag)
                    {
                        Peon peon2 = (Peon)playerTyp.P[k];
                        PeonTyp peonTyp2 = (PeonTyp)this.PT[peon2.Typ];
                        if (peon2.Typ == 0 && this.StandStill(this.plnr, k))
                        {
                            flag = true;
                            this.PeonSelected = k;
                            for (int l = 0; l < this.AT.Count; l++)
                            {
                                this.AT[l] = false;
                            }
                            this.AT[k] = true;
                            this.TCSelected = -1;
                            this.vx = peon2.X;
                            this.vy = peon2.Y;
                        }
                    }
                }
            }
            if (flag)
            {
                this.ShowPeon();
            }
        }

        /// <summary>
        /// Mirrors PrevIdle going forward: it checks indexes after PeonSelected to the end of P,
        /// then wraps to 0 and stops just below the start. Unlike PrevIdle, it does not call
        /// ShowPeon after a match. With no selection the start is 0, so peon 0 itself is skipped.
        /// </summary>
        public void NextIdle()
        {
            bool flag = false;
            PlayerTyp playerTyp = (PlayerTyp)this.Player[this.plnr];
            int num = this.PeonSelected;
            if (num < 0)
            {
                num = 0;
            }
            for (int i = num + 1; i < playerTyp.P.Count; i++)
            {
                if (!flag)
                {
                    Peon peon = (Peon)playerTyp.P[i];
                    PeonTyp peonTyp = (PeonTyp)this.PT[peon.Typ];
                    if (peon.Typ == 0 && this.StandStill(this.plnr, i))
                    {
                        flag = true;
                        this.PeonSelected = i;
                        for (int j = 0; j < this.AT.Count; j++)
                        {
                            this.AT[j] = false;
                        }
                        this.AT[i] = true;
                        this.TCSelected = -1;
                        this.vx = peon.X;
                        this.vy = peon.Y;
                    }
                }
            }
            if (!flag)
            {
                // Wrap-around pass from index 0 up to, but not including, the starting index.
                for (int k = 0; k < num; k++)
                {
                    if (!flag)
                    {
                        Peon peon2 = (Peon)playerTyp.P[k];
                        PeonTyp peonTyp2 = (PeonTyp)this.PT[peon2.Typ];
                        if (peon2.Typ == 0 && this.StandStill(this.plnr, k))
                        {
                            flag = true;
                            this.PeonSelected = k;
                            for (int l = 0; l < this.AT.Count; l++)
                            {
                                this.AT[l] = false;
                            }
                            this.AT[k] = true;
                            this.TCSelected = -1;
                            this.vx = peon2.X;
                            this.vy = peon2.Y;
                        }
                    }
                }
            }
        }

        private void cmd_Idle_Click(object sender, EventArgs e)
        {
            // The Idle button steps forward to the next type-0 peon that StandStill reports true.
            this.NextIdle();
        }

        private void cmd_Alarm_Click(object sender, EventArgs e)
        {
            // Moves the view to AlarmX and AlarmY. The selection is unchanged.
            this.vx = this.AlarmX;
            this.vy = this.AlarmY;
        }

        private void pic_Typ_Click(object sender, EventArgs e)
        {
            // Recentres on the current selection once Round is above 0. If both a peon and a TC
            // are selected, the TC position wins because it is applied last.
            if (this.Round > 0)
            {
                PlayerTyp playerTyp = (PlayerTyp)this.Player[this.plnr];
                if (this.PeonSelected > -1)
                {
                    Peon peon = (Peon)playerTyp.P[this.PeonSelected];
                    this.vx = peon.X;
                    this.vy = peon.Y;
                }
                if (this.TCSelected > -1)
                {
                    TC tC = (TC)playerTyp.T[this.TCSelected];
                    this.vx = tC.X;
                    this.vy = tC.Y;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Switches from the report panel back to the game panel.
            this.pan_Game.Show();
            this.pan_Report.Hide();
        }

        /// <summary>
        /// Sets AT for every type-0 peon in P that StandStill reports true, after first clearing AT
        /// for indexes below P.Count only. PeonSelected ends on the highest matching index.
        /// ShowPeon runs only if at least one peon matched.
        /// </summary>
        private void AllIdle()
        {
            PlayerTyp playerTyp = (PlayerTyp)this.Player[this.plnr];
            for (int i = 0; i < playerTyp.P.Count; i++)
            {
                this.AT[i] = false;
            }
            bool flag = false;
            for (int j = 0; j < playerTyp.P.Count; j++)
            {
                Peon peon = (Peon)playerTyp.P[j];
                PeonTyp peonTyp = (PeonTyp)this.PT[peon.Typ];
                if (peon.Typ == 0 && this.StandStill(this.plnr, j))
                {
                    flag = true;
                    this.PeonSelected = j;
                    this.AT[j] = true;
                    this.TCSelected = -1;
                    // Each match writes playerTyp back into Player[plnr].
                    this.Player[this.plnr] = playerTyp;
                }
            }
            if (flag)
            {
                this.ShowPeon();
            }
        }

        private void cmd_AllIdle_Click(object sender, EventArgs e)
        {
            // Selects every type-0 peon that StandStill reports true.
            this.AllIdle();
        }

        private void ClientGUI1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void pan_Radar_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Scales a click on the radar panel to board cells across MAX_Lab + 2 * Ocean. For
        /// example, with MAX_Lab 200, Ocean 10 and a panel 110 pixels wide, x = 55 gives 55 * 220 /
        /// 110 = 110. Integer division truncates toward zero.
        /// </summary>
        private void pan_Radar_MouseClick(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            // Logs the raw pixel position through Report.
            this.Report("Radar " + e.X + ":" + e.Y);
            int num = x * (this.MAX_Lab + 2 * this.Ocean) / this.pan_Radar.Width;
            int num2 = y * (this.MAX_Lab + 2 * this.Ocean) / this.pan_Radar.Height;
            // If vx already lies beyond the first MAX_Lab + 2 * Ocean columns, the new x is
            // shifted by that span so vx stays past it. y is never shifted.
            if (this.vx < this.MAX_Lab + 2 * this.Ocean)
            {
                this.vx = num;
                this.vy = num2;
            }
            else
            {
                this.vx = num + (this.MAX_Lab + 2 * this.Ocean);
                this.vy = num2;
            }
        }

        private void pan_Report_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lst_Report_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Polls the mouse directly. If the left button is down inside a box around the screen
        /// centre, the game starts the same way as cmd_GoNow_Click and a map-size message is shown.
        /// For example, on a 1024x768 screen the cursor must have x strictly between 448 and 640
        /// and y strictly between 320 and 512.
        /// </summary>
        private void Check4Start()
        {
            ClientGUI1.ReadImmediateMouseData();
            this.ComputeMousePos();
            if (MouseButtons == MouseButtons.Left)
            {
                int videoWidth = ClientGUI1.GetVideoWidth();
                int videoHeight = ClientGUI1.GetVideoHeight();
                if (checked(System.Windows.Forms.Cursor.Position.X > videoWidth / 2 - 64) && checked(System.Windows.Forms.Cursor.Position.X < videoWidth / 2 + 128) && checked(System.Windows.Forms.Cursor.Position.Y > videoHeight / 2 - 64) && checked(System.Windows.Forms.Cursor.Position.Y < videoHeight / 2 + 128))
                {
                    // With MapSize 2 the message reads "Creating 256x256 Tiles Map". DisplayCtr is
                    // set to 100 along with it.
                    this.DisplayText = "Creating " + checked(this.MapSize * 128) + "x" + checked(this.MapSize * 128) + " Tiles Map";
                    this.DisplayCtr = 100;
                    // The Player loop runs while mut3 is held, and the mutex is released before
                    // any controls change.
                    this.mut3.WaitOne();
                    int num = checked(this.Player.Count - 1);
                    int index = 0;
                    while (index <= num)
                    {
                        PlayerTyp playerTyp = (PlayerTyp)this.Player[index];
                        // Only activated players that are neither bKI nor bConfirmed switch to
                        // bKI, and the changed entry is stored back into Player.
                        if (playerTyp.bActivated && !playerTyp.bKI && !playerTyp.bConfirmed)
                        {
                            playerTyp.bKI = true;
                            this.Player[index] = playerTyp;
                        }
                        index = checked(index + 1);
                    }
                    this.mut3.ReleaseMutex();
                    this.cmd_GoNow.Hide();
                    // trackBar_Speed appears only when bFull is false.
                    if (!this.bFull)
                    {
                        this.trackBar_Speed.Show();
                    }
                }
            }
        }

        private void cmd_GoNow_Click(object sender, EventArgs e)
        {
            // Runs the same player loop as Check4Start from the button, without the cursor box
            // test or the map message.
            this.mut3.WaitOne();
            int num = checked(this.Player.Count - 1);
            int index = 0;
            while (index <= num)
            {
                PlayerTyp playerTyp = (PlayerTyp)this.Player[index];
                if (playerTyp.bActivated && !playerTyp.bKI && !playerTyp.bConfirmed)
                {
                    playerTyp.bKI = true;
                    this.Player[index] = playerTyp;
                }
                index = checked(index + 1);
            }
            this.mut3.ReleaseMutex();
            this.cmd_GoNow.Hide();
            if (!this.bFull)
            {
                this.trackBar_Speed.Show();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Shows the report panel with its buttons and list, and clears both peon and TC
            // selection.
            this.pan_Game.Hide();
            this.pan_Report.Show();
            this.TCSelected = -1;
            this.PeonSelected = -1;
            this.button1.Show();
            this.cmd_Pause.Show();
            this.lst_Report.Show();
        }

        private void cmd_Group_Click(object sender, EventArgs e)
        {
            // Toggles group creation or removal for the current selection.
            this.Groupie();
        }

        /// <summary>
        /// Toggles grouping. With no active group, it stores the indexes of every set AT entry as a
        /// new ArrayList in Group, adds Formation 0 and Distance 2 at the same index, and hides
        /// cmd_Group. With a group active, it removes that index from all three lists together,
        /// clears AT and PeonSelected, and calls ShowPeon. Group, Formation and Distance are always
        /// changed together, so one index addresses all three.
        /// </summary>
        public void Groupie()
        {
            checked
            {
                if (this.iGroup < 0)
                {
                    ArrayList arrayList = new ArrayList();
                    int num = this.AT.Count - 1;
                    int i = 0;
                    while (i <= num)
                    {
                        if ((bool)this.AT[i])
                        {
                            arrayList.Add(i);
                        }
                        i++;
                    }
                    // ArrayList.Add returns the new index, which becomes iGroup. If no AT entry is
                    // set, an empty group is still created.
                    this.iGroup = this.Group.Add(arrayList);
                    this.Formation.Add(0);
                    this.Distance.Add(2);
                    this.cmd_Group.Hide();
                    return;
                }
                // Removing an entry shifts every later group down one index in all three lists.
                this.Group.RemoveAt(this.iGroup);
                this.Formation.RemoveAt(this.iGroup);
                this.Distance.RemoveAt(this.iGroup);
                this.iGroup = -1;
                int num2 = this.AT.Count - 1;
                int num3 = 0;
                while (num3 <= num2)
                {
                    this.AT[num3] = false;
                    num3++;
                }
                this.PeonSelected = -1;
                this.ShowPeon();
            }
        }

        private void trackBar_Distance_Scroll(object sender, EventArgs e)
        {
            // Stores the trackbar value as the Distance of the active group. It is ignored when no
            // group is active.
            if (this.iGroup >= 0)
            {
                this.Distance[this.iGroup] = this.trackBar_Distance.Value;
            }
        }

        private void cb_Formation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the combo box index as the Formation of the active group. It is ignored when
            // no group is active.
            if (this.iGroup >= 0)
            {
                this.Formation[this.iGroup] = this.cb_Formation.SelectedIndex;
            }
        }

        private void cmd_Pause_Click(object sender, EventArgs e)
        {
            // Flips bPause and labels the button with the action a click will take next.
            this.bPause = !this.bPause;
            if (this.bPause)
            {
                this.cmd_Pause.Text = "Continue";
            }
            else
            {
                this.cmd_Pause.Text = "Pause";
            }
        }

        private void trackBar_Speed_Scroll(object sender, EventArgs e)
        {
            // GameSpeed takes the trackbar value directly, and the change is logged through
            // Report.
            this.GameSpeed = this.trackBar_Speed.Value;
            this.Report("GameSpeed:" + this.GameSpeed);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.DoStats();
        }

        /// <summary>
        /// Writes a text dump through Report: the round, each Monster entry with its MT name and
        /// position, the counts of RES and Loot, then, for each of the first PlayerMax players,
        /// every P and T entry with its name and position. Player must therefore hold at least
        /// PlayerMax entries.
        /// </summary>
        private void DoStats()
        {
            this.Report("Stats at Round:" + this.Round);
            this.Report(this.Monster.Count + " Animals");
            checked
            {
                int num = this.Monster.Count - 1;
                for (int i = 0; i <= num; i++)
                {
                    MonsterTyp monsterTyp = (MonsterTyp)this.Monster[i];
                    TMonsterTyp tMonsterTyp = (TMonsterTyp)this.MT[monsterTyp.Typ];
                    this.Report(tMonsterTyp.Name + " " + i + ":" + monsterTyp.x + "/" + monsterTyp.y);
                }
                this.Report(this.RES.Count + " Ressources");
                this.Report(this.Loot.Count + " Loot");
                int num2 = this.PlayerMax - 1;
                for (int j = 0; j <= num2; j++)
                {
                    PlayerTyp playerTyp = (PlayerTyp)this.Player[j];
                    this.Report(playerTyp.Name);
                    int num3 = playerTyp.P.Count - 1;
                    for (int k = 0; k <= num3; k++)
                    {
                        Peon peon = (Peon)playerTyp.P[k];
                        this.Report(peon.Name + " " + peon.X + "/" + peon.Y);
                    }
                    int num4 = playerTyp.T.Count - 1;
                    for (int l = 0; l <= num4; l++)
                    {
                        TC tC = (TC)playerTyp.T[l];
                        this.Report(tC.Name + " " + tC.X + "/" + tC.Y);
                    }
                }
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Fills the size boxes with the primary screen's working area, which excludes
            // taskbars, followed by a trailing space, then hides the button.
            this.txt_Width.Text = Screen.PrimaryScreen.WorkingArea.Width + " ";
            this.txt_Height.Text = Screen.PrimaryScreen.WorkingArea.Height + " ";
            this.button4.Hide();
        }

        private void ClientGUI1_MouseDown(object sender, MouseEventArgs e)
        {
            // bMouseDown is true between the form's MouseDown and MouseUp events.
            this.bMouseDown = true;
        }

        private void ClientGUI1_MouseUp(object sender, MouseEventArgs e)
        {
            this.bMouseDown = false;
        }

        private void cmd_Settings_Click(object sender, EventArgs e)
        {
            // Shows tab_Options on D and hides the settings button and the report list.
            this.D.tab_Options.Show();
            this.cmd_Settings.Hide();
            this.lst_Report.Hide();
        }

        /// <summary>
        /// Places up to max monsters of MT type typ on random Grass tiles, taking x from
        /// RandNext(zx1, zx2) and y from RandNext(y1, y2). A spot is rejected if its 2x2 block
        /// already holds any monster. Each monster gets at most 998 tries. If all of them fail,
        /// that monster is skipped, so fewer than max may be placed.
        /// </summary>
        private void PlaceLevel2(int typ, int max, int zx1, int zx2, int y1, int y2)
        {
            checked
            {
                int num = max - 1;
                for (int i = 0; i <= num; i++)
                {
                    MonsterTyp newObj = new MonsterTyp();
                    bool flag = false;
                    int num2 = 0;
                    while (!flag)
                    {
                        num2++;
                        if (num2 >= 999)
                        {
                            break;
                        }
                        newObj.x = this.RandNext(zx1, zx2);
                        newObj.y = this.RandNext(y1, y2);

                        // Only a tile whose Middle value, read as TileIndex, equals Grass is
                        // accepted.
                        if ((ClientGUI1.TileIndex)this.gameBoard[newObj.x, newObj.y].Middle == ClientGUI1.TileIndex.Grass)
                        {
                            flag = true;
                        }
                        if (flag)
                        {
                            int num3 = this.Monster.Count - 1;
                            for (int j = 0; j <= num3; j++)
                            {
                                MonsterTyp monsterTyp = (MonsterTyp)this.Monster[j];
                                // Integer halves compare 2x2 cells: x values 6 and 7 both give 3.
                                // So a monster at (6, 10) blocks a new one at (7, 11), since 10 /
                                // 2 and 11 / 2 are both 5.
                                if (newObj.x / 2 == monsterTyp.x / 2 && newObj.y / 2 == monsterTyp.y / 2)
                                {
                                    flag = false;
                                }
                            }
                        }
                    }
                    if (flag)
                    {
                        TMonsterTyp tMonsterTyp = (TMonsterTyp)this.MT[typ];
                        newObj.Aggro = tMonsterTyp.StartAggro;
                        newObj.dx = 0;
                        newObj.dy = 0;
                        newObj.fmode = 0;
                        newObj.Modus = 0;
                        newObj.Typ = typ;
                        // dir cycles through 0 to 7, and CountDown steps by 5 modulo 30 (0, 5,
                        // ..., 25) with the loop counter i, not with the Monster index. For
                        // example, i = 7 gives dir 7 and CountDown 5.
                        newObj.dir = i % 8;
                        newObj.StealthCtr = 0;
                        newObj.CountDown = i * 5 % 30;
                        newObj.Live = tMonsterTyp.Live;
                        // The new Monster index plus 60000 is written into the tile's Middle
                        // field, so the board cell encodes which entry occupies it.
                        int index = this.Monster.Add(newObj);
                        this.gameBoard[newObj.x, newObj.y].Middle = (TileIndex)(checked(60000 + index));
                    }
                }
            }
        }
        /// <summary>
        /// Places a row of MT type 39 monsters along y = y2, one at each x from zx1 + 1 to zx1 +
        /// (zx2 - zx1 - 3). For example, zx1 10 and zx2 20 give num2 8 and x values 11 to 17. The
        /// inner retry loop succeeds on its first pass, and no tile check is made, so every one of
        /// those positions gets a monster.
        /// </summary>
        private void PlaceWall(int zx1, int zx2, int y1, int y2)
        {
            checked
            {
                int num = 39;
                // The subtraction is unchecked, so it cannot throw inside the checked block. A
                // span zx2 - zx1 of 3 or less places nothing.
                int num2 = unchecked(zx2 - zx1 - 2);
                int i = 1;
                while (i < num2)
                {
                    MonsterTyp newObj = new MonsterTyp();
                    bool flag = false;
                    int num3 = 0;
                    while (!flag)
                    {
                        num3++;
                        if (num3 >= 999)
                        {
                            break;
                        }
                        newObj.x = zx1 + i;
                        newObj.y = y2;
                        flag = true;
                    }
                    if (flag)
                    {
                        TMonsterTyp tMonsterTyp = (TMonsterTyp)this.MT[num];
                        newObj.Aggro = tMonsterTyp.StartAggro;
                        newObj.dx = 0;
                        newObj.dy = 0;
                        newObj.fmode = 0;
                        newObj.Modus = 0;
                        newObj.Typ = num;
                        newObj.dir = i % 8;
                        newObj.StealthCtr = 0;
                        newObj.CountDown = i * 5 % 30;
                        newObj.Live = tMonsterTyp.Live;
                        int index = this.Monster.Add(newObj);
                        this.gameBoard[newObj.x, newObj.y].Middle = (TileIndex)(checked(60000 + index));
                    }
                    i++;
                }
            }
        }
    }
}
