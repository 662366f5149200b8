/*
 * Links a document to the text of the reason for its restriction.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class AssociadoSocioambientalEmbargado
    {
        public int Id { get; set; }

        public string Documento { get; set; }

        public string MotivoDaRestricao { get; set; }
    }
}
