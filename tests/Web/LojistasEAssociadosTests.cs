using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using ParceiroRural.Context;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;
using ParceiroRural.Domain.Menus;
using ParceiroRural.Domain.Revendas;
using Xunit;

namespace Tests.Web
{
    /// <summary>Jobs 53–60 (shopkeepers, resellers, pre-proposals, members) through the running program.
    /// Pre-proposals and resale requests are made with EF (the API stamps the logged-in user as their shopkeeper/seller).</summary>
    [Collection(Programa.Colecao)]
    public sealed class LojistasEAssociadosTests
    {
        private readonly Programa _p;
        public LojistasEAssociadosTests(Programa p) { _p = p; }

        private static string Num(int digitos) => string.Concat(Guid.NewGuid().ToByteArray().Take(digitos).Select(b => (char)('0' + b % 10)));

        private int NovoLojista(int idLoja, bool matriz = true)
        {
            var login = "t4" + Num(10);
            return CadastrosTests.Crud(_p, "Lojistas", "Nome",
                "{IdLoja:" + idLoja + ",Matriz:" + (matriz ? "true" : "false") + ",Usuario:{Nome:'{nome}',Login:'" + login + "',Email:'" + login + "@exemplo.com.br',Ativo:true}}", "api/Lojistas/{id}", "IdUsuario", false, "Usuario.Nome");
        }

        private int NovoVendedor(int idEmpresa)
        {
            var login = "t4" + Num(10);
            return CadastrosTests.Crud(_p, "Vendedores", "Vendedor",
                "{IdEmpresaDeRevenda:" + idEmpresa + ",Administrador:true,Usuario:{Nome:'{nome}',Login:'" + login + "',Email:'" + login + "@exemplo.com.br',Ativo:true}}", "api/Vendedores/{id}", "IdUsuario", false, "Usuario.Nome");
        }

        private JObject NovoAssociado()
        {
            var associado = new JObject { ["Nome"] = CadastrosTests.Marca(), ["Documento"] = Num(11), ["ContaCorrente"] = Num(5) + "-" + Num(1), ["Telefone"] = "(61) 3333-4444", ["IdUnidadeAtendimento"] = 1, ["TipoDocumento"] = 1, ["TipoDeAssinatura"] = 1 };
            var r = _p.PostJson("api/Associados", associado);
            Assert.True(r["Status"].Value<bool>(), r.ToString());
            associado["Id"] = CadastrosTests.Lista(_p.GetJson("api/Associados?Start=0&Number=10&Search=" + associado["ContaCorrente"])).Single()["Id"];
            return associado;
        }

        [Fact]
        public void Job53_LojaEEmpresaDeRevendaSalvamListamEExcluem()
        {
            var idLoja = CadastrosTests.Crud(_p, "Lojas", "Nome", "{Nome:'{nome}'}", "api/Lojas/{id}", remover: false);
            Assert.Contains(_p.GetJson("api/Lojas/ListarTodas")["Data"], q => q["Id"].Value<int>() == idLoja);
            _p.Delete($"api/Lojas/{idLoja}");
            CadastrosTests.Crud(_p, "EmpresasDeRevenda", "Nome", "{Nome:'{nome}'}", "api/EmpresasDeRevenda/{id}");
            foreach (var tela in new[] { "Loja/Index", "Loja/Create", "EmpresaDeRevenda/Index", "EmpresaDeRevenda/Create" })
                Assert.Contains("<form", _p.Get(tela));
        }

