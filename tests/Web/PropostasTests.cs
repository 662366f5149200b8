using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using ParceiroRural.Context;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using Xunit;

namespace Tests.Web
{
    /// <summary>Jobs 16–31 (proposal lifecycle) through the running program; rows are made with EF on the same database.</summary>
    [Collection(Programa.Colecao)]
    public sealed class PropostasTests
    {
        private readonly Programa _p;
        public PropostasTests(Programa p) { _p = p; }

        private sealed class Criada { public int Id, IdAssociado, IdTipo; public string Nome, Conta; }

        // The signed-in collaborator ($DRALEVEL_LOGIN; admin is 1).
        private static readonly int IdDoColaborador = IdDoLogin();
        private static int IdDoLogin() { using (var ctx = new ParceiroRuralContext()) return ctx.Usuarios.Single(q => q.Login == Programa.Login).Id; }

        // A proposal of the signed-in collaborator in unit 1, with its own associate and loan type (unique names).
        private static Criada NovaProposta(StatusDaProposta status = StatusDaProposta.Edicao, Action<Proposta, ParceiroRuralContext> ajustar = null)
        {
            var marca = Guid.NewGuid().ToString("N").Substring(0, 12);
            using (var ctx = new ParceiroRuralContext())
            {
                var associado = new Associado { Nome = "Associado " + marca, Documento = marca, ContaCorrente = marca, IdUnidadeAtendimento = 1, DataAtualizado = DateTime.Now };
                var tipo = new TipoDeEmprestimo { Descricao = "Empréstimo " + marca, Ativo = true };
                var proposta = new Proposta
                {
                    Associado = associado, TipoDeEmprestimo = tipo, IdColaborador = IdDoColaborador, IdUnidadeAtendimento = 1, Valor = 1000,
                    Status = status, DataCriacao = DateTime.Now, DataDoUltimoStatus = DateTime.Now, Versao = 1,
                    SeguroTranquilidadeFinanceira = SeguroTranquilidadeFinanceira.NaoDefinido
                };
                ctx.Propostas.Add(proposta);
                ajustar?.Invoke(proposta, ctx);
                ctx.SaveChanges();
                return new Criada { Id = proposta.Id, IdAssociado = associado.Id, IdTipo = tipo.Id, Nome = associado.Nome, Conta = marca };
            }
        }

        // Creating/editing needs the CriadorProposta profile; the signed-in collaborator gets it for the call and loses it after.
        private static void ComoCriador(Action acao) => ComPerfil(TipoDeUsuario.CriadorProposta, acao);

        private static void ComPerfil(TipoDeUsuario tipo, Action acao)
        {
            int id;
            using (var ctx = new ParceiroRuralContext())
            {
                var perfil = ctx.ColaboradorPerfis.Add(new ColaboradorPerfil { IdColaborador = IdDoColaborador, TipoUsuario = tipo });
                ctx.SaveChanges();
                id = perfil.Id;
            }
            try { acao(); }
            finally
            {
                using (var ctx = new ParceiroRuralContext()) { ctx.ColaboradorPerfis.Remove(ctx.ColaboradorPerfis.Find(id)); ctx.SaveChanges(); }
            }
        }

        private static void ComAnaliseSureg(Proposta proposta, ParceiroRuralContext ctx) =>
            proposta.AnaliseSureg = new AnaliseSureg { IdColaborador = 1, DataCriacao = DateTime.Now, ObjetoFinanciado = "Trator", BemPassivelDeSeguro = PassivelDeSeguro.Sim };

        private static T Ler<T>(int id, Func<Proposta, T> valor)
        {
            using (var ctx = new ParceiroRuralContext()) return valor(ctx.Propostas.AsNoTracking().Single(q => q.Id == id));
        }

        private static void Ok(JToken resposta) => Assert.True(resposta["Status"].Value<bool>(), resposta.ToString());

        // Asserts the page has the text; on failure shows the page as plain text.
        private static void Tem(string texto, string html) => Assert.True(System.Net.WebUtility.HtmlDecode(html).Contains(texto), texto + " not in: " + Plano(html));
        private static string Plano(string html) => Regex.Replace(Regex.Replace(html, "<(style|script)[^>]*>.*?</\\1>|<[^>]+>", " ", RegexOptions.Singleline), "\\s+", " ");

