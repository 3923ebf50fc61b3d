using System.Reflection;
using System.Runtime.CompilerServices;

using FreeForm.Internals;

[assembly: AssemblyTitle("FreeForm")]
[assembly: AssemblyDescription("Form definition editor")]
[assembly: AssemblyCompany("FreeForm Developers")]
[assembly: AssemblyProduct("FreeForm")]
[assembly: AssemblyCopyright("Copyright (c) 2026 FreeForm Developers")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyVersion("1.0.0.0")]

[assembly: AssemblySupportEmail("support@example.com")]
[assembly: AssemblyResponseEmail("reports@example.com")]
[assembly: AssemblyHomePage("http://www.example.com/")]

[assembly: InternalsVisibleTo("FreeForm.Tests")]
