/*
 * Returns seven production-system types in a fixed order, building a new array on each call, so a
 * caller can change its copy without affecting other callers.
 */
using ParceiroRural.Domain.SistemasDeProducao.Enums;

namespace ParceiroRural.Domain.Helpers
{
    public static class TipoDeSistemaDeProducaoHelper
    {
        public static TipoDeSistemaDeProducao[] Listar()
        {
            return new TipoDeSistemaDeProducao[]
            {
                TipoDeSistemaDeProducao.TipoDeAgropecuaria,
                TipoDeSistemaDeProducao.TipoDeIntegracao,
                TipoDeSistemaDeProducao.GraoSemente,
                TipoDeSistemaDeProducao.TipoDeIrrigacao,
                TipoDeSistemaDeProducao.TipoDeCultivo,
                TipoDeSistemaDeProducao.FaseDeProducao,
                TipoDeSistemaDeProducao.TipoDeClima
            };
        }
    }
}
