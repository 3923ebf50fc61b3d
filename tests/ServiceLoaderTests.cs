/*
 * Runs ServiceLoader.Load in a fresh working directory for each test, writing ServiceMap.xml
 * through TestEnvironment's Map and Entry helpers. Switches set during a test are reset in
 * TearDown. ServiceProvider.Initialize(false) then turns off safe mode, which otherwise stays set
 * in the static provider for later fixtures.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NUnit.Framework;

using FreeForm.Core.Services;
using FreeForm.Internals;

namespace FreeForm.Tests
{
	/// <summary>
	/// The start in-process: ServiceLoader reading a map from the working directory, the main
	/// form it leads to, and the recovery that rewrites the map.
	/// </summary>
	[TestFixture]
	public class ServiceLoaderTests
	{
		private const string MainFormBase = "FreeForm.Core.Services.IMainFormService";
		private string _previousDirectory;

		[SetUp]
		public void EnterScratchDirectory()
		{
			// The previous directory is saved because the map path is relative and later fixtures
			// expect the directory unchanged.
			_previousDirectory = Environment.CurrentDirectory;
			Environment.CurrentDirectory = TestEnvironment.NewDirectory();
		}

		[TearDown]
		public void Restore()
		{
			Environment.CurrentDirectory = _previousDirectory;
			TestEnvironment.ResetSwitches();
			// This turns safe mode off and also calls Initialize on every registered service
			// again.
			ServiceProvider.Initialize(false);
		}

		private static bool Load(string map, out string service)
		{
			// The path is relative, so the map lands in this test's scratch directory.
			File.WriteAllText("ServiceMap.xml", map);
			return ServiceLoader.Load(out service);
		}

		private static string Broken
		{
			get { return TestEnvironment.Entry("Missing.Service, FreeForm", MainFormBase); }
		}

		private static string MainForm
		{
			get { return TestEnvironment.Entry("FreeForm.Controller.MainFormService, FreeForm", MainFormBase); }
		}

		[Test]
		public void SafeModeSkipsTheUnsafeAndUndefinedServices()
		{
			string service;
			// With no switch set, the broken unsafe entry fails the load, and its trace comes back
			// through service.
			Assert.IsFalse(Load(TestEnvironment.Map("", Broken, ""), out service));
			StringAssert.Contains("Type=Missing.Service", service);

			StartupData.Instance.SetSafeMode(true);
			// Safe mode skips both the unsafe and undefined groups, so two broken entries still
			// load.
			Assert.IsTrue(Load(TestEnvironment.Map("", Broken, Broken), out service));
		}

		[Test]
		public void CoreSkipsTheUndefinedServices()
		{
			StartupData.Instance.SetCore(true);
			string service;
			// Core skips the undefined group; the safe and unsafe groups are empty here.
			Assert.IsTrue(Load(TestEnvironment.Map("", "", Broken), out service));
		}

		[Test]
		public void IgnoreGoesOnPastAFailingGroup()
		{
			// The instance registered before, if any, is kept to show that a new one replaced it.
			object before = ServiceProvider.GetService(typeof(IMainFormService));
			StartupData.Instance.SetIgnoreErrors(true);

			string service;
			// With ignore on, the broken safe entry is passed over and the unsafe MainFormService
			// is still registered.
			Assert.IsTrue(Load(TestEnvironment.Map(Broken, MainForm, ""), out service));
			object after = ServiceProvider.GetService(typeof(IMainFormService));
			Assert.IsNotNull(after);
			Assert.AreNotSame(before, after);
		}

		/// <summary>
		/// Public and nested, so the map names it with the + form; its constructor always throws.
		/// </summary>
		public class ThrowingService : FreeForm.Core.ApplicationModel.Service
		{
			public ThrowingService()
			{
				throw new InvalidOperationException();
			}
		}

		private static string LoadFailure(string type)
		{
			string service;
			// Each entry sits alone in the safe group, so its failure decides the load.
			Assert.IsFalse(Load(TestEnvironment.Map(TestEnvironment.Entry(type, MainFormBase), "", ""), out service));
			return service;
		}

		[Test]
		public void AnEntryThatCannotBeCreatedIsReportedWithItsTrace()
		{
			// No public parameterless constructor, not a service, a constructor that throws.
			StringAssert.Contains("Exception=System.MissingMethodException",
				LoadFailure("FreeForm.Internals.ServiceData, FreeForm"));
			// System.Object can be created but is not a service, so the cast fails.
			StringAssert.Contains("Exception=System.InvalidCastException", LoadFailure("System.Object, mscorlib"));
			// The throwing constructor reaches the loader wrapped in TargetInvocationException,
			// because reflection wraps exceptions from a constructor it invokes.
			StringAssert.Contains("Type=FreeForm.Tests.ServiceLoaderTests+ThrowingService, Exception="
				+ "System.Reflection.TargetInvocationException",
				LoadFailure("FreeForm.Tests.ServiceLoaderTests+ThrowingService, FreeForm.Tests"));
		}

		[Test]
		public void TheShippedMapOpensTheMainFormWithTheNamedFile()
		{
			// The CRLF is written explicitly so the editor text compares exactly.
			File.WriteAllText("notes.fdl", "first line\r\nsecond line");
			File.Copy(Path.Combine(TestEnvironment.BinDirectory, "ServiceMap.xml"), "ServiceMap.xml");
			// A bare .fdl argument sets LoadFile and FileName, which MainForm reads in its Load
			// handler.
			CommandLineParser.Parse(new string[] { "notes.fdl" });

			string service;
			Assert.IsTrue(ServiceLoader.Load(out service));
			// Constructing the ExecutionContext shows the main form, as the Visible check below
			// confirms.
			new FreeForm.Internals.ExecutionContext();

			Form form = ((IMainFormService)ServiceProvider.GetService(typeof(IMainFormService))).MainForm;
			try
			{
				Assert.IsTrue(form.Visible);
				Assert.AreEqual("first line\r\nsecond line", form.Controls["editor"].Text);
			}
			finally
			{
				// The form is disposed here because no message loop closes it.
				form.Dispose();
			}
		}

		[Test]
		public void RecoverFailsWhenTheMapCannotBeWritten()
		{
			// A directory standing where the map file should be makes the write fail, so Recover
			// returns false instead of throwing.
			Directory.CreateDirectory("ServiceMap.xml");
			Assert.IsFalse(new RecoverService().Recover());
		}
	}
}
