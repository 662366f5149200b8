/*
 * Join entity linking one Anexo to one AnaliseTecnica through the two id columns and their
 * navigation properties; it implements IAnexoDoAssociado.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class AnaliseTecnicaAnexo : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdAnaliseTecnica { get; set; }
        public int IdAnexo { get; set; }

        public virtual ParceiroRural.Domain.AnalisesTecnica.AnaliseTecnica AnaliseTecnica { get; set; }
        public virtual ParceiroRural.Domain.Anexos.Anexo Anexo { get; set; }
    }
}
