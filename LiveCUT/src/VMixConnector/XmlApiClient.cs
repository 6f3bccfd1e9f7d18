/*
 * Polls vMix's HTTP XML API and turns the response into a VMixState. SetVMixAddress must be called
 * first; until then the fetch methods log and return null or an empty string. GetVMixStateAsync
 * downloads the XML and hands it to ParseVMixXml, which reads version, active and preview as child
 * elements of a root named "vmix" and skips inputs lacking a positive number or a key. GetXmlAsync
 * returns the raw text. ParseVMixXmlInternal reads those three values as root attributes, keeps
 * every input and rethrows on error, while the other methods map failures to null or an empty
 * string.
 */
using Serilog;
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml; // Для XmlException

namespace LiveCUT.VMixConnector;

public class XmlApiClient
{
    /// <summary>
    /// One HttpClient is shared by every request this instance makes.
    /// </summary>
    private readonly HttpClient _httpClient;
    private string _baseApiUrl;

    public XmlApiClient()
    {
        // Timeout must be set here, before the first request, because HttpClient rejects changes
        // to it once it has started sending.
        _httpClient = new HttpClient();
        // Установка таймаута для HttpClient() по умолчанию (100 секунд) может быть слишком долгой
        // Рекомендуется настроить таймаут, например:
        _httpClient.Timeout = TimeSpan.FromMilliseconds(500); // 500 мс таймаут для запросов
    }

    public void SetVMixAddress(string host, int port)
    {
        _baseApiUrl = $"http://{host}:{port}/api";
    }

    /// <summary>
    /// Получает текущее состояние vMix через XML API.
    /// </summary>
    /// <returns>Объект VMixState или null, если произошла ошибка.</returns>
    public async Task<VMixState> GetVMixStateAsync()
    {
        // Without an address the method returns null instead of throwing, the same as for every
        // other failure below.
        if (string.IsNullOrEmpty(_baseApiUrl))
        {
            Log.Warning("URL для XML API не установлен. Невозможно получить состояние vMix.", "XmlApiClient");
            return null;
        }

        try
        {
            // Используем _httpClient и _baseApiUrl
            using (var response = await _httpClient.GetAsync(_baseApiUrl))
            {
                // A non-success status is logged and gives null without reading the body.
                if (response.IsSuccessStatusCode)
                {
                    var xmlContent = await response.Content.ReadAsStringAsync();
                    // Используем ParseVMixXml для парсинга
                    return ParseVMixXml(xmlContent);
                }
                else
                {
                    Log.Warning($"Ошибка при запросе к XML API vMix. Статус: {response.StatusCode} - {response.ReasonPhrase}", "XmlApiClient");
                    return null;
                }
            }
        }
        catch (HttpRequestException httpEx)
        {
            Log.Error($"Сетевая ошибка при запросе к XML API vMix ({_baseApiUrl}): {httpEx.Message}", "XmlApiClient", httpEx);
            return null;
        }
        catch (TaskCanceledException taskEx) // Обработка таймаута HttpClient
        {
            // HttpClient reports its 500 ms timeout as TaskCanceledException, so this catch must
            // stay before the general Exception catch to log it as a timeout.
            Log.Warning($"Таймаут при запросе к XML API vMix ({_baseApiUrl}). {taskEx.Message}", "XmlApiClient");
            return null;
        }
        catch (Exception ex)
        {
            // Обработка других возможных ошибок (например, при парсинге)
            Log.Error($"Непредвиденная ошибка при получении или парсинге XML API vMix: {ex.Message}", "XmlApiClient", ex);
            return null;
        }
    }

