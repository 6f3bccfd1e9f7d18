using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using LiveCUT.UI;
using LiveCUT.VMixConnector;
using Xunit;

namespace LiveCUT.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StatusBarShowsConnectionMixerVersionAndCpu() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(Harness.AssignInputs);
            h.Open();
            var connection = h.Get<ToolStripStatusLabel>("toolStripStatusLabelConnection");
            var cpu = h.Get<ToolStripStatusLabel>("toolStripStatusLabelCpuUsage");

            // The CPU label reads "CPU: -%" until its first reading, so the test waits for both
            // labels.
            h.PumpUntil(() => connection.Text == "Подключено к vMix" && cpu.Text != "CPU: -%");

            Assert.Equal("Версия vMix: 27.0.0.49", h.Get<ToolStripStatusLabel>("toolStripStatusLabelVmixVersion").Text);
            // Either decimal separator is accepted, so the check holds under any culture; one
            // digit follows it.
            Assert.Matches(@"^CPU: \d+[.,]\d%$", cpu.Text);
        });

        [Fact]
        public void WithoutMixerTheStatusBarSaysSoAndInputBoxesStayEmpty() => Harness.OnUiThread(() =>
        {
            // Nothing listens on HttpPort, so reading the XML API fails.
            using var h = new Harness(Harness.AssignInputs, startMixer: false);
            h.Open();
            var connection = h.Get<ToolStripStatusLabel>("toolStripStatusLabelConnection");

            h.PumpUntil(() => connection.Text == "Нет подключения к vMix");

            Assert.Equal("Не удалось подключиться к XML API vMix.", h.Controller.VmixLastError);
            Assert.Empty(h.Get<ComboBox>("comboBoxCam1").Items);
            Assert.Equal("-- dB", h.Get<Label>("labelMic1Level").Text);
        });

        [Fact]
        public void InputBoxesListMixerInputsAndMic1MeterFollowsTheChosenInput() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(config => { });
            h.OpenConnected();
            var mic1 = h.Get<ComboBox>("comboBoxMic1");
            Assert.Equal(9, mic1.Items.Count); // the placeholder and the mixer's eight inputs

            mic1.SelectedItem = mic1.Items.OfType<VMixInput>().Single(i => i.Number == 7);
            var meter = h.Get<VUMeter>("vuMeterMic1");
            // 20·log10(0.316) ≈ -10.0 dB; the label shows it with one decimal.
            double level = 20 * Math.Log10(0.316);
            h.PumpUntil(() => Math.Abs(meter.ValueDb - level) < 0.01);
            Assert.Equal($"{level:F1} dB", h.Get<Label>("labelMic1Level").Text);

            h.EditState(vmix => vmix.Element("inputs").Add(new System.Xml.Linq.XElement("input",
                new System.Xml.Linq.XAttribute("key", "new-input"), new System.Xml.Linq.XAttribute("number", 9), new System.Xml.Linq.XAttribute("title", "Cam7"))));
            h.Get<Button>("btnRefreshInputs").PerformClick();
            h.PumpUntil(() => mic1.Items.Count == 10);
            // After the refresh Mic1 is still on input 7.
            Assert.Equal(7, ((VMixInput)mic1.SelectedItem).Number);
        });

        [Fact]
        public void MicStatusGoesThroughItsStatesAtTheSlidersTimes() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(config =>
            {
                Harness.AssignInputs(config);
                // The pre times are set to 100 ms and the sliders below to 600 ms; the
                // transitional states then last long enough for the 10 ms pump loop to catch them.
                config.PreAttackTime = config.PreReleaseTime = 100;
            });
            // Silence before opening, so the microphone starts out inactive.
            h.SetLevel(7, 0);
            h.OpenConnected();
            h.Slide("trackBarAttackTime", 600);
            h.Slide("trackBarReleaseTime", 600);
            var status = h.Get<Label>("labelMic1Status");
            h.PumpUntil(() => status.Text == "Неактивен");

            var seen = new System.Collections.Generic.List<string> { status.Text };
            // Only changes are appended, so seen holds the sequence of distinct states.
            void Record() { if (seen.Last() != status.Text) seen.Add(status.Text); }
            h.SetLevel(7, 0.316);
            h.PumpUntil(() => { Record(); return status.Text == "Активен"; });
            h.SetLevel(7, 0);
            h.PumpUntil(() => { Record(); return status.Text == "Неактивен"; });

            Assert.Equal(new[] { "Неактивен", "Начинает", "Активен", "Завершает", "Неактивен" }, seen);
        });

        [Fact]
        public void AutoThresholdSetsThresholdFromCrosstalkPeaksAndShowsIt() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(Harness.AssignInputs);
            h.SetLevel(7, 0.316);   // Mic1 speaks at -10 dB
            h.SetLevel(8, 0.0316);  // Mic2 picks it up at -30 dB
            h.OpenConnected();
            var button = h.Get<Button>("btnAutoThreshold");

            button.PerformClick();
            Assert.Equal("Остановить автонастройку", button.Text);
            // Mic1 dominates for 600 ms, so Mic2's crosstalk peak is collected.
            h.PumpFor(600);
            h.SetLevel(7, 0.0316);  // nobody dominates: the crosstalk episode ends
            // -20 matches Mic2's -30 dB crosstalk peak plus the default AutoThresholdOffsetDb of
            // 10 dB.
            h.PumpUntil(() => h.Get<TrackBar>("trackBarMic2Threshold").Value == -20);

            Assert.Equal(-20.0, h.Get<VUMeter>("vuMeterMic2").ThresholdDb, 1);
            button.PerformClick();
            Assert.Equal("Автонастройка порогов", button.Text);
            // After autotune stops, the new threshold is in the controller's config as well as on
            // the slider and meter.
            Assert.Equal(-20.0, h.Controller.Config.Microphones[1].ThresholdDb, 1);
        });

        [Fact]
        public void InManualModeCamButtonsCutToTheirInputAndMarkTheActiveOne() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(config =>
            {
                Harness.AssignInputs(config);
                // Cam5 gets input 0, so its button is expected to fail with an error box and no
                // cut.
                config.Cameras[4].InputNumber = 0;
            });
            h.OpenConnected();
            var cam1 = h.Get<Button>("buttonCam1");
            var cam2 = h.Get<Button>("buttonCam2");

            cam2.PerformClick();
            // A border of 2 marks the active camera button; the others keep 1.
            h.PumpUntil(() => h.Mixer.ActiveInput == 2 && cam2.FlatAppearance.BorderSize == 2);
            Assert.Equal(1, cam1.FlatAppearance.BorderSize);

            // The error box opens inside PerformClick, and AnswerMessageBox closes it with OK; the
            // mixer stays on input 2.
            string caption = Harness.AnswerMessageBox(DialogResult.OK, h.Get<Button>("buttonCam5").PerformClick);
            Assert.Equal("Ошибка переключения", caption);
            Assert.Equal(2, h.Mixer.ActiveInput);
        });

        [Fact]
        public void AutoModeCutsToTheSpeakerAndAHandCutOnTheMixerTurnsItOff() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(config =>
            {
                Harness.AssignInputs(config);
                config.AutoDirectorEnabled = true;
                config.WideMinTime = 1;
                // With Cam1v4PriorityPercent at 100, short speech timings and Mic2 silent, the
                // first automatic cut is expected to go to input 1.
                config.Cam1v4PriorityPercent = 100;
                config.PreAttackTime = config.AttackTime = 100;
            });
            h.SetLevel(8, 0);
            h.Open();
            var mode = h.Get<Button>("buttonToggleAutoDirector");
            h.PumpUntil(() => mode.Text == "АВТО" && h.Mixer.ActiveInput == 1);
            h.PumpUntil(() => h.Get<TextBox>("textBoxCloseupMaxTimeDisplay").Text.EndsWith(" сек"));

            using (var client = new TcpClient("127.0.0.1", MixerStandIn.MixerStandIn.TcpPort))
            {
                var cut = Encoding.UTF8.GetBytes("FUNCTION CUT Input=5\r\n");
                client.GetStream().Write(cut, 0, cut.Length);
                client.GetStream().Read(new byte[64], 0, 64);
            }
            // The program sees an active input it did not cut and turns auto mode off.
            h.PumpUntil(() => mode.Text == "РУЧНОЙ");

            // One click switches back to auto mode straight away.
            mode.PerformClick();
            Assert.Equal("АВТО", mode.Text);
        });
    }
}
