using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Media;
using LiveCUT.VMixConnector;
using LiveCUT.ConfigManager;
using LiveCUT.AudioAnalyzer;
using System.Linq;
using System.Drawing;
using Serilog;
using System.Drawing.Printing;
using System.Net.NetworkInformation;

namespace LiveCUT
{
    public partial class MainForm : Form
    {
        private readonly AppController _appController;
        private readonly System.Windows.Forms.Timer _vmixUpdateTimer;
        private readonly PerformanceCounter? _cpuCounter;
        private const int CpuHistorySize = 10;
        private readonly Queue<float> _cpuUsageHistory = new Queue<float>();
        private int _cpuUpdateTickCounter;
        private DateTime _lastTickTime = DateTime.MinValue;
        private ConnectionStatus _previousVmixStatus = ConnectionStatus.Disconnected;
        /// <summary>
        /// Set while controls are filled in code, so their change events are not taken as user edits.
        /// </summary>
        private bool _isUpdatingUI;

        public MainForm()
        {
            InitializeComponent();

            _appController = new AppController();
            _appController.UnsavedChangesStatusChanged += AppController_UnsavedChangesStatusChanged;
            _appController.StateRefreshed += () => UpdateUIFromVMixState(0);
            _appController.OnConfigurationUpdated += (sender, config) => ApplySliderValuesToUI();
            _appController.Start();

            try
            {
                // Mono names a process's counter instance by its ID, Windows by its name.
                var process = Process.GetCurrentProcess();
                string instanceName = Type.GetType("Mono.Runtime") != null ? process.Id.ToString() : process.ProcessName;
                _cpuCounter = new PerformanceCounter("Process", "% Processor Time", instanceName);
            }
            catch (Exception ex)
            {
                Log.Warning("Счетчик загрузки CPU недоступен: " + ex.Message, "MainForm");
            }

            ApplyDarkThemeToControls(this);
            ApplySliderValuesToUI();
            ApplyWindowSettings();
            Load += MainForm_Load;

            // 100 ms, the tick CameraDirector's timings assume.
            _vmixUpdateTimer = new System.Windows.Forms.Timer { Interval = 100 };
            _vmixUpdateTimer.Tick += VmixUpdateTimer_Tick;
            _vmixUpdateTimer.Start();
        }

        private void AppController_UnsavedChangesStatusChanged(bool hasUnsavedChanges)
        {
            buttonSaveSettings.Text = hasUnsavedChanges ? "Сохранить настройки *" : "Сохранить настройки";
        }

        private void ComboBox_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_isUpdatingUI || !(sender is ComboBox cb)) return;

            UpdateAppControllerConfigFromUI();
            SetUnsavedChanges(true);

