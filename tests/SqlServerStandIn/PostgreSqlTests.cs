using System;
using System.Data.Entity;
using System.Data.Linq.SqlClient;
using System.Linq;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>EF6 and LINQ to SQL, through the stand-in, on PostgreSQL.</summary>
    [Collection("PostgreSQL")]
    public class PostgreSqlTests
    {
        private static readonly DateTime Dia = new DateTime(2024, 3, 10);

        private static int NovoPedidoEf(string nome, bool ativo = true, int itens = 0, DateTime? data = null)
        {
            using (var ctx = new ContextoEf())
            {
                var p = new PedidoEf { Nome = nome, Ativo = ativo, Data = data ?? Dia.AddHours(15.5), Valor = 12.34m };
                for (var i = 1; i <= itens; i++) p.Itens.Add(new ItemEf { Descricao = nome + " item " + i });
                ctx.Pedidos.Add(p);
                ctx.SaveChanges();
                return p.Id;
            }
        }

        [Fact]
        public void EfSalvaELeDeVoltaComBitETextoSemDiferencaDeMaiusculas()
        {
            var id = NovoPedidoEf("Ef Salva", ativo: true, itens: 2);
            using (var ctx = new ContextoEf())
            {
                var lido = ctx.Pedidos.Include(p => p.Itens).Single(p => p.Nome == "EF SALVA" && p.Ativo);
                Assert.Equal(id, lido.Id);
                Assert.Equal(12.34m, lido.Valor);
                Assert.Equal(2, lido.Itens.Count);
                lido.Ativo = false;
                lido.Observacao = "mudou";
                ctx.SaveChanges();
            }
            using (var ctx = new ContextoEf())
            {
                Assert.False(ctx.Pedidos.Find(id).Ativo);
                Assert.True(ctx.Pedidos.Any(p => p.Id == id && p.Observacao.Contains("UD")));
                ctx.Pedidos.Remove(ctx.Pedidos.Find(id));
                ctx.SaveChanges();
                Assert.Equal(0, ctx.Pedidos.Count(p => p.Id == id));
            }
        }

        [Fact]
        public void EfPaginaComSkipTake()
        {
            var ids = Enumerable.Range(1, 5).Select(i => NovoPedidoEf("Paginado")).ToArray();
            using (var ctx = new ContextoEf())
            {
                var pagina = ctx.Pedidos.Where(p => p.Nome == "paginado").OrderBy(p => p.Id).Skip(1).Take(2).Select(p => p.Id).ToList();
                Assert.Equal(ids.Skip(1).Take(2), pagina);
                Assert.Equal(ids[0], ctx.Pedidos.Where(p => p.Nome == "paginado").OrderBy(p => p.Id).Select(p => p.Id).First());
            }
        }

        [Fact]
        public void EfProjecaoComFirstOrDefaultUsaOuterApply()
        {
            var com = NovoPedidoEf("Apply com", itens: 3);
            var sem = NovoPedidoEf("Apply sem");
            using (var ctx = new ContextoEf())
            {
                string sql = null;
                ctx.Database.Log = s => { if (s.Contains("OUTER APPLY")) sql = s; };
                var r = ctx.Pedidos.Where(p => p.Id == com || p.Id == sem).OrderBy(p => p.Id)
                    .Select(p => new { p.Id, Ultimo = p.Itens.OrderByDescending(i => i.Id).Select(i => new { i.Descricao, i.IdPedido }).FirstOrDefault() }).ToList();
                Assert.NotNull(sql);
                Assert.Equal("Apply com item 3", r[0].Ultimo.Descricao);
                Assert.Null(r[1].Ultimo);
            }
        }

        [Fact]
        public void EfFiltraPorTruncateTimeEAddDays()
        {
            var id = NovoPedidoEf("Truncate", data: Dia.AddHours(23));
            var dia = Dia;
            var amanha = Dia.AddDays(1);
            using (var ctx = new ContextoEf())
            {
                Assert.Contains(id, ctx.Pedidos.Where(p => DbFunctions.TruncateTime(p.Data) == dia && p.Data > new DateTime(2024, 3, 10, 22, 59, 59)).Select(p => p.Id).ToList());
                Assert.Contains(id, ctx.Pedidos.Where(p => DbFunctions.AddDays(p.Data, 1) > amanha && DbFunctions.DiffDays(dia, p.Data) == 0 && p.Data.Day == 10).Select(p => p.Id).ToList());
            }
        }

        [Fact]
        public void EfExecutaSqlEscritoAMao()
        {
            var id = NovoPedidoEf("Escrito a mao", ativo: false);
            using (var ctx = new ContextoEf())
            {
                Assert.Equal(1, ctx.Database.ExecuteSqlCommand("UPDATE StandInPedido SET Ativo = 1, Observacao = @p0 WHERE Id = @p1", "feito", id));
                Assert.Equal("feito", ctx.Pedidos.AsNoTracking().Single(p => p.Id == id && p.Ativo).Observacao);
                ctx.Database.ExecuteSqlCommand("INSERT INTO StandInItem (IdPedido, Descricao) VALUES (@p0, @p1),(@p2, @p3)", id, "a", id, "b");
                Assert.Equal(2, ctx.Itens.Count(i => i.IdPedido == id));
                ctx.Database.ExecuteSqlCommand("TRUNCATE TABLE StandInItem");
                Assert.False(ctx.Itens.Any());
            }
        }

        [Fact]
        public void LinqToSqlSalvaAlteraELeDeVolta()
        {
            int id;
            using (var db = new ContextoL2S())
            {
                var p = new PedidoL2S { Nome = "L2S Salva", Ativo = true, Data = Dia, Valor = 5.5m };
                db.Pedidos.InsertOnSubmit(p);
                db.SubmitChanges();
                id = p.Id;
                Assert.True(id > 0);
            }
            using (var db = new ContextoL2S())
            {
                var p = db.Pedidos.Single(x => x.Id == id && x.Nome == "l2s salva" && x.Ativo);
                p.Observacao = "alterado";
                p.Ativo = false;
                db.SubmitChanges();
            }
            using (var db = new ContextoL2S())
            {
                var p = db.Pedidos.First(x => x.Id == id);
                Assert.Equal("alterado", p.Observacao);
                Assert.False(p.Ativo);
                db.Pedidos.DeleteOnSubmit(p);
                db.SubmitChanges();
                Assert.False(db.Pedidos.Any(x => x.Id == id));
            }
        }

        [Fact]
        public void LinqToSqlPaginaEBuscaComSqlMethodsLike()
        {
            using (var db = new ContextoL2S())
            {
                var novos = Enumerable.Range(1, 4).Select(i => new PedidoL2S { Nome = "Like " + i, Ativo = i % 2 == 0, Data = Dia, Valor = i }).ToList();
                db.Pedidos.InsertAllOnSubmit(novos);
                db.SubmitChanges();
                var achados = db.Pedidos.Where(p => SqlMethods.Like(p.Nome, "LIKE %")).OrderBy(p => p.Id).Select(p => p.Id).Skip(1).Take(2).ToList();
                Assert.Equal(novos.Skip(1).Take(2).Select(p => p.Id), achados);
                Assert.Equal(2, db.Pedidos.Count(p => p.Nome.StartsWith("like") && p.Ativo));
                Assert.Equal(new[] { 2m, 4m }, db.Pedidos.Where(p => p.Nome.StartsWith("like") && p.Ativo).OrderBy(p => p.Valor).Select(p => p.Valor).ToArray());
            }
        }

        [Fact]
        public void FuncoesDeTextoComparamSemDiferencaDeMaiusculas()
        {
            var id = NovoPedidoEf(" Texto Livre ");
            using (var ctx = new ContextoEf())
                Assert.Equal(1, ctx.Pedidos.Count(p => p.Id == id && p.Nome.Trim() == "texto livre" && p.Nome.Substring(1, 5) == "TEXTO" && p.Nome.IndexOf("LIVRE") == 7 && p.Nome.Trim().Length == 11));
            using (var db = new ContextoL2S())
                Assert.Equal(1, db.Pedidos.Count(p => p.Id == id && p.Nome.IndexOf("livre") == 7 && p.Nome.Trim().StartsWith("TEXTO")));
        }

        [Fact]
        public void LinqToSqlExecutaSqlEscritoAMao()
        {
            using (var db = new ContextoL2S())
            {
                var p = new PedidoL2S { Nome = "L2S mao", Data = Dia, Valor = 1 };
                db.Pedidos.InsertOnSubmit(p);
                db.SubmitChanges();
                Assert.Equal(1, db.ExecuteCommand("UPDATE StandInPedido SET Observacao = {0} WHERE Id = {1}", "x", p.Id));
                Assert.Equal(1, db.ExecuteQuery<int?>("select count(1) as ['EMPTY'] from StandInPedido where Observacao = {0} and Id = {1}", "X", p.Id).Single());
            }
        }

        [Fact]
        public void RollbackDepoisDeUmCommitRecusadoDeixaOErroDoBanco()
        {
            using (var conexao = new global::SqlServerStandIn.StandInConnection(BancoDeTestes.Conexao))
            {
                conexao.Open();
                var transacao = conexao.BeginTransaction();
                var comando = conexao.CreateCommand();
                comando.Transaction = transacao;
                comando.CommandText = "INSERT INTO StandInItem (IdPedido, Descricao) VALUES (-1, N'sem pedido')";
                comando.ExecuteNonQuery();
                Assert.Equal("23503", Assert.Throws<Npgsql.PostgresException>(() => transacao.Commit()).SqlState);
                transacao.Rollback();
            }
        }

        [Fact]
        public void LinqToSqlLeBitDoResultadoGuardadoPorOutraConsulta()
        {
            var nome = "Guardado " + Guid.NewGuid();
            using (var db = new ContextoL2S())
            {
                db.Pedidos.InsertAllOnSubmit(Enumerable.Range(1, 3).Select(i => new PedidoL2S { Nome = nome, Ativo = true, Data = Dia }));
                db.SubmitChanges();
            }
            using (var db = new ContextoL2S())
            {
                var lidos = 0;
                foreach (var p in db.Pedidos.Where(x => x.Nome == nome))
                    lidos += p.Ativo && db.Pedidos.Any(x => x.Id == p.Id) ? 1 : 0;
                Assert.Equal(3, lidos);
            }
        }
    }
}
