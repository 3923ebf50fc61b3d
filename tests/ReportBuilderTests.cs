/*
 * Checks the layout of the text ReportBuilder.Generate builds from an exception: a product and
 * version heading, a system-info block, then one exception block for the outer exception and
 * another for its inner one.
 */
using System;

using NUnit.Framework;

using FreeForm.Interaction;
using FreeForm.Internals;

namespace FreeForm.Tests
{
	[TestFixture]
	public class ReportBuilderTests
	{
		[Test]
		public void TheReportStartsWithTheProductAndRepeatsTheExceptionBlockForTheInnerOne()
		{
			Exception inner = new InvalidOperationException("inner failure");
			string report = new ReportBuilder().Generate(new ApplicationException("outer failure", inner));
			// The report is split on Environment.NewLine, so the line checks hold on any platform.
			string[] lines = report.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

			// The first line reads "Product: Version", followed by a blank line and the
			// system-info header.
			Assert.AreEqual(AssemblyData.Instance.Product + ": " + AssemblyData.Instance.Version, lines[0]);
			Assert.AreEqual("", lines[1]);
			Assert.AreEqual("------SYSTEM INFO", lines[2]);
			StringAssert.StartsWith("OS VERSION: ", lines[3]);

			// outer > 0 shows the exception block is not at the very start; second > outer shows
			// the inner block follows the outer one.
			int outer = report.IndexOf("------EXCEPTION INFO" + Environment.NewLine
				+ "EXCEPTION TYPE: System.ApplicationException" + Environment.NewLine + "MESSAGE: outer failure");
			int second = report.IndexOf("------EXCEPTION INFO" + Environment.NewLine
				+ "EXCEPTION TYPE: System.InvalidOperationException" + Environment.NewLine + "MESSAGE: inner failure");
			Assert.That(outer > 0 && second > outer);
			// An exception that was never thrown has no target site.
			StringAssert.Contains("TARGET SITE: N/A" + Environment.NewLine + "HELP LINK: N/A", report);
		}
	}
}
