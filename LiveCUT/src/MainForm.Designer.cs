using System.Windows.Forms;

namespace LiveCUT
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds every control, keeping layout suspended until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelVmixVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCpuUsage = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxInputAssignments = new System.Windows.Forms.GroupBox();
            this.comboBoxMic2 = new System.Windows.Forms.ComboBox();
            this.labelMic2 = new System.Windows.Forms.Label();
            this.comboBoxMic1 = new System.Windows.Forms.ComboBox();
            this.labelMic1 = new System.Windows.Forms.Label();
            this.comboBoxCam3 = new System.Windows.Forms.ComboBox();
            this.labelCam3 = new System.Windows.Forms.Label();
            this.comboBoxCam2 = new System.Windows.Forms.ComboBox();
            this.labelCam2 = new System.Windows.Forms.Label();
            this.comboBoxCam1 = new System.Windows.Forms.ComboBox();
            this.labelCam1 = new System.Windows.Forms.Label();
            this.labelCam4 = new System.Windows.Forms.Label();
            this.comboBoxCam4 = new System.Windows.Forms.ComboBox();
            this.labelCam5 = new System.Windows.Forms.Label();
            this.comboBoxCam5 = new System.Windows.Forms.ComboBox();
            this.labelCam6 = new System.Windows.Forms.Label();
            this.comboBoxCam6 = new System.Windows.Forms.ComboBox();
            this.groupBoxTimers = new System.Windows.Forms.GroupBox();
            this.textBoxWideMaxTimeDisplay = new System.Windows.Forms.TextBox();
            this.labelWideMaxTimeDisplay = new System.Windows.Forms.Label();
            this.textBoxCloseupMaxTimeDisplay = new System.Windows.Forms.TextBox();
            this.labelCloseupMaxTimeDisplay = new System.Windows.Forms.Label();
            this.groupBoxOperatingMode = new System.Windows.Forms.GroupBox();
            this.buttonToggleAutoDirector = new System.Windows.Forms.Button();
            this.groupBoxMicVisualization = new System.Windows.Forms.GroupBox();
            this.vuMeterMic2 = new LiveCUT.UI.VUMeter();
            this.vuMeterMic1 = new LiveCUT.UI.VUMeter();
            this.labelMic2ThresholdValue = new System.Windows.Forms.Label();
            this.labelMic1ThresholdValue = new System.Windows.Forms.Label();
            this.trackBarMic2Threshold = new System.Windows.Forms.TrackBar();
            this.trackBarMic1Threshold = new System.Windows.Forms.TrackBar();
            this.labelMic2Level = new System.Windows.Forms.Label();
            this.labelMic1Level = new System.Windows.Forms.Label();
            this.labelMic2Status = new System.Windows.Forms.Label();
            this.labelMic1Status = new System.Windows.Forms.Label();
            this.labelMic2Viz = new System.Windows.Forms.Label();
            this.labelMic1Viz = new System.Windows.Forms.Label();
            this.btnAutoThreshold = new System.Windows.Forms.Button();
            this.groupBoxParameters = new System.Windows.Forms.GroupBox();
            this.labelReleaseTimeValue = new System.Windows.Forms.Label();
            this.labelPreReleaseTimeValue = new System.Windows.Forms.Label();
            this.labelAttackTimeValue = new System.Windows.Forms.Label();
            this.labelPreAttackTimeValue = new System.Windows.Forms.Label();
            this.trackBarReleaseTime = new System.Windows.Forms.TrackBar();
            this.trackBarPreReleaseTime = new System.Windows.Forms.TrackBar();
            this.trackBarAttackTime = new System.Windows.Forms.TrackBar();
            this.trackBarPreAttackTime = new System.Windows.Forms.TrackBar();
            this.labelReleaseTime = new System.Windows.Forms.Label();
            this.labelPreReleaseTime = new System.Windows.Forms.Label();
            this.labelAttackTime = new System.Windows.Forms.Label();
            this.labelPreAttackTime = new System.Windows.Forms.Label();
            this.labelMicStateParams = new System.Windows.Forms.Label();
            this.labelWideMaxTimeValue = new System.Windows.Forms.Label();
            this.labelCloseupMaxTimeValue = new System.Windows.Forms.Label();
            this.labelCloseupMinTimeValue = new System.Windows.Forms.Label();
            this.labelWideMinTimeValue = new System.Windows.Forms.Label();
            this.trackBarWideMaxTime = new System.Windows.Forms.TrackBar();
            this.trackBarCloseupMaxTime = new System.Windows.Forms.TrackBar();
            this.trackBarCloseupMinTime = new System.Windows.Forms.TrackBar();
            this.trackBarWideMinTime = new System.Windows.Forms.TrackBar();
            this.labelWideMaxTime = new System.Windows.Forms.Label();
            this.labelCloseupMaxTime = new System.Windows.Forms.Label();
            this.labelCloseupMinTime = new System.Windows.Forms.Label();
            this.labelWideMinTime = new System.Windows.Forms.Label();
            this.labelCameraSwitchParams = new System.Windows.Forms.Label();
            this.groupBoxActiveCamera = new System.Windows.Forms.GroupBox();
            this.buttonCam6 = new System.Windows.Forms.Button();
            this.buttonCam5 = new System.Windows.Forms.Button();
            this.buttonCam4 = new System.Windows.Forms.Button();
            this.buttonCam3 = new System.Windows.Forms.Button();
            this.buttonCam2 = new System.Windows.Forms.Button();
            this.buttonCam1 = new System.Windows.Forms.Button();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.groupBoxActions = new System.Windows.Forms.GroupBox();
            this.btnRefreshInputs = new System.Windows.Forms.Button();
            this.groupBoxCameraPriorities = new System.Windows.Forms.GroupBox();
            this.labelCam1PriorityName = new System.Windows.Forms.Label();
            this.labelCam1PriorityValue = new System.Windows.Forms.Label();
            this.trackBarCam1v4Priority = new System.Windows.Forms.TrackBar();
            this.labelCam4PriorityValue = new System.Windows.Forms.Label();
            this.labelCam4PriorityName = new System.Windows.Forms.Label();
            this.labelCam2PriorityName = new System.Windows.Forms.Label();
            this.labelCam2PriorityValue = new System.Windows.Forms.Label();
            this.trackBarCam2v5Priority = new System.Windows.Forms.TrackBar();
            this.labelCam5PriorityValue = new System.Windows.Forms.Label();
            this.labelCam5PriorityName = new System.Windows.Forms.Label();
            this.labelCam3PriorityName = new System.Windows.Forms.Label();
            this.labelCam3PriorityValue = new System.Windows.Forms.Label();
            this.trackBarCam3v6Priority = new System.Windows.Forms.TrackBar();
            this.labelCam6PriorityValue = new System.Windows.Forms.Label();
            this.labelCam6PriorityName = new System.Windows.Forms.Label();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTestVU = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();

            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.groupBoxInputAssignments.SuspendLayout();
            this.groupBoxTimers.SuspendLayout();
            this.groupBoxOperatingMode.SuspendLayout();
            this.groupBoxMicVisualization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMic2Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMic1Threshold)).BeginInit();
            this.groupBoxParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarReleaseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPreReleaseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAttackTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPreAttackTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWideMaxTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCloseupMaxTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCloseupMinTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWideMinTime)).BeginInit();
            this.groupBoxActiveCamera.SuspendLayout();
            this.groupBoxActions.SuspendLayout();
            this.groupBoxCameraPriorities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCam1v4Priority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCam2v5Priority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCam3v6Priority)).BeginInit();
            this.SuspendLayout();

            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1176, 24);
            this.menuStrip.TabIndex = 14;
            this.menuStrip.Text = "menuStrip";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSave,
            this.toolStripMenuItemReload,
            this.toolStripMenuItemTestVU,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Text = "Файл";
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Text = "Сохранить настройки";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.OnSaveMenuItemClick);
            // 
            // toolStripMenuItemReload
            // 
            this.toolStripMenuItemReload.Name = "toolStripMenuItemReload";
            this.toolStripMenuItemReload.Text = "Перезагрузить настройки";
            this.toolStripMenuItemReload.Click += new System.EventHandler(this.OnReloadMenuItemClick);
            // 
            // toolStripMenuItemTestVU
            // 
            this.toolStripMenuItemTestVU.Name = "toolStripMenuItemTestVU";
            this.toolStripMenuItemTestVU.Text = "Тест VU-метров";
            this.toolStripMenuItemTestVU.Click += new System.EventHandler(this.buttonTestVU_Click);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Text = "Выход";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.OnExitMenuItemClick);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelConnection,
            this.toolStripStatusLabelVmixVersion,
            this.toolStripStatusLabelCpuUsage});
            this.statusStrip.Location = new System.Drawing.Point(0, 884);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1176, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabelConnection
            // 
            this.toolStripStatusLabelConnection.Name = "toolStripStatusLabelConnection";
            this.toolStripStatusLabelConnection.Size = new System.Drawing.Size(113, 17);
            this.toolStripStatusLabelConnection.Text = "Статус: Отключено";
            // 
            // toolStripStatusLabelVmixVersion
            // 
            this.toolStripStatusLabelVmixVersion.Name = "toolStripStatusLabelVmixVersion";
            this.toolStripStatusLabelVmixVersion.Size = new System.Drawing.Size(997, 17);
            this.toolStripStatusLabelVmixVersion.Spring = true;
            this.toolStripStatusLabelVmixVersion.Text = "Версия vMix: -";
            // 
            // toolStripStatusLabelCpuUsage
            // 
            this.toolStripStatusLabelCpuUsage.Name = "toolStripStatusLabelCpuUsage";
            this.toolStripStatusLabelCpuUsage.Size = new System.Drawing.Size(51, 17);
            this.toolStripStatusLabelCpuUsage.Text = "CPU: -%";
            // 
            // groupBoxInputAssignments
            // 
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxMic2);
            this.groupBoxInputAssignments.Controls.Add(this.labelMic2);
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxMic1);
            this.groupBoxInputAssignments.Controls.Add(this.labelMic1);
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxCam3);
            this.groupBoxInputAssignments.Controls.Add(this.labelCam3);
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxCam2);
            this.groupBoxInputAssignments.Controls.Add(this.labelCam2);
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxCam1);
            this.groupBoxInputAssignments.Controls.Add(this.labelCam1);
            this.groupBoxInputAssignments.Controls.Add(this.labelCam4);
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxCam4);
            this.groupBoxInputAssignments.Controls.Add(this.labelCam5);
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxCam5);
            this.groupBoxInputAssignments.Controls.Add(this.labelCam6);
            this.groupBoxInputAssignments.Controls.Add(this.comboBoxCam6);
            this.groupBoxInputAssignments.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxInputAssignments.Location = new System.Drawing.Point(18, 41);
            this.groupBoxInputAssignments.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxInputAssignments.Name = "groupBoxInputAssignments";
            this.groupBoxInputAssignments.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxInputAssignments.Size = new System.Drawing.Size(380, 280);
            this.groupBoxInputAssignments.TabIndex = 2;
            this.groupBoxInputAssignments.TabStop = false;
            this.groupBoxInputAssignments.Text = "Назначение входов";
            // 
            // comboBoxMic2
            // 
            this.comboBoxMic2.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxMic2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMic2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxMic2.FormattingEnabled = true;
            this.comboBoxMic2.Location = new System.Drawing.Point(165, 243);
            this.comboBoxMic2.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxMic2.Name = "comboBoxMic2";
            this.comboBoxMic2.Size = new System.Drawing.Size(195, 23);
            this.comboBoxMic2.TabIndex = 9;
            this.comboBoxMic2.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // labelMic2
            // 
            this.labelMic2.AutoSize = true;
            this.labelMic2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic2.Location = new System.Drawing.Point(18, 246);
            this.labelMic2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic2.Name = "labelMic2";
            this.labelMic2.Size = new System.Drawing.Size(77, 15);
            this.labelMic2.TabIndex = 8;
            this.labelMic2.Text = "Mic2 (Гость):";
            // 
            // comboBoxMic1
            // 
            this.comboBoxMic1.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxMic1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMic1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxMic1.FormattingEnabled = true;
            this.comboBoxMic1.Location = new System.Drawing.Point(165, 213);
            this.comboBoxMic1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxMic1.Name = "comboBoxMic1";
            this.comboBoxMic1.Size = new System.Drawing.Size(195, 23);
            this.comboBoxMic1.TabIndex = 7;
            this.comboBoxMic1.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // labelMic1
            // 
            this.labelMic1.AutoSize = true;
            this.labelMic1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic1.Location = new System.Drawing.Point(18, 216);
            this.labelMic1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic1.Name = "labelMic1";
            this.labelMic1.Size = new System.Drawing.Size(97, 15);
            this.labelMic1.TabIndex = 6;
            this.labelMic1.Text = "Mic1 (Ведущий):";
            // 
            // comboBoxCam3
            // 
            this.comboBoxCam3.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxCam3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCam3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxCam3.FormattingEnabled = true;
            this.comboBoxCam3.Location = new System.Drawing.Point(165, 93);
            this.comboBoxCam3.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxCam3.Name = "comboBoxCam3";
            this.comboBoxCam3.Size = new System.Drawing.Size(195, 23);
            this.comboBoxCam3.TabIndex = 5;
            this.comboBoxCam3.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // labelCam3
            // 
            this.labelCam3.AutoSize = true;
            this.labelCam3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam3.Location = new System.Drawing.Point(18, 97);
            this.labelCam3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCam3.Name = "labelCam3";
            this.labelCam3.Size = new System.Drawing.Size(93, 15);
            this.labelCam3.TabIndex = 4;
            this.labelCam3.Text = "Cam3 (Общий):";
            // 
            // comboBoxCam2
            // 
            this.comboBoxCam2.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxCam2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCam2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxCam2.FormattingEnabled = true;
            this.comboBoxCam2.Location = new System.Drawing.Point(165, 63);
            this.comboBoxCam2.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxCam2.Name = "comboBoxCam2";
            this.comboBoxCam2.Size = new System.Drawing.Size(195, 23);
            this.comboBoxCam2.TabIndex = 3;
            this.comboBoxCam2.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // labelCam2
            // 
            this.labelCam2.AutoSize = true;
            this.labelCam2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam2.Location = new System.Drawing.Point(18, 67);
            this.labelCam2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCam2.Name = "labelCam2";
            this.labelCam2.Size = new System.Drawing.Size(82, 15);
            this.labelCam2.TabIndex = 2;
            this.labelCam2.Text = "Cam2 (Гость):";
            // 
            // comboBoxCam1
            // 
            this.comboBoxCam1.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxCam1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCam1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxCam1.FormattingEnabled = true;
            this.comboBoxCam1.Location = new System.Drawing.Point(165, 33);
            this.comboBoxCam1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxCam1.Name = "comboBoxCam1";
            this.comboBoxCam1.Size = new System.Drawing.Size(195, 23);
            this.comboBoxCam1.TabIndex = 1;
            this.comboBoxCam1.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // labelCam1
            // 
            this.labelCam1.AutoSize = true;
            this.labelCam1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam1.Location = new System.Drawing.Point(18, 36);
            this.labelCam1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCam1.Name = "labelCam1";
            this.labelCam1.Size = new System.Drawing.Size(102, 15);
            this.labelCam1.TabIndex = 0;
            this.labelCam1.Text = "Cam1 (Ведущий):";
            // 
            // labelCam4
            // 
            this.labelCam4.AutoSize = true;
            this.labelCam4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam4.Location = new System.Drawing.Point(18, 126);
            this.labelCam4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCam4.Name = "labelCam4";
            this.labelCam4.Size = new System.Drawing.Size(141, 15);
            this.labelCam4.TabIndex = 10;
            this.labelCam4.Text = "Cam4 (Ведущий-Супер):";
            // 
            // comboBoxCam4
            // 
            this.comboBoxCam4.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxCam4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCam4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxCam4.FormattingEnabled = true;
            this.comboBoxCam4.Location = new System.Drawing.Point(165, 123);
            this.comboBoxCam4.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxCam4.Name = "comboBoxCam4";
            this.comboBoxCam4.Size = new System.Drawing.Size(195, 23);
            this.comboBoxCam4.TabIndex = 11;
            this.comboBoxCam4.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // labelCam5
            // 
            this.labelCam5.AutoSize = true;
            this.labelCam5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam5.Location = new System.Drawing.Point(18, 156);
            this.labelCam5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCam5.Name = "labelCam5";
            this.labelCam5.Size = new System.Drawing.Size(121, 15);
            this.labelCam5.TabIndex = 12;
            this.labelCam5.Text = "Cam5 (Гость-Супер):";
            // 
            // comboBoxCam5
            // 
            this.comboBoxCam5.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxCam5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCam5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxCam5.FormattingEnabled = true;
            this.comboBoxCam5.Location = new System.Drawing.Point(165, 153);
            this.comboBoxCam5.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxCam5.Name = "comboBoxCam5";
            this.comboBoxCam5.Size = new System.Drawing.Size(195, 23);
            this.comboBoxCam5.TabIndex = 13;
            this.comboBoxCam5.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // labelCam6
            // 
            this.labelCam6.AutoSize = true;
            this.labelCam6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam6.Location = new System.Drawing.Point(18, 186);
            this.labelCam6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCam6.Name = "labelCam6";
            this.labelCam6.Size = new System.Drawing.Size(140, 15);
            this.labelCam6.TabIndex = 14;
            this.labelCam6.Text = "Cam6 (Универсальный):";
            // 
            // comboBoxCam6
            // 
            this.comboBoxCam6.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.comboBoxCam6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCam6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxCam6.FormattingEnabled = true;
            this.comboBoxCam6.Location = new System.Drawing.Point(165, 183);
            this.comboBoxCam6.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.comboBoxCam6.Name = "comboBoxCam6";
            this.comboBoxCam6.Size = new System.Drawing.Size(195, 23);
            this.comboBoxCam6.TabIndex = 15;
            this.comboBoxCam6.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // groupBoxTimers
            // 
            this.groupBoxTimers.Controls.Add(this.textBoxWideMaxTimeDisplay);
            this.groupBoxTimers.Controls.Add(this.labelWideMaxTimeDisplay);
            this.groupBoxTimers.Controls.Add(this.textBoxCloseupMaxTimeDisplay);
            this.groupBoxTimers.Controls.Add(this.labelCloseupMaxTimeDisplay);
            this.groupBoxTimers.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxTimers.Location = new System.Drawing.Point(397, 41);
            this.groupBoxTimers.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxTimers.Name = "groupBoxTimers";
            this.groupBoxTimers.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxTimers.Size = new System.Drawing.Size(362, 56);
            this.groupBoxTimers.TabIndex = 3;
            this.groupBoxTimers.TabStop = false;
            this.groupBoxTimers.Text = "Текущее время на планах";
            // 
            // textBoxWideMaxTimeDisplay
            // 
            this.textBoxWideMaxTimeDisplay.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.textBoxWideMaxTimeDisplay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxWideMaxTimeDisplay.Location = new System.Drawing.Point(220, 23);
            this.textBoxWideMaxTimeDisplay.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.textBoxWideMaxTimeDisplay.Name = "textBoxWideMaxTimeDisplay";
            this.textBoxWideMaxTimeDisplay.ReadOnly = true;
            this.textBoxWideMaxTimeDisplay.Size = new System.Drawing.Size(51, 23);
            this.textBoxWideMaxTimeDisplay.TabIndex = 3;
            this.textBoxWideMaxTimeDisplay.Text = "--";
            this.textBoxWideMaxTimeDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelWideMaxTimeDisplay
            // 
            this.labelWideMaxTimeDisplay.AutoSize = true;
            this.labelWideMaxTimeDisplay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelWideMaxTimeDisplay.Location = new System.Drawing.Point(159, 27);
            this.labelWideMaxTimeDisplay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWideMaxTimeDisplay.Name = "labelWideMaxTimeDisplay";
            this.labelWideMaxTimeDisplay.Size = new System.Drawing.Size(51, 15);
            this.labelWideMaxTimeDisplay.TabIndex = 2;
            this.labelWideMaxTimeDisplay.Text = "Общий:";
            // 
            // textBoxCloseupMaxTimeDisplay
            // 
            this.textBoxCloseupMaxTimeDisplay.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.textBoxCloseupMaxTimeDisplay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxCloseupMaxTimeDisplay.Location = new System.Drawing.Point(83, 23);
            this.textBoxCloseupMaxTimeDisplay.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.textBoxCloseupMaxTimeDisplay.Name = "textBoxCloseupMaxTimeDisplay";
            this.textBoxCloseupMaxTimeDisplay.ReadOnly = true;
            this.textBoxCloseupMaxTimeDisplay.Size = new System.Drawing.Size(49, 23);
            this.textBoxCloseupMaxTimeDisplay.TabIndex = 1;
            this.textBoxCloseupMaxTimeDisplay.Text = "--";
            this.textBoxCloseupMaxTimeDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelCloseupMaxTimeDisplay
            // 
            this.labelCloseupMaxTimeDisplay.AutoSize = true;
            this.labelCloseupMaxTimeDisplay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCloseupMaxTimeDisplay.Location = new System.Drawing.Point(18, 27);
            this.labelCloseupMaxTimeDisplay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCloseupMaxTimeDisplay.Name = "labelCloseupMaxTimeDisplay";
            this.labelCloseupMaxTimeDisplay.Size = new System.Drawing.Size(60, 15);
            this.labelCloseupMaxTimeDisplay.TabIndex = 0;
            this.labelCloseupMaxTimeDisplay.Text = "Крупный:";
            // 
            // groupBoxOperatingMode
            // 
            this.groupBoxOperatingMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOperatingMode.Controls.Add(this.buttonToggleAutoDirector);
            this.groupBoxOperatingMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxOperatingMode.Location = new System.Drawing.Point(782, 41);
            this.groupBoxOperatingMode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxOperatingMode.Name = "groupBoxOperatingMode";
            this.groupBoxOperatingMode.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxOperatingMode.Size = new System.Drawing.Size(380, 92);
            this.groupBoxOperatingMode.TabIndex = 4;
            this.groupBoxOperatingMode.TabStop = false;
            this.groupBoxOperatingMode.Text = "Режим работы";
            // 
            // buttonToggleAutoDirector
            // 
            this.buttonToggleAutoDirector.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.buttonToggleAutoDirector.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonToggleAutoDirector.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonToggleAutoDirector.ForeColor = System.Drawing.Color.White;
            this.buttonToggleAutoDirector.Location = new System.Drawing.Point(23, 33);
            this.buttonToggleAutoDirector.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonToggleAutoDirector.Name = "buttonToggleAutoDirector";
            this.buttonToggleAutoDirector.Size = new System.Drawing.Size(334, 40);
            this.buttonToggleAutoDirector.TabIndex = 0;
            this.buttonToggleAutoDirector.Text = "АВТО";
            this.buttonToggleAutoDirector.UseVisualStyleBackColor = false;
            this.buttonToggleAutoDirector.Click += new System.EventHandler(this.ButtonToggleAutoDirector_Click);
            // 
            // groupBoxMicVisualization
            // 
            this.groupBoxMicVisualization.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMicVisualization.Controls.Add(this.vuMeterMic2);
            this.groupBoxMicVisualization.Controls.Add(this.vuMeterMic1);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic2ThresholdValue);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic1ThresholdValue);
            this.groupBoxMicVisualization.Controls.Add(this.trackBarMic2Threshold);
            this.groupBoxMicVisualization.Controls.Add(this.trackBarMic1Threshold);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic2Level);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic1Level);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic2Status);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic1Status);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic2Viz);
            this.groupBoxMicVisualization.Controls.Add(this.labelMic1Viz);
            this.groupBoxMicVisualization.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxMicVisualization.Location = new System.Drawing.Point(782, 151);
            this.groupBoxMicVisualization.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxMicVisualization.Name = "groupBoxMicVisualization";
            this.groupBoxMicVisualization.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxMicVisualization.Size = new System.Drawing.Size(380, 577);
            this.groupBoxMicVisualization.TabIndex = 5;
            this.groupBoxMicVisualization.TabStop = false;
            this.groupBoxMicVisualization.Text = "Визуализация микрофонов";
            // 
            // vuMeterMic2
            // 
            this.vuMeterMic2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.vuMeterMic2.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.vuMeterMic2.Location = new System.Drawing.Point(207, 104);
            this.vuMeterMic2.Name = "vuMeterMic2";
            this.vuMeterMic2.Padding = new System.Windows.Forms.Padding(2);
            this.vuMeterMic2.Size = new System.Drawing.Size(60, 375);
            this.vuMeterMic2.TabIndex = 13;
            this.vuMeterMic2.ValueDb = -70d;
            // 
            // vuMeterMic1
            // 
            this.vuMeterMic1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.vuMeterMic1.BackColor = System.Drawing.Color.FromArgb(245, 247, 248);
            this.vuMeterMic1.Location = new System.Drawing.Point(23, 104);
            this.vuMeterMic1.Name = "vuMeterMic1";
            this.vuMeterMic1.Padding = new System.Windows.Forms.Padding(2);
            this.vuMeterMic1.Size = new System.Drawing.Size(60, 375);
            this.vuMeterMic1.TabIndex = 12;
            this.vuMeterMic1.ValueDb = -70d;
            // 
            // labelMic2ThresholdValue
            // 
            this.labelMic2ThresholdValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMic2ThresholdValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic2ThresholdValue.ForeColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.labelMic2ThresholdValue.Location = new System.Drawing.Point(298, 542);
            this.labelMic2ThresholdValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic2ThresholdValue.Name = "labelMic2ThresholdValue";
            this.labelMic2ThresholdValue.Size = new System.Drawing.Size(52, 17);
            this.labelMic2ThresholdValue.TabIndex = 11;
            this.labelMic2ThresholdValue.Text = "-35 dB";
            this.labelMic2ThresholdValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMic1ThresholdValue
            // 
            this.labelMic1ThresholdValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMic1ThresholdValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic1ThresholdValue.ForeColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.labelMic1ThresholdValue.Location = new System.Drawing.Point(117, 542);
            this.labelMic1ThresholdValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic1ThresholdValue.Name = "labelMic1ThresholdValue";
            this.labelMic1ThresholdValue.Size = new System.Drawing.Size(52, 17);
            this.labelMic1ThresholdValue.TabIndex = 10;
            this.labelMic1ThresholdValue.Text = "-35 dB";
            this.labelMic1ThresholdValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBarMic2Threshold
            // 
            this.trackBarMic2Threshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.trackBarMic2Threshold.Location = new System.Drawing.Point(274, 104);
            this.trackBarMic2Threshold.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarMic2Threshold.Maximum = 0;
            this.trackBarMic2Threshold.Minimum = -60;
            this.trackBarMic2Threshold.Name = "trackBarMic2Threshold";
            this.trackBarMic2Threshold.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarMic2Threshold.Size = new System.Drawing.Size(45, 375);
            this.trackBarMic2Threshold.TabIndex = 9;
            this.trackBarMic2Threshold.TickFrequency = 6;
            this.trackBarMic2Threshold.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarMic2Threshold.Value = -35;
            this.trackBarMic2Threshold.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // trackBarMic1Threshold
            // 
            this.trackBarMic1Threshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.trackBarMic1Threshold.Location = new System.Drawing.Point(93, 104);
            this.trackBarMic1Threshold.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarMic1Threshold.Maximum = 0;
            this.trackBarMic1Threshold.Minimum = -60;
            this.trackBarMic1Threshold.Name = "trackBarMic1Threshold";
            this.trackBarMic1Threshold.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarMic1Threshold.Size = new System.Drawing.Size(45, 375);
            this.trackBarMic1Threshold.TabIndex = 8;
            this.trackBarMic1Threshold.TickFrequency = 6;
            this.trackBarMic1Threshold.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarMic1Threshold.Value = -35;
            this.trackBarMic1Threshold.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // labelMic2Level
            // 
            this.labelMic2Level.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMic2Level.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic2Level.Location = new System.Drawing.Point(204, 542);
            this.labelMic2Level.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic2Level.Name = "labelMic2Level";
            this.labelMic2Level.Size = new System.Drawing.Size(70, 17);
            this.labelMic2Level.TabIndex = 7;
            this.labelMic2Level.Text = "-inf dB";
            this.labelMic2Level.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMic1Level
            // 
            this.labelMic1Level.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMic1Level.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic1Level.Location = new System.Drawing.Point(23, 542);
            this.labelMic1Level.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic1Level.Name = "labelMic1Level";
            this.labelMic1Level.Size = new System.Drawing.Size(70, 17);
            this.labelMic1Level.TabIndex = 6;
            this.labelMic1Level.Text = "-inf dB";
            this.labelMic1Level.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMic2Status
            // 
            this.labelMic2Status.BackColor = System.Drawing.Color.FromArgb(149, 165, 166);
            this.labelMic2Status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMic2Status.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic2Status.ForeColor = System.Drawing.Color.White;
            this.labelMic2Status.Location = new System.Drawing.Point(204, 63);
            this.labelMic2Status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic2Status.Name = "labelMic2Status";
            this.labelMic2Status.Size = new System.Drawing.Size(146, 29);
            this.labelMic2Status.TabIndex = 3;
            this.labelMic2Status.Text = "Inactive";
            this.labelMic2Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMic1Status
            // 
            this.labelMic1Status.BackColor = System.Drawing.Color.FromArgb(149, 165, 166);
            this.labelMic1Status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMic1Status.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic1Status.ForeColor = System.Drawing.Color.White;
            this.labelMic1Status.Location = new System.Drawing.Point(23, 63);
            this.labelMic1Status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic1Status.Name = "labelMic1Status";
            this.labelMic1Status.Size = new System.Drawing.Size(146, 29);
            this.labelMic1Status.TabIndex = 2;
            this.labelMic1Status.Text = "Inactive";
            this.labelMic1Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMic2Viz
            // 
            this.labelMic2Viz.AutoSize = true;
            this.labelMic2Viz.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic2Viz.Location = new System.Drawing.Point(201, 35);
            this.labelMic2Viz.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic2Viz.Name = "labelMic2Viz";
            this.labelMic2Viz.Size = new System.Drawing.Size(41, 17);
            this.labelMic2Viz.TabIndex = 1;
            this.labelMic2Viz.Text = "Mic 2";
            // 
            // labelMic1Viz
            // 
            this.labelMic1Viz.AutoSize = true;
            this.labelMic1Viz.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMic1Viz.Location = new System.Drawing.Point(20, 35);
            this.labelMic1Viz.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMic1Viz.Name = "labelMic1Viz";
            this.labelMic1Viz.Size = new System.Drawing.Size(41, 17);
            this.labelMic1Viz.TabIndex = 0;
            this.labelMic1Viz.Text = "Mic 1";
            // 
            // btnAutoThreshold
            // 
            this.btnAutoThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoThreshold.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnAutoThreshold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoThreshold.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAutoThreshold.ForeColor = System.Drawing.Color.White;
            this.btnAutoThreshold.Location = new System.Drawing.Point(795, 763);
            this.btnAutoThreshold.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnAutoThreshold.Name = "btnAutoThreshold";
            this.btnAutoThreshold.Size = new System.Drawing.Size(356, 40);
            this.btnAutoThreshold.TabIndex = 10;
            this.btnAutoThreshold.Text = "Автонастройка порогов";
            this.btnAutoThreshold.UseVisualStyleBackColor = false;
            this.btnAutoThreshold.Click += new System.EventHandler(this.btnAutoThreshold_Click);
            // 
            // groupBoxParameters
            // 
            this.groupBoxParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParameters.Controls.Add(this.labelReleaseTimeValue);
            this.groupBoxParameters.Controls.Add(this.labelPreReleaseTimeValue);
            this.groupBoxParameters.Controls.Add(this.labelAttackTimeValue);
            this.groupBoxParameters.Controls.Add(this.labelPreAttackTimeValue);
            this.groupBoxParameters.Controls.Add(this.trackBarReleaseTime);
            this.groupBoxParameters.Controls.Add(this.trackBarPreReleaseTime);
            this.groupBoxParameters.Controls.Add(this.trackBarAttackTime);
            this.groupBoxParameters.Controls.Add(this.trackBarPreAttackTime);
            this.groupBoxParameters.Controls.Add(this.labelReleaseTime);
            this.groupBoxParameters.Controls.Add(this.labelPreReleaseTime);
            this.groupBoxParameters.Controls.Add(this.labelAttackTime);
            this.groupBoxParameters.Controls.Add(this.labelPreAttackTime);
            this.groupBoxParameters.Controls.Add(this.labelMicStateParams);
            this.groupBoxParameters.Controls.Add(this.labelWideMaxTimeValue);
            this.groupBoxParameters.Controls.Add(this.labelCloseupMaxTimeValue);
            this.groupBoxParameters.Controls.Add(this.labelCloseupMinTimeValue);
            this.groupBoxParameters.Controls.Add(this.labelWideMinTimeValue);
            this.groupBoxParameters.Controls.Add(this.trackBarWideMaxTime);
            this.groupBoxParameters.Controls.Add(this.trackBarCloseupMaxTime);
            this.groupBoxParameters.Controls.Add(this.trackBarCloseupMinTime);
            this.groupBoxParameters.Controls.Add(this.trackBarWideMinTime);
            this.groupBoxParameters.Controls.Add(this.labelWideMaxTime);
            this.groupBoxParameters.Controls.Add(this.labelCloseupMaxTime);
            this.groupBoxParameters.Controls.Add(this.labelCloseupMinTime);
            this.groupBoxParameters.Controls.Add(this.labelWideMinTime);
            this.groupBoxParameters.Controls.Add(this.labelCameraSwitchParams);
            this.groupBoxParameters.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxParameters.Location = new System.Drawing.Point(18, 334);
            this.groupBoxParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxParameters.Name = "groupBoxParameters";
            this.groupBoxParameters.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxParameters.Size = new System.Drawing.Size(741, 390);
            this.groupBoxParameters.TabIndex = 6;
            this.groupBoxParameters.TabStop = false;
            this.groupBoxParameters.Text = "Параметры переключения планов";
            // 
            // labelReleaseTimeValue
            // 
            this.labelReleaseTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelReleaseTimeValue.Location = new System.Drawing.Point(642, 352);
            this.labelReleaseTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelReleaseTimeValue.Name = "labelReleaseTimeValue";
            this.labelReleaseTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelReleaseTimeValue.TabIndex = 25;
            this.labelReleaseTimeValue.Text = "2000 мс";
            this.labelReleaseTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPreReleaseTimeValue
            // 
            this.labelPreReleaseTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPreReleaseTimeValue.Location = new System.Drawing.Point(642, 317);
            this.labelPreReleaseTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPreReleaseTimeValue.Name = "labelPreReleaseTimeValue";
            this.labelPreReleaseTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelPreReleaseTimeValue.TabIndex = 24;
            this.labelPreReleaseTimeValue.Text = "300 мс";
            this.labelPreReleaseTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAttackTimeValue
            // 
            this.labelAttackTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelAttackTimeValue.Location = new System.Drawing.Point(642, 283);
            this.labelAttackTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAttackTimeValue.Name = "labelAttackTimeValue";
            this.labelAttackTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelAttackTimeValue.TabIndex = 23;
            this.labelAttackTimeValue.Text = "2000 мс";
            this.labelAttackTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPreAttackTimeValue
            // 
            this.labelPreAttackTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPreAttackTimeValue.Location = new System.Drawing.Point(642, 248);
            this.labelPreAttackTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPreAttackTimeValue.Name = "labelPreAttackTimeValue";
            this.labelPreAttackTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelPreAttackTimeValue.TabIndex = 22;
            this.labelPreAttackTimeValue.Text = "300 мс";
            this.labelPreAttackTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackBarReleaseTime
            // 
            this.trackBarReleaseTime.Location = new System.Drawing.Point(187, 346);
            this.trackBarReleaseTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarReleaseTime.Maximum = 8000;
            this.trackBarReleaseTime.Minimum = 100;
            this.trackBarReleaseTime.Name = "trackBarReleaseTime";
            this.trackBarReleaseTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarReleaseTime.TabIndex = 21;
            this.trackBarReleaseTime.TickFrequency = 500;
            this.trackBarReleaseTime.Value = 2000;
            this.trackBarReleaseTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // trackBarPreReleaseTime
            // 
            this.trackBarPreReleaseTime.Location = new System.Drawing.Point(187, 312);
            this.trackBarPreReleaseTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarPreReleaseTime.Maximum = 1000;
            this.trackBarPreReleaseTime.Minimum = 100;
            this.trackBarPreReleaseTime.Name = "trackBarPreReleaseTime";
            this.trackBarPreReleaseTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarPreReleaseTime.TabIndex = 20;
            this.trackBarPreReleaseTime.TickFrequency = 100;
            this.trackBarPreReleaseTime.Value = 300;
            this.trackBarPreReleaseTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // trackBarAttackTime
            // 
            this.trackBarAttackTime.Location = new System.Drawing.Point(187, 277);
            this.trackBarAttackTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarAttackTime.Maximum = 8000;
            this.trackBarAttackTime.Minimum = 100;
            this.trackBarAttackTime.Name = "trackBarAttackTime";
            this.trackBarAttackTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarAttackTime.TabIndex = 19;
            this.trackBarAttackTime.TickFrequency = 500;
            this.trackBarAttackTime.Value = 300;
            this.trackBarAttackTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // trackBarPreAttackTime
            // 
            this.trackBarPreAttackTime.Location = new System.Drawing.Point(187, 242);
            this.trackBarPreAttackTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarPreAttackTime.Maximum = 1000;
            this.trackBarPreAttackTime.Minimum = 100;
            this.trackBarPreAttackTime.Name = "trackBarPreAttackTime";
            this.trackBarPreAttackTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarPreAttackTime.TabIndex = 18;
            this.trackBarPreAttackTime.TickFrequency = 100;
            this.trackBarPreAttackTime.Value = 200;
            this.trackBarPreAttackTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // labelReleaseTime
            // 
            this.labelReleaseTime.AutoSize = true;
            this.labelReleaseTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelReleaseTime.Location = new System.Drawing.Point(23, 352);
            this.labelReleaseTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelReleaseTime.Name = "labelReleaseTime";
            this.labelReleaseTime.Size = new System.Drawing.Size(75, 15);
            this.labelReleaseTime.TabIndex = 17;
            this.labelReleaseTime.Text = "Паузы речи:";
            // 
            // labelPreReleaseTime
            // 
            this.labelPreReleaseTime.AutoSize = true;
            this.labelPreReleaseTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPreReleaseTime.Location = new System.Drawing.Point(23, 317);
            this.labelPreReleaseTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPreReleaseTime.Name = "labelPreReleaseTime";
            this.labelPreReleaseTime.Size = new System.Drawing.Size(81, 15);
            this.labelPreReleaseTime.TabIndex = 16;
            this.labelPreReleaseTime.Text = "Фильтр речи:";
            // 
            // labelAttackTime
            // 
            this.labelAttackTime.AutoSize = true;
            this.labelAttackTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelAttackTime.Location = new System.Drawing.Point(23, 283);
            this.labelAttackTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAttackTime.Name = "labelAttackTime";
            this.labelAttackTime.Size = new System.Drawing.Size(82, 15);
            this.labelAttackTime.TabIndex = 15;
            this.labelAttackTime.Text = "Начало речи:";
            // 
            // labelPreAttackTime
            // 
            this.labelPreAttackTime.AutoSize = true;
            this.labelPreAttackTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPreAttackTime.Location = new System.Drawing.Point(23, 248);
            this.labelPreAttackTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPreAttackTime.Name = "labelPreAttackTime";
            this.labelPreAttackTime.Size = new System.Drawing.Size(141, 15);
            this.labelPreAttackTime.TabIndex = 14;
            this.labelPreAttackTime.Text = "Фильтр грубой очистки:";
            // 
            // labelMicStateParams
            // 
            this.labelMicStateParams.AutoSize = true;
            this.labelMicStateParams.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMicStateParams.Location = new System.Drawing.Point(18, 219);
            this.labelMicStateParams.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMicStateParams.Name = "labelMicStateParams";
            this.labelMicStateParams.Size = new System.Drawing.Size(210, 15);
            this.labelMicStateParams.TabIndex = 13;
            this.labelMicStateParams.Text = "Параметры состояний микрофона:";
            // 
            // labelWideMaxTimeValue
            // 
            this.labelWideMaxTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelWideMaxTimeValue.Location = new System.Drawing.Point(642, 179);
            this.labelWideMaxTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWideMaxTimeValue.Name = "labelWideMaxTimeValue";
            this.labelWideMaxTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelWideMaxTimeValue.TabIndex = 12;
            this.labelWideMaxTimeValue.Text = "60 сек";
            this.labelWideMaxTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCloseupMaxTimeValue
            // 
            this.labelCloseupMaxTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCloseupMaxTimeValue.Location = new System.Drawing.Point(642, 144);
            this.labelCloseupMaxTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCloseupMaxTimeValue.Name = "labelCloseupMaxTimeValue";
            this.labelCloseupMaxTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelCloseupMaxTimeValue.TabIndex = 11;
            this.labelCloseupMaxTimeValue.Text = "20 сек";
            this.labelCloseupMaxTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCloseupMinTimeValue
            // 
            this.labelCloseupMinTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCloseupMinTimeValue.Location = new System.Drawing.Point(642, 110);
            this.labelCloseupMinTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCloseupMinTimeValue.Name = "labelCloseupMinTimeValue";
            this.labelCloseupMinTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelCloseupMinTimeValue.TabIndex = 10;
            this.labelCloseupMinTimeValue.Text = "1 сек";
            this.labelCloseupMinTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWideMinTimeValue
            // 
            this.labelWideMinTimeValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelWideMinTimeValue.Location = new System.Drawing.Point(642, 75);
            this.labelWideMinTimeValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWideMinTimeValue.Name = "labelWideMinTimeValue";
            this.labelWideMinTimeValue.Size = new System.Drawing.Size(82, 23);
            this.labelWideMinTimeValue.TabIndex = 9;
            this.labelWideMinTimeValue.Text = "3 сек";
            this.labelWideMinTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackBarWideMaxTime
            // 
            this.trackBarWideMaxTime.Location = new System.Drawing.Point(187, 173);
            this.trackBarWideMaxTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarWideMaxTime.Maximum = 120;
            this.trackBarWideMaxTime.Minimum = 10;
            this.trackBarWideMaxTime.Name = "trackBarWideMaxTime";
            this.trackBarWideMaxTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarWideMaxTime.TabIndex = 8;
            this.trackBarWideMaxTime.TickFrequency = 10;
            this.trackBarWideMaxTime.Value = 60;
            this.trackBarWideMaxTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // trackBarCloseupMaxTime
            // 
            this.trackBarCloseupMaxTime.Location = new System.Drawing.Point(187, 138);
            this.trackBarCloseupMaxTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarCloseupMaxTime.Maximum = 120;
            this.trackBarCloseupMaxTime.Minimum = 10;
            this.trackBarCloseupMaxTime.Name = "trackBarCloseupMaxTime";
            this.trackBarCloseupMaxTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarCloseupMaxTime.TabIndex = 7;
            this.trackBarCloseupMaxTime.TickFrequency = 10;
            this.trackBarCloseupMaxTime.Value = 20;
            this.trackBarCloseupMaxTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // trackBarCloseupMinTime
            // 
            this.trackBarCloseupMinTime.Location = new System.Drawing.Point(187, 104);
            this.trackBarCloseupMinTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarCloseupMinTime.Minimum = 1;
            this.trackBarCloseupMinTime.Name = "trackBarCloseupMinTime";
            this.trackBarCloseupMinTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarCloseupMinTime.TabIndex = 6;
            this.trackBarCloseupMinTime.Value = 1;
            this.trackBarCloseupMinTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // trackBarWideMinTime
            // 
            this.trackBarWideMinTime.Location = new System.Drawing.Point(187, 69);
            this.trackBarWideMinTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.trackBarWideMinTime.Minimum = 1;
            this.trackBarWideMinTime.Name = "trackBarWideMinTime";
            this.trackBarWideMinTime.Size = new System.Drawing.Size(443, 45);
            this.trackBarWideMinTime.TabIndex = 5;
            this.trackBarWideMinTime.Value = 3;
            this.trackBarWideMinTime.Scroll += new System.EventHandler(this.TrackBarParameter_Scroll);
            // 
            // labelWideMaxTime
            // 
            this.labelWideMaxTime.AutoSize = true;
            this.labelWideMaxTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelWideMaxTime.Location = new System.Drawing.Point(23, 179);
            this.labelWideMaxTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWideMaxTime.Name = "labelWideMaxTime";
            this.labelWideMaxTime.Size = new System.Drawing.Size(112, 15);
            this.labelWideMaxTime.TabIndex = 4;
            this.labelWideMaxTime.Text = "Общий максимум:";
            // 
            // labelCloseupMaxTime
            // 
            this.labelCloseupMaxTime.AutoSize = true;
            this.labelCloseupMaxTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCloseupMaxTime.Location = new System.Drawing.Point(23, 144);
            this.labelCloseupMaxTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCloseupMaxTime.Name = "labelCloseupMaxTime";
            this.labelCloseupMaxTime.Size = new System.Drawing.Size(121, 15);
            this.labelCloseupMaxTime.TabIndex = 3;
            this.labelCloseupMaxTime.Text = "Крупный максимум:";
            // 
            // labelCloseupMinTime
            // 
            this.labelCloseupMinTime.AutoSize = true;
            this.labelCloseupMinTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCloseupMinTime.Location = new System.Drawing.Point(23, 110);
            this.labelCloseupMinTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCloseupMinTime.Name = "labelCloseupMinTime";
            this.labelCloseupMinTime.Size = new System.Drawing.Size(109, 15);
            this.labelCloseupMinTime.TabIndex = 2;
            this.labelCloseupMinTime.Text = "Держать крупный:";
            // 
            // labelWideMinTime
            // 
            this.labelWideMinTime.AutoSize = true;
            this.labelWideMinTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelWideMinTime.Location = new System.Drawing.Point(23, 75);
            this.labelWideMinTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWideMinTime.Name = "labelWideMinTime";
            this.labelWideMinTime.Size = new System.Drawing.Size(99, 15);
            this.labelWideMinTime.TabIndex = 1;
            this.labelWideMinTime.Text = "Держать общий:";
            // 
            // labelCameraSwitchParams
            // 
            this.labelCameraSwitchParams.AutoSize = true;
            this.labelCameraSwitchParams.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCameraSwitchParams.Location = new System.Drawing.Point(18, 35);
            this.labelCameraSwitchParams.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCameraSwitchParams.Name = "labelCameraSwitchParams";
            this.labelCameraSwitchParams.Size = new System.Drawing.Size(207, 15);
            this.labelCameraSwitchParams.TabIndex = 0;
            this.labelCameraSwitchParams.Text = "Параметры переключения камер:";
            // 
            // groupBoxActiveCamera
            // 
            this.groupBoxActiveCamera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxActiveCamera.Controls.Add(this.buttonCam6);
            this.groupBoxActiveCamera.Controls.Add(this.buttonCam5);
            this.groupBoxActiveCamera.Controls.Add(this.buttonCam4);
            this.groupBoxActiveCamera.Controls.Add(this.buttonCam3);
            this.groupBoxActiveCamera.Controls.Add(this.buttonCam2);
            this.groupBoxActiveCamera.Controls.Add(this.buttonCam1);
            this.groupBoxActiveCamera.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxActiveCamera.Location = new System.Drawing.Point(18, 739);
            this.groupBoxActiveCamera.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxActiveCamera.Name = "groupBoxActiveCamera";
            this.groupBoxActiveCamera.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxActiveCamera.Size = new System.Drawing.Size(741, 130);
            this.groupBoxActiveCamera.TabIndex = 7;
            this.groupBoxActiveCamera.TabStop = false;
            this.groupBoxActiveCamera.Text = "Активная камера";
            // 
            // buttonCam6
            // 
            this.buttonCam6.BackColor = System.Drawing.Color.White;
            this.buttonCam6.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonCam6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCam6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCam6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.buttonCam6.Location = new System.Drawing.Point(496, 75);
            this.buttonCam6.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonCam6.Name = "buttonCam6";
            this.buttonCam6.Size = new System.Drawing.Size(222, 35);
            this.buttonCam6.TabIndex = 5;
            this.buttonCam6.Text = "Cam6 (Универсальный)";
            this.buttonCam6.UseVisualStyleBackColor = false;
            this.buttonCam6.Click += new System.EventHandler(this.ButtonCam_Click);
            // 
            // buttonCam5
            // 
            this.buttonCam5.BackColor = System.Drawing.Color.White;
            this.buttonCam5.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonCam5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCam5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCam5.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.buttonCam5.Location = new System.Drawing.Point(262, 75);
            this.buttonCam5.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonCam5.Name = "buttonCam5";
            this.buttonCam5.Size = new System.Drawing.Size(222, 35);
            this.buttonCam5.TabIndex = 4;
            this.buttonCam5.Text = "Cam5 (Гость-Супер)";
            this.buttonCam5.UseVisualStyleBackColor = false;
            this.buttonCam5.Click += new System.EventHandler(this.ButtonCam_Click);
            // 
            // buttonCam4
            // 
            this.buttonCam4.BackColor = System.Drawing.Color.White;
            this.buttonCam4.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonCam4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCam4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCam4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.buttonCam4.Location = new System.Drawing.Point(29, 75);
            this.buttonCam4.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonCam4.Name = "buttonCam4";
            this.buttonCam4.Size = new System.Drawing.Size(222, 35);
            this.buttonCam4.TabIndex = 3;
            this.buttonCam4.Text = "Cam4 (Ведущий-Супер)";
            this.buttonCam4.UseVisualStyleBackColor = false;
            this.buttonCam4.Click += new System.EventHandler(this.ButtonCam_Click);
            // 
            // buttonCam3
            // 
            this.buttonCam3.BackColor = System.Drawing.Color.White;
            this.buttonCam3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCam3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCam3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.buttonCam3.Location = new System.Drawing.Point(496, 29);
            this.buttonCam3.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonCam3.Name = "buttonCam3";
            this.buttonCam3.Size = new System.Drawing.Size(222, 35);
            this.buttonCam3.TabIndex = 2;
            this.buttonCam3.Text = "Cam3 (Общий)";
            this.buttonCam3.UseVisualStyleBackColor = false;
            this.buttonCam3.Click += new System.EventHandler(this.ButtonCam_Click);
            // 
            // buttonCam2
            // 
            this.buttonCam2.BackColor = System.Drawing.Color.White;
            this.buttonCam2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCam2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCam2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.buttonCam2.Location = new System.Drawing.Point(262, 29);
            this.buttonCam2.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonCam2.Name = "buttonCam2";
            this.buttonCam2.Size = new System.Drawing.Size(222, 35);
            this.buttonCam2.TabIndex = 1;
            this.buttonCam2.Text = "Cam2 (Гость)";
            this.buttonCam2.UseVisualStyleBackColor = false;
            this.buttonCam2.Click += new System.EventHandler(this.ButtonCam_Click);
            // 
            // buttonCam1
            // 
            this.buttonCam1.BackColor = System.Drawing.Color.White;
            this.buttonCam1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.buttonCam1.FlatAppearance.BorderSize = 2;
            this.buttonCam1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCam1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCam1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.buttonCam1.Location = new System.Drawing.Point(29, 29);
            this.buttonCam1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonCam1.Name = "buttonCam1";
            this.buttonCam1.Size = new System.Drawing.Size(222, 35);
            this.buttonCam1.TabIndex = 0;
            this.buttonCam1.Text = "Cam1 (Ведущий)";
            this.buttonCam1.UseVisualStyleBackColor = false;
            this.buttonCam1.Click += new System.EventHandler(this.ButtonCam_Click);
            // 
            // buttonSaveSettings
            // 
            this.buttonSaveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveSettings.BackColor = System.Drawing.Color.FromArgb(230, 243, 255);
            this.buttonSaveSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSaveSettings.Location = new System.Drawing.Point(795, 839);
            this.buttonSaveSettings.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonSaveSettings.Name = "buttonSaveSettings";
            this.buttonSaveSettings.Size = new System.Drawing.Size(356, 40);
            this.buttonSaveSettings.TabIndex = 10;
            this.buttonSaveSettings.Text = "Сохранить настройки";
            this.buttonSaveSettings.UseVisualStyleBackColor = false;
            this.buttonSaveSettings.Click += new System.EventHandler(this.ButtonSaveSettings_Click);
            // 
            // groupBoxActions
            // 
            this.groupBoxActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxActions.Controls.Add(this.btnRefreshInputs);
            this.groupBoxActions.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxActions.Location = new System.Drawing.Point(397, 95);
            this.groupBoxActions.Name = "groupBoxActions";
            this.groupBoxActions.Size = new System.Drawing.Size(362, 65);
            this.groupBoxActions.TabIndex = 12;
            this.groupBoxActions.TabStop = false;
            this.groupBoxActions.Text = "Действия";
            // 
            // btnRefreshInputs
            // 
            this.btnRefreshInputs.Location = new System.Drawing.Point(16, 26);
            this.btnRefreshInputs.Name = "btnRefreshInputs";
            this.btnRefreshInputs.Size = new System.Drawing.Size(330, 25);
            this.btnRefreshInputs.TabIndex = 1;
            this.btnRefreshInputs.Text = "Обновить входы";
            this.btnRefreshInputs.UseVisualStyleBackColor = true;
            this.btnRefreshInputs.Click += new System.EventHandler(this.btnRefreshInputs_Click);
            // 
            // groupBoxCameraPriorities
            // 
            this.groupBoxCameraPriorities.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam1PriorityName);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam1PriorityValue);
            this.groupBoxCameraPriorities.Controls.Add(this.trackBarCam1v4Priority);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam4PriorityValue);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam4PriorityName);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam2PriorityName);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam2PriorityValue);
            this.groupBoxCameraPriorities.Controls.Add(this.trackBarCam2v5Priority);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam5PriorityValue);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam5PriorityName);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam3PriorityName);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam3PriorityValue);
            this.groupBoxCameraPriorities.Controls.Add(this.trackBarCam3v6Priority);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam6PriorityValue);
            this.groupBoxCameraPriorities.Controls.Add(this.labelCam6PriorityName);
            this.groupBoxCameraPriorities.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxCameraPriorities.Location = new System.Drawing.Point(397, 152);
            this.groupBoxCameraPriorities.Name = "groupBoxCameraPriorities";
            this.groupBoxCameraPriorities.Size = new System.Drawing.Size(362, 169);
            this.groupBoxCameraPriorities.TabIndex = 13;
            this.groupBoxCameraPriorities.TabStop = false;
            this.groupBoxCameraPriorities.Text = "Приоритеты камер";
            // 
            // labelCam1PriorityName
            // 
            this.labelCam1PriorityName.AutoSize = true;
            this.labelCam1PriorityName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam1PriorityName.Location = new System.Drawing.Point(20, 30);
            this.labelCam1PriorityName.Name = "labelCam1PriorityName";
            this.labelCam1PriorityName.Size = new System.Drawing.Size(38, 15);
            this.labelCam1PriorityName.TabIndex = 0;
            this.labelCam1PriorityName.Text = "Cam1";
            // 
            // labelCam1PriorityValue
            // 
            this.labelCam1PriorityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam1PriorityValue.Location = new System.Drawing.Point(62, 30);
            this.labelCam1PriorityValue.Name = "labelCam1PriorityValue";
            this.labelCam1PriorityValue.Size = new System.Drawing.Size(35, 15);
            this.labelCam1PriorityValue.TabIndex = 1;
            this.labelCam1PriorityValue.Text = "50%";
            this.labelCam1PriorityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // trackBarCam1v4Priority
            // 
            this.trackBarCam1v4Priority.Location = new System.Drawing.Point(103, 25);
            this.trackBarCam1v4Priority.Maximum = 100;
            this.trackBarCam1v4Priority.Name = "trackBarCam1v4Priority";
            this.trackBarCam1v4Priority.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.trackBarCam1v4Priority.RightToLeftLayout = true;
            this.trackBarCam1v4Priority.Size = new System.Drawing.Size(160, 45);
            this.trackBarCam1v4Priority.TabIndex = 2;
            this.trackBarCam1v4Priority.TickFrequency = 10;
            this.trackBarCam1v4Priority.Value = 50;
            this.trackBarCam1v4Priority.Scroll += new System.EventHandler(this.TrackBarCamPriority_Scroll);
            // 
            // labelCam4PriorityValue
            // 
            this.labelCam4PriorityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam4PriorityValue.Location = new System.Drawing.Point(269, 30);
            this.labelCam4PriorityValue.Name = "labelCam4PriorityValue";
            this.labelCam4PriorityValue.Size = new System.Drawing.Size(35, 15);
            this.labelCam4PriorityValue.TabIndex = 3;
            this.labelCam4PriorityValue.Text = "50%";
            this.labelCam4PriorityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCam4PriorityName
            // 
            this.labelCam4PriorityName.AutoSize = true;
            this.labelCam4PriorityName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam4PriorityName.Location = new System.Drawing.Point(310, 30);
            this.labelCam4PriorityName.Name = "labelCam4PriorityName";
            this.labelCam4PriorityName.Size = new System.Drawing.Size(38, 15);
            this.labelCam4PriorityName.TabIndex = 4;
            this.labelCam4PriorityName.Text = "Cam4";
            // 
            // labelCam2PriorityName
            // 
            this.labelCam2PriorityName.AutoSize = true;
            this.labelCam2PriorityName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam2PriorityName.Location = new System.Drawing.Point(20, 73);
            this.labelCam2PriorityName.Name = "labelCam2PriorityName";
            this.labelCam2PriorityName.Size = new System.Drawing.Size(38, 15);
            this.labelCam2PriorityName.TabIndex = 5;
            this.labelCam2PriorityName.Text = "Cam2";
            // 
            // labelCam2PriorityValue
            // 
            this.labelCam2PriorityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam2PriorityValue.Location = new System.Drawing.Point(62, 73);
            this.labelCam2PriorityValue.Name = "labelCam2PriorityValue";
            this.labelCam2PriorityValue.Size = new System.Drawing.Size(35, 15);
            this.labelCam2PriorityValue.TabIndex = 6;
            this.labelCam2PriorityValue.Text = "50%";
            this.labelCam2PriorityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackBarCam2v5Priority
            // 
            this.trackBarCam2v5Priority.Location = new System.Drawing.Point(103, 68);
            this.trackBarCam2v5Priority.Maximum = 100;
            this.trackBarCam2v5Priority.Name = "trackBarCam2v5Priority";
            this.trackBarCam2v5Priority.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.trackBarCam2v5Priority.RightToLeftLayout = true;
            this.trackBarCam2v5Priority.Size = new System.Drawing.Size(160, 45);
            this.trackBarCam2v5Priority.TabIndex = 7;
            this.trackBarCam2v5Priority.TickFrequency = 10;
            this.trackBarCam2v5Priority.Value = 50;
            this.trackBarCam2v5Priority.Scroll += new System.EventHandler(this.TrackBarCam2v5Priority_Scroll);
            // 
            // labelCam5PriorityValue
            // 
            this.labelCam5PriorityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam5PriorityValue.Location = new System.Drawing.Point(269, 73);
            this.labelCam5PriorityValue.Name = "labelCam5PriorityValue";
            this.labelCam5PriorityValue.Size = new System.Drawing.Size(35, 15);
            this.labelCam5PriorityValue.TabIndex = 8;
            this.labelCam5PriorityValue.Text = "50%";
            this.labelCam5PriorityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCam5PriorityName
            // 
            this.labelCam5PriorityName.AutoSize = true;
            this.labelCam5PriorityName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam5PriorityName.Location = new System.Drawing.Point(310, 73);
            this.labelCam5PriorityName.Name = "labelCam5PriorityName";
            this.labelCam5PriorityName.Size = new System.Drawing.Size(38, 15);
            this.labelCam5PriorityName.TabIndex = 9;
            this.labelCam5PriorityName.Text = "Cam5";
            // 
            // labelCam3PriorityName
            // 
            this.labelCam3PriorityName.AutoSize = true;
            this.labelCam3PriorityName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam3PriorityName.Location = new System.Drawing.Point(20, 116);
            this.labelCam3PriorityName.Name = "labelCam3PriorityName";
            this.labelCam3PriorityName.Size = new System.Drawing.Size(38, 15);
            this.labelCam3PriorityName.TabIndex = 10;
            this.labelCam3PriorityName.Text = "Cam3";
            // 
            // labelCam3PriorityValue
            // 
            this.labelCam3PriorityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam3PriorityValue.Location = new System.Drawing.Point(62, 116);
            this.labelCam3PriorityValue.Name = "labelCam3PriorityValue";
            this.labelCam3PriorityValue.Size = new System.Drawing.Size(35, 15);
            this.labelCam3PriorityValue.TabIndex = 11;
            this.labelCam3PriorityValue.Text = "50%";
            this.labelCam3PriorityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            
            // 
            // trackBarCam3v6Priority
            // 
            this.trackBarCam3v6Priority.Location = new System.Drawing.Point(103, 111);
            this.trackBarCam3v6Priority.Maximum = 100;
            this.trackBarCam3v6Priority.Name = "trackBarCam3v6Priority";
            this.trackBarCam3v6Priority.Size = new System.Drawing.Size(160, 45);
            this.trackBarCam3v6Priority.TabIndex = 12;
            this.trackBarCam3v6Priority.TickFrequency = 10;
            this.trackBarCam3v6Priority.Value = 50;
            this.trackBarCam3v6Priority.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.trackBarCam3v6Priority.RightToLeftLayout = true;
            this.trackBarCam3v6Priority.Scroll += new System.EventHandler(this.TrackBarCam3v6Priority_Scroll);
            // 
            // labelCam6PriorityValue
            // 
            this.labelCam6PriorityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam6PriorityValue.Location = new System.Drawing.Point(269, 116);
            this.labelCam6PriorityValue.Name = "labelCam6PriorityValue";
            this.labelCam6PriorityValue.Size = new System.Drawing.Size(35, 15);
            this.labelCam6PriorityValue.TabIndex = 13;
            this.labelCam6PriorityValue.Text = "50%";
            this.labelCam6PriorityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCam6PriorityName
            // 
            this.labelCam6PriorityName.AutoSize = true;
            this.labelCam6PriorityName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCam6PriorityName.Location = new System.Drawing.Point(310, 116);
            this.labelCam6PriorityName.Name = "labelCam6PriorityName";
            this.labelCam6PriorityName.Size = new System.Drawing.Size(38, 15);
            this.labelCam6PriorityName.TabIndex = 14;
            this.labelCam6PriorityName.Text = "Cam6";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1176, 906);
            this.Controls.Add(this.groupBoxCameraPriorities);
            this.Controls.Add(this.groupBoxActions);
            this.Controls.Add(this.buttonSaveSettings);
            this.Controls.Add(this.groupBoxActiveCamera);
            this.Controls.Add(this.groupBoxParameters);
            this.Controls.Add(this.groupBoxMicVisualization);
            this.Controls.Add(this.groupBoxOperatingMode);
            this.Controls.Add(this.groupBoxTimers);
            this.Controls.Add(this.groupBoxInputAssignments);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btnAutoThreshold);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.MinimumSize = new System.Drawing.Size(931, 686);
            this.Name = "MainForm";
            this.Text = "LiveCUT v0.1.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.groupBoxInputAssignments.ResumeLayout(false);
            this.groupBoxInputAssignments.PerformLayout();
            this.groupBoxTimers.ResumeLayout(false);
            this.groupBoxTimers.PerformLayout();
            this.groupBoxOperatingMode.ResumeLayout(false);
            this.groupBoxMicVisualization.ResumeLayout(false);
            this.groupBoxMicVisualization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMic2Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMic1Threshold)).EndInit();
            this.groupBoxParameters.ResumeLayout(false);
            this.groupBoxParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarReleaseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPreReleaseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAttackTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPreAttackTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWideMaxTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCloseupMaxTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCloseupMinTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarWideMinTime)).EndInit();
            this.groupBoxActiveCamera.ResumeLayout(false);
            this.groupBoxActions.ResumeLayout(false);
            this.groupBoxCameraPriorities.ResumeLayout(false);
            this.groupBoxCameraPriorities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCam1v4Priority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCam2v5Priority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCam3v6Priority)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnection;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVmixVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCpuUsage;
        private System.Windows.Forms.GroupBox groupBoxInputAssignments;
        private System.Windows.Forms.ComboBox comboBoxMic2;
        private System.Windows.Forms.Label labelMic2;
        private System.Windows.Forms.ComboBox comboBoxMic1;
        private System.Windows.Forms.Label labelMic1;
        private System.Windows.Forms.ComboBox comboBoxCam3;
        private System.Windows.Forms.Label labelCam3;
        private System.Windows.Forms.ComboBox comboBoxCam2;
        private System.Windows.Forms.Label labelCam2;
        private System.Windows.Forms.ComboBox comboBoxCam1;
        private System.Windows.Forms.Label labelCam1;
        private System.Windows.Forms.Label labelCam4;
        private System.Windows.Forms.ComboBox comboBoxCam4;
        private System.Windows.Forms.Label labelCam5;
        private System.Windows.Forms.ComboBox comboBoxCam5;
        private System.Windows.Forms.Label labelCam6;
        private System.Windows.Forms.ComboBox comboBoxCam6;
        private System.Windows.Forms.GroupBox groupBoxTimers;
        private System.Windows.Forms.TextBox textBoxWideMaxTimeDisplay;
        private System.Windows.Forms.Label labelWideMaxTimeDisplay;
        private System.Windows.Forms.TextBox textBoxCloseupMaxTimeDisplay;
        private System.Windows.Forms.Label labelCloseupMaxTimeDisplay;
        private System.Windows.Forms.GroupBox groupBoxOperatingMode;
        private System.Windows.Forms.Button buttonToggleAutoDirector;
        private System.Windows.Forms.GroupBox groupBoxMicVisualization;
        private LiveCUT.UI.VUMeter vuMeterMic2;
        private LiveCUT.UI.VUMeter vuMeterMic1;
        private System.Windows.Forms.Label labelMic2ThresholdValue;
        private System.Windows.Forms.Label labelMic1ThresholdValue;
        private System.Windows.Forms.TrackBar trackBarMic2Threshold;
        private System.Windows.Forms.TrackBar trackBarMic1Threshold;
        private System.Windows.Forms.Label labelMic2Level;
        private System.Windows.Forms.Label labelMic1Level;
        private System.Windows.Forms.Label labelMic2Status;
        private System.Windows.Forms.Label labelMic1Status;
        private System.Windows.Forms.Label labelMic2Viz;
        private System.Windows.Forms.Label labelMic1Viz;
        private System.Windows.Forms.Button btnAutoThreshold;
        private System.Windows.Forms.GroupBox groupBoxParameters;
        private System.Windows.Forms.Label labelReleaseTimeValue;
        private System.Windows.Forms.Label labelPreReleaseTimeValue;
        private System.Windows.Forms.Label labelAttackTimeValue;
        private System.Windows.Forms.Label labelPreAttackTimeValue;
        private System.Windows.Forms.TrackBar trackBarReleaseTime;
        private System.Windows.Forms.TrackBar trackBarPreReleaseTime;
        private System.Windows.Forms.TrackBar trackBarAttackTime;
        private System.Windows.Forms.TrackBar trackBarPreAttackTime;
        private System.Windows.Forms.Label labelReleaseTime;
        private System.Windows.Forms.Label labelPreReleaseTime;
        private System.Windows.Forms.Label labelAttackTime;
        private System.Windows.Forms.Label labelPreAttackTime;
        private System.Windows.Forms.Label labelMicStateParams;
        private System.Windows.Forms.Label labelWideMaxTimeValue;
        private System.Windows.Forms.Label labelCloseupMaxTimeValue;
        private System.Windows.Forms.Label labelCloseupMinTimeValue;
        private System.Windows.Forms.Label labelWideMinTimeValue;
        private System.Windows.Forms.TrackBar trackBarWideMaxTime;
        private System.Windows.Forms.TrackBar trackBarCloseupMaxTime;
        private System.Windows.Forms.TrackBar trackBarCloseupMinTime;
        private System.Windows.Forms.TrackBar trackBarWideMinTime;
        private System.Windows.Forms.Label labelWideMaxTime;
        private System.Windows.Forms.Label labelCloseupMaxTime;
        private System.Windows.Forms.Label labelCloseupMinTime;
        private System.Windows.Forms.Label labelWideMinTime;
        private System.Windows.Forms.Label labelCameraSwitchParams;
        private System.Windows.Forms.GroupBox groupBoxActiveCamera;
        private System.Windows.Forms.Button buttonCam6;
        private System.Windows.Forms.Button buttonCam5;
        private System.Windows.Forms.Button buttonCam4;
        private System.Windows.Forms.Button buttonCam3;
        private System.Windows.Forms.Button buttonCam2;
        private System.Windows.Forms.Button buttonCam1;
        private System.Windows.Forms.Button buttonSaveSettings;
        private System.Windows.Forms.GroupBox groupBoxActions;
        private System.Windows.Forms.Button btnRefreshInputs;
        private System.Windows.Forms.GroupBox groupBoxCameraPriorities;
        private System.Windows.Forms.Label labelCam1PriorityName;
        private System.Windows.Forms.Label labelCam1PriorityValue;
        private System.Windows.Forms.TrackBar trackBarCam1v4Priority;
        private System.Windows.Forms.Label labelCam4PriorityValue;
        private System.Windows.Forms.Label labelCam4PriorityName;
        private System.Windows.Forms.Label labelCam2PriorityName;
        private System.Windows.Forms.Label labelCam2PriorityValue;
        private System.Windows.Forms.TrackBar trackBarCam2v5Priority;
        private System.Windows.Forms.Label labelCam5PriorityValue;
        private System.Windows.Forms.Label labelCam5PriorityName;
        private System.Windows.Forms.Label labelCam3PriorityName;
        private System.Windows.Forms.Label labelCam3PriorityValue;
        private System.Windows.Forms.TrackBar trackBarCam3v6Priority;
        private System.Windows.Forms.Label labelCam6PriorityValue;
        private System.Windows.Forms.Label labelCam6PriorityName;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReload;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTestVU;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
    }
}
