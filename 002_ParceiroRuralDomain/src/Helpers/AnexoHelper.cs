using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.Helpers
{
    public static class AnexoHelper
    {
        internal static IEnumerable<Anexo> Anexos(this IEnumerable<IAnexoDoAssociado> anexosDoAssociado)
        {
            return anexosDoAssociado.Select(a => a.Anexo);
        }

        /// <summary>
        /// Keeps attachments whose required-attachment LocalUso is any of the given places; with no
        /// places passed, nothing is kept.
        /// </summary>
        internal static IEnumerable<IAnexoDoAssociado> PorLocalDeUso(this IEnumerable<IAnexoDoAssociado> anexosDoAssociado, params LocalDeUso[] locaisDeUso)
        {
            return anexosDoAssociado.Where(a => locaisDeUso.Contains(a.Anexo.AnexoNecessario.LocalUso));
        }
    }
}
