namespace ParceiroRural.Domain.Autenticacao.Wso2.Models
{
    /// <summary>
    /// Query string of the WSO2 redirect back to the application.
    /// </summary>
    public sealed class Wso2CallbackQuery
    {
        public string Code { get; set; }
        public string State { get; set; }
    }
}
