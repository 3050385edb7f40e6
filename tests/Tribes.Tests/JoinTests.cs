/*
 * Runs a host and a joiner as two forms in one process and checks that joining copies the host's
 * settings. The test then starts the game, compares both maps tile by tile, and sends one move
 * order from the joiner. That order must appear on both sides, and the host must keep running
 * after the joiner closes.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	public class JoinTests : GameTest
	{
		[Fact]
		public void JoinerGetsHostSettingsAndItsOrderRunsOnBothSides()
		{
			var host = Game.Load();
			// The joiner is given the number in the host's txt_Port box.
			var joiner = Game.Load(int.Parse(Game.Get<TextBox>(host, "txt_Port").Text));
			Game.Get<Button>(host, "cmd_Host").PerformClick();
			Assert.True(Game.Pump(() => host.Phase == 21, 30));
			Game.Get<Button>(joiner, "cmd_Join").PerformClick();
			// Waits on both sides: the joiner in phase 21 and the host's slot 1 marked confirmed.
			Assert.True(Game.Pump(() => joiner.Phase == 21 && ((ClientGUI1.PlayerTyp)host.Player[1]).bConfirmed, 30), "joiner not in the lobby");
			Assert.Equal(1, joiner.plnr);
			Assert.Equal(host.Seed, joiner.Seed);
			Assert.Equal(host.MAX_Lab, joiner.MAX_Lab);
			Game.Call(host, "cmd_GoNow_Click", null, EventArgs.Empty);
			Assert.True(Game.Pump(() => host.Phase == 10 && joiner.Phase == 10 && joiner.Round > 8, 60), "game not running");
			// The same Seed and settings give the same map.
			Assert.Equal(host.gameBoard.Length, joiner.gameBoard.Length);
			int differ = 0;
			for (int x0 = 0; x0 < host.gameBoard.GetLength(0); x0++)
				for (int y0 = 0; y0 < host.gameBoard.GetLength(1); y0++)
					if (host.gameBoard[x0, y0].Ground != joiner.gameBoard[x0, y0].Ground) differ++;
			Assert.Equal(0, differ);

			var p = Peon(joiner, 1, 1);
			int x = p.X + 3, y = p.Y;
			// The order string PM1,x,y names unit 1 of the joiner and a target three tiles to its
			// right. DX equal to x on both forms shows the order reached each side.
			Game.Call(joiner, "AddOrder", "PM1," + x + "," + y);
			Assert.True(Game.Pump(() => Peon(host, 1, 1).DX == x && Peon(joiner, 1, 1).DX == x, 20), "order not applied on both");
			Game.Close(joiner);
			int r = host.Round;
			// Rounds must advance 40 more within 20 seconds; a host that stalls waiting for the
			// closed joiner fails here.
			Assert.True(Game.Pump(() => host.Round > r + 40, 20), "host waits for the joiner that left");
			Game.Close(host);
		}

		static ClientGUI1.Peon Peon(ClientGUI1 f, int player, int i)
		{
			return (ClientGUI1.Peon)((ClientGUI1.PlayerTyp)f.Player[player]).P[i];
		}
	}
}