        [Fact]
        public void Job54_LojistaEVendedorSaoUsuariosDeUmaLojaEDeUmaRevenda()
        {
            var idLoja = CadastrosTests.Crud(_p, "Lojas", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var idLojista = NovoLojista(idLoja);
            var lojista = _p.GetJson($"api/Lojistas/{idLojista}");
            Assert.Equal(idLoja, lojista["IdLoja"].Value<int>());
            Assert.True(lojista["Matriz"].Value<bool>());
            _p.Delete($"api/Lojistas/{idLojista}");
            Assert.True(_p.GetJson($"api/Lojistas/{idLojista}")["Excluido"].Value<bool>());

            var idEmpresa = CadastrosTests.Crud(_p, "EmpresasDeRevenda", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var idVendedor = NovoVendedor(idEmpresa);
            Assert.Equal(idEmpresa, _p.GetJson($"api/Vendedores/{idVendedor}")["IdEmpresaDeRevenda"].Value<int>());
            _p.Delete($"api/Vendedores/{idVendedor}");
            foreach (var tela in new[] { "Lojista/Index", "Lojista/Create", "Vendedor/Index", "Vendedor/Create" })
                Assert.Contains("<form", _p.Get(tela));
        }

        [Fact]
        public void Job55_PrePropostaDoLojistaRecebeParecerAssociadoERecusa()
        {
            var idLojista = NovoLojista(CadastrosTests.Crud(_p, "Lojas", "Nome", "{Nome:'{nome}'}", null, remover: false));
            var nome = CadastrosTests.Marca();
            int id;
            using (var ctx = new ParceiroRuralContext())
            {
                var pre = new PrePropostaDoLojista { IdLojista = idLojista, Nome = nome, Documento = Num(11), ContaCorrente = "", Status = StatusDaPrePropostaDoLojista.Filial, Data = DateTime.Now };
                ctx.PrePropostasDoLojista.Add(pre);
                ctx.SaveChanges();
                ctx.PareceresDoLojista.Add(new ParecerDoLojista { IdPrePropostaDoLojista = pre.Id, IdUsuario = idLojista, Data = DateTime.Now, Parecer = "do lojista" });
                ctx.SaveChanges();
                id = pre.Id;
            }
            Assert.Equal(nome, (string)_p.GetJson($"api/PrePropostasDoLojista/{id}")["Data"]["Nome"]);

            // Admin's opinion is a new one (the last is the shopkeeper's); a second one of admin overwrites it.
            _p.PostJson("api/PrePropostasDoLojista/Analisar", new { IdPrePropostaDoLojista = id, Parecer = "primeiro" });
            _p.PostJson("api/PrePropostasDoLojista/Analisar", new { IdPrePropostaDoLojista = id, Parecer = "da agência" });
            var pareceres = _p.GetJson($"api/PrePropostasDoLojista/ListarPareceres/{id}")["Data"];
            Assert.Equal(new[] { "do lojista", "da agência" }, pareceres.OrderBy(q => q["Id"].Value<int>()).Select(q => (string)q["Parecer"]));

            var associado = NovoAssociado();
            Assert.True(_p.PostJson("api/PrePropostasDoLojista/VincularAssociado", new { Id = id, IdAssociado = associado["Id"] })["Status"].Value<bool>());
            Assert.False(_p.PostJson("api/PrePropostasDoLojista/VincularAssociado", new { Id = id, IdAssociado = 0 })["Status"].Value<bool>());
            Assert.Contains(nome, _p.Get($"PrePropostaDoLojista/Details/{id}"));
            var analisar = _p.Get($"PrePropostaDoLojista/Analisar/{id}");
            Assert.Contains(nome, analisar);
            // The member is picked by name (search box over api/Associados/Buscar); the linked one comes selected.
            Assert.Contains("data-pesquisar=\"#associado\"", analisar);
            Assert.Contains($"<option value=\"{associado["Id"]}\" selected>", analisar);

            Assert.True(_p.GetJson($"api/PrePropostasDoLojista/Recusar/{id}")["Status"].Value<bool>());
            Assert.False(_p.GetJson("api/PrePropostasDoLojista/Recusar/0")["Status"].Value<bool>());
            using (var ctx = new ParceiroRuralContext())
            {
                var pre = ctx.PrePropostasDoLojista.Find(id);
                Assert.Equal(StatusDaPrePropostaDoLojista.Recusada, pre.Status);
                Assert.Equal((string)associado["ContaCorrente"], pre.ContaCorrente);
            }
            // The list chooses its dashboard filter; the edit form sends back the member and proposal set on other steps.
            Assert.Contains("api/Dashboards/ListarFiltrosPrePropostaDoLojista", _p.Get("PrePropostaDoLojista/Index"));
            var edicao = _p.Get($"PrePropostaDoLojista/Create/{id}");
            foreach (var campo in new[] { "IdProposta", "IdAssociado", "IdUsuarioQueCancelou", "DataDeCancelamento" })
                Assert.Contains($"name=\"{campo}\"", edicao);
        }

        // 55: a branch shopkeeper (Matriz unticked) gets the shopkeeper menus, the pre-proposals among them.
        [Fact]
        public void Job55_LojistaDaFilialRecebeOsMenusDoLojista()
        {
            var idLojista = NovoLojista(CadastrosTests.Crud(_p, "Lojas", "Nome", "{Nome:'{nome}'}", null, remover: false), matriz: false);
            using (var ctx = new ParceiroRuralContext())
                Assert.Contains(new ListadorDeMenu(ctx).ListarPorUsuario(idLojista), m => m.Controller == "PrePropostaDoLojista" && m.Action == "Index");
        }

        private int NovaPrePropostaDoLojista()
        {
            var idLojista = NovoLojista(CadastrosTests.Crud(_p, "Lojas", "Nome", "{Nome:'{nome}'}", null, remover: false));
            using (var ctx = new ParceiroRuralContext())
            {
                var pre = new PrePropostaDoLojista { IdLojista = idLojista, Nome = CadastrosTests.Marca(), Documento = Num(11), ContaCorrente = "", Status = StatusDaPrePropostaDoLojista.Matriz, Data = DateTime.Now };
                ctx.PrePropostasDoLojista.Add(pre);
                ctx.SaveChanges();
                return pre.Id;
            }
        }

        private static int NovoDocumento(string descricao, int localUso, bool ativo) => (int)Banco.Valor(@"INSERT INTO anexonecessario (descricao, localuso, multiplo,
 solicitaremissaoaocadastrar, solicitarvencimentoaocadastrar, solicitarquandoempregador, solicitarjustificativabacenvencido, obrigatorio, ativo, excluido, ordem,
 obrigatoriopdf, adicionarcodigopropostaquandopdf, enviarduranteintegracao, deveseranexadoaokit, deveseranexadoaokitassinaturaeletronica,
 deveseranexadoaimpressaodopdfcompostodoproagro, visivelnaceluladedigitacao, solicitarvalordacomprovacao, dicaemalertaparadossie, apresentarindividualmentenokit,
 finame, devecopiaraoduplicar, fluxoantigo) VALUES (@p0, @p1, 0, 0, 0, 0, 0, 1, @p2, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0) RETURNING id", descricao, localUso, ativo ? 1 : 0);

        // 55: the head office sends a pre-proposal back to the branch.
        [Fact]
        public void Job55_DevolverParaFilialPoeAPrePropostaNaFilialDevolvidaPelaMatriz()
        {
            var id = NovaPrePropostaDoLojista();
            Assert.True(_p.GetJson($"api/PrePropostasDoLojista/DevolverParaFilial/{id}")["Status"].Value<bool>());
            using (var ctx = new ParceiroRuralContext())
                Assert.Equal(StatusDaPrePropostaDoLojista.FilialDevolvidoPelaMatriz, ctx.PrePropostasDoLojista.Find(id).Status);
        }

        // 55: a mandatory shopkeeper document that was switched off is not asked for when sending.
        [Fact]
        public void Job55_DocumentoObrigatorioDesativadoNaoEPedidoAoEnviarParaMatriz()
        {
            var id = NovaPrePropostaDoLojista();
            var ativo = "Obrigatório ativo " + CadastrosTests.Marca();
            var inativo = "Obrigatório inativo " + CadastrosTests.Marca();
            NovoDocumento(ativo, 19, true);
            NovoDocumento(inativo, 19, false);
            try
            {
                var resposta = _p.GetJson($"api/PrePropostasDoLojista/SubmeterParaMatriz/{id}");
                Assert.False(resposta["Status"].Value<bool>());
                Assert.Contains(ativo, (string)resposta["Message"]);
                Assert.DoesNotContain(inativo, (string)resposta["Message"]);
            }
            finally { Banco.Valor("UPDATE anexonecessario SET ativo = 0 WHERE descricao = @p0", ativo); }
        }

        [Fact]
        public void Job56_RevendaDeUmVendedorAbreECancela()
        {
            var idVendedor = NovoVendedor(CadastrosTests.Crud(_p, "EmpresasDeRevenda", "Nome", "{Nome:'{nome}'}", null, remover: false));
            var nome = CadastrosTests.Marca();
            int id;
            using (var ctx = new ParceiroRuralContext())
            {
                var revenda = new Revenda { IdVendedor = idVendedor, Nome = nome, Documento = Num(11), ContaCorrente = "", DataDeCriacao = DateTime.Now };
                ctx.Revendas.Add(revenda);
                ctx.SaveChanges();
                id = revenda.Id;
            }
            var lida = _p.GetJson($"api/Revendas/{id}")["Data"];
            Assert.Equal(nome, (string)lida["Nome"]);
            Assert.Equal(idVendedor, lida["IdVendedor"].Value<int>());
            var detalhes = _p.Get($"Revenda/Details/{id}");
            Assert.Contains(nome, detalhes);
            Assert.Contains("data-pesquisar=\"#associado\"", detalhes);
            Assert.True(_p.GetJson($"api/Revendas/Cancelar/{id}")["Status"].Value<bool>());
            using (var ctx = new ParceiroRuralContext())
                Assert.NotNull(ctx.Revendas.Find(id).DataDeCancelamento);
            foreach (var tela in new[] { "Revenda/Index", "Revenda/Create" })
                Assert.Contains("<h1>", _p.Get(tela));
        }

        // 56: a document uploaded to a resale keeps the required document it answers.
        [Fact]
        public void Job56_AnexoDaRevendaGuardaODocumentoQueAtende()
        {
            var idVendedor = NovoVendedor(CadastrosTests.Crud(_p, "EmpresasDeRevenda", "Nome", "{Nome:'{nome}'}", null, remover: false));
            int id;
            using (var ctx = new ParceiroRuralContext())
            {
                var revenda = new Revenda { IdVendedor = idVendedor, Nome = CadastrosTests.Marca(), Documento = Num(11), ContaCorrente = "", DataDeCriacao = DateTime.Now };
                ctx.Revendas.Add(revenda);
                ctx.SaveChanges();
                id = revenda.Id;
            }
            var idDocumento = NovoDocumento("Documento da revenda " + id, 15, true);
            var nome = "contrato-social-" + id + ".pdf";
            // Mono 6.8's TransactionScope(AsyncFlow) fails on Complete+Dispose after the rows are written (README): the answer is not checked.
            _p.Enviar(System.Net.Http.HttpMethod.Post, "api/AnexosDaRevenda", new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new[] { new { IdRevenda = id,
                Anexo = new { IdAnexoNecessario = idDocumento, NomeArquivo = nome, ContentType = "application/pdf", Base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes("contrato")) } } }), Encoding.UTF8, "application/json"));
            Banco.Valor("UPDATE anexonecessario SET ativo = 0 WHERE id = @p0", idDocumento);
            Assert.Equal(idDocumento, Convert.ToInt32(Banco.Valor("SELECT a.idanexonecessario FROM anexo a JOIN revendaanexo ra ON ra.idanexo = a.id WHERE ra.idrevenda = @p0", id)));
        }

