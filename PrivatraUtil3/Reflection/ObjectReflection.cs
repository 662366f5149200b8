/*
 * Copies chosen member values from one object onto another of the same type, guided by a lambda.
 * MergeOnly turns each member path in the lambda into a chain of MemberInfo, walks both objects
 * along that chain with Ler, and writes only the last member of the path.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace PrivatraUtil3.Reflection
{
    public static class ObjectReflection
    {
        /// <summary>
        /// Copies from origem to destino only the members named, paths included:
        /// a => new { a.NomeArquivo, a.Arquivo.Binario } sets destino.NomeArquivo and destino.Arquivo.Binario
        /// (destino.Arquivo itself is kept).
        /// </summary>
        public static void MergeOnly<T>(T destino, T origem, Expression<Func<T, object>> membros)
        {
            // A lambda returning object wraps a value-type member in a Convert node, so unwrapping
            // it lets a => a.Id be read as a plain member access.
            var corpo = membros.Body is UnaryExpression conversao ? conversao.Operand : membros.Body;
            var caminhos = corpo is NewExpression novo ? (IEnumerable<Expression>)novo.Arguments : new[] { corpo };
            foreach (var caminho in caminhos)
            {
                var acessos = new List<MemberInfo>();
                // Walks from the outer access inward and inserts each member at the front, so
                // a.Arquivo.Binario gives [Arquivo, Binario].
                for (var atual = caminho as MemberExpression; atual != null; atual = atual.Expression as MemberExpression)
                    acessos.Insert(0, atual.Member);

                object alvo = destino, fonte = origem;
                // Every member except the last is only read, so intermediate objects of destino
                // are kept, not replaced. A null along the path on either side makes the next read
                // throw.
                for (var i = 0; i < acessos.Count - 1; i++)
                {
                    alvo = Ler(alvo, acessos[i]);
                    fonte = Ler(fonte, acessos[i]);
                }
                var ultimo = acessos[acessos.Count - 1];
                var valor = Ler(fonte, ultimo);
                if (ultimo is PropertyInfo propriedade) propriedade.SetValue(alvo, valor, null);
                else ((FieldInfo)ultimo).SetValue(alvo, valor);
            }
        }

        private static object Ler(object objeto, MemberInfo membro)
        {
            return membro is PropertyInfo propriedade ? propriedade.GetValue(objeto, null) : ((FieldInfo)membro).GetValue(objeto);
        }
    }
}
