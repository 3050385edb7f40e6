/*
 * A Windows Forms settings screen whose sliders, combo boxes and check boxes hold map-generation
 * and match options such as terrain amounts, creatures, start resources, players and map style.
 * Each slider handler reads its TrackBar's current Value and writes a readable form of it into the
 * paired lbl_ label, so the number beside a slider follows the slider as it moves. Most handlers
 * show the raw integer. The rank, map-size and AI-difficulty handlers turn the value into a title,
 * a pixel size and a percentage. Display_Load picks the starting combo-box entries, and Dispose
 * releases the component container before the base form.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
    public partial class Display : Form
    {
        /// <summary>
        /// Container for non-control components built with the form; Dispose disposes it only when
        /// it is non-null and disposal is explicit.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public Panel pan_Settings;
        /// <summary>
        /// Each setting follows the same layout: a GroupBox holding a TrackBar, an lbl_ label that
        /// the handlers below rewrite with the current value, and numbered labels that no code in
        /// this class reads or changes.
        /// </summary>
        public GroupBox groupBox2;
        private Label lbl_Hill;
        private Label label4;
        private Label label5;
        public TrackBar trackBar_Hill;
        public GroupBox groupBox3;
        private Label lbl_Pool;
        private Label label7;
        private Label label8;
        public GroupBox groupBox6;
        private Label lbl_Stone;
        private Label label14;
        private Label label15;
        public TrackBar trackBar_Stone;
        public GroupBox groupBox9;
        private Label lbl_Bush;
        private Label label20;
        private Label label21;
        public TrackBar trackBar_Bush;
        public GroupBox groupBox13;
        private Label lbl_SandArea;
        private Label label29;
        private Label label30;
        public TrackBar trackBar_SandArea;
        public GroupBox groupBox12;
        private Label lbl_Conifer;
        private Label label26;
        private Label label27;
        public TrackBar trackBar_Conifer;
        public GroupBox groupBox11;
        private Label lbl_GrowingFir;
        private Label label23;
        private Label label24;
        public TrackBar trackBar_GrowingFir;
        public GroupBox groupBox10;
        private Label lbl_LeafTree;
        private Label label13;
        private Label label19;
        public TrackBar trackBar_LeafTree;
        public GroupBox groupBox14;
        private Label lbl_Forest;
        private Label label32;
        private Label label33;
        public TrackBar trackBar_Forest;
        public GroupBox groupBox15;
        private Label lbl_River;
        private Label label22;
        private Label label25;
        public TrackBar trackBar_River;
        public GroupBox groupBox16;
        private Label lbl_LeafStorm;
        private Label label28;
        private Label label31;
        public TrackBar trackBar_LeafStorm;
        public GroupBox groupBox25;
        private Label lbl_GrowingBush;
        private Label label50;
        private Label label51;
        public TrackBar trackBar_GrowingBush;
        public GroupBox groupBox31;
        private Label lbl_BrightSandArea;
        private Label label67;
        private Label label68;
        public TrackBar trackBar_BrightSandArea;
        public GroupBox groupBox30;
        private Label lbl_LightBrownArea;
        private Label label64;
        private Label label65;
        public TrackBar trackBar_LightBrown;
        public GroupBox groupBox29;
        private Label lbl_DarkBrownArea;
        private Label label61;
        private Label label62;
        public TrackBar trackBar_DarkBrownArea;
        private TabPage tabPage2;
        /// <summary>
        /// Public, like the sliders, combo boxes and check boxes, so code outside this class can
        /// reach the controls and read the chosen values; the value labels stay private because
        /// only these handlers write them.
        /// </summary>
        public TabControl tab_Options;
        public GroupBox groupBox35;
        private Label label66;
        private Label label71;
        public TrackBar trackBar_Rmulti;
        private Label lbl_Rmulti;
        public GroupBox groupBox37;
        private Label lbl_RainDrops;
        private Label label74;
        private Label label75;
        public TrackBar trackBar_RainDrops;
        private TabPage tabPage1;
        public GroupBox groupBox42;
        private Label lbl_Ocean;
        private Label label84;
        private Label label85;
        public TrackBar trackBar_Ocean;
        public GroupBox groupBox44;
        private Label lbl_Palm;
        private Label label88;
        private Label label89;
        public TrackBar trackBar_Palm;
        private GroupBox groupBox48;
        private Label label98;
        private Label label97;
        private Label label96;
        private Label label95;
        public GroupBox groupBox49;
        private Label lbl_SFood;
        private Label label100;
        private Label label101;
        public TrackBar trackBar_SFood;
        public GroupBox groupBox24;
        /// <summary>
        /// Unlike most value labels, this one shows a word taken from Title rather than the
        /// slider's number.
        /// </summary>
        private Label lbl_Rank;
        private Label label48;
        private Label label49;
        public TrackBar trackBar_Rank;
        public GroupBox groupBox1;
        private Label lbl_StartPeons;
        private Label label2;
        private Label label1;
        public TrackBar trackBar_Peon;
        public GroupBox groupBox54;
        private Label lbl_SMana;
        private Label label114;
        private Label label115;
        public TrackBar trackBar_SMana;
        public GroupBox groupBox53;
        private Label lbl_SIron;
        private Label label111;
        private Label label112;
        public TrackBar trackBar_SIron;
        public GroupBox groupBox52;
        private Label lbl_SStone;
        private Label label108;
        private Label label109;
        public TrackBar trackBar_SStone;
        public GroupBox groupBox51;
        private Label lbl_SGold;
        private Label label105;
        private Label label106;
        public TrackBar trackBar_SGold;
        public GroupBox groupBox50;
        private Label lbl_SWood;
        private Label label102;
        private Label label103;
        public TrackBar trackBar_SWood;
        /// <summary>
        /// The four player combo boxes all start at index 1 (see Display_Load), and nothing in this
        /// class reads their selection afterwards.
        /// </summary>
        public ComboBox cb_Player4;
        public ComboBox cb_Player3;
        public ComboBox cb_Player2;
        public ComboBox cb_Player1;
        private TabPage tabPage4;
        public GroupBox groupBox47;
        private Label label3;
        private Label label92;
        public TrackBar trackBar_BallFish;
        public GroupBox groupBox45;
        private Label label90;
        private Label label91;
        public TrackBar trackBar_ArcheopterixNest;
        public GroupBox groupBox46;
        private Label label93;
        private Label label94;
        public TrackBar trackBar_DinoNest;
        public GroupBox groupBox41;
        private Label lbl_LavaGolem;
        private Label label82;
        private Label label83;
        public TrackBar trackBar_LavaGolem;
        public GroupBox groupBox40;
        private Label lbl_Skel;
        private Label label80;
        private Label label81;
        public TrackBar trackBar_Skel;
        public GroupBox groupBox39;
        private Label lbl_TombStone;
        private Label label78;
        private Label label79;
        public TrackBar trackBar_TombStone;
        public GroupBox groupBox28;
        private Label lbl_Archeopterix;
        private Label label58;
        private Label label59;
        public TrackBar trackBar_Archeopterix;
        public GroupBox groupBox27;
        private Label lbl_Dino;
        private Label label55;
        private Label label56;
        public TrackBar trackBar_Dino;
        public GroupBox groupBox26;
        private Label lbl_Ghost;
        private Label label52;
        private Label label53;
        public TrackBar trackBar_Ghost;
        public GroupBox groupBox23;
        private Label lbl_Minotaur;
        private Label label46;
        private Label label47;
        public TrackBar trackBar_Minotaur;
        public GroupBox groupBox22;
        private Label lbl_WhiteWerBears;
        private Label label44;
        private Label label45;
        public TrackBar trackBar_WhiteWerBears;
        public GroupBox groupBox21;
        private Label lbl_Wolve;
        private Label label40;
        private Label label43;
        public TrackBar trackBar_Wolve;
        public GroupBox groupBox18;
        private Label lbl_WerBears;
        private Label label36;
        private Label label37;
        public TrackBar trackBar_WerBears;
        public GroupBox groupBox20;
        private Label lbl_CaveBear;
        private Label label41;
        private Label label42;
        public TrackBar trackBar_CaveBear;
        public GroupBox groupBox55;
        private Label lbl_AIDifficulty;
        private Label label104;
        private Label label107;
        public TrackBar trackBar_AIDifficulty;
        private PictureBox pictureBox2;
        private TabPage tabPage5;
        private PictureBox pictureBox3;
        public TrackBar trackBar_Pool;
        private PictureBox pictureBox4;
        public GroupBox groupBox36;
        private Label lbl_WildGrain;
        private Label label72;
        private Label label73;
        public TrackBar trackBar_WildGrain;
        public GroupBox groupBox8;
        private Label lbl_Mushroom;
        private Label label10;
        private Label label16;
        public TrackBar trackBar_Mushroom;
        public GroupBox groupBox5;
        private Label lbl_Berrie;
        private Label label11;
        private Label label12;
        public TrackBar track_Berry;
        public GroupBox groupBox57;
        private Label lbl_Artefact;
        private Label label116;
        private Label label117;
        public TrackBar trackBar_Artefact;
        public GroupBox groupBox34;
        private Label lbl_HerbRune;
        private Label label69;
        private Label label70;
        public TrackBar trackBar_HerbRune;
        public GroupBox groupBox33;
        private Label lbl_Chest;
        private Label label54;
        private Label label57;
        public TrackBar trackBar_Chest;
        public GroupBox groupBox32;
        private Label lbl_Diamond;
        private Label label60;
        private Label label63;
        public TrackBar trackBar_Diamond;
        public GroupBox groupBox19;
        private Label lbl_OldHouse;
        private Label label38;
        private Label label39;
        public TrackBar trackBar_OldHouse;
        private PictureBox pictureBox5;
        public GroupBox groupBox58;
        private Label lbl_Totem;
        private Label label118;
        private Label label119;
        public TrackBar trackBar_Totem;
        /// <summary>
        /// No method in this class reads these check boxes' Checked state; the one related handler,
        /// chk_cooperative_CheckedChanged, is empty.
        /// </summary>
        public CheckBox chk_RevealMap;
        private Label label113;
        public CheckBox chk_CentralWyvern;
        public CheckBox chk_Nomad;
        public GroupBox groupBox56;
        private Label lbl_Sarkophag;
        private Label label99;
        private Label label110;
        public TrackBar trackBar_Sarkophags;
        /// <summary>
        /// Starts at index 2 in Display_Load, so the designer must give it at least three items.
        /// </summary>
        public ComboBox cb_MapStyle;
        public CheckBox chk_PirateCamp;
        private Label label120;
        private TabPage tabPage6;
        private PictureBox pictureBox1;
        public GroupBox groupBox43;
        private Label lbl_Fish;
        private Label label86;
        private Label label87;
        public TrackBar trackBar_Fish;
        public GroupBox groupBox59;
        private Label lbl_Spider;
        private Label label122;
        private Label label123;
        public TrackBar trackBar_Spider;
        public GroupBox groupBox17;
        private Label lbl_Birds;
        private Label label34;
        private Label label35;
        public TrackBar trackBar_Birds;
        public GroupBox groupBox7;
        private Label lbl_Sheep;
        private Label label17;
        private Label label18;
        public TrackBar trackBar_Sheep;
        public GroupBox groupBox4;
        private Label lbl_Rabbit;
        private Label label6;
        private Label label9;
        public TrackBar trackBar_Rabbit;
        public GroupBox groupBox38;
        private Label lbl_MapSize;
        private Label label76;
        private Label label77;
        /// <summary>
        /// Its label shows a square size, not the raw slider value (see trackBar_MapSize_Scroll).
        /// </summary>
        public TrackBar trackBar_MapSize;
        public TabPage tabPage3;
        public GroupBox groupBox60;
        private Label lbl_chicken;
        private Label label124;
        private Label label125;
        public TrackBar trackBar_Chicken;
        public CheckBox chk_cooperative;
        private TabPage tabPage7;

        /// <summary>
        /// Rank names indexed directly by trackBar_Rank.Value, so only slider values 0 to 7 have an
        /// entry; for example, Value 0 gives "Lady" and Value 5 gives "Queen".
        /// </summary>
        public string[] Title = { "Lady" , "Baroness"  , "Countess" , "Princess" , "Duchess" , "Queen"  , "Empress"  , " President" };

        /// <summary>
        /// Every control field stays null until InitializeComponent assigns it, so no handler or
        /// Display_Load can run safely before this call.
        /// </summary>
        public Display()
        {
            InitializeComponent();

        }

        private void Display_Move(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaves e.Cancel at its default of false, so closing the form goes ahead unchanged.
        /// </summary>
        private void Display_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void Display_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Template for the plain handlers: concatenating "" with the int turns it into decimal
        /// text, e.g. Value 12 shows "12". When raised by TrackBar.Scroll, this runs only for mouse
        /// or keyboard movement, not when Value is assigned in code, so a label can lag behind a
        /// value set programmatically.
        /// </summary>
        private void trackBar_Hill_Scroll(object sender, EventArgs e)
        {
            lbl_Hill.Text = "" + trackBar_Hill.Value;
        }
        /// <summary>
        /// Writes the same text as trackBar_Peon_Scroll_1, so the start-peon label reads the same
        /// whichever of the two runs.
        /// </summary>
        private void trackBar_Peon_Scroll(object sender, EventArgs e)
        {
            lbl_StartPeons.Text = "" + trackBar_Peon.Value;
        }

        private void trackBar_Pool_Scroll(object sender, EventArgs e)
        {
            lbl_Pool.Text = "" + trackBar_Pool.Value;

        }

        /// <summary>
        /// The slider is track_Berry, not trackBar_Berry, and the label is lbl_Berrie; both names
        /// are used exactly as declared.
        /// </summary>
        private void track_Berry_Scroll(object sender, EventArgs e)
        {
            lbl_Berrie.Text = "" + track_Berry.Value;
        }

        private void trackBar_Rabbit_Scroll(object sender, EventArgs e)
        {
            lbl_Rabbit.Text = "" + trackBar_Rabbit.Value;

        }

        private void trackBar_Sheep_Scroll(object sender, EventArgs e)
        {
            lbl_Sheep.Text = "" + trackBar_Sheep.Value;

        }

        private void trackBar_Mushroom_Scroll(object sender, EventArgs e)
        {
            lbl_Mushroom.Text = "" + trackBar_Mushroom.Value;

        }

        private void trackBar_Stone_Scroll(object sender, EventArgs e)
        {
            lbl_Stone.Text = "" + trackBar_Stone.Value;

        }

        private void trackBar_Bush_Scroll(object sender, EventArgs e)
        {
            lbl_Bush.Text = "" + trackBar_Bush.Value;

        }

        private void trackBar_LeafTree_Scroll(object sender, EventArgs e)
        {
            lbl_LeafTree.Text = "" + trackBar_LeafTree.Value;

        }

        private void trackBar_Conifer_Scroll(object sender, EventArgs e)
        {
            lbl_Conifer.Text = "" + trackBar_Conifer.Value;

        }

        private void trackBar_Forest_Scroll(object sender, EventArgs e)
        {
            lbl_Forest.Text = "" + trackBar_Forest.Value;

        }

        private void trackBar_GrowingFir_Scroll(object sender, EventArgs e)
        {
            lbl_GrowingFir.Text = "" + trackBar_GrowingFir.Value;

        }

        private void trackBar_SandArea_Scroll(object sender, EventArgs e)
        {
            lbl_SandArea.Text = "" + trackBar_SandArea.Value;

        }

        private void trackBar_River_Scroll(object sender, EventArgs e)
        {
            lbl_River.Text = "" + trackBar_River.Value;

        }

        /// <summary>
        /// Runs on a group box's Enter event, which fires when focus moves into the group, rather
        /// than on the slider's scroll. The leaf-storm label is therefore refreshed from
        /// trackBar_LeafStorm when the group is entered, not each time that slider moves.
        /// </summary>
        private void groupBox16_Enter(object sender, EventArgs e)
        {
            lbl_LeafStorm.Text = "" + trackBar_LeafStorm.Value;

        }

        private void trackBar_Birds_Scroll(object sender, EventArgs e)
        {
            lbl_Birds.Text = "" + trackBar_Birds.Value;
        }

        /// <summary>
        /// Despite its generic name, reads trackBar_WerBears and writes lbl_WerBears.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            lbl_WerBears.Text = "" + trackBar_WerBears.Value;
        }

        private void trackBar_OldHouse_Scroll(object sender, EventArgs e)
        {
            lbl_OldHouse.Text = "" + trackBar_OldHouse.Value;

        }

        private void trackBar_CaveBear_Scroll(object sender, EventArgs e)
        {
            lbl_CaveBear.Text = "" + trackBar_CaveBear.Value;

        }

        private void trackBar_Wolve_Scroll(object sender, EventArgs e)
        {
            lbl_Wolve.Text = "" + trackBar_Wolve.Value;

        }

        /// <summary>
        /// Despite its generic name, serves the white bear slider: it reads trackBar_WhiteWerBears
        /// into lbl_WhiteWerBears.
        /// </summary>
        private void trackBar1_Scroll_1(object sender, EventArgs e)
        {
            lbl_WhiteWerBears.Text = "" + trackBar_WhiteWerBears.Value;

        }

        private void trackBar_Minotaur_Scroll(object sender, EventArgs e)
        {
            lbl_Minotaur.Text = "" + trackBar_Minotaur.Value;

        }

        /// <summary>
        /// Turns the slider position into a title through Title, e.g. Value 2 shows "Countess". A
        /// Value below 0 or above 7 throws IndexOutOfRangeException, so the slider's range must
        /// stay within the array's eight entries.
        /// </summary>
        private void trackBar_Rank_Scroll(object sender, EventArgs e)
        {
            lbl_Rank.Text = "" + Title[trackBar_Rank.Value];

        }

        private void trackBar_GrowingBush_Scroll(object sender, EventArgs e)
        {
            lbl_GrowingBush.Text = "" + trackBar_GrowingBush.Value;

        }

        /// <summary>
        /// Shows the raw count for the dark brown area slider.
        /// </summary>
        private void trackBar_DarkBrownArea_Scroll(object sender, EventArgs e)
        {
            lbl_DarkBrownArea.Text = "" + trackBar_DarkBrownArea.Value;

        }


        /// <summary>
        /// The slider is trackBar_LightBrown, while its label is lbl_LightBrownArea.
        /// </summary>
        private void trackBar_LightBrown_Scroll(object sender, EventArgs e)
        {
            lbl_LightBrownArea.Text = "" + trackBar_LightBrown.Value;

        }

        private void trackBar_BrightSandArea_Scroll(object sender, EventArgs e)
        {
            lbl_BrightSandArea.Text = "" + trackBar_BrightSandArea.Value;

        }

        /// <summary>
        /// Despite its generic name, reads trackBar_Ghost into lbl_Ghost.
        /// </summary>
        private void trackBar1_Scroll_2(object sender, EventArgs e)
        {
            lbl_Ghost.Text = "" + trackBar_Ghost.Value;
        }

        private void trackBar_Dino_Scroll(object sender, EventArgs e)
        {
            lbl_Dino.Text = "" + trackBar_Dino.Value;

        }

        private void trackBar_Archeopterix_Scroll(object sender, EventArgs e)
        {
            lbl_Archeopterix.Text = "" + trackBar_Archeopterix.Value;

        }

        private void trackBar_Diamond_Scroll(object sender, EventArgs e)
        {
            lbl_Diamond.Text = "" + trackBar_Diamond.Value;

        }

        private void trackBar_Chest_Scroll(object sender, EventArgs e)
        {
            lbl_Chest.Text = "" + trackBar_Chest.Value;

        }

        private void trackBar_HerbRune_Scroll(object sender, EventArgs e)
        {
            lbl_HerbRune.Text = "" + trackBar_HerbRune.Value;

        }

        /// <summary>
        /// Shows trackBar_Rmulti's raw value in lbl_Rmulti; no scaling is applied here.
        /// </summary>
        private void trackBar_Rmulti_Scroll(object sender, EventArgs e)
        {
            lbl_Rmulti.Text = "" + trackBar_Rmulti.Value;

        }

        private void trackBar_WildGrain_Scroll(object sender, EventArgs e)
        {
            lbl_WildGrain.Text = "" + trackBar_WildGrain.Value;

        }

        /// <summary>
        /// The method name spells "RaindDrops", but it reads trackBar_RainDrops and writes
        /// lbl_RainDrops.
        /// </summary>
        private void trackBar_RaindDrops_Scroll(object sender, EventArgs e)
        {
            lbl_RainDrops.Text = "" + trackBar_RainDrops.Value;

        }

        /// <summary>
        /// Each slider step stands for 128 cells per side, and the label shows width x height of a
        /// square map. For example, Value 4 gives 4 * 128 = 512 and shows "512x512", while Value 0
        /// shows "0x0". The product is plain int arithmetic.
        /// </summary>
        private void trackBar_MapSize_Scroll(object sender, EventArgs e)
        {
            lbl_MapSize.Text = "" + (trackBar_MapSize.Value * 128) + "x" + (trackBar_MapSize.Value * 128);

        }

        private void trackBar_TombStone_Scroll(object sender, EventArgs e)
        {
            lbl_TombStone.Text = "" + trackBar_TombStone.Value;

        }

        private void trackBar_Skel_Scroll(object sender, EventArgs e)
        {
            lbl_Skel.Text = "" + trackBar_Skel.Value;

        }

        private void trackBar_LavaGolem_Scroll(object sender, EventArgs e)
        {
            lbl_LavaGolem.Text = "" + trackBar_LavaGolem.Value;

        }

        /// <summary>
        /// Despite its generic name, reads trackBar_Ocean into lbl_Ocean.
        /// </summary>
        private void trackBar1_Scroll_3(object sender, EventArgs e)
        {
            lbl_Ocean.Text = "" + trackBar_Ocean.Value;

        }

        private void trackBar_Fish_Scroll(object sender, EventArgs e)
        {
            lbl_Fish.Text = "" + trackBar_Fish.Value;
        }

        private void trackBar_Palm_Scroll(object sender, EventArgs e)
        {
            lbl_Palm.Text = "" + trackBar_Palm.Value;
        }

        /// <summary>
        /// The start-resource handlers from here to trackBar_SMana_Scroll each show their slider's
        /// raw amount with no scaling.
        /// </summary>
        private void trackBar_SFood_Scroll(object sender, EventArgs e)
        {
            lbl_SFood.Text = "" + trackBar_SFood.Value;
        }

        private void trackBar_SWood_Scroll(object sender, EventArgs e)
        {
            lbl_SWood.Text = "" + trackBar_SWood.Value;

        }

        /// <summary>
        /// The method name capitalises "SSTone", but it uses trackBar_SStone and lbl_SStone.
        /// </summary>
        private void trackBar_SSTone_Scroll(object sender, EventArgs e)
        {
            lbl_SStone.Text = "" + trackBar_SStone.Value;

        }

        private void trackBar_SGold_Scroll(object sender, EventArgs e)
        {
            lbl_SGold.Text = "" + trackBar_SGold.Value;

        }

        private void trackBar_SIron_Scroll(object sender, EventArgs e)
        {
            lbl_SIron.Text = "" + trackBar_SIron.Value;

        }

        private void trackBar_SMana_Scroll(object sender, EventArgs e)
        {
            lbl_SMana.Text = "" + trackBar_SMana.Value;

        }

        /// <summary>
        /// Maps the slider onto a percentage that starts at 50 and rises 10 per step. Value 0 shows
        /// "50%", Value 5 shows 50 + 50 = "100%", and Value 8 shows "130%". Negative values would
        /// fall below 50.
        /// </summary>
        private void trackBar_AIDifficulty_Scroll(object sender, EventArgs e)
        {
            lbl_AIDifficulty.Text = "" + (50 + trackBar_AIDifficulty.Value * 10) + "%";

        }

        /// <summary>
        /// Same text as trackBar_Peon_Scroll; whichever handler runs, lbl_StartPeons ends up
        /// holding trackBar_Peon.Value.
        /// </summary>
        private void trackBar_Peon_Scroll_1(object sender, EventArgs e)
        {
            lbl_StartPeons.Text = "" + trackBar_Peon.Value;

        }

        private void trackBar_Sarkophags_Scroll(object sender, EventArgs e)
        {
            lbl_Sarkophag.Text = "" + trackBar_Sarkophags.Value;

        }

        private void trackBar_Artefact_Scroll(object sender, EventArgs e)
        {
            lbl_Artefact.Text = "" + trackBar_Artefact.Value;

        }

        /// <summary>
        /// Same lookup as trackBar_Rank_Scroll, with the same 0 to 7 range rule on
        /// trackBar_Rank.Value.
        /// </summary>
        private void trackBar_Rank_Scroll_1(object sender, EventArgs e)
        {
            lbl_Rank.Text = "" + Title[trackBar_Rank.Value];

        }

        private void trackBar_Totem_Scroll(object sender, EventArgs e)
        {
            lbl_Totem.Text = "" + trackBar_Totem.Value;

        }

        private void tabPage3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the starting selections once the controls exist. Assigning SelectedIndex throws
        /// ArgumentOutOfRangeException if a combo box has too few items, so cb_MapStyle needs at
        /// least three entries and each player box at least two. No slider label is initialised
        /// here, so value labels show whatever text the designer gave them until a handler first
        /// runs.
        /// </summary>
        private void Display_Load(object sender, EventArgs e)
        {
            // Index 2 is the default map style.
            cb_MapStyle.SelectedIndex = 2;

            // Every player slot starts on the same entry, index 1; setting SelectedIndex also
            // raises each box's SelectedIndexChanged event.
            cb_Player1.SelectedIndex = 1;
            cb_Player2.SelectedIndex = 1;
            cb_Player3.SelectedIndex = 1;
            cb_Player4.SelectedIndex = 1;

        }

        private void groupBox13_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty, so changing player 2's selection has no effect inside this form.
        /// </summary>
        private void cb_Player2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the raw spider count in lbl_Spider.
        /// </summary>
        private void trackBar_Spider_Scroll(object sender, EventArgs e)
        {
            lbl_Spider.Text = "" + trackBar_Spider.Value;
        }

        /// <summary>
        /// The label field is lbl_chicken in lower case, and the handler writes
        /// trackBar_Chicken.Value into it.
        /// </summary>
        private void trackBar_Chicken_Scroll(object sender, EventArgs e)
        {
            lbl_chicken.Text = "" + trackBar_Chicken.Value;
        }

        /// <summary>
        /// Empty, unlike trackBar_Rabbit_Scroll, so lbl_Rabbit keeps its old text if this handler
        /// runs instead of that one.
        /// </summary>
        private void trackBar_Rabbit_Scroll_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty, so toggling chk_cooperative changes nothing else in this form.
        /// </summary>
        private void chk_cooperative_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Standard Form disposal override: when disposing is true, managed components are released
        /// first, and the base form disposes its controls and window handle afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The empty catch below swallows any exception from either call, so Dispose never
            // throws to its caller. If components.Dispose throws, base.Dispose is skipped for that
            // call.
            try
            {
                // components can be null when no non-control components were created, and the
                // check also stops managed objects being touched when disposing is false.
                if ((disposing) && (components != null))
                {
                    components.Dispose();
                }
                // Runs after the component container in every disposal path that reaches it, so
                // the form's own resources are released last.
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

      

    }
}
