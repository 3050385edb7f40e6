using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>
	/// Drives the program as a player does: the main window loads, Start hosts a game on this
	/// machine, and Start in the lobby hands the free slots to the AI.
	/// </summary>
	static class Game
	{
		// Ports apart from the default 10001 and from other test runs on this machine.
		static int nextPort = 11000 + Process.GetCurrentProcess().Id % 20000;

		static readonly System.Collections.Generic.List<ClientGUI1> open = new System.Collections.Generic.List<ClientGUI1>();

		public static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
		}

		public static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
		}

		public static bool Pump(Func<bool> done, double seconds)
		{
			var sw = Stopwatch.StartNew();
			while (!done() && sw.Elapsed.TotalSeconds < seconds)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			return done();
		}

		/// <summary>Takes mut3 between two passes of the Game thread, pumping so that its reports get through.</summary>
		public static void Hold(ClientGUI1 f)
		{
			while (!f.mut3.WaitOne(10)) Application.DoEvents();
		}

		/// <summary>A loaded main window, windowed, with its server on 127.0.0.1.</summary>
		public static ClientGUI1 Load(int port = 0)
		{
			Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Game).Assembly.Location));
			var f = new ClientGUI1();
			open.Add(f);
			f.Show();
			Get<CheckBox>(f, "chk_Fullscreen").Checked = false;
			Get<TextBox>(f, "txt_IP").Text = "127.0.0.1";
			Get<TextBox>(f, "txt_Port").Text = "" + (port > 0 ? port : nextPort++);
			return f;
		}

		/// <summary>Start, then Start in the lobby; returns once the game runs (Phase 10).</summary>
		public static ClientGUI1 Host(Action<ClientGUI1> settings = null)
		{
			var f = Load();
			settings?.Invoke(f);
			Get<Button>(f, "cmd_Host").PerformClick();
			// The lobby has heard from the server once the host's own slot is confirmed.
			Assert.True(Pump(() => f.Phase == 21 && ((ClientGUI1.PlayerTyp)f.Player[f.plnr]).bConfirmed, 30), "lobby not reached, phase " + f.Phase);
			Call(f, "cmd_GoNow_Click", null, EventArgs.Empty);
			Assert.True(Pump(() => f.Phase == 10 && f.Round > 8, 60), "game not running, phase " + f.Phase + Reports(f));
			return f;
		}

		static string Reports(ClientGUI1 f)
		{
			var l = Get<ListBox>(f, "lst_Report");
			string s = "";
			for (int i = 0; i < l.Items.Count && i < 30; i++) s += "\n" + l.Items[i];
			return s;
		}

		/// <summary>
		/// Closes as Exit does. The report list is unticked first: Mono measures every line of it
		/// again on each insert, so the statistics written on closing would take minutes.
		/// </summary>
		public static void Close(ClientGUI1 f)
		{
			open.Remove(f);
			if (f.IsDisposed) return;
			Get<CheckBox>(f, "chk_ListIt").Checked = false;
			f.Close();
			f.Dispose();
		}

		public static void CloseAll()
		{
			foreach (var f in open.ToArray()) Close(f);
		}
	}

	/// <summary>
	/// Closes what a failed test left open, so that its game does not run on beside the next tests.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		public void Dispose()
		{
			Game.CloseAll();
		}
	}
}
