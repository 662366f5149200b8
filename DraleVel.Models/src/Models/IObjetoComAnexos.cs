/*
 * An entity exposing its attachment links, which fit the vinculosAtuais parameter of
 * IValidadorDeAnexosNecessarios.
 */
using System.Collections.Generic;

namespace DraleVel.Models
{
    public interface IObjetoComAnexos
    {
        IEnumerable<IVinculoAnexo> Anexos { get; }
    }
}
