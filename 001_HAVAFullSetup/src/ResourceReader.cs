/*
 * Reads the wizard's localized strings from the file-based resource set SetupWizardStrings in the
 * Resources folder under the start folder, in the language the user chose for the wizard. The
 * form finds that language in the registry once it knows its registry root, and hands it on here,
 * so the strings and the warning box follow the same choice.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace HAVAFullSetup
{
	public class ResourceReader
	{
		static string m_strStringsResourceFileName = "SetupWizardStrings";
		static string m_strResourcesFilePath = Application.StartupPath + @"\Resources";
		static ResourceManager m_ResourceManager;

		/// <summary>
		/// The culture name of the user's language; en-US until the form has read the registry.
		/// </summary>
		static string m_strUserSelectedLang = "en-US";

		/// <summary>
		/// Stores the language the form read with its own registry lookup.
		/// </summary>
		public static void SetUserSelectedLang(string strLang)
		{
			m_strUserSelectedLang = strLang;
		}

		public static string sGetUserSelectedLangFromRegistry()
		{
			return m_strUserSelectedLang;
		}

		/// <summary>
		/// The string of that name in the user's language, falling back to the neutral set; null
		/// when no set holds it.
		/// </summary>
		public static string GetString(string strName)
		{
			if (m_ResourceManager == null)
				m_ResourceManager = ResourceManager.CreateFileBasedResourceManager(m_strStringsResourceFileName, m_strResourcesFilePath, null);
			return m_ResourceManager.GetString(strName, new CultureInfo(m_strUserSelectedLang));
		}
	}
}
