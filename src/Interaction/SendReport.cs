/*
 * Mails a report text as a high-priority UTF-8 message through System.Web.Mail to the support
 * address taken from AssemblyData, with a subject such as "Error report (Product,Version)". Only
 * an HttpException from SmtpMail.Send yields false; any other exception reaches the caller.
 */
using System;
using System.Text;
using System.Web.Mail;
using FreeForm.Internals;
using FreeForm.Core.ComponentModel;

namespace FreeForm.Interaction
{
    public sealed class SendReport
    {
        private SendReport() { }

        public static bool Send(string report)
        {
            MailMessage email = new MailMessage();

            email.Subject = "Error report" + " (" +
                            AssemblyData.Instance.Product + "," +
                            AssemblyData.Instance.Version + ")";
            email.Body = report;
            email.BodyEncoding = Encoding.UTF8;
            email.To = AssemblyData.Instance.SupportEmail;
            email.From = "user@mail.example";
            email.Priority = MailPriority.High;

            try
            {
                SmtpMail.Send(email);
            }
            catch (System.Web.HttpException)
            {
                return false;
            }

            return true;
        }
    }
}
