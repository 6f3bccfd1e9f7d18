/*
 * Tests the licence check from three sides. The first test starts LiveCUT.exe as its own mono
 * process and reads its log files to see the refusal, with its reason and the hardware id, and no
 * controller start. The second compares the hardware id from HwidTool with the program's own. The
 * third gives Program.CheckLicense a missing file, text that is not XML, an unsigned licence and a
 * licence signed with a foreign key.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LiveCUT.Utils;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Xunit;

namespace LiveCUT.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void StartShowsTheRefusalWithReasonAndHardwareIdAndOpensNoWindow()
        {
            string dataFolder = Path.Combine(Path.GetTempPath(), "livecut-start-" + Guid.NewGuid());
            string logFolder = Path.Combine(dataFolder, "LiveCUT", "logs");
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveCUT.exe")) { UseShellExecute = false };
            // A fresh temporary folder as the application-data folder means the logs this run
            // writes end up under logFolder.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = dataFolder;
            using var program = Process.Start(start);
            string log = "";
            try
            {
                var deadline = DateTime.Now.AddSeconds(30);
                // Polls every 200 ms for up to 30 s, rereading every log file, until the refusal
                // line appears; at the deadline the loop ends and the assertions below fail.
                while (!log.Contains("Запуск отклонен") && DateTime.Now < deadline)
                {
                    System.Threading.Thread.Sleep(200);
                    if (Directory.Exists(logFolder))
                        log = string.Concat(Directory.GetFiles(logFolder).Select(f => ReadShared(f)));
                }
                Assert.False(program.HasExited); // the refusal waits for the user
            }
            finally
            {
                // The kill sits in finally so the program never outlives the test, even when an
                // assertion fails.
                program.Kill();
            }

            Assert.Contains("Лицензия недействительна", log);
            // Splitting on the refusal text and taking index 1 requires the id after the refusal
            // line; without that line the split has one part and indexing throws.
            Assert.Contains(HardwareIdProvider.GetHardwareId(), log.Split(new[] { "Запуск отклонен" }, StringSplitOptions.None)[1]);
            // No controller initialisation line shows that the main window's work never began.
            Assert.DoesNotContain("Инициализация AppController", log);
        }

        [Fact]
        public void HwidToolPrintsTheIdTheLicenceIsBoundTo()
        {
            string hardwareId = HwidTool.Utils.HardwareIdProvider.GetHardwareId();
            // Both HardwareIdProvider copies must give the same 64 lowercase hex characters, so an
            // id the tool prints matches what the check compares.
            Assert.Matches("^[0-9a-f]{64}$", hardwareId);
            Assert.Equal(HardwareIdProvider.GetHardwareId(), hardwareId);
        }

        [Fact]
        public void FilesThatAreNoValidLicenceAreRefused()
        {
            string hardwareId = HardwareIdProvider.GetHardwareId();
            string path = Path.GetTempFileName();
            try
            {
                // A file that does not exist counts as Invalid, not as CheckError.
                Assert.Equal(LicenseCheckResult.Invalid, Program.CheckLicense(path + ".missing", hardwareId));

                File.WriteAllText(path, "not a licence");
                // Content that cannot be parsed gives CheckError, unlike a readable licence that
                // fails.
                Assert.Equal(LicenseCheckResult.CheckError, Program.CheckLicense(path, hardwareId));

                var licence = new XElement("License",
                    new XElement("Expiration", DateTime.UtcNow.AddYears(1).ToString("o")),
                    new XElement("LicenseAttributes", new XElement("Attribute", new XAttribute("name", "HardwareId"), hardwareId)));
                File.WriteAllText(path, licence.ToString());
                // The licence has the right hardware id and an expiry a year ahead, but with no
                // Signature element it is still Invalid.
                Assert.Equal(LicenseCheckResult.Invalid, Program.CheckLicense(path, hardwareId));

                // Only the key differs from a proper signature, so this isolates the key check.
                File.WriteAllText(path, SignWithAnotherKey(licence).ToString());
                Assert.Equal(LicenseCheckResult.Invalid, Program.CheckLicense(path, hardwareId));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Signs the licence as a licence is signed, but with a new P-256 key instead of the
        /// product's.
        /// </summary>
        private static XElement SignWithAnotherKey(XElement licence)
        {
            var generator = new ECKeyPairGenerator();
            generator.Init(new ECKeyGenerationParameters(SecObjectIdentifiers.SecP256r1, new SecureRandom()));
            var keys = generator.GenerateKeyPair();
            var signer = SignerUtilities.GetSigner("SHA-256withECDSA");
            signer.Init(true, keys.Private);
            // Signs the compact, unformatted text of the document before the Signature element
            // exists, which is the same content the stub's VerifySignature rebuilds by removing
            // that element.
            byte[] content = Encoding.UTF8.GetBytes(licence.ToString(SaveOptions.DisableFormatting));
            signer.BlockUpdate(content, 0, content.Length);
            // Signs a copy, so the caller's unsigned licence stays unchanged.
            var signed = new XElement(licence);
            signed.Add(new XElement("Signature", Convert.ToBase64String(signer.GenerateSignature())));
            return signed;
        }

        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the log be read while the running program still holds it
            // open for writing.
            using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return new StreamReader(stream).ReadToEnd();
        }
    }
}
