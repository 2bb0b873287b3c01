/*
 * Checks the pages shown before the search: the firewall port page, and the drivers page when the
 * box's device class key is missing from the registry. The firewall's state file is chosen through
 * FIREWALL_STATE_FILE. A path under a plain file makes the rules unwritable, and moving it into
 * the test folder lets the next Next open the ports.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DrvInstallCtrl;
using Microsoft.Win32;
using Xunit;

namespace HAVAFullSetup.Tests
{
    // The pages before the search.
    public class PrerequisiteTests
    {
        [Fact]
        public void PortPageOpensThePortsAndMovesOnToTheUpdateCheck()
        {
            Wizard.Run(w =>
            {
                // The firewall refuses at first: its rules cannot be written.
                string strBlocked = Path.Combine(w.StateFolder, "blocked");
                // "blocked" is a file, so blocked/firewall.txt cannot be created and the rules
                // cannot be written.
                File.WriteAllText(strBlocked, "");
                Environment.SetEnvironmentVariable("FIREWALL_STATE_FILE", Path.Combine(strBlocked, "firewall.txt"));
                w.Start();
                w.Get<Button>("buttonNext").PerformClick();
                Assert.Equal("enmCheckUDPPort", w.Location);
                Assert.Equal(ResourceReader.GetString("str_1"), w.Title);
                // While the ports are closed, the wizard stays on the port page with no way back.
                Assert.False(w.Get<Button>("buttonBack").Visible);

                // The user lets the wizard through the firewall.
                Environment.SetEnvironmentVariable("FIREWALL_STATE_FILE", Path.Combine(w.StateFolder, "firewall.txt"));
                w.Get<Button>("buttonNext").PerformClick();
                CDrvrInstallSetup firewall = new CDrvrInstallSetupClass();
                Assert.True(firewall.IsFirewallPortOpened(5000, true, ""));
                Assert.True(firewall.IsFirewallPortOpened(1900, true, ""));
                // Port 2869 is checked with false as the second argument, unlike the other two.
                Assert.True(firewall.IsFirewallPortOpened(2869, false, ""));
                Assert.Equal("enmUpdate_CheckVersion", w.Location);
            });
        }

        [Fact]
        public void WithoutTheDriversTheStartShowsTheDriversPageWhoseFinishEndsTheWizard()
        {
            // The test deletes a machine registry key, so the finally block runs
            // ExitTests.DeleteSettings even when an assertion fails.
            try
            {
                Wizard.Run(w =>
                {
                    // The box's devices, as the installer registers them, are missing.
                    Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E96C-E325-11CE-BFC1-08002BE10318}");
                    w.Start();
                    Assert.Equal("enmDriversNotFound", w.Location);
                    Assert.Equal(ResourceReader.GetString("str_372"), w.Title);
                    // Finish is the only way on, and it ends the wizard without the exit question.
                    Assert.False(w.Get<Button>("buttonExit").Visible || w.Get<Button>("buttonAdvanced").Enabled);
                    // An empty list means no exit question was raised while Finish ran.
                    Assert.Empty(ExitTests.Answering(w, w.Get<Button>("buttonFinish").PerformClick));
                    w.Pump(200);
                    // The form is disposed only after the pump lets the close finish.
                    Assert.True(w.Form.IsDisposed);
                });
            }
            finally
            {
                ExitTests.DeleteSettings();
            }
        }
    }
}
