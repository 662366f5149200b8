/*
 * Records one collaborator's opinion on one attachment of a proposta's dossier, with a status, a
 * date and the opinion text.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies.Enums;
using ParceiroRural.Domain.Propostas;
using System;

namespace ParceiroRural.Domain.Dossies
{
    public class ParecerDoAnexoDoDossie : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdAnexo { get; set; }
        public int IdProposta { get; set; }
        public int IdColaborador { get; set; }
        public StatusDoAnexoDoDossie? Status { get; set; }
        public DateTime Data { get; set; }
        public string Parecer { get; set; }

        public virtual Anexo Anexo { get; set; }
        public virtual Proposta Proposta { get; set; }
        public virtual Colaborador Colaborador { get; set; }
    }
}
