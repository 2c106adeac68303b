/*
 * Validates e-mail addresses against a loose pattern, splits recipient lists into valid and
 * rejected entries, and sends plain-text messages through SmtpClient. SendPlainTextMessage builds
 * a MailMessage from the sender, the To, Cc and Bcc lists, the subject, the body and the
 * attachments. Each recipient list passes through ParseRecipients, so invalid entries are left out
 * without an error. The method then connects with the config's server, port, SSL flag and optional
 * credentials, and disposes both the message and the client after sending.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// E-mail addresses and plain-text messages sent through the SMTP server of a MailServerConfig.
	/// </summary>
	public static class MailUtilities
	{
		private static readonly Regex EmailExpr = new Regex(@"^[^@\s<>()\[\],;:""]+@[^@\s<>()\[\],;:""]+\.[^@\s<>()\[\],;:""]+$", RegexOptions.Compiled);
		private static readonly char[] Separators = { ',', ';', '\r', '\n' };

		public static bool IsValidEmail(string email)
		{
			return !string.IsNullOrEmpty(email) && EmailExpr.IsMatch(email.Trim());
		}

		/// <summary>The valid addresses of a list separated by commas, semicolons or line breaks; null for an empty list.</summary>
		public static List<string> ParseRecipients(string recipients)
		{
			List<string> errors;
			return ParseRecipients(recipients, out errors);
		}

		/// <summary>
		/// errors is always a new list. Null or empty input returns null, while input made only of
		/// separators returns an empty list.
		/// </summary>
		public static List<string> ParseRecipients(string recipients, out List<string> errors)
		{
			errors = new List<string>();
			if (string.IsNullOrEmpty(recipients)) return null;
			List<string> result = new List<string>();
			foreach (string item in recipients.Split(Separators, StringSplitOptions.RemoveEmptyEntries))
			{
				string email = item.Trim();
				if (email.Length == 0) continue;
				if (IsValidEmail(email)) result.Add(email);
				else errors.Add(email);
			}
			return result;
		}

		public static void SendPlainTextMessage(MailServerConfig config, string from, string to, string cc, string bcc, string subject, string body, IDictionary<string, string> attachments)
		{
			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress(from);
				AddRecipients(message.To, to);
				AddRecipients(message.CC, cc);
				AddRecipients(message.Bcc, bcc);
				message.Subject = subject;
				message.Body = body;
				message.IsBodyHtml = false;
				if (attachments != null)
				{
					// Key is the path of the file to attach; Value becomes its display name.
					foreach (KeyValuePair<string, string> file in attachments) message.Attachments.Add(new Attachment(file.Key) { Name = file.Value });
				}
				// A port of 0 in the config means MailServerConfig.DefaultPort.
				using (SmtpClient client = new SmtpClient(config.Server, config.Port == 0 ? MailServerConfig.DefaultPort : config.Port))
				{
					client.EnableSsl = config.RequiresSSL;
					// Credentials are set only when a user name is given; otherwise none are
					// assigned.
					if (!string.IsNullOrEmpty(config.MailUser))
					{
						client.Credentials = new NetworkCredential(config.MailUser, config.MailPassword);
					}
					client.Send(message);
				}
			}
		}

		private static void AddRecipients(MailAddressCollection collection, string recipients)
		{
			List<string> emails = ParseRecipients(recipients);
			if (emails != null) emails.ForEach(e => collection.Add(e));
		}
	}
}
