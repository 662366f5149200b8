/*
 * Tells whether a value equals any of the listed values, using default equality.
 */
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class EnumerableHelper
    {
        public static bool IsIn<T>(this T value, params T[] source)
        {
            return source.Contains(value);
        }
    }
}
