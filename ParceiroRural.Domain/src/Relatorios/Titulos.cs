namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Titles (and file names) of the generated reports.
    /// </summary>
    public static class Titulos
    {
        public const string AutomacaoDaContratacao = "Automação da contratação";
    }
}
