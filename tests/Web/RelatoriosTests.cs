using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using OfficeOpenXml;
using ParceiroRural.Context;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos;
using Xunit;

namespace Tests.Web
{
    /// <summary>Jobs 90-93: the report filter pages and the xlsx/pdf they return.</summary>
    [Collection(Programa.Colecao)]
    public sealed class RelatoriosTests
    {
        private readonly Programa _p;
        public RelatoriosTests(Programa p) { _p = p; }

        private static readonly Dictionary<string, string> Periodo = new Dictionary<string, string> { ["dataInicial"] = "2020-01-01", ["dataFinal"] = "2030-12-31" };

        // The report at caminho (GET without campos, POST with them): an xlsx whose first sheet starts with the header cabecalho.
        private ExcelWorksheet Planilha(string caminho, string cabecalho, IDictionary<string, string> campos = null)
        {
            var resposta = campos == null ? _p.Enviar(HttpMethod.Get, caminho) : _p.Enviar(HttpMethod.Post, caminho, new FormUrlEncodedContent(campos));
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            var pacote = new ExcelPackage(new MemoryStream(resposta.Content.ReadAsByteArrayAsync().Result));
            var planilha = pacote.Workbook.Worksheets.First();
            Assert.Equal(cabecalho, planilha.Cells[1, 1].Text);
            return planilha;
        }

        private static Dictionary<string, string> Com(params (string, string)[] mais)
        {
            var campos = new Dictionary<string, string>(Periodo);
            foreach (var (k, v) in mais) campos[k] = v;
            return campos;
        }

        [Fact]
        public void Job90_RelatoriosGerenciaisDePropostas()
        {
            Assert.Contains("href=\"/RelatorioGerencialDePropostas\"", _p.Get("Relatorio/Index"));
            var pagina = _p.Get("RelatorioGerencialDePropostas/Index");
            Assert.Contains("name=\"idFiltro\"", pagina);
            var idFiltro = System.Text.RegularExpressions.Regex.Match(pagina, "<option value=\"(\\d+)\"").Groups[1].Value;
            Planilha("RelatorioGerencialDePropostas/Index", "Código", Com(("idFiltro", idFiltro), ("filtroBndes", "Todos")));
            Planilha("RelatorioDeTimelineDePropostas/Index", "Nº Proposta", Periodo);
            Planilha("RelatorioAnaliticoDePropostas/Index", "Data", Periodo);
            Planilha("RelatorioDeAutomacaoDaContratacao/Index", "CONTA PROPONENTE");
            // admin is no agronomist: Gerar's First throws, BaseController sends the user to the error page.
            var resposta = _p.Enviar(HttpMethod.Post, "RelatorioGerencialDePropostasParaGerenteTecnico/Index", new FormUrlEncodedContent(Periodo));
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.EndsWith("/Error", resposta.Headers.Location.ToString());
        }

        [Fact]
        public void Job91_RelatoriosDeAnexosEPendencias()
        {
            Assert.Contains("name=\"idUnidadeAtendimento\"", _p.Get("RelatorioDeAnexosAVencer/Index"));
            Planilha("RelatorioDeAnexosAVencer/Index", "Regional", Com(("idUnidadeAtendimento", "1")));
            Planilha("RelatorioDeMotivosDePendencia/Index", "Nº da agência", new Dictionary<string, string> { ["DataInicial"] = "2020-01-01", ["FiltroDeData"] = "0" });
            Planilha("RelatorioDeAnexosProximosDoVencimento/Index", "Nº Proposta");
        }

        [Fact]
        public void Job92_RelatoriosDeOportunidadesEPessoas()
        {
            Assert.Contains("name=\"idUnidadeDeAtendimento\"", _p.Get("RelatorioDePropostasPassiveisDeSeguro/Index"));
            Planilha("RelatorioDePropostasPassiveisDeSeguro/Index", "Regional", Periodo);
            var colaboradores = Planilha("RelatorioDeColaboradores/Index", "Agência");
            Assert.Contains(Enumerable.Range(2, colaboradores.Dimension.End.Row - 1), l => colaboradores.Cells[l, 2].Text == "Administrador" && colaboradores.Cells[l, 4].Text == "Sim");
            Planilha("RelatorioDeTecnicos/Index", "Nome");
        }

        // The program links an evaluation to a proposal without Sureg analysis (a kit released through
        // api/AnalisesCelulaFormalizacao/LiberarKit, which checks no status, adds an unfilled one): over the whole period
        // its analyst cell stays empty.
        [Fact]
        public void Job92_AvaliacaoDePropostaSemAnaliseDaSuregNoRelatorio()
        {
            var id = Banco.NovaProposta(StatusDaProposta.KitLiberado);
            Banco.Valor("INSERT INTO avaliacao (idproposta, idusuario, avaliador, pontuacao, data, parecer) VALUES (@p0, 1, @p1, NULL, NULL, '')", id, (int)Avaliador.Agencia);
            var planilha = Planilha("RelatorioDeAvaliacoes/Index", "Nº Proposta", new Dictionary<string, string>());
            var linha = Enumerable.Range(2, planilha.Dimension.End.Row - 1).Single(l => planilha.Cells[l, 1].Text.Split('.')[0] == id.ToString());
            Assert.Equal("", planilha.Cells[linha, 6].Text);
            Assert.Equal("Agência", planilha.Cells[linha, 10].Text);
        }

