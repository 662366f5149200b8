using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using ParceiroRural.Domain.Propostas.Enums;
using Xunit;

namespace Tests.Web
{
    [Collection(Programa.Colecao)]
    public sealed class AnexosTests
    {
        private readonly Programa _p;
        public AnexosTests(Programa p) { _p = p; }

        internal static int NovoAnexoNecessario(string descricao) => (int)Banco.Valor(@"INSERT INTO anexonecessario (descricao, localuso, multiplo,
 solicitaremissaoaocadastrar, solicitarvencimentoaocadastrar, solicitarquandoempregador, solicitarjustificativabacenvencido, obrigatorio, ativo, excluido, ordem,
 obrigatoriopdf, adicionarcodigopropostaquandopdf, enviarduranteintegracao, deveseranexadoaokit, deveseranexadoaokitassinaturaeletronica,
 deveseranexadoaimpressaodopdfcompostodoproagro, visivelnaceluladedigitacao, solicitarvalordacomprovacao, dicaemalertaparadossie, apresentarindividualmentenokit,
 finame, devecopiaraoduplicar, fluxoantigo) VALUES (@p0, 1, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0) RETURNING id", descricao);

        private static int NovoAnexo(int idProposta, int idNecessario, string nome, object idAnexo) => (int)Banco.Valor(@"INSERT INTO anexo (idanexonecessario,
 idassociado, idanexo, nomearquivo, contenttype, datacriacao) SELECT @p0, idassociado, @p1, @p2, 'application/pdf', now() FROM proposta WHERE id = @p3 RETURNING id",
            idNecessario, idAnexo, nome, idProposta);

        // 46: the history of an attachment lists the files it replaced.
        [Fact]
        public void HistoricoDoAnexoMostraOsArquivosAnteriores()
        {
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            var idNecessario = NovoAnexoNecessario("Anexo de teste " + id);
            var idAnexo = NovoAnexo(id, idNecessario, "matricula-nova.pdf", DBNull.Value);
            NovoAnexo(id, idNecessario, "matricula-antiga.pdf", idAnexo);
            var historico = _p.Get("Anexo/VerHistorico/" + idAnexo);
            Assert.Contains("matricula-antiga.pdf", historico);
            Assert.DoesNotContain("matricula-nova.pdf", historico);
        }

        // 47: the answer to a field of a proposal's attachment is saved and read back; the proposal's attachments screen asks for it.
        [Fact]
        public void CampoDinamicoESalvoEListadoPeloAnexoNecessario()
        {
            var idNecessario = NovoAnexoNecessario("Anexo com campo " + DateTime.Now.Ticks);
            _p.PostJson("api/Campos", new { IdAnexoNecessario = idNecessario, TipoDeCampo = 1, Nome = "Área", Ordem = 1, Ativo = true });
            _p.PostJson("api/Campos", new { IdAnexoNecessario = idNecessario, TipoDeCampo = 1, Nome = "Inativo", Ordem = 2, Ativo = false });
            var campo = _p.GetJson("api/Campos/ListarPorAnexoNecessario/" + idNecessario)["Data"].Single();
            Assert.Equal("Área", campo["Nome"].Value<string>());
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            var idAnexo = NovoAnexo(id, idNecessario, "matricula.pdf", DBNull.Value);
            Banco.Valor("INSERT INTO propostaanexo (idproposta, idanexo) VALUES (@p0, @p1)", id, idAnexo);
            Assert.Contains($"data-anexo=\"{idAnexo}\"", _p.Get("PendenciaDeAnexo/Index/" + id));
            _p.PostJson("api/Respostas", new[] { new { Id = 0, IdCampo = campo["Id"].Value<int>(), IdAnexo = idAnexo, Descricao = "12,5 ha" } });
            var respostas = _p.GetJson("api/Respostas/ListarPorProposta/" + id)["Data"];
            Assert.Equal("12,5 ha", respostas.Single(q => q["IdCampo"].Value<int>() == campo["Id"].Value<int>())["Descricao"].Value<string>());
        }

