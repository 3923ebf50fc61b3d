using System.IO;

using FreeForm.Core.ApplicationModel;

namespace FreeForm.Core.Services
{
	/// <summary>
	/// The core's own file service, registered by ServiceProvider before anything is loaded.
	/// </summary>
	internal class StreamService : Service, IStreamService
	{
		public void Save(string path, string text)
		{
			using (StreamWriter writer = new StreamWriter(path, false))
			{
				writer.Write(text);
			}
		}
	}
}
