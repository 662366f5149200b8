/*
 * Pendency type with a description and an Area, plus the attachment pendencies using it; that
 * collection starts empty, never null.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.PendenciasDeAnexo;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class TipoDePendencia
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public Area Area { get; set; }
        public ICollection<PendenciaAnexo> PendenciasDeAnexo { get; set; } = new HashSet<PendenciaAnexo>();
    }
}
