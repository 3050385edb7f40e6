// A stand-in for the game's server: it keeps the lobby and relays orders round by round in
// memory. One ASCII request per TCP connection, answered with one write (Bye gets none):
//   Hello<name>  -> HelloPlayer<plnr>;<s0>;<s1>;<s2>;<s3>; then the 65 world settings, each + ';'
//   Ready<plnr>  -> Status<s0>;<s1>;<s2>;<s3>;<name0>;<name1>;<name2>;<name3>
//   Ro<plnr>;<round>;<randctr>;<order or No> -> Waiting<n> or OK<o0>;<o1>;<o2>;<o3>
//   Bye<plnr>    -> that player is gone and no longer awaited
// Slot states: 0 = AI, 1 = human, 2 = off (Hello) or not yet taken (the game waits), 3 = off (Ready).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
	public class ServerForm1 : Form
	{
		public TextBox txt_migraPort = new TextBox();
		private TcpListener listener;
		private ClientGUI1 host;
		private readonly object l = new object();
		// The host's slot setup, read at the first Hello (after its GetInfo).
		private bool[] open, off;
		private string[] names = new string[4];
		private bool[] gone = new bool[4];
		// Orders of the round being collected, null = not sent yet.
		private string[] orders = new string[4];
		private int round = 4, doneRound = -1;
		private string doneReply;
		private bool started;

		public ServerForm1()
		{
			Text = "Server";
			Controls.Add(txt_migraPort);
		}

		// The window is never shown: the client only minimizes it, which X without a window
		// manager can't do.
		protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }

		/// <summary>
		/// The round being collected; the host sets 4 when a level starts.
		/// </summary>
		public int Round
		{
			get { lock (l) return round; }
			set { lock (l) { if (value != round) { round = value; orders = new string[4]; } } }
		}

		// The server listens on every address of this machine, so a joiner reaches it through
		// 127.0.0.1 as well as through the address the host shows.
		public void SetIPText(string s) { }

		public void StartServer()
		{
			host = Owner as ClientGUI1;
			try
			{
				TcpListener t = new TcpListener(IPAddress.Any, Convert.ToInt32(txt_migraPort.Text));
				t.Start();
				listener = t;
				Thread th = new Thread(Listen);
				th.IsBackground = true;
				th.Start(t);
			}
			catch (SocketException) { }
		}

		public void StartServer2() { StartServer(); }

		public void Finish()
		{
			TcpListener t = Interlocked.Exchange(ref listener, null);
			if (t != null) t.Stop();
		}

		private void Listen(object o)
		{
			TcpListener t = (TcpListener)o;
			try
			{
				while (true) ThreadPool.QueueUserWorkItem(Serve, t.AcceptTcpClient());
			}
			catch (Exception) { } // Stop ends the loop
		}

		// The client writes its request at once and keeps the socket open for the reply.
		private void Serve(object o)
		{
			using (TcpClient c = (TcpClient)o)
			{
				try
				{
					NetworkStream s = c.GetStream();
					s.ReadTimeout = 2000;
					byte[] b = new byte[4096];
					int n = s.Read(b, 0, b.Length), k;
					while (n < b.Length && s.DataAvailable && (k = s.Read(b, n, b.Length - n)) > 0) n += k;
					byte[] d = Encoding.ASCII.GetBytes(Answer(Encoding.ASCII.GetString(b, 0, n)));
					if (d.Length > 0) s.Write(d, 0, d.Length);
				}
				catch (Exception) { }
			}
		}

		private string Answer(string q)
		{
			lock (l)
			{
				int p;
				if (q.StartsWith("Hello")) return Hello(q.Substring(5).Replace(";", ""));
				if (q.StartsWith("Ready")) return open == null ? "" : "Status" + States(false) + string.Join(";", Array.ConvertAll(names, x => x ?? ""));
				if (q.StartsWith("Ro")) return Order(q.Substring(2).Split(new char[] { ';' }, 4));
				if (q.StartsWith("Bye") && int.TryParse(q.Substring(3), out p) && p >= 0 && p < 4 && names[p] != null) gone[p] = true;
				return "";
			}
		}

		private bool Ai(int i)
		{
			return i < host.Player.Count && ((ClientGUI1.PlayerTyp)host.Player[i]).bKI;
		}

		// A taken slot stays 1 after Bye. Off slots are 2 for Hello and 3 for Ready: GameReady
		// changes nothing for a state other than 0 to 2, so the slot stays off without holding the game.
		private string States(bool hello)
		{
			string s = "";
			for (int i = 0; i < 4; i++)
				s += (names[i] != null ? 1 : off[i] ? (hello ? 2 : 3) : Ai(i) ? 0 : 2) + ";";
			return s;
		}

		private string Hello(string name)
		{
			ClientGUI1 h = host;
			if (h == null) return "";
			if (open == null)
			{
				open = new bool[4];
				off = new bool[4];
				for (int i = 0; i < 4; i++)
				{
					off[i] = i >= h.Player.Count || !((ClientGUI1.PlayerTyp)h.Player[i]).bActivated;
					open[i] = !off[i] && !Ai(i);
				}
			}
			// Each Hello takes the next free slot: two programs on one machine share a name.
			int p = -1;
			for (int i = 0; i < 4 && p < 0 && !started; i++)
				if (open[i] && names[i] == null && !Ai(i)) { p = i; names[i] = name; }
			StringBuilder sb = new StringBuilder("HelloPlayer" + p + ";" + States(true));
			// In the order GameLogin reads them; map style 1 = nomad, 0 = classic, 2 = neither.
			foreach (int v in new int[] { h.StartPeons, h.MapSize, h.Hills, h.Pools, h.Berries, h.Rabbits,
				h.Sheep, h.Mushroom, h.Stones, h.Bushes, h.LeafTrees, h.Conifers, h.Forests, h.GrowingFirs,
				h.SandAreas, h.LeafStorms, h.Birds, h.WerBears, h.OldHouses, h.CaveBears, h.Wolves,
				h.WhiteWerBears, h.Minotaurs, h.StartingRanks, h.GrowingBushes, h.DarkBrownAreas,
				h.LightBrownAreas, h.BrightSandAreas, h.Ghosts, h.Dinos, h.DinoNests, h.Archepopterixs,
				h.ArcheopterixNests, h.Diamonds, h.HerbRunes, h.Chests, h.RessourceMultiplier, h.WildGrain,
				h.RainDrops, h.TombStones, h.Riverlength, h.Skeletons, h.LavaGolems, h.Ocean, h.Fish,
				h.Palms, h.BallFish, h.SFood, h.SWood, h.SStone, h.SGold, h.SIron, h.SMana, h.AIDifficulty,
				h.Sarkophags, h.Seed, h.Artefacts, h.Totem, h.bRevealMap ? 1 : 0, h.bCentralWyvern ? 1 : 0,
				h.bNomad ? 1 : h.bClassic ? 0 : 2, h.bPirateCamp ? 1 : 0, h.Spider, h.Chicken,
				h.bCooperative ? 1 : 0 })
				sb.Append(v).Append(';');
			return sb.ToString();
		}

		// a = plnr, round, randctr, order. The first request of a round fixes its number, so a
		// client that starts a level before the host has set Round is not lost.
		private string Order(string[] a)
		{
			int p, r;
			if (a.Length < 4 || !int.TryParse(a[0], out p) || !int.TryParse(a[1], out r) || p < 0 || p > 3) return "";
			started = true;
			if (r == doneRound) return doneReply;
			if (r != round && Array.TrueForAll(orders, x => x == null)) round = r;
			if (r == round && names[p] != null && !gone[p] && orders[p] == null) orders[p] = a[3] == "No" ? "" : a[3];
			int w = 0;
			for (int i = 0; i < 4; i++) if (names[i] != null && !gone[i] && orders[i] == null) w++;
			if (r != round || w > 0) return "Waiting" + w;
			doneRound = r;
			round = r + 4;
			doneReply = "OK" + string.Join(";", Array.ConvertAll(orders, x => x ?? ""));
			orders = new string[4];
			return doneReply;
		}
	}
}
