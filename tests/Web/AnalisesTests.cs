using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Npgsql;
using ParceiroRural.Domain.Propostas.Enums;
using Xunit;

namespace Tests.Web
{
    /// <summary>The rows the jobs of sections 5-7 need (proposal, member, loan type), written straight to the program's database.</summary>
    internal static class Banco
    {
        public static object Valor(string sql, params object[] valores)
        {
            using (var conexao = new NpgsqlConnection(Tests.SqlServerStandIn.BancoDeTestes.Conexao))
            using (var comando = new NpgsqlCommand("SET search_path = dbo, public; " + sql, conexao))
            {
                for (int i = 0; i < valores.Length; i++) comando.Parameters.AddWithValue("p" + i, valores[i]);
                conexao.Open();
                return comando.ExecuteScalar();
            }
        }

        public static int Status(int idProposta) => Convert.ToInt32(Valor("SELECT status FROM proposta WHERE id = @p0", idProposta));

        /// <summary>A proposal of a new member (unit 1, created by the admin) in the given status.</summary>
        public static int NovaProposta(StatusDaProposta status)
        {
            var idTipo = Valor("SELECT id FROM tipoemprestimo WHERE descricao = 'Tipo de teste (jobs3)'") ?? Valor(@"INSERT INTO tipoemprestimo (descricao, jurosanual, juros,
 jurosinadimplencia, prazo, tipoderecurso, tipoderecursoparaapresentacaonacontratacao, ativo, excluido, necessitaautorizacaopagamentoinsumos, usadonocadastrodeprodutividade,
 podeacionarproagro, bndespessoajuridica, solicitarcultura, solicitaranalisetecnica, pronamp, pronaf, renovacaosimplificada, ceduladeprodutorruraljuridica, validarregradomcr,
 juroslivre, monitorarprazoparaliberaroperacao, podeautomatizar, tipodeoperacao, deveenviaremailparaautomacao)
 VALUES ('Tipo de teste (jobs3)', 0, 1, 1, 12, 1, 1, 1, 0, 0, 0, 1, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 4, 0) RETURNING id");
            var documento = DateTime.Now.Ticks.ToString().Substring(7);
            var idAssociado = Valor(@"INSERT INTO associado (idunidadeatendimento, idcidade, nome, contacorrente, documento, tipodocumento, dataatualizado,
 gostariadereceberinformacoesviasms, tipodeassinatura) VALUES (1, 1, @p0, @p1, @p1, 1, now(), 0, 1) RETURNING id", "Associado de teste " + documento, documento);
            return (int)Valor(@"INSERT INTO proposta (idassociado, idtipoemprestimo, idcolaborador, idunidadeatendimento, valor, status, datacriacao, versao,
 quantidadeunidademedida, temocorrenciaserasa, imprimiusolicitacao, utilizouinsumosmelririo, verifcoupreaprovado, pularfasedotecnico,
 devolverautomaticamenteparaagencia, juros, periodo, fluxonovo, recursoserautilizadoparafazermanutencaodeanimaisexistentes, datadoultimostatus, prioridade)
 VALUES (@p0, @p1, 1, 1, 1000, @p2, now(), 1, 0, 0, 0, 0, 0, 0, 0, 1, 12, 0, 0, now(), 0) RETURNING id", idAssociado, idTipo, (int)status);
        }

        public static void AnaliseSureg(int idProposta) => Valor(@"INSERT INTO analisesureg (idproposta, versao, idcolaborador, datacriacao, bempassiveldeseguro,
 valororcado, valordorecursoproprio, valordaastec, passivelderenovacaosimplificada) VALUES (@p0, 1, 1, now(), 0, 1000, 0, 0, 0)", idProposta);

        public static void AnaliseTecnica(int idProposta) => Valor(@"INSERT INTO analisetecnica (idproposta, versao, datacriacao, empregador, valorfinanciado,
 valorrecursoproprio, valororcado, porcentagemastec, valorastec) VALUES (@p0, 1, now(), 0, 1000, 0, 1000, 0, 0)", idProposta);

