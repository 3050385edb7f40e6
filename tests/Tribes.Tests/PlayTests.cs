using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>
	/// Plays a hosted game as the player does: side panel clicks through the program's handlers,
	/// orders through AddOrder, the server and CheckNet.
	/// </summary>
	public class PlayTests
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

		[Fact]
		public void SidePanelSelectsAndTrainsAtTheTownCentre()
		{
			var f = Host();
			var AT = Game.Get<ArrayList>(f, "AT");
			Click(f, 2);
			Assert.Equal(2, Game.Get<int>(f, "PeonSelected"));
			Assert.True((bool)AT[2] && !(bool)AT[1]);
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
			Click(f, 0, true);
			Assert.True(Game.Pump(() => Me(f).Food == food - 50, 10), "cancel not refunded");
			Assert.True(Game.Pump(() => Me(f).P.Count == n + 1, 30), "no villager trained");
			Assert.Empty(Tc(f, 0).OrderList);
			Assert.Equal(-1000, Tc(f, 0).NextPeonTyp);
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
			Game.Close(f);
		}

		/// <summary>The nearest tile to (x,y) whose 2x2 block is free ground.</summary>
		static System.Drawing.Point Free(ClientGUI1 f, int x, int y)
		{
			var gb = f.gameBoard;
			System.Func<ClientGUI1.TileLocation, bool> ok = l => l.Middle == 0 && l.Ground != 0;
			var best = new System.Drawing.Point(-1, -1);
			for (int d = 1; d < 12 && best.X < 0; d++)
				for (int i = x - d; i <= x + d && best.X < 0; i++)
					for (int j = y - d; j <= y + d && best.X < 0; j++)
						if (ok(gb[i, j]) && ok(gb[i + 1, j]) && ok(gb[i, j + 1]) && ok(gb[i + 1, j + 1])) best = new System.Drawing.Point(i, j);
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
	}
}
