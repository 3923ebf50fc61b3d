/*
 * Checks SendReport.Send against a small SMTP server run on a background thread at loopback port
 * 25. The server accepts one connection, answers each command and returns the message text it
 * received. The test then looks for the subject, recipient and body in that text. A second test
 * starts no listener and expects Send to return false.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using NUnit.Framework;

using FreeForm.Interaction;
using FreeForm.Internals;

namespace FreeForm.Tests
{
	[TestFixture]
	public class SendReportTests
	{
		/// <summary>
		/// Takes one mail on localhost:25, answering each command as an SMTP server does, and
		/// keeps what came after DATA.
		/// </summary>
		private static string Receive(TcpListener listener)
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				// A 30-second read timeout makes a client that stops talking fail the test instead
				// of hanging the thread.
				client.ReceiveTimeout = 30000;
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.UTF8);
				// Replies are ASCII with CRLF line ends, as SMTP uses; AutoFlush sends each reply
				// at once so the client is not left waiting.
				StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
				writer.AutoFlush = true;
				writer.NewLine = "\r\n";
				StringBuilder mail = new StringBuilder();

				writer.WriteLine("220 localhost");
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					// Upper-casing first lets commands match in any case.
					string command = line.ToUpperInvariant();
					if (command.StartsWith("DATA"))
					{
						writer.WriteLine("354 end with a dot");
						// Every line up to the lone dot is the message, headers first and then
						// body; the dot itself is not kept.
						while ((line = reader.ReadLine()) != null && line != ".")
							mail.AppendLine(line);
						writer.WriteLine("250 queued");
					}
					else if (command.StartsWith("QUIT"))
					{
						writer.WriteLine("221 bye");
						break;
					}
					else
					{
						// Every other command, such as HELO, MAIL or RCPT, gets a plain success
						// reply.
						writer.WriteLine("250 ok");
					}
				}
				// The result is empty if the client closed without sending DATA.
				return mail.ToString();
			}
		}

		[Test]
		public void TheReportIsMailedToTheSupportAddress()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
			// The listener starts before the server thread and before Send, so the connection is
			// never attempted against a closed port.
			listener.Start();
			string mail = null;
			Thread server = new Thread(delegate() { mail = Receive(listener); });
			server.Start();
			try
			{
				Assert.IsTrue(SendReport.Send("REPORT BODY"));
				// Join returns once the server has handled QUIT or end of stream; waiting more
				// than 30 seconds fails the test.
				Assert.IsTrue(server.Join(30000));
			}
			finally
			{
				// Stopping in finally frees the port even when an assertion fails.
				listener.Stop();
			}

			StringAssert.Contains("Subject: Error report (" + AssemblyData.Instance.Product + ","
				+ AssemblyData.Instance.Version + ")", mail);
			StringAssert.Contains("To: <" + AssemblyData.Instance.SupportEmail + ">", mail);
			// Line ends are set to CRLF first, so the blank line between headers and body matches
			// on any platform.
			StringAssert.Contains("\r\n\r\nREPORT BODY", mail.Replace(Environment.NewLine, "\r\n"));
		}

		[Test]
		public void WithNoServerListeningSendReturnsFalse()
		{
			// No listener is started here, so the connection fails and Send must report false
			// rather than throw.
			Assert.IsFalse(SendReport.Send("REPORT BODY"));
		}
	}
}
