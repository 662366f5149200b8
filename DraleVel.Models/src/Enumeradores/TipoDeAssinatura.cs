/*
 * How a signature is taken, with explicit values: 1 is not defined, 2 is at a distance and 3 is in
 * person.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum TipoDeAssinatura
    {
        [Description("Não definido")]
        NaoDefinido = 1,
        [Description("À distância")]
        ADistancia = 2,
        [Description("Presencial")]
        Presencial = 3,
    }
}
