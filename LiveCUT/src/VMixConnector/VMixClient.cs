/*
 * Keeps a connection to vMix through two channels: an XML API client that returns a full state
 * snapshot and a TCP API client that carries commands. ConnectAsync succeeds only when both
 * channels respond. UpdateStateAsync, run on each poll, refreshes the snapshot and moves Status
 * among Disconnected, Connected and Error as either channel comes and goes. The latest snapshot is
 * shared under a lock, and the level and input getters read from it without contacting vMix. They
 * turn linear audio levels into dBFS, floored at -100 and capped at 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Serilog;
using LiveCUT;
using LiveCUT.ConfigManager;

namespace LiveCUT.VMixConnector
{
    public class VMixClient : IDisposable
    {
        private readonly XmlApiClient _xmlClient;
        private readonly TcpApiClient _tcpClient;
        private readonly AppConfig _config;

        /// <summary>
        /// Replaced as a whole on each successful XML poll and read under _stateLock, so every
        /// reader gets one complete snapshot.
        /// </summary>
        private VMixState? _latestState;
        private readonly object _stateLock = new object();
        private ConnectionStatus _status = ConnectionStatus.Disconnected;
        private string? _lastError = null;

        public ConnectionStatus Status => _status;
        public string? LastError => _lastError;

        public string VMixVersion => GetLatestState()?.Version ?? "N/A";

        public VMixClient(AppConfig config)
        {
            _config = config ?? throw new ArgumentNullException(nameof(config));
            Log.Information("Инициализация VMixClient...", nameof(VMixClient));

            _xmlClient = new XmlApiClient();
            _tcpClient = new TcpApiClient();

            UpdateAddressesFromConfig();
        }

        public void UpdateAddressesFromConfig()
        {
            _xmlClient.SetVMixAddress(_config.VMixHost, _config.VMixPort);
            // The TCP API port is fixed at 8099, while the XML API port comes from configuration;
            // both use the configured host.
            _tcpClient.SetVMixAddress(_config.VMixHost, 8099);
        }

        public async Task<bool> ConnectAsync()
        {
            // A call made while another connect is in progress returns false at once instead of
            // waiting for that connect to finish.
            if (_status == ConnectionStatus.Connected || _status == ConnectionStatus.Connecting)
            {
                Log.Information($"Попытка подключения, когда статус уже {_status}.", nameof(VMixClient));
                return _status == ConnectionStatus.Connected;
            }

            _status = ConnectionStatus.Connecting;
            _lastError = null;
            Log.Information("Начало асинхронного подключения к vMix...", nameof(VMixClient));

            // Addresses are re-read from configuration on each attempt, so edits to host or port
            // take effect on the next connect.
            UpdateAddressesFromConfig();

            bool xmlConnected = false;
            bool tcpConnected = false;

            Log.Information("Проверка доступности XML API...", nameof(VMixClient));
            VMixState? initialState = await _xmlClient.GetVMixStateAsync().ConfigureAwait(false);
            if (initialState != null)
            {
                lock (_stateLock) { _latestState = initialState; }
                Log.Information("XML API доступен. Версия vMix: " + initialState.Version, nameof(VMixClient));
                xmlConnected = true;
            }
            else
            {
                Log.Warning("Не удалось получить начальное состояние через XML API.", nameof(VMixClient));
                _lastError = "Не удалось подключиться к XML API vMix.";
                xmlConnected = false;
            }

            Log.Information("Подключение к TCP API...", nameof(VMixClient));
            // The TCP attempt is made whatever the XML result was, and the log below reports both
            // results.
            tcpConnected = await _tcpClient.ConnectAsync().ConfigureAwait(false);
            if (!tcpConnected)
            {
                Log.Warning("Не удалось подключиться к TCP API.", nameof(VMixClient));
                // When both channels fail, the XML message set earlier is kept as LastError.
                if (string.IsNullOrEmpty(_lastError))
                {
                    _lastError = "Не удалось подключиться к TCP API vMix.";
                }
            }

            if (xmlConnected && tcpConnected)
            {
                _status = ConnectionStatus.Connected;
                Log.Information("Подключение к vMix (XML и TCP) успешно завершено.", nameof(VMixClient));
                return true;
            }
            else
            {
                _status = ConnectionStatus.Error;
                Log.Error($"Ошибка подключения к vMix. XML: {xmlConnected}, TCP: {tcpConnected}. Последняя ошибка: {_lastError}", nameof(VMixClient));
                // Disconnect leaves the status Disconnected, from which the next poll retries; the
                // reason stays as LastError.
                string? connectError = _lastError;
                Disconnect();
                _lastError = connectError;
                return false;
            }
        }

        public void Disconnect()
        {
            Log.Information("Отключение от vMix...", nameof(VMixClient));
            // Only the TCP connection is closed. The cached state snapshot is kept, so the getters
            // keep returning the last values.
            _tcpClient.Disconnect();
            _status = ConnectionStatus.Disconnected;
            _lastError = null;
            Log.Information("VMixClient отключен.", nameof(VMixClient));
        }

        public async Task UpdateStateAsync()
        {
            // Skips the poll while ConnectAsync is running, so the two never change Status at the
            // same time.
            if (_status == ConnectionStatus.Connecting) return;

            var newState = await _xmlClient.GetVMixStateAsync().ConfigureAwait(false);

            if (newState != null)
            {
                lock (_stateLock) { _latestState = newState; }

                // Recovery from Error happens here only while the TCP link is still open. An Error
                // with TCP down stays Error, because TCP is reconnected only from Disconnected.
                if (_status == ConnectionStatus.Error && _tcpClient.IsConnected)
                {
                    _status = ConnectionStatus.Connected;
                    _lastError = null;
                    Log.Information("Соединение с vMix XML API восстановлено.", nameof(VMixClient));
                }
                else if (_status == ConnectionStatus.Disconnected)
                {
                    // From Disconnected, a successful XML poll triggers a TCP reconnect. This is
                    // how a failed ConnectAsync, which ends in Disconnected, gets retried.
                    if (!_tcpClient.IsConnected)
                    {
                        await _tcpClient.ConnectAsync().ConfigureAwait(false);
                    }
                    if (_tcpClient.IsConnected)
                    {
                        _status = ConnectionStatus.Connected;
                        _lastError = null;
                        Log.Information("Соединение с vMix XML API установлено (TCP также подключен или переподключен).", nameof(VMixClient));
                    }
                    else
                    {
                        _status = ConnectionStatus.Error;
                        _lastError = "Не удалось подключиться к TCP API vMix.";
                        Log.Warning("Соединение с vMix XML API установлено, но TCP API недоступен.", nameof(VMixClient));
                    }
                }
            }
            else
            {
                // A failed poll only demotes Connected; Disconnected and Error stay as they are.
                if (_status == ConnectionStatus.Connected)
                {
                    Log.Warning("Потеряно соединение с vMix XML API.", nameof(VMixClient));
                    _status = ConnectionStatus.Error;
                    _lastError = "Потеряно соединение с XML API vMix.";
                }
            }

            // Checked after every poll, even a successful one, so a dropped TCP link moves
            // Connected to Error.
            if (_status == ConnectionStatus.Connected && !_tcpClient.IsConnected)
            {
                Log.Warning("Обнаружено отключение от TCP API при активном XML API.", nameof(VMixClient));
                _status = ConnectionStatus.Error;
                _lastError = "Потеряно соединение с TCP API vMix.";
            }
        }

        public VMixState? GetLatestState()
        {
            lock (_stateLock)
            {
                return _latestState;
            }
        }

        /// <summary>
        /// Returns a new list copied from the snapshot, or an empty list when no state has been
        /// fetched yet.
        /// </summary>
        public List<VMixInput> GetInputs() => GetLatestState()?.Inputs?.ToList() ?? new List<VMixInput>();

        public (double mic1_db, double mic2_db) GetAudioLevels()
        {
            var state = GetLatestState();
            if (state == null || _config == null)
            {
                Log.Warning("GetAudioLevels: State или Config is null, возврат -100.0", nameof(VMixClient));
                return (-100.0, -100.0);
            }

            // The first microphone whose name starts with Mic1 or Mic2 is used; if none matches,
            // input number 0 is passed on.
            int mic1InputNum = _config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic1"))?.InputNumber ?? 0;
            int mic2InputNum = _config.Microphones.FirstOrDefault(m => m.Name.StartsWith("Mic2"))?.InputNumber ?? 0;

            var (mic1_l, mic1_r) = state.GetAudioLevels(mic1InputNum);
            var (mic2_l, mic2_r) = state.GetAudioLevels(mic2InputNum);

            double mic1_max_raw = -100.0;
            // The louder channel is converted with 20·log10: 0.5 gives about -6.02 dBFS and 0.001
            // gives -60. Levels at or below 1e-10 (-200 dB) stay at -100, which also keeps Log10
            // away from zero.
            double mic1_max_linear = Math.Max(mic1_l, mic1_r);
            if (mic1_max_linear > 1e-10)
            {
                mic1_max_raw = 20.0 * Math.Log10(mic1_max_linear);
            }

            double mic2_max_raw = -100.0;
            double mic2_max_linear = Math.Max(mic2_l, mic2_r);
            if (mic2_max_linear > 1e-10)
            {
                mic2_max_raw = 20.0 * Math.Log10(mic2_max_linear);
            }

            // Linear levels above 1.0, for example 1.2 (about +1.58 dB), are capped to 0 dBFS.
            mic1_max_raw = Math.Min(0.0, mic1_max_raw);
            mic2_max_raw = Math.Min(0.0, mic2_max_raw);

            return (mic1_max_raw, mic2_max_raw);
        }

        public double GetInputAudioLevel(int inputNumber)
        {
            var state = GetLatestState();
            // Input numbers start at 1; zero or a negative number returns the -100 floor without
            // reading the state.
            if (state == null || inputNumber <= 0)
            {
                return -100.0;
            }

            // Uses the same conversion as GetAudioLevels: the louder channel, 20·log10, a floor of
            // -100 and a cap of 0.
            var (input_l, input_r) = state.GetAudioLevels(inputNumber);

            double input_max_raw = -100.0;
            double max_linear = Math.Max(input_l, input_r);
            if (max_linear > 1e-10)
            {
                input_max_raw = 20.0 * Math.Log10(max_linear);
            }
            input_max_raw = Math.Min(0.0, input_max_raw);

            return input_max_raw;
        }

        public async Task<bool> SwitchCameraAsync(int inputNumber)
        {
            if (inputNumber <= 0)
            {
                Log.Warning($"Попытка переключиться на некорректный номер входа: {inputNumber}", nameof(VMixClient));
                return false;
            }

            string command = $"FUNCTION CUT Input={inputNumber}";
            var result = await _tcpClient.SendCommandAsync(command).ConfigureAwait(false) ?? string.Empty;
            // Any non-empty response counts as success. A null response from the TCP client
            // becomes empty and so counts as failure.
            bool success = !string.IsNullOrEmpty(result);

            // A failure is logged as a warning only while Status is Connected, and Status itself
            // is not changed here.
            if (!success && _status == ConnectionStatus.Connected)
            {
                Log.Warning("Ошибка отправки команды переключения камеры. Статус соединения мог измениться.", nameof(VMixClient));
            }
            else if (success)
            {
                Log.Information($"Команда переключения на вход {inputNumber} отправлена.", nameof(VMixClient));
            }

            return success;
        }

        public void Dispose()
        {
            Log.Information("Освобождение ресурсов VMixClient...", nameof(VMixClient));
            // Closes the TCP link and resets Status and LastError through Disconnect, then
            // disposes the TCP client.
            Disconnect();
            _tcpClient?.Dispose();
            GC.SuppressFinalize(this);
        }

        ~VMixClient()
        {
            Dispose();
        }
    }
}
