/*
 * Tests ExceptionDialog and SafeModeDialog by finding their controls by name, and sends exceptions
 * through ExceptionHandler.ProcessException on the test thread. A dialog that blocks that call is
 * answered by WhenShown. WhenShown uses a Windows Forms timer whose ticks run in the loop showing
 * the dialog, and it clicks a button once the form is visible. ExecutionContext.HasErrors is
 * static, so TearDown sets it back to zero after every test.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using NUnit.Framework;

using FreeForm.Core.Services;
using FreeForm.Interaction;
using FreeForm.Internals;

namespace FreeForm.Tests
{
	[TestFixture]
	public class DialogTests
	{
		[TearDown]
		public void ClearErrors()
		{
			// The UI-thread error test leaves this at 1, while the safe-mode test expects 0.
			FreeForm.Internals.ExecutionContext.HasErrors = 0;
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			// Controls.Find searches nested controls; when no control has the name, indexing the
			// empty array throws and the test fails.
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Acts on the first open form of type T once the modal loop that shows it is running.
		/// </summary>
		private static void WhenShown<T>(Action<T> act) where T : Form
		{
			// This is a Windows Forms timer because its Tick runs on this thread's message loop,
			// which keeps running while the call under test waits inside the dialog.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			// Polls every 100 ms until the dialog is up.
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// The Visible check passes over a form of type T that is open but not yet shown.
				foreach (Form form in Application.OpenForms)
					if (form is T && form.Visible)
					{
						// The timer stops before act runs, so a click that closes this dialog
						// can't lead the same timer to act on a later form.
						timer.Stop();
						act((T)form);
						return;
					}
			};
			// The timer starts before the call under test, because that call does not return until
			// the dialog is closed.
			timer.Start();
		}

		[Test]
		public void ExceptionDialogFillsItsTextsWithProductAndCompany()
		{
			using (ExceptionDialog dialog = new ExceptionDialog())
			{
				// Expected texts are built from AssemblyData.Instance, so they follow the assembly
				// attributes rather than fixed strings.
				Assert.AreEqual(AssemblyData.Instance.Product + " has encountered a problem and needs to close.",
					Find<Label>(dialog, "header").Text);
				Assert.AreEqual("Report this problem to " + AssemblyData.Instance.Company + ".",
					Find<Label>(dialog, "reportLabel").Text);
				StringAssert.Contains("help improve " + AssemblyData.Instance.Product + ".",
					Find<Label>(dialog, "reportDescription").Text);
				Assert.AreEqual("In order to view an error report,", Find<Label>(dialog, "viewLabel").Text);
			}
		}

		[Test]
		public void TheLinkShowsAndHidesTheReportAndMovesTheButtons()
		{
			using (ExceptionDialog dialog = new ExceptionDialog())
			{
				dialog.Report = "the report";
				dialog.Show();
				LinkLabel link = Find<LinkLabel>(dialog, "viewReport");
				TextBox report = Find<TextBox>(dialog, "report");
				Button accept = Find<Button>(dialog, "accept");
				// The height and button top are taken while the report is hidden; both toggles are
				// measured against them.
				int height = dialog.Height, top = accept.Top;
				// OnLinkClicked is protected, so reflection is used to raise LinkClicked as a
				// user's click would, with no mouse input.
				MethodInfo click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance);

				Assert.IsFalse(report.Visible);
				click.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
				Assert.IsTrue(report.Visible);
				// Showing the report grows the dialog by 110 pixels and moves the buttons down by
				// the same amount.
				Assert.AreEqual(height + 110, dialog.Height);
				// The send and debug buttons are compared with the accept button's starting top,
				// which shows that the buttons move together.
				Assert.AreEqual(top + 110, Find<Button>(dialog, "send").Top);
				Assert.AreEqual("In order to hide an error report,", Find<Label>(dialog, "viewLabel").Text);

				// A second click undoes the first: height, button top and label text all return to
				// their starting values.
				click.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
				Assert.IsFalse(report.Visible);
				Assert.AreEqual(height, dialog.Height);
				Assert.AreEqual(top, Find<Button>(dialog, "debug").Top);
				Assert.AreEqual("In order to view an error report,", Find<Label>(dialog, "viewLabel").Text);
			}
		}

		[Test]
		public void SendAsksForTheMailAndTheRestartBoxSetsRestart()
		{
			using (ExceptionDialog dialog = new ExceptionDialog())
			{
				dialog.Show();
				// Unchecking saveChanges is what leaves Restart false after the click.
				Find<CheckBox>(dialog, "saveChanges").Checked = false;
				Find<Button>(dialog, "send").PerformClick();
				Assert.IsTrue(dialog.SendMail);
				Assert.IsFalse(dialog.Restart);
				Assert.IsFalse(dialog.Visible);
			}
		}

		[Test]
		public void AnErrorOnTheUiThreadShowsTheReportAndFlagsTheExitCode()
		{
			// The timer callback sets this before ProcessException returns.
			string report = null;
			WhenShown<ExceptionDialog>(delegate(ExceptionDialog dialog)
			{
				report = dialog.Report;
				Find<CheckBox>(dialog, "saveChanges").Checked = false;
				Find<Button>(dialog, "accept").PerformClick();
			});

			// The sender is null; the call returns only after the timer clicks accept and the
			// dialog closes.
			ExceptionHandler.ProcessException(null, new ThreadExceptionEventArgs(new InvalidOperationException("broken")));
			// Takes the quit message that Application.Exit posted, so later dialogs in this process run.
			Application.DoEvents();

			StringAssert.Contains("MESSAGE: broken", report);
			// A handled error sets HasErrors to 1; TearDown puts it back.
			Assert.AreEqual(1, FreeForm.Internals.ExecutionContext.HasErrors);
		}

		[Test]
		public void ContinueInTheSafeModeDialogLetsTheProgramGoOn()
		{
			bool shown = false;
			WhenShown<SafeModeDialog>(delegate(SafeModeDialog dialog)
			{
				shown = true;
				Find<Button>(dialog, "accept").PerformClick();
			});

			// A SafeModeException takes a different path: SafeModeDialog is shown, and after
			// accept HasErrors stays at 0.
			ExceptionHandler.ProcessException(null, new ThreadExceptionEventArgs(new SafeModeException("not loaded")));

			Assert.IsTrue(shown);
			Assert.AreEqual(0, FreeForm.Internals.ExecutionContext.HasErrors);
		}
	}
}
