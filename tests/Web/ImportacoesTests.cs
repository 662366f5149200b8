/*
 * Drives the file import pages. Each test checks that the upload form names its file field, posts
 * a small multipart file through Importar, and reads the outcome from the response status and the
 * Mensagem cookie. Where the import writes data, it then checks the stored rows through
 * ParceiroRuralContext. Documento supplies time-based digits so each run uses fresh documents and
 * logins. The user that Job97 adds is removed afterwards in a finally block.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using ParceiroRural.Context;
using ParceiroRural.Domain.Contas;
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
            // Without a file, an empty field named "nada" is sent, so the request still has a
            // multipart body but carries no upload.
            if (arquivo != null) corpo.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(conteudo)), campo, arquivo);
            else corpo.Add(new StringContent(""), "nada");
            var resposta = _p.Enviar(HttpMethod.Post, controller + "/Index", corpo);
            // Takes the first Set-Cookie that starts with "Mensagem="; when there is none, the
            // message returns null.
            var cookie = resposta.Headers.TryGetValues("Set-Cookie", out var valores) ? valores.FirstOrDefault(v => v.StartsWith("Mensagem=")) : null;
            // The header arrives as Latin-1 characters of UTF-8 bytes.
            return (resposta, cookie == null ? null : Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(cookie.Substring(9).Split(';')[0])));
        }

        /// <summary>
        /// 11 digits taken from position 6 of the tick count, which changes between runs.
        /// </summary>
        private static string Documento() => DateTime.Now.Ticks.ToString().Substring(6, 11);

        [Fact]
        public void Job94_ImportacaoDeOperacoesBndesFinalizadas()
        {
            Assert.Contains("href=\"/ImportacaoDeOfertaPronta\"", _p.Get("Importacao/Index"));
            Assert.Contains("name=\"Arquivo\"", _p.Get("ImportacaoDeOperacoesBndesFinalizadas/Index"));
            // The single line has four columns, the last tagged with fresh digits; the import must
            // still report success.
            var (resposta, mensagem) = Importar("ImportacaoDeOperacoesBndesFinalizadas", "Arquivo", "bndes.csv", "a;b;c;CEDULA-INEXISTENTE-" + Documento() + "\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Importação efetuada com sucesso!", mensagem);
        }

        [Fact(Skip = "Mono 6.8: TransactionScopeAsyncFlowOption.Enabled throws \"Commit has already been called\" (ImportacaoDeOfertaPronta.Importar)")]
        public void Job94_ImportacaoDeOfertaProntaMostraOLog()
        {
            // The pre-approved offer form must show its CusteioCas field; a one-line header file
            // must import with a success message.
            Assert.Contains("name=\"CusteioCas\"", _p.Get("ImportacaoDeOfertaPronta/Index"));
            var (resposta, mensagem) = Importar("ImportacaoDeOfertaPronta", "PreAprovado", "preaprovado.csv", "cabecalho\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Arquivo importado com sucesso!", mensagem);
        }

        [Fact]
        public void Job94_ArquivoAusenteOuDeOutroTipoVoltaAoFormulario()
        {
            // Without a file the controller redirects back to the form, with the read-failure
            // message in the cookie.
            var (semArquivo, mensagem) = Importar("ImportacaoDaAutomacao", "Arquivo", null, null);
            Assert.Equal(HttpStatusCode.Redirect, semArquivo.StatusCode);
            Assert.Contains("Não foi possível efetuar a leitura do arquivo!", mensagem);
            // A .txt file is refused with the CSV message, again through a redirect.
            var (outroTipo, mensagem2) = Importar("ImportacaoDaAutomacao", "Arquivo", "automacao.txt", "x");
            Assert.Equal(HttpStatusCode.Redirect, outroTipo.StatusCode);
            Assert.Contains("Favor enviar um arquivo do tipo .CSV!", mensagem2);
            // The .PRN importers refuse a .csv the same way.
            Assert.Contains("Favor enviar um arquivo do tipo .PRN!", Importar("ImportacaoDeAssociado", "Associados", "associados.csv", "x").mensagem);
        }

        [Fact]
        public void Job95_ImportacaoDePessoasPoliticamenteExpostas()
        {
            Assert.Contains("name=\"Arquivo\"", _p.Get("ImportacaoPessoaPoliticamenteExposta/Index"));
            var d = Documento();
            // Formats the 11 digits as a 14-character CPF, e.g. "12345678901" becomes
            // "123.456.789-01".
            var cpf = $"{d.Substring(0, 3)}.{d.Substring(3, 3)}.{d.Substring(6, 3)}-{d.Substring(9, 2)}";
            // The first line is a header; a document of another length than 14 (CPF) or 18 (CNPJ) is skipped.
            var (resposta, mensagem) = Importar("ImportacaoPessoaPoliticamenteExposta", "Arquivo", "ppe.csv", $"Documento;Nome\n{cpf};Fulano\n{cpf};Repetido\n123;Curto\n");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Arquivo importado com sucesso!", mensagem);
            using (var ctx = new ParceiroRuralContext())
            {
                // The repeated CPF is stored only once.
                Assert.Equal(1, ctx.PessoasPoliticamenteExpostas.Count(q => q.Documento == cpf));
                Assert.False(ctx.PessoasPoliticamenteExpostas.Any(q => q.Documento == "123"));
            }
        }

        [Fact]
        public void Job96_ImportacaoDoBacenSomaAsColunasPorDocumento()
        {
            Assert.Contains("name=\"Bacen\"", _p.Get("ImportacaoDeBacen/Index"));
            var d = Documento();
            var cpf = $"{d.Substring(0, 3)}.{d.Substring(3, 3)}.{d.Substring(6, 3)}-{d.Substring(9, 2)}";
            string Linha(string modalidade)
            {
                // 32 columns, all "x" except the document at index 5, the modality at index 13,
                // and indexes 18–29, which hold "10,50" with a decimal comma.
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
                // Twelve values of 10.50 per line and two lines: 2 × 12 × 10.5 = 252.
                Assert.Equal(252m, bacen.BacenTotal);
                // Only the CUSTEIO line contributes here: 5 × 10.5 = 52.5.
                Assert.Equal(52.5m, bacen.BacenCusteioAte360);
                // 147 is 14 values of 10.50 across the two lines.
                Assert.Equal(147m, bacen.BacenAcimaDe360);
            }
        }

        [Fact]
        public void Job97_ImportacaoDeTelefoneDosUsuarios()
        {
            Assert.Contains("name=\"TelefonesDosUsuarios\"", _p.Get("ImportacaoDeTelefoneDosUsuarios/Index"));
            // The user is created directly so the import has a login to match in the last column.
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
                    // The phones are deleted first, since they hold the user's id, and the user
                    // after them.
                    ctx.Database.ExecuteSqlCommand("DELETE FROM Telefone WHERE IdUsuario = @p0", usuario.Id);
                    ctx.Database.ExecuteSqlCommand("DELETE FROM Usuario WHERE Id = @p0", usuario.Id);
                }
            }
        }
    }
}
