using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq; 
using LiveCUT.ConfigManager;
using LiveCUT.VMixConnector;
using LiveCUT.AudioAnalyzer;
using Serilog;

namespace LiveCUT
{
    /// <summary>
    /// Контроллер приложения, отвечает за управление всеми компонентами и их взаимодействием.
    /// </summary>
    public class AppController
    {
        private readonly ConfigManager.ConfigManager _configManager;
        private readonly VMixConnector.VMixClient _vmixClient;
        private readonly AudioAnalyzer.AudioProcessor _audioProcessor;
        private readonly CameraDirector.CameraDirector _cameraDirector;
        private bool _hasUnsavedChanges;
        /// <summary>
        /// Set only after the director itself switched. The next ProcessVmixUpdate reads it at its
        /// start and clears it, so the manual-override check is skipped for exactly one cycle after
        /// the director's own switch.
        /// </summary>
        private bool _directorJustSwitched = false; // Флаг для отслеживания переключения директором
        
        // Событие для отслеживания изменений несохраненных настроек
        public event Action<bool>? UnsavedChangesStatusChanged;

        // Событие, вызываемое после обновления состояния или других действий, требующих перерисовки UI
        public event Action? StateRefreshed; 
        
        // Публичные свойства для доступа из UI
        public AppConfig Config => _configManager.CurrentConfig;
        public bool HasUnsavedChanges => _hasUnsavedChanges;
        public ConnectionStatus VmixStatus => _vmixClient.Status;
        
        // Свойства статуса микрофонов
        public MicrophoneStatus Mic1Status { get; private set; } = MicrophoneStatus.Inactive;
        public MicrophoneStatus Mic2Status { get; private set; } = MicrophoneStatus.Inactive;
        public bool IsAutoDirectorActive { get; private set; } = false;

        // Публичные свойства для таймеров CameraDirector
        public TimeSpan CloseupMaxTimeCountdown => _cameraDirector?.CloseupMaxTimeCountdown ?? TimeSpan.Zero;
        public TimeSpan WideMaxTimeCountdown => _cameraDirector?.WideMaxTimeCountdown ?? TimeSpan.Zero;
        private TimeSpan _attackTimeSpan = TimeSpan.Zero;

        // --- Временное хранилище пиков для автонастройки порогов --- 
        private readonly List<double> _mic1ObservedPenetrationPeaks = new List<double>();
        private readonly List<double> _mic2ObservedPenetrationPeaks = new List<double>();
        private enum DominantMic { None, Mic1, Mic2 }
        private DominantMic _previouslyDominantMic = DominantMic.None;
        /// <summary>
        /// Negative infinity means no crosstalk peak has been recorded in the current episode.
        /// </summary>
        private double _currentEpisodePeakMic1 = double.NegativeInfinity;
        private double _currentEpisodePeakMic2 = double.NegativeInfinity;
        private bool _isAutoSettingThresholds = false;
        public bool IsAutoSettingThresholds => _isAutoSettingThresholds; // Публичное свойство для UI

        /// <summary>
        /// -100 dB is the floor used when an input is unassigned, disconnected or gives no valid
        /// level.
        /// </summary>
        public double Mic1LevelDb { get; private set; } = -100;
        public double Mic2LevelDb { get; private set; } = -100;

        /// <summary>
        /// Конструктор AppController. Инициализирует все компоненты.
        /// </summary>
        public AppController()
        {
            Log.Information("==================================================", "AppController");
            Log.Information("Инициализация AppController...", "AppController");
            
            // Используем один и тот же файл config.ini для консистентности
            _configManager = new ConfigManager.ConfigManager("config.ini");
            _vmixClient = new VMixConnector.VMixClient(Config);
            _audioProcessor = new AudioAnalyzer.AudioProcessor();
            _cameraDirector = new CameraDirector.CameraDirector(_vmixClient);
            
            // Отладочный вывод
            Console.WriteLine("[AppController] Constructor called");
        }

