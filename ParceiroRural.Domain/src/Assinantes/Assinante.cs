/*
 * Entity for a signatory that belongs to one AnaliseSureg through IdAnaliseSureg, holding contact
 * data, a GuardaChuva flag and a TipoDeAssinante kind.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Assinantes.Enums;

namespace ParceiroRural.Domain.Assinantes
{
    public class Assinante
    {
        public int Id { get; set; }
        public int IdAnaliseSureg { get; set; }
        public string Nome { get; set; }
        public string Telefone { get; set; }
        public string Email { get; set; }
        public bool GuardaChuva { get; set; }
        public TipoDeAssinante Tipo { get; set; }

        public virtual AnaliseSureg AnaliseSureg { get; set; }
    }
}
