using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using ArchiveServer;

namespace Tests
{
    /// <summary>
    /// Starts the archive-server stand-in with its shipped data on a free loopback port, writing
    /// its outbox and prints into a fresh temporary folder.
    /// </summary>
    public sealed class ArchiveStandIn : IDisposable
    {
        public static readonly string PublicKeyXml = new RSACryptoServiceProvider(2048).ToXmlString(false);

        public readonly Server Server;
        public readonly string Url;

        public ArchiveStandIn(string dataFile = null)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var output = Path.Combine(Path.GetTempPath(), "archive-test-" + Guid.NewGuid().ToString("N"));
            Server = new Server(dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(ArchiveStandIn).Assembly.Location), "archive-data.json"), output);
            Server.Start(port);
            Url = $"http://127.0.0.1:{port}/rest";
        }

        public void Dispose() => Server.Stop();
    }
}
