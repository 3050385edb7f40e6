/*
 * Starts the game by running the ClientGUI1 window's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new ClientGUI1());
		}
	}
}
