using System;
using System.Linq;
using System.Threading.Tasks;
using Serilog;
using LiveCUT.VMixConnector;
using LiveCUT.ConfigManager;
using LiveCUT.AudioAnalyzer;

namespace LiveCUT.CameraDirector
{
    /// <summary>
    /// Управляет логикой выбора и переключения камер в vMix на основе состояния микрофонов.
    /// </summary>
    public class CameraDirector
    {
        /// <summary>
        /// Required dependency; the constructor throws ArgumentNullException when it is null.
        /// </summary>
        private readonly VMixClient _vMixClient;
        private readonly Random _random = new Random();
        /// <summary>
        /// DateTime.MinValue means no switch has happened yet. It is replaced when state syncs to
        /// the live input or after a confirmed switch.
        /// </summary>
        private DateTime _lastSwitchTime = DateTime.MinValue;

        /// <summary>
        /// Номер входа vMix, который является текущей "внутренней" камерой скрипта.
        /// </summary>
        public int CurrentCameraInputNumber { get; private set; } = 0;

        /// <summary>
        /// Время, оставшееся до возможного принудительного переключения из-за превышения closeup_max_time.
        /// </summary>
        public TimeSpan CloseupMaxTimeCountdown { get; private set; } = TimeSpan.Zero;

        /// <summary>
        /// Время, оставшееся до возможного принудительного переключения из-за превышения wide_max_time (только для Cam3).
        /// </summary>
        public TimeSpan WideMaxTimeCountdown { get; private set; } = TimeSpan.Zero;

        /// <summary>
        /// Set only by a successful forced switch to a wide shot. While it stays set and the same
        /// speaker keeps talking, wide_max_time holds the wide shot.
        /// </summary>
        private bool _forcedCam3 = false; // Был ли принудительный переход ТОЛЬКО что на Cam3
        /// <summary>
        /// 1 is the lead microphone, 2 is the guest microphone, 0 means no forced switch is
        /// pending.
        /// </summary>
        private int _forcedFromSpeakerMicNumber = 0; // С какого микрофона был принудительный переход НА Cam3 (0, 1 или 2)

        public CameraDirector(VMixClient vMixClient)
        {
            _vMixClient = vMixClient ?? throw new ArgumentNullException(nameof(vMixClient));
        }

