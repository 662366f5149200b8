using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    /// <summary>
    /// Collaborator profiles as stored in ColaboradorPerfil.TipoUsuario; the numbers are those of
    /// ParceiroRural.Domain.Contas.Enums.TipoDeUsuario.
    /// </summary>
    public enum TipoColaborador
    {
        [Description("Gerente de agência")]
        Gerente = 2,
        [Description("Gerente administrativo e financeiro")]
        GerenteAdministrativoFinanceiro = 3
    }
}
