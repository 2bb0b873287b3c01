/*
 * Starts the wizard's Form1 in the test process as Main does: the installer stand-in writes the
 * registry values, the simulated box lives in a state file of the test's own, and Form1 runs on an
 * STA thread of its own that the test drives through Form1's members (private ones by reflection)
 * while pumping its messages.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BoxStandIn;

namespace HAVAFullSetup.Tests
{
    public sealed class Wizard : IDisposable
    {
        const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // The wizard finds its resources and data files in Application.StartupPath, the folder of
        // the process's first argument, which under the test host is the host's folder. Mono's
        // embedding call makes it the test folder, where the build copies the wizard's files.
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public static readonly string StartFolder = AppDomain.CurrentDomain.BaseDirectory;

        static Wizard()
        {
            mono_runtime_set_main_args(1, new[] { Path.Combine(StartFolder, "HAVAFullSetup.exe") });
        }

        public readonly string StateFolder;
        public Form1 Form;

        /// <summary>
        /// A fresh box in a folder of its own, and the installer's registry values.
        /// </summary>
        public Wizard()
        {
            StateFolder = Path.Combine(Path.GetTempPath(), "wizard-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(StateFolder);
            Environment.SetEnvironmentVariable("BOX_STATE_FILE", Path.Combine(StateFolder, "box.xml"));
            Environment.SetEnvironmentVariable("REMVIEW_STATE_FILE", Path.Combine(StateFolder, "remview.txt"));
            Environment.SetEnvironmentVariable("FIREWALL_STATE_FILE", Path.Combine(StateFolder, "firewall.txt"));
            object iResult = Assembly.LoadFrom(Path.Combine(StartFolder, "Installer.exe")).EntryPoint
                .Invoke(null, new object[] { new string[0] });
            if ((int)iResult != 0)
                throw new InvalidOperationException("The installer stand-in failed: " + iResult);
        }

        /// <summary>
        /// Runs the body on an STA thread, as the wizard's Main runs, and rethrows what it threw.
        /// </summary>
        public static void Run(Action<Wizard> body)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                using (Wizard wizard = new Wizard())
                {
                    try { body(wizard); }
                    catch (Exception ex) { failure = ex; }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Creates and shows Form1, which runs Form1_Load, as Application.Run(new Form1()) does.
        /// </summary>
        public Form1 Start()
        {
            Form = new Form1();
            Form.Show();
            Pump(300);
            return Form;
        }

        public void Pump(int iMilliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMilliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        /// <summary>
        /// Pumps messages until the condition holds; false when it does not within the time.
        /// </summary>
        public bool PumpUntil(Func<bool> condition, int iMilliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMilliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public object Call(string strMethod, params object[] args)
        {
            foreach (MethodInfo method in typeof(Form1).GetMethods(ANY))
                if (method.Name == strMethod && method.GetParameters().Length == args.Length)
                {
                    try { return method.Invoke(method.IsStatic ? null : Form, args); }
                    catch (TargetInvocationException ex) { throw ex.InnerException; }
                }
            throw new MissingMethodException("Form1", strMethod);
        }

        public T Get<T>(string strField)
        {
            return (T)Member(strField).GetValue(Form);
        }

        public void Set(string strField, object value)
        {
            Member(strField).SetValue(Form, value);
        }

        static FieldInfo Member(string strField)
        {
            FieldInfo field = typeof(Form1).GetField(strField, ANY);
            if (field == null)
                throw new MissingFieldException("Form1", strField);
            return field;
        }

        public string Location { get { return Get<object>("m_Setuplocation").ToString(); } }

        public string Title { get { return Get<Label>("labelTitle").Text; } }

        /// <summary>
        /// Clicks a button of the next modal box that opens (matched by its text), from a timer
        /// that runs inside the box's own message loop; the texts of the boxes seen are kept.
        /// </summary>
        public void Answer(string strButton, System.Collections.Generic.List<string> seen = null)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = System.Windows.Forms.Form.ActiveForm;
                if (box == null || box == Form)
                    foreach (Form open in Application.OpenForms)
                        if (open != Form && open.Modal) box = open;
                if (box == null || box == Form || !box.Modal)
                    return;
                Button button = FindButton(box, strButton);
                if (button == null)
                    return;
                timer.Stop();
                if (seen != null)
                    seen.Add(AllText(box));
                button.PerformClick();
            };
            timer.Start();
        }

        static Button FindButton(Control parent, string strText)
        {
            foreach (Control control in parent.Controls)
            {
                Button button = control as Button;
                if (button != null && button.Visible && button.Text.Replace("&", "") == strText)
                    return button;
                Button inner = FindButton(control, strText);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        static string AllText(Control parent)
        {
            string strText = parent.Text;
            foreach (Control control in parent.Controls)
                strText += "\n" + AllText(control);
            return strText;
        }

        public T Box<T>(Func<BoxState, T> read)
        {
            return SimulatedBox.Read(read);
        }

        public void ChangeBox(Action<BoxState> change)
        {
            SimulatedBox.Change(change);
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                // Closing the window asks to exit; the test ends the form without asking.
                Form.Dispose();
                Pump(50);
            }
            try { Directory.Delete(StateFolder, true); } catch (IOException) { }
        }
    }
}
