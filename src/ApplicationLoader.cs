/*
 * Turns command-line arguments into startup flags and handles the early-exit paths before any
 * service loads. An invalid argument prints help and exits, and a help request does the same. A
 * recovery request rewrites the service map and then lets startup continue. Otherwise it enables
 * visual styles, loads the mapped services and runs the message loop on an ExecutionContext. A
 * console window is allocated only on paths that print and wait. The exit code is 1 on failure, 0
 * after help, or ExecutionContext.HasErrors once the main form has closed.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using FreeForm.Core.Services;
using FreeForm.Core.ApplicationModel;

using FreeForm.Interaction;
using FreeForm.Controller;
using FreeForm.Internals;

namespace FreeForm
{
	public class ApplicationLoader
	{
		[STAThread]
		private static int Main(string[] args)
		{
			WinConsole console = null;

			// Parsing stops at the first unrecognised argument; with no arguments every flag keeps
			// its default and parsing is skipped.
			if (args.Length != 0 && !CommandLineParser.Parse(args))
			{
				console = new WinConsole();
				return InvalidArgument();
			}

			if (StartupData.Instance.Recover)
			{
				console = new WinConsole();
				// A successful recovery falls through, so this run goes on to start with the
				// freshly written service map.
				if (!RecoverApplication())
					return 1;
			}

			if (StartupData.Instance.ShowHelp)
			{
				// After -recover the console already exists; a second one is not opened.
				if (console == null)
					console = new WinConsole();
				return StandardHelp();
			}

			if (!StartupData.Instance.NoLogo)
				ShowLogo();

			// Visual styles are enabled before services load, since controls only pick them up if
			// created after EnableVisualStyles.
			InitializeSchema();

			string service;

			if (!ServiceLoader.Load(out service))
			{
				if (console == null)
					console = new WinConsole();

				// On failure, service holds the ToString trace of the map entry that failed.
				return ErrorLoadService(service);
			}

			StartApplication();			
			return FreeForm.Internals.ExecutionContext.HasErrors;
		}

		private static void ShowLogo()
		{
			TextLogo();
		}

		private static void InitializeSchema()
		{
			Application.EnableVisualStyles();
		}

		private static void StartApplication()
		{
			// Subscribed before Application.Run so exceptions on the UI thread reach this handler
			// instead of the default dialog.
			Application.ThreadException += new ThreadExceptionEventHandler(ExceptionHandler.ProcessException);

			Application.Run(new FreeForm.Internals.ExecutionContext());
		}

		private static bool RecoverApplication()
		{
			Console.WriteLine("Recovering application...");

			RecoverService recover = new RecoverService();
			bool _ret = false;

			recover.Initialize();
			if (recover.Recover())
			{
				Console.WriteLine("The application was successfully recovered!");
				_ret = true;
			}
			else
			{
				Console.WriteLine("An unexprected error occured during the recovering process.");
			}
			WaitInput();

			return _ret;
		}

		#region LOGO AND HELP
		private static void TextLogo()
		{
			Console.WriteLine(
				AssemblyData.Instance.Product + ", " + AssemblyData.Instance.Version + "\n"
				+ AssemblyData.Instance.Description + "\n"
				+ AssemblyData.Instance.Copyright + "\n"
				);
		}

		private static void Help()
		{
			Console.WriteLine("Available command line arguments:");
			Console.WriteLine("<filename>\topen a file (*.fdl or *.fdd) in an editor");
			Console.WriteLine("-safemode\tonly default environment and services loaded for stability");
			Console.WriteLine("-nologo\t\tsuppress startup logo");
			Console.WriteLine("-ignore\t\tignore errors which may occur during loading of services");
			Console.WriteLine("-core\t\tload only core package (excluding additional services)");
			Console.WriteLine("-recover\trecovers application");
			Console.WriteLine("-help\t\tshows a command line arguments help");
		}
		#endregion

		private static int InvalidArgument()
		{
			TextLogo();
			Console.WriteLine("Invalid command line argument!");
			Console.WriteLine("\n");
			Help();
			WaitInput();

			return 1;
		}

		private static int ErrorLoadService(string service)
		{
			TextLogo();
			Console.WriteLine("An unexpected error occured while loading service! Service trace: {0}", service);
			Console.WriteLine("Try to restart a program in a safe mode, using -safemode switch.");

			WaitInput();
			return 1;
		}

		private static int StandardHelp()
		{
			TextLogo();
			Help();
			WaitInput();

			return 0;
		}

		private static void WaitInput()
		{
			Console.WriteLine("Press any key to continue...");
			Console.ReadLine();
		}
	}
}