        [Fact]
        public void Job57_MensagensParaLojistaSalvamEVoltam()
        {
            var mensagens = _p.GetJson("api/MensagensParaLojista")["Data"];
            var primeira = mensagens.First;
            var texto = "Mensagem " + CadastrosTests.Marca();
            _p.PostJson("api/MensagensParaLojista", new[] { new { Id = primeira["Id"], Mensagem = texto } });
            Assert.Equal(texto, (string)_p.GetJson("api/MensagensParaLojista")["Data"].First(q => q["Id"].ToString() == primeira["Id"].ToString())["Mensagem"]);
            _p.PostJson("api/MensagensParaLojista", new[] { new { Id = primeira["Id"], Mensagem = (string)primeira["Mensagem"] } });
            Assert.Contains("<h1>Mensagens para lojista</h1>", _p.Get("MensagemParaLojista/Index"));
        }

        [Fact]
        public void Job58_AssociadoSalvaEEncontradoPelaBuscaEPelasTelas()
        {
            var associado = NovoAssociado();
            var lido = _p.GetJson($"api/Associados/{associado["Id"]}")["Data"];
            Assert.Equal((string)associado["Nome"], (string)lido["Nome"]);
            Assert.Equal(2, lido["TipoDeAssinatura"].Value<int>()); // NaoDefinido becomes ADistancia
            Assert.Equal("Unidade Sede", (string)CadastrosTests.Lista(_p.GetJson("api/Associados?Start=0&Number=10&Search=" + associado["ContaCorrente"])).Single()["NomeDaUnidadeDeAtendimento"]);
            Assert.Contains((string)associado["Nome"], _p.Get("Associado/AjaxSearchSingle?busca=" + associado["ContaCorrente"]));
            var formulario = _p.Get("Associado/Create");
            foreach (var campo in new[] { "IdCidade", "Celular", "GostariaDeReceberInformacoesViaSms" })
                Assert.Contains($"name=\"{campo}\"", formulario);
            Assert.Contains("<h1>", _p.Get("Associado/Index"));
            Assert.Contains("<h1>", _p.Get("UnidadeDeAtendimento/Contatos"));
        }

