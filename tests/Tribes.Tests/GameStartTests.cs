using System.Collections;
using Xunit;

namespace Tribes.Tests
{
	public class GameStartTests
	{
		[Fact]
		public void HostWithAiOpponentsRunsAndAdvancesRounds()
		{
			var f = Game.Host();
			Assert.Equal(0, f.plnr);
			for (int i = 1; i < 4; i++)
				Assert.True(((ClientGUI1.PlayerTyp)f.Player[i]).bKI);
			int r = f.Round;
			Assert.True(Game.Pump(() => f.Round > r + 40, 30));
			Assert.NotEmpty(((ClientGUI1.PlayerTyp)f.Player[0]).P);
			Game.Close(f);
		}

		[Fact]
		public void MoveOrderGoesThroughServerAndIsCarriedOut()
		{
			var f = Game.Host();
			var p = (ClientGUI1.Peon)((ClientGUI1.PlayerTyp)f.Player[0]).P[1];
			int x = p.X + 3, y = p.Y;
			Game.Call(f, "AddOrder", "PM1," + x + "," + y);
			Assert.True(Game.Pump(() => Peon(f, 1).DX == x && Peon(f, 1).DY == y, 20), "order not applied");
			Assert.True(Game.Pump(() => Peon(f, 1).X > p.X, 20), "unit did not walk");
			Game.Close(f);
		}

		static ClientGUI1.Peon Peon(ClientGUI1 f, int i)
		{
			return (ClientGUI1.Peon)((ClientGUI1.PlayerTyp)f.Player[0]).P[i];
		}
	}
}
