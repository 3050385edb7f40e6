/*
 * Holds the state of a Windows Forms game client and the loot drop logic built on it. Most of the
 * file is public fields (map generation counts, game flags, network and thread handles, cursors,
 * form controls) that other code reads and writes directly, plus P/Invoke bindings into the native
 * DXC library for display, sound and input. InitLootTyp fills the loot type table LT and resets
 * the Loot list. DoLoot then rolls random drops near a map cell, picks a type index into LT from
 * the drop rate and the current Round, and stores each drop through AddLoot. InitLootTyp must run
 * before DoLoot, which indexes LT up to 36 and appends to Loot.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public int wcx;
		public int wcy;
		public int pl2x;
		public int pl2y;
		public int DungeonSaved;
		public bool bPause;
		public bool bHelp;
		public bool bKeyHint;
		public bool bTreasureHint;
		public bool bPotionHint;
		public bool bShootHint;
		public int SpeedFactor;
		public int PeonSelected;
		public int TCSelected;
		public int StartPeons;
		public int LevelCtr;
		public int FoodRate;
		public int WoodRate;
		public int StoneRate;
		public int IronRate;
		public int AIDifficulty;
		public int TagLen;
		public int TEST;
		public int TEST2;
		/// <summary>
		/// Logging threshold for the loot code: AddLoot and the artefact drop log only when it is
		/// above 3, the diamond drop when it is above 2.
		/// </summary>
		public int DETAIL;
		public int TESTSCENE;
		public int Controller;
		public bool bCursorInside;
		public bool bSHOWAIRES;
		public int TestPhase;
		public int ProductionTimeMultiplicator;
		public bool bLoadLevel;

		public int MAXOIL;
		public int vx;
		public int vy;
		public int vdx;
		public int vdy;

		private int DW;
		private int DH;
		public int randctr;
		public int randakt;
		public bool bPirateCamp;
		public bool bCentralWyvern;
		public bool bMaximize;
		public bool bRevealMap;
		public bool bCooperative;
		public bool bNomad;
		public bool bClassic;
		public int GameSpeed;
		public bool bWinner;
		public bool bHighScoreReached;
		public bool bHighScoreCheated;
		public bool bInternetHiScore;
		public bool bInternetHiScoreLoaded;
		public bool bInternetHiScoreLoading;
		public bool bInternetHiScoreHint;

		public int SuperAggro;


		public int Ocean;
		public int DarkBrownAreas;
		public int LightBrownAreas;
		public int BrightSandAreas;
		public int Palms;

		public int Hills;
		public int Pools;
		public int Forests;
		public int Conifers;
		public int SandAreas;
		public int LeafTrees;
		public int GrowingFirs;
		public int GrowingBushes;
		public int Bushes;
		public int Berries;
		public int Rabbits;
		public int Chicken;
		public int Sheep;
		public int Mushroom;
		public int Sarkophags;
		public int Stones;
		public int Riverlength;
		public int LeafStorms;
		public int Diamonds;
		public int HerbRunes;
		public int Chests;
		public int Birds;
		public int Fish;
		public int BallFish;

		public int SFood;
		public int SWood;
		public int SStone;
		public int SGold;
		public int SIron;
		public int SMana;
		public int WildGrain;
		public int Spider;

		public int WerBears;
		public int Wolves;
		public int WhiteWerBears;
		public int OldHouses;
		public int CaveBears;
		public int Minotaurs;
		public int Ghosts;
		public int Dinos;
		public int Archepopterixs;
		public int Skeletons;
		public int TombStones;
		public int LavaGolems;
		public int StartingRanks;

		public int ArcheopterixNests;
		public int DinoNests;
		public int RessourceMultiplier;
		public int RainDrops;
		public bool bDeathMatch;
		public int TidenHub;
		public int MapSize;
		public int Artefacts;
		public int Totem;

		private ServerForm1 sf;
		private int port;
		private string IP;
		public string LoginName;

		private IContainer components;
		public System.Windows.Forms.Timer timer1;

		public Display D;
		public int iWaiting4Others = 0;

		// Network
		private bool bHost;
		public bool bOnline;
		private int iPlayersOnline;
		private int TotalWaiting;
		public int plnr;
		public int colorselectnr;
		public Mutex mut3;
		public bool WorkerAlive;
		public bool bRunning;
		private bool bServerStarted;
		public int Seed;
		public Random rand;
		public bool bDoubleSize;
		public bool bFull;
		public bool bQuartett;
		public bool bNetwork;
		private int RowMax;

		/// <summary>
		/// DoLoot reads this counter modulo 5, 15, 20 and 30 to swap ordinary drops for special
		/// items, so a drop's result depends on which round it happens in.
		/// </summary>
		public int Round;

		// Aktualisierungs Thread
		private Thread GameThread;
		private Thread VideoThread;
		private Thread LobbyThread;

		public int Phase;
		public int Dungeon;
		public bool bGameOver;
		public bool bLoadedGameOver;
		public int PlayerMax;
		public int JoyStickMax;
		public ArrayList Player;
		public ArrayList Monster;
		public ArrayList Score;
		public ArrayList HiScore;
		public ArrayList WorldHiScore;
		public ArrayList TCT;
		public ArrayList PT;
		public ArrayList RT;
		public ArrayList RES;
		public ArrayList MT;
		public ArrayList ST;
		public ArrayList UT;
		public ArrayList AT;
		/// <summary>
		/// Loot type table filled by InitLootTyp. An entry's position is the Typ number that DoLoot
		/// chooses and stores in each LootItem, so inserting or reordering entries changes every
		/// numeric Typ used in DoLoot.
		/// </summary>
		public ArrayList LT;
		/// <summary>
		/// Dropped loot items in the world. AddLoot overwrites slots whose Modus is 3 and otherwise
		/// appends, so a returned index stays valid while its slot is in use and the list never
		/// shrinks here.
		/// </summary>
		public ArrayList Loot;
		public ArrayList APO;
		public ArrayList Rain;
		public ArrayList TileRain;
		public ArrayList Group;
		public ArrayList Formation;
		public ArrayList Distance;
		public ArrayList OrderList;
		private int mx;
		private int my;
		private bool bStart;
		private int joymin;
		public Mutex mut;
		private int Tiefx;
		private int Tiefy;
		private int TiefGroesse;
		private int TiefCtr;
		private int TileTiefx;
		private int TileTiefy;
		private int TileTiefGroesse;
		private int TileTiefCtr;
		private int ScoreTable;
		private int TelePortCtr;
		public int Alarm;
		public int AlarmX;
		public int AlarmY;
		private int LastOhh;
		private int DebugPhase;
		private int MaxTilesOld;
		private int pl1x;
		private int pl1y;
		private int tmpAni;
		private int UpdateCtr;

		/// <summary>
		/// Tile size in pixels; both dimensions are 32.
		/// </summary>
		private const int tileWidth = 32;
		private const int tileHeight = 32;

		/// <summary>
		/// DoLoot reads dirx and diry at indices 0 to 7 as offsets to the eight cells around a
		/// position, so both arrays need at least eight entries.
		/// </summary>
		public int[] dirx;
		public int[] diry;
		public float[] dirz;

		// Graphics
		private TileInstance[] visibleTiles;

		// Input Fields
		public bool[,] Input1;
		public bool[,] Input2;
		public bool[,] Input3;

		// Optionen nur zur Fabrik
		public int MAXX;
		public int MAXY;
		private int detrigger1;
		private int detrigger2;
		private int detrigger3;
		private int detrigger4;

		private int MaxTrigger;

		// Map Data
		public int[,] Quarter;

		public int MonsterMax;
		public int MonsterTotal;
		public int MonsterStep;
		public int MonsterRound;
		public int MonsterCtr;
		public int Burwor;
		public int Garwor;
		public int Tohrwor;
		public int Aggro;
		public bool bFastest;
		public bool bDSD;
		public bool bWorluk;
		public int WorlukSound;
		public int WorlukAggro;
		public bool bWizard;
		public int WizardAggro;
		public bool bEscaped;
		public int iDoubleScore;
		private int Ways;
		public bool bWorlord;
		private int soiler;
		private int harvester;
		private int iWindMill;
		private int iMilit;
		private int iMilitIdle;
		private int iDungeonMilit;
		public int SoundCtr;
		public int HiScoreEntry;
		public int TotalTiles;
		public bool bApokalypse;
		public int ApokalypseCtr;
		public int ApokalypseIntervall;
		public int PirateCtr;
		public bool bBuildCursor;

		public int iBaustelle;

		// The Final Countdown
		private int ThunderX;
		private int ThunderY;
		private int ThunderCtr;

		// Mouse Cursor Images
		public int CursorNr;
		public Cursor CursorArrow;
		public Cursor CursorArrowWP;
		public Cursor CursorWood;
		public Cursor CursorStone;
		public Cursor CursorGold;
		public Cursor CursorIron;
		public Cursor CursorBerry;
		public Cursor CursorMushroom;
		public Cursor CursorNo;
		public Cursor CursorHand;
		public Cursor CursorNoSelect;
		public Cursor CursorPray;
		public Cursor CursorMeat;
		public Cursor CursorFish;
		public Cursor CursorDungeon;
		public Cursor CursorDungeon2;
		public Cursor CursorDungeonNoSelect;
		public Cursor CursorBuild;
		public Cursor[] CursorFight;
		public Cursor CursorHandDown;
		public Cursor CursorSchaufel;
		public Cursor CursorGrain;
		public Cursor CursorVino;
		public Cursor CursorHammer;
		public Cursor CursorMystery;
		public Cursor CursorMine;
		public Cursor CursorBasket;
		public Cursor CursorBearTrap;
		public Cursor CursorTileHagel;

		public Cursor CursorLeft;
		public Cursor CursorRight;
		public Cursor CursorDown;
		public Cursor CursorUp;
		public Cursor CursorOil;
		public Cursor CursorShift;
		public Cursor CursorControl;

		public Cursor CursorSCDown;

		public bool bScrollLeft;
		public bool bScrollRight;
		public bool bScrollUp;
		public bool bScrollDown;

		public string[] Title;
		public string[] RomanRank;
		public string[] StanceText;
		public string[] UpgradeColor;

		public int MAX_Lab;
		public TileLocation[,] gameBoard;
		public int DisplayCtr;
		public string DisplayText;
		public int DisplayCtr2;
		public string DisplayText2;
		public int SelectedRound;
		public bool bMap;
		public ArrayList DisplayButton;
		private int ScreenTop;
		private int ScreenBottom;
		private int ScreenRight;
		private int ScreenLeft;
		public float zoomFactor;
		private int MaxMetaTileCtr;
		private int LastClickRound;

		private bool bRMouseDown;
		private bool bLMouseDown;
		public bool bMouseDown;

		private int cx1;
		private int cy1;
		private int cx2;
		private int cy2;
		private int sx;
		private int sy;
		private int tmph;
		private int tmph2;
		private int dxx;
		private int dxy;

		// other
		private int Adapter;
		private int IconAniCtr;
		private Icon Icon1;
		private Icon Icon2;
		private Icon Icon3;
		private Icon Icon4;
		private Icon Icon5;
		private Icon Icon6;
		private Icon Icon7;
		private int LastShowPeonRound;
		private int LastShowPeonTyp;
		private int LastShowTCTyp;
		private int OldTCSelected;
		private int LastShowPeonNr;
		private int lastVeteran;
		private int RadarRefresh;
		private bool bLastOnlyWorker;
		private bool bFirstShow;
		private int OldRound;
		private int oldIconAni;
		private bool bIntro;
		private int iGroup;
		private System.Windows.Forms.Button cmd_Join;
		private System.Windows.Forms.ListBox lst_Report;
		private System.Windows.Forms.CheckBox chk_Fullscreen;
		public System.Windows.Forms.CheckBox checkBoxPause;
		public System.Windows.Forms.Panel pan_Report;
		public System.Windows.Forms.CheckBox checkBox_List;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox txt_IP;
		public System.Windows.Forms.TextBox txt_Name;
		public System.Windows.Forms.TextBox txt_Port;
		private System.Windows.Forms.Button cmd_cancel;
		private System.Windows.Forms.ComboBox comboBoxIP;
		private System.Windows.Forms.Button cmd_Host;
		private System.Windows.Forms.Button cmd_Next;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.TextBox txt_Height;
		private System.Windows.Forms.TextBox txt_Width;
		public System.Windows.Forms.CheckBox chk_x64;
		private System.Windows.Forms.Label lbl_Height;
		private System.Windows.Forms.Label lbl_Width;
		private System.Windows.Forms.TextBox txt_Comment;
		public System.Windows.Forms.CheckBox chk_ListIt;
		private System.Windows.Forms.Panel pan_Game;
		private System.Windows.Forms.Label lbl_Typ;
		private System.Windows.Forms.PictureBox pic_LifeBar;
		private System.Windows.Forms.PictureBox pic_Typ;
		private System.Windows.Forms.ImageList img_Typ96;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.ImageList img_Typ48;
		private System.Windows.Forms.Button cmd_Home;
		private System.Windows.Forms.Button cmd_Idle;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button cmd_Alarm;
		private System.Windows.Forms.Button cmd_AllIdle;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.ListView lst_Game;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.PictureBox pic_Veteran;
		private System.Windows.Forms.ImageList img_Typ16;
		private System.Windows.Forms.Panel pan_Radar;
		public System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button cmd_GoNow;
		private System.Windows.Forms.Label lbl_Mana;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lbl_OnBoard;
		private System.Windows.Forms.Button cmd_Group;
		private System.Windows.Forms.TrackBar trackBar_Distance;
		private System.Windows.Forms.ComboBox cb_Formation;
		private System.Windows.Forms.ImageList img_LifeBar96;
		private System.Windows.Forms.ListView lst_OrderList;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		public System.Windows.Forms.Button cmd_Pause;
		private System.Windows.Forms.TrackBar trackBar_Speed;
		public System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.GroupBox grp_Monitor;
		private System.Windows.Forms.RadioButton radio_Monitor2;
		private System.Windows.Forms.RadioButton radio_Monitor1;
		private System.Windows.Forms.Button cmd_Settings;
		private bool bDungeon;
		private bool bDungeon2;
		private int Pathx1;
		private int Pathy1;
		private int Pathx2;
		private int Pathy2;
		private bool PathAir;
		private bool PathMarine;
		private int tst;
		private int PathMax;
		private int DestX;
		private int DestY;
		private int DestDir;

		/// <summary>
		/// Every extern below binds to the native DXC library; SetLastError lets callers read the
		/// native error code through Marshal.GetLastWin32Error after a call. InitDX receives window
		/// handles as plain int values.
		/// </summary>
		[DllImport("DXC", SetLastError = true)]
		private static extern void InitDX(int hWnd, int hWnd2, int w, int h, bool bFull, int Adapter);
		[DllImport("DXC", SetLastError = true)]
		private static extern void CloseDX();
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetReady();
		[DllImport("DXC", SetLastError = true)]
		private static extern void SetTest(int t);
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetVideoWidth();
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetVideoHeight();
		[DllImport("DXC", SetLastError = true)]
		private static extern void SetVideoBackColor(int r, int g, int b);
		[DllImport("DXC", SetLastError = true)]
		private static extern void SetTitle(int Round, int peons, int maxpeons, int food, int wood, int sone, int iron, int gold, int power, bool bSkybox);
		[DllImport("DXC", SetLastError = true)]
		private static extern void ApocalypseNow();
		[DllImport("DXC", SetLastError = true)]
		private static extern void SettilesEnabled(bool b);
		[DllImport("DXC", SetLastError = true)]
		private static extern void ClearTiles();
		[DllImport("DXC", SetLastError = true)]
		private static extern void AddTile(float x, float y, float z, int t, int w, int h, bool Step48);
		[DllImport("DXC", SetLastError = true)]
		private static extern int FlushTiles(bool bDoubleSize);
		[DllImport("DXC", SetLastError = true)]
		private static extern int InitDirectSound();
		[DllImport("DXC", SetLastError = true)]
		private static extern void PlayLobbySound(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern int PlayFightSound2(int x, int y, int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern bool PlayCSound(int nr, int f, int p, int v, bool bLooped);
		[DllImport("DXC", SetLastError = true)]
		private static extern int PlayFrequencySound2(int x, int y, int nr, int f);
		[DllImport("DXC", SetLastError = true)]
		private static extern int PlayLoopSound(int x, int y, int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern void StopSound(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern void ControlCSound(int nr, int f, int p, int v);
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetSoundlistCount();
		[DllImport("DXC", SetLastError = true)]
		private static extern void FreeDirectSound();
		[DllImport("DXC", SetLastError = true)]
		private static extern void SetMute(bool bmute);
		[DllImport("DXC", SetLastError = true)]
		private static extern int ReplaceSound(int nr, int wnr);
		[DllImport("DXC", SetLastError = true)]
		private static extern int InitializeInputDevices();
		[DllImport("DXC", SetLastError = true)]
		private static extern bool ReadImmediateData();
		[DllImport("DXC", SetLastError = true)]
		private static extern bool CheckKey(int k);
		[DllImport("DXC", SetLastError = true)]
		private static extern void FreeDirectInput();
		[DllImport("DXC", SetLastError = true)]
		private static extern int ReadJoyStick(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetJoyX(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetJoyY(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetJoyX2(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetJoyY2(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetJoyFire1(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetJoyFire2(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetJoyFire3(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetJoyFire4(int nr);
		[DllImport("DXC", SetLastError = true)]
		private static extern bool ReadImmediateMouseData();
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetMouseX();
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetMouseY();
		[DllImport("DXC", SetLastError = true)]
		private static extern int GetMouseZ();
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetMouseButton1();
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetMouseButton2();
		[DllImport("DXC", SetLastError = true)]
		private static extern bool GetMouseButton3();

		/// <summary>
		/// Rebuilds the loot type table in a fixed order and replaces the Loot list with an empty
		/// one, so any items already dropped are discarded. A single LootTyp variable is reused:
		/// each entry is filled in and added before the next assignment.
		/// </summary>
		public void InitLootTyp()
		{
			LT = new ArrayList();
			LootTyp nLT = default(LootTyp);
			// ##########################################################
			nLT.Name = "5 Gold";
			// Index 0 to 2, the gold piles; the two lowest drop rate bands in DoLoot pick only
			// from indices 0, 1, 3 and 4.
			nLT.Animation = 6285;
			LT.Add(nLT);
			nLT.Name = "25 Gold";
			nLT.Animation = 6255;
			LT.Add(nLT);
			nLT.Name = "100 Gold";
			nLT.Animation = 6225;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Strong Heal Potion";
			// Indices 3 and 4; these are the highest Typ values that escape the Round-based
			// upgrade in DoLoot, which only touches Typ above 4.
			nLT.Animation = 5835;
			LT.Add(nLT);
			nLT.Name = "Strong Mana Potion";
			nLT.Animation = 5841;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Magic Sword";
			// Indices 5 to 9. These and every entry after them can be replaced by an upgrade when
			// a drop happens on a round divisible by 5 or 15.
			nLT.Animation = 6261;
			LT.Add(nLT);
			nLT.Name = "Magic Armor";
			nLT.Animation = 6291;
			LT.Add(nLT);
			nLT.Name = "Magic Bow";
			nLT.Animation = 6231;
			LT.Add(nLT);
			nLT.Name = "Magic Staff";
			nLT.Animation = 6735;
			LT.Add(nLT);
			nLT.Name = "Magic Great Sword";
			nLT.Animation = 6705;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Heal Drink";
			nLT.Animation = 5835;
			LT.Add(nLT);
			nLT.Name = "Mana Drink";
			nLT.Animation = 5841;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Heal Potion";
			nLT.Animation = 5835;
			LT.Add(nLT);
			nLT.Name = "Magic Potion";
			nLT.Animation = 5841;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Good Healing";
			nLT.Animation = 5835;
			LT.Add(nLT);
			nLT.Name = "Better Mana";
			nLT.Animation = 5841;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Candles";
			nLT.Animation = 6741;
			LT.Add(nLT);
			nLT.Name = "Excalibur";
			nLT.Animation = 6705;
			LT.Add(nLT);
			nLT.Name = "Venom";
			nLT.Animation = 6711;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Green Diamond";
			// Indices 19 to 21. The diamond roll in DoLoot adds a RandNext(4) offset to 19, so an
			// offset of 3 reaches index 22, the next entry.
			nLT.Animation = 8055;
			LT.Add(nLT);
			nLT.Name = "Red Diaond";
			nLT.Animation = 5355;
			LT.Add(nLT);
			nLT.Name = "Blue Diamond";
			nLT.Animation = 8955;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Herb Rune";
			// Index 22 is followed by the containers at 23 to 28. DoLoot never selects these by
			// number, but they still count toward LT.Count.
			nLT.Animation = 18000;
			LT.Add(nLT);
			nLT.Name = "Basket";
			nLT.Animation = 18090;
			LT.Add(nLT);
			nLT.Name = "Plant Chest";
			nLT.Animation = 18105;
			LT.Add(nLT);
			nLT.Name = "Wooden Chest";
			nLT.Animation = 18120;
			LT.Add(nLT);
			nLT.Name = "Red Chest";
			nLT.Animation = 18135;
			LT.Add(nLT);
			nLT.Name = "Sarkophag";
			// Indices 27 and 28 share this name but use different animations; all lookups go by
			// index, so both entries are kept apart.
			nLT.Animation = 8025;
			LT.Add(nLT);
			nLT.Name = "Sarkophag";
			nLT.Animation = 8040;
			LT.Add(nLT);
			// ##########################################################
			nLT.Name = "Magic Shield";
			// Index 29 is the round-divisible-by-5 upgrade, 30 the artefact drop, 31 to 34 the
			// round-divisible-by-15 upgrades, and 35 and 36 the overrides for drop rates of 50 and
			// above. 37 to 39 are not chosen by any fixed index in DoLoot.
			nLT.Animation = 428;
			LT.Add(nLT);
			nLT.Name = "Ranjana";
			nLT.Animation = 4944;
			LT.Add(nLT);
			nLT.Name = "Magic Helmet";
			nLT.Animation = 27876;
			LT.Add(nLT);
			nLT.Name = "Magic Plate Helmet";
			nLT.Animation = 27876;
			LT.Add(nLT);
			nLT.Name = "Indy Hat";
			nLT.Animation = 27870;
			LT.Add(nLT);
			nLT.Name = "7 Miles Boots";
			nLT.Animation = 8949;
			LT.Add(nLT);
			nLT.Name = "Life Ring";
			nLT.Animation = 1794;
			LT.Add(nLT);
			nLT.Name = "Mana Ring";
			nLT.Animation = 18114;
			LT.Add(nLT);
			nLT.Name = "Hand Grenade";
			nLT.Animation = 5349;
			LT.Add(nLT);
			nLT.Name = "Holy Hand Grenade";
			nLT.Animation = 18144;
			LT.Add(nLT);
			nLT.Name = "Holy Grail";
			nLT.Animation = 18084;
			LT.Add(nLT);

			// ##########################################################
			Loot = new ArrayList();
			// Logs every type with its index so the numbers hard-coded in DoLoot can be checked
			// against the table, ending with the total, which is 40.
			for (int i = 0; i < LT.Count; i++)
			{
				nLT = (LootTyp)LT[i];
				Report(nLT.Name + ": " + i);
			}
			Report(LT.Count + " Typs of Loot loaded.");
		}

		/// <summary>
		/// Stores a loot item and returns its index in Loot. The first slot with Modus 3 is
		/// overwritten; if there is none, the item is appended. The caller's item is placed as
		/// given, with no check on its fields.
		/// </summary>
		public int AddLoot(LootItem li)
		{
			int i = 0;
			int nr = 0;
			bool bFound;
			int tmp;
			bFound = false;
			// The !bFound test ends the scan after the first reusable slot. nr is captured inside
			// the body, so the loop's final i++ does not shift the returned index.
			for (i = 0; !bFound && i < Loot.Count; i++)
			{
				if (((LootItem)Loot[i]).Modus == 3)
				{
					Loot[i] = li;
					bFound = true;
					if (DETAIL > 3)
						Report("Loot " + i + " recycled:" + li.Typ);
					nr = i;
				}
			}
			if (!bFound)
			{
				// ArrayList.Add returns the position of the new element, which equals the old
				// Count.
				tmp = Loot.Add(li);
				if (DETAIL > 3)
					Report("Loot " + tmp + " added !!" + li.Typ);
				nr = tmp;
			}
			return (nr);
		}
		/// <summary>
		/// Makes up to three independent rolls for a defeated or opened position x, y: a general
		/// drop placed on a free neighbouring cell, then either a diamond or, only if the diamond
		/// roll fails, an artefact, both placed on the cell itself. droprate widens every roll and
		/// selects the type band. The new items go through AddLoot; their indices are not kept.
		/// </summary>
		public void DoLoot(int x, int y, int droprate)
		{
			int x2;
			int dr;
			dr = droprate;

			int c;
			int dv;
			// The general drop and the diamond roll use the same droprate against different bounds
			// (100 and 200), so one call can produce both items.
			if (RandNext(100) < dr)
			{
				bool bFound = false;
				// The direction search starts at a random index and walks all eight neighbours
				// with wrap-around, e.g. a start of 6 tests 6, 7, 0, 1 and so on up to 5.
				dv = RandNext(8);
				for (c = 0; c < 8; c++)
				{
					if (!bFound)
					{
						x2 = (c + dv) % 8;
						// The first neighbour for which FreeWay does not return 4 is taken. If all
						// eight return 4, dv keeps its random starting value and the item still
						// lands on that neighbour.
						if (FreeWay(x + dirx[x2], y + diry[x2], 0, false) != 4)
						{
							bFound = true;
							dv = x2;
						}
					}
				}
				LootTyp cLT;
				int tmp;
				tmp = 10;
				int Typ;

				// Lowest band: switch cases 0 and 1 give index 1 (25 Gold) and 3 (Strong Heal
				// Potion); every other result gives index 0 (5 Gold).
				if (dr < 10)
				{
					switch (RandNext(4))
					{
						case 0:
							Typ = 1;
							break;
						case 1:
							Typ = 3;
							break;
						default:
							Typ = 0;
							break;
					}
				}
				else
					if (dr < 20)
				{
					// For droprate 10 to 19: case 0 gives index 1, cases 1, 3 and 4 give index 3,
					// case 2 gives index 4, and any other result gives index 0.
					switch (RandNext(7))
					{
						case 0:
							Typ = 1;
							break;
						case 1:
						case 3:
						case 4:
							Typ = 3;
							break;
						case 2:
							Typ = 4;
							break;
						default:
							Typ = 0;		//Nothing
							break;
					}
				}
				else
					if (dr < 30)
						Typ = RandNext(6);
						else
					if (dr < 40)
						Typ = RandNext(8);
					else
					if (dr < 60)
						Typ = RandNext(9);
					else
						Typ = RandNext(tmp);

				// Loot erhöhen
				if (Typ>4)
				{
					// Upgrade for Typ above 4. Example: droprate 80 on Round 45 meets 45 % 15 ==
					// 0; droprate is not below 75, and 45 % 30 is 15, so Typ becomes 34. On Round
					// 60 the same rate gives 33, because 60 % 30 == 0. A round divisible by 5 but
					// not by 15 gives 29.
					if (Round % 15 == 0)

					{
						if (dr < 50)
							Typ = 31;
						else if (dr < 75)
							Typ = 32;
						else if (Round % 30 == 0)
							Typ = 33;
						else
							Typ = 34;
					}
					else if (Typ > 4 && Round % 5 == 0)
						Typ = 29;
				}

				// This check runs after the upgrade and applies to any Typ, including 0 to 4.
				// Continuing the Round 60 example, droprate 80 meets 60 % 20 == 0, so the 33
				// chosen above is replaced by 35. Round 61 would give 36.
				if (dr >= 50)
				{
					if (Round % 20 == 0)
						Typ = 35;
					if (Round % 20 == 1)
						Typ = 36;
				}

				// The chosen Typ is used directly as an index into LT; the largest value this
				// branch can set by number is 36.
				cLT = (LootTyp)LT[Typ];
				LootItem cLoot = default(LootItem);
				cLoot.Typ = Typ;
				cLoot.Animat = cLT.Animation;
				// The general drop is placed on the neighbour chosen by the direction search, and
				// that direction is stored with it.
				cLoot.x = x + dirx[dv];
				cLoot.y = y + diry[dv];
				cLoot.dir = dv;
				cLoot.Modus = 0; //Just Dropped
				cLoot.Ctr = 0;

				AddLoot(cLoot);
			}
			// Diamonds
			if (RandNext(200) < dr)
			{
				int Typ;
				Typ = 19 + RandNext(4);
				LootTyp cLT = (LootTyp)LT[Typ];
				LootItem cLoot = default(LootItem);
				cLoot.Typ = Typ;
				// Unlike the other drops, Animat is set to 1 here, not to the type's Animation
				// value, and the item starts with Modus 7 on the source cell itself.
				cLoot.Animat = 1;
				cLoot.x = x;
				cLoot.y = y;
				cLoot.dir = 0;
				cLoot.Modus = 7; //Landed
				cLoot.Ctr = 0;

				AddLoot(cLoot);
				if (DETAIL > 2)
					Report("Loot " + Typ + " added !!");
			}
			else
				// Artefacts
				if (RandNext(20000) < dr)
				{
				int Typ;
				Typ = 30;
				LootTyp cLT = (LootTyp)LT[Typ];
				LootItem cLoot = default(LootItem);
				cLoot.Typ = Typ;
				cLoot.Animat = cLT.Animation;
				cLoot.x = x;
				cLoot.y = y;
				cLoot.dir = 0;
				cLoot.Modus = 5; //wahrscheinlichkeit garantieren
				// Ctr starts at a random RandNext(10) value instead of 0, together with Modus 5.
				cLoot.Ctr = RandNext(10);

				AddLoot(cLoot);
				if (DETAIL > 3)
					Report("Artefact " + x + ":" + y + " added !!");
			}
		}
	}
}
