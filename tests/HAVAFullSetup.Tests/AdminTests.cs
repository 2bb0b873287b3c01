/*
 * Tests the wizard's admin page by driving it as a user would. Each test plugs in the box's cable,
 * starts the wizard, reaches the admin page through ToAdminPage, fills in the name and password
 * boxes and clicks Next. ToAdminPage sets the wizard's current-tab and setup-location fields to
 * values of Form1's nested non-public enums, found by Location, so that Next acts as it does on
 * the video tab's last page. Each test then checks the page shown, the message boxes answered
 * through Answer, and the box's state, where LogsIn tests a password by logging in.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using HAVASrvConfigLib;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The admin page, reached by Next from the video tab's last page.
	public class AdminTests
	{
		/// <summary>
		/// Shows the admin page as Next on the video tab's last page does.
		/// </summary>
		internal static void ToAdminPage(Wizard w)
		{
			w.Set("m_CurrentTab", Location(w, "CurrentTab", "enmTabVideo"));
			w.Set("m_Setuplocation", Location(w, "SetupLocation", "enmConfigureAnotherInput"));
			w.Get<Button>("buttonNext").PerformClick();
			Assert.Equal("enmAdminChangePassword", w.Location);
		}

		/// <summary>
		/// Looks up only non-public nested types, so an unknown enum name gives null and Enum.Parse
		/// throws instead of returning a value.
		/// </summary>
		internal static object Location(Wizard w, string strEnum, string strValue)
		{
			return System.Enum.Parse(typeof(Form1).GetNestedType(strEnum, System.Reflection.BindingFlags.NonPublic), strValue);
		}

		/// <summary>
		/// Whether the box's user logs in with the password, as the wizard's InitHAVASrv does.
		/// </summary>
		static bool LogsIn(Wizard w, string strPassword)
		{
			ConfigHAVASrvClass server = new ConfigHAVASrvClass();
			// SetUser runs only when Init2 succeeds, so a box that cannot be reached counts as
			// refusing the password.
			return server.Init2(w.Get<string>("m_strDeviceName"), "", "") && server.SetUser("admin", strPassword);
		}

		[Fact]
		public void NewPasswordAndNameOnTheAdminPageReachTheBox()
		{
			Wizard.Run(w =>
			{
				w.ChangeBox(s => s.Ethernet.Plugged = true);
				w.Start();
				ToAdminPage(w);

				TextBox name = w.Get<TextBox>("textBoxFriendlyName");
				Assert.True(name.Visible, "name box");
				name.Text = "Den Box";
				w.Get<TextBox>("textBoxAdminAdministrativePassword").Text = "secret1";
				w.Get<TextBox>("textBoxAdminConfirmAdministrativepassword").Text = "secret1";
				w.Get<Button>("buttonNext").PerformClick();

				Assert.Equal("enmRemoteviewingSetup", w.Location);
				Assert.Equal("Den Box", w.Box(s => s.Name));
				Assert.True(LogsIn(w, "secret1"), "new password");
				// The starting password, admin, must stop working once the new one is set.
				Assert.False(LogsIn(w, "admin"));
			});
		}

		[Theory]
		[InlineData("secret1", "secret2", "str_199")]
		[InlineData("", "", "str_197")]
		public void RefusedPasswordKeepsThePageAndTheBoxPassword(string strPassword, string strConfirm, string strMessage)
		{
			Wizard.Run(w =>
			{
				w.ChangeBox(s => s.Ethernet.Plugged = true);
				w.Start();
				ToAdminPage(w);

				w.Get<TextBox>("textBoxFriendlyName").Text = "Den Box";
				w.Get<TextBox>("textBoxAdminAdministrativePassword").Text = strPassword;
				w.Get<TextBox>("textBoxAdminConfirmAdministrativepassword").Text = strConfirm;
				List<string> seen = new List<string>();
				// Queues an OK for the next message box and records its text in seen;
				// Assert.Single below then requires exactly one box to have opened.
				w.Answer("OK", seen);
				w.Get<Button>("buttonNext").PerformClick();

				Assert.Contains(ResourceReader.GetString(strMessage), Assert.Single(seen));
				Assert.Equal("enmAdminChangePassword", w.Location);
				Assert.Equal("", w.Get<TextBox>("textBoxAdminConfirmAdministrativepassword").Text);
				Assert.Equal("admin", w.Box(s => s.Password));
				// Nothing reaches the box from a refused page: not the name either.
				Assert.NotEqual("Den Box", w.Box(s => s.Name));
			});
		}

		[Fact]
		public void NameTheBoxRefusesIsToldAndKeepsThePage()
		{
			Wizard.Run(w =>
			{
				w.ChangeBox(s => s.Ethernet.Plugged = true);
				w.Start();
				ToAdminPage(w);

				// The box takes no name of spaces alone.
				w.Get<TextBox>("textBoxFriendlyName").Text = "   ";
				w.Get<TextBox>("textBoxAdminAdministrativePassword").Text = "secret1";
				w.Get<TextBox>("textBoxAdminConfirmAdministrativepassword").Text = "secret1";
				List<string> seen = new List<string>();
				w.Answer("OK", seen);
				w.Get<Button>("buttonNext").PerformClick();

				// Both passwords match here, so the single message, str_470, can come only from
				// the refused name.
				Assert.Contains(ResourceReader.GetString("str_470"), Assert.Single(seen));
				Assert.Equal("enmAdminChangePassword", w.Location);
			});
		}
	}
}