        /// <summary>
        /// Запускает процесс инициализации компонентов после создания объекта.
        /// </summary>
        public void Start()
        {
            Log.Information("Запуск AppController...", "AppController");
            
            // Загружаем конфигурацию
            try
            {
                _configManager.LoadConfig();
                IsAutoDirectorActive = Config.AutoDirectorEnabled; // Загружаем состояние из конфига
                _vmixClient.UpdateAddressesFromConfig();
                // If Config is null, the value falls back to 100 ms.
                _attackTimeSpan = TimeSpan.FromMilliseconds(Config?.AttackTime ?? 100); // Конвертируем значение в TimeSpan
                Log.Information("Конфигурация загружена. VMix Host: " + Config.VMixHost, "AppController");
            }
            catch (Exception ex)
            {
                // A load failure is only logged. The vMix connection below is still started with
                // whatever config the manager holds.
                Log.Error("Ошибка при загрузке конфигурации", "AppController", ex);
            }
            
            // Подключение к vMix делаем асинхронным, чтобы не блокировать UI
            _ = ConnectToVMixAsync(); // Запускаем без ожидания, так как он сам внутри себя обработает результат
        }

        /// <summary>
        /// Асинхронно подключается к vMix.
        /// </summary>
        public async Task ConnectToVMixAsync()
        {
            Log.Information("Подключение к vMix...", "AppController");
            bool success = await _vmixClient.ConnectAsync();
            Log.Information($"Результат подключения к vMix: {success}", "AppController");
            
            // Вызываем событие, несмотря на результат, так как можем захотеть показать ошибку в UI
            StateRefreshed?.Invoke(); 
        }

