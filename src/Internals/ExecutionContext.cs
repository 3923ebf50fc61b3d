/*
 * Application context that shows the main form from the service provider and keeps the message
 * loop alive until that form closes.
 */
using System;
using System.Windows.Forms;

using FreeForm.Core.ApplicationModel;
using FreeForm.Core.Services;

namespace FreeForm.Internals
{
	public class ExecutionContext : ApplicationContext
	{
		private static int _hasErrors;

		internal ExecutionContext()
		{
			IMainFormService _mfService =
				(IMainFormService)ServiceProvider.GetService(typeof(IMainFormService));

			// No MainForm is assigned to the context, so the Closed handler is what ends
			// Application.Run.
			_mfService.MainForm.Closed += new EventHandler(MainForm_Closed);
			_mfService.MainForm.Show();
		}

		private void MainForm_Closed(object sender, EventArgs e)
		{
			Application.Exit();
		}

		public static int HasErrors
		{
			get { return _hasErrors; }
			set { _hasErrors = value; }
		}
	}
}
