/*
 * Gives the process its own console window titled with the product name so Console reads and
 * writes work, and frees it on Dispose or finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace FreeForm.Internals
{
	public class WinConsole : IDisposable
	{
		[DllImport("KERNEL32.DLL")]
		public static extern bool AllocConsole();

		[DllImport("KERNEL32.DLL")]
		public static extern bool AttachConsole(int dwProcessId);

		[DllImport("KERNEL32.DLL")]
		public static extern bool FreeConsole();

		[DllImport("KERNEL32.DLL")]
		public static extern bool SetConsoleTitle(string lpConsoleTitle);

		public WinConsole()
		{
			AllocConsole();
			SetConsoleTitle(AssemblyData.Instance.Product);
		}

		~WinConsole()
		{
			FreeConsole();
		}

		public void Dispose()
		{
			FreeConsole();
			// Suppressing finalization keeps FreeConsole from running a second time for an
			// instance already disposed.
			GC.SuppressFinalize(this);
		}
	}
}
