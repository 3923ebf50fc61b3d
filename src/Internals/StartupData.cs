/*
 * Process-wide singleton holding the flags and file name from the command line. CommandLineParser
 * writes them through the internal setters, and startup code reads them directly or through
 * IStartupData.
 */
using FreeForm.Core.ComponentModel;

namespace FreeForm.Internals
{
	public sealed class StartupData : IStartupData
	{
		private static readonly StartupData _instance = new StartupData();

		/// <summary>
		/// Every flag defaults to false and the file name to null, which is the state when no
		/// arguments are given.
		/// </summary>
		private bool _noLogo;
		private bool _safeMode;
		private string _fileName;
		private bool _showHelp;
		private bool _ignoreErrors;
		private bool _core;
		private bool _recover;

		private StartupData()
		{
		}

		public bool NoLogo
		{
			get { return _noLogo; }
		}

		public bool SafeMode
		{
			get { return _safeMode; }
		}

		public string FileName
		{
			get { return _fileName; }
		}

		public bool ShowHelp
		{
			get { return _showHelp; }
		}

		public bool IgnoreErrors
		{
			get { return _ignoreErrors; }
		}

		public bool Core
		{
			get { return _core; }
		}

		public bool Recover
		{
			get { return _recover; }
		}

		/// <summary>
		/// True exactly when a file-name argument was accepted.
		/// </summary>
		public bool LoadFile
		{
			get
			{
				if (_fileName == null)
					return false;

				return true;
			}
		}

		internal void SetNoLogo(bool value)
		{
			_noLogo = value;
		}

		internal void SetShowHelp(bool value)
		{
			_showHelp = value;
		}

		internal void SetFileName(string value)
		{
			_fileName = value;
		}

		internal void SetSafeMode(bool value)
		{
			_safeMode = value;
		}

		internal void SetIgnoreErrors(bool value)
		{
			_ignoreErrors = value;
		}

		internal void SetCore(bool value)
		{
			_core = value;
		}

		internal void SetRecover(bool value)
		{
			_recover = true;
		}

		public static StartupData Instance
		{
			get { return _instance; }
		}
	}
}