        // 48: an attachment marked as pending on the proposal shows in its pendencies.
        [Fact]
        public void AnexoMarcadoComoPendenteApareceNasPendenciasDaProposta()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AnaliseSureg);
            var idAnexo = NovoAnexo(id, NovoAnexoNecessario("Anexo pendente " + id), "car.pdf", DBNull.Value);
            var idTipo = (int)Banco.Valor("INSERT INTO tipopendencia (descricao, area) VALUES ('Ilegível', 1) RETURNING id");
            Assert.Contains($"proposta {id}</h1>", _p.Get("MarcarPendencia/Index/" + id));
            var campos = new Dictionary<string, string> { ["Id"] = id.ToString(), ["TipoPendencia_" + idAnexo] = idTipo.ToString(), ["Motivo_" + idAnexo] = "Ilegível" };
            var resposta = _p.Enviar(HttpMethod.Post, "MarcarPendencia/Index", new FormUrlEncodedContent(campos));
            Assert.Equal("/MarcarPendencia/Index/" + id, resposta.Headers.Location.OriginalString);
            var pendencia = _p.GetJson("api/PendenciasDeAnexos/ListarPorProposta/" + id)["Data"].Single();
            Assert.Equal(idTipo, pendencia["IdTipoPendencia"].Value<int>());
            Assert.Equal("Ilegível", pendencia["Motivo"].Value<string>());
            Assert.Contains($"proposta {id}</h1>", _p.Get("PendenciaDeAnexo/Index/" + id));
            var detalhes = _p.Get("Proposta/Details/" + id);
            Assert.Contains("/PendenciaDeAnexo/Index/" + id + "\"", detalhes);
            Assert.Contains("/PendenciaDeAnexo/Unidade/" + id + "\"", detalhes);
        }

        // 48: saving the pendencies again while the proposal is already marked as pending records that mark once.
        [Fact]
        public void PendenciasSalvasDeNovoNaoRepetemOHistoricoDePendencia()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoRegularizacaoDeAnexo);
            Banco.Valor("INSERT INTO historico (idproposta, idusuario, data, tipo, status, ocultarnotimeline) VALUES (@p0, 1, now() - interval '1 day', 2, 1, 0)", id);
            var idAnexo = NovoAnexo(id, NovoAnexoNecessario("Anexo pendente " + id), "car.pdf", DBNull.Value);
            var idTipo = (int)Banco.Valor("INSERT INTO tipopendencia (descricao, area) VALUES ('Ilegível', 1) RETURNING id");
            for (var i = 0; i < 2; i++)
                Assert.True(_p.PostJson("api/PendenciasDeAnexos", new { IdProposta = id, Pendencias = new[] { new { IdProposta = id, IdAnexo = idAnexo, IdTipoPendencia = idTipo, Motivo = "Ilegível" } } })["Status"].Value<bool>());
            Assert.Equal(1L, Banco.Valor("SELECT count(*) FROM historico WHERE idproposta = @p0 AND status = @p1", id, (int)AcaoDaProposta.PropostaMarcadaComoPendenteDeAnexo));
        }

        /// <summary>Regularises a document marked as missing on the proposal with a new file, as PendenciaDeAnexo/Index posts it; answers the new attachment's id.</summary>
        private int Regularizar(int id, int idNecessario, string nome, string conteudo)
        {
            var corpo = new MultipartFormDataContent { { new StringContent(id.ToString()), "Id" } };
            var arquivo = new ByteArrayContent(Encoding.UTF8.GetBytes(conteudo));
            arquivo.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/pdf");
            corpo.Add(arquivo, "PendenciaDeAnexoNecessario_" + idNecessario, nome);
            var resposta = _p.Enviar(HttpMethod.Post, "RegularizacaoDeAnexo/Index", corpo);
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Equal("/PendenciaDeAnexo/Index/" + id, resposta.Headers.Location.OriginalString);
            return (int)Banco.Valor("SELECT a.id FROM anexo a JOIN propostaanexo pa ON pa.idanexo = a.id WHERE pa.idproposta = @p0 AND a.nomearquivo = @p1", id, nome);
        }

        // 48: a new file for a missing required document is saved, linked to the proposal, stored and shown; the proposal returns from the regularisation.
        [Fact]
        public void RegularizacaoComArquivoNovoParaDocumentoPendenteSalvaEVoltaParaAsPendencias()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoRegularizacaoDeAnexo);
            var idNecessario = NovoAnexoNecessario("Documento pendente " + id);
            Assert.True(_p.PostJson("api/PendenciasDeAnexosNecessarios", new { IdProposta = id, IdAnexoNecessario = idNecessario, Motivo = "Falta o CAR" })["Status"].Value<bool>());
            Assert.Contains("PendenciaDeAnexoNecessario_" + idNecessario, _p.Get("PendenciaDeAnexo/Index/" + id));
            var idAnexo = Regularizar(id, idNecessario, "car-" + id + ".pdf", "conteudo do car " + id);
            Assert.Equal((int)StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo, Banco.Status(id));
            Assert.Equal("conteudo do car " + id, _p.Get("Anexo/Exibir/" + idAnexo));
        }

        // 46: linking a stored attachment to another proposal answers success, and the file is still downloaded.
        [Fact]
        public void VinculoDeAnexoAOutraPropostaRespondeSucessoEOArquivoContinuaSendoBaixado()
        {
            var id = Banco.NovaProposta(StatusDaProposta.AguardandoRegularizacaoDeAnexo);
            var idNecessario = NovoAnexoNecessario("Documento vinculado " + id);
            _p.PostJson("api/PendenciasDeAnexosNecessarios", new { IdProposta = id, IdAnexoNecessario = idNecessario, Motivo = "Falta" });
            var idAnexo = Regularizar(id, idNecessario, "matricula-" + id + ".pdf", "matricula " + id);
            var outra = Banco.NovaProposta(StatusDaProposta.Edicao);
            var resposta = _p.PostForm("PropostaAnexo/_Add", new Dictionary<string, string> { ["IdProposta"] = outra.ToString(), ["IdAnexo"] = idAnexo.ToString() });
            Assert.Contains("\"Status\":true", resposta);
            Assert.Equal(1L, Banco.Valor("SELECT count(*) FROM propostaanexo WHERE idproposta = @p0 AND idanexo = @p1", outra, idAnexo));
            Assert.Equal("matricula " + id, _p.Get("Anexo/Download/" + idAnexo));
        }

        // 49: the technicians' repository is only for technicians ([PermissaoTecnico]); the admin does not get it.
        [Fact]
        public void RepositorioTecnicoSoAbreParaTecnicos()
        {
            Assert.DoesNotContain("<h1>Reposit", _p.Get("RepositorioTecnico/Index"));
        }

        // 46: a bundle's download for a proposal not yet analysed by SUREG nor the data-entry cell, with no file in it, goes back to the kit page.
        [Fact]
        public void DownloadDoAgrupamentoSemAnalisesDaPropostaVoltaParaOKit()
        {
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);
            var idAgrupamento = Banco.Valor(@"INSERT INTO agrupamentodeanexonecessario (nome, ordem, mesclarsolicitacaoedeclaracoes, mesclardeclaracaoderesponsabilidadeambiental,
 utilizarnomepadraoparaportaldeassinatura) VALUES (@p0, 1, 0, 0, 0) RETURNING id", "Agrupamento " + id);
            var resposta = _p.Enviar(HttpMethod.Get, $"Anexo/DownloadDoAgrupamento?idProposta={id}&idAgrupamentoDoAnexoNecessario={idAgrupamento}");
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Equal("/Proposta/Kit/" + id, resposta.Headers.Location.OriginalString);
        }
    }
}
