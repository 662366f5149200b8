/*
 * Join entity linking a proposal to an attachment by their ids. It implements IAnexoDoAssociado
 * and exposes both related entities.
 */
using ParceiroRural.Domain.Anexos;
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Domain.Propostas
{
    public class PropostaAnexo : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdProposta { get; set; }
        public int IdAnexo { get; set; }
        public virtual Proposta Proposta { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
