using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientGUI1));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("", 1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("", 2);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("", 3);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cmd_GoNow = new System.Windows.Forms.Button();
            this.pan_Game = new System.Windows.Forms.Panel();
            this.trackBar_Distance = new System.Windows.Forms.TrackBar();
            this.cmd_Group = new System.Windows.Forms.Button();
            this.lbl_OnBoard = new System.Windows.Forms.Label();
            this.lbl_Mana = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.lbl1 = new System.Windows.Forms.Label();
            this.cmd_AllIdle = new System.Windows.Forms.Button();
            this.cmd_Alarm = new System.Windows.Forms.Button();
            this.cmd_Idle = new System.Windows.Forms.Button();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lst_Game = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.img_Typ48 = new System.Windows.Forms.ImageList(this.components);
            this.lbl_Typ = new System.Windows.Forms.Label();
            this.pic_LifeBar = new System.Windows.Forms.PictureBox();
            this.cb_Formation = new System.Windows.Forms.ComboBox();
            this.pic_Veteran = new System.Windows.Forms.PictureBox();
            this.pic_Typ = new System.Windows.Forms.PictureBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.pan_Radar = new System.Windows.Forms.Panel();
            this.lst_OrderList = new System.Windows.Forms.ListView();
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cmd_Home = new System.Windows.Forms.Button();
            this.img_Typ96 = new System.Windows.Forms.ImageList(this.components);
            this.img_Typ16 = new System.Windows.Forms.ImageList(this.components);
            this.img_LifeBar96 = new System.Windows.Forms.ImageList(this.components);
            this.cmd_Host = new System.Windows.Forms.Button();
            this.pan_Report = new System.Windows.Forms.Panel();
            this.lst_Report = new System.Windows.Forms.ListBox();
            this.cmd_Settings = new System.Windows.Forms.Button();
            this.txt_Port = new System.Windows.Forms.TextBox();
            this.comboBoxIP = new System.Windows.Forms.ComboBox();
            this.grp_Monitor = new System.Windows.Forms.GroupBox();
            this.radio_Monitor2 = new System.Windows.Forms.RadioButton();
            this.radio_Monitor1 = new System.Windows.Forms.RadioButton();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.cmd_Next = new System.Windows.Forms.Button();
            this.trackBar_Speed = new System.Windows.Forms.TrackBar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.txt_Comment = new System.Windows.Forms.TextBox();
            this.chk_ListIt = new System.Windows.Forms.CheckBox();
            this.lbl_Height = new System.Windows.Forms.Label();
            this.lbl_Width = new System.Windows.Forms.Label();
            this.txt_Height = new System.Windows.Forms.TextBox();
            this.txt_Width = new System.Windows.Forms.TextBox();
            this.chk_x64 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cmd_cancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.txt_IP = new System.Windows.Forms.TextBox();
            this.chk_Fullscreen = new System.Windows.Forms.CheckBox();
            this.checkBoxPause = new System.Windows.Forms.CheckBox();
            this.checkBox_List = new System.Windows.Forms.CheckBox();
            this.cmd_Join = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.cmd_Pause = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pan_Game.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Distance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_LifeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Veteran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Typ)).BeginInit();
            this.pan_Report.SuspendLayout();
            this.grp_Monitor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Speed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cmd_GoNow
            // 
            this.cmd_GoNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_GoNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_GoNow.ForeColor = System.Drawing.Color.Green;
            this.cmd_GoNow.Location = new System.Drawing.Point(114, 77);
            this.cmd_GoNow.Name = "cmd_GoNow";
            this.cmd_GoNow.Size = new System.Drawing.Size(171, 49);
            this.cmd_GoNow.TabIndex = 35;
            this.cmd_GoNow.UseVisualStyleBackColor = true;
            this.cmd_GoNow.Visible = false;
            this.cmd_GoNow.Click += new System.EventHandler(this.cmd_GoNow_Click);
            // 
            // pan_Game
            // 
            this.pan_Game.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pan_Game.BackColor = System.Drawing.Color.Black;
            this.pan_Game.Controls.Add(this.cmd_GoNow);
            this.pan_Game.Controls.Add(this.trackBar_Distance);
            this.pan_Game.Controls.Add(this.cmd_Group);
            this.pan_Game.Controls.Add(this.lbl_OnBoard);
            this.pan_Game.Controls.Add(this.lbl_Mana);
            this.pan_Game.Controls.Add(this.button2);
            this.pan_Game.Controls.Add(this.lbl1);
            this.pan_Game.Controls.Add(this.cmd_AllIdle);
            this.pan_Game.Controls.Add(this.cmd_Alarm);
            this.pan_Game.Controls.Add(this.cmd_Idle);
            this.pan_Game.Controls.Add(this.lbl5);
            this.pan_Game.Controls.Add(this.lbl4);
            this.pan_Game.Controls.Add(this.lst_Game);
            this.pan_Game.Controls.Add(this.lbl_Typ);
            this.pan_Game.Controls.Add(this.pic_LifeBar);
            this.pan_Game.Controls.Add(this.cb_Formation);
            this.pan_Game.Controls.Add(this.pic_Veteran);
            this.pan_Game.Controls.Add(this.pic_Typ);
            this.pan_Game.Controls.Add(this.progressBar1);
            this.pan_Game.Controls.Add(this.lbl3);
            this.pan_Game.Controls.Add(this.lbl2);
            this.pan_Game.Controls.Add(this.pan_Radar);
            this.pan_Game.Controls.Add(this.lst_OrderList);
            this.pan_Game.Controls.Add(this.cmd_Home);
            this.pan_Game.Location = new System.Drawing.Point(12, 0);
            this.pan_Game.Name = "pan_Game";
            this.pan_Game.Size = new System.Drawing.Size(288, 615);
            this.pan_Game.TabIndex = 33;
            this.pan_Game.Visible = false;
            // 
            // trackBar_Distance
            // 
            this.trackBar_Distance.AutoSize = false;
            this.trackBar_Distance.Location = new System.Drawing.Point(126, 78);
            this.trackBar_Distance.Maximum = 5;
            this.trackBar_Distance.Minimum = 1;
            this.trackBar_Distance.Name = "trackBar_Distance";
            this.trackBar_Distance.Size = new System.Drawing.Size(75, 20);
            this.trackBar_Distance.TabIndex = 45;
            this.trackBar_Distance.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_Distance.Value = 1;
            this.trackBar_Distance.Visible = false;
            this.trackBar_Distance.Scroll += new System.EventHandler(this.trackBar_Distance_Scroll);
            // 
            // cmd_Group
            // 
            this.cmd_Group.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_Group.ForeColor = System.Drawing.Color.Green;
            this.cmd_Group.Location = new System.Drawing.Point(126, 102);
            this.cmd_Group.Name = "cmd_Group";
            this.cmd_Group.Size = new System.Drawing.Size(75, 20);
            this.cmd_Group.TabIndex = 42;
            this.cmd_Group.Text = "Add Group";
            this.cmd_Group.UseVisualStyleBackColor = false;
            this.cmd_Group.Visible = false;
            this.cmd_Group.Click += new System.EventHandler(this.cmd_Group_Click);
            // 
            // lbl_OnBoard
            // 
            this.lbl_OnBoard.AutoSize = true;
            this.lbl_OnBoard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_OnBoard.ForeColor = System.Drawing.Color.Green;
            this.lbl_OnBoard.Location = new System.Drawing.Point(207, 73);
            this.lbl_OnBoard.Name = "lbl_OnBoard";
            this.lbl_OnBoard.Size = new System.Drawing.Size(64, 13);
            this.lbl_OnBoard.TabIndex = 41;
            this.lbl_OnBoard.Text = "On Board:";
            this.lbl_OnBoard.Visible = false;
            // 
            // lbl_Mana
            // 
            this.lbl_Mana.AutoSize = true;
            this.lbl_Mana.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Mana.ForeColor = System.Drawing.Color.Green;
            this.lbl_Mana.Location = new System.Drawing.Point(207, 95);
            this.lbl_Mana.Name = "lbl_Mana";
            this.lbl_Mana.Size = new System.Drawing.Size(38, 13);
            this.lbl_Mana.TabIndex = 40;
            this.lbl_Mana.Text = "Mana";
            this.lbl_Mana.Visible = false;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.ForeColor = System.Drawing.Color.Green;
            this.button2.Location = new System.Drawing.Point(210, 102);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 20);
            this.button2.TabIndex = 39;
            this.button2.Text = "Options";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1.ForeColor = System.Drawing.Color.Green;
            this.lbl1.Location = new System.Drawing.Point(207, 28);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(0, 13);
            this.lbl1.TabIndex = 37;
            // 
            // cmd_AllIdle
            // 
            this.cmd_AllIdle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_AllIdle.ForeColor = System.Drawing.Color.Green;
            this.cmd_AllIdle.Location = new System.Drawing.Point(210, 78);
            this.cmd_AllIdle.Name = "cmd_AllIdle";
            this.cmd_AllIdle.Size = new System.Drawing.Size(75, 23);
            this.cmd_AllIdle.TabIndex = 36;
            this.cmd_AllIdle.Text = "All Idle";
            this.cmd_AllIdle.UseVisualStyleBackColor = true;
            this.cmd_AllIdle.Visible = false;
            this.cmd_AllIdle.Click += new System.EventHandler(this.cmd_AllIdle_Click);
            // 
            // cmd_Alarm
            // 
            this.cmd_Alarm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_Alarm.ForeColor = System.Drawing.Color.Green;
            this.cmd_Alarm.Location = new System.Drawing.Point(210, 28);
            this.cmd_Alarm.Name = "cmd_Alarm";
            this.cmd_Alarm.Size = new System.Drawing.Size(75, 23);
            this.cmd_Alarm.TabIndex = 34;
            this.cmd_Alarm.Text = "Alarm";
            this.cmd_Alarm.UseVisualStyleBackColor = true;
            this.cmd_Alarm.Visible = false;
            this.cmd_Alarm.Click += new System.EventHandler(this.cmd_Alarm_Click);
            // 
            // cmd_Idle
            // 
            this.cmd_Idle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_Idle.ForeColor = System.Drawing.Color.Green;
            this.cmd_Idle.Location = new System.Drawing.Point(210, 54);
            this.cmd_Idle.Name = "cmd_Idle";
            this.cmd_Idle.Size = new System.Drawing.Size(75, 23);
            this.cmd_Idle.TabIndex = 33;
            this.cmd_Idle.Text = "Idle";
            this.cmd_Idle.UseVisualStyleBackColor = true;
            this.cmd_Idle.Visible = false;
            this.cmd_Idle.Click += new System.EventHandler(this.cmd_Idle_Click);
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl5.ForeColor = System.Drawing.Color.Green;
            this.lbl5.Location = new System.Drawing.Point(110, 95);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(0, 13);
            this.lbl5.TabIndex = 7;
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl4.ForeColor = System.Drawing.Color.Green;
            this.lbl4.Location = new System.Drawing.Point(111, 73);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(0, 13);
            this.lbl4.TabIndex = 6;
            // 
            // lst_Game
            // 
            this.lst_Game.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lst_Game.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lst_Game.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_Game.BackColor = System.Drawing.Color.Black;
            this.lst_Game.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Game.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lst_Game.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_Game.ForeColor = System.Drawing.Color.Green;
            this.lst_Game.FullRowSelect = true;
            this.lst_Game.HideSelection = false;
            this.lst_Game.LargeImageList = this.img_Typ48;
            this.lst_Game.Location = new System.Drawing.Point(0, 132);
            this.lst_Game.MultiSelect = false;
            this.lst_Game.Name = "lst_Game";
            this.lst_Game.Size = new System.Drawing.Size(285, 480);
            this.lst_Game.TabIndex = 3;
            this.lst_Game.TileSize = new System.Drawing.Size(138, 48);
            this.lst_Game.UseCompatibleStateImageBehavior = false;
            this.lst_Game.View = System.Windows.Forms.View.Tile;
            this.lst_Game.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lst_Game_MouseDoubleClick);
            this.lst_Game.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lst_Game_MouseClick);
            this.lst_Game.SelectedIndexChanged += new System.EventHandler(this.lst_Game_SelectedIndexChanged);
            // 
            // img_Typ48
            // 
            this.img_Typ48.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_Typ48.ImageStream")));
            this.img_Typ48.TransparentColor = System.Drawing.Color.Transparent;
            this.img_Typ48.Images.SetKeyName(0, "läuft se0000.bmp");
            this.img_Typ48.Images.SetKeyName(1, "walking se0000.bmp");
            this.img_Typ48.Images.SetKeyName(2, "working se0002.bmp");
            this.img_Typ48.Images.SetKeyName(3, "walking se0000 (2).bmp");
            this.img_Typ48.Images.SetKeyName(4, "shooting se0006.bmp");
            this.img_Typ48.Images.SetKeyName(5, "fishing se0011.bmp");
            this.img_Typ48.Images.SetKeyName(6, "nailing se0010.bmp");
            this.img_Typ48.Images.SetKeyName(7, "CaveMan.bmp");
            this.img_Typ48.Images.SetKeyName(8, "SpearMan.bmp");
            this.img_Typ48.Images.SetKeyName(9, "WKnight.bmp");
            this.img_Typ48.Images.SetKeyName(10, "Qeen.bmp");
            this.img_Typ48.Images.SetKeyName(11, "BOrc.bmp");
            this.img_Typ48.Images.SetKeyName(12, "Magier.bmp");
            this.img_Typ48.Images.SetKeyName(13, "Wolf.bmp");
            this.img_Typ48.Images.SetKeyName(14, "Trapper.bmp");
            this.img_Typ48.Images.SetKeyName(15, "Digger.bmp");
            this.img_Typ48.Images.SetKeyName(16, "Barbar.bmp");
            this.img_Typ48.Images.SetKeyName(17, "NobleBarbar.bmp");
            this.img_Typ48.Images.SetKeyName(18, "whiteArcher.bmp");
            this.img_Typ48.Images.SetKeyName(19, "Manticore.bmp");
            this.img_Typ48.Images.SetKeyName(20, "Farmer.bmp");
            this.img_Typ48.Images.SetKeyName(21, "Harvester.bmp");
            this.img_Typ48.Images.SetKeyName(22, "FemaleVillager.bmp");
            this.img_Typ48.Images.SetKeyName(23, "Viking.bmp");
            this.img_Typ48.Images.SetKeyName(24, "Freya.bmp");
            this.img_Typ48.Images.SetKeyName(25, "Golem.bmp");
            this.img_Typ48.Images.SetKeyName(26, "Troll.bmp");
            this.img_Typ48.Images.SetKeyName(27, "ArcherYellow.bmp");
            this.img_Typ48.Images.SetKeyName(28, "Valkyrie.bmp");
            this.img_Typ48.Images.SetKeyName(29, "Banshee.bmp");
            this.img_Typ48.Images.SetKeyName(30, "GreenKnight.bmp");
            this.img_Typ48.Images.SetKeyName(31, "SmithWorking.bmp");
            this.img_Typ48.Images.SetKeyName(32, "ArcherGreen.bmp");
            this.img_Typ48.Images.SetKeyName(33, "GreenDwarf.bmp");
            this.img_Typ48.Images.SetKeyName(34, "Unicorn.bmp");
            this.img_Typ48.Images.SetKeyName(35, "Basilisk.bmp");
            this.img_Typ48.Images.SetKeyName(36, "WerWolve.bmp");
            this.img_Typ48.Images.SetKeyName(37, "MountedKnight.bmp");
            this.img_Typ48.Images.SetKeyName(38, "FullPlatedKnight.bmp");
            this.img_Typ48.Images.SetKeyName(39, "ArcherRed.bmp");
            this.img_Typ48.Images.SetKeyName(40, "RedKnight.bmp");
            this.img_Typ48.Images.SetKeyName(41, "SpearCatapult.bmp");
            this.img_Typ48.Images.SetKeyName(42, "Phoenix.bmp");
            this.img_Typ48.Images.SetKeyName(43, "ShapeShifter.bmp");
            this.img_Typ48.Images.SetKeyName(44, "Boy.bmp");
            this.img_Typ48.Images.SetKeyName(45, "girl.bmp");
            this.img_Typ48.Images.SetKeyName(46, "ArcherBlue.bmp");
            this.img_Typ48.Images.SetKeyName(47, "BlueKnight.bmp");
            this.img_Typ48.Images.SetKeyName(48, "King.bmp");
            this.img_Typ48.Images.SetKeyName(49, "BlackDwarf.bmp");
            this.img_Typ48.Images.SetKeyName(50, "DJin.bmp");
            this.img_Typ48.Images.SetKeyName(51, "Dragon.bmp");
            this.img_Typ48.Images.SetKeyName(52, "BlackNight.bmp");
            this.img_Typ48.Images.SetKeyName(53, "Cannon.bmp");
            this.img_Typ48.Images.SetKeyName(54, "Wizard.bmp");
            this.img_Typ48.Images.SetKeyName(55, "Sorceress.bmp");
            this.img_Typ48.Images.SetKeyName(56, "Water.bmp");
            this.img_Typ48.Images.SetKeyName(57, "Earth.bmp");
            this.img_Typ48.Images.SetKeyName(58, "Air.bmp");
            this.img_Typ48.Images.SetKeyName(59, "Fire.bmp");
            this.img_Typ48.Images.SetKeyName(60, "Vintner.bmp");
            this.img_Typ48.Images.SetKeyName(61, "RedPirat.bmp");
            this.img_Typ48.Images.SetKeyName(62, "BluePirat.bmp");
            this.img_Typ48.Images.SetKeyName(63, "Captain.bmp");
            this.img_Typ48.Images.SetKeyName(64, "Ninja1.bmp");
            this.img_Typ48.Images.SetKeyName(65, "Ninja2.bmp");
            this.img_Typ48.Images.SetKeyName(66, "FishingBoat.bmp");
            this.img_Typ48.Images.SetKeyName(67, "VikingShip.bmp");
            this.img_Typ48.Images.SetKeyName(68, "Ship2.bmp");
            this.img_Typ48.Images.SetKeyName(69, "Ship3.bmp");
            this.img_Typ48.Images.SetKeyName(70, "Ship4.bmp");
            this.img_Typ48.Images.SetKeyName(71, "Trawler.bmp");
            this.img_Typ48.Images.SetKeyName(72, "Thief.bmp");
            this.img_Typ48.Images.SetKeyName(73, "Priest.bmp");
            this.img_Typ48.Images.SetKeyName(74, "Samson2.bmp");
            this.img_Typ48.Images.SetKeyName(75, "Merlin.bmp");
            this.img_Typ48.Images.SetKeyName(76, "BurningSpear.bmp");
            this.img_Typ48.Images.SetKeyName(77, "Wolverine.bmp");
            this.img_Typ48.Images.SetKeyName(78, "Conan.bmp");
            this.img_Typ48.Images.SetKeyName(79, "Timelot.bmp");
            this.img_Typ48.Images.SetKeyName(80, "RobinHood.bmp");
            this.img_Typ48.Images.SetKeyName(81, "Worf.bmp");
            this.img_Typ48.Images.SetKeyName(82, "Gawain.bmp");
            this.img_Typ48.Images.SetKeyName(83, "Gandalf.bmp");
            this.img_Typ48.Images.SetKeyName(84, "FlyingDutchman.bmp");
            this.img_Typ48.Images.SetKeyName(85, "BruceLee.bmp");
            this.img_Typ48.Images.SetKeyName(86, "FreyaHero.bmp");
            this.img_Typ48.Images.SetKeyName(87, "Sheep.bmp");
            this.img_Typ48.Images.SetKeyName(88, "WagenSolo.bmp");
            this.img_Typ48.Images.SetKeyName(89, "Wagen.bmp");
            this.img_Typ48.Images.SetKeyName(90, "Mushyman.bmp");
            this.img_Typ48.Images.SetKeyName(91, "Soldier.bmp");
            this.img_Typ48.Images.SetKeyName(92, "Gawain.bmp");
            this.img_Typ48.Images.SetKeyName(93, "VampireBat.bmp");
            this.img_Typ48.Images.SetKeyName(94, "Vampire.bmp");
            this.img_Typ48.Images.SetKeyName(95, "Craw.bmp");
            this.img_Typ48.Images.SetKeyName(96, "Tank1.bmp");
            this.img_Typ48.Images.SetKeyName(97, "Tank2.bmp");
            this.img_Typ48.Images.SetKeyName(98, "Rocket.bmp");
            this.img_Typ48.Images.SetKeyName(99, "Grenadier.bmp");
            this.img_Typ48.Images.SetKeyName(100, "Market.bmp");
            this.img_Typ48.Images.SetKeyName(101, "Academy.bmp");
            this.img_Typ48.Images.SetKeyName(102, "tc.bmp");
            this.img_Typ48.Images.SetKeyName(103, "Silo.bmp");
            this.img_Typ48.Images.SetKeyName(104, "house.bmp");
            this.img_Typ48.Images.SetKeyName(105, "WatchTower.bmp");
            this.img_Typ48.Images.SetKeyName(106, "sawmill.bmp");
            this.img_Typ48.Images.SetKeyName(107, "Storage.bmp");
            this.img_Typ48.Images.SetKeyName(108, "Archery2.bmp");
            this.img_Typ48.Images.SetKeyName(109, "Windmill.bmp");
            this.img_Typ48.Images.SetKeyName(110, "BigOldHouse.bmp");
            this.img_Typ48.Images.SetKeyName(111, "Smith2.bmp");
            this.img_Typ48.Images.SetKeyName(112, "MediumOldHouse.bmp");
            this.img_Typ48.Images.SetKeyName(113, "BigHouse.bmp");
            this.img_Typ48.Images.SetKeyName(114, "Tempel.bmp");
            this.img_Typ48.Images.SetKeyName(115, "StorageTent.bmp");
            this.img_Typ48.Images.SetKeyName(116, "Tent.bmp");
            this.img_Typ48.Images.SetKeyName(117, "Tower2b.bmp");
            this.img_Typ48.Images.SetKeyName(118, "Palisade.bmp");
            this.img_Typ48.Images.SetKeyName(119, "Palisade2.bmp");
            this.img_Typ48.Images.SetKeyName(120, "well.bmp");
            this.img_Typ48.Images.SetKeyName(121, "Fir.bmp");
            this.img_Typ48.Images.SetKeyName(122, "scarecrow.bmp");
            this.img_Typ48.Images.SetKeyName(123, "tc6.bmp");
            this.img_Typ48.Images.SetKeyName(124, "Wall1.bmp");
            this.img_Typ48.Images.SetKeyName(125, "Wall2.bmp");
            this.img_Typ48.Images.SetKeyName(126, "Wallcorner1.bmp");
            this.img_Typ48.Images.SetKeyName(127, "Wallcorner2.bmp");
            this.img_Typ48.Images.SetKeyName(128, "Wallcorner3.bmp");
            this.img_Typ48.Images.SetKeyName(129, "Wallcorner4.bmp");
            this.img_Typ48.Images.SetKeyName(130, "Stable.bmp");
            this.img_Typ48.Images.SetKeyName(131, "GuardTower.bmp");
            this.img_Typ48.Images.SetKeyName(132, "AlchemyHut.bmp");
            this.img_Typ48.Images.SetKeyName(133, "Toilet.bmp");
            this.img_Typ48.Images.SetKeyName(134, "BookStore.bmp");
            this.img_Typ48.Images.SetKeyName(135, "Fort.bmp");
            this.img_Typ48.Images.SetKeyName(136, "DecoratedWall1.bmp");
            this.img_Typ48.Images.SetKeyName(137, "DecoratedWall2.bmp");
            this.img_Typ48.Images.SetKeyName(138, "DecoratedWallcorner1.bmp");
            this.img_Typ48.Images.SetKeyName(139, "DecoratedWallcorner2.bmp");
            this.img_Typ48.Images.SetKeyName(140, "DecoratedWallcorner3.bmp");
            this.img_Typ48.Images.SetKeyName(141, "DecoratedWallcorner4.bmp");
            this.img_Typ48.Images.SetKeyName(142, "GateHouse1.bmp");
            this.img_Typ48.Images.SetKeyName(143, "GateHouse2.bmp");
            this.img_Typ48.Images.SetKeyName(144, "KeepTower.bmp");
            this.img_Typ48.Images.SetKeyName(145, "GrapePress.bmp");
            this.img_Typ48.Images.SetKeyName(146, "GrapeVine.bmp");
            this.img_Typ48.Images.SetKeyName(147, "Mine1.bmp");
            this.img_Typ48.Images.SetKeyName(148, "Mine2.bmp");
            this.img_Typ48.Images.SetKeyName(149, "Mine3.bmp");
            this.img_Typ48.Images.SetKeyName(150, "Lantern.bmp");
            this.img_Typ48.Images.SetKeyName(151, "Camelot.bmp");
            this.img_Typ48.Images.SetKeyName(152, "GreatGate.bmp");
            this.img_Typ48.Images.SetKeyName(153, "Pub2.bmp");
            this.img_Typ48.Images.SetKeyName(154, "Dock.bmp");
            this.img_Typ48.Images.SetKeyName(155, "GreatLighthouse.bmp");
            this.img_Typ48.Images.SetKeyName(156, "Hotel.bmp");
            this.img_Typ48.Images.SetKeyName(157, "Stonepath.bmp");
            this.img_Typ48.Images.SetKeyName(158, "mine.bmp");
            this.img_Typ48.Images.SetKeyName(159, "Skyscraper.bmp");
            this.img_Typ48.Images.SetKeyName(160, "Banner1.bmp");
            this.img_Typ48.Images.SetKeyName(161, "Banner2.bmp");
            this.img_Typ48.Images.SetKeyName(162, "Banner4.bmp");
            this.img_Typ48.Images.SetKeyName(163, "Banner3.bmp");
            this.img_Typ48.Images.SetKeyName(164, "GreatDragon.bmp");
            this.img_Typ48.Images.SetKeyName(165, "LaserTower.bmp");
            this.img_Typ48.Images.SetKeyName(166, "OilPump.bmp");
            this.img_Typ48.Images.SetKeyName(167, "RocketBase.bmp");
            this.img_Typ48.Images.SetKeyName(168, "Market3.bmp");
            this.img_Typ48.Images.SetKeyName(169, "GoldenWell.bmp");
            this.img_Typ48.Images.SetKeyName(170, "defence.bmp");
            this.img_Typ48.Images.SetKeyName(171, "Dom.bmp");
            this.img_Typ48.Images.SetKeyName(172, "upgrade.bmp");
            this.img_Typ48.Images.SetKeyName(173, "upgradeTrapper2.bmp");
            this.img_Typ48.Images.SetKeyName(174, "upgradeRank1l.bmp");
            this.img_Typ48.Images.SetKeyName(175, "upgradeRank2.bmp");
            this.img_Typ48.Images.SetKeyName(176, "upgradeRank3.bmp");
            this.img_Typ48.Images.SetKeyName(177, "upgradeRank4.bmp");
            this.img_Typ48.Images.SetKeyName(178, "upgradeRank5.bmp");
            this.img_Typ48.Images.SetKeyName(179, "upgradeRank6.bmp");
            this.img_Typ48.Images.SetKeyName(180, "WBook1.bmp");
            this.img_Typ48.Images.SetKeyName(181, "WBook2.bmp");
            this.img_Typ48.Images.SetKeyName(182, "WBook3.bmp");
            this.img_Typ48.Images.SetKeyName(183, "WBook4.bmp");
            this.img_Typ48.Images.SetKeyName(184, "WBook5.bmp");
            this.img_Typ48.Images.SetKeyName(185, "WBook6.bmp");
            this.img_Typ48.Images.SetKeyName(186, "BBook1.bmp");
            this.img_Typ48.Images.SetKeyName(187, "BBook2.bmp");
            this.img_Typ48.Images.SetKeyName(188, "BBook3.bmp");
            this.img_Typ48.Images.SetKeyName(189, "BBook4.bmp");
            this.img_Typ48.Images.SetKeyName(190, "BBook5.bmp");
            this.img_Typ48.Images.SetKeyName(191, "BBook6.bmp");
            this.img_Typ48.Images.SetKeyName(192, "UpgradeBarbar.bmp");
            this.img_Typ48.Images.SetKeyName(193, "food1.bmp");
            this.img_Typ48.Images.SetKeyName(194, "goldbars iso ani0004.bmp");
            this.img_Typ48.Images.SetKeyName(195, "goldbars iso ani0003.bmp");
            this.img_Typ48.Images.SetKeyName(196, "goldbars iso ani0002.bmp");
            this.img_Typ48.Images.SetKeyName(197, "goldbars iso ani0001.bmp");
            this.img_Typ48.Images.SetKeyName(198, "goldbars iso ani0000.bmp");
            this.img_Typ48.Images.SetKeyName(199, "stonebars iso ani 0004.bmp");
            this.img_Typ48.Images.SetKeyName(200, "stonebars iso ani 0003.bmp");
            this.img_Typ48.Images.SetKeyName(201, "stonebars iso ani 0002.bmp");
            this.img_Typ48.Images.SetKeyName(202, "stonebars iso ani 0001.bmp");
            this.img_Typ48.Images.SetKeyName(203, "stonebars iso ani 0000.bmp");
            this.img_Typ48.Images.SetKeyName(204, "coalbar iso ani 0004.bmp");
            this.img_Typ48.Images.SetKeyName(205, "coalbar iso ani 0003.bmp");
            this.img_Typ48.Images.SetKeyName(206, "coalbar iso ani 0002.bmp");
            this.img_Typ48.Images.SetKeyName(207, "coalbar iso ani 0001.bmp");
            this.img_Typ48.Images.SetKeyName(208, "coalbar iso ani 0000.bmp");
            this.img_Typ48.Images.SetKeyName(209, "boards5.bmp");
            this.img_Typ48.Images.SetKeyName(210, "boards4.bmp");
            this.img_Typ48.Images.SetKeyName(211, "boards3.bmp");
            this.img_Typ48.Images.SetKeyName(212, "boards2.bmp");
            this.img_Typ48.Images.SetKeyName(213, "boards1.bmp");
            this.img_Typ48.Images.SetKeyName(214, "Grain1.bmp");
            this.img_Typ48.Images.SetKeyName(215, "Grain2.bmp");
            this.img_Typ48.Images.SetKeyName(216, "Grain3.bmp");
            this.img_Typ48.Images.SetKeyName(217, "UpgradeTower1b.bmp");
            this.img_Typ48.Images.SetKeyName(218, "upgradeFreya.bmp");
            this.img_Typ48.Images.SetKeyName(219, "UpgradeArmor1.bmp");
            this.img_Typ48.Images.SetKeyName(220, "UpgradeArmor2.bmp");
            this.img_Typ48.Images.SetKeyName(221, "UpgradeArmor3.bmp");
            this.img_Typ48.Images.SetKeyName(222, "UpgradeDamage1.bmp");
            this.img_Typ48.Images.SetKeyName(223, "UpgradeDamage2.bmp");
            this.img_Typ48.Images.SetKeyName(224, "UpgradeDamage3.bmp");
            this.img_Typ48.Images.SetKeyName(225, "UpgradeRange1.bmp");
            this.img_Typ48.Images.SetKeyName(226, "UpgradeRange2.bmp");
            this.img_Typ48.Images.SetKeyName(227, "UpgradeRange3.bmp");
            this.img_Typ48.Images.SetKeyName(228, "upgradeGreenArcher.bmp");
            this.img_Typ48.Images.SetKeyName(229, "upgradeRedArcher.bmp");
            this.img_Typ48.Images.SetKeyName(230, "upgradeBlueArcher.bmp");
            this.img_Typ48.Images.SetKeyName(231, "upgradeWolve.bmp");
            this.img_Typ48.Images.SetKeyName(232, "upgradeRedKnight.bmp");
            this.img_Typ48.Images.SetKeyName(233, "upgradeBlueKnight.bmp");
            this.img_Typ48.Images.SetKeyName(234, "upgradeBlackKnight.bmp");
            this.img_Typ48.Images.SetKeyName(235, "upgradeTower2.bmp");
            this.img_Typ48.Images.SetKeyName(236, "UpgradeFort.bmp");
            this.img_Typ48.Images.SetKeyName(237, "upgradeTower3.bmp");
            this.img_Typ48.Images.SetKeyName(238, "UpgradeBlackDwarf.bmp");
            this.img_Typ48.Images.SetKeyName(239, "wBook7.bmp");
            this.img_Typ48.Images.SetKeyName(240, "BBook7.bmp");
            this.img_Typ48.Images.SetKeyName(241, "UpgradeTrawler.bmp");
            this.img_Typ48.Images.SetKeyName(242, "BlackPowder.bmp");
            this.img_Typ48.Images.SetKeyName(243, "Gun.bmp");
            this.img_Typ48.Images.SetKeyName(244, "LaserUpgrade.bmp");
            this.img_Typ48.Images.SetKeyName(245, "VetUpgrad1.bmp");
            this.img_Typ48.Images.SetKeyName(246, "VetUpgrad2.bmp");
            this.img_Typ48.Images.SetKeyName(247, "VetUpgrad3.bmp");
            this.img_Typ48.Images.SetKeyName(248, "upgradeRank7.bmp");
            this.img_Typ48.Images.SetKeyName(249, "TankUpgrade.bmp");
            this.img_Typ48.Images.SetKeyName(250, "Tankupgrade2.bmp");
            this.img_Typ48.Images.SetKeyName(251, "RocketBaseUpgrade.bmp");
            this.img_Typ48.Images.SetKeyName(252, "Bearenfalle.bmp");
            this.img_Typ48.Images.SetKeyName(253, "Stance_Flee2.bmp");
            this.img_Typ48.Images.SetKeyName(254, "Stance_HoldGround.bmp");
            this.img_Typ48.Images.SetKeyName(255, "Stance_Guard2.bmp");
            this.img_Typ48.Images.SetKeyName(256, "Stance_Attack.bmp");
            this.img_Typ48.Images.SetKeyName(257, "Stance_FleeActivated.bmp");
            this.img_Typ48.Images.SetKeyName(258, "Stance_HoldGroundActivated.bmp");
            this.img_Typ48.Images.SetKeyName(259, "Stance_GuardActivated.bmp");
            this.img_Typ48.Images.SetKeyName(260, "Stance_AttackActivated.bmp");
            this.img_Typ48.Images.SetKeyName(261, "Destruct.bmp");
            this.img_Typ48.Images.SetKeyName(262, "LootHealthPotion4.bmp");
            this.img_Typ48.Images.SetKeyName(263, "LootManaPotion4.bmp");
            this.img_Typ48.Images.SetKeyName(264, "LootSword.bmp");
            this.img_Typ48.Images.SetKeyName(265, "LootArmor.bmp");
            this.img_Typ48.Images.SetKeyName(266, "LootBow.bmp");
            this.img_Typ48.Images.SetKeyName(267, "LootWand.bmp");
            this.img_Typ48.Images.SetKeyName(268, "LootGreatSword.bmp");
            this.img_Typ48.Images.SetKeyName(269, "LootHealthPotion1.bmp");
            this.img_Typ48.Images.SetKeyName(270, "LootManaPotion1.bmp");
            this.img_Typ48.Images.SetKeyName(271, "LootHealthPotion2.bmp");
            this.img_Typ48.Images.SetKeyName(272, "LootManaPotion2.bmp");
            this.img_Typ48.Images.SetKeyName(273, "LootHealthPotion3.bmp");
            this.img_Typ48.Images.SetKeyName(274, "LootManaPotion3.bmp");
            this.img_Typ48.Images.SetKeyName(275, "Candles.bmp");
            this.img_Typ48.Images.SetKeyName(276, "Excalibur.bmp");
            this.img_Typ48.Images.SetKeyName(277, "DarkPotion.bmp");
            this.img_Typ48.Images.SetKeyName(278, "Closed.bmp");
            this.img_Typ48.Images.SetKeyName(279, "Open.bmp");
            this.img_Typ48.Images.SetKeyName(280, "food2Gold.bmp");
            this.img_Typ48.Images.SetKeyName(281, "Goldtofood.bmp");
            this.img_Typ48.Images.SetKeyName(282, "Wood2Gold.bmp");
            this.img_Typ48.Images.SetKeyName(283, "Goldtowood.bmp");
            this.img_Typ48.Images.SetKeyName(284, "Stone2Gold.bmp");
            this.img_Typ48.Images.SetKeyName(285, "GoldtoStone.bmp");
            this.img_Typ48.Images.SetKeyName(286, "Iron2Gold.bmp");
            this.img_Typ48.Images.SetKeyName(287, "GoldtoIron.bmp");
            this.img_Typ48.Images.SetKeyName(288, "apokalypse.bmp");
            this.img_Typ48.Images.SetKeyName(289, "Shield.bmp");
            this.img_Typ48.Images.SetKeyName(290, "Ranjana.bmp");
            this.img_Typ48.Images.SetKeyName(291, "Helmet1.bmp");
            this.img_Typ48.Images.SetKeyName(292, "Helmet2.bmp");
            this.img_Typ48.Images.SetKeyName(293, "HelmetIndy.bmp");
            this.img_Typ48.Images.SetKeyName(294, "Boots7Miles.bmp");
            this.img_Typ48.Images.SetKeyName(295, "RingLife.bmp");
            this.img_Typ48.Images.SetKeyName(296, "RingMana.bmp");
            this.img_Typ48.Images.SetKeyName(297, "HandGrenade.bmp");
            this.img_Typ48.Images.SetKeyName(298, "HolyHandGrenade.bmp");
            this.img_Typ48.Images.SetKeyName(299, "HolyGrail.bmp");
            this.img_Typ48.Images.SetKeyName(300, "Army.bmp");
            this.img_Typ48.Images.SetKeyName(301, "TileHagel.bmp");
            this.img_Typ48.Images.SetKeyName(302, "No.bmp");
            // 
            // lbl_Typ
            // 
            this.lbl_Typ.AutoSize = true;
            this.lbl_Typ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Typ.ForeColor = System.Drawing.Color.Green;
            this.lbl_Typ.Location = new System.Drawing.Point(111, 11);
            this.lbl_Typ.Name = "lbl_Typ";
            this.lbl_Typ.Size = new System.Drawing.Size(87, 16);
            this.lbl_Typ.TabIndex = 2;
            this.lbl_Typ.Text = "please wait";
            this.lbl_Typ.Click += new System.EventHandler(this.label4_Click);
            // 
            // pic_LifeBar
            // 
            this.pic_LifeBar.Image = global::Tribes.Properties.Resources.Life1;
            this.pic_LifeBar.Location = new System.Drawing.Point(4, 11);
            this.pic_LifeBar.Name = "pic_LifeBar";
            this.pic_LifeBar.Size = new System.Drawing.Size(100, 16);
            this.pic_LifeBar.TabIndex = 1;
            this.pic_LifeBar.TabStop = false;
            this.pic_LifeBar.Visible = false;
            // 
            // cb_Formation
            // 
            this.cb_Formation.BackColor = System.Drawing.Color.Silver;
            this.cb_Formation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Formation.ForeColor = System.Drawing.Color.Black;
            this.cb_Formation.FormattingEnabled = true;
            this.cb_Formation.Items.AddRange(new object[] {
            "Rectangle",
            "Row",
            "Line",
            "Test",
            "Caree"});
            this.cb_Formation.Location = new System.Drawing.Point(126, 51);
            this.cb_Formation.Name = "cb_Formation";
            this.cb_Formation.Size = new System.Drawing.Size(75, 21);
            this.cb_Formation.TabIndex = 44;
            this.cb_Formation.Visible = false;
            this.cb_Formation.SelectedIndexChanged += new System.EventHandler(this.cb_Formation_SelectedIndexChanged);
            // 
            // pic_Veteran
            // 
            this.pic_Veteran.Image = global::Tribes.Properties.Resources.Rang16;
            this.pic_Veteran.Location = new System.Drawing.Point(87, 27);
            this.pic_Veteran.Name = "pic_Veteran";
            this.pic_Veteran.Size = new System.Drawing.Size(23, 21);
            this.pic_Veteran.TabIndex = 38;
            this.pic_Veteran.TabStop = false;
            this.pic_Veteran.Visible = false;
            // 
            // pic_Typ
            // 
            this.pic_Typ.InitialImage = null;
            this.pic_Typ.Location = new System.Drawing.Point(3, 26);
            this.pic_Typ.Name = "pic_Typ";
            this.pic_Typ.Size = new System.Drawing.Size(98, 96);
            this.pic_Typ.TabIndex = 0;
            this.pic_Typ.TabStop = false;
            this.pic_Typ.Click += new System.EventHandler(this.pic_Typ_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.Black;
            this.progressBar1.ForeColor = System.Drawing.Color.Blue;
            this.progressBar1.Location = new System.Drawing.Point(111, 51);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(168, 10);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 35;
            this.progressBar1.Value = 50;
            this.progressBar1.Visible = false;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3.ForeColor = System.Drawing.Color.Green;
            this.lbl3.Location = new System.Drawing.Point(111, 51);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(0, 13);
            this.lbl3.TabIndex = 5;
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl2.ForeColor = System.Drawing.Color.Green;
            this.lbl2.Location = new System.Drawing.Point(111, 28);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(0, 13);
            this.lbl2.TabIndex = 4;
            // 
            // pan_Radar
            // 
            this.pan_Radar.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pan_Radar.Location = new System.Drawing.Point(1, 24);
            this.pan_Radar.Name = "pan_Radar";
            this.pan_Radar.Size = new System.Drawing.Size(103, 102);
            this.pan_Radar.TabIndex = 33;
            this.pan_Radar.Visible = false;
            this.pan_Radar.Paint += new System.Windows.Forms.PaintEventHandler(this.pan_Radar_Paint);
            this.pan_Radar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pan_Radar_MouseClick);
            // 
            // lst_OrderList
            // 
            this.lst_OrderList.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lst_OrderList.BackColor = System.Drawing.Color.Black;
            this.lst_OrderList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_OrderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lst_OrderList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.lst_OrderList.LargeImageList = this.img_Typ48;
            this.lst_OrderList.Location = new System.Drawing.Point(107, 78);
            this.lst_OrderList.Margin = new System.Windows.Forms.Padding(1);
            this.lst_OrderList.MultiSelect = false;
            this.lst_OrderList.Name = "lst_OrderList";
            this.lst_OrderList.Scrollable = false;
            this.lst_OrderList.Size = new System.Drawing.Size(178, 48);
            this.lst_OrderList.TabIndex = 46;
            this.lst_OrderList.TileSize = new System.Drawing.Size(48, 48);
            this.lst_OrderList.UseCompatibleStateImageBehavior = false;
            this.lst_OrderList.View = System.Windows.Forms.View.Tile;
            this.lst_OrderList.Visible = false;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 48;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Width = 48;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Width = 48;
            // 
            // cmd_Home
            // 
            this.cmd_Home.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_Home.ForeColor = System.Drawing.Color.Green;
            this.cmd_Home.Location = new System.Drawing.Point(210, 4);
            this.cmd_Home.Name = "cmd_Home";
            this.cmd_Home.Size = new System.Drawing.Size(75, 23);
            this.cmd_Home.TabIndex = 34;
            this.cmd_Home.Text = "Home";
            this.cmd_Home.UseVisualStyleBackColor = true;
            this.cmd_Home.Visible = false;
            this.cmd_Home.Click += new System.EventHandler(this.cmd_Home_Click);
            // 
            // img_Typ96
            // 
            this.img_Typ96.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_Typ96.ImageStream")));
            this.img_Typ96.TransparentColor = System.Drawing.Color.Transparent;
            this.img_Typ96.Images.SetKeyName(0, "läuft se0000.bmp");
            this.img_Typ96.Images.SetKeyName(1, "walking se0000.bmp");
            this.img_Typ96.Images.SetKeyName(2, "working se0002.bmp");
            this.img_Typ96.Images.SetKeyName(3, "walking se0000 (2).bmp");
            this.img_Typ96.Images.SetKeyName(4, "shooting se0006.bmp");
            this.img_Typ96.Images.SetKeyName(5, "fishing se0011.bmp");
            this.img_Typ96.Images.SetKeyName(6, "nailing se0010.bmp");
            this.img_Typ96.Images.SetKeyName(7, "Caveman.bmp");
            this.img_Typ96.Images.SetKeyName(8, "SpearMan.bmp");
            this.img_Typ96.Images.SetKeyName(9, "WKnight2.bmp");
            this.img_Typ96.Images.SetKeyName(10, "Qeen.bmp");
            this.img_Typ96.Images.SetKeyName(11, "BOrd.bmp");
            this.img_Typ96.Images.SetKeyName(12, "Magier.bmp");
            this.img_Typ96.Images.SetKeyName(13, "Wolf.bmp");
            this.img_Typ96.Images.SetKeyName(14, "Trapper.bmp");
            this.img_Typ96.Images.SetKeyName(15, "Digger.bmp");
            this.img_Typ96.Images.SetKeyName(16, "Barbar.bmp");
            this.img_Typ96.Images.SetKeyName(17, "NobleBarbar.bmp");
            this.img_Typ96.Images.SetKeyName(18, "whiteArcher.bmp");
            this.img_Typ96.Images.SetKeyName(19, "Manticore.bmp");
            this.img_Typ96.Images.SetKeyName(20, "Farmer.bmp");
            this.img_Typ96.Images.SetKeyName(21, "Harvester.bmp");
            this.img_Typ96.Images.SetKeyName(22, "FemaleVillager.bmp");
            this.img_Typ96.Images.SetKeyName(23, "Viking.bmp");
            this.img_Typ96.Images.SetKeyName(24, "Freya.bmp");
            this.img_Typ96.Images.SetKeyName(25, "Golem.bmp");
            this.img_Typ96.Images.SetKeyName(26, "Troll.bmp");
            this.img_Typ96.Images.SetKeyName(27, "ArcherYellow.bmp");
            this.img_Typ96.Images.SetKeyName(28, "Valkyrie.bmp");
            this.img_Typ96.Images.SetKeyName(29, "Banshee.bmp");
            this.img_Typ96.Images.SetKeyName(30, "GreenKnight.bmp");
            this.img_Typ96.Images.SetKeyName(31, "smithworking.bmp");
            this.img_Typ96.Images.SetKeyName(32, "ArcherGreen.bmp");
            this.img_Typ96.Images.SetKeyName(33, "DwarfGreen.bmp");
            this.img_Typ96.Images.SetKeyName(34, "Unicorn.bmp");
            this.img_Typ96.Images.SetKeyName(35, "Basilisk.bmp");
            this.img_Typ96.Images.SetKeyName(36, "WerWolf.bmp");
            this.img_Typ96.Images.SetKeyName(37, "MountedKnigth.bmp");
            this.img_Typ96.Images.SetKeyName(38, "FullPlatedKnight.bmp");
            this.img_Typ96.Images.SetKeyName(39, "ArcherRed.bmp");
            this.img_Typ96.Images.SetKeyName(40, "RedKnight.bmp");
            this.img_Typ96.Images.SetKeyName(41, "SpearCatapult.bmp");
            this.img_Typ96.Images.SetKeyName(42, "Phoenix.bmp");
            this.img_Typ96.Images.SetKeyName(43, "ShapeShifter.bmp");
            this.img_Typ96.Images.SetKeyName(44, "Boy.bmp");
            this.img_Typ96.Images.SetKeyName(45, "girl.bmp");
            this.img_Typ96.Images.SetKeyName(46, "ArcherBlue.bmp");
            this.img_Typ96.Images.SetKeyName(47, "BlueKnight.bmp");
            this.img_Typ96.Images.SetKeyName(48, "King.bmp");
            this.img_Typ96.Images.SetKeyName(49, "BlackDwarf.bmp");
            this.img_Typ96.Images.SetKeyName(50, "DJin.bmp");
            this.img_Typ96.Images.SetKeyName(51, "Dragon.bmp");
            this.img_Typ96.Images.SetKeyName(52, "BlackKnight.bmp");
            this.img_Typ96.Images.SetKeyName(53, "Cannon.bmp");
            this.img_Typ96.Images.SetKeyName(54, "Wizard.bmp");
            this.img_Typ96.Images.SetKeyName(55, "Sorceress.bmp");
            this.img_Typ96.Images.SetKeyName(56, "Water.bmp");
            this.img_Typ96.Images.SetKeyName(57, "Earth.bmp");
            this.img_Typ96.Images.SetKeyName(58, "Air.bmp");
            this.img_Typ96.Images.SetKeyName(59, "Fire.bmp");
            this.img_Typ96.Images.SetKeyName(60, "Vintner.bmp");
            this.img_Typ96.Images.SetKeyName(61, "RedPirat.bmp");
            this.img_Typ96.Images.SetKeyName(62, "BluePirat.bmp");
            this.img_Typ96.Images.SetKeyName(63, "Captain.bmp");
            this.img_Typ96.Images.SetKeyName(64, "Ninja.bmp");
            this.img_Typ96.Images.SetKeyName(65, "Ninja.bmp");
            this.img_Typ96.Images.SetKeyName(66, "FishingBoat.bmp");
            this.img_Typ96.Images.SetKeyName(67, "VikingShip.bmp");
            this.img_Typ96.Images.SetKeyName(68, "Ship2.bmp");
            this.img_Typ96.Images.SetKeyName(69, "Ship3.bmp");
            this.img_Typ96.Images.SetKeyName(70, "Ship4.bmp");
            this.img_Typ96.Images.SetKeyName(71, "Trawler.bmp");
            this.img_Typ96.Images.SetKeyName(72, "Thief.bmp");
            this.img_Typ96.Images.SetKeyName(73, "Priest.bmp");
            this.img_Typ96.Images.SetKeyName(74, "Samson2.bmp");
            this.img_Typ96.Images.SetKeyName(75, "Merlin.bmp");
            this.img_Typ96.Images.SetKeyName(76, "BurningSpear.bmp");
            this.img_Typ96.Images.SetKeyName(77, "Wolverine.bmp");
            this.img_Typ96.Images.SetKeyName(78, "Conan.bmp");
            this.img_Typ96.Images.SetKeyName(79, "Timelot.bmp");
            this.img_Typ96.Images.SetKeyName(80, "RobinHood.bmp");
            this.img_Typ96.Images.SetKeyName(81, "Worf.bmp");
            this.img_Typ96.Images.SetKeyName(82, "Gawain.bmp");
            this.img_Typ96.Images.SetKeyName(83, "Gandalf.bmp");
            this.img_Typ96.Images.SetKeyName(84, "FlyingDutchman.bmp");
            this.img_Typ96.Images.SetKeyName(85, "BruceLee.bmp");
            this.img_Typ96.Images.SetKeyName(86, "FreyaHero.bmp");
            this.img_Typ96.Images.SetKeyName(87, "Sheep.bmp");
            this.img_Typ96.Images.SetKeyName(88, "WagenSolo.bmp");
            this.img_Typ96.Images.SetKeyName(89, "Wagen.bmp");
            this.img_Typ96.Images.SetKeyName(90, "Mushyman.bmp");
            this.img_Typ96.Images.SetKeyName(91, "Soldier.bmp");
            this.img_Typ96.Images.SetKeyName(92, "Gawain.bmp");
            this.img_Typ96.Images.SetKeyName(93, "VampireBat.bmp");
            this.img_Typ96.Images.SetKeyName(94, "Vampire.bmp");
            this.img_Typ96.Images.SetKeyName(95, "Craws.bmp");
            this.img_Typ96.Images.SetKeyName(96, "Tank1.bmp");
            this.img_Typ96.Images.SetKeyName(97, "Tank2.bmp");
            this.img_Typ96.Images.SetKeyName(98, "Rocket.bmp");
            this.img_Typ96.Images.SetKeyName(99, "Grenadier.bmp");
            this.img_Typ96.Images.SetKeyName(100, "Market.bmp");
            this.img_Typ96.Images.SetKeyName(101, "Academy.bmp");
            this.img_Typ96.Images.SetKeyName(102, "tc.bmp");
            this.img_Typ96.Images.SetKeyName(103, "Silos.bmp");
            this.img_Typ96.Images.SetKeyName(104, "House.bmp");
            this.img_Typ96.Images.SetKeyName(105, "Watchtower.bmp");
            this.img_Typ96.Images.SetKeyName(106, "sawmill.bmp");
            this.img_Typ96.Images.SetKeyName(107, "Storage.bmp");
            this.img_Typ96.Images.SetKeyName(108, "Archery2.bmp");
            this.img_Typ96.Images.SetKeyName(109, "Windmill.bmp");
            this.img_Typ96.Images.SetKeyName(110, "BigOldHouse.bmp");
            this.img_Typ96.Images.SetKeyName(111, "smith3.bmp");
            this.img_Typ96.Images.SetKeyName(112, "MediumOldHouse.bmp");
            this.img_Typ96.Images.SetKeyName(113, "BigHouse.bmp");
            this.img_Typ96.Images.SetKeyName(114, "Tempel.bmp");
            this.img_Typ96.Images.SetKeyName(115, "StorageTent.bmp");
            this.img_Typ96.Images.SetKeyName(116, "Tent.bmp");
            this.img_Typ96.Images.SetKeyName(117, "Tower2b.bmp");
            this.img_Typ96.Images.SetKeyName(118, "Palisades.bmp");
            this.img_Typ96.Images.SetKeyName(119, "Palisades.bmp");
            this.img_Typ96.Images.SetKeyName(120, "well.bmp");
            this.img_Typ96.Images.SetKeyName(121, "fir.bmp");
            this.img_Typ96.Images.SetKeyName(122, "vogelscheuche0001.bmp");
            this.img_Typ96.Images.SetKeyName(123, "tc999.bmp");
            this.img_Typ96.Images.SetKeyName(124, "Wall.bmp");
            this.img_Typ96.Images.SetKeyName(125, "Wall.bmp");
            this.img_Typ96.Images.SetKeyName(126, "Wall.bmp");
            this.img_Typ96.Images.SetKeyName(127, "Wall.bmp");
            this.img_Typ96.Images.SetKeyName(128, "Wall.bmp");
            this.img_Typ96.Images.SetKeyName(129, "Wall.bmp");
            this.img_Typ96.Images.SetKeyName(130, "Stable.bmp");
            this.img_Typ96.Images.SetKeyName(131, "GuardTower.bmp");
            this.img_Typ96.Images.SetKeyName(132, "AlchemyHut.bmp");
            this.img_Typ96.Images.SetKeyName(133, "Toilet.bmp");
            this.img_Typ96.Images.SetKeyName(134, "BookStore.bmp");
            this.img_Typ96.Images.SetKeyName(135, "Fort.bmp");
            this.img_Typ96.Images.SetKeyName(136, "DecoratedWall.bmp");
            this.img_Typ96.Images.SetKeyName(137, "DecoratedWall.bmp");
            this.img_Typ96.Images.SetKeyName(138, "DecoratedWall.bmp");
            this.img_Typ96.Images.SetKeyName(139, "DecoratedWall.bmp");
            this.img_Typ96.Images.SetKeyName(140, "DecoratedWall.bmp");
            this.img_Typ96.Images.SetKeyName(141, "DecoratedWall.bmp");
            this.img_Typ96.Images.SetKeyName(142, "DecoratedGate1.bmp");
            this.img_Typ96.Images.SetKeyName(143, "DecoratedGate2.bmp");
            this.img_Typ96.Images.SetKeyName(144, "KeepTower.bmp");
            this.img_Typ96.Images.SetKeyName(145, "GrapePress.bmp");
            this.img_Typ96.Images.SetKeyName(146, "GrapeVines.bmp");
            this.img_Typ96.Images.SetKeyName(147, "Mine1.bmp");
            this.img_Typ96.Images.SetKeyName(148, "Mine2.bmp");
            this.img_Typ96.Images.SetKeyName(149, "Mine3.bmp");
            this.img_Typ96.Images.SetKeyName(150, "Lantern.bmp");
            this.img_Typ96.Images.SetKeyName(151, "Camelot.bmp");
            this.img_Typ96.Images.SetKeyName(152, "FreatGate.bmp");
            this.img_Typ96.Images.SetKeyName(153, "Pub2.bmp");
            this.img_Typ96.Images.SetKeyName(154, "Dock.bmp");
            this.img_Typ96.Images.SetKeyName(155, "GreatLighthouse.bmp");
            this.img_Typ96.Images.SetKeyName(156, "Hotel.bmp");
            this.img_Typ96.Images.SetKeyName(157, "Stonepath.bmp");
            this.img_Typ96.Images.SetKeyName(158, "Mines.bmp");
            this.img_Typ96.Images.SetKeyName(159, "Skyscraper.bmp");
            this.img_Typ96.Images.SetKeyName(160, "Banner.bmp");
            this.img_Typ96.Images.SetKeyName(161, "Banner.bmp");
            this.img_Typ96.Images.SetKeyName(162, "Banner.bmp");
            this.img_Typ96.Images.SetKeyName(163, "Banner.bmp");
            this.img_Typ96.Images.SetKeyName(164, "GreatDragon.bmp");
            this.img_Typ96.Images.SetKeyName(165, "GreatLaser.bmp");
            this.img_Typ96.Images.SetKeyName(166, "OilPimp.bmp");
            this.img_Typ96.Images.SetKeyName(167, "RocketBase.bmp");
            this.img_Typ96.Images.SetKeyName(168, "Market3.bmp");
            this.img_Typ96.Images.SetKeyName(169, "Golden Well.bmp");
            this.img_Typ96.Images.SetKeyName(170, "defnce.bmp");
            this.img_Typ96.Images.SetKeyName(171, "Dom.bmp");
            this.img_Typ96.Images.SetKeyName(172, "snow.png");
            this.img_Typ96.Images.SetKeyName(173, "Army.bmp");
            this.img_Typ96.Images.SetKeyName(174, "Couple.bmp");
            // 
            // img_Typ16
            // 
            this.img_Typ16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_Typ16.ImageStream")));
            this.img_Typ16.TransparentColor = System.Drawing.Color.Transparent;
            this.img_Typ16.Images.SetKeyName(0, "Rang1.jpg");
            this.img_Typ16.Images.SetKeyName(1, "Rang2.jpg");
            this.img_Typ16.Images.SetKeyName(2, "Rang3.jpg");
            this.img_Typ16.Images.SetKeyName(3, "Rang4.jpg");
            this.img_Typ16.Images.SetKeyName(4, "Rang5.jpg");
            this.img_Typ16.Images.SetKeyName(5, "Rang6.jpg");
            this.img_Typ16.Images.SetKeyName(6, "Rang7.jpg");
            this.img_Typ16.Images.SetKeyName(7, "Rang8.jpg");
            this.img_Typ16.Images.SetKeyName(8, "Rang9.jpg");
            this.img_Typ16.Images.SetKeyName(9, "Rang12.jpg");
            this.img_Typ16.Images.SetKeyName(10, "Rang10.jpg");
            this.img_Typ16.Images.SetKeyName(11, "Rang11.jpg");
            this.img_Typ16.Images.SetKeyName(12, "Rang13.jpg");
            this.img_Typ16.Images.SetKeyName(13, "Rang14.jpg");
            this.img_Typ16.Images.SetKeyName(14, "Rang15.jpg");
            this.img_Typ16.Images.SetKeyName(15, "Rang16.jpg");
            // 
            // img_LifeBar96
            // 
            this.img_LifeBar96.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_LifeBar96.ImageStream")));
            this.img_LifeBar96.TransparentColor = System.Drawing.Color.Transparent;
            this.img_LifeBar96.Images.SetKeyName(0, "Life1.bmp");
            this.img_LifeBar96.Images.SetKeyName(1, "Life2.bmp");
            this.img_LifeBar96.Images.SetKeyName(2, "Life3.bmp");
            this.img_LifeBar96.Images.SetKeyName(3, "Life4.bmp");
            this.img_LifeBar96.Images.SetKeyName(4, "Life5.bmp");
            this.img_LifeBar96.Images.SetKeyName(5, "Life6.bmp");
            this.img_LifeBar96.Images.SetKeyName(6, "Life7.bmp");
            this.img_LifeBar96.Images.SetKeyName(7, "Life8.bmp");
            this.img_LifeBar96.Images.SetKeyName(8, "Life9.bmp");
            this.img_LifeBar96.Images.SetKeyName(9, "Life10.bmp");
            this.img_LifeBar96.Images.SetKeyName(10, "Life11.bmp");
            this.img_LifeBar96.Images.SetKeyName(11, "Life12.bmp");
            this.img_LifeBar96.Images.SetKeyName(12, "Life13.bmp");
            this.img_LifeBar96.Images.SetKeyName(13, "Life14.bmp");
            this.img_LifeBar96.Images.SetKeyName(14, "Life15.bmp");
            this.img_LifeBar96.Images.SetKeyName(15, "Life16.bmp");
            this.img_LifeBar96.Images.SetKeyName(16, "Life17.bmp");
            this.img_LifeBar96.Images.SetKeyName(17, "Life18.bmp");
            this.img_LifeBar96.Images.SetKeyName(18, "Life19.bmp");
            this.img_LifeBar96.Images.SetKeyName(19, "Life20.bmp");
            this.img_LifeBar96.Images.SetKeyName(20, "Life21.bmp");
            this.img_LifeBar96.Images.SetKeyName(21, "Life22.bmp");
            this.img_LifeBar96.Images.SetKeyName(22, "Life23.bmp");
            this.img_LifeBar96.Images.SetKeyName(23, "Life24.bmp");
            this.img_LifeBar96.Images.SetKeyName(24, "Life25.bmp");
            this.img_LifeBar96.Images.SetKeyName(25, "Life26.bmp");
            this.img_LifeBar96.Images.SetKeyName(26, "Life27.bmp");
            this.img_LifeBar96.Images.SetKeyName(27, "Life28.bmp");
            this.img_LifeBar96.Images.SetKeyName(28, "Life29.bmp");
            this.img_LifeBar96.Images.SetKeyName(29, "Life30.bmp");
            this.img_LifeBar96.Images.SetKeyName(30, "Life31.bmp");
            this.img_LifeBar96.Images.SetKeyName(31, "Life32.bmp");
            this.img_LifeBar96.Images.SetKeyName(32, "Life33.bmp");
            this.img_LifeBar96.Images.SetKeyName(33, "Life34.bmp");
            this.img_LifeBar96.Images.SetKeyName(34, "Life35.bmp");
            this.img_LifeBar96.Images.SetKeyName(35, "Life36.bmp");
            this.img_LifeBar96.Images.SetKeyName(36, "Life37.bmp");
            this.img_LifeBar96.Images.SetKeyName(37, "Life38.bmp");
            this.img_LifeBar96.Images.SetKeyName(38, "Life39.bmp");
            this.img_LifeBar96.Images.SetKeyName(39, "Life40.bmp");
            this.img_LifeBar96.Images.SetKeyName(40, "Life41.bmp");
            this.img_LifeBar96.Images.SetKeyName(41, "Life42.bmp");
            this.img_LifeBar96.Images.SetKeyName(42, "Life43.bmp");
            this.img_LifeBar96.Images.SetKeyName(43, "Life44.bmp");
            this.img_LifeBar96.Images.SetKeyName(44, "Life45.bmp");
            // 
            // cmd_Host
            // 
            this.cmd_Host.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_Host.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Host.ForeColor = System.Drawing.Color.Green;
            this.cmd_Host.Location = new System.Drawing.Point(1, 156);
            this.cmd_Host.Name = "cmd_Host";
            this.cmd_Host.Size = new System.Drawing.Size(95, 43);
            this.cmd_Host.TabIndex = 23;
            this.cmd_Host.Text = "Start";
            this.cmd_Host.UseVisualStyleBackColor = false;
            this.cmd_Host.Click += new System.EventHandler(this.buttonClean_Click);
            // 
            // pan_Report
            // 
            this.pan_Report.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pan_Report.BackColor = System.Drawing.Color.Black;
            this.pan_Report.Controls.Add(this.lst_Report);
            this.pan_Report.Controls.Add(this.cmd_Settings);
            this.pan_Report.Controls.Add(this.txt_Port);
            this.pan_Report.Controls.Add(this.comboBoxIP);
            this.pan_Report.Controls.Add(this.grp_Monitor);
            this.pan_Report.Controls.Add(this.button4);
            this.pan_Report.Controls.Add(this.button3);
            this.pan_Report.Controls.Add(this.cmd_Next);
            this.pan_Report.Controls.Add(this.trackBar_Speed);
            this.pan_Report.Controls.Add(this.pictureBox2);
            this.pan_Report.Controls.Add(this.txt_Comment);
            this.pan_Report.Controls.Add(this.chk_ListIt);
            this.pan_Report.Controls.Add(this.lbl_Height);
            this.pan_Report.Controls.Add(this.lbl_Width);
            this.pan_Report.Controls.Add(this.txt_Height);
            this.pan_Report.Controls.Add(this.txt_Width);
            this.pan_Report.Controls.Add(this.chk_x64);
            this.pan_Report.Controls.Add(this.checkBox1);
            this.pan_Report.Controls.Add(this.cmd_cancel);
            this.pan_Report.Controls.Add(this.label2);
            this.pan_Report.Controls.Add(this.label1);
            this.pan_Report.Controls.Add(this.txt_Name);
            this.pan_Report.Controls.Add(this.txt_IP);
            this.pan_Report.Controls.Add(this.chk_Fullscreen);
            this.pan_Report.Controls.Add(this.checkBoxPause);
            this.pan_Report.Controls.Add(this.checkBox_List);
            this.pan_Report.Controls.Add(this.cmd_Join);
            this.pan_Report.Controls.Add(this.cmd_Host);
            this.pan_Report.Controls.Add(this.button1);
            this.pan_Report.Controls.Add(this.cmd_Pause);
            this.pan_Report.Controls.Add(this.label3);
            this.pan_Report.ForeColor = System.Drawing.Color.Green;
            this.pan_Report.Location = new System.Drawing.Point(310, 0);
            this.pan_Report.Name = "pan_Report";
            this.pan_Report.Size = new System.Drawing.Size(279, 615);
            this.pan_Report.TabIndex = 32;
            this.pan_Report.Paint += new System.Windows.Forms.PaintEventHandler(this.pan_Report_Paint);
            // 
            // lst_Report
            // 
            this.lst_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_Report.BackColor = System.Drawing.Color.Black;
            this.lst_Report.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lst_Report.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_Report.ForeColor = System.Drawing.Color.Green;
            this.lst_Report.FormattingEnabled = true;
            this.lst_Report.HorizontalScrollbar = true;
            this.lst_Report.ItemHeight = 14;
            this.lst_Report.Items.AddRange(new object[] {
            "welcome"});
            this.lst_Report.Location = new System.Drawing.Point(3, 381);
            this.lst_Report.Name = "lst_Report";
            this.lst_Report.Size = new System.Drawing.Size(271, 224);
            this.lst_Report.TabIndex = 0;
            this.lst_Report.SelectedIndexChanged += new System.EventHandler(this.lst_Report_SelectedIndexChanged);
            // 
            // cmd_Settings
            // 
            this.cmd_Settings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Settings.ForeColor = System.Drawing.Color.Black;
            this.cmd_Settings.Location = new System.Drawing.Point(1, 205);
            this.cmd_Settings.Name = "cmd_Settings";
            this.cmd_Settings.Size = new System.Drawing.Size(270, 30);
            this.cmd_Settings.TabIndex = 63;
            this.cmd_Settings.Text = "Settings";
            this.cmd_Settings.UseVisualStyleBackColor = true;
            this.cmd_Settings.Click += new System.EventHandler(this.cmd_Settings_Click);
            // 
            // txt_Port
            // 
            this.txt_Port.BackColor = System.Drawing.Color.DimGray;
            this.txt_Port.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Port.ForeColor = System.Drawing.Color.Black;
            this.txt_Port.Location = new System.Drawing.Point(67, 386);
            this.txt_Port.Name = "txt_Port";
            this.txt_Port.Size = new System.Drawing.Size(52, 22);
            this.txt_Port.TabIndex = 41;
            this.txt_Port.Text = "10001";
            // 
            // comboBoxIP
            // 
            this.comboBoxIP.BackColor = System.Drawing.Color.DimGray;
            this.comboBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxIP.ForeColor = System.Drawing.Color.Black;
            this.comboBoxIP.FormattingEnabled = true;
            this.comboBoxIP.Location = new System.Drawing.Point(58, 108);
            this.comboBoxIP.Name = "comboBoxIP";
            this.comboBoxIP.Size = new System.Drawing.Size(211, 28);
            this.comboBoxIP.TabIndex = 46;
            this.comboBoxIP.SelectedIndexChanged += new System.EventHandler(this.comboBoxIP_SelectedIndexChanged);
            // 
            // grp_Monitor
            // 
            this.grp_Monitor.Controls.Add(this.radio_Monitor2);
            this.grp_Monitor.Controls.Add(this.radio_Monitor1);
            this.grp_Monitor.Location = new System.Drawing.Point(9, 320);
            this.grp_Monitor.Name = "grp_Monitor";
            this.grp_Monitor.Size = new System.Drawing.Size(260, 49);
            this.grp_Monitor.TabIndex = 62;
            this.grp_Monitor.TabStop = false;
            // 
            // radio_Monitor2
            // 
            this.radio_Monitor2.AutoSize = true;
            this.radio_Monitor2.Location = new System.Drawing.Point(123, 19);
            this.radio_Monitor2.Name = "radio_Monitor2";
            this.radio_Monitor2.Size = new System.Drawing.Size(69, 17);
            this.radio_Monitor2.TabIndex = 1;
            this.radio_Monitor2.Text = "Monitor 2";
            this.radio_Monitor2.UseVisualStyleBackColor = true;
            // 
            // radio_Monitor1
            // 
            this.radio_Monitor1.AutoSize = true;
            this.radio_Monitor1.Checked = true;
            this.radio_Monitor1.Cursor = System.Windows.Forms.Cursors.Default;
            this.radio_Monitor1.Location = new System.Drawing.Point(18, 19);
            this.radio_Monitor1.Name = "radio_Monitor1";
            this.radio_Monitor1.Size = new System.Drawing.Size(69, 17);
            this.radio_Monitor1.TabIndex = 0;
            this.radio_Monitor1.TabStop = true;
            this.radio_Monitor1.Text = "Monitor 1";
            this.radio_Monitor1.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.ForeColor = System.Drawing.Color.Black;
            this.button4.Location = new System.Drawing.Point(177, 241);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(92, 21);
            this.button4.TabIndex = 61;
            this.button4.Text = "< Desktop Size";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.ForeColor = System.Drawing.Color.Green;
            this.button3.Location = new System.Drawing.Point(218, 295);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(51, 21);
            this.button3.TabIndex = 60;
            this.button3.Text = "Stats";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cmd_Next
            // 
            this.cmd_Next.ForeColor = System.Drawing.Color.Green;
            this.cmd_Next.Location = new System.Drawing.Point(218, 268);
            this.cmd_Next.Name = "cmd_Next";
            this.cmd_Next.Size = new System.Drawing.Size(51, 21);
            this.cmd_Next.TabIndex = 48;
            this.cmd_Next.Text = "Log";
            this.cmd_Next.UseVisualStyleBackColor = true;
            this.cmd_Next.Click += new System.EventHandler(this.cmd_Next_Click);
            // 
            // trackBar_Speed
            // 
            this.trackBar_Speed.AutoSize = false;
            this.trackBar_Speed.Location = new System.Drawing.Point(156, 386);
            this.trackBar_Speed.Maximum = 20;
            this.trackBar_Speed.Minimum = 1;
            this.trackBar_Speed.Name = "trackBar_Speed";
            this.trackBar_Speed.Size = new System.Drawing.Size(89, 30);
            this.trackBar_Speed.TabIndex = 59;
            this.trackBar_Speed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_Speed.Value = 10;
            this.trackBar_Speed.Visible = false;
            this.trackBar_Speed.Scroll += new System.EventHandler(this.trackBar_Speed_Scroll);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Tribes.Properties.Resources.Archon;
            this.pictureBox2.Location = new System.Drawing.Point(88, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(89, 28);
            this.pictureBox2.TabIndex = 57;
            this.pictureBox2.TabStop = false;
            // 
            // txt_Comment
            // 
            this.txt_Comment.BackColor = System.Drawing.Color.Black;
            this.txt_Comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Comment.ForeColor = System.Drawing.Color.White;
            this.txt_Comment.Location = new System.Drawing.Point(168, 294);
            this.txt_Comment.Name = "txt_Comment";
            this.txt_Comment.Size = new System.Drawing.Size(44, 20);
            this.txt_Comment.TabIndex = 55;
            this.txt_Comment.Visible = false;
            // 
            // chk_ListIt
            // 
            this.chk_ListIt.AutoSize = true;
            this.chk_ListIt.BackColor = System.Drawing.Color.Black;
            this.chk_ListIt.Checked = true;
            this.chk_ListIt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_ListIt.ForeColor = System.Drawing.Color.Green;
            this.chk_ListIt.Location = new System.Drawing.Point(170, 274);
            this.chk_ListIt.Name = "chk_ListIt";
            this.chk_ListIt.Size = new System.Drawing.Size(42, 17);
            this.chk_ListIt.TabIndex = 56;
            this.chk_ListIt.Text = "List";
            this.chk_ListIt.UseVisualStyleBackColor = false;
            this.chk_ListIt.CheckedChanged += new System.EventHandler(this.chk_ListIt_CheckedChanged);
            // 
            // lbl_Height
            // 
            this.lbl_Height.AutoSize = true;
            this.lbl_Height.ForeColor = System.Drawing.Color.Green;
            this.lbl_Height.Location = new System.Drawing.Point(93, 244);
            this.lbl_Height.Name = "lbl_Height";
            this.lbl_Height.Size = new System.Drawing.Size(38, 13);
            this.lbl_Height.TabIndex = 54;
            this.lbl_Height.Text = "Height";
            // 
            // lbl_Width
            // 
            this.lbl_Width.AutoSize = true;
            this.lbl_Width.ForeColor = System.Drawing.Color.Green;
            this.lbl_Width.Location = new System.Drawing.Point(10, 244);
            this.lbl_Width.Name = "lbl_Width";
            this.lbl_Width.Size = new System.Drawing.Size(35, 13);
            this.lbl_Width.TabIndex = 53;
            this.lbl_Width.Text = "Width";
            // 
            // txt_Height
            // 
            this.txt_Height.Location = new System.Drawing.Point(132, 241);
            this.txt_Height.Name = "txt_Height";
            this.txt_Height.Size = new System.Drawing.Size(35, 20);
            this.txt_Height.TabIndex = 52;
            this.txt_Height.Text = "0";
            // 
            // txt_Width
            // 
            this.txt_Width.Location = new System.Drawing.Point(51, 241);
            this.txt_Width.Name = "txt_Width";
            this.txt_Width.Size = new System.Drawing.Size(36, 20);
            this.txt_Width.TabIndex = 51;
            this.txt_Width.Text = "0";
            // 
            // chk_x64
            // 
            this.chk_x64.AutoSize = true;
            this.chk_x64.BackColor = System.Drawing.Color.Transparent;
            this.chk_x64.Enabled = false;
            this.chk_x64.ForeColor = System.Drawing.Color.Green;
            this.chk_x64.Location = new System.Drawing.Point(13, 292);
            this.chk_x64.Name = "chk_x64";
            this.chk_x64.Size = new System.Drawing.Size(52, 17);
            this.chk_x64.TabIndex = 50;
            this.chk_x64.Text = "64 bit";
            this.chk_x64.UseVisualStyleBackColor = false;
            this.chk_x64.CheckedChanged += new System.EventHandler(this.chk_x64_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.ForeColor = System.Drawing.Color.Green;
            this.checkBox1.Location = new System.Drawing.Point(87, 274);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(66, 17);
            this.checkBox1.TabIndex = 49;
            this.checkBox1.Text = "Network";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cmd_cancel
            // 
            this.cmd_cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_cancel.ForeColor = System.Drawing.Color.Green;
            this.cmd_cancel.Location = new System.Drawing.Point(203, 156);
            this.cmd_cancel.Name = "cmd_cancel";
            this.cmd_cancel.Size = new System.Drawing.Size(68, 43);
            this.cmd_cancel.TabIndex = 47;
            this.cmd_cancel.Text = "Exit";
            this.cmd_cancel.UseVisualStyleBackColor = true;
            this.cmd_cancel.Click += new System.EventHandler(this.cmd_cancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Location = new System.Drawing.Point(10, 386);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 16);
            this.label2.TabIndex = 44;
            this.label2.Text = "Port";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(4, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 38);
            this.label1.TabIndex = 43;
            this.label1.Text = "Your Name";
            // 
            // txt_Name
            // 
            this.txt_Name.BackColor = System.Drawing.Color.DimGray;
            this.txt_Name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Name.ForeColor = System.Drawing.Color.Black;
            this.txt_Name.Location = new System.Drawing.Point(58, 38);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(212, 26);
            this.txt_Name.TabIndex = 42;
            this.txt_Name.Text = "Tester";
            // 
            // txt_IP
            // 
            this.txt_IP.BackColor = System.Drawing.Color.DimGray;
            this.txt_IP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_IP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_IP.ForeColor = System.Drawing.Color.Black;
            this.txt_IP.Location = new System.Drawing.Point(58, 73);
            this.txt_IP.Name = "txt_IP";
            this.txt_IP.Size = new System.Drawing.Size(211, 26);
            this.txt_IP.TabIndex = 40;
            this.txt_IP.Text = "127.0.0.1";
            // 
            // chk_Fullscreen
            // 
            this.chk_Fullscreen.AutoSize = true;
            this.chk_Fullscreen.BackColor = System.Drawing.Color.Transparent;
            this.chk_Fullscreen.Checked = true;
            this.chk_Fullscreen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Fullscreen.ForeColor = System.Drawing.Color.Green;
            this.chk_Fullscreen.Location = new System.Drawing.Point(87, 292);
            this.chk_Fullscreen.Name = "chk_Fullscreen";
            this.chk_Fullscreen.Size = new System.Drawing.Size(74, 17);
            this.chk_Fullscreen.TabIndex = 25;
            this.chk_Fullscreen.Text = "Fullscreen";
            this.chk_Fullscreen.UseVisualStyleBackColor = false;
            this.chk_Fullscreen.CheckedChanged += new System.EventHandler(this.chk_Fullscreen_CheckedChanged);
            // 
            // checkBoxPause
            // 
            this.checkBoxPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxPause.AutoSize = true;
            this.checkBoxPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPause.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPause.Location = new System.Drawing.Point(-560, 97);
            this.checkBoxPause.Name = "checkBoxPause";
            this.checkBoxPause.Size = new System.Drawing.Size(61, 17);
            this.checkBoxPause.TabIndex = 25;
            this.checkBoxPause.Text = "Pause";
            this.checkBoxPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBoxPause.UseVisualStyleBackColor = true;
            // 
            // checkBox_List
            // 
            this.checkBox_List.AutoSize = true;
            this.checkBox_List.BackColor = System.Drawing.Color.Black;
            this.checkBox_List.Checked = true;
            this.checkBox_List.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_List.ForeColor = System.Drawing.Color.Green;
            this.checkBox_List.Location = new System.Drawing.Point(13, 274);
            this.checkBox_List.Name = "checkBox_List";
            this.checkBox_List.Size = new System.Drawing.Size(57, 17);
            this.checkBox_List.TabIndex = 19;
            this.checkBox_List.Text = "Sound";
            this.checkBox_List.UseVisualStyleBackColor = false;
            this.checkBox_List.CheckedChanged += new System.EventHandler(this.checkBox_List_CheckedChanged);
            // 
            // cmd_Join
            // 
            this.cmd_Join.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmd_Join.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Join.ForeColor = System.Drawing.Color.Green;
            this.cmd_Join.Location = new System.Drawing.Point(102, 156);
            this.cmd_Join.Name = "cmd_Join";
            this.cmd_Join.Size = new System.Drawing.Size(95, 43);
            this.cmd_Join.TabIndex = 39;
            this.cmd_Join.Text = "Join";
            this.cmd_Join.UseVisualStyleBackColor = true;
            this.cmd_Join.Click += new System.EventHandler(this.button7_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(13, 156);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(83, 43);
            this.button1.TabIndex = 33;
            this.button1.Text = "Game";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cmd_Pause
            // 
            this.cmd_Pause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_Pause.ForeColor = System.Drawing.Color.Black;
            this.cmd_Pause.Location = new System.Drawing.Point(113, 156);
            this.cmd_Pause.Name = "cmd_Pause";
            this.cmd_Pause.Size = new System.Drawing.Size(84, 43);
            this.cmd_Pause.TabIndex = 58;
            this.cmd_Pause.Text = "Pause";
            this.cmd_Pause.UseVisualStyleBackColor = true;
            this.cmd_Pause.Visible = false;
            this.cmd_Pause.Click += new System.EventHandler(this.cmd_Pause_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Green;
            this.label3.Location = new System.Drawing.Point(1, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 50);
            this.label3.TabIndex = 45;
            this.label3.Text = "Server     IP";
            // 
            // ClientGUI1
            // 
            this.AcceptButton = this.cmd_Host;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1046, 619);
            this.Controls.Add(this.pan_Report);
            this.Controls.Add(this.pan_Game);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ClientGUI1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dark Age of Archon - Quest for the holy Grail Beta 1.25";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ClientGUI1_MouseUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ClientGUI1_MouseClick);
            this.Shown += new System.EventHandler(this.ClientGUI1_Shown);
            this.Activated += new System.EventHandler(this.ClientGUI1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ClientGUI1_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ClientGUI1_MouseDown);
            this.Move += new System.EventHandler(this.ClientGUI1_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Resize += new System.EventHandler(this.ClientGUI1_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ClientGUI1_MouseMove);
            this.pan_Game.ResumeLayout(false);
            this.pan_Game.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Distance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_LifeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Veteran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Typ)).EndInit();
            this.pan_Report.ResumeLayout(false);
            this.pan_Report.PerformLayout();
            this.grp_Monitor.ResumeLayout(false);
            this.grp_Monitor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Speed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
