/*
 * Keeps the application settings in an INI-style text file in a LiveCUT folder under the user's
 * roaming application data folder. The constructor fixes the file path and starts CurrentConfig at
 * AppConfig defaults. LoadConfig either reads the file into a case-insensitive section/key/value
 * map and hands it to ParseConfigData, which copies recognised values onto CurrentConfig, or, when
 * the file is missing, builds a default setup and writes it through SaveConfig. SaveConfig writes
 * CurrentConfig back in the same section layout that ParseConfigData reads, so saved values are
 * read back by the same rules.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Serilog;

namespace LiveCUT.ConfigManager;

/// <summary>
/// Owns one AppConfig and the single file it is loaded from and saved to; nothing is read from disk
/// until LoadConfig is called, so CurrentConfig holds AppConfig defaults before that.
/// </summary>
public class ConfigManager
{
    /// <summary>
    /// The path is computed once per manager. If the directory cannot be created, the error only
    /// goes to the console, and the later save fails with a message box.
    /// </summary>
    private readonly string _configFilePath;
    /// <summary>
    /// Replaced with a new object on default creation and on load failure, but edited in place by a
    /// successful load, so a caller that keeps an old reference can end up holding a stale object.
    /// </summary>
    public AppConfig CurrentConfig { get; private set; }

    /// <summary>
    /// Builds &lt;ApplicationData&gt;\LiveCUT\&lt;configFileName&gt; and creates the folder when it
    /// is absent; the path is returned even if creation failed.
    /// </summary>
    private static string InitializeConfigPath(string configFileName)
    {
        string basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LiveCUT");
        try
        {
            if (!Directory.Exists(basePath)) Directory.CreateDirectory(basePath);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"[ERROR] Failed to create config directory '{basePath}': {ex.Message}");
        }

        return Path.Combine(basePath, configFileName);
    }

    /// <summary>
    /// Only fixes the path and starts from AppConfig defaults; LoadConfig must be called to pick up
    /// saved settings.
    /// </summary>
    public ConfigManager(string configFileName = "config.ini")
    {
        _configFilePath = InitializeConfigPath(configFileName);
        this.CurrentConfig = new();
        Log.Information("Путь к файлу конфигурации: " + _configFilePath, "ConfigManager");
    }

    public void LoadConfig()
    {
        // A missing file is not an error: defaults are built and written, so the next start finds
        // a file.
        if (!File.Exists(_configFilePath))
        {
            Log.Warning("Файл конфигурации '" + _configFilePath + "' не найден. Создание файла с настройками по умолчанию.", "ConfigManager");
            CreateDefaultConfig();
            return;
        }

        try
        {
            Log.Information("Чтение файла конфигурации: " + _configFilePath, "ConfigManager");
            // Section and key lookups ignore case, so [general] and vmixhost match the names
            // ParseConfigData asks for; a section that appears twice is merged, and a repeated key
            // keeps its last value.
            Dictionary<string, Dictionary<string, string>> configData = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            // Stays null until the first section header, so key lines above any header are
            // dropped.
            string? currentSection = null;

            foreach (string line in File.ReadLines(_configFilePath, Encoding.UTF8))
            {
                string trimmedLine = line.Trim();

                // Only full-line comments are recognised: a ';' or '#' after a value stays part of
                // that value.
                if (string.IsNullOrWhiteSpace(trimmedLine) || trimmedLine.StartsWith(";") || trimmedLine.StartsWith("#"))
                    continue;

                if (trimmedLine.StartsWith("[") && trimmedLine.EndsWith("]"))
                {
                    // Brackets are stripped and the inner text trimmed, so '[ Camera2 ]' becomes
                    // section 'Camera2'.
                    currentSection = trimmedLine[1..^1].Trim();
                    if (!configData.ContainsKey(currentSection))
                    {
                        configData[currentSection] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }
                }
                else if (currentSection != null && trimmedLine.Contains('='))
                {
                    // Splits at the first '=', so 'VMixHost=a=b' gives key VMixHost and value
                    // 'a=b'; a line starting with '=' has index 0 and is skipped as keyless.
                    int separatorIndex = trimmedLine.IndexOf('=');
                    if (separatorIndex > 0)
                    {
                        string key = trimmedLine.Substring(0, separatorIndex).Trim();
                        string value = trimmedLine.Substring(separatorIndex + 1).Trim();

                        if (!string.IsNullOrEmpty(key) && value is not null)
                        {
                            // The header branch creates the entry before currentSection is set, so
                            // this lookup is expected to succeed; the else branch only logs.
                            if (configData.TryGetValue(currentSection, out Dictionary<string, string>? sectionDict) && sectionDict is not null)
                            {
                                sectionDict[key] = value;
                            }
                            else
                            {
                                Log.Warning($"Не удалось найти или sectionDict is null для секции '{currentSection}' при попытке добавить ключ '{key}'.",
                                    "ConfigManager.Read");
                            }
                        }
                    }
                }
            }
            Log.Information("Парсинг загруженных данных конфигурации.", "ConfigManager");
            // Exceptions thrown while copying values fall into the same catch as read errors.
            ParseConfigData(configData);
            Log.Information("Загрузка конфигурации успешно завершена.", "ConfigManager");
        }
        catch (Exception ex)
        {
            Log.Error("Ошибка загрузки или парсинга конфигурации из файла '" + _configFilePath + "'. Будут использованы настройки по умолчанию.",
                "ConfigManager", ex);
            // Any read or parse failure discards everything loaded so far and falls back to a
            // fresh AppConfig; nothing is written back, so the file stays on disk as it was until
            // the next save.
            this.CurrentConfig = new();
        }
    }

    public void SaveConfig()
    {
        if (this.CurrentConfig is null)
        {
            Log.Error("Попытка сохранить null конфигурацию.", "ConfigManager");
            return;
        }
        try
        {
            Log.Information("Сохранение конфигурации в файл: " + _configFilePath, "ConfigManager");
            // Passing false truncates any existing file, so the whole file is rewritten from
            // CurrentConfig each time. Encoding.UTF8 writes a byte order mark, which the UTF-8
            // reader in LoadConfig detects and skips, so '[General]' is still seen as a header.
            using (StreamWriter sw = new StreamWriter(_configFilePath, false, Encoding.UTF8))
            {
                sw.WriteLine("[General]");
                // Lines starting with ';' are notes for a person editing the file; the loader
                // skips them.
                sw.WriteLine("; Адрес и порт vMix для подключения");
                sw.WriteLine("VMixHost=" + this.CurrentConfig.VMixHost);
                sw.WriteLine($"VMixPort={this.CurrentConfig.VMixPort}");
                sw.WriteLine("; Включен ли автодиректор при запуске (true/false)");
                // Written in lowercase; bool.TryParse ignores case, so it reads 'true' and 'false'
                // back.
                sw.WriteLine("AutoDirectorEnabled=" + this.CurrentConfig.AutoDirectorEnabled.ToString().ToLowerInvariant());
                sw.WriteLine();

                sw.WriteLine("; --- Микрофоны ---");
                // Sections are numbered from 1 in list order, regardless of the numbers they were
                // loaded from; a file holding only Microphone1 and Microphone3 loads two
                // microphones and is saved back as Microphone1 and Microphone2.
                int micCounter = 1;
                foreach (var mic in this.CurrentConfig.Microphones)
                {
                    sw.WriteLine($"[Microphone{micCounter}]");
                    sw.WriteLine($"Name={mic.Name}");
                    sw.WriteLine($"InputNumber={mic.InputNumber}");
                    // Invariant culture keeps '.' as the decimal point, matching the invariant
                    // parse in ParseConfigData, so -35.5 survives a save and load on a machine
                    // whose locale uses a comma.
                    sw.WriteLine($"ThresholdDb={mic.ThresholdDb.ToString(CultureInfo.InvariantCulture)}");
                    sw.WriteLine();
                    micCounter++;
                }

                sw.WriteLine("; --- Камеры ---");
                var cameraIndex = 1;

                foreach (CameraConfig camera in this.CurrentConfig.Cameras)
                {
                    sw.WriteLine($"[Camera{cameraIndex}]");
                    sw.WriteLine($"Name={camera.Name}");
                    sw.WriteLine($"InputNumber={camera.InputNumber}");
                    // Written as the enum member name, which Enum.TryParse reads back.
                    sw.WriteLine($"Type={camera.Type}");
                    sw.WriteLine();

                    cameraIndex++;
                }

                sw.WriteLine("[AudioParameters]");
                sw.WriteLine("; Общее смещение для автонастройки порогов в dB");
                sw.WriteLine("AutoThresholdOffsetDb=" + this.CurrentConfig.AutoThresholdOffsetDb.ToString(CultureInfo.InvariantCulture));
                sw.WriteLine("; Временные параметры анализа звука в миллисекундах (мс)");
                sw.WriteLine($"PreAttackTime={this.CurrentConfig.PreAttackTime}");
                sw.WriteLine($"AttackTime={this.CurrentConfig.AttackTime}");
                sw.WriteLine($"PreReleaseTime={this.CurrentConfig.PreReleaseTime}");
                sw.WriteLine($"ReleaseTime={this.CurrentConfig.ReleaseTime}");
                sw.WriteLine();

                sw.WriteLine("[SwitchingParameters]");
                sw.WriteLine("; Временные параметры переключения камер в секундах (сек)");
                sw.WriteLine($"WideMinTime={this.CurrentConfig.WideMinTime}");
                sw.WriteLine($"CloseupMinTime={this.CurrentConfig.CloseupMinTime}");
                sw.WriteLine($"CloseupMaxTime={this.CurrentConfig.CloseupMaxTime}");
                sw.WriteLine($"WideMaxTime={this.CurrentConfig.WideMaxTime}");
                sw.WriteLine();

                sw.WriteLine("[CameraPriorities]");
                sw.WriteLine("; Параметры приоритетов камер (в процентах)");
                sw.WriteLine($"Cam1v4PriorityPercent={this.CurrentConfig.Cam1v4PriorityPercent}");
                sw.WriteLine($"Cam2v5PriorityPercent={this.CurrentConfig.Cam2v5PriorityPercent}");
                sw.WriteLine($"Cam3v6PriorityPercent={this.CurrentConfig.Cam3v6PriorityPercent}");
                sw.WriteLine();

                sw.WriteLine("[WindowState]");
                sw.WriteLine("; Настройки положения и размера окна");
                // Left and top are optional: when they have no value no key is written, and on
                // load CurrentConfig then keeps whatever value it already had.
                if (this.CurrentConfig.WindowLeft.HasValue) sw.WriteLine($"WindowLeft={this.CurrentConfig.WindowLeft.Value}");
                if (this.CurrentConfig.WindowTop.HasValue) sw.WriteLine($"WindowTop={this.CurrentConfig.WindowTop.Value}");
                sw.WriteLine($"WindowWidth={this.CurrentConfig.WindowWidth}");
                sw.WriteLine($"WindowHeight={this.CurrentConfig.WindowHeight}");
                // Written as the FormWindowState name; a saved Minimized is turned into Normal on
                // load.
                sw.WriteLine($"WindowState={this.CurrentConfig.WindowState}");
                sw.WriteLine();
            }
            Log.Information("Конфигурация успешно сохранена.", "ConfigManager");
        }
        catch (Exception ex)
        {
            Log.Error("Ошибка сохранения конфигурации в файл '" + _configFilePath + "'", "ConfigManager", ex);
            // Save failures reach the user through a message box as well as the log; CurrentConfig
            // in memory is left unchanged.
            MessageBox.Show($"Не удалось сохранить настройки в файл '{_configFilePath}'.\nОшибка: {ex.Message}",
                "Ошибка сохранения", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Builds the fallback setup of two microphones at a -35 dB threshold and six cameras, all on
    /// input 0, then writes it to disk.
    /// </summary>
    private void CreateDefaultConfig()
    {
        Log.Information("Создание файла конфигурации по умолчанию.", "ConfigManager");
        this.CurrentConfig = new();
        // Cleared so the lists hold only the entries added below, whatever AppConfig puts in them
        // by default.
        this.CurrentConfig.Microphones.Clear();
        this.CurrentConfig.Cameras.Clear();

        this.CurrentConfig.Microphones.Add(new MicrophoneConfig
        {
            Name = "Mic1 (Ведущий)",
            InputNumber = 0,
            ThresholdDb = -35d,
        });

        this.CurrentConfig.Microphones.Add(new MicrophoneConfig
        {
            Name = "Mic2 (Гость)",
            InputNumber = 0,
            ThresholdDb = -35d,
        });

        this.CurrentConfig.Cameras.Add(new CameraConfig
        {
            Name = "Cam1 (Ведущий)",
            InputNumber = 0,
            Type = CameraType.CloseupLead,
        });

        this.CurrentConfig.Cameras.Add(new CameraConfig
        {
            Name = "Cam2 (Гость)",
            InputNumber = 0,
            Type = CameraType.CloseupGuest,
        });

        this.CurrentConfig.Cameras.Add(new CameraConfig
        {
            Name = "Cam3 (Общий)",
            InputNumber = 0,
            Type = CameraType.Wide,
        });

        this.CurrentConfig.Cameras.Add(new CameraConfig
        {
            Name = "Cam4 (Ведущий-Супер)",
            InputNumber = 0,
            Type = CameraType.SuperCloseupLead,
        });

        this.CurrentConfig.Cameras.Add(new CameraConfig
        {
            Name = "Cam5 (Гость-Супер)",
            InputNumber = 0,
            Type = CameraType.SuperCloseupGuest,
        });

        this.CurrentConfig.Cameras.Add(new CameraConfig
        {
            Name = "Cam6 (Универсальный)",
            InputNumber = 0,
            Type = CameraType.Wide,
        });
        // Writes the defaults right away; if this save fails, the defaults still stay in memory
        // for this run.
        this.SaveConfig();
    }

    /// <summary>
    /// Copies recognised values from the parsed map onto CurrentConfig. A key that is missing or
    /// fails to parse leaves its property as it was, so on a first load it keeps the AppConfig
    /// default; only the microphone and camera lists are rebuilt from scratch.
    /// </summary>
    private void ParseConfigData(Dictionary<string, Dictionary<string, string>> configData)
    {
        // --- General ---
        if (configData.TryGetValue("General", out Dictionary<string, string>? generalSection) && generalSection is not null)
        {
            if (generalSection.TryGetValue("VMixHost", out var host)) this.CurrentConfig.VMixHost = host;
            // int.TryParse here uses the current culture, while the floating-point values below
            // are read with the invariant culture.
            if (generalSection.TryGetValue("VMixPort", out var portStr) && int.TryParse(portStr, out var port)) this.CurrentConfig.VMixPort = port;
            if (generalSection.TryGetValue("AutoDirectorEnabled", out var autoEnabledStr) && bool.TryParse(autoEnabledStr, out var autoEnabled))
                this.CurrentConfig.AutoDirectorEnabled = autoEnabled;
        }

        // --- Microphones & Cameras ---
        this.CurrentConfig.Microphones.Clear();
        this.CurrentConfig.Cameras.Clear();
        // Keyed by the number after the section prefix, so sections can arrive in any order and
        // are sorted afterwards; 'Microphone01' and 'Microphone1' both map to index 1 and fill the
        // same entry.
        var tempMics = new Dictionary<int, MicrophoneConfig>();
        var tempCameras = new Dictionary<int, CameraConfig>();

        foreach (var sectionPair in configData)
        {
            string sectionName = sectionPair.Key;
            Dictionary<string, string> sectionData = sectionPair.Value;

            if (sectionName.StartsWith("Microphone", StringComparison.OrdinalIgnoreCase))
            {
                // A section named 'Microphone' with no number, a non-numeric suffix, or a number
                // of 0 or less is ignored.
                if (int.TryParse(sectionName["Microphone".Length..], out int micIndex) && micIndex > 0)
                {
                    if (!tempMics.TryGetValue(micIndex, out var micConfig))
                    {
                        micConfig = new MicrophoneConfig();
                        tempMics[micIndex] = micConfig;
                    }

                    if (sectionData.TryGetValue("Name", out var name)) micConfig.Name = name;
                    if (sectionData.TryGetValue("InputNumber", out var inputStr) && int.TryParse(inputStr, out var input))
                        micConfig.InputNumber = input;
                    if (sectionData.TryGetValue("ThresholdDb", out var thrStr) && double.TryParse(thrStr, NumberStyles.Any, CultureInfo.InvariantCulture, out var thr)) micConfig.ThresholdDb = thr;
                }
            }
            else if (sectionName.StartsWith("Camera", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(sectionName["Camera".Length..], out int camIndex) && camIndex > 0)
            {
                // The numeric check in the condition above keeps [CameraPriorities], which also
                // starts with 'Camera', out of this branch.
                if (!tempCameras.TryGetValue(camIndex, out var camConfig))
                {
                    camConfig = new CameraConfig();
                    tempCameras[camIndex] = camConfig;
                }

                if (sectionData.TryGetValue("Name", out var name)) camConfig.Name = name;
                if (sectionData.TryGetValue("InputNumber", out var inputStr) && int.TryParse(inputStr, out var input)) camConfig.InputNumber = input;
                // Enum.TryParse ignores case here and also accepts a numeric string; an
                // unrecognised type leaves the CameraConfig default.
                if (sectionData.TryGetValue("Type", out var typeStr) && Enum.TryParse(typeStr, true, out CameraType type)) camConfig.Type = type;
            }
        }

        // Sorting by index sets the list order and closes gaps, so Camera2 and Camera5 become the
        // first and second cameras.
        this.CurrentConfig.Microphones.AddRange(tempMics.OrderBy(kv => kv.Key).Select(kv => kv.Value));
        this.CurrentConfig.Cameras.AddRange(tempCameras.OrderBy(kv => kv.Key).Select(kv => kv.Value));
        Log.Information($"Загружено {this.CurrentConfig.Microphones.Count} микрофонов и {this.CurrentConfig.Cameras.Count} камер из конфигурации.",
            "ConfigManager.Parse");

        // --- AudioParameters ---
        if (configData.TryGetValue("AudioParameters", out Dictionary<string, string>? audioSection) && audioSection is not null)
        {
            // NumberStyles.Any with the invariant culture accepts forms such as '-3.5' or '1e1',
            // and reads ',' as a group separator, so '1,5' becomes 15 rather than 1.5.
            if (audioSection.TryGetValue("AutoThresholdOffsetDb", out var offStr) &&
                double.TryParse(offStr, NumberStyles.Any, CultureInfo.InvariantCulture, out var off)) this.CurrentConfig.AutoThresholdOffsetDb = off;
            if (audioSection.TryGetValue("PreAttackTime", out var preAttStr) && int.TryParse(preAttStr, out var preAtt)) this.CurrentConfig.PreAttackTime = preAtt;
            if (audioSection.TryGetValue("AttackTime", out var attStr) && int.TryParse(attStr, out var att)) this.CurrentConfig.AttackTime = att;
            if (audioSection.TryGetValue("PreReleaseTime", out var preRelStr) && int.TryParse(preRelStr, out var preRel)) this.CurrentConfig.PreReleaseTime = preRel;
            if (audioSection.TryGetValue("ReleaseTime", out var relStr) && int.TryParse(relStr, out var rel)) this.CurrentConfig.ReleaseTime = rel;
        }

        // --- SwitchingParameters ---
        if (configData.TryGetValue("SwitchingParameters", out Dictionary<string, string>? switchSection) && switchSection is not null)
        {
            if (switchSection.TryGetValue("WideMinTime", out var wideMinStr) && int.TryParse(wideMinStr, out var wideMin)) this.CurrentConfig.WideMinTime = wideMin;
            if (switchSection.TryGetValue("CloseupMinTime", out var closeMinStr) && int.TryParse(closeMinStr, out var closeMin))
                this.CurrentConfig.CloseupMinTime = closeMin;
            if (switchSection.TryGetValue("CloseupMaxTime", out var closeMaxStr) && int.TryParse(closeMaxStr, out var closeMax))
                this.CurrentConfig.CloseupMaxTime = closeMax;
            if (switchSection.TryGetValue("WideMaxTime", out var wideMaxStr) && int.TryParse(wideMaxStr, out var wideMax)) this.CurrentConfig.WideMaxTime = wideMax;
        }

        // --- CameraPriorities ---
        if (configData.TryGetValue("CameraPriorities", out Dictionary<string, string>? prioritySection) && prioritySection is not null)
        {
            if (prioritySection.TryGetValue("Cam1v4PriorityPercent", out var c1v4Str) && int.TryParse(c1v4Str, out var c1v4))
                this.CurrentConfig.Cam1v4PriorityPercent = c1v4;
            if (prioritySection.TryGetValue("Cam2v5PriorityPercent", out var c2v5Str) && int.TryParse(c2v5Str, out var c2v5))
                this.CurrentConfig.Cam2v5PriorityPercent = c2v5;
            if (prioritySection.TryGetValue("Cam3v6PriorityPercent", out var c3v6Str) && int.TryParse(c3v6Str, out var c3v6))
                this.CurrentConfig.Cam3v6PriorityPercent = c3v6;
        }

        // --- WindowState ---
        if (configData.TryGetValue("WindowState", out Dictionary<string, string>? windowSection) && windowSection is not null)
        {
            if (windowSection.TryGetValue("WindowLeft", out var leftStr) && int.TryParse(leftStr, out var left)) this.CurrentConfig.WindowLeft = left;
            if (windowSection.TryGetValue("WindowTop", out var topStr) && int.TryParse(topStr, out var top)) this.CurrentConfig.WindowTop = top;
            // A width or height of 100 or less is ignored and the previous value kept, so a
            // collapsed window size is not restored.
            if (windowSection.TryGetValue("WindowWidth", out var widthStr) && int.TryParse(widthStr, out var width) && width > 100)
                this.CurrentConfig.WindowWidth = width;
            if (windowSection.TryGetValue("WindowHeight", out var heightStr) && int.TryParse(heightStr, out var height) && height > 100)
                this.CurrentConfig.WindowHeight = height;
            // Minimized is mapped to Normal so the window does not open minimized; Maximized and
            // Normal pass through unchanged.
            if (windowSection.TryGetValue("WindowState", out var stateStr) && Enum.TryParse(stateStr, true, out
                    FormWindowState state)) this.CurrentConfig.WindowState = (state is FormWindowState.Minimized) ? FormWindowState.Normal : state;
        }
    }
}
