using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using LiveCUT.ConfigManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LiveCUT.Tests
{
    /// <summary>
    /// Runs the main window, created here behind the licence check as the program would after it,
    /// against the mixer stand-in, with config.ini under a temporary application-data folder.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public const int HttpPort = 18088;
        public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "livecut-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        public static readonly string ConfigPath = Path.Combine(DataFolder, "LiveCUT", "config.ini");

        public readonly string StatePath = Path.Combine(DataFolder, "state.xml");
        public readonly MixerStandIn.MixerStandIn Mixer;
        public MainForm Form { get; private set; }

        static Harness()
        {
            // Mono takes the application-data folder from XDG_CONFIG_HOME, Windows from APPDATA.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataFolder);
            Environment.SetEnvironmentVariable("APPDATA", DataFolder);
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            var uiThread = new Thread(() =>
            {
                foreach (var work in UiWork.GetConsumingEnumerable()) work();
            }) { IsBackground = true };
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts to the first thread that used Windows
        /// Forms, so every window of the tests lives on this one thread, as in the program.
        /// </summary>
        private static readonly BlockingCollection<Action> UiWork = new BlockingCollection<Action>();

        public static void OnUiThread(Action test)
        {
            ExceptionDispatchInfo failure = null;
            using var done = new ManualResetEventSlim();
            UiWork.Add(() =>
            {
                try { test(); }
                catch (Exception ex) { failure = ExceptionDispatchInfo.Capture(ex); }
                finally { done.Set(); }
            });
            done.Wait();
            failure?.Throw();
        }

        /// <param name="configure">Changes to the program's default config, written to config.ini; null leaves the file as it is.</param>
        public Harness(Action<AppConfig> configure, bool startMixer = true)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "state.xml"), StatePath, true);
            if (configure != null) WriteConfig(configure);
            if (startMixer)
            {
                Mixer = new MixerStandIn.MixerStandIn(StatePath, HttpPort);
                Mixer.Start();
            }
        }

        /// <summary>
        /// The program writes its defaults (no config.ini), then these changes are saved over them.
        /// </summary>
        public static void WriteConfig(Action<AppConfig> configure)
        {
            File.Delete(ConfigPath);
            var manager = new ConfigManager.ConfigManager();
            manager.LoadConfig();
            manager.CurrentConfig.VMixPort = HttpPort;
            configure(manager.CurrentConfig);
            manager.SaveConfig();
        }

        /// <summary>
        /// The example state's inputs: Mic1 7, Mic2 8, Cam1..Cam6 1..6.
        /// </summary>
        public static void AssignInputs(AppConfig config)
        {
            config.Microphones[0].InputNumber = 7;
            config.Microphones[1].InputNumber = 8;
            for (int i = 0; i < 6; i++) config.Cameras[i].InputNumber = i + 1;
        }

        public MainForm Open()
        {
            Form = new MainForm();
            Form.Show();
            return Form;
        }

        public MainForm OpenConnected()
        {
            Open();
            PumpUntil(() => Get<ComboBox>("comboBoxMic1").Items.Count > 0);
            return Form;
        }

        public void PumpUntil(Func<bool> condition, int timeoutMs = 8000)
        {
            var deadline = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "The window did not reach the expected state in time.");
                Pump();
            }
        }

        public void PumpFor(int milliseconds)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until) Pump();
        }

        public void Pump()
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        public AppController Controller => Get<AppController>("_appController");

        public T Get<T>(string field) => (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public void Call(string method, params object[] args) =>
            typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);

        /// <summary>
        /// Moves a slider as the user would: its value, then its Scroll handler.
        /// </summary>
        public void Slide(string trackBar, int value, string handler = "TrackBarParameter_Scroll")
        {
            var tb = Get<TrackBar>(trackBar);
            tb.Value = value;
            Call(handler, tb, EventArgs.Empty);
        }

        /// <summary>
        /// Sets both meters of a mixer input to a linear level.
        /// </summary>
        public void SetLevel(int input, double linear) => EditState(vmix =>
        {
            var element = vmix.Element("inputs").Elements("input").Single(i => (int)i.Attribute("number") == input);
            element.SetAttributeValue("meterF1", linear.ToString(System.Globalization.CultureInfo.InvariantCulture));
            element.SetAttributeValue("meterF2", linear.ToString(System.Globalization.CultureInfo.InvariantCulture));
        });

        public void EditState(Action<XElement> edit)
        {
            var doc = XDocument.Load(StatePath);
            edit(doc.Root);
            doc.Save(StatePath);
        }

        /// <summary>
        /// Runs show, answers the first message box it opens and returns that box's caption (null
        /// when none opened).
        /// </summary>
        public static string AnswerMessageBox(DialogResult answer, Action show)
        {
            string caption = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                caption = box.Text;
                box.DialogResult = answer;
            };
            timer.Start();
            show();
            return caption;
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                AnswerMessageBox(DialogResult.No, Form.Close);
                Form.Dispose();
            }
            Mixer?.Dispose();
        }
    }
}
