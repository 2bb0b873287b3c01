// Stand-in for the web browser that the wizard's web links start by name
// (Process.Start("IExplore", url), Form1.UpdateTab.cs and Form1.Firmware.cs). Mono finds it on PATH as the script
// IExplore beside this program. It fetches the page or file at the URL it is given into the current
// folder, named after the URL's last path segment (index.html when there is none), and says where
// it saved it:
//   IExplore <url>
// Exit code: 0 saved, 1 no URL given, 2 the URL could not be fetched or saved.
using System;
using System.IO;
using System.Net;

namespace IExplore
{
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1 || args[0].Length == 0)
			{
				Console.Error.WriteLine("usage: IExplore <url>");
				return 1;
			}
			try
			{
				Uri url = new Uri(args[0]);
				string strName = Path.GetFileName(Uri.UnescapeDataString(url.AbsolutePath));
				if (strName.Length == 0)
					strName = "index.html";
				string strFile = Path.Combine(Directory.GetCurrentDirectory(), strName);
				using (WebClient client = new WebClient())
				{
					byte[] data = client.DownloadData(url);
					File.WriteAllBytes(strFile, data);
				}
				Console.WriteLine("Saved " + url + " to " + strFile);
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Cannot fetch " + args[0] + ": " + ex.Message);
				return 2;
			}
		}
	}
}
