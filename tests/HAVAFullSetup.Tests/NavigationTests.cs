/*
 * Checks the wizard's keyboard handling and the first Next. A key is fed straight to the form's
 * PreFilterMessage as a WM_KEYDOWN message, and the return value tells whether the wizard took it.
 * Under Xvfb, libX11 gives a dialog the input focus so that Form.ActiveForm reports it. In the
 * Escape test, a timer ticking every 100 finds the modal question while the outer Key call is
 * blocked inside it, then sends Escape into that question.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
    // The navigation buttons and the keys.
    public class NavigationTests
    {
        // Xvfb runs no window manager, so no window is made active by showing it; a window that
        // holds the X input focus is the one Form.ActiveForm reports.
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr display);
        /// <summary>
        /// These libX11 calls are used only by Activate.
        /// </summary>
        [DllImport("libX11")] static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport("libX11")] static extern int XSync(IntPtr display, bool discard);
        /// <summary>
        /// Opened once for the class; a null name makes Xlib use the DISPLAY environment variable.
        /// </summary>
        static readonly IntPtr s_Display = XOpenDisplay(IntPtr.Zero);

        static void Activate(Form form)
        {
            XSetInputFocus(s_Display, form.Handle, 2, IntPtr.Zero);
            // XSync waits until the server has handled the focus request, so the focus is in place
            // before the next Key call runs.
            XSync(s_Display, false);
        }

        static bool Key(Wizard w, Keys key)
        {
            // The key code travels as wParam; lParam stays zero.
            Message m = Message.Create(w.Form.Handle, 0x0100 /* WM_KEYDOWN */, (IntPtr)(int)key, IntPtr.Zero);
            return w.Form.PreFilterMessage(ref m);
        }

        [Fact]
        public void EscapeAsksToExitAndEscapeInTheQuestionClosesOnlyTheQuestion()
        {
            Wizard.Run(w =>
            {
                w.Start();
                Form question = null;
                int iQuestions = 0;
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // A box qualifies when it is modal, visible, not yet answered and not the
                    // question already handled.
                    foreach (Form box in Application.OpenForms)
                        if (box != w.Form && box.Modal && box.Visible && box.DialogResult == DialogResult.None && box != question)
                        {
                            // A second question would mean Escape in the first one asked again.
                            if (++iQuestions > 1)
                            {
                                // A second question is closed with No so the test cannot hang, and
                                // the count check below then fails.
                                box.DialogResult = DialogResult.No;
                                return;
                            }
                            question = box;
                            Activate(box);
                            // Escape is sent while the question holds the focus, so it must close
                            // only the question.
                            Key(w, Keys.Escape);
                            return;
                        }
                };
                timer.Start();

                // Key blocks here until the question has closed; true means the wizard took the
                // first Escape.
                Assert.True(Key(w, Keys.Escape));
                timer.Stop();
                Assert.Equal(1, iQuestions);
                Assert.IsType<MelnoroMessage.MelnoroMessageBox>(question);
                Assert.True(question.IsDisposed);
                // The flag is set, yet the wizard stays open on the welcome page.
                Assert.True(w.Get<bool>("m_bCloseDialog"));
                Assert.False(w.Form.IsDisposed);
                Assert.Equal("enmWelcomeStep", w.Location);
            });
        }

        [Fact]
        public void NextOnWelcomeOpensTheFirewallPortsThenTheUpdateCheck()
        {
            Wizard.Run(w =>
            {
                w.Start();
                w.Get<Button>("buttonNext").PerformClick();

                Assert.Equal("enmUpdate_CheckVersion", w.Location);
                Assert.Equal(ResourceReader.GetString("str_395"), w.Title);
                Assert.True(w.Get<Button>("buttonNext").Enabled && w.Get<Button>("buttonSkip").Enabled);
                // After Next, port 5000 must read as open in the firewall helper.
                Assert.True(new DrvInstallCtrl.CDrvrInstallSetupClass().IsFirewallPortOpened(5000, true, ""));
            });
        }
    }
}