            // The second camera of a pair decides whether its priority slider is in use.
            switch (GetConfigKeyForComboBox(cb))
            {
                case "Cam4": UpdatePrioritySliderState(0); break;
                case "Cam5": UpdatePrioritySliderState(1); break;
                case "Cam6": UpdatePrioritySliderState(2); break;
            }
        }

        /// <summary>
        /// Timing and threshold sliders: label, running configuration, unsaved flag; a threshold
        /// also moves its VU meter's line.
        /// </summary>
        private void TrackBarParameter_Scroll(object? sender, EventArgs e)
        {
            if (_isUpdatingUI || !(sender is TrackBar tb)) return;

            Label? label = null;
            string unit = "";
            GetTrackBarLabelAndUnit(tb, ref label, ref unit);
            UpdateTrackBarLabel(tb, label, unit);

            var config = _appController.Config;
            switch (tb.Name)
            {
                case nameof(trackBarWideMinTime): config.WideMinTime = tb.Value; break;
                case nameof(trackBarCloseupMinTime): config.CloseupMinTime = tb.Value; break;
                case nameof(trackBarCloseupMaxTime): config.CloseupMaxTime = tb.Value; break;
                case nameof(trackBarWideMaxTime): config.WideMaxTime = tb.Value; break;
                case nameof(trackBarPreAttackTime): config.PreAttackTime = tb.Value; break;
                case nameof(trackBarAttackTime): config.AttackTime = tb.Value; break;
                case nameof(trackBarPreReleaseTime): config.PreReleaseTime = tb.Value; break;
                case nameof(trackBarReleaseTime): config.ReleaseTime = tb.Value; break;
                case nameof(trackBarMic1Threshold):
                case nameof(trackBarMic2Threshold):
                    bool isMic1 = tb == trackBarMic1Threshold;
                    var mic = config.Microphones.FirstOrDefault(m => m.Name.StartsWith(isMic1 ? "Mic1" : "Mic2"));
                    if (mic != null) mic.ThresholdDb = tb.Value;
                    (isMic1 ? vuMeterMic1 : vuMeterMic2).ThresholdDb = tb.Value;
                    break;
            }
            SetUnsavedChanges(true);
        }

        private void TrackBarCamPriority_Scroll(object sender, EventArgs e)
        {
            try 
            {
                if (_isUpdatingUI) return;
                var tb = sender as TrackBar;
                if (tb == trackBarCam1v4Priority)
                {
                    int val = tb.Value;
                    labelCam1PriorityValue.Text = $"{val}%";
                    labelCam4PriorityValue.Text = $"{100 - val}%";
                    _appController.Config.Cam1v4PriorityPercent = val;
                    SetUnsavedChanges(true);
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Ошибка в TrackBarCamPriority_Scroll: {ex.Message}", "MainForm", ex);
            }
        }

        /// <summary>
        /// The idle look of the designer's buttonCam4..6.
        /// </summary>
        private void ResetCameraButtonColor(Button button)
        {
            button.FlatAppearance.BorderColor = Color.LightGray;
            button.FlatAppearance.BorderSize = 1;
            button.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
        }

        /// <summary>
        /// The active look of the designer's buttonCam1.
        /// </summary>
        private void SetActiveCameraButtonColor(Button button)
        {
            button.FlatAppearance.BorderColor = Color.FromArgb(46, 204, 113);
            button.FlatAppearance.BorderSize = 2;
            button.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
        }

        private void ButtonSaveSettings_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// The window's values and geometry go to config.ini.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                UpdateAppControllerConfigFromUI();
                SaveWindowSettings();
                _appController.SaveSettings();
            }
            catch (Exception ex)
            {
                Log.Error("Ошибка при сохранении настроек", "MainForm.SaveSettings", ex);
                MessageBox.Show($"Не удалось сохранить настройки: {ex.Message}", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With unsaved changes it asks first: Yes saves, No leaves without saving, Cancel stays.
        /// Otherwise only the window geometry is new, and it is saved.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_appController.HasUnsavedChanges)
            {
                var result = MessageBox.Show(
                    "Есть несохраненные изменения. Сохранить их перед выходом?",
                    "Несохраненные изменения",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (result == DialogResult.Yes) SaveSettings();
            }
            else
            {
                SaveWindowSettings();
                _appController.SaveSettings();
            }

            _vmixUpdateTimer.Stop();
            _appController.Dispose();
        }

        private async void VmixUpdateTimer_Tick(object? sender, EventArgs e)
        {
            DateTime currentTime = DateTime.Now;
            TimeSpan tickElapsedTime = TimeSpan.Zero; 
            if (_lastTickTime != DateTime.MinValue)
            {
                // Stays TimeSpan.Zero on the first tick, because there is no previous tick to
                // measure from. The controller therefore receives zero elapsed time once.
                tickElapsedTime = currentTime - _lastTickTime;
            }
            _lastTickTime = currentTime;

            // 1. Получаем текущее значение CPU.
            float cpuUsage = 0; 
            if (_cpuCounter != null)
            {
                try
                {
                    // The counter reading is scaled by the number of logical processors and then
                    // clamped. For example, a reading of 240 on 8 processors gives 30; a reading
                    // above 100 after scaling is shown as 100.
                    cpuUsage = _cpuCounter.NextValue() / Environment.ProcessorCount; // Делим на кол-во ядер
                    cpuUsage = Math.Max(0, Math.Min(100, cpuUsage)); // Ограничиваем 0-100
                }
                catch (Exception ex)
                {
                    Log.Warning("Не удалось получить значение CPU: " + ex.Message, "CpuUpdate");
                }
            }
            // A failed or missing counter still adds a 0 sample, which pulls the rolling average
            // down. The queue holds at most CpuHistorySize samples.
            _cpuUsageHistory.Enqueue(cpuUsage);
            while (_cpuUsageHistory.Count > CpuHistorySize)
            {
                _cpuUsageHistory.Dequeue();
            }

            float averageCpuUsage = 0;
            if (_cpuUsageHistory.Count > 0)
            {
                averageCpuUsage = _cpuUsageHistory.Average();
            }

            _cpuUpdateTickCounter++;
            // The status label is refreshed only once every CpuHistorySize ticks, while the
            // average is computed on every tick. With a size of 10, the label changes on every
            // tenth tick.
            if (_cpuUpdateTickCounter >= CpuHistorySize) 
            {
                _cpuUpdateTickCounter = 0; 

                if (_cpuCounter != null)
                {
                    toolStripStatusLabelCpuUsage.Text = $"CPU: {averageCpuUsage:F1}%";
                    // Above 80% average load the label turns red; otherwise it uses the light grey
                    // text colour.
                    toolStripStatusLabelCpuUsage.ForeColor = averageCpuUsage > 80f ? Color.Red : Color.FromArgb(0xF1, 0xF1, 0xF1);
                }
                else
                {
                    toolStripStatusLabelCpuUsage.Text = "CPU: N/A";
                    toolStripStatusLabelCpuUsage.ForeColor = Color.FromArgb(0xF1, 0xF1, 0xF1);
                }
            }
            UpdateUIFromVMixState(averageCpuUsage);

            // 2. Обновление UI для микрофонов
            UpdateMicrophoneVisuals(_appController.Mic1Status, _appController.Mic2Status);

            // Обновляем метки и VU-метры
            try
            {
                if (vuMeterMic1 != null) vuMeterMic1.ValueDb = _appController.Mic1LevelDb;
                if (labelMic1Level != null && _appController.VmixStatus == ConnectionStatus.Connected) labelMic1Level.Text = $"{_appController.Mic1LevelDb:F1} dB";

                // Аналогично для микрофона 2
                if (vuMeterMic2 != null) vuMeterMic2.ValueDb = _appController.Mic2LevelDb;
                if (labelMic2Level != null && _appController.VmixStatus == ConnectionStatus.Connected) labelMic2Level.Text = $"{_appController.Mic2LevelDb:F1} dB";
            }
            catch (Exception ex)
            {
                Log.Warning("Ошибка обновления UI VU-метров в Tick: " + ex.Message, "VmixTick");
            }

            try
            {
                // This await runs last so the status bar and meters are refreshed before the
                // controller's work. The catch is required because an exception escaping an async
                // void handler is rethrown on the UI context and can end the process.
                await _appController.ProcessVmixUpdate(tickElapsedTime);
            }
            catch (Exception ex)
            {
                Log.Error("Критическая ошибка в цикле обработки AppController: " + ex.Message, "VmixTimerTick", ex);
            }
        }

        /// <summary>
        /// Обновление элементов управления UI на основе состояния vMix (версия, активный вход и т.д.).
        /// </summary>
        /// <param name="cpuUsage">Текущий уровень утилизации CPU.</param>
        private void UpdateUIFromVMixState(float cpuUsage)
        {
            // Проверяем, не требуется ли вызов через Invoke (для UI-потока)
            if (InvokeRequired)
            {
                // Используем BeginInvoke (асинхронный вызов), чтобы не блокировать UI
                BeginInvoke(new Action(() => UpdateUIFromVMixState(cpuUsage)));
                return; // Выходим из метода, так как выполнение продолжится в UI-потоке
            }

            // --- 1. Обновление общего статуса подключения vMix ---
            var apiStatus = _appController.VmixStatus;
            // Edge detection against the status seen on the previous call. Only the transition
            // into or out of Connected triggers the reload or clear branches below.
            bool justConnected = apiStatus == ConnectionStatus.Connected && _previousVmixStatus != ConnectionStatus.Connected;
            bool justDisconnected = apiStatus != ConnectionStatus.Connected && _previousVmixStatus == ConnectionStatus.Connected;

            switch (apiStatus)
            {
                case ConnectionStatus.Connected:
                    toolStripStatusLabelConnection.Text = "Подключено к vMix";
                    toolStripStatusLabelConnection.ForeColor = Color.Green;
                    break;
                case ConnectionStatus.Connecting:
                    toolStripStatusLabelConnection.Text = "Подключение к vMix...";
                    toolStripStatusLabelConnection.ForeColor = Color.Orange;
                    break;
                case ConnectionStatus.Disconnected:
                    toolStripStatusLabelConnection.Text = "Нет подключения к vMix";
                    toolStripStatusLabelConnection.ForeColor = Color.Red;
                    break;
                case ConnectionStatus.Error:
                    toolStripStatusLabelConnection.Text = "Ошибка подключения";
                    toolStripStatusLabelConnection.ForeColor = Color.Red;
                    break;
            }

            // Обновляем версию vMix
            toolStripStatusLabelVmixVersion.Text = $"Версия vMix: {_appController.VmixVersion ?? "N/A"}";

            // Обновляем отображение уровней микрофонов (dB)
            if (apiStatus != ConnectionStatus.Connected)
            {
                labelMic1Level.Text = "-- dB";
                labelMic2Level.Text = "-- dB";
            }

            var latestState = _appController.GetLatestState();
            // When no state is available, 0 is passed, meaning no active input.
            UpdateActiveCameraButton(latestState?.ActiveInputNumber ?? 0);

            TimeSpan currentCMTime = _appController.CloseupMaxTimeCountdown;
            // Zero or negative countdowns show "--". Seconds are rounded by F0, so 12.6 s shows as
            // 13.
            textBoxCloseupMaxTimeDisplay.Text = currentCMTime > TimeSpan.Zero
                ? $"{currentCMTime.TotalSeconds:F0} сек"
                : "--";

            TimeSpan currentWMTime = _appController.WideMaxTimeCountdown;
            textBoxWideMaxTimeDisplay.Text = currentWMTime > TimeSpan.Zero
                ? $"{currentWMTime.TotalSeconds:F0} сек"
                : "--";

            UpdateAutoDirectorButtonState();

            if (justConnected)
            {
                Log.Information("Соединение установлено. Загрузка списка входов и применение настроек UI...", "MainForm.UI");
                LoadVMixInputsToComboBoxes(); // Загружает список доступных входов vMix и выбирает первый

                // Применяет сохраненные в конфигурации настройки к элементам управления UI.
                // ВАЖНО: Эта функция должна вызываться ПОСЛЕ LoadVMixInputsToComboBoxes, 
                // т.к. ей нужно знать, какие входы уже загружены в комбобоксы, чтобы корректно
                // выбрать сохраненный в конфигурации элемент ("SelectComboBoxItem").
                ApplyConfigToUI();
                // Loading the lists and applying the configuration are programmatic changes.
                // Clearing the flag afterwards keeps them from counting as user edits that need
                // saving.
                _appController.MarkUnsavedChanges(false); // Сброс флага изменений
            }
            else if (justDisconnected)
            {
                Log.Information("Соединение разорвано.", "MainForm.UI");
                // The flag makes SetUnsavedChanges ignore selection changes raised while the lists
                // are being emptied.
                _isUpdatingUI = true;
                try
                {
                    foreach (var cb in GetAllInputComboBoxes())
                    {
                        // DataSource must be cleared before Items.Clear(), because WinForms does
                        // not allow editing Items while a data source is bound.
                        cb.DataSource = null;
                        cb.Items.Clear();
                    }
                }
                finally
                {
                    _isUpdatingUI = false;
                }
            }

            // This must stay the final step. justConnected and justDisconnected compare against
            // this value, so updating it earlier, or returning before here, would fire the connect
            // or disconnect branch twice or never.
            _previousVmixStatus = apiStatus;
        }

        /// <summary>
        /// Обновление визуального представления статусов микрофонов в интерфейсе.
        /// </summary>
        /// <param name="mic1Status">
        /// Статус первого микрофона (определяет цвет и текст метки).
        /// </param>
        /// <param name="mic2Status">
        /// Статус второго микрофона (аналогично влияет на отображение).
        /// </param>
        private void UpdateMicrophoneVisuals(LiveCUT.AudioAnalyzer.MicrophoneStatus mic1Status, LiveCUT.AudioAnalyzer.MicrophoneStatus mic2Status)
        {
            // Проверяем, не требуется ли вызов через Invoke (для UI-потока)
            if (InvokeRequired)
            {
                // The statuses are captured by the lambda, so the queued call shows the values
                // read on this tick.
                BeginInvoke(new Action(() => UpdateMicrophoneVisuals(mic1Status, mic2Status)));
                return;
            }

            // Микрофон 1
            string mic1Text = mic1Status switch
            {
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Inactive => "Неактивен",
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Attack => "Начинает",
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Active => "Активен",
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Release => "Завершает",
                _ => "Неизвестно"
            };
            labelMic1Status.Text = mic1Text;
            // Active is green, Inactive grey, and Attack, Release and any unknown value orange.
            labelMic1Status.ForeColor = mic1Status == LiveCUT.AudioAnalyzer.MicrophoneStatus.Active
                ? Color.Green
                : mic1Status == LiveCUT.AudioAnalyzer.MicrophoneStatus.Inactive ? Color.Gray : Color.Orange;

            // Микрофон 2
            string mic2Text = mic2Status switch
            {
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Inactive => "Неактивен",
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Attack => "Начинает",
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Active => "Активен",
                LiveCUT.AudioAnalyzer.MicrophoneStatus.Release => "Завершает",
                _ => "Неизвестно"
            };
            labelMic2Status.Text = mic2Text;
            labelMic2Status.ForeColor = mic2Status == LiveCUT.AudioAnalyzer.MicrophoneStatus.Active
                ? Color.Green
                : mic2Status == LiveCUT.AudioAnalyzer.MicrophoneStatus.Inactive ? Color.Gray : Color.Orange;
        }


        /// <summary>
        /// Применение загруженной или по умолчанию конфигурации к элементам интерфейса.
        /// Устанавливает:
        /// 1) Значения trackbar'ов для таймингов и порогов,
        /// 2) Выбранные входы в ComboBox микрофонов и камер,
        /// 3) Состояние кнопок в соответствии с текущими настройками,
        /// 4) Состояние слайдеров приоритетов камер (в зависимости от выбранных входов).
        /// </summary>
        private void ApplyConfigToUI()
        {
            // While the flag is set, SetUnsavedChanges ignores the value-changed events raised by
            // the programmatic assignments below.
            _isUpdatingUI = true;
            try
            {
                ApplySliderValuesToUI();

                // --- 3. Обновление ComboBoxes входов (микрофоны и камеры) ---
                ApplyInputAssignmentsToComboBoxes(); // Реализация функции ниже

                // --- 4. Итоговое применение состояний ---
                UpdateAutoDirectorButtonState();
                btnAutoThreshold.Text = _appController.IsAutoSettingThresholds
                                        ? "Остановить автонастройку"
                                        : "Автонастройка порогов";
            }
            finally
            {
                // Гарантированно сбрасываем флаг по завершении операции
                UpdatePrioritySliderState(0); // Для пары 1v4
                UpdatePrioritySliderState(1); // Для пары 2v5
                UpdatePrioritySliderState(2); // Для пары 3v6
                _isUpdatingUI = false;
            }
        }

        /// <summary>
        /// Ползунки таймингов, порогов и приоритетов, их метки и пороги VU-метров из конфигурации.
        /// Списки входов здесь не трогаются, поэтому окно показывает настройки и до подключения к vMix.
        /// </summary>
        private void ApplySliderValuesToUI()
        {
            // --- 1. Применение значений трекбаров ---
            foreach (var trackBar in GetAllTrackBars())
            {
                Label? label = null;
                string unit = "";
                // For a trackbar whose name is not listed, label comes back null and unit
                // empty.
                GetTrackBarLabelAndUnit(trackBar, ref label, ref unit); // Получаем привязанную метку и единицу измерения
                int configValue = GetConfigValueForTrackBar(trackBar); // Определяем значение из конфигурации

                ApplyValueToTrackBar(trackBar, configValue); // Устанавливаем значение ползунка
                UpdateTrackBarLabel(trackBar, label, unit); // Обновляем отображение значения
            }

            // --- 1.1. Применение порогов VU-метров ---
            if (vuMeterMic1 != null)
            {
                // Takes the first microphone whose name starts with "Mic1". When none matches,
                // -35 dB is used.
                double mic1Threshold = _appController.Config.Microphones
                                       .FirstOrDefault(m => m.Name.StartsWith("Mic1"))?.ThresholdDb ?? -35.0;

                vuMeterMic1.ThresholdDb = mic1Threshold;
            }

            if (vuMeterMic2 != null)
            {
                double mic2Threshold = _appController.Config.Microphones
                                       .FirstOrDefault(m => m.Name.StartsWith("Mic2"))?.ThresholdDb ?? -35.0;

                vuMeterMic2.ThresholdDb = mic2Threshold;
            }

            // --- 2. Применение значений приоритетов камер --- 
            trackBarCam1v4Priority.Value = _appController.Config.Cam1v4PriorityPercent;
            labelCam1PriorityValue.Text = $"{_appController.Config.Cam1v4PriorityPercent}%";
            // The second camera of a pair always shows the complement, e.g. 70 stored gives
            // 70% and 30%.
            labelCam4PriorityValue.Text = $"{100 - _appController.Config.Cam1v4PriorityPercent}%";

            trackBarCam2v5Priority.Value = _appController.Config.Cam2v5PriorityPercent;
            labelCam2PriorityValue.Text = $"{_appController.Config.Cam2v5PriorityPercent}%";
            labelCam5PriorityValue.Text = $"{100 - _appController.Config.Cam2v5PriorityPercent}%";

            trackBarCam3v6Priority.Value = _appController.Config.Cam3v6PriorityPercent;
            labelCam3PriorityValue.Text = $"{_appController.Config.Cam3v6PriorityPercent}%";
            labelCam6PriorityValue.Text = $"{100 - _appController.Config.Cam3v6PriorityPercent}%";
        }

        /// <summary>
        /// Обновление конфигурации AppController на основе текущих значений из UI.
        /// </summary>
        private void UpdateAppControllerConfigFromUI()
        {
            try
            {
                if (_appController.Config == null)
                {
                    Log.Error("Config равен null при попытке обновления из UI", "MainForm.UpdateConfigFromUI");
                    return;
                }

                // Writes into the controller's configuration object in place; nothing is saved to
                // disk here.
                var currentConfig = _appController.Config;

                // Получаем текущее состояние AutoDirector ИЗ AppController
                currentConfig.AutoDirectorEnabled = _appController.IsAutoDirectorActive;

                // Обновляем Номера Входов из ComboBoxes
                var micComboBoxes = new ComboBox[] { comboBoxMic1, comboBoxMic2 };
                // Boxes map to list entries by position: comboBoxMic1 to Microphones[0],
                // comboBoxMic2 to Microphones[1]. Boxes beyond the list length are logged and
                // skipped.
                for (int i = 0; i < micComboBoxes.Length; i++)
                {
                    if (i < currentConfig.Microphones.Count)
                    {
                        if (micComboBoxes[i].SelectedItem is VMixInput selectedInput)
                        {
                            currentConfig.Microphones[i].InputNumber = selectedInput.Number;
                        }
                        else
                        {
                            // The "<Не выбрано>" placeholder, or no selection at all, is stored as
                            // input 0. Input 0 is read back as "not assigned" when selections are
                            // restored.
                            currentConfig.Microphones[i].InputNumber = 0;
                        }
                    }
                    else
                    {
                        Log.Warning($"Попытка обновить микрофон с индексом {i}, но в конфиге только {currentConfig.Microphones.Count} микрофонов.", "MainForm.UpdateConfigFromUI");
                    }
                }

                // Same positional mapping for cameras: comboBoxCam1 to Cameras[0] through
                // comboBoxCam6 to Cameras[5].
                var cameraComboBoxes = new ComboBox[] { comboBoxCam1, comboBoxCam2, comboBoxCam3, comboBoxCam4, comboBoxCam5, comboBoxCam6 };
                for (int i = 0; i < cameraComboBoxes.Length; i++)
                {
                    if (i < currentConfig.Cameras.Count)
                    {
                        if (cameraComboBoxes[i].SelectedItem is VMixInput selectedInput)
                        {
                            currentConfig.Cameras[i].InputNumber = selectedInput.Number;
                        }
                        else
                        {
                            currentConfig.Cameras[i].InputNumber = 0;
                        }
                    }
                    else
                    {
                        Log.Warning($"Попытка обновить камеру с индексом {i}, но в конфиге только {currentConfig.Cameras.Count} камер.", "MainForm.UpdateConfigFromUI");
                    }
                }

                // Обновляем Тайминги из TrackBars
                currentConfig.WideMinTime = trackBarWideMinTime.Value;
                currentConfig.CloseupMinTime = trackBarCloseupMinTime.Value;
                currentConfig.CloseupMaxTime = trackBarCloseupMaxTime.Value;
                currentConfig.WideMaxTime = trackBarWideMaxTime.Value;
                currentConfig.PreAttackTime = trackBarPreAttackTime.Value;
                currentConfig.AttackTime = trackBarAttackTime.Value;
                currentConfig.PreReleaseTime = trackBarPreReleaseTime.Value;
                currentConfig.ReleaseTime = trackBarReleaseTime.Value;

                // Обновляем Приоритеты из TrackBars
                currentConfig.Cam1v4PriorityPercent = trackBarCam1v4Priority.Value;
                currentConfig.Cam2v5PriorityPercent = trackBarCam2v5Priority.Value;
                currentConfig.Cam3v6PriorityPercent = trackBarCam3v6Priority.Value;
            }
            catch (Exception ex)
            {
                Log.Error("Ошибка при обновлении конфигурации из UI.", "MainForm.UpdateConfigFromUI", ex);
                MessageBox.Show($"Произошла ошибка при чтении настроек из интерфейса:\n{ex.Message}", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Загрузка списка доступных входов vMix и отображение их в ComboBox микрофонов и камер.
        /// Использует:
        /// 1) Метод GetInputs() из AppController для получения актуального списка входов.
        /// 2) Кэширует текущие выбранные значения перед обновлением, чтобы сохранить выбор 
        ///    после обновления элементов управления.
        /// </summary>
        private void LoadVMixInputsToComboBoxes()
        {
            // Если вызов не с UI-потока, перенаправляем через BeginInvoke
            if (InvokeRequired)
            {
                // Rerun on the UI thread; the list is fetched again there.
                BeginInvoke(new Action(LoadVMixInputsToComboBoxes));
                return;
            }

            // Получаем список входов. Если null, используем пустую коллекцию.
            var inputs = _appController.GetInputs() ?? new List<VMixInput>();

            // Формируем базовый список с объектом-заглушкой для "Не выбрано"
            var comboBoxItems = new List<object>
            {
                "<Не выбрано>" // Объект-строка заглушка
            };
            // The placeholder always sits at index 0. Index 0 therefore means "nothing selected",
            // and falling back to Items[0] selects the placeholder.
            comboBoxItems.AddRange(inputs.Cast<object>()); // Добавляем VMixInput объекты

            // Перебираем все ComboBox'ы, предназначенные для выбора входов (камеры и микрофоны)
            foreach (var cb in GetAllInputComboBoxes())
            {
                _isUpdatingUI = true; // Устанавливаем флаг, чтобы обработчик SelectedIndexChanged не срабатывал
                // The current choice is captured before rebinding, because clearing the data
                // source discards the selection.
                int currentInputNumber = 0; // Сохраняем текущий выбранный номер входа, если он есть

                // Пытаемся получить уже выбранный номер входа
                if (cb.SelectedItem is VMixInput currentVMixItem)
                {
                    currentInputNumber = currentVMixItem.Number;
                }
                else if (cb.SelectedIndex > 0 && cb.Items.Count > cb.SelectedIndex) // Проверка на "Не выбрано"
                {
                    if (cb.Items[cb.SelectedIndex] is VMixInput vmixItem)
                    {
                        currentInputNumber = vmixItem.Number;
                    }
                }

                try
                {
                    // Создаем копию списка для каждого ComboBox, чтобы они не влияли друг на друга
                    var itemsForThisCb = new List<object>(comboBoxItems);

                    // Очищаем и привязываем новый список
                    cb.SelectedIndexChanged -= ComboBox_SelectedIndexChanged; // Временно отписываемся
                    cb.DataSource = null; // Отключаем DataSource для полного сброса
                    cb.Items.Clear();
                    cb.DisplayMember = "ToString";
                    cb.ValueMember = "Number";    // SelectedValue будет возвращать номер входа
                    cb.DataSource = itemsForThisCb; // Привязываем список

                    // Пытаемся восстановить выбор на основе InputNumber
                    object? itemToSelect = null;
                    // Input 0 means there is nothing to restore, so the placeholder is chosen.
                    if (currentInputNumber > 0)
                    {
                        foreach (var item in cb.Items)
                        {
                            if (item is VMixInput vmixInput && vmixInput.Number == currentInputNumber)
                            {
                                itemToSelect = item;
                                break;
                            }
                        }
                    }

                    // Если предыдущий выбор не найден, пытаемся выбрать первый элемент
                    if (itemToSelect == null && cb.Items.Count > 0)
                    {
                        // When the previously chosen input no longer exists among the inputs, the
                        // box falls back to the placeholder.
                        itemToSelect = cb.Items[0];
                    }

                    cb.SelectedItem = itemToSelect; // Выбираем найденный или первый элемент
                }
                catch (Exception ex)
                {
                    Log.Error($"Ошибка при настройке ComboBox '{cb.Name}'", "MainForm.LoadVMixInputsToComboBoxes", ex);
                }
                finally
                {
                    // Переподписываемся всегда, возвращая подписку после временной отмены.
                    try
                    {
                        cb.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
                    }
                    catch (Exception subError)
                    {
                        Log.Warning($"Ошибка при подписке на событие для ComboBox '{cb.Name}': {subError.Message}", "MainForm.LoadVMixInputsToComboBoxes");
                    }

                    _isUpdatingUI = false; // Снимаем флаг в любом случае (успех или ошибка)
                }
            }
        }

        /// <summary>
        /// Назначение значений из конфигурации к элементам управления ComboBox (микрофоны и камеры).
        /// </summary>
        private void ApplyInputAssignmentsToComboBoxes()
        {
            if (_appController?.Config == null) return;
            var config = _appController.Config;

            _isUpdatingUI = true;
            try
            {
                var micComboBoxes = new ComboBox[] { comboBoxMic1, comboBoxMic2 };

                for (int i = 0; i < micComboBoxes.Length; i++)
                {
                    if (i < config.Microphones.Count)
                    {
                        SelectComboBoxItem(micComboBoxes[i], config.Microphones[i].InputNumber);
                    }
                }

                var cameraComboBoxes = new[]
                {
                    comboBoxCam1, comboBoxCam2, comboBoxCam3,
                    comboBoxCam4, comboBoxCam5, comboBoxCam6
                };

                for (int i = 0; i < cameraComboBoxes.Length; i++)
                {
                    if (i < config.Cameras.Count)
                    {
                        SelectComboBoxItem(cameraComboBoxes[i], config.Cameras[i].InputNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Ошибка при применении назначений к ComboBox: {ex.Message}", "MainForm.ApplyInputAssignments", ex);
            }
            finally
            {
                _isUpdatingUI = false;
            }
        }

        /// <summary>
        /// Выбор элемента в ComboBox по номеру входа (Number) или выбор заглушки "<Не выбрано>".
        /// </summary>
        /// <param name="cb">Контрол ComboBox для выбора.</param>
        /// <param name="inputNumberToSelect">Номер входа для выбора (0 - выбрать заглушку).</param>
        private void SelectComboBoxItem(ComboBox cb, int inputNumberToSelect)
        {
            // Boxes emptied after a disconnect are left untouched, so nothing is selected and
            // nothing is logged.
            if (cb == null || cb.Items.Count == 0) return;

            object? itemToSelect = null;

            if (inputNumberToSelect > 0)
            {
                foreach (var item in cb.Items)
                {
                    if (item is VMixInput vmixInput && vmixInput.Number == inputNumberToSelect)
                    {
                        itemToSelect = item;
                        break;
                    }
                }

                // A configured input that is not in the current input list is logged. The box then
                // shows the placeholder, and the stored number is not changed here.
                if (itemToSelect == null)
                {
                    Log.Warning($"Не удалось найти вход с номером {inputNumberToSelect} в ComboBox '{cb.Name}'. Будет выбрано '<Не выбрано>'.", "SelectComboBoxItem");
                }
            }

            if (itemToSelect == null && cb.Items.Count > 0)
            {
                itemToSelect = cb.Items[0];
            }

            // Отписываемся от события на время программной установки выбора
            cb.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
            cb.SelectedItem = itemToSelect; // Устанавливаем найденный или первый элемент
            cb.SelectedIndexChanged += ComboBox_SelectedIndexChanged; // Переподписываемся
        }

        /// <summary>
        /// Установка флага несохранённых изменений, если UI не находится в процессе обновления.
        /// </summary>
        /// <param name="value">Новое значение флага (true - есть изменения, false - изменений нет).</param>
        private void SetUnsavedChanges(bool value)
        {
            // Changes made while the UI is being filled in code are ignored. The controller's flag
            // keeps its previous value.
            if (_isUpdatingUI)
                return;

            _appController.MarkUnsavedChanges(value);
        }

        /// <summary>
        /// Обновление состояния UI для механизма регулировки приоритетов (слайдеры и метки).
        /// Производит расчёт отображаемых значений, блокировку элементов управления в случае отсутствия второго входа
        /// и корректировку существующих настроек при необходимости.
        /// </summary>
        /// <param name="pairIndex">
        /// Индекс пары камер, значение которого определяет:
        /// 0 => для Cam1/Cam4,
        /// 1 => для Cam2/Cam5,
        /// 2 => для Cam3/Cam6.
        /// </param>
        private void UpdatePrioritySliderState(int pairIndex)
        {
            if (_appController.Config == null)
                return;

            ComboBox? cbSecond = null;
            TrackBar? tbPriority = null;
            Label? lblFirst = null;
            Label? lblSecond = null;

            // Делегаты для чтения/записи свойств, привязанные к нужному индексу
            Func<AppConfig, int>? priorityFunc = null;
            Action<AppConfig, int>? prioritySetter = null;

            // Each index binds one pair's controls and accessors. Any other index is logged and
            // nothing is changed.
            switch (pairIndex)
            {
                case 0:
                    cbSecond = comboBoxCam4;
                    tbPriority = trackBarCam1v4Priority;
                    lblFirst = labelCam1PriorityValue;
                    lblSecond = labelCam4PriorityValue;
                    priorityFunc = cfg => cfg.Cam1v4PriorityPercent;
                    prioritySetter = (cfg, val) => cfg.Cam1v4PriorityPercent = val;
                    break;
                case 1:
                    cbSecond = comboBoxCam5;
                    tbPriority = trackBarCam2v5Priority;
                    lblFirst = labelCam2PriorityValue;
                    lblSecond = labelCam5PriorityValue;
                    priorityFunc = cfg => cfg.Cam2v5PriorityPercent;
                    prioritySetter = (cfg, val) => cfg.Cam2v5PriorityPercent = val;
                    break;
                case 2:
                    cbSecond = comboBoxCam6;
                    tbPriority = trackBarCam3v6Priority;
                    lblFirst = labelCam3PriorityValue;
                    lblSecond = labelCam6PriorityValue;
                    priorityFunc = cfg => cfg.Cam3v6PriorityPercent;
                    prioritySetter = (cfg, val) => cfg.Cam3v6PriorityPercent = val;
                    break;
                default:
                    Log.Warning($"Неизвестный индекс пары ({pairIndex}) в UpdatePrioritySliderState.");
                    return;
            }

            if (cbSecond == null || tbPriority == null || lblFirst == null || lblSecond == null ||
                priorityFunc == null || prioritySetter == null)
            {
                Log.Error($"Один или несколько элементов управления для пары {pairIndex} не найдены.");
                return;
            }

            bool secondComboBoxHasValue = false;
            // The second camera counts as assigned only when a real input with a number above 0 is
            // selected. The placeholder string fails both checks.
            if (cbSecond.SelectedItem is VMixInput inputSecond && inputSecond.Number > 0)
            {
                secondComboBoxHasValue = true;
            }
            else if (cbSecond.SelectedIndex > 0 && cbSecond.Items[cbSecond.SelectedIndex] is VMixInput secondInput && secondInput.Number > 0)
            {
                secondComboBoxHasValue = true;
            }

            tbPriority.Enabled = secondComboBoxHasValue;

            // With no second camera the slider is locked at 100, giving the first camera the whole
            // share. The configuration is forced to match so a saved value cannot disagree with
            // the locked slider.
            if (!secondComboBoxHasValue)
            {
                tbPriority.Value = 100;
                lblFirst.Text = "100%";
                lblSecond.Text = "0%";

                if (priorityFunc(_appController.Config) != 100)
                {
                    prioritySetter(_appController.Config, 100);
                }
            }
            else
            {
                int priorityValue = priorityFunc(_appController.Config);
                if (tbPriority.Value != priorityValue)
                {
                    // An out-of-range configured value is clamped only for the slider; the
                    // configuration keeps the stored number. The labels below are then built from
                    // the slider, not from the configuration.
                    tbPriority.Value = Math.Max(tbPriority.Minimum, Math.Min(tbPriority.Maximum, priorityValue));
                }
                lblFirst.Text = $"{tbPriority.Value}%";
                lblSecond.Text = $"{100 - tbPriority.Value}%";
            }
        }

        /// <summary>
        /// Получение коллекции всех TrackBar'ов (ползунков) в главной форме.
        /// </summary>
        /// <returns>
        /// Список всех TrackBar'ов.
        /// </returns>
        private IEnumerable<TrackBar> GetAllTrackBars()
        {
            // Priority sliders are included here and are also set again explicitly in
            // ApplyConfigToUI, so their labels end up consistent either way.
            return new TrackBar[]
            {
                trackBarWideMinTime, trackBarCloseupMinTime, trackBarCloseupMaxTime, trackBarWideMaxTime,
                trackBarPreAttackTime, trackBarAttackTime, trackBarPreReleaseTime, trackBarReleaseTime,
                trackBarMic1Threshold, trackBarMic2Threshold,
                trackBarCam1v4Priority, trackBarCam2v5Priority, trackBarCam3v6Priority,
			};
        }

        /// <summary>
        /// Получение всех ComboBox'ов, предназначенных для отображения входов (камеры и микрофоны).
        /// </summary>
        /// <returns>
        /// Список ComboBox'ов.
        /// </returns>
        private IEnumerable<ComboBox> GetAllInputComboBoxes()
        {
            return new ComboBox[]
            {
                comboBoxCam1, comboBoxCam2, comboBoxCam3, comboBoxCam4, comboBoxCam5, comboBoxCam6,
                comboBoxMic1, comboBoxMic2
			};
        }

        /// <summary>
        /// Получение ключа конфигурации для указанного ComboBox (микрофон или камера).
        /// </summary>
        /// <param name="cb">ComboBox, для которого нужен ключ.</param>
        /// <returns>Ключ конфигурации для ComboBox, либо null, если ComboBox не является частью конфигурации.</returns>
        private static string? GetConfigKeyForComboBox(ComboBox cb)
        {
            // Matching is by the control's Name string, so renaming a control in the designer
            // makes it return null without any compile error.
            if (cb.Name == "comboBoxCam1") return "Cam1";
            if (cb.Name == "comboBoxCam2") return "Cam2";
            if (cb.Name == "comboBoxCam3") return "Cam3";
            if (cb.Name == "comboBoxCam4") return "Cam4";
            if (cb.Name == "comboBoxCam5") return "Cam5";
            if (cb.Name == "comboBoxCam6") return "Cam6";
            if (cb.Name == "comboBoxMic1") return "Mic1";
            if (cb.Name == "comboBoxMic2") return "Mic2";
            
			return null;
        }

        /// <summary>
        /// Получение метки и единицы измерения для указанного TrackBar.
        /// </summary>
        /// <param name="trackBar">TrackBar, для которого нужно получить данные.</param>
        /// <param name="associatedLabel">Привязанная метка.</param>
        /// <param name="unit">Единица измерения.</param>
        private void GetTrackBarLabelAndUnit(TrackBar trackBar, ref Label? associatedLabel, ref string unit)
        {
            // Сравниваем по имени, чтобы избежать ошибок при ссылках
            bool IsTrackBar(string name) => trackBar.Name == name;

            // Lookup is by Name, so a renamed trackbar falls through to the warning below.
            // Priority sliders map only to the first camera's label; the second camera's label is
            // written separately.
            if (IsTrackBar("trackBarWideMinTime")) { associatedLabel = labelWideMinTimeValue; unit = "сек"; return; }
            if (IsTrackBar("trackBarCloseupMinTime")) { associatedLabel = labelCloseupMinTimeValue; unit = "сек"; return; }
            if (IsTrackBar("trackBarCloseupMaxTime")) { associatedLabel = labelCloseupMaxTimeValue; unit = "сек"; return; }
            if (IsTrackBar("trackBarWideMaxTime")) { associatedLabel = labelWideMaxTimeValue; unit = "сек"; return; }
            if (IsTrackBar("trackBarPreAttackTime")) { associatedLabel = labelPreAttackTimeValue; unit = "мс"; return; }
            if (IsTrackBar("trackBarAttackTime")) { associatedLabel = labelAttackTimeValue; unit = "мс"; return; }
            if (IsTrackBar("trackBarPreReleaseTime")) { associatedLabel = labelPreReleaseTimeValue; unit = "мс"; return; }
            if (IsTrackBar("trackBarReleaseTime")) { associatedLabel = labelReleaseTimeValue; unit = "мс"; return; }
            if (IsTrackBar("trackBarMic1Threshold")) { associatedLabel = labelMic1ThresholdValue; unit = "dB"; return; }
            if (IsTrackBar("trackBarMic2Threshold")) { associatedLabel = labelMic2ThresholdValue; unit = "dB"; return; }
            if (IsTrackBar("trackBarCam1v4Priority")) { associatedLabel = labelCam1PriorityValue; unit = "%"; return; }
            if (IsTrackBar("trackBarCam2v5Priority")) { associatedLabel = labelCam2PriorityValue; unit = "%"; return; } 
            if (IsTrackBar("trackBarCam3v6Priority")) { associatedLabel = labelCam3PriorityValue; unit = "%"; return; }

            // An unlisted trackbar gets no label and an empty unit.
            Log.Warning($"Не найдена метка для трекбара {trackBar.Name}", "MainForm");
            associatedLabel = null;
            unit = "";
        }
    }
}
