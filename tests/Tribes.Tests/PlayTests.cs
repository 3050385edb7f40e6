using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>
	/// Plays a hosted game as the player does: side panel clicks through the program's handlers,
	/// orders through AddOrder, the server and CheckNet.
	/// </summary>
	public class PlayTests : GameTest
	{
		static ClientGUI1.PlayerTyp Me(ClientGUI1 f) { return (ClientGUI1.PlayerTyp)f.Player[0]; }
		static ClientGUI1.Peon Peon(ClientGUI1 f, int i) { return (ClientGUI1.Peon)Me(f).P[i]; }
		static ClientGUI1.TC Tc(ClientGUI1 f, int i) { return (ClientGUI1.TC)Me(f).T[i]; }

		/// <summary>A running game with the own player active (Modus 3), at full speed.</summary>
		static ClientGUI1 Host()
		{
			var f = Game.Host();
			f.GameSpeed = 1;
			Assert.True(Game.Pump(() => Me(f).Modus == 3, 20), "player not active");
			return f;
		}

		/// <summary>Clicks the lst_Game row with this Tag, as the panel shows it now.</summary>
		static void Click(ClientGUI1 f, int tag, bool right = false)
		{
			Game.Call(f, "ShowPeon");
			var l = Game.Get<ListView>(f, "lst_Game");
			foreach (ListViewItem it in l.Items) it.Selected = it.Tag is int t && t == tag;
			Assert.True(l.SelectedIndices.Count == 1, "no row tagged " + tag);
			Game.Call(f, "lstClicked", right);
		}

		/// <summary>Clicks the first lst_Game row whose text starts so.</summary>
		static void Click(ClientGUI1 f, string text)
		{
			Game.Call(f, "ShowPeon");
			var l = Game.Get<ListView>(f, "lst_Game");
			bool found = false;
			foreach (ListViewItem it in l.Items) found |= it.Selected = !found && it.Text.StartsWith(text);
			Assert.True(found, "no row " + text);
			Game.Call(f, "lstClicked", false);
		}

		/// <summary>Gives unit i another type and magic, as training it would.</summary>
		static void Become(ClientGUI1 f, int i, int typ, int magic)
		{
			for (int k = 0; k < 2; k++)
			{
				var p = Peon(f, i);
				p.Typ = typ; p.Magic = magic; p.bStealth = false;
				Me(f).P[i] = p;
				Game.Pump(() => false, 1);
			}
			Assert.Equal(typ, Peon(f, i).Typ);
		}

		[Fact]
		public void SidePanelSelectsAndTrainsAtTheTownCentre()
		{
			var f = Host();
			var AT = Game.Get<ArrayList>(f, "AT");
			Click(f, 2);
			Assert.Equal(2, Game.Get<int>(f, "PeonSelected"));
			Assert.True((bool)AT[2] && !(bool)AT[1]);
			// A unit with life above its maximum (a child that is hit gets 4 first) is shown too.
			Game.Hold(f);
			var v = Peon(f, 2);
			v.Live = v.MaxLive + v.Veteran + 4;
			Me(f).P[2] = v;
			Game.Call(f, "ShowPeon");
			f.mut3.ReleaseMutex();
			Assert.DoesNotContain(Game.Get<ListBox>(f, "lst_Report").Items.Cast<string>(), l => l.Contains(" Exception:"));
			Click(f, 230467);
			Assert.Equal(-1, Game.Get<int>(f, "PeonSelected"));
			Click(f, -1);
			Assert.Equal(0, Game.Get<int>(f, "TCSelected"));
			Assert.Equal(-1, Game.Get<int>(f, "PeonSelected"));
			Assert.False((bool)AT[2]);
			int food = Me(f).Food, n = Me(f).P.Count;
			Click(f, 0);
			Click(f, 0);
			Assert.True(Game.Pump(() => Me(f).Food == food - 100, 10), "villagers not paid");
			// The first one starts with its full ProductionTime to go.
			Assert.True(Game.Pump(() => Tc(f, 0).NextPeonTyp == 0, 10) && Tc(f, 0).CountDown > ((ClientGUI1.PeonTyp)f.PT[0]).ProductionTime * 4 / 5, "training time " + Tc(f, 0).CountDown);
			Click(f, 0, true);
			Assert.True(Game.Pump(() => Me(f).Food == food - 50, 10), "cancel not refunded");
			Assert.True(Game.Pump(() => Me(f).P.Count == n + 1, 30), "no villager trained");
			Assert.Empty(Tc(f, 0).OrderList);
			Assert.Equal(-1000, Tc(f, 0).NextPeonTyp);
			// With Ctrl five are queued: the one in training and four waiting show in the queue.
			Key("keydown ctrl");
			Click(f, 0);
			Key("keyup ctrl");
			var queue = Game.Get<ListView>(f, "lst_OrderList");
			Assert.True(Game.Pump(() => { Game.Call(f, "ShowPeon"); return queue.Items.Count >= 4; }, 10), "queue shows " + queue.Items.Count);
			Assert.Contains(Game.Get<ListView>(f, "lst_Game").Items.Cast<ListViewItem>(), it => it.Text == "Child");
			Assert.DoesNotContain(Game.Get<ListBox>(f, "lst_Report").Items.Cast<string>(), l => l.Contains(" Exception:"));
			Game.Close(f);
		}

		[Fact]
		public void GroupsAreMadeSelectedAndKeepTheirFormation()
		{
			var f = Host();
			var AT = Game.Get<ArrayList>(f, "AT");
			var groups = Game.Get<ArrayList>(f, "Group");
			var formation = Game.Get<ArrayList>(f, "Formation");
			var distance = Game.Get<ArrayList>(f, "Distance");
			Game.Call(f, "cmd_AllIdle_Click", null, null);
			Game.Call(f, "cmd_Group_Click", null, null);
			Assert.Equal(new ArrayList { 1, 2, 3, 4 }, groups[0]);
			Click(f, 230467);
			Click(f, 2);
			Game.Call(f, "cmd_Group_Click", null, null);
			Assert.Equal(new ArrayList { 2 }, groups[1]);
			Click(f, 230467);
			Game.Call(f, "ShowGroup", 1);
			Assert.Equal(2, Game.Get<int>(f, "PeonSelected"));
			Assert.True((bool)AT[2] && !(bool)AT[1]);
			Game.Get<ComboBox>(f, "cb_Formation").SelectedIndex = 2;
			Game.Get<TrackBar>(f, "trackBar_Distance").Value = 5;
			Game.Call(f, "trackBar_Distance_Scroll", null, null);
			Assert.Equal(new ArrayList { 0, 2 }, formation);
			Assert.Equal(new ArrayList { 2, 5 }, distance);
			Click(f, 230467);
			Click(f, 60000);
			Assert.True((bool)AT[1] && (bool)AT[4]);
			Game.Call(f, "cmd_Group_Click", null, null);
			Assert.Equal(new ArrayList { new ArrayList { 2 } }, groups);
			// Leaving a building's list rebuilds the overview, also when both have as many rows:
			// a Market lists nine, and so does the overview with it and two groups.
			Click(f, 1);
			Game.Call(f, "cmd_Group_Click", null, null);
			Click(f, 230467);
			var m = Free(f, Peon(f, 1).X, Peon(f, 1).Y + 4, 3);
			Game.Call(f, "AddOrder", "RE7," + m.X + "," + m.Y);
			Game.Call(f, "AddOrder", "PW1," + m.X + "," + m.Y + ",6,7");
			Assert.True(Game.Pump(() => Me(f).T.Count == 2 && Tc(f, 1).Live > 0, 20), "market not finished");
			Click(f, -2);
			Game.Call(f, "ShowPeon");
			Assert.Equal(9, Game.Get<ListView>(f, "lst_Game").Items.Count);
			Game.Call(f, "button2_Click", null, null);
			Game.Call(f, "button1_Click", null, null);
			Click(f, "Towncenter");
			Assert.Equal(0, Game.Get<int>(f, "TCSelected"));
			Game.Close(f);
		}

		/// <summary>The nearest tile to (x,y) whose n x n block is free ground.</summary>
		static System.Drawing.Point Free(ClientGUI1 f, int x, int y, int n = 2)
		{
			var gb = f.gameBoard;
			System.Func<ClientGUI1.TileLocation, bool> ok = l => l.Middle == 0 && l.Ground != 0;
			var best = new System.Drawing.Point(-1, -1);
			for (int d = 1; d < 12 && best.X < 0; d++)
				for (int i = x - d; i <= x + d && best.X < 0; i++)
					for (int j = y - d; j <= y + d && best.X < 0; j++)
					{
						bool all = true;
						for (int k = 0; k < n * n; k++) all &= ok(gb[i + k % n, j + k / n]);
						if (all) best = new System.Drawing.Point(i, j);
					}
			Assert.True(best.X >= 0, "no tile found");
			return best;
		}

		[Fact]
		public void ResearchIsPaidQueuedAndTakesEffect()
		{
			var f = Host();
			int wood = Me(f).Wood, food = Me(f).Food;
			f.TCSelected = 0;
			Game.Call(f, "AddOrder", "TC0,-73");
			Assert.True(Game.Pump(() => Tc(f, 0).NextPeonTyp == -73, 10), "research not queued");
			Assert.Equal(new[] { wood - 50, food - 50 }, new[] { Me(f).Wood, Me(f).Food });
			Game.Call(f, "ShowPeon");
			Assert.Equal(1, Game.Get<ListView>(f, "lst_OrderList").Items.Count);
			Assert.True(Game.Pump(() => Me(f).iPeonResearched == 1, 30), "research without effect");
			Game.Close(f);
		}

		[Fact]
		public void OrdersThatCannotBePaidOrHitAnOccupiedSiteAreRefused()
		{
			var f = Host();
			var p = Peon(f, 1);
			var s = Free(f, p.X, p.Y);
			int wood = Me(f).Wood, food = Me(f).Food, stone = Me(f).Stone;
			Game.Call(f, "AddOrder", "TC0,-77");
			Game.Call(f, "AddOrder", "RE51," + s.X + "," + s.Y);
			Game.Call(f, "AddOrder", "RE4," + s.X + "," + s.Y);
			Game.Call(f, "AddOrder", "RE4," + s.X + "," + s.Y);
			Game.Call(f, "AddOrder", "TC0,0");
			Assert.True(Game.Pump(() => Me(f).Food == food - 50, 10), "marker order not carried out");
			Assert.Equal(new[] { wood - 50, stone }, new[] { Me(f).Wood, Me(f).Stone });
			Assert.DoesNotContain(-77, Tc(f, 0).OrderList.ToArray());
			Assert.NotEqual(-77, Tc(f, 0).NextPeonTyp);
			Game.Close(f);
		}

		/// <summary>
		/// Presses mouse button b (1 left, 3 right) with xdotool over tile (x,y) of the Display
		/// window, inverting ComputeMousePos for the view centre vx,vy.
		/// </summary>
		static void Mouse(ClientGUI1 f, int x, int y, int b, double wait = 1)
		{
			double u = x - f.vx + 0.5, v = y - f.vy + 0.5;
			int sx = f.D.Left + 32 + (int)(f.D.Width / 2 + 16 * (u - v)), sy = f.D.Top + 16 + (int)(f.D.Height / 2 + 8 * (u + v));
			foreach (var a in new[] { "mousemove " + sx + " " + sy, "mousedown " + b, "mouseup " + b })
			{
				System.Diagnostics.Process.Start("xdotool", a).WaitForExit();
				Game.Pump(() => false, wait);
			}
		}

		[Fact]
		public void MouseSelectsAUnitOnItsTileAndRightClicksMoveItAlongWaypointsAndInFormation()
		{
			var f = Host();
			var p = Peon(f, 1);
			Assert.Equal(-1, Game.Get<int>(f, "PeonSelected"));
			Mouse(f, p.X, p.Y, 1);
			Assert.Equal(1, Game.Get<int>(f, "PeonSelected"));
			Assert.True((bool)Game.Get<ArrayList>(f, "AT")[1]);
			var s = Free(f, p.X + 5, p.Y + 2, 3);
			Mouse(f, s.X + 1, s.Y + 1, 3);
			System.Func<ClientGUI1.Peon, int> d = q => System.Math.Abs(q.X - s.X - 1) + System.Math.Abs(q.Y - s.Y - 1);
			Assert.True(d(p) > 3 && Game.Pump(() => d(Peon(f, 1)) <= 2, 20), "unit not moved");
			// With Ctrl the second target waits as a waypoint until the first is reached.
			f.GameSpeed = 10;
			var a = Free(f, Peon(f, 1).X - 8, Peon(f, 1).Y + 3, 3);
			var b = Free(f, a.X, a.Y - 6, 3);
			Key("keydown ctrl");
			Mouse(f, a.X + 1, a.Y + 1, 3, 0.2);
			Mouse(f, b.X + 1, b.Y + 1, 3, 0.2);
			Key("keyup ctrl");
			bool atA = false;
			// A single unit is sent 2 tiles off the clicked tile along its facing (the formation
			// offset), so "reached" allows 3 tiles on either axis.
			System.Func<System.Drawing.Point, int> to = t => System.Math.Max(System.Math.Abs(Peon(f, 1).X - t.X - 1), System.Math.Abs(Peon(f, 1).Y - t.Y - 1));
			Assert.True(Game.Pump(() => (atA |= to(a) <= 3) && to(b) <= 3, 20), "waypoints not walked, first reached " + atA);
			// A second click soon after on a unit selects the units of its type around it.
			Mouse(f, Peon(f, 2).X, Peon(f, 2).Y, 1, 0.1);
			Mouse(f, Peon(f, 2).X, Peon(f, 2).Y, 1, 0.1);
			var AT = Game.Get<ArrayList>(f, "AT");
			Assert.Equal(new[] { false, true, true, true, true }, new[] { (bool)AT[0], (bool)AT[1], (bool)AT[2], (bool)AT[3], (bool)AT[4] });
			// A group in the Line formation is sent to one column, a row of tiles each.
			Game.Call(f, "cmd_Group_Click", null, null);
			Game.Call(f, "ShowGroup", 0);
			Game.Get<ComboBox>(f, "cb_Formation").SelectedIndex = 2;
			// The column runs along the leader's facing, so one facing east or west keeps one row.
			var c = Free(f, Peon(f, 1).X, Peon(f, 1).Y - 12, 3);
			int dy = f.diry[Peon(f, 1).Dir];
			Mouse(f, c.X + 1, c.Y + 1, 3);
			var rows = new System.Collections.Generic.HashSet<int>();
			for (int i = 1; i <= 4; i++) rows.Add(Peon(f, i).DY);
			Assert.True(dy == 0 || rows.Count >= 3, "line formation in " + rows.Count + " rows");
			Game.Close(f);
		}

		[Fact]
		public void AUnitPickedInTheSidePanelListWalksToARightClickedTileAndTheMapSelectsAgain()
		{
			var f = Host();
			Game.Call(f, "ShowPeon");
			var l = Game.Get<ListView>(f, "lst_Game");
			var r = l.Items.Cast<ListViewItem>().First(it => it.Tag is int t && t == 2).Bounds;
			var e = l.PointToScreen(new System.Drawing.Point(r.X + 4, r.Y + r.Height / 2));
			Key("mousemove " + e.X + " " + e.Y);
			Key("click 1");
			Assert.Equal(new[] { 2, Peon(f, 2).X, Peon(f, 2).Y }, new[] { Game.Get<int>(f, "PeonSelected"), f.vx, f.vy });
			var s = Free(f, Peon(f, 2).X + 6, Peon(f, 2).Y - 2, 3);
			Mouse(f, s.X + 1, s.Y + 1, 3);
			Assert.True(Game.Pump(() => System.Math.Abs(Peon(f, 2).X - s.X - 1) + System.Math.Abs(Peon(f, 2).Y - s.Y - 1) <= 2, 20), "picked unit not moved");
			Mouse(f, Peon(f, 3).X, Peon(f, 3).Y, 1);
			Assert.Equal(3, Game.Get<int>(f, "PeonSelected"));
			Game.Close(f);
		}

		[Fact]
		public void WorkersBuildASawmillPlacedWithTheMouseAndGatherWoodForItThenARowOfPalisades()
		{
			var f = Host();
			var p = Peon(f, 1);
			var gb = f.gameBoard;
			System.Func<int, int, bool> tree = (i, j) => (int)gb[i, j].Middle >= 0xbaa && (int)gb[i, j].Middle < 0xbb9;
			var t = new System.Drawing.Point(-1, -1);
			for (int d = 1; d < 30 && t.X < 0; d++)
				for (int i = p.X - d; i <= p.X + d; i++)
					for (int j = p.Y - d; j <= p.Y + d; j++)
						if (t.X < 0 && tree(i, j)) t = new System.Drawing.Point(i, j);
			var s = Free(f, t.X, t.Y);
			int wood = Me(f).Wood, n = Me(f).T.Count;
			Click(f, 1);
			Click(f, 6);
			f.vx = s.X; f.vy = s.Y;
			Mouse(f, s.X, s.Y, 1);
			Assert.True(Game.Pump(() => Me(f).Wood == wood - 100, 10), "site not paid");
			Assert.True(Game.Pump(() => Me(f).T.Count == n + 1 && Tc(f, n).Live > 0, 20), "sawmill not finished");
			Assert.Equal(new[] { 6, s.X, s.Y }, new[] { Tc(f, n).Typ, Tc(f, n).X, Tc(f, n).Y });
			Assert.Equal(0, Peon(f, 2).Typ);
			Mouse(f, Peon(f, 2).X, Peon(f, 2).Y, 1);
			Mouse(f, t.X, t.Y, 3);
			Assert.Equal(new[] { 1, t.X, t.Y }, new[] { Peon(f, 2).Typ, Peon(f, 2).ResX, Peon(f, 2).ResY });
			Assert.True(Game.Pump(() => Peon(f, 2).Wood > 0, 20), "no wood chopped");
			Assert.True(Game.Pump(() => Me(f).Wood > wood - 100, 20), "no wood delivered");
			// An Archery, placed and built by the orders the build cursor sends, is torn down by
			// its Destruct action while the game goes on.
			var a = Free(f, s.X + 4, s.Y + 4, 3);
			n = Me(f).T.Count;
			Game.Call(f, "AddOrder", "RE8," + a.X + "," + a.Y);
			Game.Call(f, "AddOrder", "PW1," + a.X + "," + a.Y + ",6,7");
			Assert.True(Game.Pump(() => Me(f).T.Count == n + 1 && Tc(f, n).Live > 0, 20), "archery not finished");
			Game.Call(f, "AddOrder", "TC" + n + ",1003");
			Assert.True(Game.Pump(() => Tc(f, n).Live == 0, 30), "archery not torn down");
			// Shift places a row of palisades between two clicks; Ctrl keeps the cursor for one more.
			// A held button with Shift reports every round, and under Mono each insert into the
			// report list measures all its lines again, which can keep the UI pump busy for good:
			// short clicks at normal speed, with the list unticked as a player may.
			f.GameSpeed = 10;
			Game.Get<CheckBox>(f, "chk_ListIt").Checked = false;
			var w = Free(f, s.X, s.Y + 5, 5);
			f.vx = w.X; f.vy = w.Y;
			n = Me(f).T.Count;
			Click(f, 18);
			Key("keydown shift");
			Mouse(f, w.X, w.Y, 1, 0.1);
			Mouse(f, w.X + 4, w.Y, 1, 0.1);
			Assert.True(Game.Pump(() => Me(f).T.Count == n + 5, 10), "no row: " + (Me(f).T.Count - n));
			// A third click only marks the first corner of the next row, however long it is held.
			Mouse(f, w.X + 4, w.Y + 4, 1, 0.1);
			Key("keyup shift");
			Assert.False(Game.Pump(() => Me(f).T.Count > n + 5, 3), "a corner alone placed a site");
			Key("keydown ctrl");
			Mouse(f, w.X, w.Y + 2, 1, 0.1);
			Key("keyup ctrl");
			Assert.True(Game.Pump(() => Me(f).T.Count == n + 6, 10) && Game.Get<bool>(f, "bBuildCursor"), "ctrl did not keep the cursor");
			Game.Close(f);
		}
	
		static void Key(string a) { System.Diagnostics.Process.Start("xdotool", a).WaitForExit(); Game.Pump(() => false, 1); }

		[Fact]
		public void RightClicksHealAttackAndSetTheRallyPoint()
		{
			var f = Host();
			var v = Peon(f, 1);
			v.Live = 5; Me(f).P[1] = v;
			Mouse(f, Peon(f, 0).X, Peon(f, 0).Y, 1);
			Mouse(f, v.X, v.Y, 3);
			Assert.True(Game.Pump(() => Peon(f, 0).EnemyPeon == 1 && Game.Get<ListBox>(f, "lst_Report").Items.Contains("Manualheal"), 10), "no heal order");
			var m = (ClientGUI1.MonsterTyp)Game.Get<ArrayList>(f, "Monster")[8];
			Game.Call(f, "AddOrder", "PA2," + m.x + "," + m.y + ",-1,8");
			Assert.True(Game.Pump(() => Peon(f, 2).Status == 12 && Peon(f, 2).EnemyTribe == -1 && Peon(f, 2).EnemyPeon == 8, 10), "no attack");
			var a = Free(f, v.X + 4, v.Y + 4, 3);
			Mouse(f, Peon(f, 3).X, Peon(f, 3).Y, 1);
			Click(f, 230467);
			Click(f, -1);
			Mouse(f, a.X + 1, a.Y + 1, 3);
			Assert.True(Game.Pump(() => System.Math.Abs(Tc(f, 0).DX - a.X - 1) <= 1 && System.Math.Abs(Tc(f, 0).DY - a.Y - 1) <= 1, 10), "rally point not moved");
			Game.Close(f);
		}

		[Fact]
		public void SideButtonsWheelAndScreenEdgeRecentreOrSelectAndCtrlTrainsFiveAndShiftTen()
		{
			var f = Host();
			Game.Call(f, "cmd_Idle_Click", null, null);
			Assert.Equal(new[] { 1, Peon(f, 1).X, Peon(f, 1).Y }, new[] { Game.Get<int>(f, "PeonSelected"), f.vx, f.vy });
			f.AlarmX = 40; f.AlarmY = 50;
			Game.Call(f, "cmd_Alarm_Click", null, null);
			Assert.Equal(new[] { 40, 50 }, new[] { f.vx, f.vy });
			Game.Call(f, "cmd_Home_Click", null, null);
			Assert.Equal(new[] { 0, Me(f).x, Me(f).y }, new[] { f.TCSelected, f.vx, f.vy });
			var r = Game.Get<Panel>(f, "pan_Radar");
			Game.Call(f, "pan_Radar_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, r.Width / 2, r.Height / 4, 0));
			int span = f.MAX_Lab + 2 * f.Ocean;
			Assert.Equal(new[] { r.Width / 2 * span / r.Width, r.Height / 4 * span / r.Height }, new[] { f.vx, f.vy });
			int food = Me(f).Food;
			Click(f, 230467);
			Key("keydown ctrl");
			Click(f, 0);
			Key("keyup ctrl");
			Assert.True(Game.Pump(() => Me(f).Food == food - 250, 10), "ctrl did not queue five: " + (food - Me(f).Food));
			Key("keydown shift");
			Click(f, 0);
			Key("keyup shift");
			Assert.True(Game.Pump(() => Me(f).Food == food - 750, 10), "shift did not queue ten: " + (food - Me(f).Food));
			// The pointer at the top edge of the game surface scrolls the view up.
			int vy = f.vy;
			var e = f.D.PointToScreen(new System.Drawing.Point(f.D.ClientSize.Width / 2, 20));
			Key("mousemove " + e.X + " " + e.Y);
			Assert.True(Game.Pump(() => f.vy < vy - 2, 5), "no scrolling");
			// Scrolling stops once the pointer is back inside, over the board.
			e = f.D.PointToScreen(new System.Drawing.Point(f.D.ClientSize.Width / 2, f.D.ClientSize.Height / 2));
			Key("mousemove " + e.X + " " + e.Y);
			Game.Call(f, "cmd_Home_Click", null, null);
			Assert.True(Game.Pump(() => !Game.Get<bool>(f, "bScrollUp"), 5), "scrolling goes on");
			// The mouse wheel over the side panel selects the next idle worker and centres on it.
			e = r.PointToScreen(new System.Drawing.Point(r.Width / 2, r.Height / 2));
			Key("mousemove " + e.X + " " + e.Y);
			int sel = Game.Get<int>(f, "PeonSelected");
			Key("click 4");
			int next = Game.Get<int>(f, "PeonSelected");
			Assert.True(next > 0 && next != sel && f.vx == Peon(f, next).X, "wheel selected " + next + " after " + sel);
			Game.Close(f);
		}

		/// <summary>A free tile next to unit i.</summary>
		static System.Drawing.Point Beside(ClientGUI1 f, int i)
		{
			var p = Peon(f, i);
			for (int dx = -1; dx <= 1; dx++)
				for (int dy = -1; dy <= 1; dy++)
				{
					var l = f.gameBoard[p.X + dx, p.Y + dy];
					if ((dx != 0 || dy != 0) && l.Middle == 0 && l.Ground != 0) return new System.Drawing.Point(p.X + dx, p.Y + dy);
				}
			throw new System.Exception("no free tile beside unit " + i);
		}

		[Fact]
		public void TheUnitListSetsStanceUsesItemsAndCastsMagic()
		{
			var f = Host();
			Click(f, 0);
			Click(f, "Aggressive");
			Assert.True(Game.Pump(() => Peon(f, 0).Stance == 3, 10), "stance not set");
			int items = Peon(f, 0).L.Count;
			Click(f, "Life Ring");
			Assert.True(Game.Pump(() => Peon(f, 0).L.Count == items - 1 && !Peon(f, 0).bLifeRing, 10), "item not used");
			Become(f, 4, 72, 30);
			Mouse(f, Peon(f, 4).X, Peon(f, 4).Y, 1);
			Click(f, "Stealth Toggle");
			Assert.True(Game.Pump(() => Peon(f, 4).bStealth, 10), "no stealth");
			Become(f, 4, 54, 100);
			int n = Me(f).P.Count;
			Click(f, "Call Elemental");
			Assert.True(Game.Pump(() => Me(f).P.Count == n + 1, 10), "no elemental");
			// The element (the Earth Element with five units before it) comes to rest where it is sent.
			var e = Free(f, Peon(f, n).X + 3, Peon(f, n).Y, 1);
			Game.Call(f, "AddOrder", "PM" + n + "," + e.X + "," + e.Y);
			Assert.True(Game.Pump(() => Peon(f, n).X == e.X && Peon(f, n).Y == e.Y && Peon(f, n).X32 == 0 && Peon(f, n).Y32 == 0, 10), "element " + Peon(f, n).Typ + " not at rest");
			Become(f, 4, 14, 10);
			Click(f, "Bear Trap");
			var t = Beside(f, 4);
			Mouse(f, t.X, t.Y, 1);
			Assert.True(Game.Pump(() => (int)f.gameBoard[t.X, t.Y].Middle == 7, 10), "no bear trap");
			Become(f, 4, 12, 100);
			Mouse(f, Peon(f, 4).X, Peon(f, 4).Y, 1);
			Click(f, "TileHagel");
			// The hail falls on the 20 x 20 tiles around the click, clear of the other units.
			Mouse(f, Peon(f, 4).X + 12, Peon(f, 4).Y + 12, 1);
			Assert.True(Game.Pump(() => Game.Get<int>(f, "TileTiefCtr") > 0, 10), "no tile hail");
			Mouse(f, Peon(f, 0).X, Peon(f, 0).Y, 1);
			Click(f, "Call Apokalypse");
			Assert.True(Game.Pump(() => Game.Get<bool>(f, "bApokalypse"), 10), "no apocalypse");
			Game.Close(f);
		}

		[Fact]
		public void UnitsBoardATransportAndAreUnloadedFromItsList()
		{
			var f = Host();
			Become(f, 2, 88, 0);
			Mouse(f, Peon(f, 3).X, Peon(f, 3).Y, 1);
			Mouse(f, Peon(f, 2).X, Peon(f, 2).Y, 3);
			Assert.True(Game.Pump(() => Peon(f, 3).Status == 18 && Peon(f, 2).OnBoard == 1, 10), "not on board: selected " + Game.Get<int>(f, "PeonSelected") + ", status " + Peon(f, 3).Status + ", transport type " + Peon(f, 2).Typ);
			Mouse(f, Peon(f, 2).X, Peon(f, 2).Y, 1);
			Click(f, 20003);
			Assert.True(Game.Pump(() => Peon(f, 3).Status == 1 && Peon(f, 2).OnBoard == 0, 10), "not unloaded");
			Game.Close(f);
		}
	}
}