        private static HttpContent Json(object o) => new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(o), System.Text.Encoding.UTF8, "application/json");

        private HttpResponseMessage Bruto(string caminho) => _p.Enviar(HttpMethod.Get, caminho);

        // A loan type asking for a crop: the form stores the sub-crop and quantity, shows them again, and the proposal goes on to the technician.
        [Fact]
        public void Job16_FormularioAntigoGuardaSubculturaEQuantidadeEEncaminhaAoTecnico()
        {
            ParceiroRural.Domain.TiposDeCultura.TipoDeSubcultura sub = null;
            var p = NovaProposta(StatusDaProposta.Edicao, (q, c) =>
            {
                q.TipoDeEmprestimo.SolicitarCultura = true;
                q.TipoDeEmprestimo.TipoDeRecurso = ParceiroRural.Domain.Gerais.Enums.TipoDeRecurso.Custeio;
                q.ImprimiuSolicitacao = true;
                q.TecnicoAgronomo = new TecnicoAgronomo { Usuario = new Usuario { Nome = "Técnico", Login = q.Associado.Documento, Email = "t@x.com", Ativo = true, DataDoUltimoLogin = DateTime.Now } };
                sub = new ParceiroRural.Domain.TiposDeCultura.TipoDeSubcultura { Descricao = "Soja", Valor = 5000, TipoDeCultura = new ParceiroRural.Domain.TiposDeCultura.TipoDeCultura { Descricao = q.Associado.Nome, Ativo = true } };
                c.TiposDeSubcultura.Add(sub);
            });
            var campos = new Dictionary<string, string>
            {
                ["Id"] = p.Id.ToString(), ["IdAssociado"] = p.IdAssociado.ToString(), ["IdTipoEmprestimo"] = p.IdTipo.ToString(), ["IdTecnicoAgronomo"] = Ler(p.Id, q => q.IdTecnicoAgronomo).ToString(),
                ["Valor"] = "10.000,00", ["Juros"] = "1", ["Periodo"] = "12", ["IdTipoSubcultura"] = sub.Id.ToString(), ["QuantidadeUnidadeMedida"] = "2,5", ["recarregarPagina"] = "true",
                ["FaturamentoMedioMensal"] = "100.000,00", ["ReceitaTotalAgropecuaria"] = "500.000,00", ["PatrimonioDoProponente"] = "1.000.000,00", ["CustoDeProducao"] = "50.000,00"
            };
            ComoCriador(() =>
            {
                Assert.EndsWith("Proposta/Create/" + p.Id, _p.Enviar(HttpMethod.Post, "Proposta/Create", new FormUrlEncodedContent(campos)).Headers.Location?.OriginalString);
                var html = _p.Get("Proposta/Create/" + p.Id);
                Tem("selected>" + p.Nome + " - Soja</option>", html);
                Tem("name=\"QuantidadeUnidadeMedida\" value=\"2,50\"", html);
                Ok(_p.PostJson("api/Propostas/EncaminharParaTecnicoAgronomo/" + p.Id, new { }));
            });
            Assert.Equal(sub.Id, Ler(p.Id, q => q.IdTipoSubcultura));
            Assert.Equal(2.5m, Ler(p.Id, q => q.QuantidadeUnidadeMedida));
            Assert.Equal(StatusDaProposta.AnaliseTecnica, Ler(p.Id, q => q.Status));
        }

        // A validation error (zero amount) while editing an existing proposal goes back to that proposal's form, not to a blank one.
        [Fact]
        public void Job16_ErroDeValidacaoNaEdicaoVoltaAoFormularioDaProposta()
        {
            var p = NovaProposta();
            var campos = new Dictionary<string, string> { ["Id"] = p.Id.ToString(), ["IdAssociado"] = p.IdAssociado.ToString(), ["IdTipoEmprestimo"] = p.IdTipo.ToString(), ["Valor"] = "0,00", ["recarregarPagina"] = "true" };
            ComoCriador(() => Assert.EndsWith("Proposta/Create/" + p.Id, _p.Enviar(HttpMethod.Post, "Proposta/Create", new FormUrlEncodedContent(campos)).Headers.Location?.OriginalString));
            Assert.Equal(1000m, Ler(p.Id, q => q.Valor));
        }

