/*
 * Registers services with ServiceProvider in a fixed order: two built-in services, then the safe
 * group, then the unsafe group unless in safe mode, then the undefined group unless in safe or
 * core mode. Each group stops at its first failing entry and stores that entry's trace. Without
 * the ignore flag, Load then returns false with the trace; otherwise the next group still loads.
 * ServiceProvider.Initialize runs only when Load succeeds.
 */
using System;
using System.Xml;
using System.IO;

using FreeForm.Core.Services;
using FreeForm.Core.ApplicationModel;

namespace FreeForm.Internals
{
	public sealed class ServiceLoader
	{
		private static string failedService = string.Empty;

		private static XmlNode safeServices;
		private static XmlNode unsafeServices;
		private static XmlNode undefServices;

		private ServiceLoader()
		{
		}

		public static bool Load(out string service)
		{
			service = string.Empty;

			ParseData();
			LoadLocalService();

			if (!LoadSafeServices() && !StartupData.Instance.IgnoreErrors)
				return Terminate(out service);

			if (!StartupData.Instance.SafeMode && !LoadUnsafeServices() && !StartupData.Instance.IgnoreErrors)
				return Terminate(out service);

			if (!StartupData.Instance.SafeMode && !StartupData.Instance.Core && !LoadUndefinedServices() && !StartupData.Instance.IgnoreErrors)
				return Terminate(out service);

			ServiceProvider.Initialize(StartupData.Instance.SafeMode);
			return true;
		}

		private static bool Terminate(out string service)
		{
			service = failedService;
			return false;
		}

		private static void ParseData()
		{
			XmlDocument _doc = new XmlDocument();
			// With no resolver, external resources referenced by the map are not fetched.
			_doc.XmlResolver = null;

			string data;

			// Opened beside the executable, where recovery writes it.
			using (StreamReader _stream = File.OpenText(AssemblyData.Instance.ExecutablePath + "ServiceMap.xml"))
			{
				data = _stream.ReadToEnd();
			}

			_doc.LoadXml(data);

			// Each group is the first element with that tag, and its child elements are the
			// entries.
			safeServices = _doc.GetElementsByTagName("SafeServices")[0];
			unsafeServices = _doc.GetElementsByTagName("UnsafeServices")[0];
			undefServices = _doc.GetElementsByTagName("UndefinedServices")[0];
		}

		private static bool LoadLocalService()
		{
			ServiceProvider.AddService(typeof(IEnvironmentService), new EnvironmentService());
			ServiceProvider.AddService(typeof(IRecoverService), new RecoverService());

			return true;
		}

		private static bool LoadSafeServices()
		{
			return LoadServices(safeServices);
		}

		private static bool LoadUnsafeServices()
		{
			return LoadServices(unsafeServices);
		}

		private static bool LoadUndefinedServices()
		{
			return LoadServices(undefServices);
		}

		private static bool LoadServices(XmlNode node)
		{
			ServiceData sData;

			foreach (XmlNode iNode in node.ChildNodes)
			{
				if (iNode is XmlComment)
					continue;

				// Reset per entry so that if Parse throws, FailLoad records the exception on the
				// shared Empty instance and the trace shows Unknown fields.
				sData = ServiceData.Empty;

				try
				{
					sData = ServiceData.Parse(iNode);
					sData.Initialize();

					ServiceProvider.AddService(sData.BaseType, sData.Instance);
				}
				catch (ArgumentNullException e)
				{
					return FailLoad(sData, e);
				}
				catch (ServiceProviderException e)
				{
					return FailLoad(sData, e);
				}
				catch (Exception e)
				{
					return FailLoad(sData, e);
				}
			}

			return true;
		}

		private static bool FailLoad(ServiceData sData, Exception ex)
		{
			sData.Exception = ex;
			failedService = sData.ToString();

			return false;
		}
	}
}
