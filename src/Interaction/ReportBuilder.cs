/*
 * Builds a plain-text crash report by appending lines to one StringWriter. Generate first writes a
 * product/version line, then a SYSTEM INFO block, then an EXCEPTION INFO block for the exception
 * and for each inner exception in turn. Every line passes through Write, WriteLine or WriteHeader,
 * so the report format is set by those three helpers alone. The writer is never cleared, so
 * calling Generate twice on one instance returns both reports together.
 */
using System.IO;
using System;
using System.Diagnostics;
using FreeForm.Internals;

namespace FreeForm.Interaction
{
    public class ReportBuilder
    {
        private const string na = "N/A";
        private StringWriter writer;

        public ReportBuilder()
        {
            writer = new StringWriter();
        }

        #region Public members

        public string Generate(Exception ex)
        {
            ProcessProgramData();
            ProcessSystemData();
            ProcessException(ex);

            return writer.ToString();
        }

        #endregion

        #region Private members

        private void ProcessProgramData()
        {
            // The product name takes the category slot, so the first line reads "product:
            // version", with no header above it.
            Write(AssemblyData.Instance.Product, AssemblyData.Instance.Version);
        }

        private void ProcessSystemData()
        {
            WriteHeader("SYSTEM INFO");

            Write("OS VERSION", Environment.OSVersion.ToString());
            Write("RUNTIME", Environment.Version.ToString());
            Write("WORKING SET", Environment.WorkingSet.ToString());
            Write("CPU TICKS", Environment.TickCount.ToString());
        }

        private void ProcessException(Exception ex)
        {
            WriteHeader("EXCEPTION INFO");

            Write("EXCEPTION TYPE", ex.GetType().FullName);
            Write("MESSAGE", ex.Message);
            Write("SOURCE", ex.Source);
            Write("TARGET SITE",
                  ex.TargetSite != null ? ex.TargetSite.Name + ", " + ex.TargetSite.DeclaringType : na);
            Write("HELP LINK", ex.HelpLink != null ? ex.HelpLink : na);

            WriteLine("STACK TRACE", ex.StackTrace);

            // Each inner exception gets its own header and fields, so a chain of three exceptions
            // gives three EXCEPTION INFO blocks, outermost first.
            if (ex.InnerException != null)
                ProcessException(ex.InnerException);
        }

        private void Write(string category, string text)
        {
            writer.WriteLine(category + ": " + text);
        }

        private void WriteLine(string category, string text)
        {
            writer.WriteLine(category);
            writer.WriteLine(text);
        }

        private void WriteHeader(string header)
        {
            // The empty category makes WriteLine emit a blank line before "------" plus the
            // header, which separates the blocks.
            WriteLine(string.Empty, "------" + header);
        }

        #endregion
    }
}
