using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartView.Tests
{
    /// <summary>
    /// Runs window work on one UI thread, as the program does (Mono binds the Windows Forms
    /// synchronization context to the first thread that uses it), and sets up the device
    /// stand-in: the device file it reads (MCHID_DEVICE) and the log of written reports (MCHID_LOG).
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly string folder = Path.Combine(Path.GetTempPath(), "smartview-tests-" + Process.GetCurrentProcess().Id);

        static Ui()
        {
            Directory.CreateDirectory(folder);
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { body(); }
                    catch (Exception e) { error = e; }
                    finally
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                            form.Close();
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Handles window events until the condition holds (at most 10 s).</summary>
        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
            Assert.True(condition(), "timed out");
        }

        /// <summary>The path of a new file in the tests' folder.</summary>
        public static string TempFile(string name)
        {
            return Path.Combine(folder, Guid.NewGuid().ToString("N") + "-" + name);
        }

        /// <summary>Plugs a device with this product ID and these reply lines; a null pid plugs none.</summary>
        public static void Device(int? pid, params string[] lines)
        {
            string path = null;
            if (pid != null)
            {
                path = TempFile("device.dev");
                File.WriteAllLines(path, new[] { "pid " + pid }.Concat(lines));
            }
            Environment.SetEnvironmentVariable("MCHID_DEVICE", path);
            Environment.SetEnvironmentVariable("MCHID_LOG", TempFile("written.log"));
        }

        /// <summary>A device file line: the reply to command byte command, one packet per report.</summary>
        public static string Reply(byte command, params byte[][] reports)
        {
            return command.ToString("X2") + ":" + string.Join(" |", reports.Select(r => string.Concat(r.Skip(1).Select(b => " " + b.ToString("X2")))));
        }

        /// <summary>A 65-byte report: the reply code at index 1, then the given bytes from index 2.</summary>
        public static byte[] Report(byte code, int at = 2, params byte[] bytes)
        {
            byte[] report = new byte[65];
            report[1] = code;
            bytes.CopyTo(report, at);
            return report;
        }

        /// <summary>The reports written to the device so far.</summary>
        public static List<byte[]> Written()
        {
            string path = Environment.GetEnvironmentVariable("MCHID_LOG");
            if (!File.Exists(path))
                return new List<byte[]>();
            return File.ReadAllLines(path).Select(l => l.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray()).ToList();
        }

        /// <summary>Opens the main window (it connects to the HID stand-in as it loads).</summary>
        public static MainForm Open(MainForm form)
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Opens the main window with a device of this product ID plugged that answers the
        /// description request with this packet, the clock request and the given lines; waits
        /// until the window shows the device.
        /// </summary>
        public static MainForm Plugged(int pid, byte[] description, params string[] lines)
        {
            Device(pid, new[] { Reply(0x80, description), Reply(0x81, Report(0x01, 5, 14, 30, 0, 14, 12, 26)) }.Concat(lines).ToArray());
            MainForm form = Open(new MainForm());
            WaitFor(() => form.labelTime.Text != "");
            return form;
        }

        /// <summary>The command bytes (index 1) of the reports written so far.</summary>
        public static byte[] Commands()
        {
            return Written().Select(r => r[1]).ToArray();
        }

        /// <summary>Answers the next dialog of type T, from within its modal loop.</summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            Answer(f => f is T, f => answer((T)f));
        }

        /// <summary>Answers the next message box with this result, and gives its text.</summary>
        public static void AnswerMessageBox(DialogResult result, Action<string> text)
        {
            Answer(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                text(string.Concat(box.Controls.OfType<Label>().Select(l => l.Text)) + box.Text);
                box.DialogResult = result;
            });
        }

        static void Answer(Func<Form, bool> which, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (dialog == null)
                    return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }
    }
}
