/*
 * Records the review of one attachment inside a Sureg analysis. It links the analysis and the
 * attachment by id and carries a status, a free-text reason and a justification. Reasons chosen
 * from MotivoAnexo attach through AnalisesSuregAnexoMotivoAnexo, which starts as an empty set.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class AnaliseSuregAnexo : IAnexoDoAssociado
    {
        public AnaliseSuregAnexo()
        {
            AnalisesSuregAnexoMotivoAnexo = new HashSet<AnaliseSuregAnexoMotivoAnexo>();
        }

        public int Id { get; set; }
        public int IdAnaliseSureg { get; set; }
        public int IdAnexo { get; set; }
        public StatusDoAnexo Status { get; set; }
        public string Motivo { get; set; }
        public string Justificativa { get; set; }

        public virtual AnaliseSureg AnaliseSureg { get; set; }
        public virtual Anexo Anexo { get; set; }
        public virtual ICollection<AnaliseSuregAnexoMotivoAnexo> AnalisesSuregAnexoMotivoAnexo { get; set; }
    }
}
