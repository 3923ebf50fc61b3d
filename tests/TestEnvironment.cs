using System;
using System.Diagnostics;
using System.IO;

using FreeForm.Internals;

namespace FreeForm.Tests
{
	/// <summary>
	/// What the tests share: the switches put back, a scratch working directory, and FreeForm.exe
	/// run as a user runs it.
	/// </summary>
	internal static class TestEnvironment
	{
		public static string BinDirectory
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		public static void ResetSwitches()
		{
			StartupData data = StartupData.Instance;
			data.SetNoLogo(false);
			data.SetSafeMode(false);
			data.SetShowHelp(false);
			data.SetIgnoreErrors(false);
			data.SetCore(false);
			data.SetFileName(null);
		}

		public static string NewDirectory()
		{
			string dir = Path.Combine(Path.GetTempPath(), "freeform-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static string Map(string safe, string unsafeServices, string undefined)
		{
			return "<ServiceMap><SafeServices>" + safe + "</SafeServices><UnsafeServices>" + unsafeServices
				+ "</UnsafeServices><UndefinedServices>" + undefined + "</UndefinedServices></ServiceMap>";
		}

		public static string Entry(string type, string baseType)
		{
			return "<Service Type=\"" + type + "\" Base=\"" + baseType + "\" />";
		}

		/// <summary>
		/// Runs FreeForm.exe under mono in the directory with standard input closed, so each
		/// "Press any key" prompt returns at once.
		/// </summary>
		public static int Run(string directory, string arguments, out string output)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono",
				"\"" + Path.Combine(BinDirectory, "FreeForm.exe") + "\" " + arguments);
			info.WorkingDirectory = directory;
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;

			using (Process process = Process.Start(info))
			{
				process.StandardInput.Close();
				output = process.StandardOutput.ReadToEnd();
				if (!process.WaitForExit(60000))
				{
					process.Kill();
					throw new TimeoutException("FreeForm.exe " + arguments + " did not end.");
				}
				return process.ExitCode;
			}
		}
	}
}
