/*
 * Starts the program at its login window.
 */
using System;
using System.Windows.Forms;
using Auto_Golike.Forms;

namespace Auto_Golike;

internal static class Program
{
	[STAThread]
	private static void Main()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.Run(new fLogin());
	}
}
