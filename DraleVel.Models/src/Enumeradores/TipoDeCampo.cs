/*
 * Kinds of input field. The values jump from 3 to 6, so Numerico is 7 and Data is 8, while 4 and 5
 * are unnamed.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum TipoDeCampo
    {
        [Description("Texto curto")]
        TextoCurto = 1,
        [Description("Texto longo")]
        TextoLongo = 2,
        [Description("Caixa de seleção")]
        CaixaDeSelecao = 3,
        [Description("Decimal")]
        Decimal = 6,
        [Description("Númerico")]
        Numerico,
        [Description("Data")]
        Data,
    }
}
