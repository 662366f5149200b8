// Stand-in for the Microsoft.Owin.Host.SystemWeb package (not served here): runs the OWIN startup of the web
// application (appSetting "owin:AppStartup", else [assembly: OwinStartup], else the class Startup in the namespace named
// like its assembly) once, and the pipeline it builds on every request at AuthenticateRequest (where the cookie
// middleware would stand). A request the pipeline answers ends there; one that reaches its end goes on to MVC / Web API.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using Microsoft.Owin;
using Microsoft.Owin.Builder;

namespace Microsoft.Owin.Host.SystemWeb
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public sealed class OwinHttpModule : IHttpModule
    {
        internal const string ChaveDoAmbiente = "owin.Environment";
        private const string ChaveNaoTratado = "webstubs.owin.NaoTratado";
        private static readonly object Trava = new object();
        private static AppFunc _pipeline;
        private static CancellationTokenSource _desligamento;

        public void Init(HttpApplication app)
        {
            ConstruirPipeline();
            // The whole pipeline runs at AuthenticateRequest here. The real host instead places
            // middleware at the IIS stages its stage markers name, and runs unmarked middleware at
            // PreHandlerExecute by default.
            app.AuthenticateRequest += (s, e) => ExecutarPipeline(((HttpApplication)s));
            app.PreSendRequestHeaders += (s, e) => AmbienteDaRequisicao.De(((HttpApplication)s).Context)?.AplicarCabecalhos();
            app.EndRequest += (s, e) => AmbienteDaRequisicao.De(((HttpApplication)s).Context)?.AplicarCabecalhos();
        }

        public void Dispose() { }

        private static void ConstruirPipeline()
        {
            lock (Trava)
            {
                if (_pipeline != null) return;
                _desligamento = new CancellationTokenSource();
                try { HostingEnvironment.RegisterObject(new Desligamento()); } catch (Exception) { }
                AppDomain.CurrentDomain.DomainUnload += (s, e) => Cancelar();
                var builder = new AppBuilder();
                builder.Properties["owin.Version"] = "1.0";
                builder.Properties["host.AppName"] = HostingEnvironment.SiteName + HostingEnvironment.ApplicationID;
                builder.Properties["host.OnAppDisposing"] = _desligamento.Token;
                builder.Properties["builder.DefaultApp"] = (AppFunc)(env => { env[ChaveNaoTratado] = true; return Task.FromResult(0); });
                var inicio = ProcurarInicio();
                if (inicio != null)
                {
                    var (tipo, metodo) = inicio.Value;
                    var m = tipo.GetMethod(metodo, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, new[] { typeof(global::Owin.IAppBuilder) }, null)
                        ?? throw new EntryPointNotFoundException(tipo.FullName + "." + metodo + "(IAppBuilder)");
                    m.Invoke(m.IsStatic ? null : Activator.CreateInstance(tipo), new object[] { builder });
                }
                _pipeline = (AppFunc)builder.Build(typeof(AppFunc));
            }
        }

        private static (Type, string)? ProcurarInicio()
        {
            var config = ConfigurationManager.AppSettings;
            if (string.Equals(config["owin:AutomaticAppStartup"], "false", StringComparison.OrdinalIgnoreCase)) return null;
            var assemblies = BuildManager.GetReferencedAssemblies().Cast<Assembly>().ToList();
            // The value is looked up only as a type name, with Configuration as the method. The
            // real host also accepts the FriendlyName of an OwinStartupAttribute here.
            var nome = config["owin:AppStartup"];
            if (!string.IsNullOrEmpty(nome))
            {
                var tipo = assemblies.Select(a => a.GetType(nome, false)).FirstOrDefault(t => t != null) ?? Type.GetType(nome, true);
                return (tipo, "Configuration");
            }
            foreach (var a in assemblies)
            {
                OwinStartupAttribute[] atributos;
                try { atributos = (OwinStartupAttribute[])a.GetCustomAttributes(typeof(OwinStartupAttribute), false); } catch (Exception) { continue; }
                var atributo = atributos.FirstOrDefault(q => string.IsNullOrEmpty(q.FriendlyName)) ?? atributos.FirstOrDefault();
                if (atributo != null) return (atributo.StartupType, string.IsNullOrEmpty(atributo.MethodName) ? "Configuration" : atributo.MethodName);
            }
            foreach (var a in assemblies)
            {
                if (a.IsDynamic) continue;
                var tipo = a.GetType(a.GetName().Name + ".Startup", false);
                if (tipo != null) return (tipo, "Configuration");
            }
            return null;
        }

        private static void ExecutarPipeline(HttpApplication app)
        {
            var ambiente = new AmbienteDaRequisicao(app.Context);
            var contexto = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            // The request thread blocks until the pipeline's task finishes. The real host
            // registers the pipeline as an asynchronous IIS event handler instead.
            try { _pipeline(ambiente).GetAwaiter().GetResult(); }
            finally { SynchronizationContext.SetSynchronizationContext(contexto); }
            if (ambiente.ContainsKey(ChaveNaoTratado)) return;
            ambiente.AplicarCabecalhos();
            app.CompleteRequest();
        }

        private static void Cancelar()
        {
            try { _desligamento?.Cancel(); } catch (ObjectDisposedException) { }
        }

        private sealed class Desligamento : IRegisteredObject
        {
            public void Stop(bool immediate)
            {
                Cancelar();
                HostingEnvironment.UnregisterObject(this);
            }
        }
    }

    /// <summary>The OWIN environment of one request: status and user read and write the HttpContext; response headers
    /// set through OWIN are copied to the HttpResponse right before it sends its headers, after the OnSendingHeaders callbacks.</summary>
    internal sealed class AmbienteDaRequisicao : Dictionary<string, object>, IDictionary<string, object>
    {
        private readonly HttpContext _contexto;
        private readonly List<Tuple<Action<object>, object>> _aoEnviarCabecalhos = new List<Tuple<Action<object>, object>>();
        private bool _cabecalhosAplicados;

        public AmbienteDaRequisicao(HttpContext contexto) : base(StringComparer.Ordinal)
        {
            _contexto = contexto;
            var req = contexto.Request;
            var cabecalhos = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (string chave in req.Headers) cabecalhos[chave] = req.Headers.GetValues(chave);
            var caminho = req.AppRelativeCurrentExecutionFilePath.Substring(1) + req.PathInfo;
            base["owin.Version"] = "1.0";
            base["owin.RequestMethod"] = req.HttpMethod;
            base["owin.RequestScheme"] = req.Url.Scheme;
            base["owin.RequestPathBase"] = req.ApplicationPath.TrimEnd('/');
            base["owin.RequestPath"] = caminho.Length == 0 ? "/" : caminho;
            base["owin.RequestQueryString"] = req.Url.Query.TrimStart('?');
            base["owin.RequestProtocol"] = req.ServerVariables["SERVER_PROTOCOL"] ?? "HTTP/1.1";
            base["owin.RequestHeaders"] = cabecalhos;
            base["owin.RequestBody"] = req.InputStream;
            base["owin.ResponseHeaders"] = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            base["owin.ResponseBody"] = new CorpoDaResposta(this);
            // This token never cancels. The real host signals owin.CallCancelled when the client
            // disconnects.
            base["owin.CallCancelled"] = CancellationToken.None;
            base["server.RemoteIpAddress"] = req.UserHostAddress;
            base["server.LocalPort"] = req.Url.Port.ToString();
            base["server.IsLocal"] = req.IsLocal;
            base["server.OnSendingHeaders"] = (Action<Action<object>, object>)((acao, estado) => _aoEnviarCabecalhos.Add(Tuple.Create(acao, estado)));
            base["host.AppName"] = HostingEnvironment.SiteName + HostingEnvironment.ApplicationID;
            base[typeof(HttpContextBase).FullName] = new HttpContextWrapper(contexto);
            contexto.Items[OwinHttpModule.ChaveDoAmbiente] = this;
        }

        public static AmbienteDaRequisicao De(HttpContext contexto) => contexto?.Items[OwinHttpModule.ChaveDoAmbiente] as AmbienteDaRequisicao;

        public HttpResponse Resposta => _contexto.Response;

        object IDictionary<string, object>.this[string key]
        {
            get
            {
                switch (key)
                {
                    case "owin.ResponseStatusCode": return _contexto.Response.StatusCode;
                    case "owin.ResponseReasonPhrase": return _contexto.Response.StatusDescription;
                    case "server.User": return _contexto.User;
                    default: return base[key];
                }
            }
            set
            {
                switch (key)
                {
                    case "owin.ResponseStatusCode": _contexto.Response.StatusCode = (int)value; break;
                    case "owin.ResponseReasonPhrase": _contexto.Response.StatusDescription = (string)value; break;
                    case "server.User": _contexto.User = (System.Security.Principal.IPrincipal)value; break;
                    default: base[key] = value; break;
                }
            }
        }

        bool IDictionary<string, object>.TryGetValue(string key, out object value)
        {
            if (key == "owin.ResponseStatusCode" || key == "owin.ResponseReasonPhrase" || key == "server.User")
            {
                value = ((IDictionary<string, object>)this)[key];
                return true;
            }
            return TryGetValue(key, out value);
        }

        bool IDictionary<string, object>.ContainsKey(string key) =>
            key == "owin.ResponseStatusCode" || key == "owin.ResponseReasonPhrase" || key == "server.User" || ContainsKey(key);

        void IDictionary<string, object>.Add(string key, object value) => ((IDictionary<string, object>)this)[key] = value;

        /// <summary>Runs the OnSendingHeaders callbacks (last registered first) and copies the OWIN response headers, once.</summary>
        public void AplicarCabecalhos()
        {
            if (_cabecalhosAplicados) return;
            _cabecalhosAplicados = true;
            var resposta = _contexto.Response;
            try
            {
                for (int i = _aoEnviarCabecalhos.Count - 1; i >= 0; i--) _aoEnviarCabecalhos[i].Item1(_aoEnviarCabecalhos[i].Item2);
                foreach (var cabecalho in (IDictionary<string, string[]>)base["owin.ResponseHeaders"])
                {
                    if (cabecalho.Value == null || cabecalho.Value.Length == 0) continue;
                    switch (cabecalho.Key.ToLowerInvariant())
                    {
                        case "content-type": resposta.ContentType = cabecalho.Value[0]; break;
                        case "location": resposta.RedirectLocation = cabecalho.Value[0]; break;
                        case "content-length": break;
                        default: foreach (var valor in cabecalho.Value) resposta.AppendHeader(cabecalho.Key, valor); break;
                    }
                }
            }
            catch (HttpException) { } // the headers have gone already
        }

        /// <summary>The response body: the first write sends the headers set through OWIN, then writes go to the HttpResponse.</summary>
        private sealed class CorpoDaResposta : Stream
        {
            private readonly AmbienteDaRequisicao _ambiente;
            public CorpoDaResposta(AmbienteDaRequisicao ambiente) { _ambiente = ambiente; }
            private Stream Saida { get { _ambiente.AplicarCabecalhos(); return _ambiente.Resposta.OutputStream; } }
            public override bool CanRead => false;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() => Saida.Flush();
            public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count) => Saida.Write(buffer, offset, count);
            public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            {
                Write(buffer, offset, count);
                return Task.FromResult(0);
            }
            public override Task FlushAsync(CancellationToken cancellationToken) => Task.FromResult(0);
        }
    }
}

namespace System.Web
{
    using Microsoft.Owin.Host.SystemWeb;

    /// <summary>The request's OWIN context (Microsoft.Owin.Host.SystemWeb's HttpContextExtensions).</summary>
    public static class HttpContextExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContext context) =>
            new OwinContext(AmbienteDaRequisicao.De(context) ?? throw new InvalidOperationException("No owin.Environment item was found in the context."));

        public static IOwinContext GetOwinContext(this HttpContextBase context) =>
            new OwinContext(context?.Items[OwinHttpModule.ChaveDoAmbiente] as IDictionary<string, object> ?? throw new InvalidOperationException("No owin.Environment item was found in the context."));
    }
}
