using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AZ_Serial_Interface.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AZ_Serial_Interface.Tests
{
    /// <summary>
    /// The main window as Program.Main creates it, on a virtual serial pair whose other end the
    /// stand-in thermometer answers from the given records.
    /// </summary>
    sealed class Bench : IDisposable
    {
        static int intNextPort = 90;

        public readonly string strPort = "/dev/ttyACM" + intNextPort++;
        public readonly Form1 form;
        public readonly FailureKeepingContext context = new FailureKeepingContext();
        public readonly string strDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Process socat;
        readonly StringWriter deviceLog = new StringWriter();
        readonly TextWriter deviceLogWriter;

        public Bench(params string[] records)
        {
            Directory.CreateDirectory(strDir);
            string strDevice = Path.Combine(strDir, "device");
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + strPort + " pty,raw,echo=0,link=" + strDevice);
            waitFor(() => File.Exists(strPort) && File.Exists(strDevice));
            File.WriteAllLines(Path.Combine(strDir, "records.txt"), records);
            Thermometer device = new Thermometer(Path.Combine(strDir, "records.txt"));
            deviceLogWriter = TextWriter.Synchronized(deviceLog);
            new Thread(() => device.Run(strDevice, deviceLogWriter)) { IsBackground = true }.Start();

            // Kept as the window's context, which a new control otherwise replaces.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(context);
            form = new Form1();
            form.Show();
            SerialHost.Start();
        }

        /// <summary>
        /// The commands that the device has received, in order.
        /// </summary>
        public string[] Commands
        {
            get
            {
                lock (deviceLogWriter)
                {
                    return deviceLog.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
        }

        public T control<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public void click(string name)
        {
            control<Button>(name).PerformClick();
        }

        /// <summary>
        /// Opens the Serial Port list and chooses port, as the user does.
        /// </summary>
        public void choosePort(string port)
        {
            ComboBox cbPortName = control<ComboBox>("cbPortName");
            cbPortName.DroppedDown = true;
            cbPortName.DroppedDown = false;
            cbPortName.SelectedItem = port;
        }

        public void connect()
        {
            choosePort(strPort);
            click("btnConnect");
            waitFor(() => control<Label>("lbConnected").Visible && control<GroupBox>("gbData").Enabled);
        }

        /// <summary>
        /// Runs the window's messages until condition holds, failing after 10 seconds.
        /// </summary>
        public void waitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 10, "timed out");
                settle(10);
            }
        }

        /// <summary>
        /// Runs the window's messages for the given time.
        /// </summary>
        public void settle(int intMilliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (watch.ElapsedMilliseconds < intMilliseconds);
        }

        /// <summary>
        /// Ends the serial pair, so that its port goes away.
        /// </summary>
        public void unplug()
        {
            if (!socat.HasExited)
            {
                socat.Kill();
            }
            socat.WaitForExit();
            File.Delete(strPort);
        }

        public void Dispose()
        {
            form.Dispose();
            unplug();
            Directory.Delete(strDir, true);
        }
    }

    /// <summary>
    /// The window's context, keeping what a call posted to it throws: .NET Framework shows that as
    /// an unhandled exception, Mono drops it.
    /// </summary>
    sealed class FailureKeepingContext : SynchronizationContext
    {
        readonly WindowsFormsSynchronizationContext window = new WindowsFormsSynchronizationContext();
        public readonly List<Exception> failures = new List<Exception>();

        public override void Post(SendOrPostCallback d, object state)
        {
            window.Post(s =>
            {
                try
                {
                    d(s);
                }
                catch (Exception ex)
                {
                    failures.Add(ex);
                }
            }, state);
        }
    }
}
