// Stand-in for the GuerrillaNtp package, which no registry here serves. It holds only what
// LiveCUT's licence check calls, written for this project: one SNTP (RFC 4330) query over UDP.
using System;
using System.Net.Sockets;

namespace GuerrillaNtp
{
    public class NtpClient
    {
        private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly string _host;
        private readonly int _port;
        private readonly TimeSpan _timeout;

        public NtpClient(string host, int port = 123, TimeSpan? timeout = null)
        {
            _host = host;
            _port = port;
            _timeout = timeout ?? TimeSpan.FromSeconds(3);
        }

        /// <summary>
        /// Throws SocketException when the server does not answer in time.
        /// </summary>
        public NtpClock Query()
        {
            var request = new byte[48];
            request[0] = 0x1B; // LI 0, version 3, mode 3 (client)

            using var udp = new UdpClient();
            udp.Client.ReceiveTimeout = (int)_timeout.TotalMilliseconds;
            udp.Connect(_host, _port);
            DateTime sent = DateTime.UtcNow;
            udp.Send(request, request.Length);
            System.Net.IPEndPoint? remote = null;
            byte[] reply = udp.Receive(ref remote);
            DateTime received = DateTime.UtcNow;

            if (reply.Length < 48 || (reply[0] & 0x07) != 4)
                throw new InvalidOperationException("Ответ не является ответом SNTP-сервера.");

            DateTime serverReceived = ReadTimestamp(reply, 32);
            DateTime serverSent = ReadTimestamp(reply, 40);
            // Clock offset = ((T2 - T1) + (T3 - T4)) / 2.
            var offset = TimeSpan.FromTicks(((serverReceived - sent) + (serverSent - received)).Ticks / 2);
            return new NtpClock(offset);
        }

        private static DateTime ReadTimestamp(byte[] data, int index)
        {
            ulong seconds = (ulong)data[index] << 24 | (ulong)data[index + 1] << 16 | (ulong)data[index + 2] << 8 | data[index + 3];
            ulong fraction = (ulong)data[index + 4] << 24 | (ulong)data[index + 5] << 16 | (ulong)data[index + 6] << 8 | data[index + 7];
            return NtpEpoch.AddTicks((long)seconds * TimeSpan.TicksPerSecond + (long)(fraction * TimeSpan.TicksPerSecond >> 32));
        }
    }

    public class NtpClock
    {
        public NtpClock(TimeSpan correctionOffset)
        {
            CorrectionOffset = correctionOffset;
        }

        /// <summary>
        /// Network time minus the local clock.
        /// </summary>
        public TimeSpan CorrectionOffset { get; }

        public DateTimeOffset UtcNow => DateTimeOffset.UtcNow + CorrectionOffset;
    }
}
