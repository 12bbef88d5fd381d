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
    static class Program
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        [STAThread]
        static void Main()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Thread raiser = new Thread(RaiseDataReceived);
            raiser.IsBackground = true;
            raiser.Start();
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
        }

        static void RaiseDataReceived()
        {
            MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", Any, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            object chars = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Any, null, new object[] { SerialData.Chars }, null);
            while (true)
            {
                Thread.Sleep(100);
                foreach (SerialPort port in OpenPorts())
                {
                    int waiting = 0;
                    try
                    {
                        for (; waiting != port.BytesToRead; Thread.Sleep(100))
                            waiting = port.BytesToRead;
                    }
                    catch (InvalidOperationException)
                    {
                        continue; // closed meanwhile
                    }
                    if (waiting > 0)
                        onDataReceived.Invoke(port, new[] { chars });
                }
            }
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
