/*
 * Sets up the client window and serves its game loop: startup setup, hi-score loading, per-call
 * hotkey handling, slice-by-slice radar drawing and a town-center count. Form1_Load fills the IP
 * list from the local DNS entry and sets default resolution fields. It then creates the Display
 * window, briefly runs a minimized ServerForm1 while cursors load, and closes that server form
 * again before setting the display background. CheckFullScreen depends on ReadImmediateData being
 * called before any CheckKey test. ShowRadar keeps its progress in the RadarRefresh counter
 * between calls, so each call draws only one slice of one player's units and of the monsters.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using Tribes.Properties;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        private void Form1_Load(object sender, EventArgs e)
        {
			pan_Report.Left = 12;

			IPHostEntry IPH;
            // The host name goes both into txt_Name and into the local used for the DNS lookup.
            String HostName = txt_Name.Text = Dns.GetHostName();					//Retrieve the Hostname
            IPH = Dns.GetHostEntry(HostName);										//Get the IP
            // Loopback is always the first entry, so the list holds at least one address even if
            // DNS returns none.
            comboBoxIP.Items.Add("127.0.0.1");

            int index;
            // An address that splits into exactly four dot-separated parts becomes the selected
            // entry, so the last such address in AddressList ends up selected. Non-IPv6 addresses
            // are also reported, first by family name and then as decimal bytes.
            foreach (IPAddress a in IPH.AddressList)
            {
                // Both enums name their IPv6 member InterNetworkV6, so comparing the names detects
                // IPv6 addresses.
                if (a.AddressFamily.ToString() != ProtocolFamily.InterNetworkV6.ToString())
                {
                    Report(a.AddressFamily.ToString());
                }

                index = comboBoxIP.Items.Add(a.ToString());

                string[] parts = a.ToString().Split('.');
                if (parts.Length == 4) { comboBoxIP.SelectedIndex = index; }

                if (a.AddressFamily.ToString() != System.Net.Sockets.ProtocolFamily.InterNetworkV6.ToString())  //IPv6 would be > 15 chars
                {
                    HostName = "";
                    byte[] b = a.GetAddressBytes();

                    for (int i = 0; i < b.Length; i++)
                    {
                        HostName = HostName + " " + b[i];
                    }
                    Report(HostName);
                }
            }
			//check if to set the 64 bit system flag
			if (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).Contains("(x86)")) 
			{ 
				// The Program Files path contains "(x86)" when a 32-bit process runs on 64-bit
				// Windows.
				chk_x64.Checked = true;
				Report("64bit system detected");
			}

			System.Drawing.Rectangle di = SystemInformation.WorkingArea;
			// A working area taller than 768 gets a 1024x768 default; otherwise the working area
			// itself is used with a trailing space, e.g. 1366x728 gives "1366 " and "728 ".
			if (di.Height > 768)
			{
				txt_Width.Text = "1024";
				txt_Height.Text = "768";
			}
			else
			{
				txt_Width.Text = SystemInformation.WorkingArea.Width + " ";
				txt_Height.Text = SystemInformation.WorkingArea.Height + " ";
			}
			if (bMaximize)
			{
				this.WindowState = FormWindowState.Maximized;
			}
			// The display is owned by this form, has no border, and is sized by CheckSize before
			// it is first shown.
			D = new Display();
			Title = D.Title;
			D.Owner = this;
            D.FormBorderStyle = FormBorderStyle.None;
            CheckSize();                                                            //Adjust Inputfield with actual windowsize
            D.Show();

            if (Screen.AllScreens.Length == 1)											//Screen.AllScreens.Length indicate the number of monitors
            {
                grp_Monitor.Hide();                                                 //One monitor mode or no dual monitor support
            }

            InitGameData();
			Report("Resize Window or Fullscreen");
            Report("Connect gamepads now");
            Report("Input IP and start or join");

            sf = new ServerForm1();
            sf.WindowState = FormWindowState.Minimized;
            sf.Show();
            // An empty IP field falls back to the entry selected in the address list; the same IP
            // and the port are then passed to the server form before it starts.
            if (txt_IP.Text == String.Empty) { txt_IP.Text = (String)comboBoxIP.Items[comboBoxIP.SelectedIndex]; }
            sf.SetIPText(txt_IP.Text);
            sf.txt_migraPort.Text = txt_Port.Text;
			sf.StartServer2();
			// Waits half a second after starting the server before continuing; the server form is
			// finished and closed further down, once the cursors are loaded.
			Thread.Sleep(500);

			// Cursor files are loaded by relative path, so they are looked up under the process's
			// working directory.
			CursorArrow = new Cursor("resources\\Cursor1.ico");
			CursorWood = new Cursor("resources\\Cursor2.ico");
			CursorStone = new Cursor("resources\\Cursor3.ico");
			CursorGold = new Cursor("resources\\Cursor4.ico");
			CursorIron = new Cursor("resources\\Cursor5.ico");
			CursorBerry = new Cursor("resources\\Cursor6.ico");
			CursorMushroom = new Cursor("resources\\Cursor7.ico");
			CursorNo = new Cursor("resources\\Cursor8.ico");
			CursorHand = new Cursor("resources\\Cursor9.ico");
			CursorNoSelect = new Cursor("resources\\Cursor10.ico");
			CursorPray = new Cursor("resources\\Cursor11.ico");
			CursorMeat = new Cursor("resources\\Cursor12.ico");
			CursorFish = new Cursor("resources\\Cursor13.ico");
			CursorDungeon = new Cursor("resources\\Cursor15.ico");
			CursorDungeonNoSelect = new Cursor("resources\\Cursor16.ico");
			CursorBuild = new Cursor("resources\\Cursor17.ico");
			CursorFight = new Cursor[8];
			// Loads eight fight cursors, FightCursor0 through FightCursor7.
			for (int i=0;i<8;i++) CursorFight[i]=new Cursor("resources\\FightCursor"+i+".ico");
			CursorArrowWP = new Cursor("resources\\Cursor19.ico");
			CursorHandDown = new Cursor("resources\\Cursor20.ico");
			CursorSchaufel = new Cursor("resources\\Cursor21.ico");
			CursorGrain = new Cursor("resources\\Cursor22.ico");
			CursorVino = new Cursor("resources\\Cursor23.ico");
			CursorHammer = new Cursor("resources\\Cursor24.ico");
			CursorMystery = new Cursor("resources\\Cursor25.ico");
			CursorMine = new Cursor("resources\\Cursor26.ico");
			CursorBasket = new Cursor("resources\\Cursor27.ico");
			CursorBearTrap = new Cursor("resources\\Cursor28.ico");
			CursorTileHagel = new Cursor("resources\\Cursor29.ico");
			CursorLeft = new Cursor("resources\\CursorW.ico");
			CursorRight = new Cursor("resources\\CursorE.ico");
			CursorDown = new Cursor("resources\\CursorS.ico");
			CursorUp = new Cursor("resources\\CursorN.ico");
			CursorOil = new Cursor("resources\\Cursor30.ico");
			CursorShift = new Cursor("resources\\Cursor31.ico");
			CursorControl = new Cursor("resources\\Cursor32.ico");
			CursorSCDown = new Cursor("resources\\Cursor33.ico");
			CursorDungeon2 = new Cursor("resources\\Cursor34.ico");
			this.Icon = new Icon("Resources\\FightCursor0.ico");

			sf.Finish();
			sf.Close();

			D.BackgroundImage = Resources.painting_171;
			this.Refresh();
		}

		/// <summary>
		/// Builds default tables, then overwrites the local table from the encoded hall-of-fame
		/// file.
		/// </summary>
		private void LoadHiScore()
		{
			String S=String.Empty;;
			String path="HallOfFame.txt";	//localplayer hi score
			HiScore=new ArrayList();
			for (int i=0;i<10;i++) 			//max 10 entries allowed
			{
				HiScoreTyp HT;
				// The defaults are 50000, 40000, 30000, 20000 and 10000 for the first five
				// entries, and 50000 for the remaining five.
				if (i<5) HT.Score=50000-(i*10000); else HT.Score=50000;
				HT.Char1=-1;
				HT.Char2=-1;
				HT.Char3=-1;
				HiScore.Add(HT);
			}
			WorldHiScore=new ArrayList();
			for (int i=0;i<24;i++) 			//max 24 entries allowed
			{
				HiScoreTyp HT;
				HT.Score=0;
				HT.Char1=-1;
				HT.Char2=-1;
				HT.Char3=-1;
				WorldHiScore.Add(HT);
			}
			try
			{
				StringEncryption SE=new StringEncryption();
				using (StreamReader sr = new StreamReader(path))
					{
						String line;
						int i=0;
						while((line=sr.ReadLine())!=null)
						{
							// Each line is decoded and must split into exactly four fields,
							// score;char1;char2;char3, or it is skipped.
							S=SE.DeCodeString(line);
							string[] parts = S.Split(';');
							if (parts.Length == 4)
							{
								int x=Convert.ToInt32(parts[0]);
								// HiScoreEntry ends as the score of the last valid line read, not
								// the highest one.
								HiScoreEntry=x;
								if (x>50000) bInternetHiScore=true;
								// Only the first five valid lines are stored; i counts stored
								// entries, not lines read.
								if (i<5)
								{
									HiScoreTyp HT=(HiScoreTyp)HiScore[i];
									HT.Score=x;
									HT.Char1=Convert.ToInt32(parts[1]);
									HT.Char2=Convert.ToInt32(parts[2]);
									HT.Char3=Convert.ToInt32(parts[3]);
									if (TEST>0) Report("Score"+HT.Score+" ");
									// HiScoreTyp is a struct boxed in the ArrayList, so the edited
									// copy must be written back or the change is lost.
									HiScore[i]=HT;
									i++;
								}
							}
						}
					sr.Close();
				}
			}
			catch (Exception)
			{
				if (TEST>0) Report("The HallOfFame file could not be read.");
				// A missing file or a bad number lands here; entries already stored from earlier
				// lines are kept.
				HiScoreEntry=10000;
			}
			if (TEST>0) Report("HiScoreEntry:"+HiScoreEntry+" ");
		}

        private void CheckFullScreen()
        {
			// Must run first, since every CheckKey below tests the state this call reads.
			ReadImmediateData();							//Retrieve all pressed keys and map it to i-nput
			if (CheckKey(60) || CheckKey(50))
			{
				bMap=!bMap;
				// The pause keeps a held key from toggling again on the very next call.
				Thread.Sleep(250);
			}
			if (CheckKey(59))								//F1
			{
				bHelp=!bHelp;
				Thread.Sleep(250);
			}
			if (CheckKey(62))								//F4
			{
				if (bCooperative) AddOrder("WAR");
				Thread.Sleep(250);
			}
			PlayerTyp PT=(PlayerTyp)Player[plnr];
			if (PT.Live > 0)
			{
				if (CheckKey(23))							//Get the first TC with idle peons
				{
					NextIdle();
				}
				if (CheckKey(30))							//Select all peons
				{
					AllIdle();
				}
				// Centres the view on the player's first town center (T[0]), selects it, and
				// clears every AT flag.
				if (CheckKey(35))							//Jump to first TC of local player
				{
					TC tc=(TC)PT.T[0];
					vx=tc.X; vy=tc.Y;
					TCSelected=0; PeonSelected=-1;
					for (int i=0;i<AT.Count;i++) AT[i]=false;
					ShowPeon();
				}
				if (CheckKey(38))
				{
					LogFile();								//Log simulation files
				}
				if (CheckKey(57))							//Jump to last alarm
				{
					vx = AlarmX;
					vy = AlarmY;
				}
				// Key codes 2 through 10 select groups 0 through 8.
				if (CheckKey(2)) { ShowGroup(0); }			//Jump to group cadre if exists
				if (CheckKey(3)) { ShowGroup(1); }
				if (CheckKey(4)) { ShowGroup(2); }
				if (CheckKey(5)) { ShowGroup(3); }
				if (CheckKey(6)) { ShowGroup(4); }
				if (CheckKey(7)) { ShowGroup(5); }
				if (CheckKey(8)) { ShowGroup(6); }
				if (CheckKey(9)) { ShowGroup(7); }
				if (CheckKey(10)) { ShowGroup(8); }
			}
			// Handled even when the local player is dead: it hides the game panel, shows the
			// report panel and clears the selection.
			if (CheckKey(83))
			{
				pan_Game.Hide();
				pan_Report.Show();
				TCSelected = -1;
				PeonSelected = -1;
				button1.Show();					//RestartButton1
				cmd_Pause.Show();					//Pause/Resume button 
			}
			//J=36, I=23, ENTER=28,SPACE=57
			int z = GetMouseZ();
			if (z > 0)	//Mousescrollwheel up
			{
				NextIdle();
				Thread.Sleep(200);
			}
			if (z < 0)	//Mousescrollwheel down
			{
				PrevIdle();
				Thread.Sleep(200);
			}
		}

        /// <summary>
        /// Each call draws one slice of the radar, so a full pass takes many calls.
        /// </summary>
        private void ShowRadar()
        {
			if (bFull)
			{
				return;
			}

            int i, j, pk, mk, x, y, m, z;
            int RadarDiv = 0;
            Pen blue = new Pen(System.Drawing.Color.Brown);
            Pen monmark = new Pen(System.Drawing.Color.WhiteSmoke);
			Pen p1 = new Pen(System.Drawing.Color.Yellow);
			Pen p2 = new Pen(System.Drawing.Color.Green);
			Pen p3 = new Pen(System.Drawing.Color.Red);
			Pen p4 = new Pen(System.Drawing.Color.Maroon);
			Pen water = new Pen(System.Drawing.Color.Gray);
			PlayerTyp PT;
            Peon PE;
            MonsterTyp MT;
            TMonsterTyp TMT;
			if (pan_Radar.Visible == false) pan_Radar.Show();
            Graphics g = this.pan_Radar.CreateGraphics();

			// RadarRefresh runs from 0 to 120, then the radar is wiped to black and a new pass
			// begins.
			if ((RadarRefresh += 1) > 120)
			{
				RadarRefresh = 0;
				g.FillRectangle(Brushes.Black, 0, 0, 104, 102);
			}

			// RadarDiv is the local player's bit in a tile's Visible mask: players 0 to 3 map to
			// 1, 2, 4 and 8.
			switch (plnr)
			{
				case 0: RadarDiv = 1; break;
				case 1: RadarDiv = 2; break;
				case 2: RadarDiv = 4; break;
				case 3: RadarDiv = 8; break;
			}
			// pk is the player drawn in this call: 0 for counts 0 to 24, up to 4 for 100 to 120.
			// Monsters are drawn only when pk is below PlayerMax.
			pk = RadarRefresh / 25;							//do not refresh all sprites at once
			if (pk<PlayerMax)
			{
				PT = (PlayerTyp)Player[pk];

				if (vx < MAX_Lab + 2 * Ocean)						//Labyrinth
				{
					// The slice size is count/25+1. For example, 60 peons give m = 3, and
					// RadarRefresh 27 draws player 1's peons 6 to 8; 25 slices cover indices 0 to
					// 74.
					m = (PT.P.Count / 25) + 1;
					i = ((RadarRefresh % 25) * m);
					z = i + m;
					for (int k = i; k < z && k < PT.P.Count; k++)
					{
						PE = (Peon)PT.P[k];
						if (PE.Live > 0)
							if (PE.X < MAX_Lab + 2 * Ocean)                               //only for Labyrinth
							{
								// Labyrinth coordinates are scaled from a square of side MAX_Lab +
								// 2*Ocean onto the panel.
								x = (pan_Radar.Width * PE.X) / (MAX_Lab + 2 * Ocean);
								y = (pan_Radar.Height * PE.Y) / (MAX_Lab + 2 * Ocean);
								j = (int)gameBoard[PE.X, PE.Y].Visible;
								if ((j & RadarDiv) == RadarDiv)
								{
									switch (pk)
									{
										case 0: g.DrawLine(p1, x, y, x + 2, y); break;	//different color for each player
										case 1: g.DrawLine(p2, x, y, x + 2, y); break;
										case 2: g.DrawLine(p3, x, y, x + 2, y); break;
										case 3: g.DrawLine(p4, x, y, x + 2, y); break;
									}
								}
							}
					}
					m = (Monster.Count / 25) + 1;
					i = ((RadarRefresh % 25) * m);
					for (int k = i; k < Monster.Count && k < i + m; k++)	//no need to loop through all monster each time
					{
						MT = (MonsterTyp)Monster[k];
						TMT = (TMonsterTyp)this.MT[MT.Typ];
						if (MT.Live > 0)
						{
							if (MT.x < MAX_Lab + 2 * Ocean)
							{
								if (((int)(gameBoard[MT.x, MT.y].Visible) & RadarDiv) == RadarDiv)
								{
									x = (pan_Radar.Width * MT.x) / (MAX_Lab + 2 * Ocean);
									y = (pan_Radar.Height * MT.y) / (MAX_Lab + 2 * Ocean);
									// Only monsters whose type is aggressive are marked.
									if (TMT.bAgressive) g.DrawLine(monmark, x, y, x + 2, y);
								}
							}
						}
					}
				}
				else
				{
					m = (PT.P.Count / 25) + 1;
					i = ((RadarRefresh % 25) * m);
					for (int k = i; k < PT.P.Count && k < i + m; k++)
					{
						PE = (Peon)PT.P[k];
						if (PE.Live > 0)
						{
							if (PE.X > MAX_Lab + 2 * Ocean)			//Local
							{
								// The local map starts after the labyrinth strip, so x is shifted
								// by MAX_Lab + 2*Ocean and y by Ocean before scaling by MAX_Lab.
								x = (pan_Radar.Width * (PE.X - MAX_Lab - 2 * Ocean)) / MAX_Lab;
								y = (pan_Radar.Height * (PE.Y - Ocean)) / MAX_Lab;
								if (((int)gameBoard[PE.X, PE.Y].Visible & RadarDiv) == RadarDiv)
								{
									switch (pk)
									{
										case 0: g.DrawLine(p1, x, y, x + 2, y); break;
										case 1: g.DrawLine(p2, x, y, x + 2, y); break;
										case 2: g.DrawLine(p3, x, y, x + 2, y); break;
										case 3: g.DrawLine(p4, x, y, x + 2, y); break;
									}
								}
							}
						}
					}
					m = (Monster.Count / 25) + 1;
					mk = ((RadarRefresh % 25) * m);
					for (int k = mk; k < Monster.Count && k < mk + m; k++)
					{
						MT = (MonsterTyp)Monster[k];
						TMT = (TMonsterTyp)this.MT[MT.Typ];
						if (MT.Live > 0 && MT.x > MAX_Lab + 2 * Ocean)
						{
							if (((int)gameBoard[MT.x, MT.y].Visible & RadarDiv) == RadarDiv)
							{
								x = (pan_Radar.Width * (MT.x - MAX_Lab - 2 * Ocean)) / MAX_Lab;
								y = (pan_Radar.Height * (MT.y - Ocean)) / MAX_Lab;
								if (TMT.bAgressive) g.DrawLine(monmark, x, y, x + 2, y);
							}
						}
					}
				}
			}
            // Pens and the Graphics object are created on each call, so all of them are disposed
            // here.
            blue.Dispose();
            monmark.Dispose();
			p1.Dispose();
			p2.Dispose();
			p3.Dispose();
			p4.Dispose();
			water.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Counts player nr's town centers that are alive and of the given type.
		/// </summary>
		private int GetNumTC(int nr, int typ)
		{
			int NumTC = 0;
			PlayerTyp P = (PlayerTyp)Player[nr];
			for (int i = 0; i < P.T.Count; i++)
			{
				TC T = (TC)P.T[i];
				if (T.Live > 0 && T.Typ == typ) NumTC++;
			}
			return NumTC;
		}

    }
}
