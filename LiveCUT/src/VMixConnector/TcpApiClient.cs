/*
 * Keeps one TCP connection to a text-command API, sends each command as a UTF-8 line and reads
 * back a single-line reply. SetVMixAddress must run before ConnectAsync, which gives up after 2
 * seconds. SendCommandAsync reconnects by itself when there is no live socket, writes the command
 * and passes to ReadResponseAsync. Each of its failure paths logs and returns an empty string
 * rather than throwing. Read errors call Disconnect, which resets the stream and client so the
 * next command reconnects.
 */
using Serilog;
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace LiveCUT.VMixConnector
{
    public class TcpApiClient : IDisposable
    {
        private TcpClient? _tcpClient;
        private NetworkStream? _stream;
        private string? _host; 
        private int _port = 8099; // Стандартный порт TCP API vMix
        /// <summary>
        /// Set only after a connect completes within the timeout, and cleared by Disconnect or a
        /// failed connect. It does not track the socket itself, so SendCommandAsync also checks
        /// TcpClient.Connected.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// Taken only by Disconnect, so of two concurrent calls only the first closes and nulls the
        /// stream, and the second sees the cleared flag and returns.
        /// </summary>
        private readonly object _lock = new object();
        public bool IsConnected => _isConnected; // Свойство для проверки подключения

        public TcpApiClient()
        {
        }

        /// <summary>
        /// Only stores the address, so an open connection keeps the old host until it is
        /// disconnected and ConnectAsync runs again.
        /// </summary>
        public void SetVMixAddress(string host, int port = 8099)
        {
            _host = host;
            _port = port;
        }

        /// <summary>
        /// Returns true at once when already flagged as connected and false when no host is set.
        /// Otherwise it races the connect against a 2000 ms delay.
        /// </summary>
        public async Task<bool> ConnectAsync()
        {
            if (_isConnected)
            {
                Log.Information("TCP клиент уже подключен.", nameof(TcpApiClient));
                return true;
            }

            if (string.IsNullOrEmpty(_host)) 
            {
                Log.Warning("Хост для TCP API не установлен. Невозможно подключиться.", nameof(TcpApiClient));
                return false;
            }

            Log.Information($"Попытка подключения к TCP API vMix по адресу {_host}:{_port}...", nameof(TcpApiClient));
            try
            {
                _tcpClient = new TcpClient();
                var connectTask = _tcpClient.ConnectAsync(_host, _port);
                if (await Task.WhenAny(connectTask, Task.Delay(2000)).ConfigureAwait(false) == connectTask) 
                {
                    _stream = _tcpClient.GetStream();
                    _isConnected = true;
                    Log.Information("Успешно подключено к TCP API vMix.", nameof(TcpApiClient));
                    return true;
                }
                else
                {
                    // Closing abandons the pending connect, but the closed client stays in the
                    // field, so the next SendCommandAsync sees it as not connected and retries.
                    _tcpClient.Close();
                    Log.Warning($"Таймаут подключения к TCP API vMix ({_host}:{_port}).", nameof(TcpApiClient));
                    _isConnected = false;
                    return false;
                }
            }
            catch (SocketException ex)
            {
                Log.Error($"Ошибка сокета при подключении к TCP API vMix ({_host}:{_port}): {ex.Message}", nameof(TcpApiClient), ex);
                _isConnected = false;
                _tcpClient?.Close();
                return false;
            }
            catch (Exception ex)
            {
                Log.Error($"Непредвиденная ошибка при подключении к TCP API vMix: {ex.Message}", nameof(TcpApiClient), ex);
                _isConnected = false;
                _tcpClient?.Close();
                return false;
            }
        }

        /// <summary>
        /// The flag is cleared before closing so ReadResponseAsync stops early. The fields are
        /// nulled in finally even if Close throws.
        /// </summary>
        public void Disconnect()
        {
            lock (_lock)
            {
                if (!_isConnected) return;
                Log.Information("Отключение от TCP API vMix...", nameof(TcpApiClient));

                _isConnected = false;
                try
                {
                    _stream?.Close();
                    _tcpClient?.Close();
                }
                catch (Exception ex)
                {
                    Log.Error($"Ошибка при отключении от TCP API: {ex.Message}", nameof(TcpApiClient), ex);
                }
                finally
                {
                    _stream = null; 
                    _tcpClient = null;
                    Log.Information("TCP клиент отключен.", nameof(TcpApiClient));
                }
            }
        }

        public async Task<string> SendCommandAsync(string command)
        {
            // A null or empty command returns an empty string without touching the socket.
            if (string.IsNullOrEmpty(command))
            {
                return string.Empty;
            }

            try
            {
                if (_tcpClient == null || !_tcpClient.Connected)
                {
                    // Disconnect runs first so the flag is cleared; otherwise ConnectAsync would
                    // return true at once for a flag left set on a dropped socket.
                    Disconnect();
                    if (!await ConnectAsync().ConfigureAwait(false))
                    {
                        Log.Error("Не удалось переподключиться для отправки команды.", nameof(TcpApiClient));
                        return string.Empty;
                    }
                }

                // For example, a 5-character ASCII command becomes 7 bytes ending in a carriage
                // return and a line feed.
                byte[] data = Encoding.UTF8.GetBytes(command + "\r\n");
                await _stream!.WriteAsync(data, 0, data.Length).ConfigureAwait(false);

                // A null reply, from a closed stream or a read error, becomes an empty string.
                return await ReadResponseAsync().ConfigureAwait(false) ?? string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error($"Ошибка при отправке команды '{command}': {ex.Message}", nameof(TcpApiClient), ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null when not connected, when the peer closes the stream before a line feed
        /// arrives, or on any read error.
        /// </summary>
        private async Task<string?> ReadResponseAsync()
        {
            if (!_isConnected || _stream == null || !_stream.CanRead)
            {
                return null;
            }

            // A reply is one line: reads go on until it ends with a line feed, so a long reply or
            // one sent in several segments is not split between commands.
            byte[] buffer = new byte[1024];
            // A reply arriving as a full 1024-byte read and then 10 more bytes ending in a line
            // feed is gathered here over two passes. All 1034 bytes are decoded as one string, and
            // Trim drops the trailing carriage return and line feed.
            var response = new System.IO.MemoryStream();
            try
            {
                int bytesRead;
                while ((bytesRead = await _stream.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
                {
                    response.Write(buffer, 0, bytesRead);
                    if (buffer[bytesRead - 1] == (byte)'\n')
                    {
                        return Encoding.UTF8.GetString(response.ToArray()).Trim();
                    }
                }
            }
            catch (System.IO.IOException ioEx)
            {
                Log.Error($"Ошибка ввода-вывода при чтении ответа от TCP API: {ioEx.Message}. Соединение могло быть разорвано.", nameof(TcpApiClient), ioEx);
                // IO and disposal errors leave the connection unusable, so it is reset and the
                // next command reconnects. Other errors leave the connection as it is.
                Disconnect();
            }
            catch (ObjectDisposedException objDisposedEx)
            {
                Log.Error($"Ошибка (ObjectDisposed) при чтении ответа от TCP API: {objDisposedEx.Message}.", nameof(TcpApiClient), objDisposedEx);
                Disconnect();
            }
            catch (Exception ex)
            {
                Log.Error($"Непредвиденная ошибка при чтении ответа от TCP API: {ex.Message}", nameof(TcpApiClient), ex);
            }
            return null;
        }

        public void Dispose()
        {
            // Disconnect nulls the fields only while the flag is set, so the Dispose calls below
            // cover a client left over from a timed-out or failed connect.
            Disconnect();
            _stream?.Dispose();
            _tcpClient?.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Деструктор <see cref="TcpApiClient"/>.
        /// Убеждается, что ресурсы освобождены, если Dispose не был вызван явно.
        /// </summary>
        ~TcpApiClient()
        {
            Dispose();
        }
    }
}