    /// <summary>
    /// Парсит XML-ответ от vMix API в объект VMixState.
    /// </summary>
    /// <param name="xmlContent">XML-строка ответа.</param>
    /// <returns>Объект VMixState или null в случае ошибки парсинга.</returns>
    private VMixState ParseVMixXml(string xmlContent)
    {
        // An empty response returns null here, before XDocument.Parse, which would throw on empty
        // text.
        if (string.IsNullOrEmpty(xmlContent))
        {
            Log.Warning("Пустой XML для парсинга.", "XmlApiClient");
            return null;
        }

        try
        {
            var doc = XDocument.Parse(xmlContent);
            // The root element must be named exactly "vmix" (case-sensitive), otherwise parsing
            // stops with null.
            var vmixElement = doc.Element("vmix");

            if (vmixElement == null)
            {
                Log.Error("Корневой элемент <vmix> не найден в XML.", "XmlApiClient.Parse");
                return null;
            }

            var state = new VMixState();
            
            state.Version = vmixElement.Element("version")?.Value ?? "N/A";
            // A missing or non-numeric value becomes 0, which matches no kept input because inputs
            // numbered 0 or below are skipped.
            state.ActiveInputNumber = int.TryParse(vmixElement.Element("active")?.Value, out var active) ? active : 0;
            state.PreviewInputNumber = int.TryParse(vmixElement.Element("preview")?.Value, out var preview) ? preview : 0;
            
            var inputsElement = vmixElement.Element("inputs");
            if (inputsElement != null)
            {
                foreach (var inputElement in inputsElement.Elements("input"))
                {
                    var keyAttribute = inputElement.Attribute("key")?.Value;
                    var numberAttribute = inputElement.Attribute("number")?.Value;
                    var titleAttribute = inputElement.Attribute("title")?.Value; // Читаем title из атрибута

                    // Проверка валидности входа
                    if (!int.TryParse(numberAttribute, out var number) || number <= 0 || string.IsNullOrEmpty(keyAttribute))
                    {
                        // Inputs with number "0", a non-numeric number or no key are dropped;
                        // duplicate numbers are kept, and VMixState.GetInputByNumber then falls
                        // back to an empty lookup.
                        Log.Warning($"--- Пропущен вход без номера или ключа: {inputElement}", "XmlApiClient.Parse");
                        continue; // Пропускаем этот некорректный вход
                    }
                    
                    // Muted accepts "True" or "false" in any case and defaults to false; volume is
                    // parsed with the invariant culture, so "75.5" parses regardless of the system
                    // locale, and defaults to 100.
                    var vmixInput = new VMixInput
                    {
                        Key = keyAttribute,
                        Number = number, // Используем валидный number
                        Type = inputElement.Attribute("type")?.Value,
                        Title = titleAttribute, // Используем title из атрибута
                        State = inputElement.Attribute("state")?.Value,
                        Muted = bool.TryParse(inputElement.Attribute("muted")?.Value, out var muted) ? muted : false,
                        Volume = double.TryParse(inputElement.Attribute("volume")?.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out var volume) ? volume : 100.0
                    };

                    var meterF1Str = inputElement.Attribute("meterF1")?.Value;
                    var meterF2Str = inputElement.Attribute("meterF2")?.Value;

                    // An unparsable or missing meter becomes -100 dB, the same silence value a new
                    // VMixInput starts with.
                    vmixInput.MeterF1 = double.TryParse(meterF1Str, NumberStyles.Any, CultureInfo.InvariantCulture, out var meterF1) ? meterF1 : -100.0;
                    vmixInput.MeterF2 = double.TryParse(meterF2Str, NumberStyles.Any, CultureInfo.InvariantCulture, out var meterF2) ? meterF2 : -100.0;
                    
                    state.Inputs.Add(vmixInput);
                }
            }
            else
            {
                // Without an inputs section the state is still returned, with an empty input list
                // rather than null.
                Log.Warning("-- Секция <inputs> не найдена в XML.", "XmlApiClient.Parse");
            }
            
            return state;
        }
        catch (XmlException xmlEx)
        {
            // Malformed XML text throws XmlException and is turned into null here.
            Log.Error($"Ошибка парсинга XML: {xmlEx.Message}", "XmlApiClient.Parse", xmlEx);
            return null;
        }
        catch (Exception ex) // Другие возможные ошибки парсинга
        {
            Log.Error($"Непредвиденная ошибка при парсинге XML: {ex.Message}", "XmlApiClient.Parse", ex);
            return null;
        }
    }

