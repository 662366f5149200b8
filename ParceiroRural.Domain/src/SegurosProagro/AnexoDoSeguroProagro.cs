/*
 * Entity that links an Anexo to a SeguroProagro, with its place of use, a version number and a
 * Historico flag. Each id is mapped as the foreign key of its navigation property.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Domain.SegurosProagro
{
    public class AnexoDoSeguroProagro : IAnexoDoAssociado
    {
        public int Id { get; set; }

        public int IdSeguroProagro { get; set; }

        public int IdAnexo { get; set; }

        public LocalDeUso LocalDeUso { get; set; }

        public int Versao { get; set; }

        public bool Historico { get; set; }

        [ForeignKey("IdSeguroProagro")]
        public virtual SeguroProagro SeguroProagro { get; set; }

        [ForeignKey("IdAnexo")]
        public virtual Anexo Anexo { get; set; }
    }
}
