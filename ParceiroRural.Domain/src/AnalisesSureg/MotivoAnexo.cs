/*
 * Catalog entry for a reason that can be given for an attachment, with a description, the status
 * it belongs to and a Modelo text. The join set, created empty, links it to reviewed Sureg
 * attachments.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class MotivoAnexo
    {
        public MotivoAnexo()
        {
            AnalisesSuregAnexoMotivoAnexo = new HashSet<AnaliseSuregAnexoMotivoAnexo>();
        }

        public int Id { get; set; }
        public string Descricao { get; set; }
        public StatusDoAnexo Status { get; set; }
        public string Modelo { get; set; }

        public virtual ICollection<AnaliseSuregAnexoMotivoAnexo> AnalisesSuregAnexoMotivoAnexo { get; set; }
    }
}
