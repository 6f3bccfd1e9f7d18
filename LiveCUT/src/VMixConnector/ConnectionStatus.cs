using System.Net.Http;
using System.Net.Sockets;
using Serilog;

using LiveCUT.ConfigManager;

namespace LiveCUT.VMixConnector
{
    /// <summary>
    /// Перечисление для состояния соединения с vMix.
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// Error is a separate state from Disconnected.
        /// </summary>
        Disconnected,
        Connecting,
        Connected,
        Error
    }
}
