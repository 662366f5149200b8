using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using ParceiroRural.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using Xunit;

namespace Tests.Web
{
    /// <summary>Jobs 94-97: the upload pages and the import of a small file in the format each importer reads.</summary>
    [Collection(Programa.Colecao)]
    public sealed class ImportacoesTests
    {
        private readonly Programa _p;
        public ImportacoesTests(Programa p) { _p = p; }

        // Posts the file to the import page; returns the answer and the message the controller left in the "Mensagem" cookie.
        private (HttpResponseMessage resposta, string mensagem) Importar(string controller, string campo, string arquivo, string conteudo)
        {
            var corpo = new MultipartFormDataContent();
            if (arquivo != null) corpo.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(conteudo)), campo, arquivo);
            else corpo.Add(new StringContent(""), "nada");
            var resposta = _p.Enviar(HttpMethod.Post, controller + "/Index", corpo);
            var cookie = resposta.Headers.TryGetValues("Set-Cookie", out var valores) ? valores.FirstOrDefault(v => v.StartsWith("Mensagem=")) : null;
            // The header arrives as Latin-1 characters of UTF-8 bytes.
            return (resposta, cookie == null ? null : Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(cookie.Substring(9).Split(';')[0])));
        }

        private static string Documento() => DateTime.Now.Ticks.ToString().Substring(6, 11);

        [Fact]
        public void Job94_ImportacaoDeOperacoesBndesFinalizadas()
        {
            Assert.Contains("href=\"/ImportacaoDeOfertaPronta\"", _p.Get("Importacao/Index"));
            Assert.Contains("name=\"Arquivo\"", _p.Get("ImportacaoDeOperacoesBndesFinalizadas/Index"));
            var (resposta, mensagem) = Importar("ImportacaoDeOperacoesBndesFinalizadas", "Arquivo", "bndes.csv", "a;b;c;CEDULA-INEXISTENTE-" + Documento() + "\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Importação efetuada com sucesso!", mensagem);
            // A missing file or one of another type goes back to the form with the error.
            var (semArquivo, mensagem1) = Importar("ImportacaoDaAutomacao", "Arquivo", null, null);
            Assert.Equal(HttpStatusCode.Redirect, semArquivo.StatusCode);
            Assert.Contains("Não foi possível efetuar a leitura do arquivo!", mensagem1);
            var (outroTipo, mensagem2) = Importar("ImportacaoDaAutomacao", "Arquivo", "automacao.txt", "x");
            Assert.Equal(HttpStatusCode.Redirect, outroTipo.StatusCode);
            Assert.Contains("Favor enviar um arquivo do tipo .CSV!", mensagem2);
            // The .PRN importers refuse a .csv the same way.
            Assert.Contains("Favor enviar um arquivo do tipo .PRN!", Importar("ImportacaoDeAssociado", "Associados", "associados.csv", "x").mensagem);
        }

        [Fact]
        public void Job94_ImportacaoDeOfertaProntaCriaAOferta()
        {
            Assert.Contains("name=\"CusteioCas\"", _p.Get("ImportacaoDeOfertaPronta/Index"));
            // An offer not released by the Sureg goes to the history.
            var anterior = Banco.NovaProposta(StatusDaProposta.KitFinalizado);
            var idOfertaAnterior = Banco.Valor("INSERT INTO ofertapronta (idproposta, idtipodeemprestimo, historico, liberadopelasureg) SELECT id, idtipoemprestimo, 0, 0 FROM proposta WHERE id = @p0 RETURNING id", anterior);
            // Two proposals of one member, same agricultural crop, quantity and plot, with Sureg analysis, data entry and kit.
            var d = Documento();
            var idCultura = Banco.Valor(@"INSERT INTO tipocultura (descricao, solicitardataplantio, ativo, excluido, usadonocadastrodeprodutividade, solicitarsafra, solicitartipodeaddosolo,
 atividadebovina, atividadeavicola, finalidadedacultura, bovinoscorte, bovinosleite, favorito) VALUES (@p0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0) RETURNING id", "Cultura " + d);
            var idMatricula = Banco.Valor("INSERT INTO matricula (numero, idoficio, idcidade, areatotal, datacriacao) VALUES (@p0, @p1, 1, 50, now()) RETURNING id", "M" + d,
                Banco.Valor("INSERT INTO oficio (descricao, comarca) VALUES (@p0, 1) RETURNING id", "Ofício " + d));
            var propostas = new[] { Banco.NovaProposta(StatusDaProposta.KitFinalizado), Banco.NovaProposta(StatusDaProposta.KitFinalizado) };
            var idAssociado = Banco.Valor("SELECT idassociado FROM proposta WHERE id = @p0", propostas[0]);
            Banco.Valor("UPDATE associado SET contacorrente = @p1 WHERE id = @p0", idAssociado, d.Substring(0, 5) + "-" + d.Substring(5, 1));
            foreach (var id in propostas)
            {
                Banco.Valor("UPDATE proposta SET idassociado = @p1, idtipodecultura = @p2, datacriacao = now() - (@p3 * interval '1 day') WHERE id = @p0", id, idAssociado, idCultura, id == propostas[0] ? 1 : 0);
                Banco.AnaliseTecnica(id);
                Banco.AnaliseSureg(id);
                Banco.Valor("INSERT INTO analiseceluladigitacao (idproposta, datacriacao, idcolaborador, necessariocontratacaomanual) VALUES (@p0, now(), 1, 0)", id);
                Banco.Valor("INSERT INTO kit (idproposta, idcolaborador, data, versao) VALUES (@p0, 1, now(), 1)", id);
                Banco.Valor("INSERT INTO analisetecnicamatricula (idanalisetecnica, idmatricula, areafinanciada, tipo) VALUES (@p0, @p1, 10, 1)", id, idMatricula);
            }

            // CusteioCas: header, then the account without its hyphen in column 6. The answer is the error page of Mono's
            // TransactionScope (README, known limits), raised after the import's work.
            Importar("ImportacaoDeOfertaPronta", "CusteioCas", "custeiocas.csv", $"cabecalho\na;b;c;d;e;{d.Substring(0, 6)}\n");
            Assert.Equal(1, Convert.ToInt32(Banco.Valor("SELECT historico FROM ofertapronta WHERE id = @p0", idOfertaAnterior)));
            Assert.Equal(1L, Convert.ToInt64(Banco.Valor("SELECT count(*) FROM ofertapronta WHERE idproposta = @p0 AND historico = 0", propostas[1])));
        }

        [Fact]
        public void Job95_ImportacaoDeDataDeNascimentoDosAssociados()
        {
            Assert.Contains("name=\"Arquivo\"", _p.Get("ImportacaoDeDataDeNascimentoDosAssociados/Index"));
            var d = Documento();
            var cpf = $"{d.Substring(0, 3)}.{d.Substring(3, 3)}.{d.Substring(6, 3)}-{d.Substring(9, 2)}";
            var idAssociado = Banco.Valor(@"INSERT INTO associado (idunidadeatendimento, idcidade, nome, contacorrente, documento, tipodocumento, dataatualizado,
 gostariadereceberinformacoesviasms, tipodeassinatura) VALUES (1, 1, @p0, @p1, @p2, 1, now(), 0, 1) RETURNING id", "Nascimento " + d, d, cpf);
            // Header, then 24 columns: the CPF (digits) in column 2, the birth date (dd/mm/aaaa) in column 8, column 9 empty.
            string Linha(string cpfOuCabecalho, string data)
            {
                var colunas = Enumerable.Repeat("", 24).ToArray();
                colunas[1] = cpfOuCabecalho; colunas[7] = data;
                return string.Join(";", colunas);
            }
            var (resposta, mensagem) = Importar("ImportacaoDeDataDeNascimentoDosAssociados", "Arquivo", "nascimentos.csv", Linha("num_cpf", "dt_nasc") + "\n" + Linha(d, "15/03/1980") + "\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Arquivo importado com sucesso!", mensagem);
            Assert.Equal(new DateTime(1980, 3, 15), Banco.Valor("SELECT datadenascimento FROM associado WHERE id = @p0", idAssociado));
        }

        [Fact]
        public void Job95_ImportacaoDeTelefoneDosAssociadosFormataOCelular()
        {
            Assert.Contains("name=\"TelefoneDosAssociados\"", _p.Get("ImportacaoDeTelefoneDosAssociados/Index"));
            var d = Documento();
            var conta = d.Substring(0, 5) + "-" + d.Substring(5, 1);
            var idAssociado = Banco.Valor(@"INSERT INTO associado (idunidadeatendimento, idcidade, nome, contacorrente, documento, tipodocumento, dataatualizado,
 gostariadereceberinformacoesviasms, tipodeassinatura) VALUES (1, 1, @p0, @p1, @p2, 1, now(), 0, 1) RETURNING id", "Celular " + d, conta, d);
            // Phone; mobile; account (6 digits): the first number with 8 or 9 as its third digit, ten digits getting a 9.
            var (resposta, mensagem) = Importar("ImportacaoDeTelefoneDosAssociados", "TelefoneDosAssociados", "telefones.CSV", $"6133334444;6187654321;{d.Substring(0, 6)}\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Importação efetuada com sucesso!", mensagem);
            Assert.Equal("(61) 98765-4321", Banco.Valor("SELECT celular FROM associado WHERE id = @p0", idAssociado));
        }

        [Fact]
        public void Job96_ImportacaoDoBacenSomaAsColunasPorDocumento()
        {
            Assert.Contains("name=\"Bacen\"", _p.Get("ImportacaoDeBacen/Index"));
            var d = Documento();
            var cpf = $"{d.Substring(0, 3)}.{d.Substring(3, 3)}.{d.Substring(6, 3)}-{d.Substring(9, 2)}";
            string Linha(string modalidade)
            {
                var colunas = Enumerable.Repeat("x", 32).ToArray();
                colunas[5] = cpf; colunas[13] = modalidade;
                for (var i = 18; i <= 29; i++) colunas[i] = "10,50";
                return string.Join(";", colunas);
            }
            // Two lines of the same document: both summed; only the CUSTEIO one counts columns 19-23 as costing up to 360 days.
            var (resposta, mensagem) = Importar("ImportacaoDeBacen", "Bacen", "bacen.CSV", "cabecalho\n" + Linha("CUSTEIO") + "\n" + Linha("INVESTIMENTO") + "\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Importação efetuada com sucesso!", mensagem);
            using (var ctx = new ParceiroRuralContext())
            {
                var bacen = ctx.Bacens.Single(q => q.Documento == cpf);
                Assert.Equal(252m, bacen.BacenTotal);
                Assert.Equal(52.5m, bacen.BacenCusteioAte360);
                Assert.Equal(147m, bacen.BacenAcimaDe360);
            }
        }

        // Limits report: a member without a row of the loan's resource type takes the risk of its own row; a member absent from the file keeps its risk.
        [Fact]
        public void Job96_RelatorioDeLimiteDaORiscoSoAosAssociadosDoArquivo()
        {
            var (noArquivo, foraDoArquivo) = (Banco.NovaProposta(StatusDaProposta.Edicao), Banco.NovaProposta(StatusDaProposta.Edicao));
            var colunas = Enumerable.Repeat("x", 28).ToArray();
            colunas[0] = "1"; colunas[4] = (string)Banco.Valor("SELECT a.documento FROM associado a JOIN proposta p ON p.idassociado = a.id WHERE p.id = @p0", noArquivo);
            colunas[9] = "3_B1"; colunas[13] = "TIPO SEM CADASTRO"; colunas[18] = "VIGENTE"; colunas[21] = "100,00"; colunas[22] = "1000,00"; colunas[27] = "01/01/2027";
            var (_, mensagem) = Importar("ImportadorDeRelatorioDeLimite", "rural", "rural.CSV", "cabecalho\n" + string.Join(";", colunas) + "\n");
            Assert.Contains("Importação efetuada com sucesso!", mensagem);
            Assert.Equal("B 1", Banco.Valor("SELECT risco FROM proposta WHERE id = @p0", noArquivo));
            Assert.Equal(DBNull.Value, Banco.Valor("SELECT risco FROM proposta WHERE id = @p0", foraDoArquivo));
        }

        [Fact]
        public void Job96_ImportacaoDeComprometimentoGuardaOUltimoAssociado()
        {
            Assert.Contains("name=\"COMPROME\"", _p.Get("ImportacaoDeComprometimento/Index"));
            // Each member's block starts with "conta - nome"; the last Total after "Mutuario" / "Avalista" gives its balances.
            var (resposta, mensagem) = Importar("ImportacaoDeComprometimento", "COMPROME", "COMPROME.PRN",
                "RELATORIO DE COMPROMETIMENTO\n12345-6 - FULANO DE TAL\nMutuario\nTotal geral 1.500,50\nAvalista\nTotal geral 200,00\n" +
                "65432-1 - BELTRANO\nMutuario\nTotal geral 300,00\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Importação efetuada com sucesso!", mensagem);
            using (var ctx = new ParceiroRuralContext())
            {
                var linhas = ctx.Comprometimentos.OrderBy(q => q.ContaCorrente).ToList();
                Assert.Equal(new[] { ("12345-6", "FULANO DE TAL", 1500.50m, 200m), ("65432-1", "BELTRANO", 300m, 0m) },
                    linhas.Select(q => (q.ContaCorrente, q.Nome, q.Saldo, q.SaldoAvalista)));
            }
        }

        [Fact]
        public void Job96_ImportacaoDoLimiteDoCartaoGuardaOsCentavos()
        {
            Assert.Contains("name=\"LimiteDoCartao\"", _p.Get("ImportacaoDoLimiteDoCartao/Index"));
            // Header, then ';'-separated lines: the account in column 10, the limit (decimal comma) in column 17; a zero limit is skipped.
            string Linha(string conta, string limite)
            {
                var colunas = Enumerable.Repeat("x", 17).ToArray();
                colunas[9] = conta; colunas[16] = limite;
                return string.Join(";", colunas);
            }
            var (resposta, mensagem) = Importar("ImportacaoDoLimiteDoCartao", "LimiteDoCartao", "limites.CSV", "cabecalho\n" + Linha("123456", "321,50") + "\n" + Linha("654321", "0,00") + "\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Importação efetuada com sucesso!", mensagem);
            using (var ctx = new ParceiroRuralContext())
                Assert.Equal(new[] { ("12345-6", 321.50m) }, ctx.LimitesDoCartao.Select(q => new { q.ContaCorrente, q.Valor }).ToList().Select(q => (q.ContaCorrente, q.Valor)));
        }

        [Fact]
        public void Job97_ImportacaoDeTelefoneDosUsuarios()
        {
            Assert.Contains("name=\"TelefonesDosUsuarios\"", _p.Get("ImportacaoDeTelefoneDosUsuarios/Index"));
            var usuario = new Usuario { Nome = "Telefone jobs5", Login = "tel" + Documento(), Email = "tel@jobs5.example", DataDoUltimoLogin = DateTime.Today };
            using (var ctx = new ParceiroRuralContext()) { ctx.Usuarios.Add(usuario); ctx.SaveChanges(); }
            try
            {
                // Header, then: the first 11-digit number among columns 3 to 5 (non-digits dropped) becomes the user's phone.
                var (resposta, mensagem) = Importar("ImportacaoDeTelefoneDosUsuarios", "TelefonesDosUsuarios", "telefones.csv",
                    $"a;b;c;d;e;login\nx;y;1234;(61) 99876-5432;61912345678;{usuario.Login}\n");
                Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
                Assert.Contains("Arquivo importado com sucesso!", mensagem);
                using (var ctx = new ParceiroRuralContext())
                    Assert.Equal(new[] { "(61) 99876-5432" }, ctx.Telefones.Where(q => q.IdUsuario == usuario.Id).Select(q => q.Numero).ToArray());
            }
            finally
            {
                using (var ctx = new ParceiroRuralContext())
                {
                    ctx.Database.ExecuteSqlCommand("DELETE FROM Telefone WHERE IdUsuario = @p0", usuario.Id);
                    ctx.Database.ExecuteSqlCommand("DELETE FROM Usuario WHERE Id = @p0", usuario.Id);
                }
            }
        }

        // A blank line in the file is passed over; the other lines are still imported.
        [Fact]
        public void Job95_ImportacaoDeDataDeNascimentoIgnoraLinhaEmBranco()
        {
            var d = Documento();
            var cpf = $"{d.Substring(0, 3)}.{d.Substring(3, 3)}.{d.Substring(6, 3)}-{d.Substring(9, 2)}";
            var idAssociado = Banco.Valor(@"INSERT INTO associado (idunidadeatendimento, idcidade, nome, contacorrente, documento, tipodocumento, dataatualizado,
 gostariadereceberinformacoesviasms, tipodeassinatura) VALUES (1, 1, @p0, @p1, @p2, 1, now(), 0, 1) RETURNING id", "Nascimento " + d, d, cpf);
            var colunas = Enumerable.Repeat("", 24).ToArray();
            colunas[1] = d; colunas[7] = "20/06/1975";
            var (_, mensagem) = Importar("ImportacaoDeDataDeNascimentoDosAssociados", "Arquivo", "nascimentos.csv", "\n" + string.Join(";", colunas) + "\n\n");
            Assert.Contains("Arquivo importado com sucesso!", mensagem);
            Assert.Equal(new DateTime(1975, 6, 20), Banco.Valor("SELECT datadenascimento FROM associado WHERE id = @p0", idAssociado));
        }

        // Importing the GRUPOECO file again replaces the groups instead of adding a second copy of each.
        [Fact]
        public void Job96_ImportadorDeGrupoEconomicoSubstituiOsGrupos()
        {
            var numero = Documento().Substring(0, 5);
            var arquivo = $"{numero} GRUPO DE TESTE 12345-6 FULANO DE TAL 01 \n{numero} GRUPO DE TESTE 65432-1 BELTRANO 01 \n";
            for (var i = 0; i < 2; i++)
                Assert.Contains("Importação efetuada com sucesso!", Importar("ImportadorDeGrupoEconomico", "GRUPOECO", "GRUPOECO.PRN", arquivo).mensagem);
            Assert.Equal(1L, Convert.ToInt64(Banco.Valor("SELECT count(*) FROM grupoeconomico WHERE numero = @p0", int.Parse(numero))));
        }
    }
}
