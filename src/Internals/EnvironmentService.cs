/*
 * Exposes the AssemblyData and StartupData singletons through IEnvironmentService; both properties
 * return null until Initialize has copied the instances in.
 */
using FreeForm.Core.Services;
using FreeForm.Core.ApplicationModel;
using FreeForm.Core.ComponentModel;

namespace FreeForm.Internals
{
	public class EnvironmentService : Service, IEnvironmentService, IService
	{
		private IAssemblyData _assemblyData;
		private IStartupData _startupData; 

		public override void Initialize()
		{
			base.Initialize();

			_assemblyData = FreeForm.Internals.AssemblyData.Instance;
			_startupData = FreeForm.Internals.StartupData.Instance;
		}

		public IAssemblyData AssemblyData
		{
			get { return _assemblyData; }
		}

		public IStartupData StartupData
		{
			get { return _startupData; }
		}
	}
}
