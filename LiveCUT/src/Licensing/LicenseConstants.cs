namespace LiveCUT.Licensing
{
    /// <summary>
    /// Статический класс для хранения констант, используемых при проверке лицензии.
    /// </summary>
    public static class LicenseConstants
    {
        /// <summary>
        /// Открытый ключ для проверки подписи лицензии.
        /// Соответствует частному ключу, использованному для создания лицензионных ключей.
        /// </summary>
        public const string PublicKey = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAE5Ea5KkwyuuvI/E4kmizvWZkbB+RMSdY0pitnV+lQORd93r9Gyp2mzUb620PQr3Br+v10rOKMmcLMM5vct9emqg==";
    }
} 
