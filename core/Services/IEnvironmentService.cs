/*
 * Gives services the executable's assembly information and the command-line switches.
 */
using FreeForm.Core.ComponentModel;

namespace FreeForm.Core.Services
{
	public interface IEnvironmentService
	{
		IAssemblyData AssemblyData { get; }
		IStartupData StartupData { get; }
	}
}
