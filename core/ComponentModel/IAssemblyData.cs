namespace FreeForm.Core.ComponentModel
{
	/// <summary>
	/// The executable's assembly information, as EnvironmentService hands it to services.
	/// </summary>
	public interface IAssemblyData
	{
		string Product { get; }
		string Title { get; }
		string Description { get; }
		string Company { get; }
		string Copyright { get; }
		string Trademark { get; }
		string Culture { get; }
		string SupportEmail { get; }
		string ResponseEmail { get; }
		string Version { get; }
		string HomePage { get; }
		string ExecutableName { get; }
		string ExecutablePath { get; }
	}
}
