/*
 * Checks CommandLineParser.Parse against the shared StartupData.Instance, and ServiceData.Parse on
 * single map entries. The parser writes into that singleton, so TearDown resets every switch to
 * keep the tests apart.
 */
using System;
using System.Xml;

using NUnit.Framework;

using FreeForm.Internals;

namespace FreeForm.Tests
{
	[TestFixture]
	public class StartupTests
	{
		[TearDown]
		public void ResetSwitches()
		{
			TestEnvironment.ResetSwitches();
		}

		[Test]
		public void SwitchesMatchInAnyCase()
		{
			// Each switch is written in a different case; -Ignore sets IgnoreErrors.
			Assert.IsTrue(CommandLineParser.Parse(new string[] { "-SafeMode", "-NOLOGO", "-Ignore", "-core", "-HELP" }));

			StartupData data = StartupData.Instance;
			Assert.IsTrue(data.SafeMode && data.NoLogo && data.IgnoreErrors && data.Core && data.ShowHelp);
			// No file name was given, so LoadFile stays false.
			Assert.IsFalse(data.LoadFile);
		}

		[Test]
		public void AFileNameEndsInFdlOrFddAndTheLastOneWins()
		{
			// Both suffixes are accepted, and FileName keeps the last name.
			Assert.IsTrue(CommandLineParser.Parse(new string[] { "first.fdd", "notes.fdl" }));
			Assert.IsTrue(StartupData.Instance.LoadFile);
			Assert.AreEqual("notes.fdl", StartupData.Instance.FileName);

			// The suffix test is case-sensitive.
			Assert.IsFalse(CommandLineParser.Parse(new string[] { "NOTES.FDL" }));
		}

		[Test]
		public void TheFirstUnknownArgumentStopsParsing()
		{
			// Parsing stops at -bogus, so -nologo before it takes effect and -safemode after it
			// does not.
			Assert.IsFalse(CommandLineParser.Parse(new string[] { "-nologo", "-bogus", "-safemode" }));
			Assert.IsTrue(StartupData.Instance.NoLogo);
			Assert.IsFalse(StartupData.Instance.SafeMode);
		}

		/// <summary>
		/// Loads the entry text as XML and passes its root element to ServiceData.Parse.
		/// </summary>
		private static ServiceData Parse(string entry)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(entry);
			return ServiceData.Parse(doc.DocumentElement);
		}

		[Test]
		public void ServiceDataParsesAnEntryAndNamesItInItsTrace()
		{
			ServiceData data = Parse(TestEnvironment.Entry("FreeForm.Controller.MainFormService, FreeForm",
				"FreeForm.Core.Services.IMainFormService"));

			// The assembly part keeps the space after the comma, and the trace prints it that way.
			Assert.AreEqual(" FreeForm", data.Assembly);
			Assert.AreEqual("[Assembly= FreeForm, BaseType=FreeForm.Core.Services.IMainFormService, "
				+ "Type=FreeForm.Controller.MainFormService, Exception=none]", data.ToString());

			// Initialize resolves the Base type and creates the instance named by Type.
			data.Initialize();
			Assert.AreEqual(typeof(FreeForm.Core.Services.IMainFormService), data.BaseType);
			Assert.IsInstanceOf<FreeForm.Controller.MainFormService>(data.Instance);

			// Exception can be set from outside, and the trace shows it by full type name.
			data.Exception = new ArgumentNullException();
			StringAssert.EndsWith("Exception=System.ArgumentNullException]", data.ToString());
		}

		[Test]
		public void ServiceDataFailsOnATypeWithoutAssemblyOrThatDoesNotExist()
		{
			// A Type with no comma fails while parsing; a type that cannot be found fails only in
			// Initialize.
			Assert.Throws<IndexOutOfRangeException>(() => Parse(TestEnvironment.Entry("NoAssembly", "Base")));
			Assert.Throws<ArgumentNullException>(() => Parse(TestEnvironment.Entry("Missing.Service, FreeForm", "Base")).Initialize());
		}
	}
}