    public async Task<string> GetXmlAsync()
    {
        // This method signals failure with an empty string rather than null.
        if (string.IsNullOrEmpty(_baseApiUrl))
        {
            Log.Error("Базовый URL для API vMix не указан.", "XmlApiClient");
            return string.Empty;
        }

        // GetStringAsync throws on a non-success status as well as on network errors or timeout,
        // so all of these end in the catch and return an empty string.
        try
        {
            // Используем единственный экземпляр _httpClient
            return await _httpClient.GetStringAsync(_baseApiUrl);
        }
        catch (Exception ex)
        {
            Log.Error($"Ошибка при запросе XML API vMix: {ex.Message}", "XmlApiClient", ex);
            return string.Empty;
        }
    }
    
    /// <summary>
    /// Unlike ParseVMixXml, this accepts any root name, keeps inputs with invalid numbers or keys,
    /// fills missing strings with empty strings and rethrows instead of returning null.
    /// </summary>
    private VMixState ParseVMixXmlInternal(string xml)
    {
        var state = new VMixState();
        try
        {
            var xdoc = XDocument.Parse(xml);
            var vmixElement = xdoc.Root;
            
            if (vmixElement == null)
            {
                throw new Exception("Корневой элемент XML не найден.");
            }

            // Version comes from a root attribute and becomes an empty string when absent, not
            // "N/A".
            state.Version = vmixElement.Attribute("version")?.Value ?? string.Empty;
            
            if (int.TryParse(vmixElement.Attribute("active")?.Value, out var activeInput))
            {
                state.ActiveInputNumber = activeInput;
            }
            
            if (int.TryParse(vmixElement.Attribute("preview")?.Value, out var previewInput))
            {
                 state.PreviewInputNumber = previewInput;
            }
            
            var inputsElement = vmixElement.Element("inputs");
            if (inputsElement != null)
            {
                foreach (var inputElement in inputsElement.Elements("input"))
                {
                    var input = new VMixInput();
                    var key = inputElement.Attribute("key")?.Value;
                    var numberStr = inputElement.Attribute("number")?.Value;
                    var title = inputElement.Attribute("title")?.Value;
                    int number = 0;
                    
                    // A failed parse leaves number at 0, and the input is still added to the list.
                    int.TryParse(numberStr, out number);
                    
                    input.Key = key ?? string.Empty;
                    input.Number = number;
                    input.Title = title ?? string.Empty;
                    
                    input.Type = inputElement.Attribute("type")?.Value ?? string.Empty;
                    input.State = inputElement.Attribute("state")?.Value ?? string.Empty;
                    
                    var mutedStr = inputElement.Attribute("muted")?.Value;
                    var volumeStr = inputElement.Attribute("volume")?.Value;
                    var meterF1Str = inputElement.Attribute("meterF1")?.Value;
                    var meterF2Str = inputElement.Attribute("meterF2")?.Value;
                    
                    // Only the exact text "True" counts as muted, so "true" gives false.
                    input.Muted = mutedStr == "True"; // Простой парсинг булевого
                    
                    // A failed parse leaves 0, so a missing volume becomes 0 rather than 100, and
                    // a missing meter becomes 0 dB rather than -100.
                    double.TryParse(volumeStr, NumberStyles.Any, CultureInfo.InvariantCulture, out double volumeDouble);
                    input.Volume = volumeDouble;
                    double.TryParse(meterF1Str, NumberStyles.Any, CultureInfo.InvariantCulture, out double meterF1);
                    input.MeterF1 = meterF1;
                    double.TryParse(meterF2Str, NumberStyles.Any, CultureInfo.InvariantCulture, out double meterF2);
                    input.MeterF2 = meterF2;

                    state.Inputs.Add(input);
                }
            }
            else
            {
                 Log.Warning("Секция <inputs> не найдена в XML.", "XmlApiClient.Parse");
            }
            
            return state;
        }
        catch (Exception ex)
        {
            Log.Error($"Ошибка при парсинге XML: {ex.Message}", "XmlApiClient.Parse", ex);
            // The bare throw keeps the original stack trace, so the caller must handle the
            // exception after it has been logged here.
            throw; // Перебрасываем, т.к. это критическая ошибка парсинга
        }
    }
}
