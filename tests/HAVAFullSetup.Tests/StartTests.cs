/*
 * Runs the wizard through the same start Main performs, then checks the welcome page, the form's
 * title, the enabled Next and Exit buttons, the five visible tab buttons, and that a log file
 * named after today's long date was written in the start folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
    // The start, as Main runs it.
    public class StartTests
    {
        [Fact]
        public void StartShowsTheWelcomePageAndLogsToTheDaysFile()
        {
            Wizard.Run(w =>
            {
                string strLog = Path.Combine(Wizard.StartFolder, DateTime.Now.ToLongDateString() + ".Log");
                // The day's log is deleted first, so the existence check at the end proves that
                // this start created it.
                File.Delete(strLog);

                w.Start();

                Assert.Equal("enmWelcomeStep", w.Location);
                Assert.Equal(ResourceReader.GetString("str_11"), w.Title);
                Assert.Equal(ResourceReader.GetString("wizard_name"), w.Form.Text);
                foreach (string strButton in new[] { "buttonNext", "buttonExit" })
                {
                    Button button = w.Get<Button>(strButton);
                    Assert.True(button.Visible && button.Enabled, strButton);
                }
                foreach (string strTab in new[] { "buttonDetect", "buttonUpdate", "buttonVideo", "buttonRemote", "buttonAdmin" })
                    Assert.True(w.Get<Control>(strTab).Visible, strTab);
                Assert.True(File.Exists(strLog));
            });
        }
    }
}
