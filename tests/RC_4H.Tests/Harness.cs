/*
 * Lets tests drive the program's real windows. Ui answers modal message boxes, text prompts and
 * file dialogs from a background thread and records what was shown. App creates one shared main
 * window and reaches its private controls and handlers by reflection. Logger runs a Python script
 * that shows up as a serial device until disposed. Test parallelization is turned off for the
 * assembly because every test shares this static state and the one window. A typical test calls
 * Ui.Reset, then App.Click, then pumps or checks Ui.Shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EmailSettings;
using RC_4H;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RC_4H.Tests
{
    /// <summary>
    /// Answers the program's message boxes and file dialogs from a watcher thread, as a user would,
    /// and keeps the texts of the message boxes shown.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Texts of the message boxes seen since the last Reset, plus a type name for each print
        /// preview. The watcher thread adds to it, so every access locks the list itself.
        /// </summary>
        public static List<string> Shown = new List<string>();
        /// <summary>
        /// The DialogResult given to every message box; set through Reset.
        /// </summary>
        public static DialogResult Answer = DialogResult.OK;
        public static string FileName;
        /// <summary>
        /// Answers for text prompts, taken in order; an empty queue or a null entry cancels the
        /// prompt.
        /// </summary>
        public static Queue<string> Inputs = new Queue<string>();
        /// <summary>
        /// Forms already answered, so a form still open on the next 100 ms pass is not answered
        /// twice.
        /// </summary>
        static HashSet<Form> handled = new HashSet<Form>();

        static Ui()
        {
            // Starts the one watcher the first time any Ui member is used. As a background thread
            // it does not keep the process alive.
            new Thread(Watch) { IsBackground = true }.Start();
        }

        public static void Reset(DialogResult answer = DialogResult.OK)
        {
            lock (Shown) Shown.Clear();
            Answer = answer;
        }

        public static bool Saw(string text)
        {
            lock (Shown) return Shown.Contains(text);
        }

        static void Watch()
        {
            while (true)
            {
                Thread.Sleep(100);
                Form[] forms;
                // Enumerating OpenForms while the UI thread opens or closes a form throws
                // InvalidOperationException, so that pass is skipped and tried again.
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form f in forms)
                {
                    // A form that is not yet shown has no handle for BeginInvoke, so it waits for
                    // a later pass.
                    if (handled.Contains(f) || !f.IsHandleCreated || !f.Visible)
                        continue;
                    string type = f.GetType().Name;
                    if (type == "MessageBoxForm")
                    {
                        handled.Add(f);
                        // The message box form keeps its text in a private field, read here by
                        // reflection.
                        string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        lock (Shown) Shown.Add(text);
                        // Controls belong to the UI thread, so the answer is set there through
                        // BeginInvoke. Setting DialogResult closes the modal box with that result.
                        f.BeginInvoke(new MethodInvoker(() => f.DialogResult = Answer));
                    }
                    else if (type == "PrintPreviewDialog")
                    {
                        handled.Add(f);
                        lock (Shown) Shown.Add(type);
                        // This sleeps the watcher thread itself, so the preview stays up two
                        // seconds and no other form is answered meanwhile.
                        Thread.Sleep(2000);
                        f.BeginInvoke(new MethodInvoker(f.Close));
                    }
                    else if (type == "Form" && f.Controls.OfType<TextBox>().Any())
                    {
                        handled.Add(f);
                        // A null input leaves the box empty and clicks Cancel; any other text is
                        // typed and confirmed with OK.
                        string input = Inputs.Count > 0 ? Inputs.Dequeue() : null;
                        f.BeginInvoke(new MethodInvoker(() =>
                        {
                            f.Controls.OfType<TextBox>().First().Text = input ?? "";
                            f.Controls.OfType<Button>().First(b => b.Text == (input == null ? "Cancel" : "OK")).PerformClick();
                        }));
                    }
                    else if (type == "DialogForm" && FileName != null)
                    {
                        handled.Add(f);
                        // The name is taken and cleared before the invoke, so it answers only this
                        // dialog. A later dialog waits until a test sets FileName again.
                        string name = FileName;
                        FileName = null;
                        f.BeginInvoke(new MethodInvoker(() =>
                        {
                            // The file name box is found as the editable ComboBox of exactly that
                            // type; derived combo types are skipped.
                            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = name;
                            f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                        }));
                    }
                }
            }
        }

        /// <summary>Runs the message loop for a while, so the program's timer and invokes go on.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // Runs queued messages on the test thread, which owns the main window, so timers
                // and BeginInvoke calls from the watcher take effect.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Pumps until the condition holds or the time is up.</summary>
        public static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end && !done())
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Checks once more after the loop, so a condition that became true right at the
            // deadline still counts.
            return done();
        }
    }

    /// <summary>The program's main window, started once as the program starts it, with a new data.sdf.</summary>
    static class App
    {
        /// <summary>
        /// Created once and kept for the whole run; every test works on this same window.
        /// </summary>
        static FrmMain main;

        public static FrmMain Main
        {
            get
            {
                if (main == null)
                {
                    // DBName holds backslashes, which are turned into slashes for this file
                    // system. Deleting the file means the program starts without an existing
                    // database.
                    File.Delete(DataLogger.DBName.Replace('\\', '/'));
                    main = new FrmMain();
                    main.Show();
                    // Lets the window finish its first load before a test touches it.
                    Ui.Pump(300);
                }
                return main;
            }
        }

        /// <summary>Clicks a menu item or toolbar button of the main window by its field name.</summary>
        public static void Click(string item)
        {
            // The name is looked up among FrmMain's private fields. A wrong name throws, and the
            // field must hold a ToolStripItem.
            ToolStripItem control = (ToolStripItem)typeof(FrmMain).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
            // PerformClick runs the handler before returning. Any modal message box it opens is
            // answered by the Ui watcher while this call waits.
            control.PerformClick();
            Ui.Pump(200);
        }

        public static T Get<T>(object form, string field)
        {
            // Public is included too, so a field is found whatever its access.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Calls a method by name, usually an event handler. args become its parameters,
            // typically a null sender and EventArgs.Empty.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        public static string StartupFile(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }
    }

    /// <summary>The logger stand-in (stubs/logger/logger.py) as a plugged-in device.</summary>
    class Logger : IDisposable
    {
        Process process;

        public Logger(string options = "")
        {
            // The script sits four directories above the test binaries, under stubs/logger.
            string script = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../stubs/logger/logger.py"));
            process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + options) { UseShellExecute = false, RedirectStandardOutput = true });
            // The empty handler still keeps the redirected output read, so the script never blocks
            // on a full pipe.
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            DateTime end = DateTime.Now.AddSeconds(10);
            // Waits up to ten seconds for the SerialComm key to list a value and for /dev/ttyUSB0
            // to exist, then 300 ms more. It returns after the timeout even if neither appears.
            while (!SerialCommHasLogger() && DateTime.Now < end)
                Thread.Sleep(100);
            Thread.Sleep(300);
        }

        static bool SerialCommHasLogger()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm"))
                return key != null && key.GetValueNames().Length > 0 && File.Exists("/dev/ttyUSB0");
        }

        /// <summary>Unplugs it: the stand-in removes its port and registry value on SIGTERM.</summary>
        public void Dispose()
        {
            // Nothing to unplug if the script has already ended.
            if (process.HasExited)
                return;
            // Sends SIGTERM through the kill command, so the script gets the signal it handles to
            // remove its port and registry value.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
            // Pumps up to three seconds until the program notices the port is gone and
            // Comm.IsHands turns false.
            Ui.PumpUntil(() => !Comm.IsHands, 3000);
        }
    }
}