        public static void RecursoLiberado(int idProposta) => Valor(@"INSERT INTO recursoliberado (idproposta, prazo, totaldoprojeto, valorliberado, data, operacaofiname)
 VALUES (@p0, 30, 1000, 800, now(), 0)", idProposta);

        public static void Checkout(int idProposta) => Valor("UPDATE proposta SET idcolaboradorcheckout = (SELECT id FROM usuario WHERE login = @p1) WHERE id = @p0", idProposta, Programa.Login);

        /// <summary>Runs the action with the signed-in user holding the given profile for its duration.</summary>
        public static void ComPerfil(int tipo, Action acao)
        {
            var id = Valor("INSERT INTO colaboradorperfil (idcolaborador, tipousuario) SELECT id, @p1 FROM usuario WHERE login = @p0 RETURNING id", Programa.Login, tipo);
            try { acao(); }
            finally { Valor("DELETE FROM colaboradorperfil WHERE id = @p0", id); }
        }
    }

    [Collection(Programa.Colecao)]
    public sealed class AnalisesTests
    {
        private readonly Programa _p;
        public AnalisesTests(Programa p) { _p = p; }

        private void Pagina(string caminho, int id)
        {
            var html = _p.Get(caminho + id);
            Assert.True(html.Contains($"proposta {id}</h1>"), System.Text.RegularExpressions.Regex.Replace(html.Substring(Math.Max(0, html.Length - 1500)), "<[^>]+>|\\s+", " "));
        }

        private void NovaMatricula(int id) => Assert.True(_p.PostJson("api/AnalisesTecnicaMatricula", new { IdAnaliseTecnica = id, AreaFinanciada = 10m, Tipo = 1,
            Matricula = new { Numero = "M" + id, IdCidade = 1, AreaTotal = 50m,
                IdOficio = (int)Banco.Valor("INSERT INTO oficio (descricao, comarca) VALUES (@p0, 1) RETURNING id", "Ofício de teste " + id) } })["Status"].Value<bool>());

        // 32: the technician returns the proposal to its creator, but only once it has property registrations.
        [Fact]
        public void AnaliseTecnicaDevolveParaOCriadorSoComMatriculas()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseTecnica);
            Banco.AnaliseTecnica(id);
            var resposta = _p.PostJson("api/AnalisesTecnicas/DevolverParaCriador/" + id, new { });
            Assert.False(resposta["Status"].Value<bool>());
            Assert.Equal((int)StatusDaProposta.AnaliseTecnica, Banco.Status(id));
            NovaMatricula(id);
            resposta = _p.PostJson("api/AnalisesTecnicas/DevolverParaCriador/" + id, new { });
            Assert.True(resposta["Status"].Value<bool>(), resposta.ToString());
            Assert.Equal((int)StatusDaProposta.EdicaoDevolvidoPeloTecnico, Banco.Status(id));
        }

