/*
 * Runs the main form on a UI thread through Harness and checks the settings round trip. Values are
 * written to the INI at Harness.ConfigPath and read back by a second Harness started on the same
 * file. Reload and close both prompt before discarding unsaved slider changes, and
 * AnswerMessageBox answers the prompt and returns its caption. The VU meter test is started from
 * the menu. Harnesses built with startMixer false run without a mixer, and OpenConnected is used
 * where the camera combo boxes need the mixer's input list.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LiveCUT.UI;
using LiveCUT.VMixConnector;
using Xunit;

namespace LiveCUT.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void FirstStartWritesAndShowsTheDefaults() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(null, startMixer: false);
            // Deleting the file makes Open take the first-start path, which writes default
            // sections for two microphones and six cameras.
            File.Delete(Harness.ConfigPath);
            h.Open();

            string ini = File.ReadAllText(Harness.ConfigPath);
            Assert.Equal(2, Regex.Matches(ini, @"^\[Microphone\d\]", RegexOptions.Multiline).Count);
            Assert.Equal(6, Regex.Matches(ini, @"^\[Camera\d\]", RegexOptions.Multiline).Count);
            Assert.Equal(3, h.Get<TrackBar>("trackBarWideMinTime").Value);
            Assert.Equal(2000, h.Get<TrackBar>("trackBarReleaseTime").Value);
            Assert.Equal(-35, h.Get<TrackBar>("trackBarMic1Threshold").Value);
        });

        [Fact]
        public void SavedSlidersAndInputsComeBackOnTheNextStart() => Harness.OnUiThread(() =>
        {
            using (var h = new Harness(config => { }))
            {
                h.OpenConnected();
                var cam1 = h.Get<ComboBox>("comboBoxCam1");
                // Picks mixer input 4 for Cam1, which exists only because the form is connected
                // and has listed the inputs.
                cam1.SelectedItem = cam1.Items.OfType<VMixInput>().Single(i => i.Number == 4);
                h.Slide("trackBarCloseupMaxTime", 45);
                h.Slide("trackBarMic2Threshold", -22);
                // The save button text ends with "*" while changes are unsaved, and saving clears
                // HasUnsavedChanges.
                Assert.EndsWith("*", h.Get<Button>("buttonSaveSettings").Text);

                h.Get<Button>("buttonSaveSettings").PerformClick();
                Assert.False(h.Controller.HasUnsavedChanges);
            }

            string ini = File.ReadAllText(Harness.ConfigPath);
            Assert.Contains("CloseupMaxTime=45", ini);
            Assert.Contains("ThresholdDb=-22", ini);
            // In the saved file, InputNumber=4 comes right after the Name line of the Camera1
            // section.
            Assert.Matches(@"\[Camera1\]\r?\nName=[^\n]*\nInputNumber=4", ini);

            using var next = new Harness(null);
            next.OpenConnected();
            Assert.Equal(45, next.Get<TrackBar>("trackBarCloseupMaxTime").Value);
            // The saved mic 2 threshold reaches the VU meter itself, not only its slider.
            Assert.Equal(-22, next.Get<VUMeter>("vuMeterMic2").ThresholdDb);
            Assert.Equal(4, ((VMixInput)next.Get<ComboBox>("comboBoxCam1").SelectedItem).Number);
        });

        [Fact]
        public void ReloadShowsTheEditedFileAndAsksFirstWhenChangesAreUnsaved() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(config => { }, startMixer: false);
            h.Open();
            // The file is edited behind the open form, so only a reload can show WideMaxTime 90.
            File.WriteAllText(Harness.ConfigPath, File.ReadAllText(Harness.ConfigPath).Replace("WideMaxTime=60", "WideMaxTime=90"));

            h.Slide("trackBarAttackTime", 700);
            // Cancel on the unsaved-changes prompt aborts the reload: the old 60 stays, and the
            // unsaved attack of 700 is kept in the config.
            Assert.Equal("Несохраненные изменения", Harness.AnswerMessageBox(DialogResult.Cancel, () => h.Call("OnReloadMenuItemClick", null, EventArgs.Empty)));
            Assert.Equal(60, h.Get<TrackBar>("trackBarWideMaxTime").Value);
            Assert.Equal(700, h.Controller.Config.AttackTime);

            // This reload path shows two message boxes, answered by the nested helpers. Afterwards
            // the file's 90 and the default attack of 300 show, and nothing is left unsaved.
            Harness.AnswerMessageBox(DialogResult.No, () =>
                Harness.AnswerMessageBox(DialogResult.OK, () => h.Call("OnReloadMenuItemClick", null, EventArgs.Empty)));
            Assert.Equal(90, h.Get<TrackBar>("trackBarWideMaxTime").Value);
            Assert.Equal(300, h.Get<TrackBar>("trackBarAttackTime").Value);
            Assert.False(h.Controller.HasUnsavedChanges);
        });

        [Fact]
        public void WindowGeometryComesBackAndClosingWithUnsavedChangesAsks() => Harness.OnUiThread(() =>
        {
            using (var h = new Harness(config => { }, startMixer: false))
            {
                h.Open();
                h.Form.Bounds = new System.Drawing.Rectangle(40, 30, 1000, 700);
                // Pumping messages lets the form take in its new bounds before Close, so the next
                // start restores the same rectangle.
                h.Pump();
                h.Form.Close();
            }
            using (var next = new Harness(null, startMixer: false))
            {
                next.Open();
                Assert.Equal(new System.Drawing.Rectangle(40, 30, 1000, 700), next.Form.Bounds);

                next.Slide("trackBarWideMinTime", 5);
                // Cancel on the close prompt keeps the form open and visible.
                Assert.Equal("Несохраненные изменения", Harness.AnswerMessageBox(DialogResult.Cancel, next.Form.Close));
                Assert.True(next.Form.Visible);
            }
        });

        [Fact]
        public void VuTestRunsFromTheMenuAndTheMetersFollowTheMixerAgain() => Harness.OnUiThread(() =>
        {
            using var h = new Harness(Harness.AssignInputs);
            h.OpenConnected();
            var meter = h.Get<VUMeter>("vuMeterMic1");
            var testItem = h.Get<MenuStrip>("menuStrip").Items.OfType<ToolStripMenuItem>().Single()
                .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Тест VU-метров");

            // The VU test ends in a message box answered OK, and after it the meter must follow
            // the mixer again.
            Harness.AnswerMessageBox(DialogResult.OK, testItem.PerformClick);

            // The target is the mixer's linear 0.316 as dB: 20 × log10(0.316) ≈ -10.0. Messages
            // are pumped until the meter is within 0.01 dB of it.
            double level = 20 * Math.Log10(0.316);
            h.PumpUntil(() => Math.Abs(meter.ValueDb - level) < 0.01);
        });
    }
}
