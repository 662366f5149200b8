using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json.Linq;
using ParceiroRural.Domain.Propostas.Enums;
using Xunit;

namespace Tests.Web
{
    /// <summary>Job 89 (message templates) and jobs 98-101 (the Hangfire dashboard, the two crons, the queued jobs).</summary>
    [Collection(Programa.Colecao)]
    public sealed class MensagensECronsTests
    {
        private readonly Programa _p;
        public MensagensECronsTests(Programa p) { _p = p; }

        [Fact]
        public void Job89_ModelosDeMensagemSalvosELidosDeVolta()
        {
            Assert.Contains("href=\"/MensagemParaAssociado\"", _p.Get("MensagemSms/Index"));
            foreach (var (pagina, api) in new[] { ("MensagemParaAssociado", "MensagensParaAssociado"), ("MensagemParaGerente", "MensagensParaGerente"), ("MensagemParaTecnico", "MensagensParaTecnico") })
            {
                Assert.Contains("api/" + api, _p.Get(pagina + "/Index"));
                // GET lists one template per TipoDeMensagemSms, saved or not.
                var itens = (JArray)_p.GetJson("api/" + api)["Data"];
                Assert.Equal(Enum.GetValues(typeof(ParceiroRural.Domain.Mensageria.Enums.TipoDeMensagemSms)).Length, itens.Count);
                var item = itens.First();
                var antes = (string)item["Mensagem"] ?? "";
                var texto = "Modelo jobs5 " + Guid.NewGuid().ToString("N").Substring(0, 8);
                Assert.True((bool)_p.PostJson("api/" + api, new[] { new { Id = (int)item["Id"], Mensagem = texto } })["Status"]);
                Assert.Equal(texto, (string)((JArray)_p.GetJson("api/" + api)["Data"]).Single(q => (int)q["Id"] == (int)item["Id"])["Mensagem"]);
                _p.PostJson("api/" + api, new[] { new { Id = (int)item["Id"], Mensagem = antes } });
            }
        }

        [Fact]
        public void Job98_PainelDoHangfireSoComLogin()
        {
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                Assert.NotEqual(HttpStatusCode.OK, http.GetAsync(Programa.Url + "hangfire").Result.StatusCode);
            Assert.Contains("Hangfire Dashboard", _p.Get("hangfire"));
            var recorrentes = _p.Get("hangfire/recurring");
            Assert.Contains("CronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado", recorrentes);
            Assert.Contains("CronInativadorDePropostasSemAtividade", recorrentes);
        }

        // "Trigger now" of the dashboard (signed in, job 98), then waits until the proposal's row says done.
        private void Disparar(string idDoJob, Func<bool> pronto)
        {
            var resposta = _p.Enviar(HttpMethod.Post, "hangfire/recurring/trigger",
                new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("jobs[]", idDoJob) }));
            Assert.Equal(HttpStatusCode.NoContent, resposta.StatusCode);
            for (var i = 0; i < 60 && !pronto(); i++) Thread.Sleep(1000);
            Assert.True(pronto(), idDoJob + " did not change the proposal within 60 s");
        }

        [Fact]
        public void Job99_CronDevolvePropostaComPrazoDeAjusteVencido()
        {
            var vencida = Banco.NovaProposta(StatusDaProposta.AguardandoAjustesDaAnalise);
            var semDevolucao = Banco.NovaProposta(StatusDaProposta.AguardandoAjustesDaAnalise);
            Banco.Valor("UPDATE proposta SET prazodoajuste = 1, datadeenvioparaajuste = now() - interval '5 days', devolverautomaticamenteparaagencia = 1 WHERE id = @p0", vencida);
            Banco.Valor("UPDATE proposta SET prazodoajuste = 1, datadeenvioparaajuste = now() - interval '5 days' WHERE id = @p0", semDevolucao);

            Disparar("CronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado", () => Banco.Status(vencida) == (int)StatusDaProposta.EdicaoDevolvidoPelaSureg);
            // The snapshot keeps the old version; the proposal moves to the next one.
            Assert.Equal(1L, Convert.ToInt64(Banco.Valor("SELECT count(*) FROM historicoproposta WHERE idproposta = @p0 AND versao = 1", vencida)));
            Assert.Equal(2, Convert.ToInt32(Banco.Valor("SELECT versao FROM proposta WHERE id = @p0", vencida)));
            Assert.Equal((int)AcaoDaProposta.PropostaEncaminhadaParaOCriadorAutomaticamente, Convert.ToInt32(Banco.Valor("SELECT status FROM historico WHERE idproposta = @p0", vencida)));
            // Not flagged for automatic return: stays waiting.
            Assert.Equal((int)StatusDaProposta.AguardandoAjustesDaAnalise, Banco.Status(semDevolucao));
        }

        [Fact]
        public void Job100_CronInativaECancelaPropostasSemAtividade()
        {
            // Settings of dados-iniciais.sql: inactive after 20 days without a status change, cancelled 120 days after that.
            var parada = Banco.NovaProposta(StatusDaProposta.Edicao);
            var recente = Banco.NovaProposta(StatusDaProposta.Edicao);
            var inativaHaMuito = Banco.NovaProposta(StatusDaProposta.Edicao);
            Banco.Valor("UPDATE proposta SET datadoultimostatus = now() - interval '30 days' WHERE id = @p0", parada);
            Banco.Valor("UPDATE proposta SET datadoultimostatus = now() - interval '200 days', datadeinatividade = now() - interval '150 days' WHERE id = @p0", inativaHaMuito);

            Disparar("CronInativadorDePropostasSemAtividade", () => Banco.Valor("SELECT datadeinatividade FROM proposta WHERE id = @p0", parada) is DateTime);
            Assert.Equal((int)AcaoDaProposta.PropostaEnviadaParaInatividade, Convert.ToInt32(Banco.Valor("SELECT status FROM historico WHERE idproposta = @p0", parada)));
            Assert.Equal((int)StatusDaProposta.Edicao, Banco.Status(parada));
            Assert.Equal((int)StatusDaProposta.Cancelado, Banco.Status(inativaHaMuito));
            Assert.True(Banco.Valor("SELECT datadeinatividade FROM proposta WHERE id = @p0", recente) is DBNull);
        }

        [Fact]
        public void Job101_JobsDisparadosPeloDashboard()
        {
            // An unknown member: the economic-group job ends without asking the outside service.
            Assert.True((bool)_p.GetJson("api/Dashboard/JobAtualizarGrupoEconomico/00000000000")["Status"]);
            // The Bacen job goes to the outside service (Belterel Sydavia, not configured here): tested up to that call.
            var bacen = JToken.Parse(_p.Enviar(HttpMethod.Get, "api/Dashboard/JobAtualizarBacen/00000000000").Content.ReadAsStringAsync().Result);
            Assert.False((bool)bacen["Status"]);
            Assert.Contains("BelterelSydaviaService", (string)bacen["Data"]["Exception"]["StackTrace"]);
        }
    }
}
