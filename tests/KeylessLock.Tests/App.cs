using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DXApplication1;
using LockStandIn;

namespace KeylessLock.Tests
{
    /// <summary>
    /// Runs the program as Program.Main does, on one UI thread shared by all tests, beside the
    /// lock stand-in on the pty that stubs/run.sh links (LOCK_PORT; the program sees APP_PORT).
    /// Clicks are posted to the UI thread, since a handler may open a modal message box.
    /// </summary>
    public sealed class App : IDisposable
    {
        static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();
        public static readonly LockDevice Lock = new LockDevice();
        public static readonly string AppPort = Environment.GetEnvironmentVariable("APP_PORT");
        public static readonly string ConfigFile = (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                                            Parameters.parameters.CONFIG_DIRECTORY + Parameters.parameters.CONFIG_FILE_NAME).Replace('\\', System.IO.Path.DirectorySeparatorChar);
        readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        public readonly MainForm Form;

        static App()
        {
            var ui = new Thread(() => { foreach (var work in uiWork.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Lock.Start(Environment.GetEnvironmentVariable("LOCK_PORT"));
        }

        /// <summary>Starts the program with the stand-in fresh: default settings, no users, this firmware.</summary>
        public App(string firmware = "0.2.5.0", bool unplugged = false)
        {
            lock (Lock)
            {
                Lock.FirmwareNumber = "1001";
                Lock.FirmwareVersion = firmware;
                Lock.Settings = new LockSettings();
                Lock.Eeprom = new LockSettings();
                Lock.Users.Clear();
                Lock.OpenAccess.Clear();
                Lock.CycleTestSeconds = -1;
                Lock.Requests.Clear();
                Lock.Unplugged = unplugged;
            }
            var main = typeof(MainForm).Assembly.GetType("DXApplication1.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            uiWork.Add(() => { try { main.Invoke(null, null); } finally { ended.Set(); } });
            Form = WaitFor(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible && f.IsHandleCreated));
            // Startup_timer sets the title inside Application.DoEvents, so tests begin once it is done.
            WaitFor(() => !Field<System.Windows.Forms.Timer>("Startup_timer").Enabled);
            WaitUntilIdle();
        }

        /// <summary>
        /// Waits until the UI thread is back in a message loop, where Mono raises Idle, and so out
        /// of any handler's Application.DoEvents: a Close handled inside it would leave
        /// Application.Run waiting.
        /// </summary>
        void WaitUntilIdle()
        {
            var idle = new ManualResetEventSlim();
            EventHandler onIdle = (sender, e) => idle.Set();
            Ui(() => Application.Idle += onIdle);
            idle.Wait(TimeSpan.FromSeconds(30));
            Application.Idle -= onIdle;
        }

        public T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form);
        }

        public T Ui<T>(Func<T> read) { return (T)Form.Invoke(read); }
        public void Ui(Action act) { Form.Invoke(act); }
        public string Text(string control) { return Ui(() => Field<Control>(control).Text); }

        /// <summary>Clicks a ribbon item or a button, as a person does, without waiting for the handler.</summary>
        public void Click(string name) { Click(Field<object>(name)); }

        public void Click(object target)
        {
            // A click activates the window it lands in, as handlers reading Form.ActiveForm expect.
            Form window = Ui(() => (target as Control)?.FindForm() ?? Form);
            if (System.Windows.Forms.Form.ActiveForm != window)
            {
                window.BeginInvoke((Action)window.Activate);
                WaitFor(() => System.Windows.Forms.Form.ActiveForm == window, 5);
            }
            Form.BeginInvoke((Action)(() =>
            {
                if (target is DevExpress.XtraBars.BarItem item) item.PerformClick();
                else ((Button)target).PerformClick();
            }));
        }

        public void Connect()
        {
            Click("Connect_btn");
            WaitFor(() => Ui(() => Field<DevExpress.XtraBars.BarItem>("Connect_btn").Caption) == "Disconnect" && Text("MF_UnitID_edit") != "");
        }

        /// <summary>The next message box: its caption and text, and a way to answer it.</summary>
        public Dialog NextDialog(int seconds = 60)
        {
            var form = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible), seconds);
            return new Dialog(form);
        }

        public static T WaitFor<T>(Func<T> find, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                T found = find();
                if (!Equals(found, default(T))) return found;
                if (DateTime.Now > until) throw new TimeoutException("Waited " + seconds + " s in vain");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Exits through the Exit button once the handlers have returned, answering any message
        /// box left open.
        /// </summary>
        public void Dispose()
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                new Dialog(box).Answer(DialogResult.OK);
            if (!ended.IsSet && !Form.IsDisposed)
            {
                WaitUntilIdle();
                Click("Exit_btn");
            }
            ended.Wait(TimeSpan.FromSeconds(30));
        }
    }

    public sealed class Dialog
    {
        readonly Form form;
        public readonly string Caption, Message;

        public Dialog(Form form)
        {
            this.form = form;
            Caption = form.Text;
            Message = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public void Answer(DialogResult result)
        {
            form.Invoke((Action)(() => form.DialogResult = result));
            App.WaitFor(() => !form.Visible);
        }
    }
}
