using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using StatusDaProposta = ParceiroRural.Domain.Propostas.Enums.StatusDaProposta;

namespace Tests.Web
{
    /// <summary>
    /// Another browser, signed in as another login through the same WSO2 stand-in flow as Programa (whose "admin" session
    /// is left alone): for the jobs that change or end the signed-in user's session.
    /// </summary>
    internal sealed class Navegador : IDisposable
    {
        private readonly HttpClient _http = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false });
        private readonly CookieContainer _cookies = new CookieContainer();
        private readonly Uri _base = new Uri(Programa.Url), _segura = new UriBuilder(Programa.Url) { Scheme = "https" }.Uri;
        private string _antiCrsf;

        public Navegador(string login)
        {
            Enviar(HttpMethod.Get, "Account/Belterel");
            var autorizar = Enviar(HttpMethod.Post, "Account/Sso", new FormUrlEncodedContent(new Dictionary<string, string> { ["returnUrl"] = "" })).Headers.Location;
            var formulario = Enviar(HttpMethod.Get, autorizar.AbsoluteUri).Content.ReadAsStringAsync().Result;
            var campos = Regex.Matches(formulario, "<input type=\"hidden\" name=\"(\\w+)\" value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            campos["login"] = login;
            var callback = Enviar(HttpMethod.Post, new Uri(autorizar, "/oauth2/authorize").AbsoluteUri, new FormUrlEncodedContent(campos)).Headers.Location;
            Assert.Equal(HttpStatusCode.Redirect, Enviar(HttpMethod.Get, callback.PathAndQuery.TrimStart('/')).StatusCode);
            // A page no menu points to (a user without the Dashboard menu may not open the dashboard).
            _antiCrsf = WebUtility.HtmlDecode(Regex.Match(Get("Account/ChangePassword"), "<meta name=\"AntiCrsf\" content=\"([^\"]*)\"").Groups[1].Value);
        }

        public HttpResponseMessage Enviar(HttpMethod metodo, string caminho, HttpContent corpo = null)
        {
            var uri = new Uri(_base, caminho);
            var pedido = new HttpRequestMessage(metodo, uri) { Content = corpo ?? (metodo == HttpMethod.Post ? new StringContent("") : null) };
            if (uri.Authority == _base.Authority)
            {
                var cookies = _cookies.GetCookieHeader(_segura);
                if (cookies.Length > 0) pedido.Headers.Add("Cookie", cookies);
                if (_antiCrsf != null) pedido.Headers.Add("AntiCrsf", _antiCrsf);
            }
            var resposta = _http.SendAsync(pedido).Result;
            if (uri.Authority == _base.Authority && resposta.Headers.TryGetValues("Set-Cookie", out var valores))
                _cookies.SetCookies(_segura, string.Join(",", valores));
            return resposta;
        }

        public string Get(string caminho)
        {
            var resposta = Enviar(HttpMethod.Get, caminho);
            Assert.True(resposta.IsSuccessStatusCode, $"{caminho}: {(int)resposta.StatusCode} {resposta.Headers.Location}");
            return resposta.Content.ReadAsStringAsync().Result;
        }

        public JToken GetJson(string caminho) => JToken.Parse(Get(caminho));

        public void Dispose() => _http.Dispose();
    }

    /// <summary>Jobs 1-12 (sections 1 and 2 of JOBS.md): session, impersonation, users, menus, permissions, administration, settings, FAQ.</summary>
    [Collection(Programa.Colecao)]
    public sealed class UsuariosEAdministracaoTests
    {
        private const int PodeVisualizarContadorGeral = 14, Secretario = 61;
        private readonly Programa _p;

        public UsuariosEAdministracaoTests(Programa p) { _p = p; }

        private static string Unico(string prefixo) => prefixo + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static void Sucesso(JToken resposta, string mensagem = null)
        {
            Assert.True(resposta["Status"].Value<bool>(), resposta.ToString(Formatting.None));
            if (mensagem != null) Assert.Equal(mensagem, resposta["Message"].Value<string>());
        }

        private static void Falha(JToken resposta, string mensagem)
        {
            Assert.False(resposta["Status"].Value<bool>());
            Assert.Equal(mensagem, resposta["Message"].Value<string>());
        }

        /// <summary>A staff user saved through api/Colaboradores (as the Colaborador/Create page does); returns its id.</summary>
        private int NovoColaborador(string login, bool administrador = false, params int[] perfis)
        {
            Sucesso(_p.PostJson("api/Colaboradores", new
            {
                Administrador = administrador,
                Usuario = new { Nome = "Colaborador " + login, Login = login, Senha = "x", Email = login + "@teste.example", Ativo = true },
                Perfis = perfis.Select(t => new { TipoUsuario = t })
            }), "Colaborador salvo com sucesso");
            return _p.GetJson($"api/Colaboradores?Start=0&Number=10&Search={login}")["Data"]["Colaboradores"].Single()["IdUsuario"].Value<int>();
        }

        private JToken Pagina(string caminho, string entidade) => _p.GetJson($"{caminho}?Start=0&Number=20&Search={Uri.EscapeDataString(entidade)}");

        // Job 3: IsAuthenticated answers for the session; LogOff ends it at WSO2 and the pages send back to the sign-in.
        [Fact]
        public void LogOffEncerraASessao()
        {
            var login = Unico("sair");
            var id = NovoColaborador(login, false, PodeVisualizarContadorGeral);
            using (var u = new Navegador(login))
            {
                Assert.Equal("true", u.Enviar(HttpMethod.Post, "Account/IsAuthenticated").Content.ReadAsStringAsync().Result);
                var sair = u.Enviar(HttpMethod.Get, "Account/LogOff");
                Assert.Equal(HttpStatusCode.Redirect, sair.StatusCode);
                Assert.Contains("/logout?id_token_hint=", sair.Headers.Location.AbsoluteUri);
                Assert.Contains("post_logout_redirect_uri=", sair.Headers.Location.AbsoluteUri);
                Assert.Contains("Belterel", sair.Headers.Location.AbsoluteUri);

                Assert.Equal("false", u.Enviar(HttpMethod.Post, "Account/IsAuthenticated").Content.ReadAsStringAsync().Result);
                Assert.StartsWith("/Account/", u.Enviar(HttpMethod.Get, "Dashboard/Index").Headers.Location.OriginalString);
                Assert.Contains("Alterar senha", _p.Get("Account/ChangePassword"));
            }
            _p.Delete("api/Colaboradores/" + id);
        }

        // Job 2: a wrong local password shows the error and is counted in TentativaDeAcesso for the caller's address.
        [Fact]
        public void LogOnLocalComSenhaErradaMostraOErroEContaATentativa()
        {
            var antes = DateTime.Now.AddSeconds(-2);
            var pagina = _p.PostForm("Account/LogOn", new Dictionary<string, string> { ["UserName"] = Programa.Login, ["Password"] = "senha errada" });
            Assert.Contains("O login e/ou senha estão incorretos", WebUtility.HtmlDecode(pagina));
            Assert.True(Convert.ToInt32(Banco.Valor("SELECT count(*) FROM tentativadeacesso WHERE data >= @p0 AND quantidade >= 1", antes)) >= 1);
        }

        // Job 4: the admin finds a user by name and takes over its identity; as that user the admin pages are closed.
        [Fact]
        public void AdministradorAssumeAIdentidadeDeUmUsuario()
        {
            var loginAdmin = Unico("adm");
            var loginAlvo = Unico("alvo");
            var idAdmin = NovoColaborador(loginAdmin, true);
            var idAlvo = NovoColaborador(loginAlvo, false, PodeVisualizarContadorGeral);

            Assert.Contains("Unidade Sede", WebUtility.HtmlDecode(_p.Get("Admin/AssumirIdentidade")));
            var achado = Pagina("api/Usuarios/ListarParaAssumirIdentidade", loginAlvo)["Data"]["Query"].Single();
            Assert.Equal(idAlvo, achado["Id"].Value<int>());
            Assert.Equal("Pode visualizar contador geral", achado["Perfis"].Value<string>());
            Assert.Empty(_p.GetJson($"api/Usuarios/ListarParaAssumirIdentidade?Start=0&Number=20&Search={loginAlvo}&IdUnidadeDeAtendimento=1")["Data"]["Query"]);

            using (var a = new Navegador(loginAdmin))
            {
                Assert.Contains("<h1>Administração</h1>", a.Get("Admin/Index"));
                var assumir = a.Enviar(HttpMethod.Get, "Account/RetornarIdentidade?idUsuarioQueAssumiu=" + idAlvo);
                Assert.Equal("/", assumir.Headers.Location.OriginalString);
                var admin = a.Enviar(HttpMethod.Get, "Admin/Index");
                Assert.Equal(HttpStatusCode.Redirect, admin.StatusCode);
                Assert.Equal("/", admin.Headers.Location.OriginalString);
            }
            _p.Delete("api/Colaboradores/" + idAdmin);
            _p.Delete("api/Colaboradores/" + idAlvo);
        }

        // Job 4: a user who is not an administrator can't take over another user's identity.
        [Fact]
        public void UsuarioQueNaoEAdministradorNaoAssumeOutraIdentidade()
        {
            var login = Unico("comum");
            var id = NovoColaborador(login, false, PodeVisualizarContadorGeral);
            var idAdmin = NovoColaborador(Unico("adm"), true);
            using (var u = new Navegador(login))
            {
                u.Enviar(HttpMethod.Get, "Account/RetornarIdentidade?idUsuarioQueAssumiu=" + idAdmin);
                Assert.Equal(HttpStatusCode.Redirect, u.Enviar(HttpMethod.Get, "Admin/Index").StatusCode);
            }
            _p.Delete("api/Colaboradores/" + id);
            _p.Delete("api/Colaboradores/" + idAdmin);
        }

        // Job 5: a signed-in user is listed as active; forcing the logout deletes its session and its next page goes to the sign-in.
        [Fact]
        public void UsuarioAtivoEDeslogadoPeloAdministrador()
        {
            var login = Unico("ativo");
            var id = NovoColaborador(login, false, PodeVisualizarContadorGeral);
            using (var u = new Navegador(login))
            {
                Assert.Contains("<h1>Usuários ativos</h1>", _p.Get("UsuarioAtivo/Index"));
                var ativo = Pagina("api/UsuariosAtivos", login)["Data"]["Query"].Single();
                Assert.Equal(id, ativo["Id"].Value<int>());
                Assert.True(ativo["AdministradorCorporativo"].Value<bool>());

                Assert.Contains("<h1>Perguntas frequentes</h1>", u.Get("PerguntaFrequente/Consultar"));
                Sucesso(_p.GetJson("api/UsuariosAtivos/Deslogar/" + id), "Usuário deslogado com sucesso");
                Assert.Empty(Pagina("api/UsuariosAtivos", login)["Data"]["Query"]);
                var depois = u.Enviar(HttpMethod.Get, "PerguntaFrequente/Consultar");
                Assert.Equal(HttpStatusCode.Redirect, depois.StatusCode);
                Assert.StartsWith("/Account/", depois.Headers.Location.OriginalString);
                Falha(_p.GetJson("api/UsuariosAtivos/Deslogar/" + id), "Não foi possível achar esse usuário");
            }
            _p.Delete("api/Colaboradores/" + id);
        }

        // Job 6: a new menu, allowed to one user kind, shows in the menu of a user of that kind when it signs in.
        [Fact]
        public void MenuPermitidoAoPerfilApareceParaOUsuario()
        {
            var descricao = Unico("Menu de teste ");
            Assert.Contains("<h1>Menus</h1>", _p.Get("Menu/Index"));
            Assert.Contains("<h1>Permissões</h1>", _p.Get("Permissao/Index"));
            Sucesso(_p.PostJson("api/Menus", new { Descricao = descricao, Controller = "Suporte", Action = "Index" }), "Item salvo com sucesso");
            var idMenu = _p.GetJson("api/Menus?Start=0&Number=10&Search=" + Uri.EscapeDataString(descricao))["Collection"].Single()["Id"].Value<int>();
            Assert.Equal("Suporte", _p.GetJson("api/Menus/" + idMenu)["Data"]["Controller"].Value<string>());
            Assert.Contains("Editar menu", _p.Get("Menu/Create/" + idMenu));

            var permitidos = _p.GetJson("api/Permissoes/ListarTodas/" + Secretario)["Data"].Where(q => q["Selecionado"].Value<bool>()).Select(q => q["IdMenu"].Value<int>()).ToList();
            Sucesso(_p.PostJson("api/Permissoes", permitidos.Concat(new[] { idMenu }).Select(m => new { IdMenu = m, TipoUsuario = Secretario })), "Permissão salva com sucesso");
            Assert.True(_p.GetJson("api/Permissoes/ListarTodas/" + Secretario)["Data"].Single(q => q["IdMenu"].Value<int>() == idMenu)["Selecionado"].Value<bool>());

            var login = Unico("menu");
            var id = NovoColaborador(login, false, Secretario);
            using (var u = new Navegador(login))
            {
                var pagina = u.Get("Account/ChangePassword");
                Assert.Contains($">{descricao}</a>", pagina);
                Assert.DoesNotContain(">Configurações</a>", WebUtility.HtmlDecode(pagina));
            }
            _p.Delete("api/Colaboradores/" + id);
            _p.Delete("api/Menus/" + idMenu);
            Assert.DoesNotContain(_p.GetJson("api/Permissoes/ListarTodas/" + Secretario)["Data"], q => q["IdMenu"].Value<int>() == idMenu);
        }

        // Job 6 rules: a menu needs a description; the actions offered for a controller are its own public methods.
        [Fact]
        public void MenuSemDescricaoERecusadoEAsAcoesVemDoControle()
        {
            Falha(_p.PostJson("api/Menus", new { Descricao = "", Controller = "Suporte", Action = "Index" }), "A descrição é obrigatória");
            Assert.Contains(_p.GetJson("api/Menus/ListarControles")["Data"], q => q["Id"].Value<string>() == "Colaborador");
            Assert.Equal(new[] { "Create", "Index" }, _p.GetJson("api/Menus/ListarAcoesPorControle?controle=Menu")["Data"].Select(q => q["Id"].Value<string>()));
            // The controller of that exact name, not the first one whose name starts with it (RepositorioTecnico).
            Assert.Equal(new[] { "Consultar", "Create", "Download", "Index" }, _p.GetJson("api/Menus/ListarAcoesPorControle?controle=Repositorio")["Data"].Select(q => q["Id"].Value<string>()));
            Assert.Equal(HttpStatusCode.NotFound, _p.Enviar(HttpMethod.Delete, "api/Menus/999999").StatusCode);
        }

        // Job 7: a staff user is saved, listed, read back (without its password), reactivated and removed (and the removal is logged).
        [Fact]
        public void ColaboradorESalvoListadoERemovido()
        {
            var login = Unico("colab");
            var id = NovoColaborador(login, false, PodeVisualizarContadorGeral, Secretario);
            Assert.Contains("<h1>Colaboradores</h1>", _p.Get("Colaborador/Index"));
            Assert.Contains("Editar colaborador", _p.Get("Colaborador/Create/" + id));
            Assert.Contains("Unidade Sede", _p.Get("UsuarioUnidadeAtendimento/List/1"));

            var colaborador = _p.GetJson("api/Colaboradores/" + id)["Data"];
            Assert.Equal(login, colaborador["Usuario"]["Login"].Value<string>());
            Assert.Equal("", colaborador["Usuario"]["Senha"].Value<string>());
            Assert.Equal(new[] { PodeVisualizarContadorGeral, Secretario }, colaborador["Perfis"].Select(q => q["TipoUsuario"].Value<int>()).OrderBy(q => q));
            Assert.Single(_p.GetJson($"api/Colaboradores?Start=0&Number=10&Search={login}&Ativo=1")["Data"]["Colaboradores"]);
            Assert.Empty(_p.GetJson($"api/Colaboradores?Start=0&Number=10&Search={login}&Ativo=2")["Data"]["Colaboradores"]);
            Sucesso(_p.GetJson("api/Usuarios/Ativar/" + id), "Usuário ativado com sucesso");

            Sucesso(_p.Delete("api/Colaboradores/" + id), "Colaborador removido com sucesso");
            Assert.Empty(Pagina("api/Colaboradores", login)["Data"]["Colaboradores"]);
            Assert.Single(Pagina("api/Logs", "Removeu o usuário Colaborador " + login)["Collection"]);
        }

        // Job 7: a collaborator sent back as its form loads it (renamed) keeps the units linked on UsuarioUnidadeAtendimento/List.
        [Fact]
        public void ColaboradorEditadoMantemSuasUnidadesDeAtendimento()
        {
            var login = Unico("colab");
            var id = NovoColaborador(login);
            _p.PostForm("UsuarioUnidadeAtendimento/_Add", new Dictionary<string, string> { ["IdUsuario"] = id.ToString(), ["IdUnidadeAtendimento"] = "1" });
            var colaborador = _p.GetJson("api/Colaboradores/" + id)["Data"];
            Assert.Equal(new[] { 1 }, colaborador["Usuario"]["UsuariosUnidadeDeAtendimento"].Select(q => q["UnidadeDeAtendimento"].Value<int>()));

            colaborador["Usuario"]["Nome"] = "Editado " + login;
            Sucesso(_p.PostJson("api/Colaboradores", colaborador), "Colaborador salvo com sucesso");
            Assert.Contains("<td>Unidade Sede</td>", _p.Get("UsuarioUnidadeAtendimento/List/" + id));
            _p.Delete("api/Colaboradores/" + id);
        }

        // Job 7 rules: an active login can't be taken twice; unknown ids are refused.
        [Fact]
        public void ColaboradorComLoginRepetidoEIdsDesconhecidosSaoRecusados()
        {
            var login = Unico("dup");
            var id = NovoColaborador(login);
            var repetido = _p.Enviar(HttpMethod.Post, "api/Colaboradores", new StringContent(JsonConvert.SerializeObject(new
                { Usuario = new { Nome = "Outro", Login = login, Senha = "x", Email = "o@teste.example", Ativo = true } }), Encoding.UTF8, "application/json"));
            Assert.Equal(HttpStatusCode.InternalServerError, repetido.StatusCode);
            Falha(JToken.Parse(repetido.Content.ReadAsStringAsync().Result), "Esse login já existe");
            Assert.Single(Pagina("api/Colaboradores", login)["Data"]["Colaboradores"]);
            Falha(_p.GetJson("api/Usuarios/Ativar/999999"), "Não foi possível achar esse usuário");
            Assert.Equal(HttpStatusCode.NotFound, _p.Enviar(HttpMethod.Delete, "api/Colaboradores/999999").StatusCode);
            _p.Delete("api/Colaboradores/" + id);
        }

        // Job 8: the admin pages change a proposal's status, SIAC number and member, each change written to the log.
        [Fact]
        public void AdministradorCorrigeStatusCedulaEAssociadoDaProposta()
        {
            foreach (var pagina in new[] { "Index", "TrocarStatusDaProposta", "TrocarNumeroDaCedula", "TrocarAssociadoDaProposta" })
                Assert.Contains("<h1>", _p.Get("Admin/" + pagina));
            var id = Banco.NovaProposta(StatusDaProposta.Edicao);

            Sucesso(_p.PostJson("api/Propostas/AtualizarStatus", new { Id = id, Status = (int)StatusDaProposta.Cancelado }), "Proposta salva com sucesso");
            Assert.Equal((int)StatusDaProposta.Cancelado, Banco.Status(id));
            Assert.NotNull(Banco.Valor("SELECT datacancelado FROM proposta WHERE id = @p0", id) as DateTime?);
            Assert.Single(Pagina("api/Logs", $"atualizou o status da proposta {id} de")["Collection"]);

            var outroAssociado = Convert.ToInt32(Banco.Valor("SELECT idassociado FROM proposta WHERE id = @p0", Banco.NovaProposta(StatusDaProposta.Edicao)));
            Sucesso(_p.PostJson("api/Propostas/AtualizarAssociado", new { Id = id, IdAssociado = outroAssociado }), "Proposta salva com sucesso");
            Assert.Equal(outroAssociado, Convert.ToInt32(Banco.Valor("SELECT idassociado FROM proposta WHERE id = @p0", id)));

            var siac = Unico("SIAC");
            Banco.Valor("INSERT INTO analiseceluladigitacao (idproposta, datacriacao, idcolaborador, necessariocontratacaomanual) VALUES (@p0, now(), 1, 0)", id);
            Sucesso(_p.PostJson("api/Propostas/AtualizarCedulaSiac", new { Id = id, NumeroCedulaSiac = siac }), "Número da Cédula atualizado com sucesso");
            Assert.Equal(siac, Banco.Valor("SELECT numerocedulasiac FROM analiseceluladigitacao WHERE idproposta = @p0", id));
            Assert.Single(Pagina("api/Logs", $"atualizou o número da cédula SIAC da proposta {id} de  para {siac}")["Collection"]);
        }

        // Job 8 rules: an unknown proposal is refused by every fix.
        [Fact]
        public void CorrecoesDeUmaPropostaInexistenteSaoRecusadas()
        {
            foreach (var acao in new[] { "AtualizarStatus", "AtualizarCedulaSiac", "AtualizarAssociado", "AlterarTipoDeSubcultura", "AlterarTipoDeCultura", "AlterarTipoDeEmprestimo" })
                Falha(_p.PostJson("api/Propostas/" + acao, new { Id = 0 }), "Não foi possível achar essa proposta");
            Assert.Equal(HttpStatusCode.NotFound, _p.Enviar(HttpMethod.Post, "api/Propostas/AtualizarTipoDeEmprestimo",
                new StringContent("{\"Id\":0}", Encoding.UTF8, "application/json")).StatusCode);
        }

        // Job 9: the audit log lists the actions by text; the system log filters by level.
        [Fact]
        public void LogsDeAuditoriaEDoSistema()
        {
            Assert.Contains("<h1>Logs</h1>", _p.Get("Admin/Logs"));
            Assert.Contains("Information", _p.Get("Admin/SystemLog"));
            Assert.Contains("<h1>Log do sistema</h1>", _p.Get("SystemLog/Index"));
            var login = Unico("log");
            _p.Delete("api/Colaboradores/" + NovoColaborador(login));
            Assert.Single(Pagina("api/Logs", "Alterou a senha do usuário Colaborador " + login)["Collection"]);

            var informacoes = _p.GetJson("api/SystemLogs?Start=0&Number=20&Level=1")["Data"];
            Assert.True(informacoes["Total"].Value<int>() > 0);
            Assert.All(informacoes["Items"], q => Assert.Equal("Information", q["Level"].Value<string>()));
            Assert.Equal(0, _p.GetJson("api/SystemLogs?Start=0&Number=20&Level=1&DataInicial=2999-01-01")["Data"]["Total"].Value<int>());
        }

        // Job 10: the settings are read, one is changed and read back by its key, and put back; the analysis priority keeps the colour without '#'.
        [Fact]
        public void ConfiguracoesSalvasELidasPelaChave()
        {
            Assert.Contains("Unidade Sede", WebUtility.HtmlDecode(_p.Get("Configuracao/Index")));
            var configuracoes = (JObject)_p.GetJson("api/configuracoes")["Data"];
            Assert.False(configuracoes["EmailHabilitado"].Value<bool>());
            var original = configuracoes["TextoParaNovaOperacao"].Value<string>();
            var texto = Unico("Texto de teste ");
            try
            {
                configuracoes["TextoParaNovaOperacao"] = texto;
                Sucesso(_p.PostJson("api/Configuracoes", configuracoes), "Configurações salvas com sucesso");
                Assert.Equal(texto, _p.GetJson("api/configuracoes")["Data"]["TextoParaNovaOperacao"].Value<string>());
                Assert.Equal(texto, _p.GetJson("api/Configuracoes/TextoParaNovaOperacao")["Message"].Value<string>());
            }
            finally
            {
                configuracoes["TextoParaNovaOperacao"] = original;
                _p.PostJson("api/Configuracoes", configuracoes);
            }

            Assert.Contains("<h1>Prioridade de análise</h1>", _p.Get("ConfiguracaoPrioridadeAnalise/Create"));
            Sucesso(_p.PostJson("api/ConfiguracoesPrioridadeAnalise/Save", new[] { new { StatusAnexo = 1, Cor = "#A1B2C3", Prioridade = 1 } }));
            var prioridade = _p.GetJson("api/ConfiguracoesPrioridadeAnalise/Recuperar")["Data"].Single(q => q["StatusAnexo"].Value<int>() == 1);
            Assert.Equal("A1B2C3", prioridade["Cor"].Value<string>());
            Assert.Contains(_p.GetJson("api/ConfiguracoesPrioridadeAnalise/ListarTodas"), q => q["StatusAnexo"].Value<int>() == 1);
        }

        // Job 10: a setting with no stored row (the SMS password) is read and written by one save, and stored as one row.
        [Fact]
        public void ConfiguracaoSemLinhaESalvaNumaLinhaSo()
        {
            Banco.Valor("DELETE FROM configuracao WHERE chave = 'SenhaDoSms'");
            Sucesso(_p.PostJson("api/Configuracoes", _p.GetJson("api/configuracoes")["Data"]), "Configurações salvas com sucesso");
            Assert.Equal(1L, Banco.Valor("SELECT count(*) FROM configuracao WHERE chave = 'SenhaDoSms'"));
        }

        // Job 11: a FAQ entry is seen by the admin and by the user kinds it is open to, and by no other kind.
        [Fact]
        public void PerguntaFrequenteVistaSoPelosPerfisComAcesso()
        {
            foreach (var pagina in new[] { "PerguntaFrequente/Index", "PerguntaFrequente/Create", "PerguntaFrequente/Consultar", "Suporte/Index" })
                Assert.Contains("<h1>", _p.Get(pagina));
            var pergunta = Unico("Pergunta de teste ");
            Sucesso(_p.PostJson("api/PerguntasFrequentes", new { Pergunta = pergunta, Resposta = "Resposta", Acessos = new[] { new { TipoUsuario = Secretario } } }), "Pergunta salva com sucesso");
            var id = Pagina("api/PerguntasFrequentes", pergunta)["Collection"].Single()["Id"].Value<int>();
            Assert.Equal(pergunta, _p.GetJson("api/PerguntasFrequentes/" + id)["Data"]["Pergunta"].Value<string>());
            Assert.Equal(new[] { Secretario }, _p.GetJson("api/PerguntasFrequentes/ListarAcessosAPerguntasFrequentes/" + id)["Data"]
                .Where(q => q["Selecionado"].Value<bool>()).Select(q => q["TipoUsuario"].Value<int>()));

            var login = Unico("faq");
            var idUsuario = NovoColaborador(login, false, Secretario);
            using (var u = new Navegador(login))
            {
                Assert.Single(u.GetJson("api/PerguntasFrequentes?Start=0&Number=10&Search=" + Uri.EscapeDataString(pergunta))["Collection"]);
                Sucesso(_p.PostJson("api/PerguntasFrequentes", new { Id = id, Pergunta = pergunta, Resposta = "Resposta", Acessos = new[] { new { TipoUsuario = PodeVisualizarContadorGeral } } }));
                Assert.Empty(u.GetJson("api/PerguntasFrequentes?Start=0&Number=10&Search=" + Uri.EscapeDataString(pergunta))["Collection"]);
            }
            Sucesso(_p.Delete("api/PerguntasFrequentes/" + id), "Pergunta removida com sucesso");
            Assert.Empty(Pagina("api/PerguntasFrequentes", pergunta)["Collection"]);
            _p.Delete("api/Colaboradores/" + idUsuario);
        }

        // Job 11: the static pages open without signing in; an unknown page answers 404.
        [Fact]
        public void PaginasEstaticasEPaginaNaoEncontrada()
        {
            using (var anonimo = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                Assert.Contains("Política de privacidade", WebUtility.HtmlDecode(anonimo.GetStringAsync(Programa.Url + "PoliticaDePrivacidade").Result));
                var naoEncontrada = anonimo.GetAsync(Programa.Url + "Error/NotFound").Result;
                Assert.Equal(HttpStatusCode.NotFound, naoEncontrada.StatusCode);
                Assert.Contains("Página não encontrada", WebUtility.HtmlDecode(naoEncontrada.Content.ReadAsStringAsync().Result));
            }
        }

        // Job 12 (utilities): the enums the pages' scripts read, by name and all at once; the debug and error pages.
        [Fact]
        public void EnumeracoesParaAsTelas()
        {
            Assert.Contains(_p.GetJson("JsonUtil/ListEnums?typeName=TipoDeUsuario")["Data"], q => q["Value"].Value<int>() == Secretario && q["Displayname"].Value<string>() == "Secretário");
            Assert.Equal(JTokenType.Null, _p.GetJson("JsonUtil/ListEnums?typeName=NaoExiste")["Data"].Type);
            Assert.NotEmpty(_p.GetJson("JsonUtil/ListAllEnums")["Data"]["TipoDeUsuario"]);
            Assert.NotEmpty(_p.GetJson("api/LocaisDeUso")["Data"]);
            Assert.True(DateTime.TryParse(_p.Get("Home/Data"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _));
            Assert.Contains("<h1>Depuração da análise técnica</h1>", _p.Get("AnaliseTecnica/Debug/" + Banco.NovaProposta(StatusDaProposta.Edicao)));
            var erro = _p.Enviar(HttpMethod.Get, "Home/GerarViewErro");
            Assert.Equal("/Error", erro.Headers.Location.OriginalString);
            Assert.Contains("<h1>Erro</h1>", _p.Get("Error"));
        }
    }
}
