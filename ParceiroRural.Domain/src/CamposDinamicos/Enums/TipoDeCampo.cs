/*
 * Dynamic-field kinds with display labels; numbering skips 4 and 5, so stored values must match
 * these exact numbers.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.CamposDinamicos.Enums
{
    public enum TipoDeCampo
    {
        [Display(Name = "Texto curto")]
        TextoCurto = 1,
        [Display(Name = "Texto longo")]
        TextoLongo = 2,
        [Display(Name = "Caixa de seleção")]
        CaixaDeSelecao = 3,
        /// <summary>
        /// Decimal is 6 rather than 4, and other code relies on the stored numbers, not on
        /// declaration order.
        /// </summary>
        [Display(Name = "Decimal")]
        Decimal = 6,
        [Display(Name = "Númerico")]
        Numerico = 7,
        [Display(Name = "Data")]
        Data = 8
    }
}
