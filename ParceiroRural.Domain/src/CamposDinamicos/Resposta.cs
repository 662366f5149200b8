/*
 * Two answer shapes for a dynamic field: both hold the text and link a field and an attachment,
 * and RespostaDoCriador also ties the answer to a proposal.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.CamposDinamicos.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.CamposDinamicos
{
    public class RespostaDoCriador
    {
        public int Id { get; set; }
        public int IdCampo { get; set; }
        public int IdAnexo { get; set; }
        public int IdProposta { get; set; }
        public string Descricao { get; set; }
        public virtual Proposta Proposta { get; set; }
        public virtual Campo Campo { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
    /// <summary>
    /// Same as RespostaDoCriador except it has no proposal link.
    /// </summary>
    public class Resposta
    {
        public int Id { get; set; }
        public int IdCampo { get; set; }
        public int IdAnexo { get; set; }
        public string Descricao { get; set; }
        public virtual Campo Campo { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
