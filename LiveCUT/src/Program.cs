/*
 * Starts the program: it opens a daily log under the user's application-data folder and checks the
 * licence beside the executable while a splash window shows. If the licence passes, the main
 * window runs; if not, the program shows the reason and this computer's hardware ID, then exits.
 * CheckLicense tests in order: the file exists, the signature is valid, the hardware ID matches,
 * the clock agrees with network time, and the licence has not expired. The first failure decides
 * the result, and any exception becomes CheckError. The finally block flushes the log on every
 * exit path.
 */
using GuerrillaNtp;
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using LiveCUT.Licensing;
using LiveCUT.Utils;
using Serilog;
using Standard.Licensing;
using Standard.Licensing.Validation;

namespace LiveCUT
{
    internal static class Program
    {
        /// <summary>
        /// The licence file lies beside the program.
        /// </summary>
        internal const string LicenseFileName = "LiveCUT.lic";
        /// <summary>
        /// Queried only when a network interface reports itself available; its time then replaces
        /// the local clock for the expiry test.
        /// </summary>
        private const string NtpServer = "pool.ntp.org";
        /// <summary>
        /// A local clock further than this from network time counts as tampered.
        /// </summary>
        private static readonly TimeSpan MaxClockDifference = TimeSpan.FromDays(1);

        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            string logDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LiveCUT", "logs");
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .WriteTo.File(Path.Combine(logDirectory, "livecut-.log"), rollingInterval: RollingInterval.Day)
                .CreateLogger();
            try
            {
                Log.Information("Запуск LiveCUT");
                string hardwareId;
                LicenseCheckResult result;
                using (var splash = new SplashForm())
                {
                    splash.Show();
                    // Lets the splash paint before the hardware and licence checks block this
                    // thread.
                    Application.DoEvents();
                    hardwareId = HardwareIdProvider.GetHardwareId(message => Log.Debug(message));
                    result = CheckLicense(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LicenseFileName), hardwareId);
                }

                if (result != LicenseCheckResult.Valid)
                {
                    // The ID is shown on every refusal so the user can request a licence for this
                    // machine.
                    string message = $"{DescribeLicenseResult(result)}\n\nID этого компьютера (HWID):\n{hardwareId}\n\n" +
                                     $"Отправьте его разработчику, чтобы получить файл лицензии {LicenseFileName}, и положите его рядом с программой.";
                    // Newlines are flattened so the refusal is logged as a single line.
                    Log.Error("Запуск отклонен: " + message.Replace("\n\n", " ").Replace("\n", " "));
                    MessageBox.Show(message, "LiveCUT: лицензия", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Leaves without starting the message loop; the finally block still flushes
                    // the log.
                    return;
                }

                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                Log.Fatal(ex, "Необработанная ошибка");
                throw;
            }
            finally
            {
                Log.CloseAndFlush();
            }
        }

        /// <summary>
        /// The licence must carry a valid signature for LicenseConstants.PublicKey and this
        /// computer's HardwareId; only then is its expiry judged, against network time when a
        /// network is up, else against the local clock.
        /// </summary>
        internal static LicenseCheckResult CheckLicense(string licensePath, string hardwareId)
        {
            try
            {
                if (!File.Exists(licensePath))
                {
                    Log.Warning("Файл лицензии не найден: " + licensePath);
                    return LicenseCheckResult.Invalid;
                }

                var license = License.Load(File.ReadAllText(licensePath));
                // Any failure reported by the chained validators rejects the licence, and their
                // messages are joined into one log entry.
                var failures = license.Validate().Signature(LicenseConstants.PublicKey).AssertValidLicense().ToList();
                if (failures.Count > 0)
                {
                    Log.Warning("Лицензия отклонена: " + string.Join("; ", failures.Select(f => f.Message)));
                    return LicenseCheckResult.Invalid;
                }
                // Exact ordinal comparison, so any difference in case or content rejects the
                // licence.
                if (license.AdditionalAttributes.Get("HardwareId") != hardwareId)
                {
                    Log.Warning("Лицензия выдана для другого компьютера.");
                    return LicenseCheckResult.Invalid;
                }

                DateTime now = DateTime.UtcNow;
                // With no network, the local clock is used as it is.
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    // A failed or timed-out query throws into the catch below, so the result is
                    // CheckError, not Valid.
                    DateTime networkNow = new NtpClient(NtpServer).Query().UtcNow.UtcDateTime;
                    // Duration makes the gap absolute, so a clock two days ahead and a clock two
                    // days behind both count as tampered.
                    if ((now - networkNow).Duration() > MaxClockDifference)
                    {
                        Log.Warning($"Системное время {now:u} расходится со временем сети {networkNow:u}.");
                        return LicenseCheckResult.TimeTampered;
                    }
                    now = networkNow;
                }
                // The comparison is strict, so a licence that expires exactly now is still valid.
                return license.Expiration < now ? LicenseCheckResult.Expired : LicenseCheckResult.Valid;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при проверке лицензии");
                return LicenseCheckResult.CheckError;
            }
        }

        /// <summary>
        /// CheckError, and any other value, falls through to the generic message.
        /// </summary>
        private static string DescribeLicenseResult(LicenseCheckResult result) => result switch
        {
            LicenseCheckResult.Invalid => "Лицензия недействительна: файла нет, подпись неверна или лицензия выдана для другого компьютера.",
            LicenseCheckResult.Expired => "Срок действия лицензии истек.",
            LicenseCheckResult.TimeTampered => "Системная дата компьютера расходится со временем в сети.",
            _ => "Ошибка при проверке лицензии.",
        };
    }
}
