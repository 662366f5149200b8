/*
 * Joins one dealer pre-proposal to one attachment by their foreign keys, exposing both through
 * navigation properties and as an associate attachment.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Lojistas
{
    public class AnexoDaPrePropostaDoLojista : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdPrePropostaDoLojista { get; set; }
        public int IdAnexo { get; set; }

        public virtual PrePropostaDoLojista PrePropostaDoLojista { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