        /// <summary>
        /// Обрабатывает обновление состояния vMix и анализа аудио.
        /// Вызывается из UI таймера.
        /// </summary>
        /// <returns>Асинхронная задача.</returns>
        public async Task ProcessVmixUpdate(TimeSpan elapsedTime)
        {
            // Флаг для отслеживания ручного переключения (сброшен в предыдущем цикле)
            bool checkManualOverride = !_directorJustSwitched;
            // Сбрасываем его в начале обработки нового цикла
            _directorJustSwitched = false; 
            
            // Обновляем состояние vMix в любом случае
            await _vmixClient.UpdateStateAsync();
            
            // Сначала получаем уровни на основе Pushed Inputs
            Mic1LevelDb = -100;
            Mic2LevelDb = -100;
            
            // Сбрасываем статусы микрофонов в начале каждого цикла
            Mic1Status = MicrophoneStatus.Inactive;
            Mic2Status = MicrophoneStatus.Inactive;
            
            // Если vMix подключен
            if (_vmixClient.Status == ConnectionStatus.Connected && elapsedTime >= TimeSpan.Zero) 
            {
                // Получаем номера входов для микрофонов из конфига
                int mic1InputNumber = Config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic1"))?.InputNumber ?? 0;
                int mic2InputNumber = Config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic2"))?.InputNumber ?? 0;
                
                // --- Обработка Mic1 --- 
                if (mic1InputNumber > 0)
                {
                    Mic1LevelDb = _vmixClient.GetInputAudioLevel(mic1InputNumber);
                    // The negated comparison also catches NaN, because every comparison with NaN
                    // is false, so a NaN or missing reading becomes the -100 dB floor.
                    if (!(Mic1LevelDb > -100)) Mic1LevelDb = -100;
                }
                // --- Конец Обработка Mic1 ---
                
                // --- Обработка Mic2 --- 
                if (mic2InputNumber > 0)
                {
                     Mic2LevelDb = _vmixClient.GetInputAudioLevel(mic2InputNumber);
                     if (!(Mic2LevelDb > -100)) Mic2LevelDb = -100;
                }
                // --- Конец Обработка Mic2 ---

                // Если запущен режим (не Stopped)
                if (elapsedTime > TimeSpan.Zero) 
                {
                    // Обрабатываем уровни с помощью AudioProcessor, только если хотя бы один вход настроен
                    if (mic1InputNumber > 0 || mic2InputNumber > 0)
                    {
                        // -35 dB is used only when no matching microphone exists in the config.
                        double mic1Threshold = Config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic1"))?.ThresholdDb ?? -35;
                        double mic2Threshold = Config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic2"))?.ThresholdDb ?? -35;

                        var statuses = _audioProcessor.ProcessLevels(
                            Mic1LevelDb, // Если микрофон не настроен или нет данных, будет -100
                            Mic2LevelDb, // Если микрофон не настроен или нет данных, будет -100
                            mic1Threshold, 
                            mic2Threshold, 
                            Config,
                            elapsedTime
                        );
                        Mic1Status = statuses.Mic1Status;
                        Mic2Status = statuses.Mic2Status;
                    }
                }
            }

            // --- ВЫЗОВ ЛОГИКИ ПОРОГОВЫХ ЗНАЧЕНИЙ ---
            if (_isAutoSettingThresholds)
            {
                // This runs whenever auto-setting is on, even when stopped or disconnected. In
                // those cases both levels are -100 and no dominant mic is found.
                ProcessAutoThreshold(Mic1LevelDb, Mic2LevelDb);
            }
            // --- КОНЕЦ ВЫЗОВА ЛОГИКИ ПОРОГОВЫХ ЗНАЧЕНИЙ ---

            // --- Вызов CameraDirector --- 
            if (IsAutoDirectorActive) 
            {
                try
                {
                    // Получаем текущее активное ВХОДНОЕ НОМЕР из vMix
                    int currentCamNumber = _vmixClient.GetLatestState()?.ActiveInputNumber ?? 0;
                    
                    // Проверка на ручное переключение 
                    if (checkManualOverride && // Только если это была не наша команда
                        IsAutoDirectorActive && // Только если директор был активен
                        _cameraDirector.CurrentCameraInputNumber > 0 && // Только если мы знали, куда переключились
                        currentCamNumber > 0 && // Только если получили валидный номер
                        currentCamNumber != _cameraDirector.CurrentCameraInputNumber) // Если они НЕ совпадают
                    {
                         Log.Warning($"Обнаружено ручное переключение в vMix на вход {currentCamNumber} (ожидался {_cameraDirector.CurrentCameraInputNumber}). Отключение режима АВТО.", "AppController");
                         // IsAutoDirectorActive is true here, so the toggle turns auto mode off,
                         // writes that to the config and marks settings unsaved. The return skips
                         // the director for this cycle.
                         ToggleAutoDirector(); 
                         return; // Выходим, т.к. директор отключен
                    }

                    // Оставляем временный вызов с примерным dt
                    TimeSpan dt = TimeSpan.FromMilliseconds(100);                             
                    // Because of ConfigureAwait(false), setting _directorJustSwitched and anything
                    // after this await may run off the UI thread.
                    bool switched = await _cameraDirector.DecideAndSwitchCamera(
                        Config,        
                        Mic1Status,    
                        Mic2Status,    
                        currentCamNumber,
                        dt             
                    ).ConfigureAwait(false);

                    if (switched)
                    {
                        _directorJustSwitched = true; // Устанавливаем флаг, что директор переключил
                    }
                }
                catch (Exception ex)
                {
                     // Director errors are logged and swallowed so the timer keeps calling this
                     // method. Errors from UpdateStateAsync are not caught in this method.
                     Log.Error(ex, "Ошибка при выполнении логики переключения камеры в CameraDirector.", "AppController");
                }
            }
        }
        
        /// <summary>
        /// Получает список всех доступных входов в vMix.
        /// </summary>
        /// <returns>Список входов vMix.</returns>
        public List<VMixInput> GetInputs()
        {
            // A null list from the client becomes an empty list, so callers never get null.
            return _vmixClient.GetInputs() ?? new List<VMixInput>();
        }
        
        /// <summary>
        /// Применяет настройки из конфигурации к компонентам.
        /// </summary>
        public void ApplyConfig()
        {
            try
            {
                _vmixClient.UpdateAddressesFromConfig();
            }
            catch (Exception ex)
            {
                Log.Error("Ошибка при применении настроек", "AppController", ex);
                throw;
            }
        }
        
        /// <summary>
        /// Сохраняет настройки в конфигурационный файл.
        /// </summary>
        public void SaveSettings()
        {
            Log.Information("Сохранение настроек в файл...", "AppController");
            try
            {
                // Addresses are refreshed before writing the file. If either step throws, the
                // unsaved flag stays set and the exception reaches the caller.
                ApplyConfig();
                _configManager.SaveConfig();
                MarkUnsavedChanges(false); // Сбрасываем флаг несохраненных изменений
                Log.Information("Настройки успешно сохранены в файл", "AppController");
            }
            catch (Exception ex)
            {
                Log.Error("Ошибка при сохранении настроек", "AppController", ex);
                throw;
            }
        }
        
