/*
 * Restores the service map by writing the copy embedded in the assembly to ServiceMap.xml beside
 * the executable, the file ServiceLoader reads.
 */
using System;
using System.IO;

using FreeForm.Core.ApplicationModel;
using FreeForm.Core.Services;

namespace FreeForm.Internals
{	
	public class RecoverService : Service, IRecoverService, IService
	{
		IStreamService stdio;

		public bool Recover()
		{
			// Only access and I/O failures turn into false; any other exception propagates to the
			// caller.
			try
			{
				stdio = (IStreamService)ServiceProvider.GetService(typeof(IStreamService));
				stdio.Save(AssemblyData.Instance.ExecutablePath + "ServiceMap.xml", GetString());
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch(IOException)
			{
				return false;
			}

			return true;
		}

		private string GetString()
		{
			using(StreamReader sr = new StreamReader(GetType().Assembly.GetManifestResourceStream("FreeForm.Controller.Definitions.ServiceMap.xml")))
			{
				return sr.ReadToEnd();
			}
		}
	}
}
