namespace ParceiroRural.Domain
{
    /// <summary>
    /// Fixed texts of the application (sender name and subject prefix of the e-mails).
    /// </summary>
    public static class Resources
    {
        public const string BelterelParceiroRural = "Belterel Parceiro Rural";
    }
}
