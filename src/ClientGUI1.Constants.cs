namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		// Indexes into PT (InitPeonTyp)
		public enum PeonEnum
		{
			Smitty = 4,			// Hunter: workers turn into it when attacking (ClientGUI1.WorkUnits.cs:576)
			ImpBoard = 37,		// Mounted Knight, 38 -> 37 on move (ClientGUI1.WorkUnits.cs:4277)
			Imp = 38,			// Full Plated Knight
			SuicideBody = 43,	// Shapeshifter: takes the enemy's type
			ImpBeginner0 = 56,	// Water Element, first of the four elements (ClientGUI1.SidePanel.cs:3572)
			UFOBoard = 82,		// Gawain, 92 -> 82 on move (ClientGUI1.WorkUnits.cs:4281)
			ImpWithBow = 91,	// Soldier, Grenadier without grenades (ClientGUI1.Shots.cs:280)
			UFO = 92,			// Full Plated Gawain
			MagicPerson = 93,	// Vampire Bat, price + 10 per owned (ClientGUI1.SidePanel.cs:2698)
			ImpWithGrenade = 99	// Grenadier
		}
		// Indexes into LT (InitLootTyp); same cases as the pick-up switch at ClientGUI1.WorkUnits.cs:1720
		public enum LootEnum
		{
			ImpSword = 5,
			ImpArmor = 6,
			ImpBow = 7,
			ImpStaff = 8,
			ImpStick = 9,
			Can = 16,
			RunningSword = 17,
			ImpShield = 29,
			Ranjana = 30,
			ImpGoldHelmet = 31,
			ImpHelmet = 32,
			Hat = 33,
			Boots7 = 34,
			LifeRing = 35,
			ManaRing = 36,
			LootGrenade = 37,
			HolyGrenade = 38,
			Grail = 39
		}
		// Indexes into TCT (InitTCTyp)
		public enum TCTyps
		{
			BuildFort = 4,			// Hut; order 1000 uses TCT[4] and TCT[12] (ClientGUI1.PanelEvents.cs:261)
			BuildWall = 10,			// Big House
			BuildWatchTower = 12,	// Small House
			BuildTower = 13,		// Medium House
			BuildKathedrale = 33,	// Toilet, frame + 15 (ClientGUI1.WorkKI.cs:283)
			BuildFarm2 = 34,		// BookStore, frame + 2 (ClientGUI1.WorkKI.cs:284)
			BuildAlche = 36,		// Decorated Wall; order 1015 (ClientGUI1.PanelEvents.cs:306)
			BuildUniversity = 42,	// Decorated Wall Gate
			BuildPipe = 58,			// Mine, kept hidden (Picture.cs:2189)
			BuildWatchTower2 = 71	// Dom; order 1027 (ClientGUI1.PanelEvents.cs:344)
		}
		public enum PlayerTypes
		{
			Builder = 6,
			Bird = 93
		}
		public enum PeonPostures
		{
			StandGround = 1,
			StandAttack = 3
		}
		public enum MonsterTypes
		{
			MINO = 7	// spawned by DungeonMinos (ClientGUI1.WorldEvents.cs:419)
		}
		public enum PeonAction
		{
			NewPeon = 1,
			Flies = 23,		// as for 94 -> 93 (ClientGUI1.CheckNet.cs:77)
			DieExit = 24	// set after the death animation (ClientGUI1.WorkUnits.cs:5197)
		}
		public enum PlayerNumber
		{
			One = 0,
			Two = 1,
			Three = 2,
			Four = 3
		}
		public enum TileVisible
		{
			Player1 = 1,
			Player2 = 2,
			Player3 = 4,
			Player4 = 8
		}
		public static class PlayerStatus
		{
			public const int NORMAL = 3;	// "active, normal player" (ClientGUI1.Players.cs:710)
		}
		public static class MonsterStatus
		{
			public const int MOVING = 0;	// "walking" (Picture.cs:1508)
		}
		public static class VisibleState
		{
			public const TileIndex Middle = TileIndex.Empty;
		}

		public const int PEON_NONE = -1000;	// idle NextPeonTyp (ClientGUI1.Buildings.cs:207)
		public const int PEON_PEON = 0;
		public const int PEON_BUILDER = 6;
		public const int PEON_ELITEARCHER = 10;
		public const int PEON_SOILER = 20;
		public const int PEON_HARVESTER = 21;
		public const int TC_TOWNCENTER = 0;
		public const int BUILD_REPAIR = 15;	// status GoToRepair (ClientGUI1.WorkUnits.cs:4911)
		public const int KI_WALKTO = 1;		// as SendTo(nr,zx2+2,zy2,1) (ClientGUI1.WorkKI.cs:293)
		public const int GROUND_WAVE = 10;	// soil resource (ClientGUI1.FindKI.cs:715)
		public const int GROUND_MANA = 12;	// harvest resource (ClientGUI1.FindKI.cs:729)
		public const int TH2 = 16;			// half of a 32 pixel tile
	}
}
