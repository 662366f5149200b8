/*
 * Join entity linking one Anexo to one Matricula by id, tagging the link with a
 * TipoDeAnexoNecessario value.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.AnexosDaMatricula
{
    public class AnexoDaMatricula
    {
        public int Id { get; set; }
        public int IdMatricula { get; set; }
        public int IdAnexo { get; set; }
        public TipoDeAnexoNecessario TipoDeAnexoNecessario { get; set; }

        public virtual Matricula Matricula { get; set; }
        public virtual Anexos.Anexo Anexo { get; set; }
    }
}
