using System;

namespace FreeForm.Core.Services
{
	/// <summary>
	/// Thrown by ServiceProvider.AddService when the instance is not of the registered type.
	/// </summary>
	public class ServiceProviderException : Exception
	{
		public ServiceProviderException(string message) : base(message)
		{
		}
	}
}
