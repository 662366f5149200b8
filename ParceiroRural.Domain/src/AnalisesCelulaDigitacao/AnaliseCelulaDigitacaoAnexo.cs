/*
 * Links one Anexo to one digitation-cell analysis by their ids. Implementing IAnexoDoAssociado
 * lets it be handled through IdAnexo and Anexo.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.AnalisesCelulaDigitacao
{
    public class AnaliseCelulaDigitacaoAnexo : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdAnaliseCelulaDigitacao { get; set; }
        public int IdAnexo { get; set; }

        public virtual AnaliseCelulaDigitacao AnaliseCelulaDigitacao { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
