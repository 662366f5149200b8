/*
 * Base for dossier filters, placing each one under the "Dossiê" dashboard tab.
 */
using ParceiroRural.Domain.Dashboard.Propostas;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal abstract class FiltroDeDossie : FiltroDeProposta
    {
        public override string Aba() => "Dossiê";
    }
}
