/*
 * Sets up and runs pieces of a game held in shared form fields. It hosts a network game, builds
 * the upgrade catalog, draws random numbers, reuses resource slots, and creates players and
 * levels. It also autosaves the board, applies magic and mine effects, turns positions into
 * directions or angles, and plays sounds scaled by distance. InitGameData fills the type tables
 * and the Player list. NewGame, NewLevel and SaveLevel then read and rewrite those Player entries.
 * NewLevel is called from NewGame and triggers SaveLevel on any dungeon after the first.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Text;



namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void HostGame()
		{
			// Shows a new server window, minimized unless TEST is nonzero. If no IP was typed, the
			// IP selected in the combo box is copied into the text box first, so the server
			// receives a non-empty address.
			sf = new ServerForm1();
			if (TEST == 0)
			{
				sf.WindowState = FormWindowState.Minimized;
			}
			sf.Show();
			if (txt_IP.Text == string.Empty)
			{
				txt_IP.Text = (string)comboBoxIP.Items[comboBoxIP.SelectedIndex];
			}
			sf.SetIPText(txt_IP.Text);

			sf.txt_migraPort.Text = txt_Port.Text;
			// The server is started only once, but bHost is set on every call. The half-second
			// sleep gives the started server time before this returns.
			if (!bServerStarted)
			{
				sf.Owner = this;
				sf.StartServer();
				if (TEST > 0) Report("TCP Server started");
				Thread.Sleep(500);
			}

			bHost = true;
		}

		/// <summary>
		/// Rebuilds UT from scratch as an ArrayList of 79 UpgradeTyp entries. An entry's position
		/// is the index printed by the report loop at the end, so inserting or reordering entries
		/// shifts every later index. Examples: Trapper is 0, the six titles are 1 to 6 and Rocket
		/// is 78. Costs left unset keep the UpgradeTyp defaults.
		/// </summary>
		public void InitUpgradeTyp()
		{
			UT = new ArrayList();
			UpgradeTyp r = new UpgradeTyp();

			r.Name = "Trapper";
			r.CostFood = 200;
			r.CostIron = 100;
			r.ProductionTime = 1000;
			UT.Add(r);

			// Uses Title[1] to Title[6]; the seventh title is appended near the end, at index 75.
			// Example: i = 2 costs 3000 food, 1000 iron, 1000 gold and 3000 production time.
			for (var i = 0; i < 6; i++)
			{
				r = new UpgradeTyp();
				r.Name = "Title " + Title[i + 1];
				r.CostFood = 1000 * (1 + i);
				r.CostIron = 500 * i;
				r.CostGold = 500 * i;
				r.ProductionTime = 2000 + i * 500;
				UT.Add(r);
			}
			for (var i = 0; i < 6; i++)
			{
				r = new UpgradeTyp();
				// Uses RomanRank[1] to RomanRank[6]. Example: i = 0 costs 50 gold and 5 magic with
				// production time 1000, and i = 5 costs 300 gold and 30 magic with production time
				// 1500.
				r.Name = "White Magic " + RomanRank[i + 1];
				r.CostGold = 50 * (1 + i);
				r.CostMagic = 5 + 5 * i;
				r.ProductionTime = 1000 + i * 100;
				UT.Add(r);
			}
			for (var i = 0; i < 6; i++)
			{
				r = new UpgradeTyp();
				r.Name = "Black Magic " + RomanRank[i + 1];
				r.CostIron = 50 * (1 + i);
				r.CostMagic = 5 + 5 * i;
				r.ProductionTime = 1000 + i * 100;
				UT.Add(r);
			}
			r = new UpgradeTyp();
			r.Name = "Noble Barbar";
			r.CostFood = 250;
			r.CostIron = 125;
			r.ProductionTime = 1000;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "120% Food";
			r.CostFood = 75;
			r.CostWood = 75;
			r.ProductionTime = 500;
			UT.Add(r);

			for (var i = 0; i < 5; i++)
			{
				r = new UpgradeTyp();
				// Builds the name by string concatenation, not arithmetic. For i = 0 it is "1" +
				// 20, giving "120% Gold", and for i = 1 it gives "140% Gold".
				r.Name = "1" + (i + 1) * 20 + "% Gold";
				r.CostFood = 100 * (1 + i);
				r.CostGold = 50 * (1 + i);
				r.ProductionTime = 500 + i * 500;
				UT.Add(r);
			}
			for (var i = 0; i < 5; i++)
			{
				r = new UpgradeTyp();
				r.Name = "1" + (i + 1) * 20 + "% Stone";
				r.CostFood = 100 * (1 + i);
				r.CostStone = 50 * (1 + i);
				r.ProductionTime = 500 + i * 500;
				UT.Add(r);
			}
			for (var i = 0; i < 5; i++)
			{
				r = new UpgradeTyp();
				r.Name = "1" + (i + 1) * 20 + "% Iron";
				r.CostFood = 100 * (1 + i);
				r.CostIron = 50 * (1 + i);
				r.ProductionTime = 500 + i * 500;

				UT.Add(r);
			}
			for (var i = 0; i < 5; i++)
			{
				r = new UpgradeTyp();
				r.Name = "1" + (i + 1) * 20 + "% Wood";
				r.CostFood = 100 * (1 + i);
				r.CostWood = 100 * (1 + i);
				r.ProductionTime = 500 + i * 500;
				UT.Add(r);
			}
			for (var i = 0; i < 3; i++)
			{
				r = new UpgradeTyp();
				// Only three grain steps exist, and production time grows by 1000 per step instead
				// of 500: 500, 1500, 2500.
				r.Name = "1" + (i + 1) * 20 + "% Grain";
				r.CostFood = 75 * (1 + i);
				r.CostWood = 75 * (1 + i);
				r.ProductionTime = 500 + i * 1000;
				UT.Add(r);
			}

			// Watch tower
			r = new UpgradeTyp();
			r.Name = "Watchtower";
			r.CostStone = 200;
			r.CostFood = 100;
			r.ProductionTime = 2500;
			UT.Add(r);


			r = new UpgradeTyp();
			r.Name = "Noble Viking";
			r.CostFood = 300;
			r.CostIron = 150;
			r.ProductionTime = 1000;
			UT.Add(r);


			for (var i = 0; i < 3; i++)
			{
				r = new UpgradeTyp();
				r.Name = "+" + (i + 1) + " Armor";
				r.CostIron = 200 * (1 + i);
				r.CostWood = 200 * (1 + i);
				r.ProductionTime = 9000 + i * 9000;
				UT.Add(r);
			}
			for (var i = 0; i < 3; i++)
			{
				r = new UpgradeTyp();
				r.Name = "+" + (i + 1) + " Damage";
				r.CostIron = 200 * (1 + i);
				r.CostWood = 200 * (1 + i);
				r.ProductionTime = 9000 + i * 9000;
				UT.Add(r);
			}
			for (var i = 0; i < 3; i++)
			{
				r = new UpgradeTyp();
				r.Name = "+" + (i + 1) + " Range";
				r.CostGold = 200 * (1 + i);
				r.CostWood = 200 * (1 + i);
				r.ProductionTime = 9000 + i * 9000;
				UT.Add(r);
			}
			for (var i = 0; i < 3; i++)
			{
				r = new UpgradeTyp();
				// Uses UpgradeColor[0] to UpgradeColor[2], while the knight loop below uses
				// UpgradeColor[1] to UpgradeColor[3].
				r.Name = UpgradeColor[i] + " Archer";
				r.CostGold = 125 * (1 + i);
				r.CostWood = 125 * (1 + i);
				r.ProductionTime = 1000 + i * 1000;
				UT.Add(r);
			}
			// Werewolve
			r = new UpgradeTyp();
			r.Name = "Werwolve";
			r.CostFood = 100;
			r.CostMagic = 2;
			r.ProductionTime = 500;
			UT.Add(r);

			for (var i = 0; i < 3; i++)
			{
				r = new UpgradeTyp();
				r.Name = UpgradeColor[i + 1] + " Knight";
				r.CostIron = 150 * (1 + i);
				r.CostFood = 150 * (1 + i);
				r.ProductionTime = 2000 + i * 2000;
				UT.Add(r);
			}

			r = new UpgradeTyp();
			r.Name = "Guardtower";
			r.CostStone = 300;
			r.CostFood = 150;
			r.ProductionTime = 3000;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Fortress";
			r.CostStone = 600;
			r.CostFood = 300;
			r.ProductionTime = 5000;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Keeptower";
			r.CostStone = 450;
			r.CostFood = 300;
			r.ProductionTime = 4500;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Dark Dwarf";
			r.CostFood = 500;
			r.CostIron = 250;
			r.ProductionTime = 2000;
			UT.Add(r);

			// Applies the magic formulas with rank 6 to produce a seventh step. The result is 350
			// gold and 35 magic with production time 1600, named by RomanRank[6], the same suffix
			// as the last loop entry.
			var i1 = 6;
			r = new UpgradeTyp();
			r.Name = "White " + RomanRank[i1];
			r.CostGold = 50 * (1 + i1);
			r.CostMagic = 5 + 5 * i1;
			r.ProductionTime = 1000 + i1 * 100;
			UT.Add(r);

			i1 = 6;
			r = new UpgradeTyp();
			r.Name = "Black " + RomanRank[i1];
			r.CostIron = 50 * (1 + i1);
			r.CostMagic = 5 + 5 * i1;
			r.ProductionTime = 1000 + i1 * 100;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Trawler";
			r.CostWood = 200;
			r.CostFood = 200;
			r.ProductionTime = 1500;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "BlackPowder";
			r.CostIron = 500;
			r.CostWood = 500;
			r.ProductionTime = 3000;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Rifle";
			r.CostIron = 1000;
			r.CostFood = 1000;
			r.ProductionTime = 50000;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Laser";
			r.CostIron = 2000;
			r.CostWood = 2000;
			r.ProductionTime = 100000;
			UT.Add(r);
			for (var i = 0; i < 3; i++)
			{
				r = new UpgradeTyp();
				switch (i)
				{
					case 0:
						r.Name = "Veteran";
						break;
					case 1:
						r.Name = "Elite";
						break;
					case 2:
						r.Name = "Heroic";
						break;
				}

				r.CostFood = 50 * (1 + i);
				r.CostWood = 50 * (1 + i);
				r.ProductionTime = 200 + i * 200;
				UT.Add(r);
			}

			// neue Titel
			i1 = 6;
			r = new UpgradeTyp();
			r.Name = "Title " + Title[i1 + 1];
			r.CostFood = 1000 * (1 + i1);
			r.CostIron = 500 * i1;
			r.CostGold = 500 * i1;
			r.ProductionTime = 2000 + i1 * 500;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Tank";
			r.CostIron = 3000;
			r.CostFood = 3000;
			r.ProductionTime = 200000;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Twin Can";
			r.CostIron = 1000;
			r.CostFood = 1000;
			r.ProductionTime = 1000;
			UT.Add(r);

			r = new UpgradeTyp();
			r.Name = "Rocket";
			r.CostIron = 1000;
			r.CostFood = 1000;
			r.ProductionTime = 50000;
			UT.Add(r);
			// Logs each name with its index, so the index of every upgrade can be read from the
			// report.
			for (var i = 0; i < UT.Count; i++)
			{
				r = (UpgradeTyp)UT[i];
				Report(r.Name + ": " + i);
			}

			Report(UT.Count + " Upgrades loaded.");
		}

		/// <summary>
		/// Returns a value in 0..max-1 and keeps it in randakt. Each call adds one to randctr. A
		/// max of 0 or below returns 0 without calling Random.Next, which throws on a negative
		/// bound.
		/// </summary>
		public int RandNext(int max)
		{
			randctr++;
			if (max > 0)
				randakt = rand.Next(max);
			else
				randakt = 0;

			return randakt;
		}


		/// <summary>
		/// Returns a value in min..max-1. When max is not above min, the result is 0, not min. For
		/// example, RandNext(5, 5) gives 0.
		/// </summary>
		public int RandNext(int min, int max)
		{
			randctr++;
			if (max > min)
				randakt = rand.Next(min, max);
			else
				randakt = 0;

			return randakt;
		}

		/// <summary>
		/// Places re in the first RES slot whose Value is 0 and returns that slot's index. If no
		/// such slot exists, re is appended and the new index is returned. An empty RES therefore
		/// yields index 0.
		/// </summary>
		public int AddRes(Resource re)
		{
			var w = 0;
			var dc = false;

			for (var d = 0; (!dc) && (d < RES.Count); d++)
			{
				if (((Resource)RES[d]).Value == 0)

				{
					RES[d] = re;
					w = d;
					dc = true;
					if (DETAIL > 3) Report("Ressource " + re.Typ + " recycled:" + w);
				}
			}

			if (!dc)
			{
				w = RES.Add(re);
				if (DETAIL > 3) Report("Ressource " + re.Typ + " added:" + w);
			}

			return w;

		}

		/// <summary>
		/// Resets selections and the monster, rain, AT, APO and RES lists, then reloads every type
		/// table. The type tables must be loaded before the player loop, because each UnitCtr gets
		/// one zero per PT entry.
		/// </summary>
		public void InitGameData()
		{
			if (TEST > 0) Report("InitGameData");

			PeonSelected = -1;
			TCSelected = -1;
			MonsterTotal = MonsterMax;
			Monster = new ArrayList();
			Rain = new ArrayList();
			TileRain = new ArrayList();
			AT = new ArrayList();
			APO = new ArrayList();
			RES = new ArrayList();
			InitLootTyp();
			InitUpgradeTyp();
			InitMonsterTyp();
			InitShotTyp();
			InitTCTyp();
			InitPeonTyp();
			// Splits the board into a 4 by 4 grid of blocks w tiles wide and puts players in the
			// centres of corner blocks. Example: with MAX_Lab 64, w is 16, so player 0 starts at
			// (8,8) and player 1 at (56,56). Quartett mode adds (56,8) and (8,56).
			var w = MAX_Lab / 4;
			Player = new ArrayList();
			PlayerTyp p = new PlayerTyp();

			p.x = w / 2;
			p.y = w / 2;
			Player.Add(p);

			p = new PlayerTyp();
			p.x = 3 * w + w / 2;
			p.y = 3 * w + w / 2;
			Player.Add(p);

			if (bQuartett)
			{
				p = new PlayerTyp();
				p.x = 3 * w + w / 2;
				p.y = 0 * w + w / 2;
				Player.Add(p);

				p = new PlayerTyp();
				p.x = 0 * w + w / 2;
				p.y = 3 * w + w / 2;
				Player.Add(p);
			}

			// Reads Player[0] to Player[PlayerMax-1], so PlayerMax must not exceed the two or four
			// entries added above. Each player starts with 8 peon slots and fixed stocks: 800
			// food, 600 wood, 700 stone, 100 iron and 100 gold.
			for (var a = 0; a < PlayerMax; a++)
			{
				p = (PlayerTyp)Player[a];
				p.Modus = 0;
				p.P = new ArrayList();
				p.T = new ArrayList();
				p.UnitCtr = new ArrayList();
				for (var d = 0; d < PT.Count; d++)
					p.UnitCtr.Add(0);

				p.Peons = 0;
				p.PeonsMax = 8;
				p.Food = 800;
				p.Wood = 600;
				p.Stone = 700;
				p.Iron = 100;
				p.Gold = 100;
				p.Power = 10;
				p.Live = 3;
				p.dir = 2;
				p.dir2 = -1;
				p.ShoundSound = -1;

				Player[a] = p;
			}
		}

		/// <summary>
		/// Hits every monster in Modus 0 or 7 whose pixel box overlaps a rectangle around tile
		/// (x,y). The rectangle reaches 15 tiles (480 px) to each side and 10 tiles (320 px) up and
		/// down. Hit monsters get Live 0 and Modus 1. Monster must hold at least MonsterMax
		/// entries.
		/// </summary>
		void DoMagic(int x, int y)
		{
			PlayFightSound(x, y, 48 + RandNext(3));
			for (var a = 0; a < MonsterMax; a++)
			{
				var d = (MonsterTyp)Monster[a];
				if (d.Modus == 0 || d.Modus == 7)
				{
					// Monster box in pixels: the tile times 32 plus the sub-tile offset, trimmed
					// by 3 px on each edge. A monster at tile 4 with dx 0 spans 131 to 156
					// horizontally.
					var w = d.x * 32 + d.dx + 3;
					var p = d.x * 32 + d.dx + 28;
					var f = d.y * 32 + d.dy + 3;
					var k = d.y * 32 + d.dy + 28;
					var r = 15 * 32;
					var t = 10 * 32;
					if (x * 32 - r <= p && x * 32 + r >= w && y * 32 - t <= k && y * 32 + t >= f)
					{
						d.StealthCtr = 0;
						{
							d.Live = 0;
							d.Modus = 1;
							d.CountDown = 0;
							switch (d.Typ)
							{
								// A killed Worluk stops its sound, sets double score to 120 and
								// enters Modus 4 with a countdown of 100. From dungeon 2 onward, a
								// coin flip, or always on dungeons 2 and 19, switches it to Modus
								// 2 and sets bWizard instead.
								case 3: // Worluk
									{
										if (WorlukSound >= 0 && GetSoundlistCount() > WorlukSound)
										{
											StopSound(WorlukSound);
											WorlukSound = -1;
										}
										PlayFightSound(d.x, d.y, 10);
										if (TEST > 0) Report("Double Score");

										iDoubleScore = 120;
										bDSD = true;
										d.CountDown = 100;
										d.Modus = 4;
										if (Dungeon > 1)
										{
											if (RandNext(2) == 0 || Dungeon == 2 || Dungeon == 19)
											{
												bWizard = true;
												d.Modus = 2;
												d.CountDown = 0;
											}
										}

										break;
									}

								case 4: // Worlord
									{
										PlayFightSound(d.x, d.y, 19);
										// Writes ground tiles 276 to 280 into row 7, columns 5 to
										// 9.
										for (var i = 0; i < 5; i++)
											gameBoard[5 + i, 7].Ground = (TileIndex)(276 + i);
										iDoubleScore = 180;
										bWorlord = true;
										d.CountDown = 100;
										d.Modus = 4;
										break;
									}
							}

							Monster[a] = d;
						}
					}
				}
			}
		}

		/// <summary>
		/// Plays sound 51, then advances the middle layer of tile (x,y) one step along 0, 1977,
		/// 1978, 1979, 1980. A tile already at 1980, or holding any other nonzero value, is left
		/// unchanged.
		/// </summary>
		void DropMine(int x, int y)
		{
			PlayFightSound(x, y, 51);

			if (gameBoard[x, y].Middle == 0)
			{
				gameBoard[x, y].Middle = (TileIndex)1977;
			}
			else if (gameBoard[x, y].Middle == (TileIndex)1977)
			{
				gameBoard[x, y].Middle = (TileIndex)1978;
			}

			else if (gameBoard[x, y].Middle == (TileIndex)1978)
			{
				gameBoard[x, y].Middle = (TileIndex)1979;
			}

			else if (gameBoard[x, y].Middle == (TileIndex)1979)
			{
				gameBoard[x, y].Middle = (TileIndex)1980;
			}
		}

		/// <summary>
		/// Resets every player's score, inventory and weapon, plus the game-wide dungeon and hint
		/// state. Live is assigned twice, so players end up with 10. It then builds the level
		/// through NewLevel. Dungeon is 0 at that point, so NewLevel does not autosave. Loading
		/// only happens when bLoad is true.
		/// </summary>
		public void NewGame(bool bLoad)
		{
			if (TEST > 0) Report("NewGame");
			pl1x = 176;
			pl1y = 144;
			for (var a = 0; a < PlayerMax; a++)
			{
				PlayerTyp p = (PlayerTyp)Player[a];
				p.Live = 3;
				p.Score = 0;
				p.HiScoreRank = -1;
				p.Modus = 0;
				p.Keys = 0;
				p.Potions = 0;
				p.Live = 10;
				p.Weapon = 0;
				p.bMoved = false;
				p.Rocket = 1;
				p.Missiles = 10;
				p.Mines = 5;
				Player[a] = p;
			}

			SuperAggro = 0;
			Dungeon = 0;
			bDSD = false;
			bHighScoreReached = false;
			bHighScoreCheated = false;
			bKeyHint = true;
			bTreasureHint = true;
			bPotionHint = true;
			bShootHint = true;
			RowMax = 5;
			NewLevel();
			if (bLoad)
			{
				LoadLevel();

				for (var a = 0; a < PlayerMax; a++)
				{
					ShowWorriors(a);
				}
			}
		}

		/// <summary>
		/// Network clients return at once, so only the host or a local game writes Autosave.txt.
		/// </summary>
		public void SaveLevel()
		{
			if (bNetwork && !bHost) return;

			
			if (TEST > 0) Report("Autosave");

			var ar = "Autosave.txt";
			// Dateinamen definieren
			try
			{
				FileStream fsa;
				StreamWriter sw = null;


				// FileMode.Create truncates any earlier autosave.
				fsa = new FileStream(ar, FileMode.Create, FileAccess.Write);
				sw = new StreamWriter(fsa, Encoding.Default);

				var a = 0;
				if (bDSD)
					a = 1;

				var k7 = Dungeon;
				// Phase 9 is recorded as dungeon -1 in the header.
				if (Phase == 9)
					k7 = -1;

				// Header fields separated by semicolons: dungeon, player count, monster count, the
				// three Burwor/Garwor/Tohrwor counts, wcx, wcy and the double-score flag as 0 or
				// 1.
				var s2 = k7 + ";" + PlayerMax + ";" + Monster.Count + ";" + Burwor + ";" + Garwor + ";" + Tohrwor + ";" + wcx + ";" + wcy + ";" + a + ";";

				sw.WriteLine(s2);

				for (var i = 0; i < PlayerMax; i++)
				{
					var p = (PlayerTyp)Player[i];
					if (DETAIL > 1)
						Report(s2);


					sw.WriteLine(s2);
				}

				string[] p2, p3;
				int j1, k1, l1;
				// Writes three layers in order: ground, middle, foreground. Each layer has MAX_Lab
				// rows, and each row holds MAX_Lab tile numbers indexed gameBoard[column,row].
				// Every value is followed by ';', so splitting a row gives MAX_Lab + 1 parts, the
				// last one empty.
				for (var i1 = 0; i1 < 3; i1++)
				{
					for (j1 = 0; j1 < MAX_Lab; j1++)
					{
						s2 = "";
						for (k1 = 0; k1 < MAX_Lab; k1++)
						{
							l1 = -1;
							switch (i1)
							{
								case 0:
									l1 = (int)gameBoard[k1, j1].Ground;
									break;
								case 1:
									l1 = (int)gameBoard[k1, j1].Middle;
									break;
								case 2: l1 = (int)gameBoard[k1, j1].Foreground; break;
							}
							s2 = s2 + l1 + ";";
						}
						p2 = s2.Split(';');
						if (DETAIL > 1)
							Report("l:" + i1 + " j:" + j1 + "-" + p2.Length);

						sw.WriteLine(s2);
					}
				}

				MonsterTyp m2;

				for (var d2 = 0; d2 < Monster.Count; d2++)
				{
					m2 = (MonsterTyp)Monster[d2];
					// One line per monster with 11 fields: type, mode, life, x, dx, y, dy, dir,
					// countdown, aggro and rebirth counter.
					s2 = m2.Typ + ";" + m2.Modus + ";" + m2.Live + ";" + m2.x + ";" + m2.dx + ";" + m2.y + ";" + m2.dy;
					s2 = s2 + ";" + m2.dir + ";" + m2.CountDown + ";" + m2.Aggro + ";" + m2.RebirthCtr;
					p3 = s2.Split(';');
					if (DETAIL > 1) Report(p3.Length + ":" + s2);

					sw.WriteLine(s2);
				}
				sw.Flush();
				sw.Close();
				// DungeonSaved changes only after the file was flushed and closed. Any exception
				// skips it and is reported only when TEST is nonzero.
				DungeonSaved = Dungeon;
			}
			catch (Exception ex)
			{
				if (TEST > 0) Report("Error saving " + ar + " " + ex.Message);
			}
		}

		public void LoadLevel()
		{
			if (TEST > 0) Report("Load Level");
		}

		public void CheckSavedLevel()
		{
		}

		/// <summary>
		/// Resets monster spawn counters and level flags. Worluk and wizard aggro become (Dungeon +
		/// SuperAggro) * 10, so Dungeon 3 with SuperAggro 1 gives 40. A network host also sets the
		/// server's Round to 4.
		/// </summary>
		public void NewLevel()
		{
			if (TEST > 0) Report("NewLevel:" + (Dungeon + 1));

			Burwor = 6;
			Garwor = 0;
			Tohrwor = 0;
			MonsterStep = 1;
			MonsterRound = 8;
			MonsterCtr = 0;
			Round = 0;
			if (bNetwork && bHost)
			{
				sf.Round = 4;
			}
			bWorluk = false;
			WorlukAggro = (Dungeon + SuperAggro) * 10;
			WizardAggro = (Dungeon + SuperAggro) * 10;
			bWizard = false;
			WorlukSound = -1;
			iDoubleScore = 0;
			bWorlord = false;
			bEscaped = false;
			var p = (PlayerTyp)Player[0];

			p.wpx = 0;
			p.wpy = 0;
			p.fmode = 0;
			p.rmode = 0;
			p.dir = 0;
			// Modus 5 survives a level change; any other mode resets to 0.
			if (p.Modus != 5) p.Modus = 0;
			p.dir2 = -1;
			p.ShoundSound = -1;
			p.CountDown = 0;

			// On dungeons 3, 12 and 19, a living player who has moved gains one life.
			if (Dungeon == 3 || Dungeon == 12 || Dungeon == 19)
			{
				if (p.Live > 0 && p.bMoved)
					p.Live++;

			}

			Player[0] = p;

			if (PlayerMax >= 2)
			{
				p = (PlayerTyp)Player[1];
				p.wpx = 0;
				p.wpy = 0;
				p.dx = 0;
				p.dy = 0;
				p.fmode = 0;
				p.rmode = 0;
				// Starting facing differs by slot: player 0 uses 0, players 1 and 2 use 1, and
				// player 3 uses 4.
				p.dir = 1;
				if (p.Modus != 5) p.Modus = 0;
				p.dir2 = -1;
				p.ShoundSound = -1;
				p.CountDown = 0;

				if (Dungeon == 3 || Dungeon == 12 || Dungeon == 19)
				{
					if (p.Live > 0 && p.bMoved)
						p.Live++;
				}
				Player[1] = p;
			}
			if (PlayerMax >= 3)
			{
				p = (PlayerTyp)Player[2];
				p.wpx = 0;
				p.wpy = 0;
				p.dx = 0;
				p.dy = 0;
				p.fmode = 0;
				p.rmode = 0;
				p.dir = 1;
				if (p.Modus != 5) p.Modus = 0;
				p.dir2 = -1;
				p.ShoundSound = -1;
				p.CountDown = 0;
				if (Dungeon == 3 || Dungeon == 12 || Dungeon == 19)
				{
					if (p.Live > 0 && p.bMoved)
						p.Live++;
				}
				Player[2] = p;
			}
			if (PlayerMax >= 4)
			{
				p = (PlayerTyp)Player[3];
				p.dx = 0;
				p.dy = 0;
				p.wpx = 0;
				p.wpy = 0;
				p.fmode = 0;
				p.rmode = 0;
				p.dir = 4;
				if (p.Modus != 5) p.Modus = 0;
				p.dir2 = -1;
				p.ShoundSound = -1;
				p.CountDown = 0;
				if (Dungeon == 3 || Dungeon == 12 || Dungeon == 19)
				{
					if (p.Live > 0 && p.bMoved)
						p.Live++;
				}
				Player[3] = p;
			}

			// Autosaves from the second dungeon onward, except while bLoadLevel is set.
			if (Dungeon > 0 && !bLoadLevel)
			{
				SaveLevel();

			}
		}

		/// <summary>
		/// Returns a four-way direction from point 1 toward point 2: 0 up, 2 right, 4 down, 6 left.
		/// The vertical tests run last and win, so a target up and to the right gives 0. Equal
		/// points also give 0.
		/// </summary>
		int GetDir4(int x1, int y1, int x2, int y2)
		{
			var i = 0;
			if (x2 < x1)
				i = 6;

			if (x2 > x1)
				i = 2;

			if (y2 < y1)
				i = 0;

			if (y2 > y1)
				i = 4;

			return i;
		}

		/// <summary>
		/// Eight-way version of GetDir4: a horizontal result is refined by the vertical difference.
		/// Example: x2 &gt; x1 with y2 &lt; y1 gives 2, then 1. Smaller y counts as up.
		/// </summary>
		public int GetDir(int x1, int y1, int x2, int y2)
		{
			var i = 0; // nach oben
			if (x2 < x1)
				i = 6; // links

			if (x2 > x1)
				i = 2; // rechts

			if (y2 < y1)
			{
				switch (i)
				{
					case 2: i = 1; break;// nach rechts oben
					case 6: i = 7; break; // nach links oben
					default: i = 0; break; // hoch
				}
			}
			if (y2 > y1)
			{
				switch (i)
				{
					case 2: i = 3; break;// nach rechts unten
					case 6: i = 5; break; // nach links unten
					default: i = 4; break; // runter
				}
			}
			return i;
		}

		/// <summary>
		/// Picks the same eight-way index as GetDir and, for straight moves, returns dirz at that
		/// index. For diagonals it offsets a dirz entry by at most π/4, in proportion to the
		/// smaller coordinate difference over the larger. Example: up-right with dx 4 and dy 2
		/// gives dirz[1] - (2/4)·π/4, which is dirz[1] - π/8. The value -1 marks "no diagonal angle
		/// computed".
		/// </summary>
		public float GetAngle(int x1, int y1, int x2, int y2)
		{
			var fangle = (float)-1.0;
			float fDiff1;
			float fDiff2;

			fDiff1 = Math.Abs(x1 - x2);
			fDiff2 = Math.Abs(y1 - y2);
			var i = 0; // nach oben
			if (x2 < x1)
				i = 6; // links

			if (x2 > x1)
				i = 2; // rechts

			if (y2 < y1)
			{
				switch (i)
				{
					case 2:
						{
							i = 1;
							if (fDiff1 == fDiff2)
								fangle = dirz[i] + (float)(1.0 * Math.PI / 4.0);
							else
							{
								if (fDiff1 > fDiff2)
								{
									fangle = dirz[i] - (fDiff2 / fDiff1) * (float)(Math.PI / 4.0);
									break;
								}
								else
								{
									if (fDiff1 < fDiff2)
										fangle = dirz[i - 1] - (fDiff1 / fDiff2) * (float)(1.0 * Math.PI / 4.0);
								}
								break;
							}
							break;
						}
					case 6:
						{
							i = 7;
							if (fDiff1 == fDiff2)
								fangle = dirz[i];
							else
							{
								if (fDiff1 > fDiff2)
								{
									fangle = dirz[i] + (fDiff2 / fDiff1) * (float)(Math.PI / 4.0);
									break;
								}
								else
								{
									if (fDiff1 < fDiff2)
										fangle = dirz[0] + (fDiff1 / fDiff2) * (float)(Math.PI / 4.0);
								}
								break;
							}
							break;
						}
					default:
						{
							i = 0;
							break;
						}
				}
			}
			if (y2 > y1)
			{
				switch (i)
				{
					case 2:
						{
							i = 3;
							if (fDiff1 == fDiff2)
								fangle = dirz[i] + (float)(1.0 * Math.PI / 4.0);
							else
							{
								if (fDiff1 > fDiff2)
								{
									fangle = dirz[i] - (fDiff2 / fDiff1) * (float)(Math.PI / 4.0);
									break;
								}
								else
								{
									if (fDiff1 < fDiff2)
										fangle = dirz[i - 1] - (fDiff1 / fDiff2) * (float)(1.0 * Math.PI / 4.0);
								}
								break;
							}
							break;
						}
					case 6:
						{
							i = 5;
							if (fDiff1 == fDiff2)
								fangle = dirz[i];
							else
							{
								if (fDiff1 > fDiff2)
								{
									fangle = dirz[i] - (fDiff2 / fDiff1) * (float)(Math.PI / 4.0);
									break;
								}
								else
								{
									if (fDiff1 < fDiff2)
										fangle = dirz[i - 1] + (fDiff1 / fDiff2) * (float)(Math.PI / 4.0);
								}
								break;
							}
							break;
						}
					default:
						{
							i = 4;
							break;
						}
				}
			}
			if (fangle == -1)
				return dirz[i];
			else
				return fangle;
		}

		/// <summary>
		/// True when the points lie within Range on both axes, a square rather than a circle. Range
		/// 2 accepts a 5 by 5 block of positions around (x1,y1).
		/// </summary>
		public bool InRange(int x1, int y1, int x2, int y2, int Range)
		{
			var bi = false;
			if (Math.Abs(x1 - x2) <= Range && Math.Abs(y1 - y2) <= Range)
				bi = true;

			return bi;
		}

		/// <summary>
		/// Plays sound nr only when (x,y) is less than 50 units from (pl2x,pl2y) by truncated
		/// Euclidean distance. It pans by 50 per unit of horizontal offset and lowers volume by 75
		/// per unit. Example: distance 10 gives volume -1250. Returns nr either way.
		/// </summary>
		int PlayFightSound(int x, int y, int nr)
		{
			var iDist = 50;
			var x1 = 0;
			iDist = (int)Math.Sqrt(Math.Abs(x - pl2x) * Math.Abs(x - pl2x) + Math.Abs(y - pl2y) * Math.Abs(y - pl2y));
			x1 = -(pl2x - x) * 50;
			if (iDist < 50)
				PlayCSound(nr, 48000, x1, -500 - iDist * 75, false);
			return nr;
		}

		/// <summary>
		/// Distance is the Manhattan distance from (x,y) to (vx,vy), checked only if some player
		/// has Modus 3. The sound plays only below 20, panned by 100 per horizontal unit at
		/// frequency f. Volume is -700 - 100·distance, so distance 5 gives -1200.
		/// </summary>
		int PlayFrequencySound(int x, int y, int nr, int f)
		{
			var iDist = 20;
			var x1 = 0;

			for (var i = 0; i < PlayerMax; i++)
				if (((PlayerTyp)Player[i]).Modus == 3 &&
					System.Math.Abs(x - vx) + System.Math.Abs(y - vy) < iDist)
				{
					iDist = System.Math.Abs(x - vx) + System.Math.Abs(y - vy);
					x1 = -(vx - x) * 100;
				}

			if (iDist < 20)
			{
				if (DETAIL > 1) Report("CSound:" + x1 + " " + iDist + " " + f);
				PlayCSound(nr, f, x1, -700 - iDist * 100, false);
			}

			return nr;
		}

		/// <summary>
		/// Same as PlayFrequencySound but 550 quieter at every distance. Volume is -1250 -
		/// 100·distance, so distance 5 gives -1750.
		/// </summary>
		int PlayFrequencySoundSilent(int x, int y, int nr, int f)
		{
			var iDist = 20;
			var x1 = 0;

			for (var i = 0; i < PlayerMax; i++)
				if (((PlayerTyp)Player[i]).Modus == 3 &&
					System.Math.Abs(x - vx) + System.Math.Abs(y - vy) < iDist)
				{
					iDist = System.Math.Abs(x - vx) + System.Math.Abs(y - vy);
					x1 = -(vx - x) * 100;
				}

			if (iDist < 20)
			{
				if (DETAIL > 1) Report("CSound:" + x1 + " " + iDist + " " + f);
				PlayCSound(nr, f, x1, -1250 - iDist * 100, false);
			}

			return nr;
		}
	}
}
