/*
 * Builds a machine fingerprint from three WMI properties: processor ID, baseboard serial number
 * and system product UUID. It reads each one separately, joins them into a labeled string and
 * hashes that string with SHA-256 into 64 lowercase hex characters. GetWmiProperty swallows its
 * own query failures and returns an empty string, so a missing value still produces a hash rather
 * than an error. An optional callback receives progress lines, including the full string before
 * hashing, and a null callback turns logging off. Exceptions that escape are turned into one of
 * two marker strings instead of a hash.
 */
using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace LiveCUT.HwidTool.Utils
{
    public static class HardwareIdProvider
    {
        /// <summary>
        /// Never throws to the caller. It returns the hex hash, "WMI_ERROR" for a
        /// ManagementException, or "GENERAL_ERROR" for any other exception, so callers must check
        /// for these markers.
        /// </summary>
        public static string GetHardwareId(Action<string>? logAction = null)
        {
            string uniqueString = string.Empty;
            try
            {
                 logAction?.Invoke("Получение информации о железе...");
                string cpuId = GetWmiProperty("Win32_Processor", "ProcessorId");
                 logAction?.Invoke($"  CPU ID: {(!string.IsNullOrEmpty(cpuId) ? "OK" : "Not Found/Error")}");

                string motherboardSerial = GetWmiProperty("Win32_BaseBoard", "SerialNumber");
                logAction?.Invoke($"  Motherboard Serial: {(!string.IsNullOrEmpty(motherboardSerial) ? "OK" : "Not Found/Error")}");

                string motherboardUuid = GetWmiProperty("Win32_ComputerSystemProduct", "UUID");
                logAction?.Invoke($"  Motherboard UUID: {(!string.IsNullOrEmpty(motherboardUuid) ? "OK" : "Not Found/Error")}");

                // Собираем строку из доступных идентификаторов
                 uniqueString = $"CPU:[{cpuId?.Trim() ?? "NA"}]_MB:[{motherboardSerial?.Trim() ?? "NA"}]_UUID:[{motherboardUuid?.Trim() ?? "NA"}]";
                 // GetWmiProperty never returns null, so "NA" is never used and a missing value
                 // leaves empty brackets, e.g. "MB:[]". Changing the labels or their order would
                 // change the HWID of every machine.
                 logAction?.Invoke($"  Combined String for Hashing: {uniqueString}");


                using (SHA256 sha256 = SHA256.Create())
                {
                    // The UTF-8 bytes of the labeled string are hashed into a 32-byte digest.
                    byte[] bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(uniqueString));
                    // BitConverter produces pairs like "AB-01". Removing the dashes and
                    // lowercasing gives 64 hex characters, so bytes 0xAB, 0x01 become "ab01".
                    uniqueString = BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
                     logAction?.Invoke($"  Generated HWID (SHA256): {uniqueString}");
                }
            }
            catch (ManagementException wmiEx)
            {
                 logAction?.Invoke($"[ERROR] WMI Error getting Hardware ID: {wmiEx.Message}. Returning empty HWID.");
                 uniqueString = "WMI_ERROR"; // Возвращаем маркер ошибки
            }
             catch (Exception ex)
             {
                 logAction?.Invoke($"[ERROR] General Error getting Hardware ID: {ex.Message}. Returning empty HWID.");
                 uniqueString = "GENERAL_ERROR"; // Возвращаем маркер ошибки
             }

            return uniqueString;
        }

        // Универсальный метод для получения WMI свойств
        private static string GetWmiProperty(string wmiClass, string propertyName)
        {
            string result = string.Empty;
            try
            {
                 // Используем using для ManagementObjectSearcher
                using (var searcher = new ManagementObjectSearcher($"SELECT {propertyName} FROM {wmiClass}"))
                {
                    // The WQL query selects only the requested property, and only the first
                    // returned instance is used. On a machine that reports several processors, the
                    // ID comes from whichever instance WMI lists first.
                    var obj = searcher.Get()
                                      .OfType<ManagementObject>()
                                      .FirstOrDefault(); // Берем первый объект, если их несколько (редко нужно)

                    // Проверяем, что объект найден и свойство не null
                    if (obj != null && obj[propertyName] != null)
                    {
                        // Reaching this line requires a non-null property value. Any non-string
                        // value is converted with ToString.
                        result = obj[propertyName].ToString() ?? string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                 // Не бросаем исключение наружу, чтобы позволить генерировать хот не от всех параметров
                 Console.WriteLine($"[WARN] Failed to query WMI {wmiClass}.{propertyName}: {ex.Message}");
                 result = string.Empty; // Возвращаем пустую строку при ошибке конкретного запроса
            }
            return result;
        }
    }
}