        // api/PrePropostasDoLojista saves the posted IdProposta and IdAssociado as sent: a pre-proposal linked to a proposal
        // may have no member. Its member cells stay empty.
        [Fact]
        public void Job92_PrePropostaSemAssociadoNoRelatorio()
        {
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            var nome = "Loja " + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var ctx = new ParceiroRuralContext())
            {
                var lojista = new Lojista { Matriz = true, Loja = new Loja { Nome = nome },
                    Usuario = new Usuario { Nome = "Lojista " + nome, Login = "rel" + nome.Substring(5), Email = "rel@jobs5.example", DataDoUltimoLogin = DateTime.Today } };
                ctx.PrePropostasDoLojista.Add(new PrePropostaDoLojista { IdProposta = id, Lojista = lojista, Nome = "Sem associado", Documento = "", ContaCorrente = "",
                    Status = StatusDaPrePropostaDoLojista.Agencia, Data = DateTime.Now });
                ctx.SaveChanges();
            }
            var planilha = Planilha("RelatorioDePrePropostaDoLojista/Index", "Código", Periodo);
            var linha = Enumerable.Range(2, planilha.Dimension.End.Row - 1).Single(l => planilha.Cells[l, 1].Text == id.ToString());
            Assert.Equal("", planilha.Cells[linha, 7].Text);
            Assert.Equal(nome, planilha.Cells[linha, 30].Text);
        }

        [Fact]
        public void Job93_ChecklistFacilExportaPdf()
        {
            Assert.Contains("Checklist fácil", _p.Get("ChecklistFacil/Index"));
            var tipo = new TipoDeEmprestimo { Descricao = "Checklist " + Guid.NewGuid().ToString("N").Substring(0, 8) };
            using (var ctx = new ParceiroRuralContext()) { ctx.TiposDeEmprestimo.Add(tipo); ctx.SaveChanges(); }
            try
            {
                var resposta = _p.Enviar(HttpMethod.Get, "ChecklistFacil/Exportar/" + tipo.Id);
                Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
                Assert.Equal("application/pdf", resposta.Content.Headers.ContentType.MediaType);
                Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(resposta.Content.ReadAsByteArrayAsync().Result, 0, 4));
                Assert.Contains(tipo.Descricao, WebUtility.UrlDecode(resposta.Content.Headers.ContentDisposition.ToString()));
                // An unknown loan type: First throws, the user goes to the error page.
                Assert.Equal(HttpStatusCode.Redirect, _p.Enviar(HttpMethod.Get, "ChecklistFacil/Exportar/0").StatusCode);
            }
            finally
            {
                using (var ctx = new ParceiroRuralContext()) { ctx.Database.ExecuteSqlCommand("DELETE FROM TipoEmprestimo WHERE Id = @p0", tipo.Id); }
            }
        }

        // For a collaborator (admin), an attachment of the technical analysis due in the period is listed as well as the proposal's own.
        [Fact]
        public void Job91_AnexoDaAnaliseTecnicaNoRelatorioDeAnexosAVencer()
        {
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            Banco.AnaliseTecnica(id);
            var nome = "Anexo técnico " + id + ".pdf";
            using (var ctx = new ParceiroRuralContext())
            {
                ctx.AnalisesTecnicasAnexo.Add(new ParceiroRural.Domain.AnalisesTecnica.AnaliseTecnicaAnexo { IdAnaliseTecnica = id, Anexo = new ParceiroRural.Domain.Anexos.Anexo { NomeArquivo = nome,
                    ContentType = "application/pdf", DataCriacao = DateTime.Now, DataVencimento = DateTime.Today.AddDays(10),
                    AnexoNecessario = new ParceiroRural.Domain.AnexosNecessarios.AnexoNecessario { Descricao = "Técnico " + id, LocalUso = ParceiroRural.Domain.AnexosNecessarios.Enums.LocalDeUso.AnaliseTecnica } } });
                ctx.SaveChanges();
            }
            var planilha = Planilha("RelatorioDeAnexosAVencer/Index", "Regional", Com(("idUnidadeAtendimento", "1")));
            Assert.Contains(Enumerable.Range(2, planilha.Dimension.End.Row - 1), l => planilha.Cells[l, 11].Text == nome);
        }

        // A Proagro in the technical manager's analysis with no complement yet (idcomplementogerentetecnicoatual NULL) is listed.
        [Fact]
        public void Job92_ProagroSemComplementoNoRelatorioDeAguardandoPerito()
        {
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            Banco.Valor("INSERT INTO proagro (idproposta, datacriacao, status) VALUES (@p0, now(), @p1)", id, (int)ParceiroRural.Domain.Proagros.Enums.StatusDoProagro.AnaliseGerenteTecnico);
            var planilha = Planilha("RelatorioDeProagosAguardandoDefinicaoDePerito/Index", "Data", Com(("IdUnidadeAtendimento", "1")));
            Assert.Contains(Enumerable.Range(2, planilha.Dimension.End.Row - 1), l => planilha.Cells[l, 2].Text == id.ToString());
        }
    }
}
