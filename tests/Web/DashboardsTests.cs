using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Revendas;
using StatusDaProposta = ParceiroRural.Domain.Propostas.Enums.StatusDaProposta;

namespace Tests.Web
{
    /// <summary>Jobs 13-15 (section 3 of JOBS.md): the home dashboard, the proposal queue and search, the effort timer and evaluations.</summary>
    [Collection(Programa.Colecao)]
    public sealed class DashboardsTests
    {
        private const int EmEdicao = 17, Canceladas = 36;
        private readonly Programa _p;

        public DashboardsTests(Programa p) { _p = p; }

        private static string Associado(int idProposta) =>
            (string)Banco.Valor("SELECT a.nome FROM associado a JOIN proposta p ON p.idassociado = a.id WHERE p.id = @p0", idProposta);

        private static void Mensagem(JToken resposta, bool status, string mensagem = null)
        {
            Assert.Equal(status, resposta["Status"].Value<bool>());
            if (mensagem != null) Assert.Equal(mensagem, resposta["Message"].Value<string>());
        }

        // Job 13: the dashboard counts the proposals in editing under the general group, linked to the queue with its filter.
        [Fact]
        public void DashboardContaAsPropostasPorFiltro()
        {
            Banco.NovaProposta(StatusDaProposta.Edicao);
            var html = WebUtility.HtmlDecode(_p.Get("Dashboard/Index"));
            var contador = System.Text.RegularExpressions.Regex.Match(html, $"<a href=\"/Proposta/Index\\?IdFiltro={EmEdicao}\">Em edição</a>: (\\d+)");
            Assert.True(contador.Success, html);
            Assert.True(int.Parse(contador.Groups[1].Value) >= 1);

            var filtro = _p.GetJson("api/Dashboards/ListarFiltros")["Data"].Single(q => q["Value"].Value<int>() == EmEdicao);
            Assert.Equal("Geral", filtro["Grupo"].Value<string>());
            Assert.Equal("Em edição", filtro["Text"].Value<string>());
            Assert.Contains(_p.GetJson("api/Dashboards/ListarFiltrosPrePropostaDoLojista")["Data"], q => q["Text"].Value<string>() == "Todas");
            Assert.Contains(_p.GetJson("api/Dashboards/ListarFiltrosRevenda")["Data"], q => q["Grupo"].Value<string>() == "Direcionado");
        }

        // Job 13: a filter reports its own search key: the letters printed in the last days that of printed letters, not the
        // dossier receipt's; the resale rows waiting on the branch that of their status, not "all".
        [Fact]
        public void FiltrosInformamSuaPropriaChaveDePesquisa()
        {
            var revenda = _p.GetJson("api/Dashboards/ListarFiltrosRevenda")["Data"].Single(q => q["Text"].Value<string>() == "Aguardando sequência da agência (revenda)");
            Assert.Equal((int)FiltroDePesquisaDeRevenda.AguardadndoSequenciaDaAgencia, revenda["Filtro"].Value<int>());

            var login = "carta" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Mensagem(_p.PostJson("api/Colaboradores", new
            {
                Usuario = new { Nome = "Colaborador " + login, Login = login, Senha = "x", Email = login + "@teste.example", Ativo = true },
                Perfis = new[] { new { TipoUsuario = 6 } }
            }), true);
            var id = _p.GetJson("api/Colaboradores?Start=0&Number=10&Search=" + login)["Data"]["Colaboradores"].Single()["IdUsuario"].Value<int>();
            using (var u = new Navegador(login))
            {
                var cartas = u.GetJson("api/Dashboards/ListarFiltros")["Data"].Single(q => q["Text"].Value<string>().StartsWith("cartas impressas nos últimos"));
                Assert.Equal((int)FiltroDePesquisa.PropostaComCartaImpressas, cartas["Filtro"].Value<int>());
            }
            _p.Delete("api/Colaboradores/" + id);
        }

        // Job 13: the Proagro counters' link (SeguroProagro/Index?IdFiltro=N) opens the claims list with that filter chosen.
        [Fact]
        public void ListaDeSegurosProagroAbreComOFiltroDoDashboard()
        {
            var pagina = _p.Get("SeguroProagro/Index?IdFiltro=2");
            Assert.Contains("<h1>Seguros Proagro</h1>", pagina);
            Assert.Contains("<option value=\"2\" selected>", pagina);
        }