        /// <summary>
        /// Основной метод, принимающий решение о переключении камер и отправляющий соответствующую команду.
        /// </summary>
        public async Task<bool> DecideAndSwitchCamera(
            AppConfig config,
            MicrophoneStatus mic1Status,
            MicrophoneStatus mic2Status,
            int actualLiveInputNumber, // **Получаем фактический номер входа из эфира**
            TimeSpan elapsedTimeSinceLastTick)
        {
            // --- Найти назначенные входы для всех типов камер --- 
            int closeupLeadLiveInput = config.Cameras.FirstOrDefault(c => c.Type == CameraType.CloseupLead)?.InputNumber ?? 0;
            // An input of 0 means the role is not assigned. Later comparisons check for a value
            // above 0 first, because an unassigned 0 would otherwise match
            // CurrentCameraInputNumber when it is 0 after a reset.
            int closeupGuestLiveInput = config.Cameras.FirstOrDefault(c => c.Type == CameraType.CloseupGuest)?.InputNumber ?? 0;
            int superCloseupLeadLiveInput = config.Cameras.FirstOrDefault(c => c.Type == CameraType.SuperCloseupLead)?.InputNumber ?? 0;
            int superCloseupGuestLiveInput = config.Cameras.FirstOrDefault(c => c.Type == CameraType.SuperCloseupGuest)?.InputNumber ?? 0;
            
            // Ищем все Wide камеры и определяем их по имени Cam3/Cam6
            var wideCameras = config.Cameras.Where(c => c.Type == CameraType.Wide).ToList();
            // Wide cameras are told apart only by the substrings "Cam3" and "Cam6" in their names,
            // matched case-sensitively. A wide camera with neither name is ignored.
            int cam3LiveInput = wideCameras.FirstOrDefault(c => c.Name.Contains("Cam3"))?.InputNumber ?? 0;  // Основная Wide камера
            int cam6LiveInput = wideCameras.FirstOrDefault(c => c.Name.Contains("Cam6"))?.InputNumber ?? 0;  // Альтернативная Wide камера

            // Проверяем, что Cam3 (основная Wide-камера) назначена
            if (cam3LiveInput <= 0) {
                Log.Error("[CameraDirector] Ошибка: Вход для общего плана (Cam3) не назначен в конфигурации. Логика переключения не будет работать.", "CameraDirector");
                // Returns before any state changes. Every path that falls back to a wide shot
                // relies on Cam3 being assigned.
                return false;
            }

            // --- Предварительный расчет целевой камеры --- 
            bool mic1IsActiveOrRelease = mic1Status == MicrophoneStatus.Active || mic1Status == MicrophoneStatus.Release;
            // Release counts as speaking, so a short pause does not drop the close-up.
            bool mic2IsActiveOrRelease = mic2Status == MicrophoneStatus.Active || mic2Status == MicrophoneStatus.Release;

            // Stays 0 when the speaking side has no close-up camera assigned. A target of 0 never
            // causes a switch.
            int preliminaryTargetInput = 0;

            // If only one mic is active (ATTACK or RELEASE)
            if (mic1IsActiveOrRelease && !mic2IsActiveOrRelease)
            {
                // Prefer to keep the current camera if it's at the correct closeup level 
                if ((closeupLeadLiveInput > 0 && CurrentCameraInputNumber == closeupLeadLiveInput) || 
                    (superCloseupLeadLiveInput > 0 && CurrentCameraInputNumber == superCloseupLeadLiveInput))
                {
                    // Keeping the current close-up or super close-up stops the shot flipping
                    // between the two alternatives on every tick.
                    preliminaryTargetInput = CurrentCameraInputNumber;
                }
                else if (closeupLeadLiveInput > 0)
                {
                    preliminaryTargetInput = closeupLeadLiveInput;
                }
                else if (superCloseupLeadLiveInput > 0)
                {
                    preliminaryTargetInput = superCloseupLeadLiveInput;
                }
            }
            else if (mic2IsActiveOrRelease && !mic1IsActiveOrRelease)
            {
                if ((closeupGuestLiveInput > 0 && CurrentCameraInputNumber == closeupGuestLiveInput) || 
                    (superCloseupGuestLiveInput > 0 && CurrentCameraInputNumber == superCloseupGuestLiveInput))
                {
                    preliminaryTargetInput = CurrentCameraInputNumber;
                }
                else if (closeupGuestLiveInput > 0)
                {
                    preliminaryTargetInput = closeupGuestLiveInput;
                }
                else if (superCloseupGuestLiveInput > 0)
                {
                    preliminaryTargetInput = superCloseupGuestLiveInput;
                }
            }
            // Если оба микрофона неактивны или оба активны - используем Wide камеру
            else if (cam3LiveInput > 0)
            {
                // Neither microphone speaking, or both speaking, selects the main wide camera.
                preliminaryTargetInput = cam3LiveInput;
            }
            else
            {
                // Это не должно происходить из-за проверки cam3LiveInput выше, но на всякий случай.
                Log.Warning($"[CameraDirector] Cam3 не назначена в конфигурации, но требуется (оба микрофона {(mic1IsActiveOrRelease && mic2IsActiveOrRelease ? "активны" : "неактивны")})", "CameraDirector");
            }
            
            // --- Логика, определяющая целесообразность переключения ---
            // 0 when both or neither microphone is speaking. It is compared with
            // _forcedFromSpeakerMicNumber, which is 1 or 2 while a forced wide shot is held.
            int conditionsForSwitchFromMicNum = 0;
            if (mic1IsActiveOrRelease && !mic2IsActiveOrRelease) conditionsForSwitchFromMicNum = 1;
            else if (!mic1IsActiveOrRelease && mic2IsActiveOrRelease) conditionsForSwitchFromMicNum = 2;

            // --- Обработка "Первого запуска" или сброса состояния ---
            if (CurrentCameraInputNumber == 0)
            {
                // Проверяем, является ли actualLiveInputNumber одной из назначенных камер (Cam1-Cam6)
                
                if ((closeupLeadLiveInput > 0 && actualLiveInputNumber == closeupLeadLiveInput) ||
                    (closeupGuestLiveInput > 0 && actualLiveInputNumber == closeupGuestLiveInput) ||
                    actualLiveInputNumber == cam3LiveInput || 
                    (superCloseupLeadLiveInput > 0 && actualLiveInputNumber == superCloseupLeadLiveInput) ||
                    (superCloseupGuestLiveInput > 0 && actualLiveInputNumber == superCloseupGuestLiveInput) ||
                    (cam6LiveInput > 0 && actualLiveInputNumber == cam6LiveInput))
                {
                    // With no remembered camera, the director adopts whatever is on air if it is
                    // one of the assigned cameras. Timing then counts from this moment, so min
                    // times apply to the adopted shot.
                    Log.Information($"[CameraDirector] Инициализация: Текущая камера установлена по фактическому эфиру ({actualLiveInputNumber}).", "CameraDirector");
                    CurrentCameraInputNumber = actualLiveInputNumber;
                    _lastSwitchTime = DateTime.Now; // Синхронизируем время при запуске
                    _forcedCam3 = false; // Сброс также при синхронизации
                    _forcedFromSpeakerMicNumber = 0;
                    // НЕ выходим, чтобы позволить логике определить, нужно ли все-таки
                    // переключиться на правильный план.
                }
                else 
                {
                    // actualLiveInputNumber не одна из наших Cam1-Cam6.
                    // Возможно, это пустой вход (0) или что-то другое.
                    if (actualLiveInputNumber > 0)
                    {
                        Log.Warning($"[CameraDirector] Инициализация: Фактическая камера в эфире ({actualLiveInputNumber}) не соответствует назначенным камерам (Cam1-6). Ожидание...", "CameraDirector");
                        // Another input is on air. Nothing is sent to the mixer, and the check
                        // repeats on the next call.
                        return false;
                    }
                    else
                    {
                        // A live input of 0 or below means the on-air input is unknown. The
                        // director takes control by cutting to Cam3.
                        Log.Information($"[CameraDirector] Инициализация: Не удалось определить текущую камеру в эфире ({actualLiveInputNumber}). Начинаем с Cam3, если она доступна.", "CameraDirector");
                        // cam3LiveInput гарантированно > 0 из-за раннего return, если нет
                        return await SwitchCameraAndUpdateStateAsync(cam3LiveInput).ConfigureAwait(false); 
                    }
                }
            }

            var elapsedTimeInCurrentCamera = DateTime.Now - _lastSwitchTime;
            // Both countdowns are cleared on every call. Only the one matching the current shot
            // type is set again, and it stays zero once its limit has passed.
            CloseupMaxTimeCountdown = TimeSpan.Zero;
            WideMaxTimeCountdown = TimeSpan.Zero;

            // Расчитываем countdown для closeup камер
            if ((closeupLeadLiveInput > 0 && CurrentCameraInputNumber == closeupLeadLiveInput) ||
                (closeupGuestLiveInput > 0 && CurrentCameraInputNumber == closeupGuestLiveInput) ||
                (superCloseupLeadLiveInput > 0 && CurrentCameraInputNumber == superCloseupLeadLiveInput) ||
                (superCloseupGuestLiveInput > 0 && CurrentCameraInputNumber == superCloseupGuestLiveInput))
            {
                var closeupMaxLimit = TimeSpan.FromSeconds(config.CloseupMaxTime);
                if (elapsedTimeInCurrentCamera < closeupMaxLimit)
                {
                    // Example: CloseupMaxTime 20 with 7 s elapsed leaves a countdown of 13 s.
                    CloseupMaxTimeCountdown = closeupMaxLimit - elapsedTimeInCurrentCamera;
                }
            }
            else if (CurrentCameraInputNumber == cam3LiveInput || (cam6LiveInput > 0 && CurrentCameraInputNumber == cam6LiveInput)) // Wide (основная или альтернативная)
            {
                // Рассчитываем countdown для wide_max_time только если был принудительный переход
                // И текущий спикер тот же, с которого был переход
                if (_forcedCam3 && conditionsForSwitchFromMicNum == _forcedFromSpeakerMicNumber)
                {
                    var wideMaxLimit = TimeSpan.FromSeconds(config.WideMaxTime);
                    if (elapsedTimeInCurrentCamera < wideMaxLimit)
                    {
                        WideMaxTimeCountdown = wideMaxLimit - elapsedTimeInCurrentCamera;
                    }
                }
            }

            // --- Основная логика решения (блокировка, принудительное переключение, обычное "торможение") ---
            bool shouldBlockSpeechRelatedSwitch = false; // Блокировка переключения (из-за *_min_time или блокировки wide_max_time по речи)

            // --- Логика для Cam3 (общий план) ---
            if (CurrentCameraInputNumber == cam3LiveInput || (cam6LiveInput > 0 && CurrentCameraInputNumber == cam6LiveInput))
            {
                var wideMinLimit = TimeSpan.FromSeconds(config.WideMinTime);
                var wideMaxLimit = TimeSpan.FromSeconds(config.WideMaxTime);

                // Применяем правило wide_max_time только если был принудительный переход
                // И микрофон, который его вызвал, все еще активен
                if (_forcedCam3 && conditionsForSwitchFromMicNum > 0 && conditionsForSwitchFromMicNum == _forcedFromSpeakerMicNumber)
                {
                    // Если микрофон, вызвавший переход, все еще активен/release
                    if (elapsedTimeInCurrentCamera < wideMaxLimit)
                    {
                        shouldBlockSpeechRelatedSwitch = true; // Блокируем переключение по речи
                    }
                    else
                    {
                        // Время wide_max_time ИСТЕКЛО, но микрофон все еще активен.
                        // Разрешаем переключение на закрупный план, сбрасываем флаг принудительности.
                        _forcedCam3 = false; // Сбрасываем флаг принудительности
                        // Clearing the flag lets the speech target below switch back to a close-up
                        // on this same call.
                        _forcedFromSpeakerMicNumber = 0;
                    }
                }
                else // Либо нет признака принудительности, либо микрофон, вызвавший его, неактивен
                {
                     // The hold ends as soon as the speaker that caused it stops or a different
                     // speaker takes over.
                     if (_forcedCam3) // Если флаг был, но микрофон сменился или выключился, сбрасываем флаг
                     {
                         _forcedCam3 = false;
                         _forcedFromSpeakerMicNumber = 0;
                     }
                     // Применяем правило wide_min_time (блокирует ЛЮБОЕ переключение, когда неактивны/оба активны)
                    if (elapsedTimeInCurrentCamera < wideMinLimit)
                    {
                        shouldBlockSpeechRelatedSwitch = true;
                    }
                    // Если время wide_min_time истекло, переключение по закрупному плану разрешено.
                }
            }
            // --- Логика для Closeup камер ---
            else if ((closeupLeadLiveInput > 0 && CurrentCameraInputNumber == closeupLeadLiveInput) || 
                     (closeupGuestLiveInput > 0 && CurrentCameraInputNumber == closeupGuestLiveInput) ||
                     (superCloseupLeadLiveInput > 0 && CurrentCameraInputNumber == superCloseupLeadLiveInput) ||
                     (superCloseupGuestLiveInput > 0 && CurrentCameraInputNumber == superCloseupGuestLiveInput))
            {
                var closeupMinLimit = TimeSpan.FromSeconds(config.CloseupMinTime);
                var closeupMaxLimit = TimeSpan.FromSeconds(config.CloseupMaxTime);

                // Both limits are checked. If CloseupMaxTime is not above CloseupMinTime, the max
                // rule still forces the cut, because its return comes before the block is used.
                if (elapsedTimeInCurrentCamera < closeupMinLimit)
                {
                    shouldBlockSpeechRelatedSwitch = true;
                }
                if (elapsedTimeInCurrentCamera >= closeupMaxLimit)
                {
                    if (cam3LiveInput > 0 || cam6LiveInput > 0)
                    {
                        Log.Information($"[CameraDirector] Условие closeup_max_time: Прошло {elapsedTimeInCurrentCamera.TotalSeconds:F1} сек (лимит {closeupMaxLimit.TotalSeconds}). Принудительное переключение на общий план.", "CameraDirector");
                        int forcedTargetInput = cam3LiveInput; // По умолчанию используем Cam3
                        
                        // Если Cam6 доступна, используем вероятность для выбора между Cam3 и Cam6
                        if (cam6LiveInput > 0 && cam3LiveInput > 0)
                        {
                            int priorityPercent = config.Cam3v6PriorityPercent;
                            // Next(100) returns 0..99. Example: a priority of 70 keeps Cam3 for
                            // 0..69 (70%) and picks Cam6 for 70..99. A value of 0 always picks
                            // Cam6; 100 or more always picks Cam3.
                            if (_random.Next(100) >= priorityPercent)
                            {
                                forcedTargetInput = cam6LiveInput;
                                Log.Information($"[CameraDirector] Интеллектуальное решение Cam3/Cam6: Выбрана Cam6 (Input {cam6LiveInput}).", "CameraDirector");
                            }
                            else
                            {
                                Log.Information($"[CameraDirector] Интеллектуальное решение Cam3/Cam6: Выбрана Cam3 (Input {cam3LiveInput}).", "CameraDirector");
                            }
                        }
                        else if (cam6LiveInput > 0 && cam3LiveInput <= 0)
                        {
                            // Если Cam3 не назначена, используем только Cam6
                            forcedTargetInput = cam6LiveInput;
                            Log.Warning($"[CameraDirector] Принудительный переход: Cam3 не назначена, используется Cam6 (Input {cam6LiveInput}).", "CameraDirector");
                        }
                        
                        // Определяем от какого микрофона был принудительный переход
                        int forcedFromMicNumber = CurrentCameraInputNumber == closeupLeadLiveInput || CurrentCameraInputNumber == superCloseupLeadLiveInput ? 1 : 2;
                        // The forced flag and the source microphone are stored only if the mixer
                        // confirms the switch.
                        return await SwitchCameraAndUpdateStateAsync(forcedTargetInput, true, forcedFromMicNumber).ConfigureAwait(false);
                    }
                    else
                    {
                        Log.Warning("[CameraDirector] Условие closeup_max_time: Время вышло, но Cam3 не назначена! Невозможно выполнить принудительное переключение.", "CameraDirector");
                        return false;
                    }
                }
            }
            else // Текущая камера не опознана (не должно происходить после обработки CurrentCameraInputNumber == 0)
            {
                if(!(closeupLeadLiveInput > 0 && CurrentCameraInputNumber == closeupLeadLiveInput) && 
                   !(closeupGuestLiveInput > 0 && CurrentCameraInputNumber == closeupGuestLiveInput) && 
                   !(cam3LiveInput > 0 && CurrentCameraInputNumber == cam3LiveInput) &&
                   !(superCloseupLeadLiveInput > 0 && CurrentCameraInputNumber == superCloseupLeadLiveInput) &&
                   !(superCloseupGuestLiveInput > 0 && CurrentCameraInputNumber == superCloseupGuestLiveInput) &&
                   !(cam6LiveInput > 0 && CurrentCameraInputNumber == cam6LiveInput))
                {
                    Log.Warning($"[CameraDirector] Текущая камера ({CurrentCameraInputNumber}) не является ни одной из настроенных (Cam1-6). Сброс состояния.", "CameraDirector");
                    // Resetting to 0 makes the next call resync from the actual on-air input.
                    CurrentCameraInputNumber = 0; // Это заставит логику "Первого запуска" проверить текущую актуальную камеру
                    return false; 
                }
            }

            // --- Применяем решение о переключении по речи или не переключаем ---
            if (!shouldBlockSpeechRelatedSwitch && preliminaryTargetInput > 0 && preliminaryTargetInput != CurrentCameraInputNumber)
            {
                // Интеллектуальное разрешение неоднозначности ПЕРЕД переключением
                // Проверяем, есть ли неоднозначности, которые нужно разрешить
                
                // Сценарий 1: preliminaryTargetInput может быть Cam1 или Cam4
                if ((preliminaryTargetInput == closeupLeadLiveInput || (closeupLeadLiveInput <= 0 && superCloseupLeadLiveInput > 0 && preliminaryTargetInput == superCloseupLeadLiveInput)) 
                    && closeupLeadLiveInput > 0 && superCloseupLeadLiveInput > 0)
                {
                    int priorityPercent = config.Cam1v4PriorityPercent;
                    int randomValue = _random.Next(100);
                    
                    if (randomValue < priorityPercent)
                    {
                        preliminaryTargetInput = closeupLeadLiveInput; // Выбираем Cam1
                        Log.Information($"[CameraDirector] Интеллектуальное решение Cam1/Cam4 ПЕРЕД переключением. Результат: Выбрана Cam1 (Input {closeupLeadLiveInput}).", "CameraDirector");
                    }
                    else
                    {
                        preliminaryTargetInput = superCloseupLeadLiveInput; // Выбираем Cam4
                        Log.Information($"[CameraDirector] Интеллектуальное решение Cam1/Cam4 ПЕРЕД переключением. Результат: Выбрана Cam4 (Input {superCloseupLeadLiveInput}).", "CameraDirector");
                    }
                }
                
                // Сценарий 2: preliminaryTargetInput может быть Cam2 или Cam5
                if ((preliminaryTargetInput == closeupGuestLiveInput || (closeupGuestLiveInput <= 0 && superCloseupGuestLiveInput > 0 && preliminaryTargetInput == superCloseupGuestLiveInput)) 
                    && closeupGuestLiveInput > 0 && superCloseupGuestLiveInput > 0)
                {
                    // Same weighted pick for the guest side, using Cam2v5PriorityPercent. It
                    // applies only when both guest cameras are assigned.
                    int priorityPercent = config.Cam2v5PriorityPercent;
                    int randomValue = _random.Next(100);
                    
                    if (randomValue < priorityPercent)
                    {
                        preliminaryTargetInput = closeupGuestLiveInput; // Выбираем Cam2
                        Log.Information($"[CameraDirector] Интеллектуальное решение Cam2/Cam5 ПЕРЕД переключением. Результат: Выбрана Cam2 (Input {closeupGuestLiveInput}).", "CameraDirector");
                    }
                    else
                    {
                        preliminaryTargetInput = superCloseupGuestLiveInput; // Выбираем Cam5
                        Log.Information($"[CameraDirector] Интеллектуальное решение Cam2/Cam5 ПЕРЕД переключением. Результат: Выбрана Cam5 (Input {superCloseupGuestLiveInput}).", "CameraDirector");
                    }
                }

                Log.Information($"[CameraDirector] Условия переключения выполнены. Переключаемся с {CurrentCameraInputNumber} на {preliminaryTargetInput}.", "CameraDirector");
                // При обычном переключении по речи, принудительный флаг ВСЕГДА СБРАСЫВАЕТСЯ
                return await SwitchCameraAndUpdateStateAsync(preliminaryTargetInput).ConfigureAwait(false); 
            }
            else if (shouldBlockSpeechRelatedSwitch) { return false; } // Переключение по речи заблокировано
            else if (preliminaryTargetInput == CurrentCameraInputNumber)
            {
                // Если мы на Cam3 (или Cam6), но микрофон, вызвавший принудительный переход, больше НЕ активен,
                // и флаг принудительности еще есть - сбрасываем его, чтобы wide_max_time больше не применялся
                if (CurrentCameraInputNumber == cam3LiveInput || (cam6LiveInput > 0 && CurrentCameraInputNumber == cam6LiveInput)) // Если мы на wide-камере (Cam3 или Cam6)
                {
                    // Если есть признак принудительности, но микрофон, вызвавший его, больше не активен/не в Release
                     if (_forcedCam3 && conditionsForSwitchFromMicNum != _forcedFromSpeakerMicNumber)
                     {
                         _forcedCam3 = false; // Сбрасываем флаг
                         _forcedFromSpeakerMicNumber = 0;
                     }
                }
                return false; // Уже на целевой, нет необходимости в переключении
            }
            // Если preliminaryTargetInput == 0 (нет целевой камеры по правилам Active логики), 
            // и мы уже на какой-либо камере (не 0), то переключение на 0 не планируется.
            // Метод просто завершается, оставляя текущую камеру.
            else { return false; } // preliminaryTargetInput может быть 0, если текущая камера не подходит и нет целевой
        }

