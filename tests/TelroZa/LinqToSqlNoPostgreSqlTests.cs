using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using PrivatraUtil3.Linq;
using SqlServerStandIn;
using TelroZa.BLL;
using TelroZa.Context;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>
    /// The project's own LINQ to SQL BLLs through ParceiroRuralDataContext on PostgreSQL (needs schema/schema.sql loaded, as
    /// .ci/run does); the context opens the stand-in connection through ParceiroRuralDataContext.FabricaDeConexao.
    /// </summary>
    [Collection("PostgreSQL")]
    public class LinqToSqlNoPostgreSqlTests
    {
        static LinqToSqlNoPostgreSqlTests() { ParceiroRuralDataContext.FabricaDeConexao = cs => new StandInConnection(cs); }

        [Fact]
        public void CadaTabelaDoMapeamentoLinqToSqlLeDoSchema()
        {
            var db = BancoDados.GetDataContext();
            var falhas = new System.Collections.Generic.List<string>();
            var tipos = typeof(ParceiroRuralDataContext).Assembly.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(System.Data.Linq.Mapping.TableAttribute), false).Any()).ToList();
            foreach (var tipo in tipos)
            {
                var tabela = (IQueryable)db.GetTable(tipo);
                try { foreach (var _ in tabela.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Take", new[] { tipo }, tabela.Expression, Expression.Constant(1)))) { } }
                catch (System.Exception e) { falhas.Add(tipo.Name + ": " + e.Message); }
            }
            Assert.True(tipos.Count > 150);
            Assert.Empty(falhas);
        }

        [Fact]
        public void ConfiguracaoBllGravaOPadraoNaPrimeiraLeituraELeDeVolta()
        {
            const string chave = nameof(ConfiguracaoBLL.GrauMinimoDeJustificativaDaGarantia);
            var db = BancoDados.GetDataContext();
            var antes = db.Configuracaos.Where(c => c.Chave == chave).Select(c => c.Valor).FirstOrDefault();
            db.Configuracaos.DeleteAllOnSubmit(db.Configuracaos.Where(c => c.Chave == chave));
            db.SubmitChanges();
            try
            {
                Assert.Equal(2, ConfiguracaoBLL.GrauMinimoDeJustificativaDaGarantia());
                var gravada = ConfiguracaoBLL.Selecionar(chave.ToUpperInvariant(), BancoDados.GetDataContext());
                Assert.True(gravada.Id > 0);

                db = BancoDados.GetDataContext();
                ConfiguracaoBLL.Selecionar(chave, db).Valor = "5";
                db.SubmitChanges();
                Assert.Equal(5, ConfiguracaoBLL.GrauMinimoDeJustificativaDaGarantia());
            }
            finally
            {
                // The row is left as it was before the test (or absent).
                db = BancoDados.GetDataContext();
                var linha = ConfiguracaoBLL.Selecionar(chave, db);
                if (antes == null) db.Configuracaos.DeleteOnSubmit(linha); else linha.Valor = antes;
                db.SubmitChanges();
            }
        }

        // 35: another analysed proposal on the same registration whose planting-to-harvest period only partly overlaps this
        // one's is counted in the area overlap, so forwarding to the data-entry cell stops.
        [Fact]
        public async System.Threading.Tasks.Task EncaminhamentoParaCelulaDeDigitacaoApontaSobreposicaoParcialDoPeriodo()
        {
            var idCultura = Tests.Web.Banco.Valor(@"INSERT INTO tipocultura (descricao, solicitardataplantio, ativo, excluido, usadonocadastrodeprodutividade, solicitarsafra,
 solicitartipodeaddosolo, atividadebovina, atividadeavicola, bovinoscorte, bovinosleite, finalidadedacultura) VALUES ('Soja', 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0) RETURNING id");
            var idSubcultura = Tests.Web.Banco.Valor("INSERT INTO tiposubcultura (descricao, valor, idtipocultura, excluido) VALUES ('Soja', 0, @p0, 0) RETURNING id", idCultura);
            var idOficio = Tests.Web.Banco.Valor("INSERT INTO oficio (descricao, comarca) VALUES ('Ofício de sobreposição', 1) RETURNING id");
            var idMatricula = Tests.Web.Banco.Valor("INSERT INTO matricula (numero, idoficio, areatotal, datacriacao) VALUES (@p0, @p1, 100, now()) RETURNING id", "S" + idOficio, idOficio);
            int Proposta(string plantio, string colheita)
            {
                var id = Tests.Web.Banco.NovaProposta(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.AnaliseSureg);
                Tests.Web.Banco.AnaliseSureg(id);
                Tests.Web.Banco.AnaliseTecnica(id);
                Tests.Web.Banco.Valor("UPDATE analisesureg SET objetofinanciado = 'Lavoura' WHERE idproposta = @p0", id);
                Tests.Web.Banco.Valor("UPDATE proposta SET idtiposubcultura = @p1, datainicialdeplantio = @p2::timestamp, datafinaldecolheita = @p3::timestamp WHERE id = @p0", id, idSubcultura, plantio, colheita);
                Tests.Web.Banco.Valor("INSERT INTO analisetecnicamatricula (idanalisetecnica, idmatricula, areafinanciada, tipo) VALUES (@p0, @p1, 60, 1)", id, idMatricula);
                return id;
            }
            var outra = Proposta("2031-09-01", "2032-02-28");
            var esta = Proposta("2031-10-01", "2032-03-31");
            var colaborador = new Colaborador();
            colaborador.ColaboradorPerfils.Add(new ColaboradorPerfil { TipoUsuario = (int)ParceiroRural.Domain.Contas.Enums.TipoDeUsuario.AnalistaSureg });
            var erro = await Assert.ThrowsAsync<DraleVel.Domain.Excecoes.ExpectedException>(() =>
                new global::TelroZa.BLL.Acoes.AcoesDeAnalises.AcaoEncaminarParaCelulaDigitacao(esta, new Usuario { Colaborador = colaborador }).ExecutarAsync());
            Assert.Contains("Propostas que contem essa matrícula: " + outra, erro.Message);
        }

        [Fact]
        public void CidadeBllSugereComSqlMethodsLike()
        {
            var db = BancoDados.GetDataContext();
            var cidades = new[] { new Cidade { Nome = "Standin Alfa", Uf = "SC" }, new Cidade { Nome = "Standin Beta", Uf = "PR" }, new Cidade { Nome = "Standin Alfaia", Uf = "SP" } };
            foreach (var c in cidades) c.Save(db);
            try
            {
                var nomes = ((IEnumerable)CidadeBLL.Sugerir("standin alfa, s")).Cast<object>().Select(o => (string)o.GetType().GetProperty("Nome").GetValue(o)).ToList();
                Assert.Equal(new[] { "Standin Alfa, SC", "Standin Alfaia, SP" }, nomes);
            }
            finally
            {
                db.Cidades.DeleteAllOnSubmit(db.Cidades.Where(c => c.Nome.StartsWith("Standin ")));
                db.SubmitChanges();
            }
        }
    }
}
