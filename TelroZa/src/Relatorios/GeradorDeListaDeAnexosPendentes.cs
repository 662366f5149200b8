/*
 * Adds a page that lists the proposal's attachment problems to a document shared with other
 * generators. DeveSerAdicionado gates it so the page appears only when PendenciaAnexos has
 * entries. Adicionar writes one line per entry, as description - reason.
 */
using System.Linq;
using iTextSharp.text;
using TelroZa.Context;

namespace TelroZa.Relatorios
{
    public sealed class GeradorDeListaDeAnexosPendentes : RelatorioProposta, IGeradorDeRelatorio
    {
        public GeradorDeListaDeAnexosPendentes(Proposta proposta, Document documento) : base(proposta, documento)
        {
        }

        public bool DeveSerAdicionado()
        {
            return Proposta.PendenciaAnexos.Any();
        }

        public void Adicionar()
        {
            AddNewPage();
            AddTitle("LISTA DE ANEXOS COM PENDÊNCIAS");
            AddNewLine(4);

            foreach (var anexoPendente in Proposta.PendenciaAnexos)
            {
                AddParagraph(anexoPendente.TipoPendencia.Descricao + " - " + anexoPendente.Motivo);
            }
        }
    }
}
