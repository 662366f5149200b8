/*
 * Reflection helpers: attribute lookup on any ICustomAttributeProvider, a property read by name,
 * member names taken from a lambda (Generic.CanBeExcluded uses these to skip associations),
 * null-guarding extensions, and a text dump of an object's readable properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace PrivatraUtil3
{
    public static class ReflectionHelper
    {
        public static TAtributo GetAttribute<TAtributo>(ICustomAttributeProvider membro, bool herdado) where TAtributo : Attribute
        {
            // Null when the attribute is absent. When several are applied, the first one in
            // GetCustomAttributes' result is returned.
            return membro.Attributes<TAtributo>(herdado).FirstOrDefault();
        }

        public static IEnumerable<TAtributo> Attributes<TAtributo>(this ICustomAttributeProvider membro, bool herdado) where TAtributo : Attribute
        {
            return membro.GetCustomAttributes(typeof(TAtributo), herdado).Cast<TAtributo>();
        }

        public static bool HasAttribute<TAtributo>(this ICustomAttributeProvider membro, bool herdado) where TAtributo : Attribute
        {
            return membro.IsDefined(typeof(TAtributo), herdado);
        }

        public static bool HasAttribute(this ICustomAttributeProvider membro, Type tipoDoAtributo, bool herdado)
        {
            return membro.IsDefined(tipoDoAtributo, herdado);
        }

        public static object GetValue(object objeto, string propriedade)
        {
            // GetProperty gives null for a name with no public property, so the next call then
            // throws NullReferenceException; a null objeto throws as well.
            return objeto.GetType().GetProperty(propriedade).GetValue(objeto, null);
        }

        public static IEnumerable<PropertyInfo> GetProperties(this Type tipo, Func<PropertyInfo, bool> filtro)
        {
            return tipo.GetProperties().Where(filtro);
        }
    }

    public static class CustomExpressionHelper
    {
        /// <summary>
        /// The member names an expression names: a => new { a.Id, a.Nome } gives { "Id", "Nome" },
        /// a => a.Arquivo gives { "Arquivo" }.
        /// </summary>
        public static string[] GetArguments<T>(Expression<Func<T, object>> expressao)
        {
            var corpo = expressao.Body is UnaryExpression conversao ? conversao.Operand : expressao.Body;
            if (corpo is NewExpression novo)
                return novo.Members != null ? novo.Members.Select(m => m.Name).ToArray() : novo.Arguments.OfType<MemberExpression>().Select(m => m.Member.Name).ToArray();
            if (corpo is MemberExpression membro) return new[] { membro.Member.Name };
            // Any other body, such as a method call or a constant, is rejected.
            throw new ArgumentException("Expressão não suportada: " + expressao, nameof(expressao));
        }
    }

    public static class ObjectExtensions
    {
        /// <summary>
        /// funcao applied to the object, or padrao when the object is null.
        /// </summary>
        public static TResultado IfNotNull<T, TResultado>(this T objeto, Func<T, TResultado> funcao, TResultado padrao) where T : class
        {
            return objeto != null ? funcao(objeto) : padrao;
        }

        /// <summary>
        /// The object, or a new empty one when it is null, so its members can be read safely.
        /// </summary>
        public static T IfNotNull<T>(this T objeto) where T : class, new()
        {
            // The new T is not stored back, so the caller's variable stays null.
            return objeto ?? new T();
        }

        /// <summary>
        /// The public properties of the object, one "Name: value" per line.
        /// </summary>
        public static string Dump(this object objeto)
        {
            if (objeto == null) return "null";
            var texto = new StringBuilder();
            // Indexers are skipped because they need arguments, and write-only properties are
            // skipped because they cannot be read.
            foreach (var propriedade in objeto.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                object valor;
                try { valor = propriedade.GetValue(objeto, null); }
                catch (TargetInvocationException e) { valor = e.InnerException?.Message; }
                // A null value appends nothing, which leaves "Name: ". Lines end with '\n', not
                // Environment.NewLine.
                texto.Append(propriedade.Name).Append(": ").Append(valor).Append('\n');
            }
            return texto.ToString();
        }
    }
}
