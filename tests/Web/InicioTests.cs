using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Web
{
    [Collection(Programa.Colecao)]
    public sealed class InicioTests
    {
        private readonly Programa _programa;

        public InicioTests(Programa programa) { _programa = programa; }

        [Fact]
        public void AposOLoginODashboardMostraOMenuDoBancoEAApiDeFeriadosRespondeUmaPagina()
        {
            var dashboard = _programa.Get("Dashboard/Index");
            Assert.Contains("<h1>Início</h1>", dashboard);
            Assert.Contains(">Feriados</a>", dashboard);
            Assert.Contains(">Logs do sistema</a>", dashboard);

            var pagina = _programa.GetJson("api/Feriados?Start=0&Number=10");
            Assert.Equal(JTokenType.Array, pagina["Collection"].Type);
            Assert.True(pagina["Total"].Value<int>() >= pagina["Collection"].Count());

            // Without the log-in cookie the API sends to the log-in page.
            var anonimo = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }).GetAsync(Programa.Url + "api/Feriados?Start=0&Number=10").Result;
            Assert.Equal(HttpStatusCode.Redirect, anonimo.StatusCode);
            Assert.StartsWith("/Account", anonimo.Headers.Location.OriginalString);
        }
    }
}
