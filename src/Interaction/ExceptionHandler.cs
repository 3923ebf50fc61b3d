using System;
using System.Diagnostics;
using FreeForm.Core.ComponentModel;
using FreeForm.Core.ApplicationModel;
using FreeForm.Core.Services;
using FreeForm.Internals;
using System.Windows.Forms;

namespace FreeForm.Interaction
{
    public sealed class ExceptionHandler
    {
        private ExceptionHandler() { }

        /// <summary>
        /// Handler for Application.ThreadException. A SafeModeException shows only the safe-mode
        /// dialog; no report is built, nothing is flagged and the program exits only when the
        /// dialog asks for it.
        /// </summary>
        public static void ProcessException(object sender, System.Threading.ThreadExceptionEventArgs eargs)
        {
            if (eargs.Exception is SafeModeException)
            {
                SafeModeDialog safeDialog = new SafeModeDialog();
                if (safeDialog.ShowDialog() == DialogResult.Abort)
                    Application.Exit();

                return;
            }

            ReportBuilder builder = new ReportBuilder();
            ExceptionDialog dialog = new ExceptionDialog();

            dialog.Report = builder.Generate(eargs.Exception);
            dialog.ShowDialog();

            ExecutionContext.HasErrors = 1;
            // Exit closes the forms and returns, so the mail and restart below still run in this
            // process.
            Application.Exit();

            if (dialog.SendMail)
                SendReport.Send(dialog.Report);

            if (dialog.Restart)
                Process.Start(
                    Application.ExecutablePath, "-nologo"
                    );
        }
    }
}
