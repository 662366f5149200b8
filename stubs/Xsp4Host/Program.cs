// Stand-in for Mono's xsp4 host: Debian's xsp4 4.2 dies on Mono 6.8 at start (TypeLoadException
// Mono.Security.Protocol.Tls.PrivateKeySelectionCallback in its Server class), and fastcgi-mono-server4 calls the
// application across app domains (the application's logical call context holds the HttpContext, which can't cross).
// This host runs ASP.NET in the application's own domain (ApplicationHost) and serves it with HttpListener, each request
// on a pool thread, inside that domain. When ASP.NET recycles the domain (bin/ or Web.config changed) a new one is made.
// Usage (as xsp4): mono Xsp4Host.exe --port 8080 --root DIR   (the exe copies itself into DIR/bin: ASP.NET loads the host type from there)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Xsp4Host
{
    /// <summary>One HTTP request from HttpListener, as ASP.NET reads it and writes its answer.</summary>
    public sealed class Requisicao : SimpleWorkerRequest
    {
        private readonly HttpListenerContext _c;
        private readonly byte[] _corpo;

        public Requisicao(HttpListenerContext c, byte[] corpo)
            : base(Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/'), c.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            _c = c;
            _corpo = corpo;
        }

        // As xsp4: the whole path is the file path (no path info), so "/js/Comum/app.js" is served and each
        // extension-less URL is its own file path (and output-cache key).
        public override string GetFilePath() => Uri.UnescapeDataString(_c.Request.Url.AbsolutePath);
        public override string GetPathInfo() => "";
        public override string GetHttpVerbName() => _c.Request.HttpMethod;
        // HTTP/1.0 to ASP.NET: an unbuffered answer (File(path), TransmitFile) is then not chunked by ASP.NET, since
        // HttpListener chunks it itself (twice, the framing ended up in the file).
        public override string GetHttpVersion() => "HTTP/1.0";
        public override string GetRawUrl() => _c.Request.RawUrl;
        public override string GetRemoteAddress() => _c.Request.RemoteEndPoint.Address.ToString();
        public override int GetRemotePort() => _c.Request.RemoteEndPoint.Port;
        public override string GetLocalAddress() => _c.Request.LocalEndPoint.Address.ToString();
        public override int GetLocalPort() => _c.Request.LocalEndPoint.Port;
        public override string GetServerName() => _c.Request.Url.Host;
        public override bool IsSecure() => false;
        public override string GetKnownRequestHeader(int i) => _c.Request.Headers[GetKnownRequestHeaderName(i)];
        public override string GetUnknownRequestHeader(string n) => _c.Request.Headers[n];
        public override string[][] GetUnknownRequestHeaders() =>
            _c.Request.Headers.AllKeys.Where(k => GetKnownRequestHeaderIndex(k) < 0).Select(k => new[] { k, _c.Request.Headers[k] }).ToArray();

        // The body is read whole before the request starts (form posts, JSON, uploads).
        public override byte[] GetPreloadedEntityBody() => _corpo;
        public override int GetPreloadedEntityBodyLength() => _corpo.Length;
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override int GetTotalEntityBodyLength() => _corpo.Length;
        public override int ReadEntityBody(byte[] buffer, int size) => 0;
        public override int ReadEntityBody(byte[] buffer, int offset, int size) => 0;

        public override void SendStatus(int s, string d) { _c.Response.StatusCode = s; _c.Response.StatusDescription = d; }

        public override void SendKnownResponseHeader(int i, string v) => SendUnknownResponseHeader(GetKnownResponseHeaderName(i), v);

        public override void SendUnknownResponseHeader(string n, string v)
        {
            // HttpListener writes its own length/chunking; Set-Cookie may repeat.
            if (n == "Content-Length" || n == "Transfer-Encoding" || n == "Server" || n == "Connection" || n == "Keep-Alive") return;
            if (n == "Content-Type") _c.Response.ContentType = v;
            else if (n == "Location") _c.Response.RedirectLocation = v;
            else _c.Response.Headers.Add(n, v);
        }

        public override void SendResponseFromMemory(byte[] d, int l) => _c.Response.OutputStream.Write(d, 0, l);

        public override void SendResponseFromFile(string arquivo, long inicio, long tamanho)
        {
            using (var f = File.OpenRead(arquivo)) Copiar(f, inicio, tamanho);
        }

        public override void SendResponseFromFile(IntPtr handle, long inicio, long tamanho)
        {
            using (var f = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read)) Copiar(f, inicio, tamanho);
        }

        private void Copiar(Stream f, long inicio, long tamanho)
        {
            if (tamanho < 0) tamanho = f.Length - inicio;
            f.Seek(inicio, SeekOrigin.Begin);
            var b = new byte[65536];
            for (int n; tamanho > 0 && (n = f.Read(b, 0, (int)Math.Min(b.Length, tamanho))) > 0; tamanho -= n) _c.Response.OutputStream.Write(b, 0, n);
        }

        public override void FlushResponse(bool final) => _c.Response.OutputStream.Flush();
        public override void CloseConnection() { }

        public override void EndOfRequest()
        {
            try { _c.Response.Close(); } catch (Exception) { }
        }
    }

    /// <summary>Lives in the application's domain: listens and hands each request to ASP.NET there.</summary>
    public sealed class Host : MarshalByRefObject
    {
        private HttpListener _listener;

        public override object InitializeLifetimeService() => null;

        public void Iniciar(int porta)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add($"http://localhost:{porta}/");
            _listener.Prefixes.Add($"http://127.0.0.1:{porta}/");
            _listener.Start();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { _listener.Close(); } catch (Exception) { } };
            new Thread(Escutar) { IsBackground = true }.Start();
        }

        public bool Vivo() => _listener.IsListening;

        private void Escutar()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext c;
                try { c = _listener.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Atender(c));
            }
        }

        private static void Atender(HttpListenerContext c)
        {
            try
            {
                var corpo = new MemoryStream();
                if (c.Request.HasEntityBody) c.Request.InputStream.CopyTo(corpo);
                HttpRuntime.ProcessRequest(new Requisicao(c, corpo.ToArray()));
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                try { c.Response.StatusCode = 500; c.Response.Close(); } catch (Exception) { }
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int porta = 8080;
            string raiz = ".";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") porta = int.Parse(args[++i]);
                else if (args[i] == "--root") raiz = args[++i];
            }
            raiz = Path.GetFullPath(raiz);

            var exe = typeof(Host).Assembly.Location;
            var copia = Path.Combine(raiz, "bin", Path.GetFileName(exe));
            if (!File.Exists(copia) || !File.ReadAllBytes(copia).SequenceEqual(File.ReadAllBytes(exe))) File.Copy(exe, copia, true);

            Console.WriteLine($"Listening on http://localhost:{porta}/ (root {raiz})");
            while (true)
            {
                var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", raiz);
                host.Iniciar(porta);
                // ASP.NET unloads the domain when bin/ or Web.config change: then a new one is made.
                while (true)
                {
                    Thread.Sleep(1000);
                    try { if (!host.Vivo()) break; } catch (Exception) { break; }
                }
                Console.WriteLine("Application domain unloaded; starting a new one.");
                Thread.Sleep(1000);
            }
        }
    }
}
