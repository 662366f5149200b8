/*
 * Attachment analysis statuses, numbered 1 to 6 and then 60 to 64. The default 0 matches no
 * member. Aprovado, Reprovado and Devolvido have no Display name, unlike the others.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.AnalisesSureg.Enums
{
    public enum StatusDoAnexo
    {
        [Display(Name = "Não analisado")]
        NaoAnalisado = 1,
        Aprovado = 2,
        Reprovado = 3,
        [Display(Name = "Alçada")]
        Alcada = 4,
        Devolvido = 5,
        [Display(Name = "Pendência")]
        Pendencia = 6,

        [Display(Name = "Inválido para a análise da sede")]
        InvalidoParaAnaliseSureg = 60,

        [Display(Name = "Pendência com assinatura")]
        ExibindoPendenciaComAss = 61,

        [Display(Name = "Compra listada")]
        CompraListada = 62,

        [Display(Name = "Refazer solicitado")]
        RefazerSolicitado = 63,

        [Display(Name = "Enviado")]
        Enviado = 64
    }
}
