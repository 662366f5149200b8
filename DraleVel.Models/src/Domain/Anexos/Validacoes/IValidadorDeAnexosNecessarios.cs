/*
 * Checks an object's current attachment links against the required attachments; it returns void,
 * so a failure cannot come back as a return value.
 */
using System.Collections.Generic;
using DraleVel.Models;

namespace DraleVel.Domain.Anexos.Validacoes
{
    public interface IValidadorDeAnexosNecessarios
    {
        void Validar(IEnumerable<IAnexoNecessario> anexosNecessarios, IEnumerable<IVinculoAnexo> vinculosAtuais);
    }
}
