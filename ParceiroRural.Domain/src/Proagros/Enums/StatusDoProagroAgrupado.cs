namespace ParceiroRural.Domain.Proagros.Enums
{
    /// <summary>
    /// Groups of Proagro statuses.
    /// </summary>
    public static class StatusDoProagroAgrupado
    {
        /// <summary>
        /// Stages that are the agronomist's: the ASTEC analysis and the signed report.
        /// </summary>
        public static readonly StatusDoProagro[] VisiveisAoTecnico = { StatusDoProagro.AnaliseTecnica, StatusDoProagro.LaudoAssinado };
    }
}
