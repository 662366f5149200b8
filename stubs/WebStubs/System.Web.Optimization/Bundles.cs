// Stand-in for the Microsoft.AspNet.Web.Optimization package (System.Web.Optimization, not served here): bundles of
// script / style files. Scripts.Render / Styles.Render write one tag per bundle (url with ?v=hash of its content) when
// BundleTable.EnableOptimizations is on, else one tag per file; files that don't exist are left out. BundleModule
// answers a bundle's url with its files joined (not minified).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public class Bundle
    {
        private readonly List<string> _arquivos = new List<string>();
        private string _conteudo, _hash;
        private DateTime _versaoDoConteudo;

        public Bundle(string virtualPath) : this(virtualPath, "text/plain", "\n") { }

        internal Bundle(string virtualPath, string tipo, string separador)
        {
            Path = virtualPath;
            TipoDoConteudo = tipo;
            Separador = separador;
        }

        public string Path { get; }
        internal string TipoDoConteudo { get; }
        internal string Separador { get; }

        public virtual Bundle Include(params string[] virtualPaths)
        {
            // Paths are stored as given. The package expands a * wildcard or a {version} token in
            // the file name and rejects paths that don't start with ~/, but neither happens here.
            // A pattern such as ~/Scripts/lib-{version}.js therefore matches no file and is left
            // out of both the rendered tags and the bundle content.
            _arquivos.AddRange(virtualPaths);
            return this;
        }

        /// <summary>The included files that exist, in order, each once.</summary>
        internal IEnumerable<string> Arquivos() => _arquivos.Distinct(StringComparer.OrdinalIgnoreCase).Where(q => File.Exists(HostingEnvironment.MapPath(q)));

        internal string Conteudo(out string hash)
        {
            var arquivos = Arquivos().Select(HostingEnvironment.MapPath).ToList();
            var versao = arquivos.Select(File.GetLastWriteTimeUtc).DefaultIfEmpty().Max();
            lock (_arquivos)
            {
                if (_conteudo == null || versao != _versaoDoConteudo)
                {
                    _conteudo = string.Join(Separador, arquivos.Select(File.ReadAllText));
                    using (var sha = SHA256.Create())
                        _hash = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(_conteudo))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                    _versaoDoConteudo = versao;
                }
                hash = _hash;
                return _conteudo;
            }
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath, "text/javascript; charset=utf-8", ";\n") { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath, "text/css; charset=utf-8", "\n") { }
    }

    public class BundleCollection : IEnumerable<Bundle>
    {
        private readonly List<Bundle> _bundles = new List<Bundle>();

        public void Add(Bundle bundle)
        {
            _bundles.RemoveAll(q => string.Equals(q.Path, bundle.Path, StringComparison.OrdinalIgnoreCase));
            _bundles.Add(bundle);
        }

        internal Bundle GetBundleFor(string bundleVirtualPath) =>
            _bundles.FirstOrDefault(q => string.Equals(q.Path, bundleVirtualPath, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<Bundle> GetEnumerator() => _bundles.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
        /// <summary>
        /// This is a plain switch that stays false until set. In the package it defaults to the
        /// opposite of the debug setting of web.config's compilation section, so a release build
        /// bundles without any call.
        /// </summary>
        public static bool EnableOptimizations { get; set; }
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths) => Tags.Render(paths, "<script src=\"{0}\"></script>");
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths) => Tags.Render(paths, "<link href=\"{0}\" rel=\"stylesheet\"/>");
    }

    internal static class Tags
    {
        public static IHtmlString Render(string[] paths, string formato)
        {
            var html = new StringBuilder();
            foreach (var caminho in paths)
            {
                var bundle = BundleTable.Bundles.GetBundleFor(caminho);
                var urls = bundle == null ? new[] { VirtualPathUtility.ToAbsolute(caminho) }
                    : BundleTable.EnableOptimizations ? new[] { Url(caminho) }
                    : bundle.Arquivos().Select(q => VirtualPathUtility.ToAbsolute(q));
                foreach (var url in urls) html.AppendLine(string.Format(formato, HttpUtility.HtmlAttributeEncode(url)));
            }
            return new HtmlString(html.ToString());
        }

        private static string Url(string virtualPath)
        {
            BundleTable.Bundles.GetBundleFor(virtualPath).Conteudo(out var hash);
            return VirtualPathUtility.ToAbsolute(virtualPath) + "?v=" + hash;
        }
    }

    /// <summary>Answers the url of a bundle with its content.</summary>
    public sealed class BundleModule : IHttpModule
    {
        public void Init(HttpApplication context) => context.PostResolveRequestCache += (s, e) =>
        {
            var app = (HttpApplication)s;
            var bundle = BundleTable.Bundles.GetBundleFor(app.Request.AppRelativeCurrentExecutionFilePath + app.Request.PathInfo);
            if (bundle == null) return;
            var conteudo = bundle.Conteudo(out var hash);
            var resposta = app.Response;
            resposta.ContentType = bundle.TipoDoConteudo;
            if (app.Request.QueryString["v"] == hash)
            {
                resposta.Cache.SetCacheability(HttpCacheability.Public);
                resposta.Cache.SetExpires(DateTime.UtcNow.AddYears(1));
            }
            resposta.Write(conteudo);
            app.CompleteRequest();
        };

        public void Dispose() { }
    }
}