        // Job 14: a proposal is found in the queue by its member's name under its dashboard filter, and not under another one.
        [Fact]
        public void FilaDePropostasPorFiltroEBusca()
        {
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            var nome = Uri.EscapeDataString(Associado(id));
            var emEdicao = _p.GetJson($"api/Propostas?Start=0&Number=10&IdFiltro={EmEdicao}&Search={nome}")["Data"];
            Assert.Equal(id, emEdicao["ListaDePropostas"].Single()["Id"].Value<int>());
            Assert.Equal(1, emEdicao["TotalDePropostas"].Value<int>());
            Assert.Empty(_p.GetJson($"api/Propostas?Start=0&Number=10&IdFiltro={Canceladas}&Search={nome}")["Data"]["ListaDePropostas"]);
            Assert.Single(_p.GetJson($"api/Propostas?Start=0&Number=10&IdFiltro={EmEdicao}&Search={id}")["Data"]["ListaDePropostas"], q => q["Id"].Value<int>() == id);
            Assert.Equal(id, _p.GetJson("api/Propostas?id=" + id)["Data"]["Id"].Value<int>());

            var pagina = WebUtility.HtmlDecode(_p.Get($"Proposta/Index?Search=abc&IdFiltro={EmEdicao}"));
            Assert.Contains("\"search\":\"abc\",\"idFiltro\":17", pagina);
            Assert.Contains("Gerencial de propostas", _p.Get("Proposta/Relatorio"));
            var busca = _p.Enviar(HttpMethod.Post, "Proposta/_SearchSingle", new FormUrlEncodedContent(new Dictionary<string, string> { ["Busca"] = Associado(id) }));
            Assert.Equal(HttpStatusCode.OK, busca.StatusCode);
            Assert.Contains($"<tr data-id=\"{id}\">", busca.Content.ReadAsStringAsync().Result);
        }

        // Job 15: the effort timer starts and pauses on a proposal; nothing runs before or after.
        [Fact]
        public void CronometroDeEsforcoIniciaEPausa()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            Assert.Equal(JTokenType.Null, _p.GetJson("api/Esforcos/" + id)["Data"].Type);
            Mensagem(_p.PostJson("api/Esforcos/Play", new { IdProposta = id }), true);
            var esforco = _p.GetJson("api/Esforcos/" + id)["Data"];
            Assert.Equal(id, esforco["IdProposta"].Value<int>());
            Assert.Equal(JTokenType.Null, esforco["DataFinal"].Type);

            Mensagem(_p.GetJson("api/Esforcos/Pause/" + id), true);
            Assert.Equal(JTokenType.Null, _p.GetJson("api/Esforcos/" + id)["Data"].Type);
            Assert.NotNull(Banco.Valor("SELECT datafinal FROM esforco WHERE idproposta = @p0", id) as DateTime?);
            Mensagem(_p.GetJson("api/Esforcos/Pause/" + id), false, "Essa proposta não tem nenhuma tarefa iniciada");
            Mensagem(_p.PostJson("api/Esforcos/Play", new { IdProposta = 0 }), false, "Essa proposta não existe");
            Mensagem(_p.GetJson("api/Esforcos/Pause/0"), false, "Essa proposta não existe");
        }

        // Job 15: a pending evaluation is listed until scored; a low score needs a justification of 20 characters.
        [Fact]
        public void AvaliacaoPendenteEPontuadaComJustificativa()
        {
            var idProposta = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            var id = Convert.ToInt32(Banco.Valor("INSERT INTO avaliacao (idproposta, idusuario, avaliador) SELECT @p0, id, 1 FROM usuario WHERE login = @p1 RETURNING id", idProposta, Programa.Login));
            Assert.Contains(_p.GetJson("api/Avaliacoes/ListarPendentesPorUsuario")["Data"], q => q["Id"].Value<int>() == id);

            Mensagem(_p.PostJson("api/Avaliacoes", new { Id = id, Pontuacao = 2, Parecer = "  curto  " }), false, "É necessário justificar essa avaliação");
            Mensagem(_p.PostJson("api/Avaliacoes", new { Id = id, Pontuacao = 2, Parecer = "Análise demorou mais que o prazo" }), true, "Avaliação salva com sucesso");
            Assert.DoesNotContain(_p.GetJson("api/Avaliacoes/ListarPendentesPorUsuario")["Data"], q => q["Id"].Value<int>() == id);
            Assert.Equal(2, Convert.ToInt32(Banco.Valor("SELECT pontuacao FROM avaliacao WHERE id = @p0", id)));
            Mensagem(_p.PostJson("api/Avaliacoes", new { Id = 0, Pontuacao = 5 }), false, "Essa avaliação não existe mais");
        }

        // Job 14: the queue filtered by culture finds a proposal whose culture is set without a subculture.
        [Fact]
        public void FilaDePropostasPelaCulturaAchaPropostaSemSubcultura()
        {
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            var idCultura = Banco.Valor(@"INSERT INTO tipocultura (descricao, solicitardataplantio, ativo, excluido, usadonocadastrodeprodutividade, solicitarsafra, solicitartipodeaddosolo,
 atividadebovina, atividadeavicola, finalidadedacultura, bovinoscorte, bovinosleite, favorito) VALUES (@p0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0) RETURNING id", "Cultura " + id);
            Banco.Valor("UPDATE proposta SET idtipodecultura = @p0 WHERE id = @p1", idCultura, id);
            var lista = _p.GetJson($"api/Propostas?Start=0&Number=10&IdFiltro={EmEdicao}&Search={id}&IdTipoDeCultura={idCultura}")["Data"]["ListaDePropostas"];
            Assert.Single(lista, q => q["Id"].Value<int>() == id);
        }
    }
}
