// Stand-in for the mail server that LogUtil sends the client's log reports to: one SMTP connection
// on the MailHost of Resources/NetSettings.txt, port 25. It speaks what SmtpClient sends with
// EnableSsl (EHLO, STARTTLS, EHLO, AUTH LOGIN with any password, MAIL FROM, RCPT TO, DATA, QUIT)
// and logs each mail received. Its TLS certificate is trusted as a local development certificate
// is: one self-signed certificate for the MailHost address (an IP subject alternative name), made at
// the first start and kept with its key in the current user's My store and its public part in the
// current user's Root store, which .NET on Linux trusts; later starts find it by its subject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

public class MailSession
{
	readonly GameServer server;
	readonly TcpClient client;
	Stream stream;
	StreamReader reader;

	public MailSession(GameServer server, TcpClient client)
	{
		this.server = server;
		this.client = client;
		stream = client.GetStream();
		reader = new StreamReader(stream, Encoding.ASCII);
	}

	/// <summary>The stand-in's certificate for the address ip, made and trusted once.</summary>
	static X509Certificate2 Certificate(string ip)
	{
		string subject = "CN=" + ip + ", OU=GameServer mail stand-in";
		using (X509Store my = new X509Store(StoreName.My, StoreLocation.CurrentUser))
		{
			my.Open(OpenFlags.ReadWrite);
			foreach (X509Certificate2 found in my.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, subject, false))
			{
				if (found.HasPrivateKey) return found;
			}
			using (RSA key = RSA.Create(2048))
			{
				CertificateRequest request = new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
				names.AddIpAddress(IPAddress.Parse(ip));
				request.CertificateExtensions.Add(names.Build());
				request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
				X509Certificate2 cert = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(10));
				my.Add(cert);
				using (X509Store root = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
				{
					root.Open(OpenFlags.ReadWrite);
					root.Add(X509CertificateLoader.LoadCertificate(cert.RawData));
				}
				return cert;
			}
		}
	}

	void Reply(string line)
	{
		byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
		stream.Write(bytes, 0, bytes.Length);
	}

	public void Run()
	{
		try
		{
			bool tls = false;
			string from = string.Empty;
			List<string> to = new List<string>();
			Reply("220 " + server.Settings["MailHost"] + " ESMTP");
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string verb = line.Split(' ')[0].ToUpperInvariant();
				if (verb == "EHLO")
				{
					Reply("250-" + server.Settings["MailHost"]);
					Reply(tls ? "250 AUTH LOGIN" : "250 STARTTLS");
				}
				else if (verb == "STARTTLS")
				{
					Reply("220 Ready to start TLS");
					SslStream ssl = new SslStream(stream);
					ssl.AuthenticateAsServer(Certificate(server.Settings["MailHost"]));
					stream = ssl;
					reader = new StreamReader(ssl, Encoding.ASCII);
					tls = true;
				}
				else if (verb == "AUTH")
				{
					// AUTH LOGIN [user]: the user name, then any password (the game ships none).
					if (line.Split(' ').Length < 3)
					{
						Reply("334 VXNlcm5hbWU6");
						reader.ReadLine();
					}
					Reply("334 UGFzc3dvcmQ6");
					reader.ReadLine();
					Reply("235 Authentication successful");
				}
				else if (verb == "MAIL")
				{
					from = Address(line);
					to.Clear();
					Reply("250 OK");
				}
				else if (verb == "RCPT")
				{
					to.Add(Address(line));
					Reply("250 OK");
				}
				else if (verb == "DATA")
				{
					Reply("354 End data with <CR><LF>.<CR><LF>");
					List<string> data = new List<string>();
					while ((line = reader.ReadLine()) != null && line != ".")
					{
						data.Add(line.StartsWith(".") ? line.Substring(1) : line);
					}
					Received(from, to, data);
					Reply("250 OK");
				}
				else if (verb == "QUIT")
				{
					Reply("221 Bye");
					break;
				}
				else
				{
					Reply("502 Command not implemented");
				}
			}
		}
		catch (Exception e)
		{
			GameServer.Log("mail: " + e.Message);
		}
		client.Close();
	}

	static string Address(string line)
	{
		int start = line.IndexOf('<') + 1;
		return line.Substring(start, line.IndexOf('>') - start);
	}

	/// <summary>Logs a mail: its headers' Subject, and its body decoded as sent (UTF-8, base64 or not).</summary>
	void Received(string from, List<string> to, List<string> data)
	{
		int blank = data.IndexOf(string.Empty);
		if (blank < 0) blank = data.Count;
		string headers = string.Join("\n", data.Take(blank)).Replace("\n ", " ");
		string body = string.Join("\n", data.Skip(blank + 1));
		if (Regex.IsMatch(headers, @"^Content-Transfer-Encoding:\s*base64", RegexOptions.IgnoreCase | RegexOptions.Multiline))
		{
			body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\n", string.Empty)));
		}
		Match subject = Regex.Match(headers, @"^Subject:\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
		string decodedSubject = Regex.Replace(subject.Groups[1].Value, @"=\?[^?]+\?[Bb]\?([^?]*)\?=\s*", m => Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)));
		string mail = "from " + from + " to " + string.Join(", ", to) + " subject " + decodedSubject + ": " + string.Join(" | ", body.Split('\n'));
		lock (server.Mails) server.Mails.Add(mail);
		GameServer.Log("mail: " + mail);
	}
}
