namespace FreeForm.Core.ComponentModel
{
	/// <summary>
	/// The command-line switches, as EnvironmentService hands them to services.
	/// </summary>
	public interface IStartupData
	{
		bool NoLogo { get; }
		bool SafeMode { get; }
		string FileName { get; }
		bool ShowHelp { get; }
		bool IgnoreErrors { get; }
		bool Core { get; }
		bool Recover { get; }
		bool LoadFile { get; }
	}
}
