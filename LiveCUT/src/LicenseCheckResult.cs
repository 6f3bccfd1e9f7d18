using System.Security.Cryptography;
using Standard.Licensing;
using Standard.Licensing.Validation;
using GuerrillaNtp;
using System.Net.NetworkInformation;
using System.Management; 
using Serilog;

namespace LiveCUT
{
    /// <summary>
    /// Результат проверки лицензии.
    /// </summary>
    public enum LicenseCheckResult
    {
        /// <summary>Лицензия действительна.</summary>
        Valid,
        /// <summary>Лицензия недействительна (неверная подпись, не для этого ПК и т.д.).</summary>
        Invalid,
        /// <summary>Срок действия лицензии истек.</summary>
        Expired,
        /// <summary>Обнаружено вмешательство в системную дату.</summary>
        TimeTampered,
        /// <summary>Ошибка при проверке.</summary>
        CheckError
    }
}
