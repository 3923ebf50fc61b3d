using System;

namespace FreeForm.Core.Services
{
	/// <summary>
	/// Thrown by ServiceProvider.GetService in safe mode for a service that was not loaded.
	/// </summary>
	public class SafeModeException : Exception
	{
		public SafeModeException(string message) : base(message)
		{
		}
	}
}
