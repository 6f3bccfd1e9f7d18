using System.Collections.Generic;
using System.Windows.Forms;

namespace LiveCUT.ConfigManager
{
    /// <summary>
    /// Настройки приложения, которые ConfigManager читает из config.ini и записывает обратно.
    /// Значения по умолчанию совпадают с начальными положениями ползунков главного окна.
    /// </summary>
    public class AppConfig
    {
        public string VMixHost { get; set; } = "127.0.0.1";
        /// <summary>
        /// Порт XML API (HTTP); TCP API всегда использует 8099.
        /// </summary>
        public int VMixPort { get; set; } = 8088;
        public bool AutoDirectorEnabled { get; set; }

        public List<MicrophoneConfig> Microphones { get; set; } = new List<MicrophoneConfig>();
        public List<CameraConfig> Cameras { get; set; } = new List<CameraConfig>();

        public double AutoThresholdOffsetDb { get; set; } = 10.0;
        /// <summary>
        /// Времена анализа звука, мс.
        /// </summary>
        public int PreAttackTime { get; set; } = 200;
        public int AttackTime { get; set; } = 300;
        public int PreReleaseTime { get; set; } = 300;
        public int ReleaseTime { get; set; } = 2000;

        /// <summary>
        /// Времена переключения камер, сек.
        /// </summary>
        public int WideMinTime { get; set; } = 3;
        public int CloseupMinTime { get; set; } = 1;
        public int CloseupMaxTime { get; set; } = 20;
        public int WideMaxTime { get; set; } = 60;

        public int Cam1v4PriorityPercent { get; set; } = 50;
        public int Cam2v5PriorityPercent { get; set; } = 50;
        public int Cam3v6PriorityPercent { get; set; } = 50;

        public int? WindowLeft { get; set; }
        public int? WindowTop { get; set; }
        public int WindowWidth { get; set; } = 1200;
        public int WindowHeight { get; set; } = 960;
        public FormWindowState WindowState { get; set; } = FormWindowState.Normal;
    }

    public class MicrophoneConfig
    {
        public string Name { get; set; } = "";
        public int InputNumber { get; set; }
        public double ThresholdDb { get; set; } = -35.0;
    }

    public class CameraConfig
    {
        public string Name { get; set; } = "";
        public int InputNumber { get; set; }
        public CameraType Type { get; set; }
    }
}
