// Stand-in for the version-check web service, the internet-check page and the download server of
// the wizard's software update. It listens on 127.0.0.1 at the port given on its command line and
// computes its answers from a versions file, read again for every request:
//   VersionServer.exe <port> [versions file, default versions.txt in the current folder]
// Versions file, one "key=value" a line ('#' starts a comment):
//   product=1            product ID the service answers for (default 1)
//   file=NewSetup.exe    the new setup, a file beside the versions file, served for download
//   default=2.0.0.0      newest version for locales without a line of their own
//   en-US=2.0.1.0        newest version for a locale, by culture name or LCID (1033=2.0.1.0)
// Requests:
//   GET /internet                              200 "OK" (the wizard's internet check)
//   GET /VersionNoByLocaleID?productID=&version=&localeID=
//        "0,<newest>,<page URL>,<download URL>" when the newest version is above the given one,
//        "1,<newest>,," when it is not; 404 for another product or no version for the locale,
//        500 when the versions file cannot be read or holds a version that is not a version.
//   GET /newversion                            a page naming the newest version and its download
//   GET /download/<file>                       the setup file named by "file="
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace VersionServer
{
	class Program
	{
		static int Main(string[] args)
		{
			int iPort;
			if (args.Length < 1 || !int.TryParse(args[0], out iPort) || iPort < 1 || iPort > 65535)
			{
				Console.Error.WriteLine("usage: VersionServer.exe <port> [versions file]");
				return 2;
			}
			string strVersionsFile = Path.GetFullPath(args.Length > 1 ? args[1] : "versions.txt");

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
			listener.Start();
			Console.WriteLine("Listening on http://127.0.0.1:" + iPort + "/ with " + strVersionsFile);
			Console.Out.Flush();

			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Answer(context, strVersionsFile);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex.Message);
					try
					{
						Send(context.Response, 500, "text/plain", ex.Message);
					}
					catch (Exception)
					{
					}
				}
			}
			return 0;
		}

		static void Answer(HttpListenerContext context, string strVersionsFile)
		{
			HttpListenerRequest request = context.Request;
			string strPath = request.Url.AbsolutePath.TrimEnd('/');
			string strBase = "http://" + request.Url.Authority;
			Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);

			if (strPath == "/internet")
			{
				Send(context.Response, 200, "text/plain", "OK");
				return;
			}

			Dictionary<string, string> versions = ReadVersions(strVersionsFile);
			string strFile;
			versions.TryGetValue("file", out strFile);

			if (strPath.EndsWith("/VersionNoByLocaleID", StringComparison.OrdinalIgnoreCase))
			{
				string strProduct = request.QueryString["productID"] ?? "";
				string strInstalled = request.QueryString["version"] ?? "";
				string strLocale = request.QueryString["localeID"] ?? "";
				string strServed;
				if (!versions.TryGetValue("product", out strServed))
					strServed = "1";
				if (strProduct != strServed)
				{
					Send(context.Response, 404, "text/plain", "Unknown product " + strProduct);
					return;
				}
				string strNewest = NewestFor(versions, strLocale);
				if (strNewest == null)
				{
					Send(context.Response, 404, "text/plain", "No version for locale " + strLocale);
					return;
				}
				Version newest, installed;
				if (!Version.TryParse(strNewest, out newest))
					throw new InvalidDataException("Not a version in " + strVersionsFile + ": " + strNewest);
				if (!Version.TryParse(strInstalled, out installed))
				{
					Send(context.Response, 400, "text/plain", "Not a version: " + strInstalled);
					return;
				}
				if (newest > installed)
				{
					if (string.IsNullOrEmpty(strFile))
						throw new InvalidDataException("No file= line in " + strVersionsFile);
					Send(context.Response, 200, "text/plain", "0," + strNewest + "," + strBase + "/newversion,"
						+ strBase + "/download/" + Uri.EscapeDataString(strFile));
				}
				else
				{
					Send(context.Response, 200, "text/plain", "1," + strNewest + ",,");
				}
				return;
			}

			if (strPath == "/newversion" && !string.IsNullOrEmpty(strFile))
			{
				string strNewest = NewestFor(versions, "") ?? "";
				string strLink = strBase + "/download/" + Uri.EscapeDataString(strFile);
				Send(context.Response, 200, "text/html", "<html><body><p>Version " + WebUtility.HtmlEncode(strNewest)
					+ "</p><p><a href=\"" + strLink + "\">" + WebUtility.HtmlEncode(strFile) + "</a></p></body></html>");
				return;
			}

			if (strPath.StartsWith("/download/") && !string.IsNullOrEmpty(strFile)
				&& Uri.UnescapeDataString(strPath.Substring("/download/".Length)) == strFile)
			{
				string strFilePath = Path.Combine(Path.GetDirectoryName(strVersionsFile), strFile);
				if (File.Exists(strFilePath))
				{
					byte[] data = File.ReadAllBytes(strFilePath);
					context.Response.StatusCode = 200;
					context.Response.ContentType = "application/octet-stream";
					context.Response.ContentLength64 = data.Length;
					context.Response.OutputStream.Write(data, 0, data.Length);
					context.Response.Close();
					return;
				}
			}

			Send(context.Response, 404, "text/plain", "Not found: " + strPath);
		}

		// The newest version for a locale given as an LCID or a culture name, else the default.
		static string NewestFor(Dictionary<string, string> versions, string strLocale)
		{
			string strVersion;
			if (strLocale.Length > 0)
			{
				if (versions.TryGetValue(strLocale, out strVersion))
					return strVersion;
				int iLCID;
				string strCulture = null;
				try
				{
					strCulture = int.TryParse(strLocale, out iLCID) ? new CultureInfo(iLCID).Name : new CultureInfo(strLocale).LCID.ToString();
				}
				catch (ArgumentException)
				{
				}
				if (strCulture != null && versions.TryGetValue(strCulture, out strVersion))
					return strVersion;
			}
			return versions.TryGetValue("default", out strVersion) ? strVersion : null;
		}

		static Dictionary<string, string> ReadVersions(string strVersionsFile)
		{
			Dictionary<string, string> versions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string strRawLine in File.ReadAllLines(strVersionsFile))
			{
				string strLine = strRawLine.Trim();
				int iEquals = strLine.IndexOf('=');
				if (strLine.Length == 0 || strLine.StartsWith("#") || iEquals <= 0)
					continue;
				versions[strLine.Substring(0, iEquals).Trim()] = strLine.Substring(iEquals + 1).Trim();
			}
			return versions;
		}

		static void Send(HttpListenerResponse response, int iStatus, string strType, string strBody)
		{
			byte[] data = Encoding.UTF8.GetBytes(strBody);
			response.StatusCode = iStatus;
			response.ContentType = strType + "; charset=utf-8";
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
		}
	}
}
