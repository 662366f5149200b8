/*
 * Saves a batch of opinions on digital dossier attachments in one call, recorded against the given
 * user id.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dossies
{
    public interface ISalvadorDeParecerDoAnexoDoDossieDigital
    {
        void Salvar(IEnumerable<ParecerDoAnexoDoDossie> pareceresAnexoDoDossie, int idUsuario);
    }
}
