/*
 * Maps each command-line argument onto a StartupData flag and returns false at the first argument
 * it cannot recognise.
 */
using System;

namespace FreeForm.Internals
{
	public sealed class CommandLineParser
	{
		private CommandLineParser()
		{
		}

		public static bool Parse(string[] args)
		{
			foreach (string arg in args)
			{
				// Switches match case-insensitively, and a matched switch skips the file check
				// through continue.
				switch (arg.ToLower())
				{
					case "-safemode":
						StartupData.Instance.SetSafeMode(true);
						continue;

					case "-nologo":
						StartupData.Instance.SetNoLogo(true);
						continue;

					case "-help":
						StartupData.Instance.SetShowHelp(true);
						continue;

					case "-ignore":
						StartupData.Instance.SetIgnoreErrors(true);
						continue;

					case "-core":
						StartupData.Instance.SetCore(true);
						continue;

					case "-recover":
						StartupData.Instance.SetRecover(true);
						continue;
				}

				// Any other argument whose own text ends in fdl or fdd, e.g. Plan.fdd, becomes the
				// file name, and a later one replaces an earlier one.
				if (arg.EndsWith("fdl") || arg.EndsWith("fdd"))
				{
					StartupData.Instance.SetFileName(arg);
					continue;
				}

				return false;
			}
			return true;
		}
	}
}
