/*
 * Returns a user's expired attachments in a dictionary keyed by proposal id.
 */
using ParceiroRural.Domain.Anexos.Models;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Anexos
{
    public interface IListadorDeAnexosVencidos
    {
        Dictionary<int, IEnumerable<AnexoModel>> ListarAnexosAgrupadoPorProposta(int idUsuario);
    }
}
