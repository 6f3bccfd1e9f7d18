using System;
using System.Linq;
using System.Windows.Forms;
using LiveCUT.UI;
using System.Drawing;

namespace LiveCUT
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shows the value with the invariant culture, so the digits never depend on the user's
        /// locale. A null label or track bar is only logged.
        /// </summary>
        private void UpdateTrackBarLabel(TrackBar trackBar, Label label, string unit)
        {
            if (label != null && trackBar != null)
            {
                label.Text = trackBar.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + unit;
            }
            else
            {
                Serilog.Log.Warning("--> Не удалось обновить метку: Label is " + (label == null ? "null" : "not null") + ", TrackBar is " + (trackBar == null ? "null" : "not null"), "UpdateTrackBarLabel");
            }
        }

        /// <summary>
        /// Setting TrackBar.Value outside Minimum..Maximum throws ArgumentOutOfRangeException, so
        /// the value is clamped first. With a range of 0..100, 150 becomes 100 and -5 becomes 0.
        /// Any other failure is only logged.
        /// </summary>
        private void ApplyValueToTrackBar(TrackBar trackBar, int value)
        {
            if (trackBar != null)
            {
                try
                {
                    int clampedValue = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value));
                    trackBar.Value = clampedValue;
                }
                catch(Exception ex)
                {
                    Serilog.Log.Warning($"--> Не удалось установить значение {value} для TrackBar {trackBar.Name}: {ex.Message}", "ApplyValueToTrackBar");
                }
            }
            else
            {
                Serilog.Log.Warning("--> Не удалось установить значение: TrackBar is null", "ApplyValueToTrackBar");
            }
        }
        
        /// <summary>
        /// Maps a track bar to its config value by the control's Name, so renaming a track bar in
        /// the designer breaks the mapping without an error. Without a config the track bar's
        /// Minimum is returned. For an unknown name, or a microphone that is not found, the current
        /// Value is returned, so the bar stays where it is.
        /// </summary>
        private int GetConfigValueForTrackBar(TrackBar tb)
        {
            bool IsTrackBar(string name) => tb.Name == name;

            if (_appController.Config == null) return tb.Minimum;

            if (IsTrackBar("trackBarWideMinTime")) return _appController.Config.WideMinTime;
            if (IsTrackBar("trackBarCloseupMinTime")) return _appController.Config.CloseupMinTime;
            if (IsTrackBar("trackBarCloseupMaxTime")) return _appController.Config.CloseupMaxTime;
            if (IsTrackBar("trackBarWideMaxTime")) return _appController.Config.WideMaxTime;
            if (IsTrackBar("trackBarPreAttackTime")) return _appController.Config.PreAttackTime;
            if (IsTrackBar("trackBarAttackTime")) return _appController.Config.AttackTime;
            if (IsTrackBar("trackBarPreReleaseTime")) return _appController.Config.PreReleaseTime;
            if (IsTrackBar("trackBarReleaseTime")) return _appController.Config.ReleaseTime;
            if (IsTrackBar("trackBarCam1v4Priority")) return _appController.Config.Cam1v4PriorityPercent;
            if (IsTrackBar("trackBarCam2v5Priority")) return _appController.Config.Cam2v5PriorityPercent;
            if (IsTrackBar("trackBarCam3v6Priority")) return _appController.Config.Cam3v6PriorityPercent;
            if (IsTrackBar("trackBarMic1Threshold")) {
                // Takes the first microphone whose name starts with "Mic1", which also matches a
                // name such as "Mic10". The int cast truncates toward zero, so -20.7 dB becomes
                // -20.
                var micConfig = _appController.Config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic1"));
                if (micConfig != null) return (int)micConfig.ThresholdDb;
            } else if (IsTrackBar("trackBarMic2Threshold")) {
                var micConfig = _appController.Config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic2"));
                 if (micConfig != null) return (int)micConfig.ThresholdDb;
            }

            Serilog.Log.Warning($"Не удалось определить значение из Config для трекбара '{tb.Name}', возвращаем текущее значение {tb.Value}", "MainForm");
            return tb.Value;
        }

        /// <summary>
        /// Every button is reset first, so at most one stays highlighted, and none does when no
        /// camera has this input. Input numbers of 0 or below mean unassigned and never match.
        /// </summary>
        private void UpdateActiveCameraButton(int activeInputNumber)
        {
            Button[] allButtons = { buttonCam1, buttonCam2, buttonCam3, buttonCam4, buttonCam5, buttonCam6 };
            foreach (Button btn in allButtons)
            {
                ResetCameraButtonColor(btn);
            }

            if (_appController.Config?.Cameras != null)
            {
                foreach (var camConfig in _appController.Config.Cameras)
                {
                    if (camConfig.InputNumber > 0 && camConfig.InputNumber == activeInputNumber)
                    {
                        Button activeBtn = null;
                        switch (camConfig.Type)
                        {
                            case ConfigManager.CameraType.CloseupLead: activeBtn = buttonCam1; break;
                            case ConfigManager.CameraType.CloseupGuest: activeBtn = buttonCam2; break;
                            // Two buttons share the Wide type. A wide camera whose name contains
                            // "Cam6" lights button 6, and any other wide camera lights button 3.
                            // ButtonCam_Click picks the camera by the same rule.
                            case ConfigManager.CameraType.Wide:
                                if (camConfig.Name.Contains("Cam6")) activeBtn = buttonCam6;
                                else activeBtn = buttonCam3;
                                break;
                            case ConfigManager.CameraType.SuperCloseupLead: activeBtn = buttonCam4; break;
                            case ConfigManager.CameraType.SuperCloseupGuest: activeBtn = buttonCam5; break;
                        }
                        
                        if (activeBtn != null)
                        {
                            SetActiveCameraButtonColor(activeBtn);
                            // Stops at the first camera that maps to a button, so only one button
                            // is lit even if several cameras share the input.
                            return;
                        }
                    }
                }
            }
        }

        private void UpdateAutoDirectorButtonState()
        {
            // While the UI is being filled from config, the button is left as it is.
            if (_isUpdatingUI) return;

            if (_appController.IsAutoDirectorActive)
            {
                buttonToggleAutoDirector.Text = "АВТО";
                buttonToggleAutoDirector.BackColor = Color.FromArgb(46, 204, 113);
            }
            else
            {
                buttonToggleAutoDirector.Text = "РУЧНОЙ";
                buttonToggleAutoDirector.BackColor = Color.FromArgb(231, 76, 60);
            }
        }

        private void ButtonToggleAutoDirector_Click(object sender, EventArgs e)
        {
            _appController.ToggleAutoDirector();
        }

        private async void ButtonCam_Click(object? sender, EventArgs e)
        {
            // Manual cuts are ignored while the auto director runs.
            if (_appController.IsAutoDirectorActive) return;

            if (!(sender is Button clickedButton)) return;

            ConfigManager.CameraType? targetCameraType = null;
            string targetCameraName = "";

            if (clickedButton == buttonCam1) { targetCameraType = ConfigManager.CameraType.CloseupLead; targetCameraName = "Cam1"; }
            else if (clickedButton == buttonCam2) { targetCameraType = ConfigManager.CameraType.CloseupGuest; targetCameraName = "Cam2"; }
            else if (clickedButton == buttonCam3) { targetCameraType = ConfigManager.CameraType.Wide; targetCameraName = "Cam3"; }
            else if (clickedButton == buttonCam4) { targetCameraType = ConfigManager.CameraType.SuperCloseupLead; targetCameraName = "Cam4"; }
            else if (clickedButton == buttonCam5) { targetCameraType = ConfigManager.CameraType.SuperCloseupGuest; targetCameraName = "Cam5"; }
            else if (clickedButton == buttonCam6) { targetCameraType = ConfigManager.CameraType.Wide; targetCameraName = "Cam6"; }
            
            if (targetCameraType == null) return;

            var config = _appController.Config;
            if (config?.Cameras == null) return;

            ConfigManager.CameraConfig targetCamera = null;
            // Button 6 takes the first wide camera whose name contains "Cam6", and button 3 the
            // first one whose name does not, matching UpdateActiveCameraButton.
            if (targetCameraType == ConfigManager.CameraType.Wide && targetCameraName == "Cam6") 
            {
                targetCamera = config.Cameras.FirstOrDefault(c => c.Type == targetCameraType && c.Name.Contains("Cam6"));
            }
            else 
            {
                 targetCamera = config.Cameras.FirstOrDefault(c => c.Type == targetCameraType && !c.Name.Contains("Cam6"));
            }
            
            // An input number of 0 or below means the camera is not assigned. The user is told and
            // no cut is sent.
            if (targetCamera == null || targetCamera.InputNumber <= 0)
            {
                Serilog.Log.Warning($"Камера {targetCameraName} не назначена или назначена на некорректный вход. Ручное переключение невозможно.", "MainForm.CamClick");
                MessageBox.Show($"Камера {targetCameraName} не назначена в настройках.", "Ошибка переключения", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // ConfigureAwait(false) may resume off the UI thread, so nothing added after this
            // await may touch controls.
            await _appController.SwitchToInputAsync(targetCamera.InputNumber).ConfigureAwait(false);
        }

        private void buttonTestVU_Click(object sender, EventArgs e)
        {
            Serilog.Log.Information("--- НАЧАЛО ТЕСТА ПЛАВНОСТИ VU ---", "TestVU");
            double currentVuValue = -40;
            double stepSize = 1;
            DateTime startTime = DateTime.Now;
            TimeSpan testDuration = TimeSpan.FromSeconds(5);

            // The update timer is stopped so that vMix levels don't overwrite the test values. It
            // is started again at the end.
            _vmixUpdateTimer?.Stop();
            MessageBox.Show("Сейчас начнется 5-секундный тест плавности VU-метров. Смотрите на первый VU-метр.", "Тест", MessageBoxButtons.OK);
            
            // Runs for five seconds on the UI thread. DoEvents keeps the window painting, but it
            // also lets other clicks run inside this loop.
            while (DateTime.Now - startTime < testDuration)
            {
                currentVuValue += stepSize;
                // At either end the step flips and the value moves back by two steps. With
                // MaxValueDb 0, going from -1 to 0 turns the step to -1 and lands on -2. The clamp
                // below keeps an overshoot in range.
                if (currentVuValue >= vuMeterMic1.MaxValueDb || currentVuValue <= vuMeterMic1.MinValueDb)
                {
                    stepSize *= -1; 
                    currentVuValue += stepSize * 2; 
                }
                currentVuValue = Math.Max(vuMeterMic1.MinValueDb, Math.Min(vuMeterMic1.MaxValueDb, currentVuValue));
                
                vuMeterMic1.ValueDb = currentVuValue;
                vuMeterMic1.Refresh();
                Application.DoEvents();
            }
            Serilog.Log.Information("--- КОНЕЦ ТЕСТА ПЛАВНОСТИ VU ---", "TestVU");
            _vmixUpdateTimer?.Start();
        }

        private void btnAutoThreshold_Click(object sender, EventArgs e)
        {
            // The button is drawn from the state after the toggle, so it shows what is running
            // now.
            _appController.ToggleAutoThresholdSetting();
            if (_appController.IsAutoSettingThresholds)
            {
                btnAutoThreshold.Text = "Остановить автонастройку";
                btnAutoThreshold.BackColor = Color.MediumSeaGreen;
                btnAutoThreshold.ForeColor = Color.White;
            }
            else
            {
                btnAutoThreshold.Text = "Автонастройка порогов";
                btnAutoThreshold.BackColor = SystemColors.Control;
                btnAutoThreshold.ForeColor = SystemColors.ControlText;
            }
        }
        #region Window Geometry Management

        /// <summary>
        /// Must run before the form is first shown, since StartPosition only takes effect then. A
        /// saved Minimized state opens as Normal. A saved position is used only in Normal state and
        /// only if its rectangle overlaps some screen's working area, so a position on a monitor
        /// that is no longer attached is dropped. In every other case the form is centred.
        /// </summary>
        private void ApplyWindowSettings()
        {
            if (_appController?.Config == null) return;
            var config = _appController.Config;
            bool positionApplied = false;

            // Сначала устанавливаем состояние (кроме Minimized)
            this.WindowState = (config.WindowState == FormWindowState.Minimized)
                                ? FormWindowState.Normal // Не открываемся в свернутом состоянии
                                : config.WindowState;

            // Если окно в обычном состоянии (Normal)
            if (this.WindowState == FormWindowState.Normal)
            {
                // Проверяем, есть ли сохраненные координаты
                if (config.WindowLeft.HasValue && config.WindowTop.HasValue)
                {
                    // Saved sizes of 100 pixels or less fall back to the form's current size.
                    int width = (config.WindowWidth > 100) ? config.WindowWidth : this.Width; // Защита от слишком маленьких размеров
                    int height = (config.WindowHeight > 100) ? config.WindowHeight : this.Height;
                    System.Drawing.Point locationToCheck = new System.Drawing.Point(config.WindowLeft.Value, config.WindowTop.Value);
                    bool isLocationVisible = false;

                    // Проверяем, виден ли сохраненный прямоугольник окна хотя бы на одном экране
                    System.Drawing.Rectangle savedWindowRect = new System.Drawing.Rectangle(locationToCheck, new System.Drawing.Size(width, height));
                    foreach (Screen s in Screen.AllScreens)
                    {
                        // Working areas exclude the taskbar, so a window that lies only behind the
                        // taskbar counts as off-screen.
                        if (s.WorkingArea.IntersectsWith(savedWindowRect))
                        {
                            // Простая проверка: окно не полностью за краем экрана
                             if (savedWindowRect.X < s.WorkingArea.Right &&
                                savedWindowRect.Y < s.WorkingArea.Bottom &&
                                savedWindowRect.Right > s.WorkingArea.Left &&
                                savedWindowRect.Bottom > s.WorkingArea.Top)
                             {
                                 isLocationVisible = true;
                                 break;
                             }
                        }
                    }

                    if (isLocationVisible)
                    {
                        // Without Manual, WinForms ignores Location and places the form by
                        // StartPosition.
                        this.StartPosition = FormStartPosition.Manual;
                        this.Size = new Size(width, height);
                        this.Location = locationToCheck;
                        positionApplied = true;
                    }
                    else
                    {
                         Serilog.Log.Warning($"Saved window position is off-screen. Using default location (CenterScreen).", "MainForm.ApplyWindowSettings");
                         // Если сохраненная позиция невалидна, ставим только размер
                         this.Size = new Size(width, height);
                    }
                }
                // else: координаты не были сохранены, используем дефолт
            }

            // Если позиция не была применена (окно развернуто, координаты были невалидны или не сохранены)
            if (!positionApplied)
            {
                 this.StartPosition = FormStartPosition.CenterScreen;
            }
        }

        /// <summary>
        /// Only sets properties on the config object; nothing is written to disk here. Errors are
        /// logged, never rethrown.
        /// </summary>
        private void SaveWindowSettings()
        {
            try
            {
                var config = _appController?.Config;
                if (config == null) return;

                // Сохраняем состояние всегда
                config.WindowState = this.WindowState;

                // Сохраняем геометрию, только если окно НЕ свернуто
                if (this.WindowState != FormWindowState.Minimized)
                {
                    // RestoreBounds holds the Normal geometry of a maximized window, so restoring
                    // the window after the next start gives back the size the user had. In
                    // Minimized state the previously saved geometry is kept.
                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        // Если окно развернуто, сохраняем его "восстановленные" координаты
                        config.WindowWidth = this.RestoreBounds.Width;
                        config.WindowHeight = this.RestoreBounds.Height;
                        config.WindowLeft = this.RestoreBounds.Left;
                        config.WindowTop = this.RestoreBounds.Top;
                    }
                    else // WindowState == FormWindowState.Normal
                    {
                        // Если окно в обычном состоянии, сохраняем его текущие координаты
                        config.WindowWidth = this.Width;
                        config.WindowHeight = this.Height;
                        config.WindowLeft = this.Left;
                        config.WindowTop = this.Top;
                    }
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error("Ошибка при сохранении настроек окна", "MainForm.SaveWindowSettings", ex);
            }
        }

        private void OnSaveMenuItemClick(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void OnReloadMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Serilog.Log.Information("Запрос на перезагрузку конфигурации", "MainForm.OnReloadMenuItemClick");

                // Проверяем, есть ли несохраненные изменения
                if (_appController.HasUnsavedChanges)
                {
                    // Yes saves first, No reloads and drops the changes, and Cancel keeps
                    // everything. A failure in SaveSettings lands in the catch below and stops the
                    // reload.
                    var result = MessageBox.Show(
                        "Есть несохраненные изменения. Сохранить их перед перезагрузкой конфигурации?",
                        "Несохраненные изменения",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        // Сохраняем изменения перед перезагрузкой
                        SaveSettings();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return; // Отменяем перезагрузку
                    }
                }

                // Перезагружаем конфигурацию
                _appController.ReloadConfig();

                // Обновляем UI в соответствии с новыми настройками
                ApplyConfigToUI();

                MessageBox.Show(
                    "Конфигурация успешно перезагружена.",
                    "Перезагрузка конфигурации",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Serilog.Log.Error("Ошибка при перезагрузке конфигурации", "MainForm.OnReloadMenuItemClick", ex);
                MessageBox.Show(
                    $"Произошла ошибка при перезагрузке конфигурации: {ex.Message}",
                    "Ошибка",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void OnExitMenuItemClick(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private async void btnRefreshInputs_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the refresh ends, so repeated clicks can't start
            // overlapping refreshes. The finally block re-enables it even after an error.
            btnRefreshInputs.Enabled = false;
            btnRefreshInputs.Text = "Обновление...";
            try
            {
                // No ConfigureAwait(false) here. The lines after the await touch controls and must
                // resume on the UI thread.
                await _appController.RefreshVMixStateAsync();
                LoadVMixInputsToComboBoxes();
                toolStripStatusLabelConnection.Text = "Список входов vMix обновлен";
            }
            catch (Exception ex)
            {
                Serilog.Log.Error($"Ошибка при ручном обновлении входов vMix: {ex.Message}", "MainForm", ex);
                MessageBox.Show($"Не удалось обновить список входов.\nПроверьте подключение к vMix и лог-файл.\n\nОшибка: {ex.Message}", "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnRefreshInputs.Enabled = true;
                btnRefreshInputs.Text = "Обновить входы";
            }
        }

        private void TrackBarCam2v5Priority_Scroll(object sender, EventArgs e)
        {
            try 
            {
                // Value changes made while the UI is filled from config must not mark the settings
                // as changed.
                if (_isUpdatingUI) return;
                var tb = sender as TrackBar;
                if (tb == trackBarCam2v5Priority)
                {
                    int val = tb.Value;
                    // The pair shares 100%: a value of 70 shows Cam2 at 70% and Cam5 at 30%.
                    labelCam2PriorityValue.Text = $"{val}%";
                    labelCam5PriorityValue.Text = $"{100 - val}%";
                    _appController.Config.Cam2v5PriorityPercent = val;
                    SetUnsavedChanges(true);
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error($"Ошибка в TrackBarCam2v5Priority_Scroll: {ex.Message}", "MainForm", ex);
            }
        }
        
        private void TrackBarCam3v6Priority_Scroll(object sender, EventArgs e)
        {
            try 
            {
                if (_isUpdatingUI) return;
                var tb = sender as TrackBar;
                if (tb == trackBarCam3v6Priority)
                {
                    int val = tb.Value;
                    labelCam3PriorityValue.Text = $"{val}%";
                    // The same split as Cam2/Cam5: a value of 40 shows Cam3 at 40% and Cam6 at
                    // 60%.
                    labelCam6PriorityValue.Text = $"{100 - val}%";
                    _appController.Config.Cam3v6PriorityPercent = val;
                    SetUnsavedChanges(true);
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error($"Ошибка в TrackBarCam3v6Priority_Scroll: {ex.Message}", "MainForm", ex);
            }
        }

        /// <summary>
        /// Recurses through all child controls. MenuStrip is skipped because DarkMenuRenderer draws
        /// its colours.
        /// </summary>
        private void ApplyDarkThemeToControls(Control parentControl)
        {
            parentControl.BackColor = Color.FromArgb(45, 45, 48); 
            parentControl.ForeColor = Color.FromArgb(241, 241, 241);

            foreach (Control c in parentControl.Controls)
            {
                if (c is MenuStrip) continue; 

                // Recursing before the type checks lets the colours below override the generic
                // ones this call just set on c. Buttons, for example, end up at 60,60,63 instead
                // of 45,45,48.
                ApplyDarkThemeToControls(c);

                if (c is Button btn)
                {
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.FlatAppearance.BorderColor = Color.FromArgb(85, 85, 88); 
                    btn.FlatAppearance.BorderSize = 1;
                    btn.BackColor = Color.FromArgb(60, 60, 63);   
                }
                else if (c is ComboBox cb)
                {
                    cb.FlatStyle = FlatStyle.Flat;
                    cb.BackColor = Color.FromArgb(60, 60, 63);
                }
                else if (c is GroupBox gb)
                {
                     gb.ForeColor = Color.FromArgb(241, 241, 241);
                }
                else if (c is TrackBar tb)
                {
                    tb.BackColor = Color.FromArgb(45, 45, 48);
                }
                else if (c is VUMeter)
                {
                    c.BackColor = Color.FromArgb(60, 60, 63); 
                    c.ForeColor = Color.FromArgb(241, 241, 241); 
                }
                else if (c is StatusStrip ss)
                {
                    ss.BackColor = Color.FromArgb(45, 45, 48);
                    ss.ForeColor = Color.FromArgb(241, 241, 241);
                    // Strip items are not controls, so the recursion never reaches them and they
                    // are coloured here.
                    foreach(ToolStripItem item in ss.Items)
                    {
                        item.ForeColor = Color.FromArgb(241, 241, 241);
                    }
                }
            }
        }

        /// <summary>
        /// MainMenuStrip is null unless a menu was assigned to it. The fallback looks only at the
        /// form's direct children, so a menu inside a panel is not found. An error here only costs
        /// the menu styling.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Простая и предпочтительная попытка через свойство
                if (this.MainMenuStrip != null) 
                {
                    Serilog.Log.Debug("MainForm_Load: Найден MenuStrip через свойство MainMenuStrip. Применяем DarkMenuRenderer.");
                    this.MainMenuStrip.Renderer = new DarkMenuRenderer();
                }
                else
                {
                    // Запасной вариант: пытаемся найти в Controls, но без рекурсии
                    // Ищем первый MenuStrip, который является прямым потомком формы
                    MenuStrip? menu = this.Controls.OfType<MenuStrip>().FirstOrDefault();
                    if (menu != null)
                    {
                         Serilog.Log.Debug("MainForm_Load: Найден первый MenuStrip в Controls. Применяем DarkMenuRenderer.");
                         menu.Renderer = new DarkMenuRenderer();
                    }
                    else
                    {
                         Serilog.Log.Warning("MainForm_Load: Не удалось найти MenuStrip ни через свойство MainMenuStrip, ни в коллекции Controls. Стиль меню не применен.");
                    }
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "MainForm_Load: Ошибка при применении рендерера меню.");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Тёмная отрисовка меню в цветах ApplyDarkThemeToControls.
        /// </summary>
        private class DarkMenuRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                using var brush = new SolidBrush(Color.FromArgb(45, 45, 48));
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }

            /// <summary>
            /// Left empty so the light image-margin column of drop-downs is not drawn.
            /// </summary>
            protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
            {
            }

            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                using var brush = new SolidBrush(e.Item.Selected || e.Item.Pressed ? Color.FromArgb(60, 60, 63) : Color.FromArgb(45, 45, 48));
                // The item's Graphics uses item-local coordinates, hence the rectangle at
                // Point.Empty with the item's size. Selected or pressed items are drawn lighter.
                e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                // Set before the base call, which draws the text in e.TextColor.
                e.TextColor = Color.FromArgb(241, 241, 241);
                base.OnRenderItemText(e);
            }
        }
    }
}
