/*
 * Drives the audio state machine, camera director, vMix state poller, TCP command client and INI
 * loader through short scripted scenarios and checks what each one yields. Tests that need a mixer
 * use Harness, which serves mixer state on Harness.HttpPort and exposes the input it was last cut
 * to as Mixer.ActiveInput. The command-reply test instead runs its own loopback listener. Each
 * test builds a fresh AppConfig, so timing values are set per scenario.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LiveCUT.AudioAnalyzer;
using LiveCUT.ConfigManager;
using LiveCUT.VMixConnector;
using Xunit;

namespace LiveCUT.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Every ProcessLevels and DecideAndSwitchCamera call is told that 100 ms passed, so a
        /// count of calls is a duration: four calls are 400 ms.
        /// </summary>
        private static readonly TimeSpan Tick = TimeSpan.FromMilliseconds(100);

        [Fact]
        public void AttackFallsBackOnOneQuietTickAndANewSpeakerTakesOverAFadingOne()
        {
            // PreAttackTime plus AttackTime is 400 ms, which is exactly four ticks. ReleaseTime is
            // 2000 ms, so one silent tick can only start a release.
            var config = new AppConfig { PreAttackTime = 100, AttackTime = 300, PreReleaseTime = 100, ReleaseTime = 2000 };
            var audio = new AudioProcessor();

            // One loud tick at -10 dB puts mic 1 into Attack. The next tick at -35, which equals
            // the -35 values passed beside it, drops mic 1 straight back to Inactive.
            Assert.Equal(MicrophoneStatus.Attack, audio.ProcessLevels(-10, -100, -35, -35, config, Tick).Mic1Status);
            Assert.Equal(MicrophoneStatus.Inactive, audio.ProcessLevels(-35, -100, -35, -35, config, Tick).Mic1Status);

            // Four loud ticks give the full 400 ms of pre-attack and attack, so mic 1 must end up
            // Active.
            for (int i = 0; i < 4; i++) audio.ProcessLevels(-10, -100, -35, -35, config, Tick);
            Assert.True(audio.IsMic1Active());
            Assert.Equal(MicrophoneStatus.Release, audio.ProcessLevels(-100, -100, -35, -35, config, Tick).Mic1Status);

            // Mic 2 rises while mic 1 is still in Release. In that same tick mic 1 goes Inactive
            // and mic 2 becomes Active without passing through Attack.
            var handover = audio.ProcessLevels(-100, -10, -35, -35, config, Tick);
            Assert.Equal((MicrophoneStatus.Inactive, MicrophoneStatus.Active), (handover.Mic1Status, handover.Mic2Status));
        }

        [Fact]
        public async Task DirectorForcesTheWideShotAfterCloseupMaxTimeAndHoldsItWhileTheSameSpeakerTalks()
        {
            using var h = new Harness(null);
            // CloseupMaxTime 0 makes a closeup overrun its limit on the first tick.
            // Cam3v6PriorityPercent 100 makes the wide camera the only fallback choice.
            var config = new AppConfig { VMixPort = Harness.HttpPort, CloseupMinTime = 0, CloseupMaxTime = 0, WideMaxTime = 60, Cam3v6PriorityPercent = 100 };
            config.Cameras.Add(new CameraConfig { Name = "Cam1", InputNumber = 1, Type = CameraType.CloseupLead });
            config.Cameras.Add(new CameraConfig { Name = "Cam3", InputNumber = 3, Type = CameraType.Wide });
            using var client = new VMixClient(config);
            Assert.True(await client.ConnectAsync());
            var director = new CameraDirector.CameraDirector(client);

            // Mic 1 is speaking with closeup input 1 on air. Because the closeup time is already
            // used up, the director cuts to wide input 3, and the mixer confirms the cut.
            Assert.True(await director.DecideAndSwitchCamera(config, MicrophoneStatus.Active, MicrophoneStatus.Inactive, 1, Tick));
            Assert.Equal(3, h.Mixer.ActiveInput);
            // The same speaker is still talking with the wide on air, so no cut is made. The wide
            // countdown has just started from WideMaxTime: 60 s minus one 100 ms tick.
            Assert.False(await director.DecideAndSwitchCamera(config, MicrophoneStatus.Active, MicrophoneStatus.Inactive, 3, Tick));
            Assert.True(director.WideMaxTimeCountdown > TimeSpan.FromSeconds(59));

            director.ResetState();
            // With state reset, silence and nothing on air (input 0), the director still makes a
            // cut.
            Assert.True(await director.DecideAndSwitchCamera(config, MicrophoneStatus.Inactive, MicrophoneStatus.Inactive, 0, Tick));

            // After the wide camera is removed, silence no longer causes a cut, so the mixer stays
            // on input 3.
            config.Cameras.RemoveAt(1);
            director.ResetState();
            Assert.False(await director.DecideAndSwitchCamera(config, MicrophoneStatus.Inactive, MicrophoneStatus.Inactive, 0, Tick));
            Assert.Equal(3, h.Mixer.ActiveInput);
        }

        [Fact]
        public async Task PollingDropsInputsWithoutNumberOrKeyAndReadsBadMetersAsSilence()
        {
            using var h = new Harness(null);
            // Changes the XML the harness serves before the first poll, so the client parses the
            // broken attributes.
            h.EditState(vmix =>
            {
                var inputs = vmix.Element("inputs").Elements("input").ToList();
                // An empty key on input 1 and number 0 on input 2 both drop those inputs, which
                // leaves inputs 3 to 8.
                inputs[0].SetAttributeValue("key", "");
                inputs[1].SetAttributeValue("number", "0");
                // Input 7 gets meters that cannot be parsed, and it reads as -100 dB silence.
                inputs[6].SetAttributeValue("meterF1", "loud");
                inputs[6].SetAttributeValue("meterF2", "");
            });
            using var client = new VMixClient(new AppConfig { VMixPort = Harness.HttpPort });

            await client.UpdateStateAsync();

            Assert.Equal(new[] { 3, 4, 5, 6, 7, 8 }, client.GetInputs().Select(i => i.Number));
            Assert.Equal(-100.0, client.GetInputAudioLevel(7));
            // Input 8 keeps its meter. The expected value converts a linear 0.0056 to dB: 20 ×
            // log10(0.0056) ≈ -45.04, checked to six decimals.
            Assert.Equal(20 * Math.Log10(0.0056), client.GetInputAudioLevel(8), 6);
        }

        [Fact]
        public async Task CommandRepliesAreReadToTheirLineEndAndALostConnectionGivesAnEmptyReply()
        {
            // Port 0 lets the OS pick a free port, which is read back when the client is pointed
            // at it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var mixer = Task.Run(async () =>
            {
                using var connection = await listener.AcceptTcpClientAsync();
                var reader = new StreamReader(connection.GetStream());
                var stream = connection.GetStream();
                await reader.ReadLineAsync();
                // The first reply arrives in two writes 200 ms apart, 11 and 12 bytes long. The
                // client must keep reading until CRLF to return the whole line.
                await stream.WriteAsync(Encoding.UTF8.GetBytes("FUNCTION OK"), 0, 11);
                await Task.Delay(200);
                await stream.WriteAsync(Encoding.UTF8.GetBytes(" Completed\r\n"), 0, 12);
                await reader.ReadLineAsync();
                await stream.WriteAsync(Encoding.UTF8.GetBytes("FUNCTION ER Unknown\r\n"), 0, 21);
                // The third command is read but never answered. Disposing the connection closes
                // it, so the client returns an empty string.
                await reader.ReadLineAsync();
            });
            using var client = new TcpApiClient();
            client.SetVMixAddress("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);

            Assert.Equal("FUNCTION OK Completed", await client.SendCommandAsync("FUNCTION CUT Input=1"));
            Assert.Equal("FUNCTION ER Unknown", await client.SendCommandAsync("FUNCTION CUT Input=9"));
            Assert.Equal("", await client.SendCommandAsync("FUNCTION CUT Input=2"));
            // Awaiting the listener task surfaces any exception thrown inside the fake mixer.
            await mixer;
            listener.Stop();
        }

        [Fact]
        public void ConfigFileOrdersSectionsByNumberAndIgnoresBadWindowValues()
        {
            Harness.WriteConfig(config => { });
            // The "; VMixPort=1" line is a comment, so the default 8088 stays. TRUE and "wide"
            // parse regardless of case. "[ Camera2 ]" is recognised despite its spaces. Camera2
            // sorts before Camera10 by number, and the unknown type falls back to CloseupLead.
            File.WriteAllText(Harness.ConfigPath, string.Join("\n",
                "[General]", "VMixHost=studio", "; VMixPort=1", "AutoDirectorEnabled=TRUE",
                "[Camera10]", "Name=Ten", "InputNumber=10", "Type=wide",
                "[ Camera2 ]", "Name=Two", "Type=NoSuchType",
                "[Microphone1]", "Name=Mic1", "ThresholdDb=-41.5",
                "[WindowState]", "WindowWidth=90", "WindowState=Minimized", "WindowLeft=15"));
            var manager = new ConfigManager.ConfigManager();

            manager.LoadConfig();

            var config = manager.CurrentConfig;
            Assert.Equal(("studio", 8088, true), (config.VMixHost, config.VMixPort, config.AutoDirectorEnabled));
            Assert.Equal(new[] { "Two", "Ten" }, config.Cameras.Select(c => c.Name));
            Assert.Equal((CameraType.CloseupLead, CameraType.Wide), (config.Cameras[0].Type, config.Cameras[1].Type));
            Assert.Equal(-41.5, config.Microphones.Single().ThresholdDb);
            // WindowWidth 90 and a Minimized state are rejected, giving 1200 and Normal.
            // WindowLeft 15 is kept, and the absent WindowTop stays null.
            Assert.Equal((1200, FormWindowState.Normal, (int?)15, (int?)null), (config.WindowWidth, config.WindowState, config.WindowLeft, config.WindowTop));
        }
    }
}
