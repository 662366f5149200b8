/*
 * Values start at 1, so the default 0 is no signer type. Associado and Avalista carry no Display
 * name.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Assinantes.Enums
{
    /// <summary>
    /// Tipo do assinante do documento.
    /// </summary>
    public enum TipoDeAssinante
    {
        Associado = 1,
        Avalista = 2,

        [Display(Name = "Técnico")]
        Tecnico = 3,

        [Display(Name = "Cônjuge do avalista")]
        ConjugeDoAvalista = 4
    }
}
