using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cobasb101Stub;
using cobasb101Stub.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Cobasb101Stub.Tests
{
    /// <summary>The web service stand-in, run beside the tests at the program's configured address.</summary>
    static class Stand
    {
        public static readonly string Data = Path.Combine(Path.GetTempPath(), "cobas-stand-" + Guid.NewGuid().ToString("N"));

        static Process stand;

        static Stand()
        {
            AppDomain.CurrentDomain.DomainUnload += delegate { stand.Kill(); Directory.Delete(Data, true); };
            Start();
        }

        /// <summary>Stops the stand-in, so the service is unreachable until Start.</summary>
        public static void Stop()
        {
            stand.Kill();
            stand.WaitForExit();
        }

        public static void Start()
        {
            stand = Process.Start(new ProcessStartInfo("mono", "WebServiceStub.exe http://127.0.0.1:8733/Cobasb101 " + Data)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string first = null;
            using (ManualResetEventSlim started = new ManualResetEventSlim())
            {
                // Only the first output line counts; a null line at end of output becomes "" so
                // the wait ends without running out the full 30 seconds.
                stand.OutputDataReceived += (o, e) => { if (first == null) { first = e.Data ?? ""; started.Set(); } };
                stand.BeginOutputReadLine();
                started.Wait(30000);
            }
            // No line within 30 seconds leaves first null, which is reported as a failed start.
            if (first == null || !first.StartsWith("Results web service stand-in listening"))
                throw new InvalidOperationException("The web service stand-in did not start: " + first);
        }

        public static void Reset()
        {
            // Only files are removed; the folders stay, so paths built from Data keep working.
            foreach (string file in Directory.GetFiles(Data, "*", SearchOption.AllDirectories))
                File.Delete(file);
        }

        public static void Register(string serial, string owner, string edi)
        {
            // Appends, so each call adds one more pipe-separated device line.
            File.AppendAllText(Path.Combine(Data, "devices.txt"), serial + "|" + owner + "|" + edi + "\n");
        }

        public static void Latest(string version, string text)
        {
            File.WriteAllText(Path.Combine(Data, "update.txt"), version + "\n" + text);
        }

        public static string[] Kept(string folder)
        {
            // Sorted by path so the order of the returned texts is stable between runs.
            return Directory.GetFiles(Path.Combine(Data, folder)).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }
    }

    /// <summary>Runs every window of the tests on one thread.</summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            // Under Mono a web service call made on this thread can wait on the synchronisation
            // context of a form already gone; the forms here marshal through Invoke without it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // A single STA thread runs every queued action in order; being a background thread, it
            // never keeps the process alive.
            Thread thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // The exception is caught on the UI thread and rethrown to the caller, with the
                // original kept as the inner exception.
                queue.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }
    }

    /// <summary>
    /// A frmMain on its own temporary box folders, with the dialogs it opens recorded and closed.
    /// </summary>
    sealed class Session : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "cobas-" + Guid.NewGuid().ToString("N"));
        public readonly frmMain Form;
        public readonly List<string> Dialogs = new List<string>();
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();

        public Session(string comPort = "COM3")
        {
            Stand.Reset();
            // These settings and frmMain fields are static, so each session resets them or it
            // would inherit the previous session's values.
            Settings.Default.ComPort = comPort;
            Settings.Default.LastCOMPort = "";
            Settings.Default.LastDeviceId = "";
            frmMain.serialId = null;
            frmMain.applicationGUID = "";
            Form = new frmMain();
            // The box paths are set after the form is built, so they replace anything its
            // constructor assigned.
            frmMain.outBox = Box("Outbox");
            frmMain.invalidBox = Box("Invalid");
            frmMain.archiveBox = Box("Archive");
            frmMain.errorBox = Box("Errors");
            frmMain.controlBox = Box("ControlMsgs");
            frmMain.heldBox = Box("Held");
            frmMain.logDir = Box("Logs");
            frmMain.activationGUIDlocation = Root;
            frmMain.MsgTemplates = AppDomain.CurrentDomain.BaseDirectory + "/MsgTemplates/";
            // The timer ticks only while messages are pumped, every 200 ms.
            closer.Interval = 200;
            closer.Tick += delegate { CloseDialogs(); };
            closer.Start();
        }

        string Box(string name)
        {
            return Directory.CreateDirectory(Path.Combine(Root, name)).FullName + "/";
        }

        void CloseDialogs()
        {
            // The list is copied first because closing a form changes Application.OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == Form || !f.Visible)
                    continue;
                // A dialog's msgbox_text field is recorded when it has one; otherwise the text of
                // all its controls is joined.
                FieldInfo message = f.GetType().GetField("msgbox_text", Any);
                Dialogs.Add(f.Text + ": " + (message != null ? message.GetValue(f) : string.Join(" | ", f.Controls.Cast<Control>().Select(c => c.Text))));
                f.Close();
            }
        }

        public void Show()
        {
            Form.Show();
            // A filled activation GUID box is taken as the sign the form finished loading.
            Pump(() => Get<TextBox>("txtActivationGUID").Text != "");
        }

        public T Get<T>(string field)
        {
            return (T)typeof(frmMain).GetField(field, Any).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            // Single throws when no overload, or more than one, matches; a null argument matches
            // any parameter type.
            MethodInfo m = typeof(frmMain).GetMethods(Any).Single(x => x.Name == method && x.GetParameters().Length == args.Length
                && x.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a == null ? typeof(object) : a.GetType()), new Fits()));
            return m.Invoke(Form, args);
        }

        class Fits : IEqualityComparer<Type>
        {
            public bool Equals(Type parameter, Type argument) { return argument == typeof(object) || parameter.IsAssignableFrom(argument); }
            public int GetHashCode(Type t) { return 0; }
        }

        public string Log { get { return Get<RichTextBox>("txtLog").Text; } }

        public string[] Files(string box)
        {
            return Directory.GetFiles(Path.Combine(Root, box)).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        /// <summary>Pumps the form's messages until the condition holds, or fails after the timeout.</summary>
        public void Pump(Func<bool> until, int timeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!until())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Condition not met. Log:\n" + Log);
                Application.DoEvents();
                RaiseDataReceived();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Mono never raises SerialPort.DataReceived, so this does the runtime's part through
        /// stubs/MonoStart, as the program's start under Mono does.
        /// </summary>
        void RaiseDataReceived()
        {
            SerialPort port = Get<SerialPort>("comPort");
            if (port.IsOpen)
                MonoStart.Program.RaiseDataReceived(port);
        }

        /// <summary>Pumps until none of the form's background workers is busy.</summary>
        public void WaitForWorkers()
        {
            // A worker field that is still null counts as idle.
            Pump(() => typeof(frmMain).GetFields(Any).Where(f => f.FieldType == typeof(BackgroundWorker))
                .All(f => f.GetValue(Form) == null || !((BackgroundWorker)f.GetValue(Form)).IsBusy));
        }

        public void Dispose()
        {
            // Background work is disabled before the COM port checker is stopped and the workers
            // drained.
            typeof(frmMain).GetField("disableBackgroundWorkers", Any).SetValue(Form, true);
            Call("StopCOMPortChecker");
            // Lets the workers' last reports reach the form before it goes.
            WaitForWorkers();
            closer.Dispose();
            Form.Close();
            Form.Dispose();
            // Failure to delete the session folder is ignored.
            try { Directory.Delete(Root, true); } catch { }
        }
    }
}
