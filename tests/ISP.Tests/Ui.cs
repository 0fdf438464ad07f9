// Test helpers: the program's main window started in a working folder of its own, message boxes
// answered and recorded, and the device stand-in behind a pseudo-terminal of the test's own.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ISP.Tests
{
    static class Ui
    {
        public static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Starts the main window as Program does, in a new working folder with ProgramFile.config.
        /// </summary>
        public static MainForm Start()
        {
            string folder = Path.Combine(Path.GetTempPath(), "isp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(Output, "ProgramFile.config"), Path.Combine(folder, "ProgramFile.config"));
            Environment.CurrentDirectory = folder;
            Boxes.Clear();
            MainForm form = new MainForm();
            form.Show();
            // Show has replaced MainForm's statics, so the last test's forms are garbage. Their
            // fonts are deleted here while nothing draws: libgdiplus can free a font twice when the
            // finalizer deletes one while another thread draws text ("double free or corruption").
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Pump(100);
            return form;
        }

        public static DataGridView Grid()
        {
            return (DataGridView)MainForm.cfgForm.Controls.Find("dgvXDevInfo", true)[0];
        }

        /// <summary>
        /// The grid row and product whose port is the device's.
        /// </summary>
        public static int Row(Device device, out ISPForm product)
        {
            DataGridViewRow row = Grid().Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["comIndex"].Value == device.Port);
            product = MainForm.iSPForms["产品:" + row.Cells["index"].Value];
            return row.Index;
        }

        /// <summary>
        /// Connects the device's row as its Connect button does.
        /// </summary>
        public static ISPForm Connect(Device device)
        {
            MainForm.cfgForm.ConnectProduct(Row(device, out ISPForm product));
            return product;
        }

        /// <summary>
        /// Presses the product's Run and waits until the run has ended, calling watch between
        /// waits while it runs.
        /// </summary>
        public static void Run(ISPForm product, Action watch = null)
        {
            product.RunButton_Click(Find<Button>(product, "RunButton"), EventArgs.Empty);
            WaitFor(() =>
            {
                watch?.Invoke();
                return !Find<Button>(product, "StopButton").Enabled;
            });
            Pump(50);
        }

        /// <summary>
        /// The result log's lines as "step result".
        /// </summary>
        public static string[] Log()
        {
            ListView log = (ListView)MainForm.resultForm.Controls[0];
            return log.Items.Cast<ListViewItem>().Select(item => item.Text.Substring(item.Text.LastIndexOf("  ") + 2) + " " + item.SubItems[1].Text).ToArray();
        }

        public static void Check(Control form, string name, bool value = true)
        {
            Control control = form.Controls.Find(name, true)[0];
            if (control is CheckBox box) box.Checked = value; else ((RadioButton)control).Checked = value;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Pump(int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static void WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Pump(20);
            }
            Assert.True(done(), "timed out");
        }
    }

    static class Files
    {
        /// <summary>
        /// A new file in the temporary folder holding data.
        /// </summary>
        public static string Image(byte[] data, string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllBytes(path, data);
            return path;
        }

        public static byte[] Zeros(int size)
        {
            return new byte[size];
        }

        public static byte[] Random(int size, int seed = 1)
        {
            byte[] data = new byte[size];
            new Random(seed).NextBytes(data);
            return data;
        }

        /// <summary>
        /// An Intel HEX record.
        /// </summary>
        public static string Record(int type, int address, byte[] data)
        {
            byte[] bytes = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            return ":" + BitConverter.ToString(bytes).Replace("-", "") + ((byte)-bytes.Sum(b => b)).ToString("X2");
        }
    }

    /// <summary>
    /// Answers every message box, OK boxes with OK and Yes/No boxes with Answer, and keeps their
    /// texts in Messages.
    /// </summary>
    static class Boxes
    {
        public static DialogResult Answer = DialogResult.Yes;
        public static readonly List<string> Messages = new List<string>();
        static readonly HashSet<Form> seen = new HashSet<Form>();

        static Boxes()
        {
            new Thread(Watch) { IsBackground = true }.Start();
        }

        public static void Clear()
        {
            lock (Messages) Messages.Clear();
            Answer = DialogResult.Yes;
        }

        public static bool Shown(string message)
        {
            lock (Messages) return Messages.Contains(message);
        }

        public static void Expect(string message)
        {
            lock (Messages) Assert.True(Messages.Contains(message), "shown: " + string.Join(" | ", Messages));
        }

        static void Watch()
        {
            Type type = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
            FieldInfo text = type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo buttons = type.GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
            while (true)
            {
                Thread.Sleep(50);
                try
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.GetType() != type || !form.IsHandleCreated || !form.Visible || !seen.Add(form)) continue;
                        lock (Messages) Messages.Add((string)text.GetValue(form));
                        DialogResult result = (MessageBoxButtons)buttons.GetValue(form) == MessageBoxButtons.YesNo ? Answer : DialogResult.OK;
                        form.BeginInvoke(new Action(() => form.DialogResult = result));
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }

    /// <summary>
    /// The bootloader stand-in behind a pseudo-terminal linked at /dev/ttyUSB + number. Its flash
    /// and option bytes are read back from its dump once it is stopped.
    /// </summary>
    class Device : IDisposable
    {
        public readonly string Port;
        /// <summary>
        /// What the stand-in said on stderr.
        /// </summary>
        public readonly System.Text.StringBuilder Said = new System.Text.StringBuilder();
        readonly string dump = Path.GetTempFileName();
        readonly Process socat;

        /// <summary>
        /// The stand-in with the given chip arguments, or the given program instead of it.
        /// </summary>
        public Device(int number, string arguments = "", string program = null)
        {
            Port = "/dev/ttyUSB" + number;
            File.Delete(dump);
            program = program ?? "mono " + Path.Combine(Ui.Output, "Bootloader.exe") + " " + (arguments + " --dump " + dump).Trim();
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " \"EXEC:" + program + "\"") { UseShellExecute = false, RedirectStandardError = true });
            socat.ErrorDataReceived += (sender, e) => { lock (Said) Said.AppendLine(e.Data); };
            socat.BeginErrorReadLine();
            Ui.WaitFor(() => File.Exists(Port), 10);
        }

        /// <summary>
        /// Stops the stand-in and returns its flash followed by its 16 option bytes.
        /// </summary>
        public byte[] Memory()
        {
            Dispose();
            Ui.WaitFor(() => File.Exists(dump), 10);
            return File.ReadAllBytes(dump);
        }

        public void Dispose()
        {
            // Killed outright, socat passes no signal on: the stand-in reads the end of its input
            // and dumps its memory. The link is left behind, so it goes here.
            if (!socat.HasExited)
            {
                socat.Kill();
                socat.WaitForExit(5000);
                File.Delete(Port);
            }
        }
    }
}
