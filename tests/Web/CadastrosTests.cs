using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Web
{
    /// <summary>Jobs 61–88 (registries) through the running program: save through the API, read back, delete; the screens.</summary>
    [Collection(Programa.Colecao)]
    public sealed class CadastrosTests
    {
        private readonly Programa _p;
        public CadastrosTests(Programa p) { _p = p; }

        public static string Marca() => "T4 " + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>The std-CRUD steps: POST corpo ({nome} = a unique name in campo, {num} = a unique number), find it through
        /// the paged list searched by that name, read it through Get (get: path with {id}, null when the API has none),
        /// DELETE api/X/{id}, and see it gone from the list.</summary>
        public static int Crud(Programa p, string api, string campo, string corpo, string get, string idCampo = "Id", bool remover = true, string campoGet = null)
        {
            var nome = Marca();
            var num = new Random().Next(100000, 999999).ToString();
            var salvo = p.PostJson("api/" + api, JObject.Parse(corpo.Replace("{nome}", nome).Replace("{num}", num)));
            Assert.True(salvo == null || salvo["Status"] == null || salvo["Status"].Value<bool>(), salvo?.ToString());

            JToken Achado() => Lista(p.GetJson($"api/{api}?Start=0&Number=50&Search={Uri.EscapeDataString(nome)}"))
                .FirstOrDefault(q => (string)q.SelectToken(campo) == nome);
            var item = Achado();
            Assert.NotNull(item);
            var id = item.SelectToken(idCampo).Value<int>();
            if (get != null)
            {
                var lido = p.GetJson(get.Replace("{id}", id.ToString()));
                Assert.Equal(nome, (string)(lido["Data"] is JObject d ? d : lido).SelectToken(campoGet ?? campo));
            }
            if (remover)
            {
                p.Delete($"api/{api}/{id}");
                Assert.Null(Achado());
            }
            return id;
        }

        // The page's rows: {Collection,Total}, or { <list>, Total } / Success(new { <list>, Total }) of the APIs that name the list otherwise.
        public static JArray Lista(JToken pagina) => (JArray)(pagina["Data"] ?? pagina).Children<JProperty>().First(q => q.Value is JArray).Value;

        [Theory]
        [InlineData(61, "Feriados", "Nome", "{Nome:'{nome}',Fixo:true,Dia:1,Mes:2}", "api/Feriados?id={id}")]
        [InlineData(62, "UnidadesDeAtendimento", "Nome", "{Nome:'{nome}',Numero:'{num}',Telefone:'(11) 1234-5678',IdCidade:1,IdRegiao:1}", "api/UnidadesDeAtendimento/{id}")]
        [InlineData(63, "Regioes", "Nome", "{Nome:'{nome}'}", "api/Regioes/{id}")]
        [InlineData(64, "Cidades", "Nome", "{Nome:'{nome}',Uf:'SP'}", "api/Cidades?id={id}")]
        [InlineData(65, "Cargos", "Nome", "{Nome:'{nome}',Codigo:{num}}", "api/Cargos/{id}")]
        [InlineData(67, "EmpresasDePericia", "Nome", "{Nome:'{nome}'}", "api/EmpresasDePericia/{id}")]
        [InlineData(68, "TiposDeEmprestimo", "Descricao", "{Descricao:'{nome}',Ativo:true,AnexosNecessarios:[],Finalidades:[],CodigosDeExcecaoPelaCultura:[]}", "api/TiposDeEmprestimo?id={id}")]
        [InlineData(69, "FontesDeRecurso", "Descricao", "{Descricao:'{nome}'}", "api/FontesDeRecurso/{id}")]
        [InlineData(72, "TiposDeLimite", "Identificacao", "{Identificacao:'{nome}',TipoDeRecurso:1}", "api/TiposDeLimite/{id}")]
        [InlineData(72, "TiposDeSeguro", "Nome", "{Nome:'{nome}'}", "api/TiposDeSeguro/{id}")]
        [InlineData(72, "TiposDeInstrumentoDeCredito", "Descricao", "{Descricao:'{nome}'}", "api/TiposDeInstrumentoDeCredito/{id}")]
        [InlineData(72, "TiposDeGarantia", "Descricao", "{Descricao:'{nome}',Ativo:true}", "api/TiposDeGarantia/{id}")]
        [InlineData(72, "TiposDePendencia", "Descricao", "{Descricao:'{nome}',Area:1}", "api/TiposDePendencia/{id}")]
        [InlineData(74, "SistemasDeProducao", "Nome", "{Nome:'{nome}',Codigo:{num},Tipo:1}", "api/SistemasDeProducao/{id}")]
        [InlineData(75, "RegimesDeCriacao", "Nome", "{Nome:'{nome}',AnimaisPorHectare:3}", "api/RegimesDeCriacao/{id}")]
        [InlineData(75, "Empreendimentos", "Nome", "{Nome:'{nome}',Codigo:'{num}'}", "api/Empreendimentos/{id}")]
        [InlineData(77, "TiposDeMedidaDaCedulaDoProdutorRural", "Nome", "{Nome:'{nome}'}", "api/TiposDeMedidaDaCedulaDoProdutorRural/{id}")]
        [InlineData(77, "TiposDeAnimaisDaCedulaDoProdutorRural", "Nome", "{Nome:'{nome}',Ativo:true}", "api/TiposDeAnimaisDaCedulaDoProdutorRural/{id}")]
        [InlineData(78, "AnexosNecessarios", "Descricao", "{Descricao:'{nome}',Ativo:true,Ordem:1,LocalUso:1}", "api/AnexosNecessarios/{id}")]
        [InlineData(79, "AgrupamentosDeAnexoNecessario", "Nome", "{Nome:'{nome}',Ordem:1}", "api/AgrupamentosDeAnexoNecessario/{id}")]
        [InlineData(80, "CategoriasDoAnexo", "Nome", "{Nome:'{nome}'}", "api/CategoriasDoAnexo/{id}")]
        [InlineData(81, "MotivosAnexo", "Descricao", "{Descricao:'{nome}',Modelo:'m',Status:1}", "api/MotivosAnexo/{id}")]
        [InlineData(82, "MotivosDeDevolucao", "Nome", "{Nome:'{nome}'}", null)]
        [InlineData(83, "Apontamentos", "Nome", "{Nome:'{nome}'}", "api/Apontamentos/{id}")]
        [InlineData(87, "CategoriasDoRepositorio", "Nome", "{Nome:'{nome}'}", "api/CategoriasDoRepositorio/{id}")]
        [InlineData(88, "EventosProagro", "Descricao", "{Descricao:'{nome}'}", "api/EventosProagro/{id}")]
        public void CadastroPadraoSalvaListaLeEExclui(int job, string api, string campo, string corpo, string get)
        {
            Assert.InRange(job, 61, 88);
            Crud(_p, api, campo, corpo, get);
        }

        [Fact]
        public void Job73_CulturaSalvaPeloFormularioMantemSuasSubculturas()
        {
            var id = Crud(_p, "TiposDeCultura", "Descricao", "{Descricao:'{nome}',Ativo:true,Favorito:true,FinalidadeDaCultura:1,TecnologiasDoTipoDeCultura:[{Tecnologia:1,ValorBase:150}]}", "api/TiposDeCultura/{id}", remover: false);
            _p.PostForm("TipoSubcultura/_Add", new System.Collections.Generic.Dictionary<string, string> { ["Id"] = "0", ["IdTipoCultura"] = id.ToString(), ["Descricao"] = "Sub " + id, ["Valor"] = "12,50" });
            // What the edit form sends back: the loaded crop, its sub-crops (added on TipoSubcultura/DialogForm) included.
            _p.PostJson("api/TiposDeCultura", _p.GetJson($"api/TiposDeCultura/{id}")["Data"]);
            var lido = _p.GetJson($"api/TiposDeCultura/{id}")["Data"];
            Assert.Equal("Sub " + id, (string)lido["TiposDeSubcultura"].Single()["Descricao"]);
            Assert.True(lido["Favorito"].Value<bool>());
            Assert.Equal(150m, lido["TecnologiasDoTipoDeCultura"].Single(q => (int)q["Tecnologia"] == 1)["ValorBase"].Value<decimal>());
        }

        [Fact]
        public void Job66_TecnicoAgronomoSalvaComUsuarioEListaPeloNomeComSuaEmpresaDePericia()
        {
            var empresa = Marca();
            _p.PostJson("api/EmpresasDePericia", new { Nome = empresa });
            var idEmpresa = Lista(_p.GetJson("api/EmpresasDePericia?Start=0&Number=10&Search=" + Uri.EscapeDataString(empresa))).Single()["Id"].Value<int>();
            var login = "t4" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var id = Crud(_p, "TecnicosAgronomos", "Usuario.Nome", "{Gerente:false,IdEmpresaDePericia:" + idEmpresa + ",ContaCorrenteParaAstec:'{num}',Usuario:{Nome:'{nome}',Login:'" + login + "',Email:'" + login + "@exemplo.com.br',Ativo:true},TecnicosAgronomos:[]}",
                "api/TecnicosAgronomos/{id}", "IdUsuario", remover: false);
            // The list's "Empresa de perícia" column.
            Assert.Equal(empresa, (string)Lista(_p.GetJson("api/TecnicosAgronomos?Start=0&Number=10&Search=" + login)).Single()["NomeDaEmpresaDePericia"]);
            _p.Delete($"api/TecnicosAgronomos/{id}");
        }

        [Fact]
        public void Job69_RateioDeUmaFonteDeRecursoEDebitoAbatemOSaldo()
        {
            var fonte = Marca();
            _p.PostJson("api/FontesDeRecurso", new { Descricao = fonte });
            var idFonte = Lista(_p.GetJson("api/FontesDeRecurso?Start=0&Number=10&Search=" + Uri.EscapeDataString(fonte))).Single()["Id"].Value<int>();
            var r = _p.PostJson("api/Rateios", new { IdFonteDeRecurso = idFonte, Valor = 1000m, DataDeRecebimento = new DateTime(2026, 1, 5) });
            Assert.True(r["Status"].Value<bool>(), r.ToString());
            var rateio = Lista(_p.GetJson("api/Rateios?Start=0&Number=10&Search=" + Uri.EscapeDataString(fonte))).Single();
            Assert.Equal(1000m, rateio["Valor"].Value<decimal>());
            Assert.Equal(fonte, (string)rateio["DescricaoDaFonteDeRecurso"]);
            Assert.Equal(1000m, rateio["Saldo"].Value<decimal>());
            var idRateio = rateio["Id"].Value<int>();
            var lido = _p.GetJson($"api/Rateios/{idRateio}")["Data"];
            Assert.Equal(fonte, (string)lido["DescricaoDaFonteDeRecurso"]);
            Assert.Equal(1000m, lido["Saldo"].Value<decimal>());
            var saldo = _p.PostJson("api/DebitosDeRateio/Saldo", new { IdRateio = idRateio, Valor = 300m });
            Assert.Equal(700m, saldo.Value<decimal>());
            // The debits' list shows its allocation's funding source ("Rateio" column).
            var descricao = "Débito " + fonte;
            _p.PostJson("api/DebitosDeRateio", new { IdProposta = Banco.NovaProposta(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.Edicao), IdRateio = idRateio,
                Descricao = descricao, Valor = 300m, DataDeDebito = new DateTime(2026, 1, 10) });
            var debito = Lista(_p.GetJson("api/DebitosDeRateio?Start=0&Number=10&Search=" + Uri.EscapeDataString(descricao))).Single();
            Assert.Equal(fonte, (string)debito["FonteDeRecurso"]);
            _p.Delete($"api/DebitosDeRateio/{debito["Id"]}");
            _p.Delete($"api/Rateios/{idRateio}");
            _p.Delete($"api/FontesDeRecurso/{idFonte}");
        }

        [Fact]
        public void Job68_NovoTipoDeEmprestimoGuardaSeusCodigosDeExcecao()
        {
            var idCultura = Crud(_p, "TiposDeCultura", "Descricao", "{Descricao:'{nome}',Ativo:true,FinalidadeDaCultura:1,TecnologiasDoTipoDeCultura:[]}", null, remover: false);
            var idTipo = Crud(_p, "TiposDeEmprestimo", "Descricao", "{Descricao:'{nome}',Ativo:true,AnexosNecessarios:[],Finalidades:[],CodigosDeExcecaoPelaCultura:[{IdTipoDeCultura:" + idCultura + ",Codigo:'X68'}]}", null, remover: false);
            Assert.Equal("X68", (string)_p.GetJson($"api/TiposDeEmprestimo?id={idTipo}")["Data"]["CodigosDeExcecaoPelaCultura"].Single()["Codigo"]);
        }

        [Fact]
        public void Job75_FinalidadeGuardaSuaLinhaDeCredito()
        {
            var idTipo = Crud(_p, "TiposDeEmprestimo", "Descricao", "{Descricao:'{nome}',Ativo:true,AnexosNecessarios:[],Finalidades:[],CodigosDeExcecaoPelaCultura:[]}", null, remover: false);
            var nome = Marca();
            var r = _p.PostJson("api/Finalidades", new { Nome = nome, Codigo = "F1", IdTipoEmprestimo = idTipo });
            Assert.True(r["Status"].Value<bool>(), r.ToString());
            var finalidade = _p.GetJson("api/Finalidades")["Data"].Single(q => (string)q["Nome"] == nome);
            Assert.Equal(idTipo, finalidade["IdTipoEmprestimo"].Value<int>());
            Assert.Equal("Empreendimento salvo com sucesso", (string)_p.PostJson("api/Empreendimentos", new { Codigo = "E75", Nome = nome })["Message"]);
            _p.Delete($"api/Empreendimentos/{Lista(_p.GetJson("api/Empreendimentos?Start=0&Number=10&Search=" + Uri.EscapeDataString(nome))).Single()["Id"]}");
        }

        [Fact]
        public void Job70_CodigoDoTipoDeRecursoSalvoApareceEmListarTodos()
        {
            var antes = _p.GetJson("api/CodigosTipoDeRecurso/ListarTodos")["Data"];
            var primeiro = antes.First;
            var codigo = new Random().Next(1000, 9999).ToString();
            _p.PostJson("api/CodigosTipoDeRecurso", new[] { new { Id = primeiro["Id"], Codigo = codigo } });
            var depois = _p.GetJson("api/CodigosTipoDeRecurso/ListarTodos")["Data"];
            Assert.Equal(codigo, (string)depois.First(q => q["Id"].ToString() == primeiro["Id"].ToString())["Codigo"]);
            Assert.Equal(antes.Count(), depois.Count());
            _p.PostJson("api/CodigosTipoDeRecurso", new[] { new { Id = primeiro["Id"], Codigo = (string)primeiro["Codigo"] } });
        }

        [Theory]
        [InlineData(71, "api/IndexadoresDeJuros/ListarTodos")]
        [InlineData(76, "api/TiposDeCultivar/todos")]
        [InlineData(76, "api/TiposDeManejo/todos")]
        [InlineData(76, "api/TiposDeSolo/todos")]
        public void ListasSomenteDeLeituraRespondem(int job, string caminho)
        {
            Assert.InRange(job, 71, 76);
            var lista = _p.GetJson(caminho);
            Assert.Equal(JTokenType.Array, (lista is JArray ? lista : lista["Data"]).Type);
        }

        [Fact]
        public void Job77_CulturaDaCprGuardaUnidadeDeMedidaETiposDeAnimaisPermitidos()
        {
            var idMedida = Crud(_p, "TiposDeMedidaDaCedulaDoProdutorRural", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var idAnimal = Crud(_p, "TiposDeAnimaisDaCedulaDoProdutorRural", "Nome", "{Nome:'{nome}',Ativo:true}", null, remover: false);
            var idCultura = Crud(_p, "TiposDeCulturaDaCedulaDoProdutorRural", "Nome",
                "{Nome:'{nome}',Ativo:true,Grupo:1,UnidadeDeMedida:{Id:" + idMedida + "},TiposDeAnimaisPermitidos:[{Id:" + idAnimal + "},{Id:999999}]}",
                "api/TiposDeCulturaDaCedulaDoProdutorRural/{id}", remover: false);
            var permitidos = _p.GetJson($"api/TiposDeCulturaDaCedulaDoProdutorRural/{idCultura}/tiposDeAnimaisPermitidos");
            Assert.Equal(new[] { idAnimal }, (permitidos is JArray ? permitidos : permitidos["Data"]).Select(q => q["Id"].Value<int>()));
            _p.Delete($"api/TiposDeCulturaDaCedulaDoProdutorRural/{idCultura}");
            _p.Delete($"api/TiposDeAnimaisDaCedulaDoProdutorRural/{idAnimal}");
            _p.Delete($"api/TiposDeMedidaDaCedulaDoProdutorRural/{idMedida}");
        }

        [Fact]
        public void Job82_MesclarPassaOsMotivosParaUmSoERemoveOsOutros()
        {
            var ficar = Crud(_p, "MotivosDeDevolucao", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var sair = Crud(_p, "MotivosDeDevolucao", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var r = _p.PostJson("api/MotivosDeDevolucao/Mesclar", new { Id = ficar, MotivosDeDevolucao = new[] { new { Id = sair } } });
            Assert.True(r["Status"].Value<bool>(), r.ToString());
            var ids = Lista(_p.GetJson("api/MotivosDeDevolucao?Start=0&Number=1000&Search=T4")).Select(q => q["Id"].Value<int>()).ToList();
            Assert.Contains(ficar, ids);
            Assert.DoesNotContain(sair, ids);
            _p.Delete($"api/MotivosDeDevolucao/{ficar}");
        }

        [Fact]
        public void Job85_DeclaracaoAmbientalDeUmaCidadeComArquivo()
        {
            var idCidade = Crud(_p, "Cidades", "Nome", "{Nome:'{nome}',Uf:'SP'}", null, remover: false);
            var nome = (string)_p.GetJson($"api/Cidades?id={idCidade}")["Data"]["Nome"];
            var r = _p.PostJson("api/DeclaracoesDeResponsabilidadeAmbiental", new { IdCidade = idCidade, Complemento = "com arquivo",
                Base64 = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 declaracao")), Extension = "pdf", ContentType = "application/pdf" });
            Assert.True(r["Status"].Value<bool>(), r.ToString());
            var item = Lista(_p.GetJson($"api/DeclaracoesDeResponsabilidadeAmbiental?Start=0&Number=10&Search={Uri.EscapeDataString(nome)}")).Single();
            Assert.Equal("com arquivo", (string)item["Complemento"]);
            Assert.Equal(nome, (string)item["Nome"]);
            Assert.Equal("SP", (string)item["Uf"]);
            Assert.True(item["PossuiArquivo"].Value<bool>());
            var arquivo = _p.Enviar(HttpMethod.Get, $"DeclaracaoDeResponsabilidadeAmbiental/Download/{idCidade}");
            Assert.True(arquivo.IsSuccessStatusCode, arquivo.StatusCode.ToString());
            Assert.Equal(nome + ".pdf", arquivo.Content.Headers.ContentDisposition.FileName.Trim('"'));
            Assert.Equal("%PDF-1.4 declaracao", arquivo.Content.ReadAsStringAsync().Result);
            _p.Delete($"api/DeclaracoesDeResponsabilidadeAmbiental/{idCidade}");
            _p.Delete($"api/Cidades/{idCidade}");
        }

        [Fact]
        public void Job86_DeclaracaoVinculadaAUmaLinhaDeCredito()
        {
            var idTipo = Crud(_p, "TiposDeEmprestimo", "Descricao", "{Descricao:'{nome}',Ativo:true,AnexosNecessarios:[],Finalidades:[],CodigosDeExcecaoPelaCultura:[]}", null, remover: false);
            var salvo = _p.PostJson("api/DeclaracoesVinculadas", new { IdTipoEmprestimo = idTipo, Declaracao = 1 });
            var idDeclaracao = salvo["Data"]["Id"].Value<int>();
            var tipo = _p.GetJson("api/DeclaracoesVinculadas/ListarTodas")["Data"].Single(q => q["Id"].Value<int>() == idTipo);
            Assert.Contains(tipo["DeclaracoesVinculadas"], q => q["Id"].Value<int>() == idDeclaracao && q["Declaracao"].Value<int>() == 1);
            _p.Delete($"api/DeclaracoesVinculadas/{idDeclaracao}");
            _p.Delete($"api/TiposDeEmprestimo/{idTipo}");
        }

        [Fact]
        public void Job84_OficioListaACidadeDaSuaComarca()
        {
            // Comarca is the key to Cidade: the list shows that city.
            var id = Crud(_p, "Oficios", "Descricao", "{Descricao:'{nome}',Comarca:1}", "api/Oficios?id={id}", remover: false);
            var descricao = (string)_p.GetJson($"api/Oficios?id={id}")["Data"]["Descricao"];
            var item = Lista(_p.GetJson("api/Oficios?Start=0&Number=10&Search=" + Uri.EscapeDataString(descricao))).Single();
            Assert.Equal((string)_p.GetJson("api/Cidades?id=1")["Data"]["Nome"], (string)item["Cidade"]["Nome"]);
            _p.Delete($"api/Oficios/{id}");
        }

        [Fact(Skip = "Mono 6.8: TransactionScopeAsyncFlowOption.Enabled (SalvadorDeRepositorio.Salvar) throws \"Commit has already been called\" on Complete+Dispose")]
        public void Job87_RepositorioSalvaUmDocumentoDeUmaCategoriaEOBaixa()
        {
            var idCategoria = Crud(_p, "CategoriasDoRepositorio", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var conteudo = Encoding.ASCII.GetBytes("%PDF-1.4 manual");
            var id = Crud(_p, "Repositorios", "Nome", "{Nome:'{nome}',Descricao:'manual',IdCategoriaDoRepositorio:" + idCategoria + ",AvisarColaboradores:false,Extension:'pdf',ContentType:'application/pdf',Base64:'"
                + Convert.ToBase64String(conteudo) + "'}", "api/Repositorios/{id}", remover: false);
            Assert.Equal(conteudo, _p.Enviar(HttpMethod.Get, $"Repositorio/Download/{id}").Content.ReadAsByteArrayAsync().Result);
            _p.Delete($"api/Repositorios/{id}");
            _p.Delete($"api/CategoriasDoRepositorio/{idCategoria}");
        }

        // The screens of each registry (Index, and Create where it has one) open with their title.
        [Theory]
        [InlineData(61, "Feriado", "Feriados", true)]
        [InlineData(62, "UnidadeDeAtendimento", "Unidades de atendimento", true)]
        [InlineData(63, "Regiao", "Regiões", true)]
        [InlineData(64, "Cidade", "Cidades", true)]
        [InlineData(65, "Cargo", "Cargos", true)]
        [InlineData(66, "TecnicoAgronomo", "Técnicos agrônomos", true)]
        [InlineData(67, "EmpresaDePericia", "Empresas de perícia", true)]
        [InlineData(68, "TipoDeEmprestimo", "Linhas de crédito", true)]
        [InlineData(69, "FonteDeRecurso", "Fontes de recurso", true)]
        [InlineData(69, "Rateio", "Rateios", true)]
        [InlineData(69, "DebitoDeRateio", "Débitos de rateio", true)]
        [InlineData(70, "CodigoTipoDeRecurso", "Códigos dos tipos de recurso", false)]
        [InlineData(72, "TipoDeLimite", "Tipos de limite", true)]
        [InlineData(72, "TipoDeSeguro", "Tipos de seguro", true)]
        [InlineData(72, "TipoDeInstrumentoDeCredito", "Tipos de instrumento de crédito", true)]
        [InlineData(72, "TipoGarantia", "Tipos de garantia", true)]
        [InlineData(72, "TipoDePendencia", "Tipos de pendência", true)]
        [InlineData(73, "TipoDeCultura", "Tipos de cultura", true)]
        [InlineData(74, "SistemaDeProducao", "Sistemas de produção", false)]
        [InlineData(75, "RegimeDeCriacao", "Regimes de criação", true)]
        [InlineData(75, "Empreendimento", "Empreendimentos", true)]
        [InlineData(77, "TipoDeCulturaDaCedulaDoProdutorRural", "Tipos de cultura da CPR", true)]
        [InlineData(77, "TipoDeAnimalDaCedulaDoProdutorRural", "Tipos de animal da CPR", true)]
        [InlineData(77, "TipoDeMedidaDaCedulaDoProdutorRural", "Tipos de medida da CPR", true)]
        [InlineData(78, "AnexoNecessario", "Anexos necessários", true)]
        [InlineData(79, "AgrupamentoDeAnexoNecessario", "Agrupamentos de anexo necessário", true)]
        [InlineData(80, "CategoriaDoAnexo", "Categorias do anexo", true)]
        [InlineData(81, "MotivoAnexo", "Motivos de anexo", true)]
        [InlineData(82, "MotivoDeDevolucao", "Motivos de devolução", true)]
        [InlineData(83, "Apontamento", "Apontamentos", true)]
        [InlineData(84, "Oficio", "Ofícios", true)]
        [InlineData(85, "DeclaracaoDeResponsabilidadeAmbiental", "Declarações de responsabilidade ambiental", true)]
        [InlineData(86, "Declaracao", "Declarações", false)]
        [InlineData(86, "DeclaracaoVinculada", "Declarações vinculadas", false)]
        [InlineData(87, "Repositorio", "Repositório de documentos", true)]
        [InlineData(87, "CategoriaDoRepositorio", "Categorias do repositório", true)]
        [InlineData(88, "EventoProagro", "Eventos do Proagro", true)]
        public void TelasDoCadastroAbrem(int job, string controle, string titulo, bool temCreate)
        {
            Assert.InRange(job, 61, 88);
            var pagina = _p.Get(controle + "/Index");
            Assert.True(pagina.Contains($"<h1>{titulo}</h1>"), System.Text.RegularExpressions.Regex.Match(pagina, "<title>.*?</title>|<h1>.*?</h1>|<h2>.*?</h2>").Value + pagina.Substring(Math.Max(0, pagina.Length - 600)));
            if (temCreate) Assert.Contains($"href=\"/{controle}/Create\"", pagina);
            var formulario = temCreate ? _p.Get(controle + "/Create") : pagina;
            if (temCreate) Assert.Contains("<form", formulario);
            foreach (var campo in CamposQueOSalvarGrava.TryGetValue(controle, out var campos) ? campos.Split(' ') : new string[0])
                Assert.Contains($"name=\"{campo}\"", formulario);
        }

        // The edit forms' fields for what their saves write (links and lists included), so an edit doesn't reset them.
        private static readonly System.Collections.Generic.Dictionary<string, string> CamposQueOSalvarGrava = new System.Collections.Generic.Dictionary<string, string>
        {
            ["TipoDeEmprestimo"] = "Finalidades[#].Id Finalidades[#].Nome CodigosDeExcecaoPelaCultura[#].Id CodigosDeExcecaoPelaCultura[#].IdTipoDeCultura CodigosDeExcecaoPelaCultura[#].Codigo AnexosNecessarios",
            ["FonteDeRecurso"] = "FontesDeRecursoTipoEmprestimo[#].Id FontesDeRecursoTipoEmprestimo[#].IdTipoEmprestimo",
            ["TipoGarantia"] = "SolicitarGrau SolicitarTipoDeInstrumentoDeCredito PermitirQualquerPortePatrimonialNaCapag AcaoDaGarantia Excluido",
            ["TipoDeCultura"] = "SolicitarDataPlantio Excluido FinalidadeDaCultura UsadoNoCadastroDeProdutividade SolicitarSafra SolicitarTipoDeAdDoSolo AtividadeBovina AtividadeAvicola BovinosCorte BovinosLeite Favorito TiposDeSubcultura[#].Id TiposDeSubcultura[#].Valor TecnologiasDoTipoDeCultura[1].ValorBase",
            ["SistemaDeProducao"] = "TiposDeCultura",
            ["AnexoNecessario"] = "IdAnexoNecessario IdAnexoNecessarioSubstituto DescricaoParaContratacao DicaAoAnexar DicaParaOAnalista PalavrasChaves LocalUso Multiplo SolicitarVencimentoAoCadastrar SolicitarQuandoEmpregador SolicitarJustificativaBacenVencido AnosVencimento ObrigatorioPdf AdicionarCodigoPropostaQuandoPdf EnviarDuranteIntegracao DeveSerAnexadoAoKit DeveSerAnexadoAoKitAssinaturaEletronica DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro VisivelNaCelulaDeDigitacao SolicitarEmissaoAoCadastrar SolicitarValorDaComprovacao Tipo DicaEmAlertaParaDossie ApresentarIndividualmenteNoKit Finame DeveCopiarAoDuplicar FluxoAntigo Excluido IdsDeAnexosNecessarios IdsDeTiposDeGarantia IdsDeTiposDeEmprestimo",
            ["AgrupamentoDeAnexoNecessario"] = "MesclarSolicitacaoEDeclaracoes MesclarDeclaracaoDeResponsabilidadeAmbiental UtilizarNomePadraoParaPortalDeAssinatura AnexosNecessarios",
        };

        // The merge form lists every reason, the kept one too; picked among those to merge, it stays.
        [Fact]
        public void Job82_MesclarComOMotivoQueFicaEntreOsMescladosNaoORemove()
        {
            var ficar = Crud(_p, "MotivosDeDevolucao", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var sair = Crud(_p, "MotivosDeDevolucao", "Nome", "{Nome:'{nome}'}", null, remover: false);
            var r = _p.PostJson("api/MotivosDeDevolucao/Mesclar", new { Id = ficar, MotivosDeDevolucao = new[] { new { Id = ficar }, new { Id = sair } } });
            Assert.True(r["Status"].Value<bool>(), r.ToString());
            var ids = Lista(_p.GetJson("api/MotivosDeDevolucao?Start=0&Number=1000&Search=T4")).Select(q => q["Id"].Value<int>()).ToList();
            Assert.Contains(ficar, ids);
            Assert.DoesNotContain(sair, ids);
            _p.Delete($"api/MotivosDeDevolucao/{ficar}");
        }
    }
}
