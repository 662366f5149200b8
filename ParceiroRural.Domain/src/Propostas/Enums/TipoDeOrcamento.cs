/*
 * Budget kinds; Padrao is 0 and so is the default value, and Simplificado has no Display label.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Propostas.Enums
{
    public enum TipoDeOrcamento
    {
        [Display(Name = "Padrão")]
        Padrao = 0,

        [Display(Name = "Analítico")]
        Analitico = 1,

        Simplificado = 2
    }
}
