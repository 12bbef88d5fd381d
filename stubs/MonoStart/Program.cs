// Stand-in for two parts of the .NET runtime that Mono lacks here. It runs the program's own entry
// point (Cobasb101Stub.exe) as the runtime does on Windows, and does nothing more:
// - no WindowsFormsSynchronizationContext is installed on the window's thread: under Mono, once a
//   dialog has closed, one installed there holds back the web service client's replies until the
//   client's 1-minute timeout;
// - SerialPort.DataReceived is raised: Mono never raises it on Linux, so a background thread looks
//   at the main window's open serial ports and, once bytes wait and have stopped growing, raises
//   the port's own event through Mono's internal SerialPort.OnDataReceived. The program's own
//   subscription then runs, on that thread as on a thread-pool thread on Windows.
//
//   mono MonoStart.exe   (from its output folder)
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cobasb101Stub;

namespace MonoStart
{
    public static class Program
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", Any, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
        static readonly object chars = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Any, null, new object[] { SerialData.Chars }, null);

        [STAThread]
        static void Main()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Thread raiser = new Thread(WatchPorts);
            raiser.IsBackground = true;
            raiser.Start();
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
        }

        static void WatchPorts()
        {
            while (true)
            {
                Thread.Sleep(100);
                foreach (SerialPort port in OpenPorts())
                {
                    try
                    {
                        RaiseDataReceived(port);
                    }
                    catch (InvalidOperationException)
                    {
                        // closed meanwhile
                    }
                }
            }
        }

        /// <summary>
        /// Once bytes wait on the open port and have stopped growing, raises the port's own
        /// DataReceived event. The tests raise it through here too.
        /// </summary>
        public static void RaiseDataReceived(SerialPort port)
        {
            int waiting = 0;
            for (; waiting != port.BytesToRead; Thread.Sleep(100))
                waiting = port.BytesToRead;
            if (waiting > 0)
                onDataReceived.Invoke(port, new[] { chars });
        }

        static List<SerialPort> OpenPorts()
        {
            try
            {
                frmMain main = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
                if (main == null)
                    return new List<SerialPort>();
                return typeof(frmMain).GetFields(Any).Where(f => f.FieldType == typeof(SerialPort))
                    .Select(f => (SerialPort)f.GetValue(main)).Where(p => p != null && p.IsOpen).ToList();
            }
            catch (InvalidOperationException)
            {
                return new List<SerialPort>(); // the open forms changed meanwhile
            }
        }
    }
}
