/*
 * Drives a hosted game through its end, its log and its keys. Players are wiped out one at a time
 * under mut3, and CheckSomething's fall message, winner and game-over flags are checked after
 * each. The log button's file is then compared with the report list. Finally, xdotool key presses
 * show the report panel and toggle pause.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	public class SessionTests : GameTest
	{
		[Fact]
		public void EmpireWithoutUnitsAndTownCentreFallsOnceAndLastOneWins()
		{
			var f = Game.Host();
			// After 1, 2 and 3 fall, only player 0 is left, so the win and apocalypse are expected
			// at 3 and game over only at 0.
			foreach (int p in new[] { 1, 2, 3, 0 })
			{
				// The game thread holds mut3 over its ticks and may wait on the UI thread meanwhile.
				bool got = false;
				// WaitOne(0) is retried while the pump runs, so the UI thread keeps serving the
				// game thread until the lock is taken.
				Assert.True(Game.Pump(() => got = got || f.mut3.WaitOne(0), 10));
				var pl = (ClientGUI1.PlayerTyp)f.Player[p];
				for (int i = 0; i < pl.P.Count; i++) { var u = (ClientGUI1.Peon)pl.P[i]; u.Live = 0; pl.P[i] = u; }
				for (int i = 0; i < pl.T.Count; i++) { var t = (ClientGUI1.TC)pl.T[i]; t.Live = 0; pl.T[i] = t; }
				Assert.False(f.CheckSomething(p));
				Assert.EndsWith("Empire has fallen", f.DisplayText);
				f.DisplayText = "";
				// A second check on an already fallen player must leave DisplayText empty.
				Assert.False(f.CheckSomething(p));
				f.mut3.ReleaseMutex();
				Assert.Equal("", f.DisplayText);
				Assert.Equal(0, ((ClientGUI1.PlayerTyp)f.Player[p]).Live);
				Assert.Equal(p == 0, f.bGameOver);
				if (p == 3)
				{
					Assert.True(f.bWinner && f.bApokalypse);
					Assert.True(Game.Pump(() => f.ApokalypseCtr > 1, 10), "no apocalypse");
				}
				else if (p != 0) Assert.False(f.bWinner || f.bApokalypse);
			}
			Game.Close(f);
		}

		[Fact]
		public void LogButtonWritesReportListToFile()
		{
			var f = Game.Host();
			// Deleting the file first ensures the lines read come from this click.
			File.Delete("ArchonLogfile0.txt");
			Game.Call(f, "cmd_Next_Click", null, EventArgs.Empty);
			var lines = File.ReadAllLines("ArchonLogfile0.txt");
			var l = Game.Get<ListBox>(f, "lst_Report");
			Assert.True(lines.Length >= l.Items.Count && l.Items.Count > 5);
			Assert.Equal("" + l.Items[l.Items.Count - 1], lines[l.Items.Count - 1]);
			Game.Close(f);
		}

		[Fact]
		public void KeysShowReportPanelAndPause()
		{
			var f = Game.Host();
			Press("KP_Decimal");
			Assert.True(Game.Pump(() => f.pan_Report.Visible, 5), "numpad . did not show the reports");
			Press("F3");
			Assert.True(Game.Pump(() => f.bPause, 5), "F3 did not pause");
			// The first second lets the pause take hold; Round must then stay the same through the
			// next one.
			Game.Pump(() => false, 1);
			int r = f.Round;
			Game.Pump(() => false, 1);
			Assert.Equal(r, f.Round);
			Press("F3");
			Assert.True(Game.Pump(() => !f.bPause && f.Round > r, 5), "F3 did not continue");
			Game.Close(f);
		}

		static void Press(string key)
		{
			// The key is held half a second, and the pump handles its events until xdotool exits,
			// for at most 5 seconds.
			var x = Process.Start("xdotool", "keydown " + key + " sleep 0.5 keyup " + key);
			Game.Pump(() => x.HasExited, 5);
		}
	}
}