        /// <summary>
        /// Устанавливает флаг наличия несохраненных изменений.
        /// </summary>
        /// <param name="changed">Флаг наличия изменений.</param>
        public void MarkUnsavedChanges(bool changed)
        {
            // Subscribers are notified only when the value actually changes, so repeated calls
            // with the same value raise nothing.
            if (_hasUnsavedChanges != changed)
            {
                _hasUnsavedChanges = changed;
                UnsavedChangesStatusChanged?.Invoke(_hasUnsavedChanges);
            }
        }
        
        /// <summary>
        /// Освобождает ресурсы при закрытии приложения.
        /// </summary>
        public void Dispose()
        {
            // Only the vMix client is released here.
            _vmixClient?.Dispose();
        }

        public VMixState? GetLatestState()
        {
            return _vmixClient.GetLatestState();
        }

        public string VmixVersion => _vmixClient.VMixVersion;
        /// <summary>
        /// A null error is returned as an empty string.
        /// </summary>
        public string VmixLastError => _vmixClient.LastError ?? "";

        public double GetInputAudioLevel(int inputNumber)
        {
            return _vmixClient.GetInputAudioLevel(inputNumber);
        }

        /// <summary>
        /// Асинхронно обновляет состояние vMix (список входов).
        /// </summary>
        public async Task RefreshVMixStateAsync()
        {
            Log.Information("Ручное обновление состояния vMix...", "AppController");
            try
            {
                await _vmixClient.UpdateStateAsync();
                StateRefreshed?.Invoke(); // Вызываем событие для обновления UI
                Log.Information("Состояние vMix успешно обновлено", "AppController");
            }
            catch (Exception ex)
            {
                Log.Error("Ошибка при ручном обновлении состояния vMix", "AppController", ex);
                throw; 
            }
        }

        // --- Накопление пиков проникновения для автонастройки порогов ---
        private void ProcessAutoThreshold(double mic1LevelDb, double mic2LevelDb)
        {
            DominantMic currentDominant = DominantMic.None;
            // Условие доминирования должно использовать реальные уровни, даже если маркер подавления
            if (mic1LevelDb >= -50 || mic2LevelDb >= -50) // Порог активности для определения доминанта
            {
                // Dominance needs at least one mic at -50 dB or louder and a lead of more than 5
                // dB. For example, Mic1 at -20 and Mic2 at -40 makes Mic1 dominant, while -20 and
                // -23 gives None.
                if (mic1LevelDb > mic2LevelDb + 5) // Запас в 5дБ для смены доминанта
                {
                    currentDominant = DominantMic.Mic1;
                }
                else if (mic2LevelDb > mic1LevelDb + 5) // Запас в 5дБ для смены доминанта
                {
                    currentDominant = DominantMic.Mic2;
                }
                // Если разница уровней меньше 5дБ, доминант не определен (None)
            }
            
            // Накапливаем пики для проникновения.
            // Если Mic1 доминант, то Mic2 - жертва. Записываем пик Mic2.
            // Если Mic2 доминант, то Mic1 - жертва. Записываем пик Mic1.
            if (currentDominant == DominantMic.Mic1 && mic2LevelDb >= -50)
            {
                _currentEpisodePeakMic2 = Math.Max(_currentEpisodePeakMic2, mic2LevelDb);
            }
            else if (currentDominant == DominantMic.Mic2 && mic1LevelDb >= -50)
            {
                _currentEpisodePeakMic1 = Math.Max(_currentEpisodePeakMic1, mic1LevelDb);
            }

            // Фиксация эпизода при смене доминанта на None или на другого микрофона
            if (currentDominant != _previouslyDominantMic)
            {
                // Если предыдущий доминант был Mic1 (значит, Mic2 была проникшей)
                if (_previouslyDominantMic == DominantMic.Mic1 && !double.IsNegativeInfinity(_currentEpisodePeakMic2))
                {
                    if (_currentEpisodePeakMic2 >= -50) // Убеждаемся, что пик был достаточно громким
                    {
                        _mic2ObservedPenetrationPeaks.Add(_currentEpisodePeakMic2);
                    }
                    _currentEpisodePeakMic2 = double.NegativeInfinity;
                }
                // Если предыдущий доминант был Mic2 (значит, Mic1 была проникшей)
                else if (_previouslyDominantMic == DominantMic.Mic2 && !double.IsNegativeInfinity(_currentEpisodePeakMic1))
                {
                    if (_currentEpisodePeakMic1 >= -50) // Убеждаемся, что пик был достаточно громким
                    {
                        _mic1ObservedPenetrationPeaks.Add(_currentEpisodePeakMic1);
                    }
                    _currentEpisodePeakMic1 = double.NegativeInfinity;
                }
                _previouslyDominantMic = currentDominant;
            }
            
            // Пересчет порогов на основе накопленных пиков
            ApplyAverageThresholds();
        }

