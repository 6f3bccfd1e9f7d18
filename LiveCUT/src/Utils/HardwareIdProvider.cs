/*
 * Builds a machine fingerprint from the processor ID, baseboard serial number and system-product
 * UUID, each read through a WMI query. GetWmiProperty handles its own errors and yields an empty
 * string, so a missing part changes the hash instead of stopping the other lookups. The three
 * values are joined into one labeled string, hashed with SHA-256 and returned as lowercase hex.
 * Progress goes to an optional caller-supplied callback, and failures outside the lookups return a
 * fixed marker string instead of a hash.
 */
using System;
using System.Linq;
using System.Management; // Требуется ссылка на System.Management
using System.Security.Cryptography;
using System.Text;
using Serilog;

namespace LiveCUT.Utils;

public static class HardwareIdProvider
{
    /// <summary>
    /// Generates a Hardware ID based on CPU and Motherboard information.
    /// </summary>
    /// <param name="logAction">Optional Action to log debug messages.</param>
    /// <returns>A string representing the Hardware ID, or an error marker on failure.</returns>
    public static string GetHardwareId(Action<string> logAction = null)
    {
        // On success this ends as a 64-character lowercase hex string, otherwise as one of the two
        // marker strings set in the catch blocks.
        var hardwareId = string.Empty;
        try
        {
            logAction?.Invoke("Получение информации о железе...");
            var cpuId = GetWmiProperty("Win32_Processor", "ProcessorId");
            logAction?.Invoke($"  CPU ID: {(!string.IsNullOrEmpty(cpuId) ? "OK" : "Not Found/Error")}");

            var motherboardSerial = GetWmiProperty("Win32_BaseBoard", "SerialNumber");
            logAction?.Invoke($"  Motherboard Serial: {(!string.IsNullOrEmpty(motherboardSerial) ? "OK" : "Not Found/Error")}");

            var motherboardUuid = GetWmiProperty("Win32_ComputerSystemProduct", "UUID");
            logAction?.Invoke($"  Motherboard UUID: {(!string.IsNullOrEmpty(motherboardUuid) ? "OK" : "Not Found/Error")}");

            // Each part is trimmed and wrapped in a labeled bracket, so a part that came back
            // empty still adds its label, e.g. "CPU:[]_MB:[X]_UUID:[Y]".
            var combinedIdString = $"CPU:[{cpuId?.Trim() ?? "NA"}]_MB:[{motherboardSerial?.Trim() ?? "NA"}]_UUID:[{motherboardUuid?.Trim() ?? "NA"}]";
            logAction?.Invoke($"  Combined String for Hashing: {combinedIdString}");

            using (var sha256 = SHA256.Create())
            {
                var bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(combinedIdString));
                // BitConverter gives pairs like "AB-01-..."; removing the dashes and lowercasing
                // turns that into "ab01...", 64 characters for the 32-byte digest.
                hardwareId = BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
                logAction?.Invoke($"  Generated HWID (SHA256): {hardwareId}");
            }
        }
        catch (ManagementException mex)
        {
            logAction?.Invoke($"[ERROR] WMI Error getting Hardware ID: {mex.Message}. Returning empty HWID.");
            // The markers are fixed strings rather than hashes, so every machine that fails this
            // way gets the same value.
            hardwareId = "WMI_ERROR";
        }
        catch (Exception ex)
        {
            logAction?.Invoke($"[ERROR] General Error getting Hardware ID: {ex.Message}. Returning empty HWID.");
            hardwareId = "GENERAL_ERROR";
        }
        return hardwareId;
    }

    private static string GetWmiProperty(string wmiClass, string propertyName)
    {
        var propertyValue = string.Empty;
        try
        {
            using (var searcher = new ManagementObjectSearcher($"SELECT {propertyName} FROM {wmiClass}"))
            {
                // Only the first object returned is read, so with several processors only the
                // first one's ID is used.
                var managementObject = searcher.Get().OfType<ManagementObject>().FirstOrDefault();
                if (managementObject?[propertyName] != null)
                {
                    propertyValue = managementObject[propertyName]?.ToString() ?? string.Empty;
                }
            }
        }
        catch (Exception ex)
        {
            // Query failures go to the console rather than the caller's callback, and become an
            // empty string so the remaining lookups still run.
            Console.WriteLine($"[WARN] Failed to query WMI {wmiClass}.{propertyName}: {ex.Message}");
            propertyValue = string.Empty;
        }
        return propertyValue;
    }
}
