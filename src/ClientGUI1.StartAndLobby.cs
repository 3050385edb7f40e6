/*
 * Runs the start-up and lobby side of the main form: it reads and updates an online high-score
 * table over HTTP, places D relative to the form, copies the host's game settings from D's
 * controls into game fields, and starts the game and video threads. HttpPost sends every request
 * and returns the trimmed response body or null. GetInternetHighScores parses that body into
 * WorldHiScore, the shared 24-slot table that LobbyAdder also compares player scores against.
 * LobbyLooker and LobbyAdder keep bInternetHiScoreLoading set while they work and report
 * exceptions instead of throwing them. The two start buttons set Phase to -1 and start timer1, and
 * StartVideo sets Phase to 1 once GetReady returns true.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Can be called from any thread: off the UI thread it calls itself again through Invoke,
        /// which blocks until the text is set. In full-screen mode it does nothing, and any
        /// exception during the update is swallowed.
        /// </summary>
        public void ShowRand(string text)
        {
            if (bFull) return; 
            try
            {
                if (this.txt_Comment.InvokeRequired)
                {
                    // On the UI thread InvokeRequired is false, so the repeated call takes the
                    // else branch and sets the text.
                    SetTextCallback2 d = new SetTextCallback2(ShowRand);
                    this.Invoke(d, new object[] { text });
                }
                else
                {
                    txt_Comment.Text = text;
                }
            }
            catch { }
        }

        /// <summary>
        /// Expects the third line of the response (index 2) to hold comma-separated entries, each
        /// made of four semicolon-separated fields: three letters, then the score. Only the first
        /// 24 entries are used, and an entry with fewer than four fields leaves its slot as it was.
        /// Each letter is stored one lower, and 0 becomes 26, which undoes the +1 that LobbyAdder
        /// sends. For example, "3;1;0;52500" gives Char1 2, Char2 0, Char3 26 and Score 52500. A
        /// non-numeric field makes Convert.ToInt32 throw, and the exception reaches the caller.
        /// </summary>
        public void GetInternetHighScores()
        {
            string stringPHP;
            string parameters;

            // Sent as form fields in the POST body of the download request.
            parameters = "benutzer=hall_user&pass=PASSWORD_PLACEHOLDER";
            stringPHP = HttpPost("http://www.halloffame.example/GetGreatHallOfFame2.php", parameters);
            
            if (stringPHP != null)
            {
                string[] stringsArrayA = stringPHP.Split('\n');

                // With fewer than three lines nothing is parsed, and the loaded flag, the sound
                // and the phase change are all skipped.
                if (stringsArrayA.Length >= 3)
                {
                    string stringHighscore = stringsArrayA[2];
                    if (stringHighscore != null)
                        if (stringHighscore.Length > 0)
                        {
                            string[] stringsArray = stringHighscore.Split(',');

                            if (stringsArray.Length >= 1)
                            {
                                for (int i = 0; i < stringsArray.Length; i++)
                                {
                                    if (i < 24)
                                    {
                                        string[] entrStr = stringsArray[i].Split(';');
                                        if (entrStr.Length >= 4)
                                        {
                                            // The entry is read out of the object array, changed,
                                            // and stored back into the same slot below.
                                            HiScoreTyp hs = (HiScoreTyp)WorldHiScore[i];
                                            Report(stringsArray[i]);
                                            hs.Score = System.Convert.ToInt32(entrStr[3]);
                                            hs.Char1 = System.Convert.ToInt32(entrStr[0]);
                                            if (hs.Char1 > 0)
                                                hs.Char1--;
                                            else
                                                hs.Char1 = 26;
                                            hs.Char2 = System.Convert.ToInt32(entrStr[1]);
                                            if (hs.Char2 > 0)
                                                hs.Char2--;
                                            else
                                                hs.Char2 = 26;
                                            hs.Char3 = System.Convert.ToInt32(entrStr[2]);
                                            if (hs.Char3 > 0)
                                                hs.Char3--;
                                            else
                                                hs.Char3 = 26;
                                            WorldHiScore[i] = (object)hs;
                                        }
                                    }
                                }
                            }
                        }
                    // Set whenever the response had at least three lines, even if the score line
                    // was empty.
                    bInternetHiScoreLoaded = true;
                    PlayLobbySound(25); 
                    // Only these five phases move on to 18; in any other phase, Phase keeps its
                    // value.
                    if ((Phase == 2) || (Phase == 3) || (Phase == 4) || (Phase == 16) || (Phase == 17))
                        Phase = 18;
                }
            }
        }

        /// <summary>
        /// Downloads the table with bInternetHiScoreLoading set for the duration. A network or
        /// parse exception clears the flag and is logged, so the flag does not stay set after a
        /// failure.
        /// </summary>
        public void LobbyLooker()
        {

            try
            {

                Report("-PHP Lobby Thread started.");
                Report("Connecting InterNet..");
                bInternetHiScoreLoading = true;
                GetInternetHighScores();
                bInternetHiScoreLoading = false;
            }
            catch(Exception ex)
            {
                bInternetHiScoreLoading = false;
                Report("Exception: " + ex.Message);
            }

            Report("-PHP Lobby Thread ended.");
        }

        /// <summary>
        /// Compares each of the PlayerMax players with slot 23, the lowest of the 24 entries, and
        /// posts any higher score. Slot 23 is read before the table is downloaded again, so several
        /// players can beat it in one pass. The score is left-padded with zeros to six digits: 4200
        /// becomes "004200", and a score of seven or more digits is sent unpadded. c1 to c3 are
        /// sent plus one, matching the minus one in GetInternetHighScores. The table is then
        /// downloaded again.
        /// </summary>
        public void LobbyAdder()
        {

            try
            {

                Report("-PHP Lobby Thread started.");
                bInternetHiScoreLoading = true;
                for (int i = 0; i < PlayerMax; i++)
                {
                    PlayerTyp pl = (PlayerTyp)Player[i];
                    HiScoreTyp hs = (HiScoreTyp)WorldHiScore[23];

                    if (pl.Score > hs.Score)
                    {
                        string refresh;
                        refresh = "";
                        refresh += pl.Score;
                        while (refresh.Length < 6)
                            refresh = "0" + refresh;

                        HttpPost("http://www.halloffame.example/AddGreatHallOfFame2.php", "Leader=" + (pl.c1 + 1) + "&Tribe=" + (pl.c2 + 1) + "&Difficulty=" + (pl.c3 + 1) + "&Fame=" + refresh);
                    }
                }

                GetInternetHighScores();
                bInternetHiScoreLoading = false;
            }
            catch (Exception ex)
            {
                bInternetHiScoreLoading = false;
                Report("Exception: " + ex.Message);
            }

            Report("-PHP Lobby Thread ended.");
        }

        /// <summary>
        /// Sends the parameters, ASCII-encoded, as a form-encoded POST body. A WebException while
        /// writing the body is ignored and the method still asks for a response. A WebException
        /// while reading the response returns null. Exceptions of other types reach the caller.
        /// Trimming the body removes leading and trailing whitespace before the caller splits it
        /// into lines.
        /// </summary>
        private string HttpPost(string uri, string parameters)
        {
            // parameters: name1=value1&name2=value2  

            WebRequest req = WebRequest.Create(uri);
            req.ContentType = "application/x-www-form-urlencoded";
            req.Method = "POST";
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(parameters);
            Stream os = null;
            try
            {
                // Connect to uri

                req.ContentLength = bytes.Length;
                os = req.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);
            }
            catch (WebException)
            {
            }
            finally
            {
                // os is still null if GetRequestStream threw, so only a stream that was actually
                // opened gets closed.
                if (os != null)
                {
                    os.Close();
                }
            }

            try
            {
                // Get response 
                WebResponse resp = req.GetResponse();
                if (resp == null) return null;
                StreamReader sr = new StreamReader(resp.GetResponseStream()); 
                return sr.ReadToEnd().Trim();
            }
            catch (WebException)
            {

            }
            return null;
        }

        /// <summary>
        /// Posts 24 entries with all letter fields 0 and fame values from 50000 to 107500 in steps
        /// of 2500 (50000 + 23 * 2500). The first twenty values have five digits and are padded,
        /// for example "050000". From i = 20 the value reaches 100000 and is sent as it is.
        /// </summary>
        private void FillWorldHiScore()
        {
            for (int i = 0; i < 24; i++)
            {
                string refresh;
                refresh = "";
                refresh += 50000 + i * 2500;
                while (refresh.Length < 6)
                    refresh = "0" + refresh;

                HttpPost("http://www.halloffame.example/AddGreatHallOfFame2.php", "Leader=0&Tribe=0&Difficulty=0&Fame=" + refresh);
            }
        } 

        private void ClientGUI1_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Does nothing when D is null or in full-screen mode. In double size, D is centred
        /// horizontally (at a fixed offset of 245 when TEST &gt; 0) and vertically below a 20-pixel
        /// strip. For example, Top 0, Height 1000 and D.Height 600 give Y = 20 + (980 - 600) / 2 =
        /// 210. Otherwise D sits 300 pixels in from the left edge, with both TEST branches the
        /// same.
        /// </summary>
        private void CheckSize()
        {
            if (D != null)
            {

                if (bFull)
                    return; 


                Point p;
                
                if (bDoubleSize)
                {
                    p = new Point();
                    p.Y = this.Top + 20 + (this.Height - 20 - D.Height) / 2;
                    if (TEST > 0)
                        p.X = this.Left + 245;
                    else
                        p.X = this.Left + (this.Width - D.Width) / 2;
                    D.Location = p;
                }
                else
                {
                    p = new Point();
                    if (bMaximize)
                        p.Y = this.Top + 8 + 4;
                    else
                        p.Y = this.Top + 24 + 8;
                    if (TEST > 0)
                        p.X = this.Left + 300;
                    else
                        p.X = this.Left + 300;
                    D.Location = p;
                    // D is resized only while WorkerAlive is false; once StartVideo sets it, D
                    // keeps its size.
                    if (!WorkerAlive)
                    {
                        D.Width = this.Width - 330;

                        if (bMaximize)
                            D.Height = this.Height - 30;
                        else
                            D.Height = this.Height - 50;
                    }

                }
            }
        }

        /// <summary>
        /// Keeps D in place when the form moves.
        /// </summary>
        private void ClientGUI1_Move(object sender, System.EventArgs e)
        {
            CheckSize();
        }

        /// <summary>
        /// Places D when the form is first shown.
        /// </summary>
        private void ClientGUI1_Shown(object sender, EventArgs e)
        {
            CheckSize();
        }

        /// <summary>
        /// Runs only on the host. A seed from 0 to 99999 is drawn, logged, and used to seed rand
        /// again, so the same seed gives the same sequence. Most counts are the slider value times
        /// MapSize, halved by integer division: slider 5 with MapSize 3 gives 15 / 2 = 7. The
        /// multiplication comes first, so the result is truncated only once. Some values, such as
        /// LeafStorms, Ocean and the starting resources, are taken unscaled.
        /// </summary>
        public void GetInfo()
        {
            if (bHost)
            {
                rand = new Random();

                Seed = rand.Next(100000);
                Report("Seed:" + Seed);
                rand = new Random(Seed);


                StartPeons = D.trackBar_Peon.Value;
                MapSize = D.trackBar_MapSize.Value;

                Hills = D.trackBar_Hill.Value * MapSize / 2;
                Pools = D.trackBar_Pool.Value * MapSize / 2;
                Berries = D.track_Berry.Value * MapSize / 2;
                Rabbits = D.trackBar_Rabbit.Value * MapSize / 2;
                Sheep = D.trackBar_Sheep.Value * MapSize / 2;
                Mushroom = D.trackBar_Mushroom.Value * MapSize / 2;
                Stones = D.trackBar_Stone.Value * MapSize / 2;
                Bushes = D.trackBar_Bush.Value * MapSize / 2;

                LeafTrees = D.trackBar_LeafTree.Value * MapSize / 2;
                Conifers = D.trackBar_Conifer.Value * MapSize / 2;
                Forests = D.trackBar_Forest.Value * MapSize / 2;
                GrowingFirs = D.trackBar_GrowingFir.Value * MapSize / 2;
                SandAreas = D.trackBar_SandArea.Value * MapSize / 2;
                LeafStorms = D.trackBar_LeafStorm.Value;
                Birds = D.trackBar_Birds.Value * MapSize / 2;
                WerBears = D.trackBar_WerBears.Value * MapSize / 2;
                OldHouses = D.trackBar_OldHouse.Value;
                CaveBears = D.trackBar_CaveBear.Value;
                Wolves = D.trackBar_Wolve.Value * MapSize / 2;
                WhiteWerBears = D.trackBar_WhiteWerBears.Value * MapSize / 2;
                Minotaurs = D.trackBar_Minotaur.Value * MapSize / 2;
                StartingRanks = D.trackBar_Rank.Value;
                GrowingBushes = D.trackBar_GrowingBush.Value * MapSize / 2;
                DarkBrownAreas = D.trackBar_DarkBrownArea.Value * MapSize / 2;
                LightBrownAreas = D.trackBar_LightBrown.Value * MapSize / 2;
                BrightSandAreas = D.trackBar_BrightSandArea.Value * MapSize / 2;
                Ghosts = D.trackBar_Ghost.Value * MapSize / 2;
                Dinos = D.trackBar_Dino.Value * MapSize / 2;
                DinoNests = D.trackBar_DinoNest.Value * MapSize / 2;
                Archepopterixs = D.trackBar_Archeopterix.Value * MapSize / 2;
                ArcheopterixNests = D.trackBar_ArcheopterixNest.Value * MapSize / 2;
                Diamonds = D.trackBar_Diamond.Value * MapSize / 2;
                HerbRunes = D.trackBar_HerbRune.Value * MapSize / 2;
                Chests = D.trackBar_Chest.Value * MapSize / 2;
                RessourceMultiplier = D.trackBar_Rmulti.Value;
                WildGrain = D.trackBar_WildGrain.Value * MapSize / 2;
		        RainDrops = D.trackBar_RainDrops.Value;
                TombStones = D.trackBar_TombStone.Value * MapSize / 2;
                Riverlength = D.trackBar_River.Value * MapSize / 2;
                Skeletons = D.trackBar_Skel.Value * MapSize / 2;
                LavaGolems = D.trackBar_LavaGolem.Value * MapSize / 2;
                Ocean = D.trackBar_Ocean.Value;
                Fish = D.trackBar_Fish.Value;
                Palms = D.trackBar_Palm.Value;
                BallFish = D.trackBar_BallFish.Value;

                SFood = D.trackBar_SFood.Value;
                SWood = D.trackBar_SWood.Value;
                SStone = D.trackBar_SStone.Value;
                SGold = D.trackBar_SGold.Value;
                SIron = D.trackBar_SIron.Value;
                SMana = D.trackBar_SMana.Value;

                // The AI difficulty is offset by 5, so slider value 0 becomes 5.
                AIDifficulty = 5 + D.trackBar_AIDifficulty.Value;

                Sarkophags = D.trackBar_Sarkophags.Value;
                Artefacts = D.trackBar_Artefact.Value;
                Totem = D.trackBar_Totem.Value;
                Spider = D.trackBar_Spider.Value;
                Chicken = D.trackBar_Chicken.Value; 

                bRevealMap = D.chk_RevealMap.Checked;
                bCentralWyvern = D.chk_CentralWyvern.Checked;
                bPirateCamp = D.chk_PirateCamp.Checked;
                bCooperative = D.chk_cooperative.Checked;

                // Both style flags are cleared first. Index 0 sets classic and index 1 sets nomad.
                // Any other index, including -1 when nothing is selected, leaves both false.
                bNomad = false;
                bClassic = false;
                int mapStyle = D.cb_MapStyle.SelectedIndex;

                switch (mapStyle)
                {
                    case 0: bClassic = true; break;
                    case 1: bNomad = true; break;
                }
                // Example: MapSize 2 and Ocean 10 give MAX_Lab 256, Tiefx and Tiefy 138, and a
                // board of 532 by 276.
                MAX_Lab = 128 * MapSize;
                Report("Map Size:" + MapSize);

                Tiefx = (MAX_Lab + Ocean * 2) / 2;
                Tiefy = (MAX_Lab + Ocean * 2) / 2;

                gameBoard = new TileLocation[Ocean * 2 + MAX_Lab * 2, Ocean * 2 + MAX_Lab];

                // Each start position is the centre of a corner quarter, shifted by Ocean. With
                // MAX_Lab 256 the quarter is 64, so the corners lie at 32 + Ocean and 224 + Ocean.
                // Player[0] is low x and low y, Player[1] high x and low y, Player[2] high in
                // both, and Player[3] low x and high y. vx and vy take Player[0]'s position.
                int boardquarter = MAX_Lab / 4;
                PlayerTyp TempPl;

                TempPl = (PlayerTyp)Player[0]; //Player1
                vx = TempPl.x = boardquarter / 2 + Ocean;
                vy = TempPl.y = boardquarter / 2 + Ocean;
                // Combo index 0 sets bKI, 1 sets bRemote, and 2 deactivates the player. Any other
                // index leaves the player active with neither flag set here, and flags are only
                // ever set, never cleared.
                TempPl.bActivated = true;
                if (D.cb_Player1.SelectedIndex == 0) TempPl.bKI = true;
                if (D.cb_Player1.SelectedIndex == 1) TempPl.bRemote = true;
                if (D.cb_Player1.SelectedIndex == 2) TempPl.bActivated = false;
                Player[0] = TempPl;

                TempPl = (PlayerTyp)Player[2]; //Player3
                TempPl.x = 3 * boardquarter + boardquarter / 2 + Ocean;
                TempPl.y = 3 * boardquarter + boardquarter / 2 + Ocean;
                TempPl.bActivated = true;
                // Player[2] takes its setting from cb_Player4, and Player[3] below takes its
                // setting from cb_Player3.
                if (D.cb_Player4.SelectedIndex == 0) TempPl.bKI = true;
                if (D.cb_Player4.SelectedIndex == 1) TempPl.bRemote = true;
                if (D.cb_Player4.SelectedIndex == 2) TempPl.bActivated = false;
                Player[2] = TempPl;

                TempPl = (PlayerTyp)Player[1]; //Player2
                TempPl.x = 3 * boardquarter + boardquarter / 2 + Ocean;
                TempPl.y = boardquarter / 2 + Ocean;
                TempPl.bActivated = true;
                if (D.cb_Player2.SelectedIndex == 0) TempPl.bKI = true;
                if (D.cb_Player2.SelectedIndex == 1) TempPl.bRemote = true;
                if (D.cb_Player2.SelectedIndex == 2) TempPl.bActivated = false;
                Player[1] = TempPl;

                TempPl = (PlayerTyp)Player[3]; //Player4
                TempPl.x = boardquarter / 2 + Ocean;
                TempPl.y = 3 * boardquarter + boardquarter / 2 + Ocean;
                TempPl.bActivated = true;
                if (D.cb_Player3.SelectedIndex == 0) TempPl.bKI = true;
                if (D.cb_Player3.SelectedIndex == 1) TempPl.bRemote = true;
                if (D.cb_Player3.SelectedIndex == 2) TempPl.bActivated = false;
                Player[3] = TempPl;

                // All four slots get the starting resources, including deactivated ones.
                for (int up = 0; up < 4; up++)
                { 
                    TempPl = (PlayerTyp)Player[up];
                    TempPl.Food = SFood;
                    TempPl.Wood = SWood;
                    TempPl.Stone = SStone;
                    TempPl.Gold = SGold;
                    TempPl.Iron = SIron;
                    TempPl.Power = SMana;
                    Player[up] = TempPl;
                }
            }
        }

        /// <summary>
        /// WorkerAlive is set before the Game thread starts. D's handle is read, D is shown, and
        /// the bounds of the chosen monitor are stored. In full screen, the form covers that
        /// monitor and dxx and dxy are parsed from the text boxes, which throws FormatException on
        /// non-numeric text. After the Video thread starts, the calling thread polls GetReady every
        /// 50 ms and is blocked until it returns true. Only then do Phase become 1 and the timer
        /// interval 5 ms.
        /// </summary>
        public void StartVideo()
        {
            bFull = chk_Fullscreen.Checked;
            if (!bFull)
            {
                D.Owner = this;
                D.FormBorderStyle = FormBorderStyle.None;
                D.Hide();
                CheckSize();
            }
            else
            {
                Cursor.Hide();
                D.Width = 640;
                D.Height = 480;
            }

            WorkerAlive = true;

            GameThread = new Thread(new ThreadStart(Game));
            GameThread.Name = "ARCHON Game Thread";
            GameThread.Start();

            tmph = (int)D.Handle;
            tmph2 = (int)D.Handle;
            bFull = chk_Fullscreen.Checked;

            this.chk_Fullscreen.Hide();
            D.Show();
            
            // Adapter indexes Screen.AllScreens, so the second-monitor option selects index 1.
            if(radio_Monitor2.Checked)
                Adapter = 1;

            ScreenTop = Screen.AllScreens[Adapter].Bounds.Top;
            ScreenBottom = Screen.AllScreens[Adapter].Bounds.Bottom;
            ScreenRight = Screen.AllScreens[Adapter].Bounds.Right;
            ScreenLeft = Screen.AllScreens[Adapter].Bounds.Left;

            if (bFull)
            {
                this.Left = ScreenLeft;
                this.Width = ScreenRight - ScreenLeft;
                this.Top = ScreenTop;
                this.Height = ScreenBottom - ScreenTop;
            }

            this.WindowState = FormWindowState.Maximized;
            D.tab_Options.Hide();

            this.lst_Report.Show();
            if(bFull)
            {
                dxx = System.Convert.ToInt32(txt_Width.Text);
                dxy = System.Convert.ToInt32(txt_Height.Text);
            }

            VideoThread = new Thread(new ThreadStart(Video));
            VideoThread.Name = "Archon Video Thread";
            VideoThread.Start();

            Thread.Sleep(50);
            while (!GetReady())
            {
                Thread.Sleep(50);
            }
            Phase = 1;
            timer1.Interval = 5;

            this.FormBorderStyle = FormBorderStyle.Fixed3D;
        }

        /// <summary>
        /// In network mode HostGame runs before anything else. The login controls are hidden and
        /// the name, IP and port are read. A non-numeric port makes Convert.ToInt32 throw before
        /// Phase is set or timer1 is started.
        /// </summary>
        private void buttonClean_Click(object sender, EventArgs e)
        {
            D.BackgroundImage = Tribes.Properties.Resources.painting_39;
            if (bNetwork)
               HostGame();

            cmd_Host.Hide();
            cmd_Join.Hide();
            txt_Name.Hide();
            txt_Port.Hide();
            txt_IP.Hide();
            label1.Hide();
            label2.Hide();
            label3.Hide();
            button4.Hide();
            comboBoxIP.Hide();
            lst_Report.Show();
            D.tab_Options.Hide();
            LoginName = txt_Name.Text;

            IP =txt_IP.Text;
            port = System.Convert.ToInt32(txt_Port.Text);
            Phase = -1;
            this.Cursor = Cursors.AppStarting;
            this.WindowState = FormWindowState.Maximized;
            timer1.Start();
        }

        /// <summary>
        /// Same as buttonClean_Click except that it never calls HostGame and does not touch
        /// lst_Report or D's option tabs. Here timer1 starts before the cursor and window state
        /// change.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            D.BackgroundImage = Tribes.Properties.Resources.painting_39;

            cmd_Host.Hide();
            cmd_Join.Hide();
            txt_Name.Hide();
            txt_Port.Hide();
            txt_IP.Hide();
            label1.Hide();
            label2.Hide();
            label3.Hide();
            button4.Hide();
            comboBoxIP.Hide();
            IP = txt_IP.Text;
            port = System.Convert.ToInt32(txt_Port.Text);
            LoginName = txt_Name.Text;
            Phase = -1;
            timer1.Start();
            this.Cursor = Cursors.AppStarting;
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// A maximized form loses its border and icon. Otherwise the border is fixed once
        /// WorkerAlive is set and sizable before that. D is then placed again and the new size is
        /// logged.
        /// </summary>
        private void ClientGUI1_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.ShowIcon = false;
            }
            else
            {
                if (WorkerAlive)
                    this.FormBorderStyle = FormBorderStyle.Fixed3D;
                else
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                this.ShowIcon = true;
            }
            CheckSize();
            Report("Resized" + this.Width + "x" + this.Height);
        }

        private void ClientGUI1_Activated(object sender, System.EventArgs e)
        {
        }

        private void comboBoxIP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txt_IP.Text = comboBoxIP.Text;
        }

        private void cmd_cancel_Click(object sender, System.EventArgs e)
        {
            // Closing the form runs CloseGame (Form1_FormClosing) and ends the program.
            Close();
        }

        /// <summary>
        /// Writes every lst_Report item, one per line, to ArchonLogfile followed by plnr and .txt
        /// in the current directory. FileMode.Create overwrites an earlier file. Errors are logged
        /// to the report list instead of being thrown.
        /// </summary>
        private void LogFile()
        {
            try
            {

                string filename;
                filename = "ArchonLogfile" + plnr +".txt";

                FileStream fs;
                StreamWriter sw = null;

                fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs, Encoding.Default);


                for (int i = 0; i < lst_Report.Items.Count; i++)
                {
                    sw.WriteLine(lst_Report.Items[i]);
                }
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                Report("Error saving Log" + ex.Message);
            }
        }

        private void cmd_Next_Click(object sender, System.EventArgs e)
        {
            this.LogFile();
        }

        private void checkBox_List_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Flips bNetwork on each change instead of reading Checked, so the flag matches the
        /// checkbox only if both started equal. The join button follows the flag.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            bNetwork = !bNetwork;
            cmd_Join.Enabled = bNetwork;

        }

        private void chk_x64_CheckedChanged(object sender, EventArgs e)
        {

        }


        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The size boxes and monitor choice are visible only while full screen is checked;
        /// StartVideo reads the size boxes only in that mode.
        /// </summary>
        private void chk_Fullscreen_CheckedChanged(object sender, EventArgs e)
        {
            this.txt_Height.Visible = chk_Fullscreen.Checked;
            this.txt_Width.Visible =chk_Fullscreen.Checked ;
            this.lbl_Height.Visible =chk_Fullscreen.Checked ;
            this.lbl_Width.Visible =chk_Fullscreen.Checked ;
            this.grp_Monitor.Visible = chk_Fullscreen.Checked;
            
        }

        private void ClientGUI1_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void chk_ListIt_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

               
    }
}
