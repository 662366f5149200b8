using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Context;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>schema/schema.sql against the EF model: every configured entity of ParceiroRuralContext reads from it.</summary>
    [Collection("PostgreSQL")]
    public class SchemaTests
    {
        [Fact]
        public void CadaEntidadeDoParceiroRuralContextLeDaTabelaDoSchema()
        {
            var tipos = typeof(ParceiroRuralContext).Assembly.GetTypes()
                .Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(EntityTypeConfiguration<>))
                .Select(t => t.BaseType.GetGenericArguments()[0]).Distinct().ToList();
            var falhas = new List<string>();
            using (var ctx = new ParceiroRuralContext())
                foreach (var tipo in tipos)
                {
                    var set = (IQueryable)ctx.Set(tipo).AsNoTracking();
                    try { foreach (var _ in set.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Take", new[] { tipo }, set.Expression, Expression.Constant(1)))) { } }
                    catch (System.Exception e) { falhas.Add(tipo.Name + ": " + (e.InnerException?.InnerException ?? e.InnerException ?? e).Message); }
                }
            Assert.True(tipos.Count > 150);
            Assert.Empty(falhas);
        }

        /// <summary>A value EF requires that LINQ to SQL doesn't write (Proposta.Prioridade, TipoCultura.Favorito...) gets the column's default.</summary>
        [Fact]
        public void ColunaQueOEfExigeEOLinqToSqlNaoGravaTemDefault()
        {
            var l2s = new AttributeMappingSource().GetModel(typeof(global::TelroZa.Context.ParceiroRuralDataContext));
            var tabelasL2s = typeof(global::TelroZa.Context.ParceiroRuralDataContext).Assembly.GetTypes()
                .Where(t => t.IsDefined(typeof(TableAttribute), false)).Select(t => l2s.GetTable(t)).Distinct().ToList();
            var gravadas = new HashSet<string>(tabelasL2s.SelectMany(t => t.RowType.PersistentDataMembers.Select(m => (t.TableName.Replace("dbo.", "") + "." + m.MappedName).ToLowerInvariant())));
            var mapeadas = new HashSet<string>(tabelasL2s.Select(t => t.TableName.Replace("dbo.", "").ToLowerInvariant()));
            var comDefault = new HashSet<string>();
            using (var conexao = new Npgsql.NpgsqlConnection(BancoDeTestes.Conexao))
            {
                conexao.Open();
                using (var leitor = new Npgsql.NpgsqlCommand("SELECT table_name || '.' || column_name FROM information_schema.columns WHERE table_schema = 'dbo' AND is_nullable = 'NO' AND column_default IS NOT NULL", conexao).ExecuteReader())
                    while (leitor.Read()) comDefault.Add(leitor.GetString(0));
            }
            using (var ctx = new ParceiroRuralContext())
            {
                var faltam = ((IObjectContextAdapter)ctx).ObjectContext.MetadataWorkspace.GetItems<EntityContainer>(DataSpace.SSpace)
                    .SelectMany(c => c.BaseEntitySets.OfType<EntitySet>())
                    .Where(s => mapeadas.Contains(s.Table.ToLowerInvariant()))
                    .SelectMany(s => s.ElementType.Properties.Where(p => !p.Nullable && !p.IsStoreGeneratedIdentity && p.PrimitiveType.ClrEquivalentType.IsValueType)
                        .Select(p => (s.Table + "." + p.Name).ToLowerInvariant()))
                    .Where(c => !gravadas.Contains(c) && !comDefault.Contains(c)).ToList();
                Assert.Empty(faltam);
            }
        }

        /// <summary>The keys let the program's own writes run: a discharge term whose beneficiary and debt have their own ids (job 30), a
        /// coordinator analysis linked to a SUREG history before that row is written, id 0 (job 36), a proposal deleted with its pre-approval (job 22).</summary>
        [Fact]
        public void ChavesAceitamOQueOProgramaGrava()
        {
            var id = Tests.Web.Banco.NovaProposta(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.AlcadaCoordenador);
            var instrumento = Tests.Web.Banco.Valor("INSERT INTO tipodeinstrumentodecredito (descricao) VALUES ('Instrumento do schema') RETURNING id");
            var divida = Tests.Web.Banco.Valor("INSERT INTO dividaliquidada (id, idtipodeinstrumentodecredito, datadacelebracao, datadevencimento, valororiginal) VALUES (@p0, @p1, now(), now(), 1) RETURNING id", id + 100000, instrumento);
            Tests.Web.Banco.Valor("INSERT INTO beneficiario (id, tipodocumento) VALUES (@p0, 1)", id + 100000);
            Tests.Web.Banco.Valor("INSERT INTO termodequitacao (idproposta, idbeneficiario, iddividaliquidada, idcolaborador, data, tipo) VALUES (@p0, @p1, @p1, 1, now(), 1)", id, divida);
            Tests.Web.Banco.Valor("INSERT INTO analisesureg (idproposta, versao, idcolaborador, datacriacao, bempassiveldeseguro, valororcado, valordorecursoproprio, valordaastec, passivelderenovacaosimplificada) VALUES (@p0, 1, 1, now(), 0, 1, 0, 0, 0)", id);
            Tests.Web.Banco.Valor("INSERT INTO analisecoordenador (idanalisesureg, versao, idcolaborador, datacriacao, idhistoricoanalisesureg) VALUES (@p0, 1, 1, now(), 0)", id);
            var outra = Tests.Web.Banco.NovaProposta(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.Edicao);
            Tests.Web.Banco.Valor("INSERT INTO preaprovado VALUES (@p0, 1, 1, 1)", outra);
            Tests.Web.Banco.Valor("DELETE FROM proposta WHERE id = @p0", outra);
            Assert.Equal(1L, Tests.Web.Banco.Valor("SELECT count(*) FROM termodequitacao t JOIN analisecoordenador a ON a.idanalisesureg = t.idproposta WHERE t.idproposta = @p0", id));
            Assert.Equal(0L, Tests.Web.Banco.Valor("SELECT count(*) FROM preaprovado WHERE idproposta = @p0", outra));
        }
    }
}