        // 35: the technician returns for editing (Proposta/_DevolverEdicao) a proposal in technical analysis that has no SUREG analysis yet,
        // once the analysis has its observation.
        [Fact]
        public void TecnicoDevolveParaEdicaoPropostaSemAnaliseDaSureg()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseTecnica);
            Banco.AnaliseTecnica(id);
            NovaMatricula(id);
            var tecnico = Banco.Valor("INSERT INTO tecnicoagronomo (idusuario, excluido, gerente) SELECT id, 0, 0 FROM usuario WHERE login = @p0 AND id NOT IN (SELECT idusuario FROM tecnicoagronomo) RETURNING idusuario", Programa.Login);
            try
            {
                Banco.Valor("UPDATE proposta SET idtecnicoagronomo = (SELECT id FROM usuario WHERE login = @p0) WHERE id = @p1", Programa.Login, id);
                // Without the analysis' observation it is refused and stays in technical analysis.
                var resposta = _p.PostJson("Proposta/_DevolverEdicao/" + id + "?X-Requested-With=XMLHttpRequest", new { });
                Assert.Equal("Você deve preencher a observação para devolver a proposta para Gerente/Criador!", resposta["Message"].Value<string>());
                Assert.Equal((int)StatusDaProposta.AnaliseTecnica, Banco.Status(id));
                Banco.Valor("UPDATE analisetecnica SET observacao = 'Corrigir o valor' WHERE idproposta = @p0", id);
                resposta = _p.PostJson("Proposta/_DevolverEdicao/" + id + "?X-Requested-With=XMLHttpRequest", new { });
                Assert.True(resposta["Status"].Value<bool>(), resposta.ToString());
                Assert.Equal((int)StatusDaProposta.EdicaoDevolvidoPeloTecnico, Banco.Status(id));
            }
            finally
            {
                Banco.Valor("UPDATE proposta SET idtecnicoagronomo = NULL WHERE id = @p0", id);
                if (tecnico != null) Banco.Valor("DELETE FROM tecnicoagronomo WHERE idusuario = @p0", tecnico);
            }
        }

        // 32: only the proposal's technician may open the analysis; the admin goes back to the dashboard.
        [Fact]
        public void AnaliseTecnicaSoAbreParaOTecnico()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseTecnica);
            Assert.DoesNotContain($"proposta {id}</h1>", _p.Get("AnaliseTecnica/Create/" + id));
        }

        // 33
        [Fact]
        public void MatriculaSalvaEListadaNaProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseTecnica);
            Banco.AnaliseTecnica(id);
            NovaMatricula(id);
            var matricula = _p.GetJson("api/AnalisesTecnicaMatricula/ListarPorProposta/" + id)["Data"].Single();
            Assert.Equal("M" + id, matricula["Matricula"]["Numero"].Value<string>());
            Assert.Equal(10m, matricula["AreaFinanciada"].Value<decimal>());
        }

        // 34
        [Fact]
        public void AnaliseDaSuregAbreAProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            Pagina("AnaliseSureg/Index/", id);
            // The insured-asset answer is chosen on the screen (approval refuses a proposal without it).
            Assert.Contains("<select name=\"BemPassivelDeSeguro\">", _p.Get("AnaliseSureg/Index/" + id));
            // Its attachments list names each attachment's required document.
            Banco.AnaliseSureg(id);
            var idAnexo = Banco.Valor("INSERT INTO anexo (idanexonecessario, nomearquivo, datacriacao) VALUES (@p0, 'a.pdf', now()) RETURNING id", AnexosTests.NovoAnexoNecessario("Necessário " + id));
            Banco.Valor("INSERT INTO analisesureganexo (idanalisesureg, idanexo, status) VALUES (@p0, @p1, 3)", id, idAnexo);
            Assert.Equal("Necessário " + id, (string)_p.GetJson("api/AnalisesSuregAnexo/ListarPorProposta/" + id)["Data"].Single()["DescricaoDoAnexoNecessario"]);
        }

        // 34: saving the analysis with an attachment marked pending but no pending type chosen is refused with a message asking for the type.
        [Fact]
        public void AnaliseDaSuregComAnexoPendenteSemTipoPedeOTipoDePendencia()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            Banco.Checkout(id);
            var idAnexo = Banco.Valor("INSERT INTO anexo (idanexonecessario, nomearquivo, datacriacao) VALUES (@p0, 'a.pdf', now()) RETURNING id", AnexosTests.NovoAnexoNecessario("Necessário " + id));
            var analise = new
            {
                Id = id, Valor = 1000m, Juros = 1m, Periodo = 12, BemPassivelDeSeguro = 1, PassivelDeRenovacaoSimplificada = 1,
                TipoDeEmprestimo = new { Id = Banco.Valor("SELECT idtipoemprestimo FROM proposta WHERE id = @p0", id) },
                CapacidadeDePagamento = new { ValorAFinanciar = 1000m, ConsiderarEncargos = true, Movimentacoes = new object[0] },
                Anexos = new[] { new { Id = idAnexo, Status = (int)ParceiroRural.Domain.AnalisesSureg.Enums.StatusDoAnexo.Pendencia, Motivo = "Ilegível", Respostas = new object[0] } },
                Parcelas = new object[0], Assinantes = new object[0], Avalistas = new object[0], Hipotecas = new object[0], IdsSistemasDeProducao = new int[0], MotivosDeDevolucao = new object[0]
            };
            var resposta = JObject.Parse(_p.Enviar(System.Net.Http.HttpMethod.Post, "api/AnalisesSureg", new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(analise), System.Text.Encoding.UTF8, "application/json")).Content.ReadAsStringAsync().Result);
            Assert.False(resposta["Status"].Value<bool>());
            Assert.Equal("Selecione o tipo de pendência do anexo a.pdf!", resposta["Message"].Value<string>());
            Assert.Null(Banco.Valor("SELECT id FROM pendenciaanexo WHERE idanexo = @p0", idAnexo));
        }

        // 35: the SUREG cannot return a proposal for editing without an opinion or a returned attachment and a reason.
        [Fact]
        public void SuregNaoDevolveParaEdicaoSemParecerNemMotivo()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            Banco.AnaliseSureg(id);
            Banco.Checkout(id);
            var resposta = _p.PostJson("api/Propostas/DevolverParaEdicao/" + id, new { });
            Assert.False(resposta["Status"].Value<bool>());
            Assert.Contains("motivo de devolu", resposta["Message"].Value<string>());
            Assert.Equal((int)StatusDaProposta.AnaliseSureg, Banco.Status(id));
        }

        // 35: sending a proposal that never had a technical analysis back to it is refused with a message.
        [Fact]
        public void SuregNaoDevolveParaAnaliseTecnicaSemAnaliseTecnica()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            Banco.AnaliseSureg(id);
            Banco.ComPerfil(4, () =>
            {
                Assert.True(_p.PostJson("api/Propostas/Checkout/" + id, new { })["Status"].Value<bool>());
                var resposta = _p.PostJson("Proposta/_DevolverParaAnaliseTecnica/" + id + "?X-Requested-With=XMLHttpRequest", new { });
                Assert.Equal("Essa proposta não passou pela análise técnica!", resposta["Message"].Value<string>());
            });
            Assert.Equal((int)StatusDaProposta.AnaliseSureg, Banco.Status(id));
        }

        // 36
        [Fact]
        public void AnaliseDoCoordenadorAbreAProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AlcadaCoordenador);
            Banco.AnaliseSureg(id);
            Pagina("AnaliseCoordenador/Index/", id);
        }

        // 37: the data-entry screen opens with the proposal's current findings selected, so saving a new one sends them back too.
        [Fact]
        public void CelulaDeDigitacaoAbreAProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao);
            Banco.AnaliseSureg(id);
            var idApontamento = Banco.Valor("INSERT INTO apontamento (nome) VALUES (@p0) RETURNING id", "Apontamento de teste " + id);
            Banco.Valor("INSERT INTO propostaapontamento (idproposta, idapontamento) VALUES (@p0, @p1)", id, idApontamento);
            Pagina("AnaliseCelulaDigitacao/Index/", id);
            Assert.Contains($"<option value=\"{idApontamento}\" selected", _p.Get("AnaliseCelulaDigitacao/Index/" + id));
        }

        // 37: the data-entry screen stores the SIAC number and due date, and then the operation is registered.
        [Fact]
        public void CedulaSiacComVencimentoPermiteCadastrarAOperacao()
        {
            var id = Banco.NovaProposta(StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao);
            Banco.AnaliseSureg(id);
            Banco.Valor("INSERT INTO analiseceluladigitacao (idproposta, datacriacao, idcolaborador, necessariocontratacaomanual) VALUES (@p0, now(), 1, 0)", id);
            Assert.True(_p.PostJson("api/Propostas/AtualizarCedulaSiac", new { Id = id, NumeroCedulaSiac = "S" + id, VencimentoCedulaSiac = DateTime.Today.AddYears(1) })["Status"].Value<bool>());
            Banco.ComPerfil(5, () =>
            {
                Assert.True(_p.PostJson("api/Propostas/Checkout/" + id, new { })["Status"].Value<bool>());
                Assert.True(_p.PostJson("Proposta/_OperacaoCadastrada/" + id + "?X-Requested-With=XMLHttpRequest", new { })["Status"].Value<bool>());
            });
            Assert.Equal((int)StatusDaProposta.CelulaDigitacaoAguardandoAprovacaoDeCredito, Banco.Status(id));
        }

        // 38: a released kit whose single file was printed is concluded (version 1: KitConcluido); without the print it is refused.
        [Fact]
        public void KitLiberadoEImpressoEConcluido()
        {
            var id = Banco.NovaProposta(StatusDaProposta.KitLiberado);
            Banco.Valor("INSERT INTO kit (idproposta, idcolaborador, data, versao, datakitliberado) VALUES (@p0, 1, now(), 1, now())", id);
            Assert.False(_p.GetJson("api/Kits/Concluir/" + id)["Status"].Value<bool>());
            Banco.Valor("UPDATE kit SET dataimpresso = now() WHERE idproposta = @p0", id);
            var resposta = _p.GetJson("api/Kits/Concluir/" + id);
            Assert.True(resposta["Status"].Value<bool>(), resposta.ToString());
            Assert.Equal((int)StatusDaProposta.KitConcluido, Banco.Status(id));
        }

        // 39
        [Fact]
        public void CelulaDeFormalizacaoAbreAProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao);
            Pagina("AnaliseCelulaFormalizacao/Index/", id);
            // 38: this screen leads to the kit's attachments page, where Proposta/Kit's POST returns.
            Assert.Contains($"href=\"/Proposta/Kit/{id}\"", _p.Get("AnaliseCelulaFormalizacao/Index/" + id));
            Assert.Contains("name=\"Anexo\"", _p.Get("Proposta/Kit/" + id));
        }

        // 39: the formalisation documents are listed with their file, document type and analyst.
        [Fact]
        public void Job39_DocumentosDaFormalizacaoListamArquivoDocumentoEAnalista()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao);
            Banco.Valor("INSERT INTO preformalisticabndes (idproposta, idusuario, data, valor, finame, temrecurso) VALUES (@p0, 1, now(), 1000, 0, 0)", id);
            _p.PostJson("api/AnexosNecessarios", new { Descricao = "Contrato social " + id, Ativo = true, Ordem = 1,
                LocalUso = ParceiroRural.Domain.AnexosNecessarios.Enums.LocalDeUso.DocumentoParaFormalizacao });
            var idNecessario = CadastrosTests.Lista(_p.GetJson("api/AnexosNecessarios?Start=0&Number=10&Search=Contrato social " + id)).Single()["Id"].Value<int>();
            // The upload stores its rows, then ends on Mono's TransactionScope error (README, known limits).
            _p.PostJson("api/AnalisesCelulaFormalizacao/SalvarEnvioDeDocumentosDaFormalizacao", new { IdProposta = id, Anexos = new[] {
                new { IdAnexoNecessario = idNecessario, NomeArquivo = "contrato.pdf", ContentType = "application/pdf", Base64 = Convert.ToBase64String(new byte[] { 37, 80, 68, 70 }) } } });
            var documento = _p.GetJson("api/DocumentosDaFormalizacaoAnexo/ListarPorProposta/" + id)["Data"].Single();
            Assert.Equal("contrato.pdf", (string)documento["NomeDoArquivo"]);
            Assert.Equal("Contrato social " + id, (string)documento["NomeDoAnexoNecessario"]);
            _p.PostJson("api/DocumentosDaFormalizacaoAnexo", new[] { new { Id = (int)documento["Id"], IdPreFormalisticaBndes = id,
                IdUsuarioQueAnexou = (int)documento["IdUsuarioQueAnexou"], IdAnexo = (int)documento["IdAnexo"], Status = 2, Parecer = "Conferido" } });
            Assert.Equal((string)Banco.Valor("SELECT nome FROM usuario WHERE login = @p0", Programa.Login),
                (string)_p.GetJson("api/DocumentosDaFormalizacaoAnexo/ListarTodosPorProposta/" + id)["Data"].Single()["NomeDoAnalista"]);
        }

        // 39: a kit released for e-signature only gets a kit of its own.
        [Fact]
        public void KitSoPorAssinaturaEletronicaELiberado()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoLiberacaoDoKit);
            Banco.ComPerfil(6, () =>
            {
                var resposta = _p.PostJson("api/AnalisesCelulaFormalizacao/LiberarKit", new { IdProposta = id, KitAssinaturaEletronica = true });
                Assert.True(resposta["Status"].Value<bool>(), resposta.ToString());
            });
            Assert.Equal((int)StatusDaProposta.AguardandoAssinaturaEletronica, Banco.Status(id));
            Assert.NotNull(Banco.Valor("SELECT datakitliberado FROM kit WHERE idproposta = @p0", id));
        }

        // 39: a release without a flow answers its message (not an HTTP error).
        [Fact]
        public void KitSemFluxoNaoELiberado()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoLiberacaoDoKit);
            var resposta = _p.PostJson("api/AnalisesCelulaFormalizacao/LiberarKit", new { IdProposta = id });
            Assert.Equal("É necessário selecionar um fluxo para o kit percorrer", resposta["Message"].Value<string>());
            Assert.Equal((int)StatusDaProposta.AguardandoLiberacaoDoKit, Banco.Status(id));
        }

        // 39: the printed BNDES kit sends the proposal on to the branch's formalisation documents.
        [Fact]
        public void KitBndesImpressoAguardaDocumentosDaFormalizacao()
        {
            var id = Banco.NovaProposta(StatusDaProposta.KitPendenteDeAssinatura);
            Banco.Valor("INSERT INTO preformalisticabndes (idproposta, idusuario, data, valor, finame, temrecurso) VALUES (@p0, 1, now(), 1000, 0, 0)", id);
            Banco.Valor("INSERT INTO kit (idproposta, idcolaborador, data, versao, datakitliberado) VALUES (@p0, 1, now(), 1, now())", id);
            Assert.Contains("/Kit/AtualizarParaKitImpresso/" + id + "?url=Proposta%2FDetails%2F" + id, _p.Get("AnaliseCelulaFormalizacao/Index/" + id));
            _p.Get("Kit/AtualizarParaKitImpresso/" + id + "?url=Dashboard");
            Assert.Equal((int)StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao, Banco.Status(id));
            Assert.NotNull(Banco.Valor("SELECT dataimpresso FROM kit WHERE idproposta = @p0", id));
        }

        // 40: the screen sends the findings it renders with the new one, so a second finding keeps the first; then the kit's formalisation.
        [Fact]
        public void PrimeiraAnaliseNaGopEncaminhaParaFormalizacaoDoKit()
        {
            var id = Banco.NovaProposta(StatusDaProposta.BndesPrimeiraAnaliseNaGop);
            Banco.Valor("INSERT INTO preformalisticabndes (idproposta, idusuario, data, valor, finame, temrecurso) VALUES (@p0, 1, now(), 1000, 0, 0)", id);
            Assert.True(_p.PostJson("api/ApontamentosDaPrimeiraAnaliseNaGopBndes", new[] { new { IdPreFormalisticaBndes = id, Parecer = "Primeiro" } })["Status"].Value<bool>());
            var html = _p.Get("PrimeiraAnaliseNaGopBndes/Index/" + id);
            Assert.Contains("<th data-campo=\"Data\">", html); // the attachments list shows a member its API answers
            var idPrimeiro = Convert.ToInt32(Banco.Valor("SELECT id FROM apontamentodaprimeiraanalisenagopbndes WHERE idpreformalisticabndes = @p0", id));
            Assert.Contains($"name=\"Apontamentos[0].Id\" value=\"{idPrimeiro}\"", html);
            Assert.Contains("name=\"Apontamentos[1].Parecer\"", html);
            Assert.True(_p.PostJson("api/ApontamentosDaPrimeiraAnaliseNaGopBndes", new object[] {
                new { Id = idPrimeiro, IdPreFormalisticaBndes = id, IdUsuarioQueApontou = 1, Parecer = "Primeiro", Data = DateTime.Today },
                new { Id = 0, IdPreFormalisticaBndes = id, IdUsuarioQueApontou = 0, Parecer = "Segundo", Data = DateTime.MinValue } })["Status"].Value<bool>());
            var lista = _p.GetJson("api/ApontamentosDaPrimeiraAnaliseNaGopBndes/ListarPorProposta/" + id);
            Assert.Equal(2, (lista is JArray ? lista : lista["Data"]).Count());
            Assert.True(_p.GetJson("api/PrimeirasAnalisesNaGopBndes/EncaminharParaFormalizacaoDoKit/" + id)["Status"].Value<bool>());
            Assert.Equal((int)StatusDaProposta.AguardandoLiberacaoDoKitAposPreFormalisticaBndes, Banco.Status(id));
            Assert.False(_p.GetJson("api/PrimeirasAnalisesNaGopBndes/EncaminharParaFormalizacaoDoKit/" + id)["Status"].Value<bool>());
        }

        // 41
        [Fact]
        public void SegundaAnaliseNaGopEnviaParaAguardandoLiberacao()
        {
            var id = Banco.NovaProposta(StatusDaProposta.BndesSegundaAnaliseNaGop);
            Pagina("SegundaAnaliseNaGopBndes/Index/", id);
            Assert.True(_p.GetJson("api/SegundasAnalisesNaGopBndes/EnviarParaAguardandoLiberacao/" + id)["Status"].Value<bool>());
            Assert.Equal((int)StatusDaProposta.PreFormalisticaFinalizada, Banco.Status(id));
        }

        // 42: the release is stored and read back; a change of term made on the screen records its reason with the previous term.
        [Fact]
        public void RecursoLiberadoESalvoELido()
        {
            var id = Banco.NovaProposta(StatusDaProposta.PreFormalisticaFinalizada);
            _p.PostJson("api/RecursosLiberados", new { IdProposta = id, Prazo = 30, TotalDoProjeto = 1000m, ValorLiberado = 800m, Data = DateTime.Today });
            Assert.Contains($"name=\"HistoricosDoRecursoLiberado[0].Parecer\"", _p.Get("AnaliseCelulaFormalizacao/Index/" + id));
            _p.PostJson("api/RecursosLiberados", new { IdProposta = id, Prazo = 45, TotalDoProjeto = 1000m, ValorLiberado = 800m, Data = DateTime.Today,
                HistoricosDoRecursoLiberado = new[] { new { Parecer = "Prorrogado" } } });
            var lido = _p.GetJson("api/RecursosLiberados/" + id);
            Assert.Equal(800m, (lido["Data"] ?? lido)["ValorLiberado"].Value<decimal>());
            Assert.Equal(30, (lido["Data"] ?? lido)["HistoricosDoRecursoLiberado"].Single()["Prazo"].Value<int>());
        }

        // 43: the agency sends the checklist, the formalisation cell opens its analysis.
        [Fact]
        public void ChecklistPosEnviadoVaiParaAnaliseDeLiberacao()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoEnvioDoChecklist);
            Banco.RecursoLiberado(id);
            Assert.True(_p.GetJson("api/EnviosDoChecklistPos/EncaminharParaAnaliseDeLiberacao/" + id)["Status"].Value<bool>());
            Assert.Equal((int)StatusDaProposta.AnaliseDeLiberacao, Banco.Status(id));
            Pagina("AnaliseChecklistPos/Index/", id);
            Assert.False(_p.GetJson("api/EnviosDoChecklistPos/EncaminharParaAnaliseDeLiberacao/" + id)["Status"].Value<bool>());
        }

        // 43: the cell analyses the checklist in AnaliseDeLiberacao: returned to the branch, sent again, analysed.
        [Fact]
        public void ChecklistPosDevolvidoEAnalisado()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseDeLiberacao);
            Banco.RecursoLiberado(id);
            Assert.True(_p.GetJson("api/AnalisesChecklistPos/DevolverParaAgencia/" + id)["Status"].Value<bool>());
            Assert.Equal((int)StatusDaProposta.AguardandoEnvioDoChecklist, Banco.Status(id));
            Assert.True(_p.GetJson("api/EnviosDoChecklistPos/EncaminharParaAnaliseDeLiberacao/" + id)["Status"].Value<bool>());
            Assert.True(_p.GetJson("api/AnalisesChecklistPos/Analisado/" + id)["Status"].Value<bool>());
            Assert.Equal((int)StatusDaProposta.AnalisadoEAguardandoEnvioAGop, Banco.Status(id));
        }

        // 44: the dossier the branch finished goes into checking when the cell opens it.
        [Fact]
        public void DossieFinalizadoPelaAgenciaEntraEmConferencia()
        {
            var id = Banco.NovaProposta(StatusDaProposta.DossieFinalizadoPelaAgencia);
            Pagina("ConferenciaDossieDigital/Index/", id);
            Assert.Equal((int)StatusDaProposta.ConferenciaDoDossieDigital, Banco.Status(id));
        }

        // 44
        [Fact]
        public void ConferenciaDoDossieDigitalFinalizaAProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.ConferenciaDoDossieDigital);
            Banco.Valor("INSERT INTO historico (idproposta, idusuario, data, tipo, status, ocultarnotimeline) VALUES (@p0, 1, now(), 1, 1, 0)", id);
            Pagina("ConferenciaDossieDigital/Index/", id);
            Assert.True(_p.GetJson("api/ConferenciasDossieDigital/Finalizar/" + id)["Status"].Value<bool>());
            Assert.Equal((int)StatusDaProposta.Finalizado, Banco.Status(id));
            // The opinions list names who checked each attachment.
            Banco.Valor("WITH a AS (INSERT INTO anexo (nomearquivo, datacriacao) VALUES ('d.pdf', now()) RETURNING id) INSERT INTO parecerdoanexododossie (idanexo, idproposta, idcolaborador, status, data) SELECT id, @p0, 1, 2, now() FROM a", id);
            Assert.Equal("Administrador", (string)_p.GetJson("api/PareceresDoAnexoDoDossie/" + id)["Data"].Single()["NomeDoColaborador"]);
        }

        // 45
        [Fact]
        public void RecebimentoDoDossieFisicoAbreAProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.DossieFisicoEnviado);
            Pagina("Proposta/RecebimentoDossieFisico/", id);
        }

        // 37: the credit is approved only with the SIAC data, also in one go from the operation's registration.
        [Fact]
        public void CreditoAprovadoSoComCedulaSiac()
        {
            var id = Banco.NovaProposta(StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao);
            Banco.AnaliseSureg(id);
            Banco.Valor("INSERT INTO analiseceluladigitacao (idproposta, datacriacao, idcolaborador, necessariocontratacaomanual) VALUES (@p0, now(), 1, 0)", id);
            Banco.ComPerfil(5, () =>
            {
                Assert.False(_p.PostJson("Proposta/_CreditoAprovado/" + id + "?X-Requested-With=XMLHttpRequest", new { })["Status"].Value<bool>());
                Assert.Equal((int)StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao, Banco.Status(id));
                Banco.Valor("UPDATE analiseceluladigitacao SET numerocedulasiac = @p1, vencimentocedulasiac = now() + interval '1 year' WHERE idproposta = @p0", id, "S" + id);
                Assert.True(_p.PostJson("Proposta/_CreditoAprovado/" + id + "?X-Requested-With=XMLHttpRequest", new { })["Status"].Value<bool>());
            });
            Assert.Equal((int)StatusDaProposta.AguardandoLiberacaoDoKit, Banco.Status(id));
        }

        // 37: approving the credit of a registered operation keeps who registered it and when.
        [Fact]
        public void CreditoAprovadoMantemQuemCadastrouAOperacao()
        {
            var id = Banco.NovaProposta(StatusDaProposta.CelulaDigitacaoAguardandoAprovacaoDeCredito);
            Banco.AnaliseSureg(id);
            Banco.Valor(@"INSERT INTO analiseceluladigitacao (idproposta, datacriacao, idcolaborador, necessariocontratacaomanual, numerocedulasiac, vencimentocedulasiac,
 idcolaboradorcadastrouoperacao, dataoperacaocadastrada) VALUES (@p0, now(), 1, 0, @p1, now() + interval '1 year', 1, '2026-01-02 10:00')", id, "S" + id);
            Banco.ComPerfil(5, () => Assert.True(_p.PostJson("Proposta/_CreditoAprovado/" + id + "?X-Requested-With=XMLHttpRequest", new { })["Status"].Value<bool>()));
            Assert.Equal((int)StatusDaProposta.AguardandoLiberacaoDoKit, Banco.Status(id));
            Assert.Equal("1 2026-01-02 10:00", Banco.Valor("SELECT idcolaboradorcadastrouoperacao || ' ' || to_char(dataoperacaocadastrada, 'YYYY-MM-DD HH24:MI') FROM analiseceluladigitacao WHERE idproposta = @p0", id));
        }

        // 35: a SUREG return for editing ties the regional analysis to the snapshot of the returned version.
        [Fact]
        public void SuregDevolveParaEdicaoEVinculaAAnaliseAoHistorico()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            Banco.AnaliseSureg(id);
            Banco.Valor("UPDATE analisesureg SET observacao = 'Corrigir o valor' WHERE idproposta = @p0", id);
            Banco.Checkout(id);
            var resposta = _p.PostJson("api/Propostas/DevolverParaEdicao/" + id, new { });
            Assert.True(resposta["Status"].Value<bool>(), resposta.ToString());
            Assert.Equal((int)StatusDaProposta.EdicaoDevolvidoPelaSureg, Banco.Status(id));
            Assert.Equal(Banco.Valor("SELECT id FROM historicoproposta WHERE idproposta = @p0", id), Banco.Valor("SELECT idhistoricoproposta FROM analisesureg WHERE idproposta = @p0", id));
        }
    }
}
