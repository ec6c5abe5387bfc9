// Stand-in for the part of the .NET Framework serial host that Mono lacks: Mono's SerialPort never
// raises DataReceived, so a worker thread raises it, as .NET Framework does, on each open port of
// an open form that has bytes to read. Main then starts the program through its own entry point.
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AZ_Serial_Interface.Stubs
{
    public static class SerialHost
    {
        static Thread threadRaise;

        [STAThread]
        static void Main()
        {
            Start();
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
        }

        /// <summary>
        /// Starts the worker thread that raises DataReceived, once.
        /// </summary>
        public static void Start()
        {
            if (threadRaise == null)
            {
                threadRaise = new Thread(raiseDataReceived);
                threadRaise.IsBackground = true;
                threadRaise.Start();
            }
        }

        static void raiseDataReceived()
        {
            MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived",
                BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
            object eventArgs = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null);
            while (true)
            {
                Thread.Sleep(10);
                try
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(SerialPort)))
                        {
                            SerialPort port = (SerialPort)field.GetValue(form);
                            if (port.IsOpen && port.BytesToRead > 0)
                            {
                                onDataReceived.Invoke(port, new object[] { eventArgs });
                            }
                        }
                    }
                }
                catch (Exception ex) when (!(ex is TargetInvocationException))
                {
                    // A port closed or a form went away while it was looked at: look again. What
                    // the handler throws is left unhandled, as .NET Framework leaves it.
                }
            }
        }
    }
}
