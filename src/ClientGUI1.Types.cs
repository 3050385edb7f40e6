/*
 * Declares the mutable data records nested in ClientGUI1, an enum of tile numbers and two delegate
 * types, with no behavior of their own. Every record is a struct of public fields. Assigning one,
 * passing it or reading it back from an ArrayList copies the whole value, while any ArrayList or
 * string field inside stays a reference shared by every copy. Each default instance has all
 * numbers zero, all flags false and every list and string null, and no constructors exist to give
 * other starting values. The TileIndex enum stacks into TileLocation layers, while TileInstance
 * keeps its tile number as a plain int.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds only a position pair and a Typ number; default(ApokalypseItem) is (0, 0) with Typ
		/// 0.
		/// </summary>
		public struct ApokalypseItem
		{
			public int x;
			public int y;
			public int Typ;
		}
		/// <summary>
		/// X and Y are float while W and H are int, so a position can sit between whole units;
		/// mixing them in arithmetic promotes W and H to float.
		/// </summary>
		public struct ButtonTile
		{
			public int Typ;
			public float X;
			public float Y;
			public int W;
			public int H;
		}
		/// <summary>
		/// Char1 to Char3 are int fields, not char, so showing them as text needs an explicit cast
		/// for each one.
		/// </summary>
		public struct HiScoreTyp
		{
			public int Score;
			public int Char1;
			public int Char2;
			public int Char3;
		}
		/// <summary>
		/// Ctr, Animat and dir start at zero for a new item, so any countdown or frame stepping
		/// begins from 0 unless set.
		/// </summary>
		public struct LootItem
		{
			public int x;
			public int y;
			public int Modus;
			public int Typ;
			public int Ctr;
			public int Animat;
			public int dir;
		}
		public struct LootTyp
		{
			public string Name;
			public int Animation;
		}
		/// <summary>
		/// Despite the Typ suffix this record holds per-instance state (position, movement,
		/// counters, Live), unlike TMonsterTyp, which holds the fixed settings; the Typ field here
		/// is just an int and nothing in this struct ties it to a TMonsterTyp.
		/// </summary>
		public struct MonsterTyp
		{
			public int x;
			public int y;
			public int dx;
			public int dy;
			public int dir;
			public int OldDir;
			public int Modus;
			public int Typ;
			public int Live;
			public int Magic;
			public int Animat;
			public int FireCtr;
			public int fx;
			public int fy;
			public int fdx;
			public int fdy;
			public int fdir;
			public int fmode;
			public int flen;
			public int fTribe;
			public int fPeon;
			public int Animationctr;
			public int CountDown;
			public int StealthCtr;
			public int Aggro;
			public int RebirthCtr;
			public int RIP;
		}
		/// <summary>
		/// A Peon read from an ArrayList is an unboxed copy, so changing its fields leaves the
		/// stored item untouched until the copy is written back to the same index. The copy still
		/// points at the same WP and L lists, so Add or Remove on them shows up in the stored item
		/// at once.
		/// </summary>
		public struct Peon
		{
			public int X;
			public int DX;
			public int ResX;
			public int OldX;
			public int Y;
			public int DY;
			public int ResY;
			public int OldY;
			public int X32;
			public int Y32;
			public int Speed;
			public string Name;
			public int Status;
			public int EnemyTribe;
			public int EnemyPeon;
			public bool bMoved;
			public bool bPopulate;
			public int Live;
			public int MaxLive;
			public int Magic;
			public int Amount;
			/// <summary>
			/// Null in default(Peon); a new ArrayList must be assigned before Add or Count is used,
			/// or a NullReferenceException is thrown. Two Peon values copied from one another share
			/// this list.
			/// </summary>
			public System.Collections.ArrayList WP;
			public System.Collections.ArrayList L;
			public int LookAroundCtr;
			public int AngryCtr;
			public int HittedCtr;
			public int Animation;
			public int AnimationCtr;
			public int AnimationLength;
			public int Dir;
			public int Typ;
			public int Faith;
			public int Conversion;
			public int ConversionColor;
			public int OldStatus;
			public int OnBoard;
			public int Stance;
			public int Veteran;
			public int Drill;
			public int Moral;
			public int BoredCtr;
			public int RestlessCtr;
			public int RumbelCtr;
			public int HealAnimationCtr;
			public int ManaAnimationCtr;
			public int Food;
			public int Wood;
			public int Iron;
			public int Stone;
			public int Gold;
			public int FireCtr;
			public int fx;
			public int fy;
			public int fx32;
			public int fy32;
			public int fdir;
			public int fmode;
			public int flen;
			public int InventorySword;
			public int InventoryArmor;
			public int InventoryBow;
			public int InventoryStaff;
			public int InventoryShield;
			public int InventoryHelmet;
			public int Grenades;
			/// <summary>
			/// From here the inventory switches from int counts to bool flags, so these items are
			/// either held or not.
			/// </summary>
			public bool InventoryIndyHat;
			public bool Boots7Miles;
			public bool bLifeRing;
			public bool bManaRing;
			public bool bGrail;
			public bool bHolyGrenade;
			public int RIP;
			public bool bFollow;
			public bool bCandles;
			public bool bRanjana;
			public bool bStealth;
			public int Healing;
			public int WalkCtr;
		}
		/// <summary>
		/// Fixed per-kind settings: costs, Animation/Length pairs for each action, combat values
		/// and bool role flags. Nothing here changes while a Peon is in play unless some code
		/// writes to the stored value directly.
		/// </summary>
		public struct PeonTyp
		{
			public string Name;
			public int CostFood;
			public int CostGold;
			public int CostIron;
			public int CostWood;
			public int CostMagic;
			public int IdleAnimation;
			public int WalkAnimation;
			public int FightAnimation;
			public int HittedAnimation;
			public int IdleAnimationLength;
			public int WalkAnimationLength;
			public int FightAnimationLength;
			public int HittedAnimationLenght;
			public int WorkAnimation;
			public int WorkAnimationLength;
			public int GetAnimation;
			public int GetAnimationLength;
			public int WalkAnimation2;
			public int WalkAnimation2Length;
			public int PutAnimation;
			public int PutAnimationLength;
			public int AnimationTipping;
			public int AnimationTippingLength;
			public int ShotTyp;
			public int Damage;
			public int Armor;
			public int MaxOnBoard;
			public int MaxLive;
			public int ProductionTime;
			public int Magic;
			public int Horizont;
			public int Speed;
			public int Speed2;
			public int Range;
			public int MaxReload;
			public int Stance;
			public bool bRanged;
			public bool bWorker;
			public bool bHealer;
			public bool bPriest;
			public bool bSiege;
			public bool bMarine;
			public bool bMounted;
			public bool bTransport;
			public bool bAir;
			public bool bSpace;
			public bool bSimpleTipping;
			public bool bBarracks;
			public bool bArchery;
			public bool bCastle;
			public bool bStable;
			public bool bStealth;
			public bool bMagic;
			public bool bPub;
			/// <summary>
			/// MinBlackMagic and MinWhiteMagic are separate thresholds, and PlayerTyp carries
			/// matching BlackMagic and WhiteMagic totals.
			/// </summary>
			public int MinBlackMagic;
			public int MinWhiteMagic;
			public int Creator;
			public int StartingRank;
			public int EndingRank;
			public int FightSound;
			public int Faith;
			public int Oil;
		}
		/// <summary>
		/// The widest record, mixing position, weapon state, research levels, unlock flags, stocks
		/// and statistics. Copying a PlayerTyp duplicates all of these values but keeps P, T and
		/// UnitCtr pointing at the same three lists.
		/// </summary>
		public struct PlayerTyp
		{
			public int x;
			public int y;
			public int wpx;
			public int wpy;
			public int dx;
			public int dy;
			public int OldDir;
			public int dir;
			public int dir2;
			public int Modus;
			public int Live;
			public bool bGrail;
			public int BlackMagic;
			public int WhiteMagic;
			public int GreenKeys;
			public int Keys;
			public int Potions;
			public int CountDown;
			public int Score;
			public int Animat;
			public int Weapon;
			public int Rocket;
			public int Missiles;
			public int Mines;
			public bool bMove;
			public bool Ready;
			public int FireCtr;
			public int fx;
			public int fy;
			public int fdx;
			public int fdy;
			public int fdir;
			public int fmode;
			public int flen;
			public int RocketCtr;
			public int rx;
			public int ry;
			public int rdx;
			public int rdy;
			public int rdir;
			public int rmode;
			public int rlen;
			public int ShoundSound;
			public int ShotSoundCtrCtr;
			public int ShotReload;
			public int ShotFrequency;
			public int PvsPImunCtr;
			public int HiScoreRank;
			public int HiScorePos;
			public int HiScoreValue;
			public int c1;
			public int c2;
			public int c3;
			public bool bPotionHint;
			public bool bTreasureHint;
			public bool bMoved;
			public bool bLowHealthHint;
			public bool bRemote;
			public bool bActivated;
			public bool bConfirmed;
			public bool bKI;
			public int KITyp;
			public int KIStatus;
			public int Round;
			public int Rank;
			/// <summary>
			/// The i-prefixed research fields are ints, so they can count levels, while the
			/// b-prefixed ones that follow are single yes/no unlocks.
			/// </summary>
			public int iFoodResearched;
			public int iWoodResearched;
			public int iGrainResearched;
			public int iStoneResearched;
			public int iGoldResearched;
			public int iIronResearched;
			public int iPeonResearched;
			public int iArmorResearched;
			public int iDamageResearched;
			public int iRangeResearched;
			public int iArcherResearched;
			public int iKnightResearched;
			public bool bTrapperResearched;
			public bool bNobleBarbarResearched;
			public bool bNobleVikingResearched;
			public bool bDarkDwarfResearched;
			public bool bSawMillBuilt;
			public bool bTower2Researched;
			public bool bTower3Researched;
			public bool bTower4Researched;
			public bool bWerWolveResearched;
			public bool bFortressResearched;
			public bool bTrawlerResearched;
			public bool bBlackPowder;
			public bool bGun;
			public bool bLaser;
			public bool bTank;
			public bool bTank2;
			public bool bRocket;
			public string Name;
			public int Status;
			public int BannerColor;
			/// <summary>
			/// P and T are null in a default PlayerTyp and must be created before use. ArrayList
			/// stores elements as object, so a struct element read from them is a copy and value
			/// types come back only through a cast.
			/// </summary>
			public System.Collections.ArrayList P;
			public System.Collections.ArrayList T;
			public int Food;
			public bool bKing;
			public bool bPrince;
			public bool bQueen;
			public bool bSamson;
			public bool bMerlin;
			public bool bBurningSpear;
			public bool bWolverine;
			public bool bConan;
			public bool bTimelot;
			public bool bRobinHood;
			public bool bFreya;
			public bool bWorf;
			public bool bGawain;
			public bool bGandalf;
			public bool bFlyingDutchman;
			public bool bBruceLee;
			public bool bHolyGrenade;
			public int Peons;
			public int PeonsMax;
			public int Wood;
			public int Iron;
			public int Gold;
			public int Stone;
			public int Power;
			public int Oil;
			public int Oil2;
			public int Age;
			public int AlarmRound;
			public int AlarmX;
			public int AlarmY;
			public int AlarmTyp;
			public string Epoche;
			public int BuildingsInThisAge;
			public int StatsUnits;
			public int StatsKills;
			public int StatsBuildings;
			public int StatsBuildingsDestroyed;
			public int StatsManaTotal;
			public int StatsMonster;
			/// <summary>
			/// Elements come back as object; changing a boxed int here needs a read, a cast, an
			/// increment and a write back, such as list[i] = (int)list[i] + 1.
			/// </summary>
			public System.Collections.ArrayList UnitCtr;
		}
		public struct RainDrop
		{
			public int X;
			public int Y;
			public int Ctr;
		}
		public struct Resource
		{
			public int X;
			public int Y;
			public int Typ;
			public int Value;
			public int Ctr;
			public int Animation;
		}
		public struct RessourceTyp
		{
			public string Name;
			public bool bInfinite;
		}
		/// <summary>
		/// Both delegates take one string and return nothing, yet they are distinct types, so an
		/// instance of one cannot be assigned to a variable of the other.
		/// </summary>
		private delegate void SetTextCallback(string text);
		private delegate void SetTextCallback2(string text);
		public struct ShotTyp
		{
			public string Name;
			public int Animation;
			public int AnimationLength;
			public bool bPBAE;
			public int Speed;
		}
		/// <summary>
		/// Per-instance record with position, Live, a queue-like OrderList and countdowns;
		/// OrderList and LastOrder are null until assigned, so a default TC cannot be given orders
		/// without first creating the list.
		/// </summary>
		public struct TC
		{
			public int Typ;
			public int X;
			public int DX;
			public int Y;
			public int DY;
			public string Name;
			public int Status;
			public int Live;
			public System.Collections.ArrayList OrderList;
			/// <summary>
			/// Three separate countdown fields let independent timers run on one record, each
			/// starting at zero by default.
			/// </summary>
			public int CountDown;
			public int CountDown1;
			public int CountDown2;
			public int NextPeonTyp;
			public int OldPeonTyp;
			public int Reload;
			public int Range;
			public int Damage;
			public int EnemyTribe;
			public int EnemyPeon;
			public int FireCtr;
			public int fx;
			public int fy;
			public int fx32;
			public int fy32;
			public int fdx;
			public int fdy;
			public int fdir;
			public int fmode;
			public int flen;
			public int iToilet;
			public int iBookStore;
			public int KamixX;
			public int KaminY;
			public bool bClosed;
			public string LastOrder;
		}
		/// <summary>
		/// Fixed per-kind settings pairing costs and limits with bool category flags; the KamixX
		/// and KaminY names repeat the TC fields exactly, so values can be copied field to field.
		/// </summary>
		public struct TCTyp
		{
			public string Name;
			public string ToolTip;
			public int w;
			public int h;
			public int CostGold;
			public int CostIron;
			public int CostWood;
			public int CostStone;
			public int CostMagic;
			public int MaxStructure;
			public int MaxMagic;
			public int MaxReload;
			public int Horizont;
			public int Range;
			public int Attack;
			public int ProductionTime;
			public bool bWonder;
			public bool bFullBuilding;
			public bool bResourceBuilding;
			public bool bWoodBuilding;
			public bool bHoly;
			public bool bMine;
			public int Animation;
			public int AnimationSelect;
			public int ShotTyp;
			public int FlagTyp;
			public int MaxPopulation;
			public int MaxFood;
			public int KamixX;
			public int KaminY;
			public int StartingRank;
			public int EndingRank;
		}
		/// <summary>
		/// Fixed settings for a monster kind, with walk, fight, idle and tipping Animation/Length
		/// pairs matching the pattern of PeonTyp.
		/// </summary>
		public struct TMonsterTyp
		{
			public string Name;
			public int w;
			public int h;
			public int Live;
			public int Value;
			public int Magic;
			public int Damage;
			public int MaxReload;
			public int Armor;
			public int Horizont;
			public int Range;
			public int Attack;
			public int AnimationWalk;
			public int AnimationWalkLength;
			public int AnimationFight;
			public int AnimationFightLength;
			public int AnimationIdle;
			public int AnimationIdleLength;
			public int AnimationTipping;
			public int AnimationTippingLength;
			public bool bRanged;
			public bool bAir;
			public bool bMarine;
			public bool bAgressive;
			public bool bTelePort;
			public bool bStealth;
			public bool bImmobile;
			public bool bSimpleTipping;
			public bool bNoDir;
			public int ShotTyp;
			public int DropRate;
			public int StartAggro;
			public int FightSound;
		}
		/// <summary>
		/// Members without an initializer take the previous value plus one, so Empty is 0 and Full
		/// is 1. Grass = 0 then gives Empty and Grass the same value, which makes them equal in any
		/// comparison and leaves ToString free to return either name for 0. Any int can still be
		/// cast to TileIndex, even one with no name.
		/// </summary>
		public enum TileIndex
		{
			/// <summary>
			/// The only negative member; a TileIndex field that was never set holds 0, not None.
			/// </summary>
			None = -1,
			Empty,
			Full,
			Grass = 0, // ClientGUI1.PanelEvents.cs:997, level-2 floor has an empty Middle
			Deco9 = 30, // ClientGUI1.Buildings.cs:149
			Gate = 571, // wall tile that also stops shots, ClientGUI1.Shots.cs:80
			Stand1 = 1101,
			Stand2 = 1102,
			Stand3 = 1103,
			Stand5 = 1105,
			Dec40_1 = 1111,
			Dec41_1 = 1126,
			Dec58 = 1141,
			SpinningStarsSmall = 1171,
			TroubleStarSmall = 1181,
			Hugel1 = 1191,
			HuntArea = 1471, // fish tile, ClientGUI1.WorkBuildings.cs:991
			Pfahlbu1 = 2316, // Pfahlbu8 - 14
			Pfahlbu8 = 2330, // SawMill Animation, ClientGUI1.BuildingTypes.cs
			Pfahl1 = 2536, // WindMill Animation, ClientGUI1.BuildingTypes.cs
			CliffDown1 = 2731, // first bank tile
			Lava1 = 2745, // water is 2746..2775, ClientGUI1.RandomDungeon.cs:3001
			Bricks3 = 2775,
			potatofarm = 2821, // ClientGUI1.RandomDungeon.cs:3239
			deadAnimal = 2841, // ClientGUI1.RandomDungeon.cs:3007
			corn = 2851, // ClientGUI1.WorkBuildings.cs:990
			Fishery1 = 2879, // tree range, ClientGUI1.FindKI.cs:223
			Deco7 = 2895,
			ToBeerLayer = 2986, // ClientGUI1.FindKI.cs:222
			OrangeCrystalFlower = 3002,
			Seed43 = 3003,
			Seed44 = 3004,
			Seed45 = 3005,
			Stonemid = 3006, // ClientGUI1.WorkUnits.cs:3181
			Goldmid = 3007,
			IronMid = 3008,
			Grain3 = 3024, // ClientGUI1.FindKI.cs:224
			Grain9 = 3030,
			Efeu2 = 3031, // sacred grove, ClientGUI1.Buildings.cs:540
			Street = 3137, // walkable band 3076..3151, ClientGUI1.WorldEvents.cs:286
			Wood7 = 18091, // ClientGUI1.FindKI.cs:225
			mg4_2_050_06 = 19647, // ClientGUI1.RandomDungeon.cs:331, ClientGUI1.Picture.cs:343
			mg4_2_050_07 = 19677,
			mg4_2_050_08 = 19707,
			mg4_2_050_09 = 19737,
			mg4_2_050_10 = 19767,
			MonsterMiddle = 50000, // RES index base, ClientGUI1.RandomDungeon.cs:2199
			PlayerMiddle = 60000 // monsters at 60000 + id, ClientGUI1.Isle.cs:169
		}
		public struct TileInstance
		{
			/// <summary>
			/// This field is a plain int sharing the enum's name; inside the struct that name means
			/// the field, so storing an enum member here needs an (int) cast.
			/// </summary>
			public int TileIndex;
			public float X;
			public float Y;
			public float Z;
			public Color Color;
			public int W;
			public int H;
			/// <summary>
			/// A bool flag kept beside the size fields; it is false in a default TileInstance.
			/// </summary>
			public bool Step48;
		}
		/// <summary>
		/// Five enum layers; default(TileLocation) sets every layer to 0, which reads as Empty and
		/// Grass at once, so a cell must be filled explicitly with None for a layer to mean none.
		/// </summary>
		public struct TileLocation
		{
			public ClientGUI1.TileIndex Ground;
			public ClientGUI1.TileIndex Middle;
			public ClientGUI1.TileIndex Foreground;
			public ClientGUI1.TileIndex Visible;
			public ClientGUI1.TileIndex Path;
		}
		/// <summary>
		/// Costs and timing for one upgrade; unlike TCTyp and PeonTyp it has StartingRank but no
		/// EndingRank.
		/// </summary>
		public struct UpgradeTyp
		{
			public string Name;
			public int CostFood;
			public int CostGold;
			public int CostIron;
			public int CostWood;
			public int CostStone;
			public int CostMagic;
			public int ProductionTime;
			public int StartingRank;
		}
	}
}