        // --- Применение порогов на основе среднего значения накопленных пиков ---
        private void ApplyAverageThresholds()
        {
            bool changesMade = false;
            double offset = Config?.AutoThresholdOffsetDb ?? 10.0; // Используем настроенное смещение или 10.0

            // Расчет для Mic1
            if (_mic1ObservedPenetrationPeaks.Count > 0)
            {
                double avgPenetrationMic1 = _mic1ObservedPenetrationPeaks.Average();
                // The threshold is the mean crosstalk peak plus the offset, clamped to -60..0 dB.
                // For example, peaks of -42 and -38 average -40, and with a 10 dB offset the
                // threshold becomes -30.
                double calculatedThresholdMic1 = avgPenetrationMic1 + offset;
                calculatedThresholdMic1 = Math.Max(-60.0, Math.Min(0.0, calculatedThresholdMic1));

                // The "is var" pattern always matches, so the null check that follows is what
                // skips a config with no microphone named with this prefix.
                if (Config?.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic1")) is var mic1Config && mic1Config != null)
                {
                    // Differences of 0.1 dB or less are ignored. Since this runs on every cycle
                    // during auto-setting, the unsaved flag and OnConfigurationUpdated are raised
                    // only on a real change.
                    if (Math.Abs(mic1Config.ThresholdDb - calculatedThresholdMic1) > 0.1)
                    {
                        mic1Config.ThresholdDb = calculatedThresholdMic1;
                        changesMade = true;
                        Log.Information($"[AutoThreshold ApplyAvg] Applied AVG threshold for Mic1: {calculatedThresholdMic1:F1} (based on {_mic1ObservedPenetrationPeaks.Count} peaks, avg {avgPenetrationMic1:F1})");
                    }
                }
            }

            // Расчет для Mic2
            if (_mic2ObservedPenetrationPeaks.Count > 0)
            {
                double avgPenetrationMic2 = _mic2ObservedPenetrationPeaks.Average();
                double calculatedThresholdMic2 = avgPenetrationMic2 + offset;
                calculatedThresholdMic2 = Math.Max(-60.0, Math.Min(0.0, calculatedThresholdMic2));

                if (Config?.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic2")) is var mic2Config && mic2Config != null)
                {
                    if (Math.Abs(mic2Config.ThresholdDb - calculatedThresholdMic2) > 0.1)
                    {
                        mic2Config.ThresholdDb = calculatedThresholdMic2;
                        changesMade = true;
                        Log.Information($"[AutoThreshold ApplyAvg] Applied AVG threshold for Mic2: {calculatedThresholdMic2:F1} (based on {_mic2ObservedPenetrationPeaks.Count} peaks, avg {avgPenetrationMic2:F1})");
                    }
                }
            }

            if (changesMade)
            {
                MarkUnsavedChanges(true);
                OnConfigurationUpdated?.Invoke(this, Config);
            }
        }
        // --- Конец логики автонастройки порогов ---

        public event EventHandler<AppConfig>? OnConfigurationUpdated;

        /// <summary>
        /// Переключает активный вход в vMix.
        /// </summary>
        /// <param name="inputNumber">Номер входа для активации.</param>
        /// <returns>Task.</returns>
        public async Task SwitchToInputAsync(int inputNumber)
        {
            // Input numbers of zero or below are logged and ignored, and no command is sent to
            // vMix.
            if (inputNumber <= 0)
            {
                Log.Warning($"Попытка ручного переключения на невалидный вход: {inputNumber}", "AppController");
                return;
            }
            await _vmixClient.SwitchCameraAsync(inputNumber).ConfigureAwait(false);
        }

        /// <summary>
        /// Переключает режим Автодиректора.
        /// </summary>
        public void ToggleAutoDirector()
        {
            // The new state is written into the config, so it persists only after SaveSettings.
            IsAutoDirectorActive = !IsAutoDirectorActive;
            Config.AutoDirectorEnabled = IsAutoDirectorActive; // Сохраняем состояние в конфиге
            Log.Information($"Режим Автодиректора изменен на: {IsAutoDirectorActive}", "AppController");
            
            // The director is reset only when enabled, so it starts without state left over from
            // an earlier run.
            if (IsAutoDirectorActive)
            {
                // При активации директора сбрасываем его внутреннее состояние
                _cameraDirector.ResetState();
            }
            
            // Отмечаем наличие несохраненных изменений
            MarkUnsavedChanges(true); 
            
            // Вызываем событие, чтобы UI обновился
            StateRefreshed?.Invoke();
        }

        // --- Метод для переключения автонастройки порогов ---
        public void ToggleAutoThresholdSetting()
        {
            _isAutoSettingThresholds = !_isAutoSettingThresholds;

            if (!_isAutoSettingThresholds)
            {
                // Если режим выключается, выполняем финальный расчет и сбрасываем состояние
                FinalizeAutoThresholdCalculation();
                StateRefreshed?.Invoke(); // Обновляем UI, чтобы отобразить сброс индикаторов
                Log.Information($"[AutoThreshold] Автонастройка порогов завершена. Временные данные сброшены.", "AppController");
            }
            else
            {
                // Сброс временного хранилища перед новой сессией автонастройки
                _mic1ObservedPenetrationPeaks.Clear();
                _mic2ObservedPenetrationPeaks.Clear();
                _currentEpisodePeakMic1 = double.NegativeInfinity;
                _currentEpisodePeakMic2 = double.NegativeInfinity;
                _previouslyDominantMic = DominantMic.None;
                StateRefreshed?.Invoke(); // Начинаем с чистого отображения пиков
                Log.Information($"[AutoThreshold] Начало автонастройки порогов. Ожидаем данные...", "AppController");
            }
            Log.Information($"Режим автонастройки порогов {(_isAutoSettingThresholds ? "включен" : "выключен")}", "AppController");
        }

        // Финальная логика расчета
        private void FinalizeAutoThresholdCalculation()
        {
            // Фиксируем последний эпизод, если он был
            if (_previouslyDominantMic == DominantMic.Mic1 && !double.IsNegativeInfinity(_currentEpisodePeakMic2))
            {
                _mic2ObservedPenetrationPeaks.Add(_currentEpisodePeakMic2);
            }
            if (_previouslyDominantMic == DominantMic.Mic2 && !double.IsNegativeInfinity(_currentEpisodePeakMic1))
            {
                _mic1ObservedPenetrationPeaks.Add(_currentEpisodePeakMic1);
            }
            
            // Выполняем окончательный расчет на основе накопленных пиков
            ApplyAverageThresholds();

            // Очищаем временные данные для следующего запуска
            _currentEpisodePeakMic1 = double.NegativeInfinity;
            _currentEpisodePeakMic2 = double.NegativeInfinity;
            _previouslyDominantMic = DominantMic.None;
        }
        // --- Конец методов для автонастройки порогов ---

        /// <summary>
        /// Перезагружает настройки из файла
        /// </summary>
        public void ReloadConfig()
        {
            Log.Information("Перезагрузка настроек из файла...", "AppController");
            try
            {
                // The order is load, then push addresses to the client, then clear the unsaved
                // flag, then notify subscribers. A failure at any step rethrows and leaves the
                // flag as it was.
                _configManager.LoadConfig();
                ApplyConfig();
                MarkUnsavedChanges(false);
                OnConfigurationUpdated?.Invoke(this, Config);
                Log.Information("Настройки успешно перезагружены из файла", "AppController");
            }
            catch (Exception ex)
            {
                Log.Error("Ошибка при перезагрузке настроек", "AppController", ex);
                throw;
            }
        }
    }
} 
