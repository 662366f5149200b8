/*
 * Formats decimals for display, marking negatives in red HTML.
 */
namespace TelroZa.Helpers
{
    public static class DecimalHelper
    {
        public static string ToAccountingString(this decimal value, string formatacao = "n2")
        {
            // Zero and positive values get no span; both branches use the current culture's
            // format.
            return value < decimal.Zero ? $"<span class=\"vermelho\">{value.ToString(formatacao)}</span>" : value.ToString(formatacao);
        }
    }
}