        [Fact] // 17
        public void NovoFluxoSemAnexosNecessariosConfiguradosMandaParaAPaginaDeErro()
        {
            var resposta = Bruto("NovaProposta/Criar");
            var html = _p.Get("NovaProposta/Erro");
            Tem("Configuração incompleta", html);
            // Criar sends to Erro while this page lists something missing (as on an empty database), and not once all is set.
            var falta = Regex.IsMatch(html, "sem cadastro:</p>\\s*<ul>\\s*<li>") || html.Contains("Nenhum tipo de empréstimo");
            Assert.Equal(falta, resposta.Headers.Location?.OriginalString.EndsWith("NovaProposta/Erro") == true);
        }

        [Fact] // 17
        public void NovoFluxoCriaAPropostaEAtualizaSeusDados()
        {
            var p = NovaProposta(StatusDaProposta.Edicao, (q, c) => q.TipoDeCultura = new ParceiroRural.Domain.TiposDeCultura.TipoDeCultura { Descricao = "Cultura " + q.Associado.Nome });
            _p.Enviar(HttpMethod.Post, "api/NovasPropostas", Json(new { p.IdAssociado, IdUnidadeAtendimento = 1, IdTipoEmprestimo = p.IdTipo, IdTipoDeCultura = Ler(p.Id, q => q.IdTipoDeCultura), Valor = 3000m }));
            int id;
            using (var ctx = new ParceiroRuralContext()) id = ctx.Propostas.Single(q => q.IdAssociado == p.IdAssociado && q.FluxoNovo).Id;
            Ok(_p.PutJson("api/NovasPropostas/DadosDaProposta", new { Id = id, IdTipoEmprestimo = p.IdTipo, Valor = 3500m }));
            Assert.Equal(3500m, Ler(id, q => q.Valor));
            // The limit step shows the stored pre-approval: saved again as the form sends it, the pre-approval stays.
            Ok(_p.PutJson("api/NovasPropostas/DadosDeLimite", new { Id = id, PossuiLimitePreAprovado = true, ValorDisponivelNoLimitador = 9000m }));
            string html = null;
            ComoCriador(() => ComNovoFluxoConfigurado(p.IdTipo, () => html = _p.Get("NovaProposta/Editar/" + id)));
            var limite = Regex.Match(html, "DadosDeLimite\".*?</form>", RegexOptions.Singleline).Value;
            var valor = Regex.Match(limite, "name=\"ValorDisponivelNoLimitador\" value=\"([^\"]+)\"").Groups[1];
            Ok(_p.PutJson("api/NovasPropostas/DadosDeLimite", new { Id = id, PossuiLimitePreAprovado = Regex.IsMatch(limite, "name=\"PossuiLimitePreAprovado\"[^>]*checked"), ValorDisponivelNoLimitador = valor.Success ? valor.Value : null }));
            using (var ctx = new ParceiroRuralContext()) Assert.Equal(9000m, ctx.PreAprovados.Single(q => q.IdProposta == id && q.Aprovado).ValorDisponivelNoLimitador);
        }

        [Fact] // 17: a repository file linked without a required-file type is linked, and keeps no type.
        public void NovoFluxoVinculaAnexoDoRepositorioSemTipoDeAnexoNecessario()
        {
            var p = NovaProposta();
            int idAnexo;
            using (var ctx = new ParceiroRuralContext())
            {
                var anexo = ctx.Anexos.Add(new ParceiroRural.Domain.Anexos.Anexo { IdAssociado = p.IdAssociado, NomeArquivo = "repositorio.pdf", ContentType = "application/pdf", DataCriacao = DateTime.Now });
                ctx.SaveChanges();
                idAnexo = anexo.Id;
            }
            Ok(_p.PostJson("api/NovasPropostas/VincularAnexo", new { IdProposta = p.Id, IdAnexo = idAnexo }));
            using (var ctx = new ParceiroRuralContext())
            {
                Assert.True(ctx.PropostaAnexos.Any(q => q.IdProposta == p.Id && q.IdAnexo == idAnexo));
                Assert.Null(ctx.Anexos.Find(idAnexo).IdAnexoNecessario);
            }
        }

