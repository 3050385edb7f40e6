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
	}
}
