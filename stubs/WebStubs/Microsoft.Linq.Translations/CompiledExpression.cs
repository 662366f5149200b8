// Stand-in for the Microsoft.Linq.Translations package (not served here): a property defined once as an expression,
// which the getter evaluates in memory (compiled once). Only the members the project calls.
using System;
using System.Linq.Expressions;

namespace Microsoft.Linq.Translations
{
    public sealed class CompiledExpression<T, TResult>
    {
        private readonly Lazy<Func<T, TResult>> _funcao;

        public CompiledExpression(Expression<Func<T, TResult>> expression)
        {
            Expression = expression;
            _funcao = new Lazy<Func<T, TResult>>(expression.Compile);
        }

        public Expression<Func<T, TResult>> Expression { get; }

        public TResult Evaluate(T instance) => _funcao.Value(instance);
    }

    public static class DefaultTranslationOf<T>
    {
        public static IncompletePropertyTranslation<TResult> Property<TResult>(Expression<Func<T, TResult>> property) =>
            new IncompletePropertyTranslation<TResult>(property);

        public sealed class IncompletePropertyTranslation<TResult>
        {
            internal IncompletePropertyTranslation(Expression<Func<T, TResult>> property) { Property = property; }

            public Expression<Func<T, TResult>> Property { get; }

            public CompiledExpression<T, TResult> Is(Expression<Func<T, TResult>> expression) => new CompiledExpression<T, TResult>(expression);
        }
    }
}
