using System;
using System.Collections;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace PrivatraUtil3.Linq
{
    /// <summary>
    /// Saving, loading and delete checks for LINQ to SQL entities.
    /// </summary>
    public static class Generic
    {
        public static void Save<T>(this T entidade, DataContext db) where T : class => Salvar(db, entidade);

        public static void Save<T>(this DataContext db, T entidade) where T : class => Salvar(db, entidade);

        /// <summary>
        /// Insert or update, then SubmitChanges. An entity the context already tracks is only submitted.
        /// Otherwise the row of its key is looked up: when there is none (or the key is a database
        /// generated one still 0) the entity is inserted; when there is one, the entity's column values
        /// are copied onto the stored row (through the properties, so the change is tracked).
        /// </summary>
        private static void Salvar(DataContext db, object entidade)
        {
            var tipo = entidade.GetType();
            var tabela = db.GetTable(tipo);
            if (tabela.GetOriginalEntityState(entidade) == null)
            {
                var meta = db.Mapping.GetMetaType(tipo);
                var chaveGerada = meta.IdentityMembers.All(m => m.IsDbGenerated && Equals(m.MemberAccessor.GetBoxedValue(entidade), m.Type.IsValueType ? Activator.CreateInstance(m.Type) : null));
                var existente = chaveGerada ? null : Buscar(db, tipo, meta.IdentityMembers.Select(m => m.MemberAccessor.GetBoxedValue(entidade)).ToArray());
                if (existente == null)
                {
                    tabela.InsertOnSubmit(entidade);
                }
                else if (!ReferenceEquals(existente, entidade))
                {
                    foreach (var membro in meta.PersistentDataMembers.Where(m => !m.IsAssociation && !m.IsPrimaryKey && !m.IsDbGenerated && !m.IsVersion))
                    {
                        var valor = membro.MemberAccessor.GetBoxedValue(entidade);
                        if (!Equals(valor, membro.MemberAccessor.GetBoxedValue(existente)))
                            membro.MemberAccessor.SetBoxedValue(ref existente, valor);
                    }
                }
            }
            db.SubmitChanges();
        }

        /// <summary>
        /// The entity whose key is id, or null.
        /// </summary>
        public static T Load<T>(this Table<T> tabela, int id) where T : class, IEntity
        {
            return (T)Buscar(tabela.Context, typeof(T), new object[] { id });
        }

        /// <summary>
        /// The entity of the given key values, or null.
        /// </summary>
        public static T Find<T>(this Table<T> tabela, params object[] chave) where T : class
        {
            return (T)Buscar(tabela.Context, typeof(T), chave);
        }

        /// <summary>
        /// The entity whose key is id, or null; campos names the members the caller reads
        /// (p => new { p.IdAssociado }). The whole row is read, since a named member may be computed
        /// from other columns.
        /// </summary>
        public static T Load<T>(this Table<T> tabela, int id, Expression<Func<T, object>> campos) where T : class, IEntity
        {
            return tabela.Load(id);
        }

        /// <summary>
        /// The row of the given key values (in the order of the mapped key members), or null.
        /// </summary>
        internal static object Buscar(DataContext db, Type tipo, object[] chave)
        {
            var membros = db.Mapping.GetMetaType(tipo).IdentityMembers;
            var parametro = Expression.Parameter(tipo, "e");
            Expression condicao = null;
            for (var i = 0; i < membros.Count; i++)
            {
                var igual = Expression.Equal(Expression.MakeMemberAccess(parametro, membros[i].Member), Expression.Constant(Convert.ChangeType(chave[i], Nullable.GetUnderlyingType(membros[i].Type) ?? membros[i].Type), membros[i].Type));
                condicao = condicao == null ? igual : Expression.AndAlso(condicao, igual);
            }
            var filtro = Expression.Lambda(condicao, parametro);
            var consulta = Expression.Call(typeof(Queryable), nameof(Queryable.Where), new[] { tipo }, db.GetTable(tipo).Expression, Expression.Quote(filtro));
            foreach (var linha in db.GetTable(tipo).Provider.CreateQuery(consulta)) return linha;
            return null;
        }

        /// <summary>
        /// False as soon as a table of a child association (one-to-many, or one-to-one held by the other
        /// side) has a row pointing at this entity. The associations named in ignorar are skipped.
        /// The entity must be attached to a DataContext (see GetContextFromEntity).
        /// </summary>
        public static bool CanBeExcluded<T>(this T entidade, params Expression<Func<T, object>>[] ignorar) where T : class
        {
            var ignorados = ignorar.SelectMany(e => CustomExpressionHelper.GetArguments(e)).ToArray();
            var db = entidade.GetContextFromEntity() ?? throw new InvalidOperationException("A entidade não está ligada a um DataContext.");
            foreach (var associacao in db.Mapping.GetMetaType(entidade.GetType()).Associations)
            {
                if (associacao.IsForeignKey || ignorados.Contains(associacao.ThisMember.Name) || associacao.OtherKey.Count != 1) continue;
                var valor = associacao.ThisKey[0].MemberAccessor.GetBoxedValue(entidade);
                var quantidade = db.ExecuteQuery<int>($"select count(1) from {associacao.OtherType.Table.TableName} where {associacao.OtherKey[0].MappedName} = {{0}}", valor).Single();
                if (quantidade > 0) return false;
            }
            return true;
        }

        /// <summary>
        /// The DataContext that tracks the entity, found through the handler its change tracker hooks on
        /// the entity's PropertyChanging event; null when no context tracks it.
        /// </summary>
        public static DataContext GetContextFromEntity(this object entidade)
        {
            for (var tipo = entidade.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                foreach (var campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(typeof(Delegate).IsAssignableFrom(campo.FieldType) && campo.GetValue(entidade) is Delegate evento)) continue;
                    foreach (var assinante in evento.GetInvocationList())
                    {
                        var contexto = ProcurarContexto(assinante.Target, 2);
                        if (contexto != null) return contexto;
                    }
                }
            }
            return null;
        }

        private static DataContext ProcurarContexto(object objeto, int profundidade)
        {
            if (objeto is DataContext contexto) return contexto;
            if (objeto == null || profundidade == 0 || objeto is IEnumerable || objeto is Delegate) return null;
            for (var tipo = objeto.GetType(); tipo != null && tipo != typeof(object); tipo = tipo.BaseType)
            {
                foreach (var campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(c => !c.FieldType.IsValueType && c.FieldType != typeof(string)))
                {
                    var encontrado = ProcurarContexto(campo.GetValue(objeto), profundidade - 1);
                    if (encontrado != null) return encontrado;
                }
            }
            return null;
        }
    }
}
