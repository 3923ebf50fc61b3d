using System;
using System.Collections;

using FreeForm.Core.ApplicationModel;

namespace FreeForm.Core.Services
{
	/// <summary>
	/// Process-wide registry of services, keyed by the type they are asked for.
	/// </summary>
	public sealed class ServiceProvider
	{
		// Keys in the order they were first added, so Initialize runs in that order.
		private static ArrayList _types = new ArrayList();
		private static Hashtable _services = new Hashtable();
		private static bool _safeMode;

		static ServiceProvider()
		{
			AddService(typeof(IStreamService), new StreamService());
		}

		private ServiceProvider()
		{
		}

		/// <summary>
		/// Registers the instance under the type; adding a type again replaces its instance.
		/// </summary>
		public static void AddService(Type type, IService service)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			if (service == null)
				throw new ArgumentNullException("service");
			if (!type.IsInstanceOfType(service))
				throw new ServiceProviderException(
					string.Format("The service {0} is not of type {1}.", service.GetType().FullName, type.FullName));

			if (!_services.ContainsKey(type))
				_types.Add(type);
			_services[type] = service;
		}

		/// <summary>
		/// The registered instance or null; in safe mode a missing service throws SafeModeException.
		/// </summary>
		public static object GetService(Type type)
		{
			object service = _services[type];

			if (service == null && _safeMode)
				throw new SafeModeException(
					string.Format("The service {0} is not loaded in safe mode.", type.FullName));

			return service;
		}

		public static void Initialize(bool safeMode)
		{
			_safeMode = safeMode;

			foreach (Type type in _types)
				((IService)_services[type]).Initialize();
		}
	}
}
