// Stand-in for the version-check web service client (HAVAFullSetup.CheckVersionWebService.GetInfo)
// that the wizard's software update check calls. It asks the server at Url (the registry value
// UpdateURL, which the installer stand-in points at the version server stand-in in
// stubs/VersionServer on this machine) over HTTP GET:
//   <Url>/VersionNoByLocaleID?productID=..&version=..&localeID=..
// and returns the server's text answer "status,version,page URL,download path".
using System;
using System.IO;
using System.Net;
using System.Text;

namespace HAVAFullSetup.CheckVersionWebService
{
	public class GetInfo
	{
		private string m_strUrl = "";

		/// <summary>The service address.</summary>
		public string Url
		{
			get { return m_strUrl; }
			set { m_strUrl = value; }
		}

		/// <summary>
		/// Asks the service for the newest version of a product for a locale (LCID) given the
		/// installed version. An unreachable service or an HTTP error throws WebException.
		/// </summary>
		public string VersionNoByLocaleID(string strProductID, string strVersion, string strLocaleID)
		{
			if (string.IsNullOrEmpty(m_strUrl))
				throw new InvalidOperationException("No version service address set in Url");
			string strRequest = m_strUrl.TrimEnd('/') + "/VersionNoByLocaleID"
				+ "?productID=" + Uri.EscapeDataString(strProductID ?? "")
				+ "&version=" + Uri.EscapeDataString(strVersion ?? "")
				+ "&localeID=" + Uri.EscapeDataString(strLocaleID ?? "");
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strRequest);
			request.Method = "GET";
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
