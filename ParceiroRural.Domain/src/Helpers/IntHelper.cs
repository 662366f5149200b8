/*
 * Parses a string as an int, giving null instead of throwing when it is null, empty or not a valid
 * int.
 */
namespace ParceiroRural.Domain.Helpers
{
    public static class IntHelper
    {
        public static int? ToIntOrNull(this string value)
        {
            int numero;
            if (int.TryParse(value, out numero))
            {
                return numero;
            }
            return null;
        }
    }
}