        // NovaProposta/Editar opens only once every required-attachment type has a record and a loan type has enquadramento and
        // finalidade (else it sends to NovaProposta/Erro): what is missing is added for the call and removed after.
        private static void ComNovoFluxoConfigurado(int idTipo, Action acao)
        {
            List<AnexoNecessario> novos;
            using (var ctx = new ParceiroRuralContext())
            {
                var tipo = ctx.TiposDeEmprestimo.Find(idTipo);
                tipo.Enquadramento = Enquadramento.Demais;
                tipo.FinalidadeDoTipoDeEmprestimo = FinalidadeDoTipoDeEmprestimo.CapitalDeGiro;
                var cadastrados = ctx.AnexosNecessarios.Where(q => q.Tipo != null && (q.LocalUso == LocalDeUso.Garantia || q.LocalUso == LocalDeUso.Proposta)).Select(q => q.Tipo.Value).ToList();
                novos = Enum.GetValues(typeof(TipoDeAnexoNecessario)).Cast<TipoDeAnexoNecessario>().Except(cadastrados)
                    .Select(t => ctx.AnexosNecessarios.Add(new AnexoNecessario { Descricao = "Teste " + t, LocalUso = LocalDeUso.Proposta, Tipo = t })).ToList();
                ctx.SaveChanges();
            }
            try { acao(); }
            finally
            {
                using (var ctx = new ParceiroRuralContext())
                {
                    var tipo = ctx.TiposDeEmprestimo.Find(idTipo);
                    tipo.Enquadramento = null;
                    tipo.FinalidadeDoTipoDeEmprestimo = null;
                    ctx.AnexosNecessarios.RemoveRange(novos.Select(a => ctx.AnexosNecessarios.Find(a.Id)).ToList());
                    ctx.SaveChanges();
                }
            }
        }

        [Fact] // 18
        public void DetalhesEHistoricoMostramAPropostaESeuHistorico()
        {
            var p = NovaProposta();
            _p.PostJson("api/Propostas/Checkout/" + p.Id, new { });
            var detalhes = _p.Get("Proposta/Details/" + p.Id);
            Tem("<h1>Proposta " + p.Id + "</h1>", detalhes);
            Tem(p.Nome, detalhes);
            Tem("Histórico da proposta " + p.Id, _p.Get("Proposta/Historico/" + p.Id));
            Tem("<table>", _p.Get("Proposta/HistoricoRetorno/" + p.Id));
            var analisada = NovaProposta(StatusDaProposta.AnaliseSureg, ComAnaliseSureg);
            Tem("Anexos reprovados e devolvidos", _p.Get("Proposta/AnexosReprovadosEDevolvidos/" + analisada.Id));
        }

        [Fact] // 19
        public void ImprimeOParecerEmDoc()
        {
            var p = NovaProposta(StatusDaProposta.Edicao, ComAnaliseSureg);
            var doc = Bruto("Proposta/ParecerImpresso/" + p.Id);
            Assert.True(doc.Content.Headers.ContentType.MediaType == "application/msword", Plano(doc.Content.ReadAsStringAsync().Result));
            Assert.Equal("PK", System.Text.Encoding.ASCII.GetString(doc.Content.ReadAsByteArrayAsync().Result, 0, 2));
        }

