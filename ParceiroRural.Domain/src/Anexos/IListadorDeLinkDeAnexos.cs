/*
 * Returns a proposal's attachment links as a list of Menu entries.
 */
using ParceiroRural.Domain.Permissoes;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Anexos
{
    public interface IListadorDeLinkDeAnexos
    {
        List<Menu> Listar(int idProposta);
    }
}
