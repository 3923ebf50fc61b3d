/*
 * Holds one service-map entry. Parse reads its Type and Base attributes, and Initialize resolves
 * both types and creates the instance. ToString formats the trace reported when loading fails.
 */
using System;
using System.Xml;

using FreeForm.Core.ApplicationModel;

namespace FreeForm.Internals
{
	public class ServiceData
	{
		// Holds empty instance of a service data
		public static ServiceData Empty = new ServiceData();

		private string _assembly;
		private Type _type;
		private Type _baseType;

		private IService _instance;
		private Exception _exception;

		string typeStr = "Unknown";
		string fullTypeStr = "Unknown";
		string baseTypeStr = "Unknown";

		// Prevents public use
		private ServiceData()
		{
		}

		public ServiceData(string assembly, string type, string baseType)
		{
			_assembly = assembly;
			fullTypeStr = type;
			// Keeps the text before the first comma for the trace, e.g. "A.Svc, plugins" gives
			// "A.Svc".
			typeStr = type.Split(',')[0];
			baseTypeStr = baseType;
		}

		internal void Initialize()
		{
			_type = Type.GetType(fullTypeStr);
			// The base type is always looked up in the assembly named core. If the service type
			// cannot be resolved, _type is null and CreateInstance throws ArgumentNullException.
			_baseType = Type.GetType(baseTypeStr + ",core");

			_instance = (IService)Activator.CreateInstance(_type);
		}

		public string Assembly
		{
			get { return _assembly; }
		}

		public Type Type
		{
			get { return _type; }
		}

		public Type BaseType
		{
			get { return _baseType; }
		}

		public IService Instance
		{
			get { return _instance; }
		}

		public Exception Exception
		{
			get { return _exception; }
			set { _exception = value; }
		}

		public static ServiceData Parse(XmlNode n)
		{
			// The assembly is the untrimmed text after the first comma, so "A.Svc, plugins" gives
			// " plugins". A missing attribute or comma throws, which LoadServices reports.
			return new ServiceData(
				n.Attributes["Type"].Value.Split(',')[1],
				n.Attributes["Type"].Value,
				n.Attributes["Base"].Value
				);
		}

		public override string ToString()
		{
			return string.Format("[Assembly={0}, BaseType={1}, Type={2}, Exception={3}]",
				_assembly == null ? "Unknown" : _assembly,
				baseTypeStr,
				typeStr,
				_exception == null ? "none" : _exception.GetType().FullName
				);
		}
	}
}
