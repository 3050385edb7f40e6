using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    public partial class Display
    {
        /// <summary>
        /// Builds the settings tabs. The fields are declared in Display.cs. tab_Options fills the
        /// form but starts hidden: cmd_Settings in ClientGUI1 shows it and a game start hides it
        /// again, so the rest of the form stays free for the renderer.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tab_Options = new TabControl();
            this.tab_Options.Dock = DockStyle.Fill;
            this.tab_Options.Name = "tab_Options";
            this.tab_Options.Visible = false;
            this.tabPage1 = Page("Game");
            this.tabPage3 = Page("Start resources");
            this.tabPage2 = Page("Landscape");
            this.tabPage5 = Page("Plants");
            this.tabPage6 = Page("Animals");
            this.tabPage4 = Page("Monsters");
            this.tabPage7 = Page("Treasures");
            this.tabPage3.Click += new EventHandler(this.tabPage3_Click);

            // Player slots: GetInfo reads index 0 as AI, 1 as remote (human) and 2 as off.
            this.groupBox48 = new GroupBox();
            this.groupBox48.Text = "Players";
            this.groupBox48.Location = new Point(6, 6);
            this.groupBox48.Size = new Size(200, 128);
            Label[] names = { this.label95 = new Label(), this.label96 = new Label(), this.label97 = new Label(), this.label98 = new Label() };
            ComboBox[] slots = { this.cb_Player1 = new ComboBox(), this.cb_Player2 = new ComboBox(), this.cb_Player3 = new ComboBox(), this.cb_Player4 = new ComboBox() };
            for (int i = 0; i < 4; i++)
            {
                names[i].Text = "Player " + (i + 1);
                names[i].Location = new Point(8, 22 + i * 26);
                names[i].Size = new Size(60, 16);
                slots[i].DropDownStyle = ComboBoxStyle.DropDownList;
                slots[i].Items.AddRange(new object[] { "AI", "Remote", "Off" });
                slots[i].Location = new Point(70, 19 + i * 26);
                slots[i].Size = new Size(120, 21);
                this.groupBox48.Controls.Add(names[i]);
                this.groupBox48.Controls.Add(slots[i]);
            }
            this.cb_Player2.SelectedIndexChanged += new EventHandler(this.cb_Player2_SelectedIndexChanged);
            this.tabPage1.Controls.Add(this.groupBox48);

            // Map style: 0 sets bClassic, 1 bNomad, any other index neither (random start spots).
            this.label113 = new Label();
            this.label113.Text = "Map style";
            this.label113.Location = new Point(216, 14);
            this.label113.Size = new Size(64, 16);
            this.cb_MapStyle = new ComboBox();
            this.cb_MapStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_MapStyle.Items.AddRange(new object[] { "Classic", "Nomad", "Random" });
            this.cb_MapStyle.Location = new Point(282, 11);
            this.cb_MapStyle.Size = new Size(120, 21);
            this.tabPage1.Controls.Add(this.label113);
            this.tabPage1.Controls.Add(this.cb_MapStyle);
            this.chk_RevealMap = Check("Reveal map", 0);
            this.chk_CentralWyvern = Check("Central wyvern (map size 3+)", 1);
            this.chk_PirateCamp = Check("Pirate camps (map size 3+)", 2);
            this.chk_cooperative = Check("Cooperative", 3);
            this.chk_cooperative.CheckedChanged += new EventHandler(this.chk_cooperative_CheckedChanged);
            this.pictureBox1 = new PictureBox();
            this.pictureBox1.Location = new Point(414, 6);
            this.pictureBox1.Size = new Size(200, 128);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.tabPage1.Controls.Add(this.pictureBox1);

            // Sliders: page, grid cell, group, slider, value label, caption, min, max, default, handler.
            Slider(tabPage1, 6, groupBox1 = new GroupBox(), trackBar_Peon = new TrackBar(), lbl_StartPeons = new Label(), "Start peons", 1, 20, 4, trackBar_Peon_Scroll);
            Slider(tabPage1, 7, groupBox24 = new GroupBox(), trackBar_Rank = new TrackBar(), lbl_Rank = new Label(), "Start rank", 0, 7, 0, trackBar_Rank_Scroll);
            Slider(tabPage1, 8, groupBox38 = new GroupBox(), trackBar_MapSize = new TrackBar(), lbl_MapSize = new Label(), "Map size", 1, 4, 2, trackBar_MapSize_Scroll);
            Slider(tabPage1, 9, groupBox55 = new GroupBox(), trackBar_AIDifficulty = new TrackBar(), lbl_AIDifficulty = new Label(), "AI difficulty", 0, 10, 5, trackBar_AIDifficulty_Scroll);

            Slider(tabPage3, 0, groupBox49 = new GroupBox(), trackBar_SFood = new TrackBar(), lbl_SFood = new Label(), "Start food", 0, 5000, 1000, trackBar_SFood_Scroll);
            Slider(tabPage3, 1, groupBox50 = new GroupBox(), trackBar_SWood = new TrackBar(), lbl_SWood = new Label(), "Start wood", 0, 5000, 1000, trackBar_SWood_Scroll);
            Slider(tabPage3, 2, groupBox52 = new GroupBox(), trackBar_SStone = new TrackBar(), lbl_SStone = new Label(), "Start stone", 0, 5000, 500, trackBar_SSTone_Scroll);
            Slider(tabPage3, 3, groupBox51 = new GroupBox(), trackBar_SGold = new TrackBar(), lbl_SGold = new Label(), "Start gold", 0, 5000, 500, trackBar_SGold_Scroll);
            Slider(tabPage3, 4, groupBox53 = new GroupBox(), trackBar_SIron = new TrackBar(), lbl_SIron = new Label(), "Start iron", 0, 5000, 200, trackBar_SIron_Scroll);
            Slider(tabPage3, 5, groupBox54 = new GroupBox(), trackBar_SMana = new TrackBar(), lbl_SMana = new Label(), "Start mana", 0, 5000, 100, trackBar_SMana_Scroll);
            Slider(tabPage3, 6, groupBox35 = new GroupBox(), trackBar_Rmulti = new TrackBar(), lbl_Rmulti = new Label(), "Resource multiplier", 1, 10, 1, trackBar_Rmulti_Scroll);

            Slider(tabPage2, 0, groupBox2 = new GroupBox(), trackBar_Hill = new TrackBar(), lbl_Hill = new Label(), "Hills", 0, 10, 3, trackBar_Hill_Scroll);
            Slider(tabPage2, 1, groupBox3 = new GroupBox(), trackBar_Pool = new TrackBar(), lbl_Pool = new Label(), "Pools", 0, 10, 2, trackBar_Pool_Scroll);
            Slider(tabPage2, 2, groupBox15 = new GroupBox(), trackBar_River = new TrackBar(), lbl_River = new Label(), "River length", 0, 20, 6, trackBar_River_Scroll);
            Slider(tabPage2, 3, groupBox6 = new GroupBox(), trackBar_Stone = new TrackBar(), lbl_Stone = new Label(), "Stones", 0, 20, 4, trackBar_Stone_Scroll);
            Slider(tabPage2, 4, groupBox13 = new GroupBox(), trackBar_SandArea = new TrackBar(), lbl_SandArea = new Label(), "Sand areas", 0, 10, 2, trackBar_SandArea_Scroll);
            Slider(tabPage2, 5, groupBox29 = new GroupBox(), trackBar_DarkBrownArea = new TrackBar(), lbl_DarkBrownArea = new Label(), "Dark brown areas", 0, 10, 2, trackBar_DarkBrownArea_Scroll);
            Slider(tabPage2, 6, groupBox30 = new GroupBox(), trackBar_LightBrown = new TrackBar(), lbl_LightBrownArea = new Label(), "Light brown areas", 0, 10, 2, trackBar_LightBrown_Scroll);
            Slider(tabPage2, 7, groupBox31 = new GroupBox(), trackBar_BrightSandArea = new TrackBar(), lbl_BrightSandArea = new Label(), "Bright sand areas", 0, 10, 2, trackBar_BrightSandArea_Scroll);
            Slider(tabPage2, 8, groupBox42 = new GroupBox(), trackBar_Ocean = new TrackBar(), lbl_Ocean = new Label(), "Ocean width", 8, 80, 40, trackBar1_Scroll_3);
            Slider(tabPage2, 9, groupBox16 = new GroupBox(), trackBar_LeafStorm = new TrackBar(), lbl_LeafStorm = new Label(), "Leaf storms", 0, 10, 2, groupBox16_Enter);
            Slider(tabPage2, 10, groupBox37 = new GroupBox(), trackBar_RainDrops = new TrackBar(), lbl_RainDrops = new Label(), "Rain drops", 0, 500, 100, trackBar_RaindDrops_Scroll);
            this.groupBox13.Enter += new EventHandler(this.groupBox13_Enter);
            this.groupBox16.Enter += new EventHandler(this.groupBox16_Enter);

            Slider(tabPage5, 0, groupBox9 = new GroupBox(), trackBar_Bush = new TrackBar(), lbl_Bush = new Label(), "Bushes", 0, 40, 10, trackBar_Bush_Scroll);
            Slider(tabPage5, 1, groupBox25 = new GroupBox(), trackBar_GrowingBush = new TrackBar(), lbl_GrowingBush = new Label(), "Growing bushes", 0, 20, 4, trackBar_GrowingBush_Scroll);
            Slider(tabPage5, 2, groupBox10 = new GroupBox(), trackBar_LeafTree = new TrackBar(), lbl_LeafTree = new Label(), "Leaf trees", 0, 40, 10, trackBar_LeafTree_Scroll);
            Slider(tabPage5, 3, groupBox12 = new GroupBox(), trackBar_Conifer = new TrackBar(), lbl_Conifer = new Label(), "Conifers", 0, 40, 10, trackBar_Conifer_Scroll);
            Slider(tabPage5, 4, groupBox11 = new GroupBox(), trackBar_GrowingFir = new TrackBar(), lbl_GrowingFir = new Label(), "Growing firs", 0, 20, 4, trackBar_GrowingFir_Scroll);
            Slider(tabPage5, 5, groupBox14 = new GroupBox(), trackBar_Forest = new TrackBar(), lbl_Forest = new Label(), "Forests", 0, 10, 2, trackBar_Forest_Scroll);
            Slider(tabPage5, 6, groupBox44 = new GroupBox(), trackBar_Palm = new TrackBar(), lbl_Palm = new Label(), "Palms", 0, 100, 30, trackBar_Palm_Scroll);
            Slider(tabPage5, 7, groupBox5 = new GroupBox(), track_Berry = new TrackBar(), lbl_Berrie = new Label(), "Berries", 0, 20, 4, track_Berry_Scroll);
            Slider(tabPage5, 8, groupBox8 = new GroupBox(), trackBar_Mushroom = new TrackBar(), lbl_Mushroom = new Label(), "Mushrooms", 0, 20, 4, trackBar_Mushroom_Scroll);
            Slider(tabPage5, 9, groupBox36 = new GroupBox(), trackBar_WildGrain = new TrackBar(), lbl_WildGrain = new Label(), "Wild grain", 0, 20, 4, trackBar_WildGrain_Scroll);

            Slider(tabPage6, 0, groupBox4 = new GroupBox(), trackBar_Rabbit = new TrackBar(), lbl_Rabbit = new Label(), "Rabbits", 0, 20, 3, trackBar_Rabbit_Scroll);
            Slider(tabPage6, 1, groupBox7 = new GroupBox(), trackBar_Sheep = new TrackBar(), lbl_Sheep = new Label(), "Sheep", 0, 20, 2, trackBar_Sheep_Scroll);
            Slider(tabPage6, 2, groupBox60 = new GroupBox(), trackBar_Chicken = new TrackBar(), lbl_chicken = new Label(), "Chickens", 0, 20, 3, trackBar_Chicken_Scroll);
            Slider(tabPage6, 3, groupBox17 = new GroupBox(), trackBar_Birds = new TrackBar(), lbl_Birds = new Label(), "Birds", 0, 20, 3, trackBar_Birds_Scroll);
            Slider(tabPage6, 4, groupBox43 = new GroupBox(), trackBar_Fish = new TrackBar(), lbl_Fish = new Label(), "Fish (per mille of sea)", 0, 100, 20, trackBar_Fish_Scroll);
            Slider(tabPage6, 5, groupBox47 = new GroupBox(), trackBar_BallFish = new TrackBar(), null, "Ball fish", 0, 20, 5, null);

            Slider(tabPage4, 0, groupBox18 = new GroupBox(), trackBar_WerBears = new TrackBar(), lbl_WerBears = new Label(), "Werbears", 0, 10, 1, trackBar1_Scroll);
            Slider(tabPage4, 1, groupBox22 = new GroupBox(), trackBar_WhiteWerBears = new TrackBar(), lbl_WhiteWerBears = new Label(), "White werbears", 0, 10, 1, trackBar1_Scroll_1);
            Slider(tabPage4, 2, groupBox21 = new GroupBox(), trackBar_Wolve = new TrackBar(), lbl_Wolve = new Label(), "Wolves", 0, 10, 2, trackBar_Wolve_Scroll);
            Slider(tabPage4, 3, groupBox20 = new GroupBox(), trackBar_CaveBear = new TrackBar(), lbl_CaveBear = new Label(), "Cave bears (spawn rate)", 0, 100, 20, trackBar_CaveBear_Scroll);
            Slider(tabPage4, 4, groupBox23 = new GroupBox(), trackBar_Minotaur = new TrackBar(), lbl_Minotaur = new Label(), "Minotaurs", 0, 10, 1, trackBar_Minotaur_Scroll);
            Slider(tabPage4, 5, groupBox26 = new GroupBox(), trackBar_Ghost = new TrackBar(), lbl_Ghost = new Label(), "Ghosts", 0, 10, 2, trackBar1_Scroll_2);
            Slider(tabPage4, 6, groupBox40 = new GroupBox(), trackBar_Skel = new TrackBar(), lbl_Skel = new Label(), "Skeletons", 0, 10, 2, trackBar_Skel_Scroll);
            Slider(tabPage4, 7, groupBox41 = new GroupBox(), trackBar_LavaGolem = new TrackBar(), lbl_LavaGolem = new Label(), "Lava golems", 0, 10, 1, trackBar_LavaGolem_Scroll);
            Slider(tabPage4, 8, groupBox39 = new GroupBox(), trackBar_TombStone = new TrackBar(), lbl_TombStone = new Label(), "Tombstones", 0, 10, 2, trackBar_TombStone_Scroll);
            Slider(tabPage4, 9, groupBox27 = new GroupBox(), trackBar_Dino = new TrackBar(), lbl_Dino = new Label(), "Dinos", 0, 10, 1, trackBar_Dino_Scroll);
            Slider(tabPage4, 10, groupBox46 = new GroupBox(), trackBar_DinoNest = new TrackBar(), null, "Dino nests", 0, 5, 1, null);
            Slider(tabPage4, 11, groupBox28 = new GroupBox(), trackBar_Archeopterix = new TrackBar(), lbl_Archeopterix = new Label(), "Archeopteryx", 0, 10, 1, trackBar_Archeopterix_Scroll);
            Slider(tabPage4, 12, groupBox45 = new GroupBox(), trackBar_ArcheopterixNest = new TrackBar(), null, "Archeopteryx nests", 0, 5, 1, null);
            Slider(tabPage4, 13, groupBox59 = new GroupBox(), trackBar_Spider = new TrackBar(), lbl_Spider = new Label(), "Spiders", 0, 10, 2, trackBar_Spider_Scroll);
            Slider(tabPage4, 14, groupBox58 = new GroupBox(), trackBar_Totem = new TrackBar(), lbl_Totem = new Label(), "Totems", 0, 10, 1, trackBar_Totem_Scroll);

            Slider(tabPage7, 0, groupBox32 = new GroupBox(), trackBar_Diamond = new TrackBar(), lbl_Diamond = new Label(), "Diamonds", 0, 10, 2, trackBar_Diamond_Scroll);
            Slider(tabPage7, 1, groupBox33 = new GroupBox(), trackBar_Chest = new TrackBar(), lbl_Chest = new Label(), "Chests", 0, 10, 2, trackBar_Chest_Scroll);
            Slider(tabPage7, 2, groupBox34 = new GroupBox(), trackBar_HerbRune = new TrackBar(), lbl_HerbRune = new Label(), "Herb runes", 0, 10, 2, trackBar_HerbRune_Scroll);
            Slider(tabPage7, 3, groupBox19 = new GroupBox(), trackBar_OldHouse = new TrackBar(), lbl_OldHouse = new Label(), "Old houses", 0, 10, 2, trackBar_OldHouse_Scroll);
            Slider(tabPage7, 4, groupBox57 = new GroupBox(), trackBar_Artefact = new TrackBar(), lbl_Artefact = new Label(), "Artefacts", 0, 10, 1, trackBar_Artefact_Scroll);
            Slider(tabPage7, 5, groupBox56 = new GroupBox(), trackBar_Sarkophags = new TrackBar(), lbl_Sarkophag = new Label(), "Sarcophagi", 0, 10, 2, trackBar_Sarkophags_Scroll);

            // The second handlers of these sliders follow value changes made by keyboard or code.
            this.trackBar_Peon.ValueChanged += new EventHandler(this.trackBar_Peon_Scroll_1);
            this.trackBar_Rank.ValueChanged += new EventHandler(this.trackBar_Rank_Scroll_1);
            this.trackBar_Rabbit.ValueChanged += new EventHandler(this.trackBar_Rabbit_Scroll_1);

            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.tab_Options);
            this.Name = "Display";
            this.Text = "Tribes";
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.Display_Load);
            this.Move += new EventHandler(this.Display_Move);
            this.FormClosing += new FormClosingEventHandler(this.Display_FormClosing);
            this.MouseClick += new MouseEventHandler(this.Display_MouseClick);
            this.ResumeLayout(false);
        }

        private TabPage Page(string text)
        {
            TabPage page = new TabPage(text);
            page.AutoScroll = true;
            this.tab_Options.TabPages.Add(page);
            return page;
        }

        private CheckBox Check(string text, int row)
        {
            CheckBox box = new CheckBox();
            box.Text = text;
            box.Location = new Point(216, 40 + row * 22);
            box.Size = new Size(190, 20);
            this.tabPage1.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Puts one slider in its group box at a cell of a three-column grid, with its value label
        /// on the right; the handler is wired to Scroll and run once so the label starts filled.
        /// </summary>
        private void Slider(TabPage page, int cell, GroupBox g, TrackBar t, Label l, string caption, int min, int max, int val, EventHandler scroll)
        {
            g.Text = caption;
            g.Location = new Point(6 + cell % 3 * 204, 6 + cell / 3 * 70);
            g.Size = new Size(200, 66);
            t.Location = new Point(4, 16);
            t.Size = new Size(126, 45);
            t.Minimum = min;
            t.Maximum = max;
            t.Value = val;
            t.TickFrequency = Math.Max(1, (max - min) / 10);
            t.SmallChange = Math.Max(1, (max - min) / 100);
            t.LargeChange = Math.Max(1, (max - min) / 10);
            g.Controls.Add(t);
            if (l != null)
            {
                l.Location = new Point(132, 26);
                l.Size = new Size(64, 16);
                g.Controls.Add(l);
            }
            if (scroll != null)
            {
                t.Scroll += scroll;
                scroll(t, EventArgs.Empty);
            }
            page.Controls.Add(g);
        }
    }
}