        [Theory]
        [InlineData("ContaCorrente", "123456", "A conta corrente informada não está no formato correto")]
        [InlineData("Telefone", "61 3333-4444", "O telefone informado não está no formato correto")]
        [InlineData("ContaCorrente", "repetida", "já está sendo utilizada")]
        public void Job58_AssociadoComDadoInvalidoNaoSalva(string campo, string valor, string mensagem)
        {
            var outro = valor == "repetida" ? NovoAssociado() : null;
            var associado = new JObject { ["Nome"] = CadastrosTests.Marca(), ["Documento"] = Num(11), ["ContaCorrente"] = Num(5) + "-1", ["Telefone"] = "(61) 3333-4444", ["IdUnidadeAtendimento"] = 1 };
            associado[campo] = outro?[campo] ?? valor;
            var r = _p.PostJson("api/Associados", associado);
            Assert.False(r["Status"].Value<bool>());
            Assert.Contains(mensagem, (string)r["Message"]);
        }

        [Fact]
        public void Job59_ResumoDoAssociadoMostraSeusDados()
        {
            var associado = NovoAssociado();
            var conta = (string)associado["ContaCorrente"];
            Banco.Valor("INSERT INTO chequedevolvido (contacorrente, quantidade) VALUES (@p0, 3)", conta);
            Banco.Valor("INSERT INTO comprometimento (nome, contacorrente, saldoavalista, saldo) VALUES ('x', @p0, 12.5, 250.75)", conta);
            Banco.Valor("INSERT INTO disponivelparaliberacao (contacorrente, valor) VALUES (@p0, 777.25)", conta);
            Banco.Valor("INSERT INTO limitedocartao (contacorrente, valor) VALUES (@p0, 321.5)", conta);
            var resumo = _p.Get($"Associado/Resumo/{associado["Id"]}");
            Assert.Contains((string)associado["Nome"], resumo);
            Assert.Contains("<dt>Cheques devolvidos</dt><dd>3</dd>", resumo);
            foreach (var valor in new[] { "250.75", "12.50", "777.25", "321.50" })
                Assert.Matches(">" + valor.Replace(".", "[.,]") + "<", resumo);
            Assert.Contains("Grupo econômico 0 - " + (string)associado["Nome"], System.Net.WebUtility.HtmlDecode(resumo));
            Assert.Contains("Associado não encontrado", System.Net.WebUtility.HtmlDecode(_p.Get("Associado/Resumo/0")));
        }

        [Fact]
        public void Job60_SenhaDoAssociadoGuardadaComoSha512()
        {
            var associado = NovoAssociado();
            Assert.Single(Regex.Matches(_p.Get($"Associado/AlterarSenha/{associado["Id"]}"), "type=\"password\""));
            Assert.True(_p.PostJson("api/Associados/AlterarSenha", new { Id = associado["Id"], Senha = "segredo" })["Status"].Value<bool>());
            using (var sha = SHA512.Create())
            using (var ctx = new ParceiroRuralContext())
            {
                var esperado = sha.ComputeHash(Encoding.UTF8.GetBytes("segredo"));
                var guardado = ctx.Associados.Find(associado["Id"].Value<int>()).Senha;
                Assert.True(string.Equals(guardado, BitConverter.ToString(esperado).Replace("-", ""), StringComparison.OrdinalIgnoreCase)
                    || guardado == Convert.ToBase64String(esperado), guardado);
            }
        }
    }
}
