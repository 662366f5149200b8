/*
 * Type of Brazilian taxpayer number: 1 is CPF for individuals and 2 is CNPJ for companies.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum TipoDocumento
    {
        [Description("CPF")]
        Cpf = 1,
        [Description("CNPJ")]
        Cnpj = 2
    }
}
