using System;
using System.Windows.Forms;

namespace ACPVSX
{
	/// <summary>
	/// Hosts the single ACPWSX form; the process ends when that form closes.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new ACPWSX());
		}
	}
}
