/*
 * Starts FreeForm.exe through TestEnvironment.Run in a chosen working directory and checks its
 * exit code and console output. The bin directory holds the shipped ServiceMap.xml. A directory
 * from NewDirectory starts empty until the test writes a map or -recover writes one.
 */
using System.IO;

using NUnit.Framework;

namespace FreeForm.Tests
{
	/// <summary>
	/// FreeForm.exe run as a process, the way a user starts it.
	/// </summary>
	[TestFixture]
	public class ProgramTests
	{
		[Test]
		public void HelpPrintsTheSwitchesAndExitsWithZero()
		{
			string output;
			// Runs from the bin directory, where the shipped map is found.
			Assert.AreEqual(0, TestEnvironment.Run(TestEnvironment.BinDirectory, "-help", out output));
			StringAssert.Contains("Available command line arguments:", output);
			StringAssert.Contains("-safemode\tonly default environment and services loaded for stability", output);
		}

		[Test]
		public void AnUnknownArgumentPrintsTheHelpAndExitsWithOne()
		{
			string output;
			// -nologo parses, then -bogus fails; help is printed and the exit code is 1.
			Assert.AreEqual(1, TestEnvironment.Run(TestEnvironment.BinDirectory, "-nologo -bogus", out output));
			StringAssert.Contains("Invalid command line argument!", output);
			StringAssert.Contains("Available command line arguments:", output);
		}

		[Test]
		public void AMapEntryThatCannotLoadPrintsItsTraceAndExitsWithOne()
		{
			string dir = TestEnvironment.NewDirectory();
			// The map has one safe entry whose type cannot be found; its trace names
			// ArgumentNullException, the same error ServiceData.Initialize gives in StartupTests.
			File.WriteAllText(Path.Combine(dir, "ServiceMap.xml"), TestEnvironment.Map(
				TestEnvironment.Entry("Missing.Service, FreeForm", "FreeForm.Core.Services.IMainFormService"), "", ""));

			string output;
			// The failing entry makes the run exit with 1 and point the user to the -safemode
			// switch.
			Assert.AreEqual(1, TestEnvironment.Run(dir, "-nologo", out output));
			StringAssert.Contains("An unexpected error occured while loading service! Service trace: [Assembly= FreeForm, "
				+ "BaseType=FreeForm.Core.Services.IMainFormService, Type=Missing.Service, "
				+ "Exception=System.ArgumentNullException]", output);
			StringAssert.Contains("-safemode switch", output);
		}

		[Test]
		public void RecoverWritesTheEmbeddedMapBeforeTheRunGoesOn()
		{
			// The directory has no map; -recover writes one, and -help then ends the run with 0.
			string dir = TestEnvironment.NewDirectory();

			string output;
			Assert.AreEqual(0, TestEnvironment.Run(dir, "-recover -help", out output));
			StringAssert.Contains("The application was successfully recovered!", output);
			// The written map must match the shipped file's text exactly.
			Assert.AreEqual(File.ReadAllText(Path.Combine(TestEnvironment.BinDirectory, "ServiceMap.xml")),
				File.ReadAllText(Path.Combine(dir, "ServiceMap.xml")));
		}
	}
}
