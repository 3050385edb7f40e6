/*
 * Hosts a game on this machine through Game.Host, sometimes setting up the lobby first, then
 * checks the running game: the host holds slot 0, a slot set Off stays inactive, night minotaurs
 * vanish at sunrise, the AI builds, a move order reaches its unit, and a fullscreen start gets a
 * 640 x 480 surface.
 */
using System.Collections;
using System.Linq;
using Xunit;

namespace Tribes.Tests
{
	public class GameStartTests : GameTest
	{
		[Fact]
		public void HostWithAiOpponentsRunsWithTheSettingsAndTheAiBuilds()
		{
			// The settings callback runs before cmd_Host is clicked, so the game starts with these
			// values.
			var f = Game.Host(g =>
			{
				g.D.trackBar_MapSize.Value = 1;
				g.D.cb_Player4.SelectedIndex = 2;   // Off: the slot that starts bottom right
				g.D.cb_MapStyle.SelectedIndex = 0;  // Classic: the starts stay where the lobby put them
			});
			Assert.Equal(0, f.plnr);
			Assert.Equal(128, f.MAX_Lab);
			var off = (ClientGUI1.PlayerTyp)f.Player[2];
			Assert.False(off.bActivated);
			Assert.True(((ClientGUI1.PlayerTyp)f.Player[1]).bKI && ((ClientGUI1.PlayerTyp)f.Player[3]).bKI);
			int r = f.Round;
			Assert.True(Game.Pump(() => f.Round > r + 40, 30));
			// Minotaurs risen in the night vanish when the day starts (Round below TagLen is day).
			System.Func<bool> minos = () => f.Monster.Cast<ClientGUI1.MonsterTyp>().Any(m => m.Typ == 7 && m.Live > 0);
			// Holding mut3 keeps the Game thread from running between the direct calls; finally
			// releases it even when an assert fails.
			Game.Hold(f);
			try
			{
				f.PirateCtr = 1;
				Game.Call(f, "DungeonMinos");
				Assert.True(minos(), "no minotaur rose");
				Game.Call(f, "TagesWechsel");
				Assert.False(minos(), "minotaurs outlive the sunrise");
			}
			finally { f.mut3.ReleaseMutex(); }
			Assert.NotEmpty(((ClientGUI1.PlayerTyp)f.Player[0]).P);
			// Full speed, so the AI gets enough rounds to build within the 40 seconds.
			f.GameSpeed = 1;
			Assert.True(Game.Pump(() => ((ClientGUI1.PlayerTyp)f.Player[1]).T.Count > 1, 40), "the AI builds nothing");
			Game.Close(f);
		}

		[Fact]
		public void MoveOrderGoesThroughServerAndIsCarriedOut()
		{
			var f = Game.Host();
			var p = (ClientGUI1.Peon)((ClientGUI1.PlayerTyp)f.Player[0]).P[1];
			int x = p.X + 3, y = p.Y;
			// The order goes through AddOrder and the server; the target stays on the same row,
			// three tiles east.
			Game.Call(f, "AddOrder", "PM1," + x + "," + y);
			Assert.True(Game.Pump(() => Peon(f, 1).DX == x && Peon(f, 1).DY == y, 20), "order not applied");
			Assert.True(Game.Pump(() => Peon(f, 1).X > p.X, 20), "unit did not walk");
			Game.Close(f);
		}

		[Fact]
		public void AFirstStartWithFullscreenTickedSetsUpTheFullscreenSurface()
		{
			var f = Game.Host(g => Game.Get<System.Windows.Forms.CheckBox>(g, "chk_Fullscreen").Checked = true);
			Assert.True(f.bFull);
			Assert.Equal(new[] { 640, 480 }, new[] { f.D.Width, f.D.Height });
			Game.Close(f);
		}

		/// <summary>
		/// Reads P[i] again on each call, so the polls above see the current unit.
		/// </summary>
		static ClientGUI1.Peon Peon(ClientGUI1 f, int i)
		{
			return (ClientGUI1.Peon)((ClientGUI1.PlayerTyp)f.Player[0]).P[i];
		}
	}
}
