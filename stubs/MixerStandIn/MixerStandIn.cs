// Stand-in for the video mixer, a host program these machines lack: a small console program that
// serves its XML API (GET /api) and takes its TCP API's "FUNCTION CUT Input=N" lines, so that
// LiveCUT can run against it. The /api document is the state file, read anew on every request so
// levels can be edited while it runs; a CUT makes N the active input in what it serves. Both ports
// bind 127.0.0.1 only.
// Usage: mono MixerStandIn.exe [state file, default state.xml beside it] [HTTP port, default 8088]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace LiveCUT.MixerStandIn
{
    public sealed class MixerStandIn : IDisposable
    {
        public const int TcpPort = 8099;
        private static readonly Regex CutCommand = new Regex(@"^FUNCTION CUT Input=(\d+)$", RegexOptions.IgnoreCase);
        private readonly string _statePath;
        private readonly HttpListener _http = new HttpListener();
        private readonly TcpListener _tcp = new TcpListener(IPAddress.Loopback, TcpPort);
        private volatile int _activeInput;

        public MixerStandIn(string statePath, int httpPort)
        {
            _statePath = statePath;
            _http.Prefixes.Add($"http://127.0.0.1:{httpPort}/");
        }

        /// <summary>
        /// The input the last CUT made active; 0 until the first one.
        /// </summary>
        public int ActiveInput => _activeInput;

        public static void Main(string[] args)
        {
            string statePath = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "state.xml");
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : 8088;
            using var mixer = new MixerStandIn(statePath, httpPort);
            mixer.Start();
            Console.WriteLine($"Mixer stand-in: XML API http://127.0.0.1:{httpPort}/api, TCP API 127.0.0.1:{TcpPort}, state {statePath}. Ctrl+C stops it.");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            _http.Start();
            _tcp.Start();
            _ = Task.Run(ServeHttpAsync);
            _ = Task.Run(AcceptTcpAsync);
        }

        /// <summary>
        /// The state file with the active input of the last CUT written into it.
        /// </summary>
        public string CurrentXml()
        {
            var doc = XDocument.Load(_statePath);
            if (_activeInput > 0)
                doc.Root!.SetElementValue("active", _activeInput);
            return doc.ToString();
        }

        private async Task ServeHttpAsync()
        {
            while (_http.IsListening)
            {
                HttpListenerContext context;
                try { context = await _http.GetContextAsync(); }
                catch (Exception) when (!_http.IsListening) { return; }

                var response = context.Response;
                byte[] body;
                if (context.Request.Url.AbsolutePath.TrimEnd('/') == "/api")
                {
                    try
                    {
                        body = Encoding.UTF8.GetBytes(CurrentXml());
                        response.ContentType = "text/xml; charset=utf-8";
                    }
                    catch (Exception ex)
                    {
                        response.StatusCode = 500;
                        body = Encoding.UTF8.GetBytes(ex.Message);
                    }
                }
                else
                {
                    response.StatusCode = 404;
                    body = new byte[0];
                }
                response.ContentLength64 = body.Length;
                await response.OutputStream.WriteAsync(body, 0, body.Length);
                response.Close();
            }
        }

        private async Task AcceptTcpAsync()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _tcp.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => ServeTcpClientAsync(client));
            }
        }

        private async Task ServeTcpClientAsync(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, new UTF8Encoding(false)))
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                try
                {
                    string? line;
                    while ((line = await reader.ReadLineAsync()) != null)
                    {
                        var cut = CutCommand.Match(line.Trim());
                        if (cut.Success)
                        {
                            _activeInput = int.Parse(cut.Groups[1].Value);
                            await writer.WriteLineAsync("FUNCTION OK Completed");
                        }
                        else
                        {
                            await writer.WriteLineAsync("FUNCTION ER Unknown command");
                        }
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        public void Dispose()
        {
            _http.Close();
            _tcp.Stop();
        }
    }
}
