/*
 * Builds the main form from the test assembly's folder and shows it so its load handler runs. It
 * then checks the visible display, 100 PT entries and four players.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	public class StartTests : GameTest
	{
		[Fact]
		public void MainWindowLoadsWithDisplayAndCatalogues()
		{
			Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(StartTests).Assembly.Location));
			var f = new ClientGUI1();
			f.Show();   // runs Form1_Load
			Application.DoEvents();
			Assert.NotNull(f.D);
			Assert.True(f.D.Visible);
			Assert.Equal(100, f.PT.Count);
			Assert.Equal(4, f.Player.Count);
			f.Dispose();
		}
	}
}
