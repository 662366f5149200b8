/*
 * Extension methods over attachments: they project an associate's attachment links to their Anexo,
 * filter those links by the usage location of each attachment's required-attachment definition,
 * and build a display line from an Anexo's file name and dates.
 */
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
        /// <summary>
        /// Lazy projection that keeps the input order, reading Anexo from each link only when
        /// enumerated.
        /// </summary>
        internal static IEnumerable<Anexo> Anexos(this IEnumerable<IAnexoDoAssociado> anexosDoAssociado)
        {
            return anexosDoAssociado.Select(a => a.Anexo);
        }

        internal static IEnumerable<IAnexoDoAssociado> PorLocalDeUso(this IEnumerable<IAnexoDoAssociado> anexosDoAssociado, params LocalDeUso[] locaisDeUso)
        {
            // Passing no locations yields an empty sequence, because Contains on an empty array is
            // always false.
            return anexosDoAssociado.Where(a => locaisDeUso.Contains(a.Anexo.AnexoNecessario.LocalUso));
        }

        /// <summary>
        /// The file name, followed by the emission and expiry dates where they are filled.
        /// </summary>
        public static string DescricaoCompleta(this Anexo anexo)
        {
            var descricao = anexo.NomeArquivo;
            if (anexo.DataEmissao.HasValue)
                descricao += " - Emissão: " + anexo.DataEmissao.Value.ToString("dd/MM/yyyy");
            if (anexo.DataVencimento.HasValue)
                descricao += " - Vencimento: " + anexo.DataVencimento.Value.ToString("dd/MM/yyyy");
            return descricao;
        }
    }
}
