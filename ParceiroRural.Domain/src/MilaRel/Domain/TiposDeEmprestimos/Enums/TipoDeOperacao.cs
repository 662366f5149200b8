/*
 * Lists operation kinds for loan types; Custeio and Investimento carry no Display attribute, while
 * the other members have display labels.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.TiposDeEmprestimos.Enums
{
    public enum TipoDeOperacao
    {
        [Display(Name = "BNDES")]
        Bndes,
        [Display(Name = "BRDE")]
        Brde,
        [Display(Name = "Comercialização")]
        Comercializacao,
        [Display(Name = "CPR")]
        Cpr,
        Custeio,
        Investimento,

        [Display(Name = "Renovação")]
        Renovacao
    }
}