        [Fact] // 19
        public void ImprimeAPropostaEmPdf()
        {
            var pdf = Bruto("Proposta/Imprimir/" + NovaProposta().Id);
            Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(pdf.Content.ReadAsByteArrayAsync().Result.Take(4).ToArray()));
        }

        [Fact] // 20
        public void CheckoutBloqueiaECheckinLibera()
        {
            var p = NovaProposta();
            Ok(_p.PostJson("api/Propostas/Checkout/" + p.Id, new { }));
            Assert.Equal(IdDoColaborador, Ler(p.Id, q => q.IdColaboradorCheckout));
            Ok(_p.PostJson("api/Propostas/Checkin/" + p.Id, new { }));
            Assert.Null(Ler(p.Id, q => q.IdColaboradorCheckout));

            // The screen's checkout opens the analysis screen of the proposal's stage.
            var emAnalise = NovaProposta(StatusDaProposta.AnaliseSureg);
            HttpResponseMessage checkout = null;
            ComPerfil(TipoDeUsuario.AnalistaSureg, () => checkout = Bruto("Proposta/Checkout/" + emAnalise.Id));
            Assert.EndsWith("/Proposta/AnaliseSureg/" + emAnalise.Id, checkout.Headers.Location.OriginalString);
            Assert.Equal(IdDoColaborador, Ler(emAnalise.Id, q => q.IdColaboradorCheckout));
        }

        [Fact] // 21
        public void EncaminhaParaASuregMasNaoComJurosAbaixoDoMinimo()
        {
            var p = NovaProposta();
            Ok(_p.PostJson("api/Propostas/EncaminharParaSureg/" + p.Id, new { }));
            Assert.Equal(StatusDaProposta.AnaliseSureg, Ler(p.Id, q => q.Status));

            var baixo = NovaProposta(StatusDaProposta.Edicao, (q, c) => { q.TipoDeEmprestimo.JurosLivre = true; q.TipoDeEmprestimo.JurosMinimo = 5; q.Juros = 2; });
            var recusa = _p.PostJson("api/Propostas/EncaminharParaSureg/" + baixo.Id, new { });
            Assert.False((bool)recusa["Status"]);
            Assert.Equal("O juros aplicado para essa proposta está abaixo do permitido", (string)recusa["Message"]);
            Assert.Equal(StatusDaProposta.Edicao, Ler(baixo.Id, q => q.Status));
        }

        [Fact] // 22
        public void CancelaEExcluiAProposta()
        {
            var p = NovaProposta();
            Ok(_p.PostJson("api/Propostas/Cancelar/" + p.Id, new { }));
            Assert.Equal(StatusDaProposta.Cancelado, Ler(p.Id, q => q.Status));
            var q2 = NovaProposta();
            Ok(_p.PostJson("api/Propostas/AlterarPrioridade/" + q2.Id, new { }));
            Assert.True(Ler(q2.Id, q => q.Prioridade));
            Ok(_p.Delete("api/Propostas/" + q2.Id));
            // The legacy action answers its success (Json(null) threw after deleting).
            var legado = NovaProposta();
            Ok(_p.PostJson("Proposta/_Delete/" + legado.Id, new { }));
            using (var ctx = new ParceiroRuralContext()) Assert.False(ctx.Propostas.Any(q => q.Id == legado.Id));

            var original = NovaProposta();
            var duplicar = Bruto("Proposta/Duplicar/" + original.Id);
            Assert.Equal(302, (int)duplicar.StatusCode);
            var idCopia = int.Parse(Regex.Match(duplicar.Headers.Location.OriginalString, "Proposta/Create/(\\d+)$").Groups[1].Value);
            Assert.Equal(original.IdAssociado, Ler(idCopia, q => q.IdAssociado));
            ComoCriador(() => Tem("<h1>Proposta " + idCopia + "</h1>", _p.Get("Proposta/Create/" + idCopia)));
        }

        [Fact] // 22: the legacy cancel (Proposta/Cancelar) records the cancellation in the proposal's history.
        public void CancelamentoPeloMenuAntigoFicaNoHistorico()
        {
            var p = NovaProposta(StatusDaProposta.EdicaoDevolvidoPeloTecnico);
            Banco.AnaliseTecnica(p.Id);
            Assert.Equal(302, (int)Bruto("Proposta/Cancelar/" + p.Id).StatusCode);
            Assert.Equal(StatusDaProposta.Cancelado, Ler(p.Id, q => q.Status));
            Assert.Equal(1L, Banco.Valor("SELECT count(*) FROM historico WHERE idproposta = @p0 AND status = @p1", p.Id, (int)AcaoDaProposta.PropostaCancelada));
        }

        [Fact] // 23
        public void RetomaDaInatividadeEDoAjuste()
        {
            var p = NovaProposta(StatusDaProposta.Edicao, (q, c) => q.DataDeInatividade = DateTime.Now.AddDays(-1));
            Ok(_p.GetJson("api/Propostas/RetormarDaInatividade/" + p.Id));
            Assert.Null(Ler(p.Id, q => q.DataDeInatividade));

            Ok(_p.PostJson("api/Propostas/EncaminharParaAguardandoAjustes", new { Id = p.Id, PrazoDoAjuste = 5 }));
            Assert.Equal(StatusDaProposta.AguardandoAjustesDaContratacao, Ler(p.Id, q => q.Status));
            Ok(_p.GetJson("api/Propostas/RetomarDoAjuste/" + p.Id));
            Assert.Equal(StatusDaProposta.Edicao, Ler(p.Id, q => q.Status));
        }

        [Fact] // 24
        public void GrupoEconomicoDoAssociado()
        {
            var p = NovaProposta(StatusDaProposta.Edicao, (q, c) => q.Avalistas.Add(new Avalista { Nome = "Avalista sem associado", Documento = "12345678909" }));
            var grupo = _p.GetJson($"api/GruposEconomicos/Apresentar/{p.Conta}/{p.Id}");
            Ok(grupo);
            // AtualizarGrupoEconomico then asks the outside Belterel Sydavia service (not configured here); a guarantor without associate gets that far.
            Assert.DoesNotContain("Object reference", (string)_p.GetJson("api/Propostas/AtualizarGrupoEconomico/" + p.Id)["Message"]);
            Tem("Grupo econômico", _p.Get($"GrupoEconomico/Html?contaCorrente={p.Conta}&idProposta={p.Id}"));
        }

        [Fact] // 25
        public void CalculaEMostraACapacidadeDePagamento()
        {
            var p = NovaProposta(StatusDaProposta.Edicao, (q, c) =>
            {
                q.TipoDeEmprestimo.TipoDeRecurso = ParceiroRural.Domain.Gerais.Enums.TipoDeRecurso.Custeio;
                q.CapacidadeDePagamento = new ParceiroRural.Domain.CapacidadesDePagamento.CapacidadeDePagamento { ValorAFinanciar = 1000, FaturamentoMedioMensal = 50000, ReceitaTotalAgropecuaria = 600000 };
            });
            var calculo = _p.PostJson("api/CapacidadesDePagamento/Calcular", new { IdProposta = p.Id, ValorAFinanciar = 1000m, FaturamentoMedioMensal = 50000m, ReceitaTotalAgropecuaria = 600000m, Movimentacoes = new object[0] });
            Ok(calculo);
            Assert.Equal(JTokenType.Boolean, calculo["Data"]["aprovada"].Type);
            Tem("<h1>Capacidade de pagamento</h1>", _p.Get("CapacidadeDePagamento/Visualizar/" + p.Id));
            // Without a capacity (a pre-approved proposal) the page opens too, to calculate and revoke.
            Tem("Revogar pré-aprovado", _p.Get("CapacidadeDePagamento/Visualizar/" + NovaProposta().Id));
        }

        [Fact] // 26
        public void AvalistaSalvoApareceNaListaEDepoisERemovido()
        {
            var p = NovaProposta();
            Ok(_p.PostJson("api/Avalistas", new { IdProposta = p.Id, Nome = "Avalista " + p.Conta, Documento = "12345678909", Patrimonio = 10m, BacenTotal = 1m }));
            var lista = (JArray)_p.GetJson("api/Avalistas/ListarPorProposta/" + p.Id)["Data"];
            var avalista = lista.Single();
            Assert.Equal("Avalista " + p.Conta, (string)avalista["Nome"]);
            Tem("Avalista " + p.Conta, _p.Get("Avalista/ListarPorProposta/" + p.Id));
            Tem("<form", _p.Get("Avalista/DialogForm"));
            Ok(_p.Delete("api/Avalistas/" + (int)avalista["Id"]));
            Assert.Empty((JArray)_p.GetJson("api/Avalistas/ListarPorProposta/" + p.Id)["Data"]);
        }

        [Fact] // 26
        public void GarantiaSalvaApareceNaListaEDepoisERemovida()
        {
            var p = NovaProposta();
            int idTipo;
            using (var ctx = new ParceiroRuralContext())
            {
                var tipo = ctx.TiposDeGarantia.Add(new TipoDeGarantia { Descricao = "Garantia " + p.Conta, Ativo = true, SolicitarGrau = true });
                ctx.SaveChanges();
                idTipo = tipo.Id;
            }
            Ok(_p.PostJson("api/Garantias", new { IdProposta = p.Id, IdTipoGarantia = idTipo, Grau = 1, Reforco = 30, JustificativaGrau = "Primeiro grau" }));
            var garantia = ((JArray)_p.GetJson("api/Garantias/ListarPorProposta/" + p.Id)["Data"]).Single();
            Assert.Equal("Garantia " + p.Conta, (string)garantia["NomeTipoDeGarantia"]);
            Assert.Equal(30, (int)garantia["Reforco"]);
            Tem("Primeiro grau", _p.Get("Garantia/ListarPorProposta/" + p.Id));
            Tem("name=\"Reforco\"", _p.Get("Garantia/DialogForm"));
            Ok(_p.Delete("api/Garantias/" + (int)garantia["Id"]));
            Assert.Empty((JArray)_p.GetJson("api/Garantias/ListarPorProposta/" + p.Id)["Data"]);
        }

        [Fact] // 27
        public void SeguroDoBemEContratado()
        {
            var p = NovaProposta(StatusDaProposta.Edicao, ComAnaliseSureg);
            Tem("Seguro do bem - proposta " + p.Id, _p.Get("InformacaoDeSeguro/Index/" + p.Id));
            Ok(_p.PutJson("api/InformacoesDeSeguro/ContratarSeguro/" + p.Id, new { }));
            using (var ctx = new ParceiroRuralContext())
                Assert.Equal(DateTime.Today, ctx.AnalisesSureg.Single(q => q.IdProposta == p.Id).DataDeContratacaoDoSeguro);

            var semAnalise = _p.PutJson("api/InformacoesDeSeguro/ContratarSeguro/" + NovaProposta().Id, new { });
            Assert.False((bool)semAnalise["Status"]);
            Assert.Equal("Não foi possível contratar esse seguro.", (string)semAnalise["Message"]);
        }

        [Fact] // 28
        public void OfertaProntaDisponivelPodeSerSolicitada()
        {
            var p = NovaProposta(StatusDaProposta.Edicao, (q, c) => { ComAnaliseSureg(q, c); q.OfertasProntas.Add(new ParceiroRural.Domain.OfertasProntas.OfertaPronta { TipoDeEmprestimo = q.TipoDeEmprestimo }); });
            var html = _p.Get("OfertaPronta/Solicitar/" + p.Id);
            Tem("Solicitar oferta pronta - proposta " + p.Id, html);
            // As imported, the offer isn't released: the page forwards it to the agency by the offer's id, then it is requested.
            int idOferta;
            using (var ctx = new ParceiroRuralContext()) idOferta = ctx.OfertasProntas.Single(q => q.IdProposta == p.Id).Id;
            Tem("api/OfertasProntas/EncaminharParaAgencia/" + idOferta, html);
            Ok(_p.GetJson("api/OfertasProntas/EncaminharParaAgencia/" + idOferta));
            // The request ends on Mono's TransactionScope error (README, known limits) after storing the new proposal.
            _p.Enviar(HttpMethod.Get, "api/OfertasProntas/Solicitar/" + p.Id);
            int solicitada;
            using (var ctx = new ParceiroRuralContext()) solicitada = ctx.Propostas.Single(q => q.IdDaPropostaOriginal == p.Id && q.Status == StatusDaProposta.OfertaProntaComAnexoPendenteNaAgencia).Id;
            // Its details link the offer page, which finishes it.
            Tem("href=\"/OfertaPronta/Index/" + solicitada + "\"", _p.Get("Proposta/Details/" + solicitada));
            Tem("api/OfertasProntas/Finalizar/" + solicitada, _p.Get("OfertaPronta/Index/" + solicitada));
            Ok(_p.GetJson("api/OfertasProntas/Finalizar/" + solicitada));
            Assert.Equal(StatusDaProposta.OfertaProntaEfetivada, Ler(solicitada, q => q.Status));
            // Without an available offer the page sends back to the dashboard.
            Assert.Equal(302, (int)Bruto("OfertaPronta/Solicitar/" + NovaProposta().Id).StatusCode);
        }

        [Fact] // 29
        public void RenovacaoSimplificadaMostraAPaginaEAListaTrazOsNomes()
        {
            Tem("<h1>Renovação simplificada</h1>", _p.Get("RenovacaoSimplificada/Index"));
            var p = NovaProposta();
            using (var ctx = new ParceiroRuralContext())
            {
                ctx.RenovacoesSimplificadas.Add(new RenovacaoSimplificada { IdAssociado = p.IdAssociado, Data = DateTime.Now, TipoDeCultura = new ParceiroRural.Domain.TiposDeCultura.TipoDeCultura { Descricao = "Cultura " + p.Conta, UnidadeMedida = "sc", Ativo = true } });
                ctx.SaveChanges();
            }
            JToken lista = null;
            ComoCriador(() => lista = _p.GetJson("api/RenovacoesSimplificadas?Start=0&Number=10&Search=" + p.Conta));
            var renovacao = ((JArray)lista["Collection"]).Single();
            Assert.Equal(p.Nome, (string)renovacao["NomeDoAssociado"]);
            Assert.Equal(p.Conta, (string)renovacao["ContaCorrenteDoAssociado"]);
            Assert.Equal("Cultura " + p.Conta, (string)renovacao["NomeDoTipoDeCultura"]);
            Assert.False(string.IsNullOrEmpty((string)renovacao["NomeDaUnidadeDeAtendimento"]));
        }

        [Fact] // 30
        public void TermoDeQuitacaoAbreATelaDaProposta()
        {
            var p = NovaProposta();
            var tela = _p.Get("TermoDeQuitacao/Create/" + p.Id);
            Tem("Termo de quitação - proposta " + p.Id, tela);
            // The form sends back the print date and the registry entries (here, the row for a new one) that the save writes.
            Tem("name=\"DataDeImpressao\"", tela);
            Tem("name=\"Registros[0].Livro\"", tela);
            // Without a data-entry analysis the form is still prefilled from the associate.
            var termo = _p.GetJson("api/TermosDeQuitacao/" + p.Id);
            Ok(termo);
            Assert.Equal(p.Nome, (string)termo["Data"]["Beneficiario"]["Nome"]);
        }

        [Fact] // 31
        public void RespostaAoInformativoDeCreditoRotativoEGravada()
        {
            var p = NovaProposta();
            Ok(_p.PostJson("api/InformativosDeCreditoRotativo", new { IdProposta = p.Id, Resposta = true }));
            using (var ctx = new ParceiroRuralContext())
                Assert.True(ctx.InformativosDeCreditoRotativo.Single(q => q.IdProposta == p.Id).Resposta);
        }

        [Fact] // 24: each group member shows its newest central-bank figure, not an older one.
        public void GrupoEconomicoMostraOBacenMaisRecenteDoMembro()
        {
            var (p, outro) = (NovaProposta(), NovaProposta());
            var idGrupo = Banco.Valor("INSERT INTO grupoeconomico (nome, numero) VALUES ('Grupo de teste', 1) RETURNING id");
            foreach (var membro in new[] { p, outro })
                Banco.Valor("INSERT INTO grupoeconomicoassociado (idgrupoeconomico, nome, contacorrente) VALUES (@p0, @p1, @p2)", idGrupo, membro.Nome, membro.Conta);
            Banco.Valor(@"INSERT INTO bacen (documento, bacentotal, bacencusteioate360, bacenacimade360, datadeatualizacao)
 VALUES (@p0, 100, 0, 0, '2020-01-01'), (@p0, 250, 0, 0, '2024-01-01')", outro.Conta);
            var membros = _p.GetJson($"api/GruposEconomicos/Apresentar/{p.Conta}")["Data"]["Associados"];
            Assert.Equal(250m, membros.Single(q => (string)q["ContaCorrente"] == outro.Conta)["BacenTotal"].Value<decimal>());
        }

        [Fact] // 28
        public void OfertaProntaSolicitadaMarcaAOfertaLiberadaQueFoiCopiada()
        {
            // An offer not yet released comes first; the released one, saved after it, is the one requested.
            var p = NovaProposta(StatusDaProposta.Edicao, (q, c) => { ComAnaliseSureg(q, c); q.OfertasProntas.Add(new ParceiroRural.Domain.OfertasProntas.OfertaPronta { TipoDeEmprestimo = q.TipoDeEmprestimo }); });
            using (var ctx = new ParceiroRuralContext())
            {
                ctx.OfertasProntas.Add(new ParceiroRural.Domain.OfertasProntas.OfertaPronta { IdProposta = p.Id, IdTipoDeEmprestimo = p.IdTipo, LiberadoPelaSureg = true });
                ctx.SaveChanges();
            }
            // The request ends on Mono's TransactionScope error (README, known limits) after storing its work.
            _p.Enviar(HttpMethod.Get, "api/OfertasProntas/Solicitar/" + p.Id);
            using (var ctx = new ParceiroRuralContext())
            {
                var ofertas = ctx.OfertasProntas.AsNoTracking().Where(q => q.IdProposta == p.Id).ToList();
                Assert.NotNull(ofertas.Single(q => q.LiberadoPelaSureg).DataDaSolicitacao);
                Assert.Null(ofertas.Single(q => !q.LiberadoPelaSureg).DataDaSolicitacao);
            }
        }
    }
}
