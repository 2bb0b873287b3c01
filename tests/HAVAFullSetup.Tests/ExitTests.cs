/*
 * Checks the Exit button and the encrypted settings file it writes to the shared start folder.
 * Answering clicks through modal message boxes. A WinForms timer ticks on the UI thread, so it
 * keeps firing inside the dialog's own message loop while act blocks. One test answers No, then
 * Yes, and reads the saved values back in a second Wizard.Run. The other writes a file encrypted
 * under a different password and checks that the wizard starts with its own values. Both tests
 * delete the files before and after, because every test shares the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
    // Exit and finish.
    public class ExitTests
    {
        /// <summary>
        /// The encrypted file is the one exit writes; the .xml file is its plain form, which must
        /// not remain.
        /// </summary>
        static readonly string s_strSettings = Path.Combine(Wizard.StartFolder, "WizardSettings.dat");
        static readonly string s_strPlain = Path.Combine(Wizard.StartFolder, "WizardSettings.xml");

        /// <summary>
        /// Removes the settings file that exit and finish write, and its plain copy, from the
        /// start folder that every test shares.
        /// </summary>
        internal static void DeleteSettings()
        {
            File.Delete(s_strSettings);
            File.Delete(s_strPlain);
        }

        /// <summary>
        /// Runs act while each box that opens is answered in turn with the next of the answers (No
        /// once they run out), and returns the texts of the boxes answered.
        /// </summary>
        internal static List<string> Answering(Wizard w, Action act, params DialogResult[] answers)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms)
                {
                    // Skips the wizard itself, non-modal or hidden forms, and boxes already given
                    // a result. The last case stops one box from being answered twice before it
                    // closes.
                    if (box == w.Form || !box.Modal || !box.Visible || box.DialogResult != DialogResult.None)
                        continue;
                    string strText = "";
                    foreach (Control control in box.Controls)
                        strText += control.Text + "\n";
                    seen.Add(strText);
                    // The index is the count after the add, minus one. With answers {No, Yes}, the
                    // first box gets No and the second Yes, and any third box falls back to No.
                    box.DialogResult = seen.Count <= answers.Length ? answers[seen.Count - 1] : DialogResult.No;
                    // Only one box is answered per tick; a box that follows one just closed is
                    // handled on a later tick.
                    return;
                }
            };
            timer.Start();
            // The finally block stops the timer even if act throws, so it cannot answer boxes in a
            // later test.
            try { act(); }
            finally { timer.Stop(); }
            return seen;
        }

        [Fact]
        public void ExitNoKeepsThePageAndYesSavesTheEncryptedSettingsForTheNextStart()
        {
            DeleteSettings();
            try
            {
                Wizard.Run(w =>
                {
                    w.Start();
                    w.Set("m_strHAVAVideoStandard", "PAL_B");
                    w.Set("m_iAudioVolume", 42);
                    Button exit = w.Get<Button>("buttonExit");

                    List<string> seen = Answering(w, exit.PerformClick, DialogResult.No);
                    Assert.Single(seen);
                    Assert.Contains(ResourceReader.GetString("str_465"), seen[0]);
                    Assert.Equal("enmWelcomeStep", w.Location);
                    Assert.False(w.Form.IsDisposed);
                    Assert.False(File.Exists(s_strSettings));

                    // One question only: the close that Application.Exit makes is not asked again.
                    seen = Answering(w, exit.PerformClick, DialogResult.Yes);
                    // Pumps messages so that the form can finish closing before IsDisposed is
                    // checked.
                    w.Pump(200);
                    Assert.Single(seen);
                    Assert.True(w.Form.IsDisposed);
                    Assert.True(File.Exists(s_strSettings));
                    Assert.False(File.Exists(s_strPlain));
                    // The saved value does not appear as text in the file, which shows the file is
                    // encrypted.
                    Assert.DoesNotContain("PAL_B", File.ReadAllText(s_strSettings));
                });
                // The second run starts from the file the first run saved.
                Wizard.Run(w =>
                {
                    w.Start();
                    Assert.Equal("PAL_B", w.Get<string>("m_strHAVAVideoStandard"));
                    Assert.Equal(42, w.Get<int>("m_iAudioVolume"));
                });
            }
            finally
            {
                DeleteSettings();
            }
        }

        [Fact]
        public void SettingsFileUnderAnotherPasswordIsNotReadAndTheWizardStarts()
        {
            string strPlain = Path.Combine(Wizard.StartFolder, "other.xml");
            // If the file were decrypted and read, these values would show up in the fields
            // checked below.
            File.WriteAllText(strPlain, "<melnoro><video><standard>PAL_B</standard><volume>42</volume></video></melnoro>");
            Encrypt.ClassEncrypt.EncryptFile(strPlain, s_strSettings, "another password");
            File.Delete(strPlain);
            try
            {
                Wizard.Run(w =>
                {
                    w.Start();
                    Assert.Equal("enmWelcomeStep", w.Location);
                    Assert.NotEqual("PAL_B", w.Get<string>("m_strHAVAVideoStandard"));
                    Assert.NotEqual(42, w.Get<int>("m_iAudioVolume"));
                });
            }
            finally
            {
                DeleteSettings();
            }
        }
    }
}