        /// <summary>
        /// State changes only after the mixer confirms the switch. On failure or an exception,
        /// state stays as it was, so the next call can retry the same decision.
        /// </summary>
        private async Task<bool> SwitchCameraAndUpdateStateAsync(int targetInputNumber, bool isForced = false, int forcedFromMicNumber = 0)
        {
            // 0 and negative inputs are rejected before the mixer is contacted.
            if (targetInputNumber <= 0) // Не переключаемся на 0 или отрицательные входы
            {
                Log.Warning($"[CameraDirector] Попытка переключения на невалидный вход ({targetInputNumber}). Отмена.", "CameraDirector");
                return false;
            }

            string switchType = isForced ? "Принудительное" : "Обычное";
            Log.Information($"[CameraDirector] {switchType} переключение -> Input {targetInputNumber}...", "CameraDirector");
            try
            {
                bool success = await _vMixClient.SwitchCameraAsync(targetInputNumber).ConfigureAwait(false);
                if (success)
                {
                    Log.Information($"[CameraDirector] Успешно переключено на Input {targetInputNumber}.", "CameraDirector");
                    CurrentCameraInputNumber = targetInputNumber;
                    _lastSwitchTime = DateTime.Now; // Устанавливаем время переключения
                    // A normal switch always clears the forced-hold state. A forced switch
                    // replaces it with the new source microphone.
                    _forcedCam3 = isForced; // Устанавливаем флаг принудительности, если это было принудительное переключение
                    _forcedFromSpeakerMicNumber = isForced ? forcedFromMicNumber : 0; // Сохраняем номер микрофона, с которого был переход
                }
                else
                {
                    Log.Error($"[CameraDirector] Не удалось выполнить переключение на Input {targetInputNumber} (команда отправлена, но vMix не подтвердил или ошибка API).", "CameraDirector");
                    // Не сбрасываем CurrentCameraInputNumber, т.к. переключение могло не сработать
                }
                return success;
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[CameraDirector] Исключение при попытке переключения на Input {targetInputNumber}.", "CameraDirector");
                return false;
            }
        }

        /// <summary>
        /// Сбрасывает состояние директора для реинициализации с фактической камерой.
        /// </summary>
        public void ResetState()
        {
            Log.Information("[CameraDirector] Состояние сброшено для реинициализации.", "CameraDirector");
            // The next DecideAndSwitchCamera call goes through the first-run sync against the
            // actual live input.
            CurrentCameraInputNumber = 0;
            _lastSwitchTime = DateTime.MinValue;
            _forcedCam3 = false;
            _forcedFromSpeakerMicNumber = 0;
        }
    }
}
