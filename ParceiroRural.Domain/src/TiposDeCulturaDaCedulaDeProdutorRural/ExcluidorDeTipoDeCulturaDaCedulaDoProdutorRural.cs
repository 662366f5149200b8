/*
 * Deletes a crop type of the cédula. When any cédula refers to it by IdTipoDeCultura it is only
 * flagged as excluded; otherwise its row is removed. SaveChanges runs in both branches before
 * returning.
 */
using System.Linq;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    internal sealed class ExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural : IExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural
    {
        private readonly IParceiroRuralContext _contexto;

        public ExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural(IParceiroRuralContext contexto)
        {
            _contexto = contexto;
        }

        public void Excluir(TipoDeCulturaDaCedulaDoProdutorRural tipoDeCultura)
        {
            // The soft delete keeps every referring cédula pointing at a row that still exists.
            if (VerificarSeExisteVinculo(tipoDeCultura.Id))
            {
                tipoDeCultura.Excluido = true;
                _contexto.SaveChanges();
                return;
            }
            _contexto.TiposDeCulturaDaCedulaDeProdutorRural.Remove(tipoDeCultura);
            _contexto.SaveChanges();
        }

        private bool VerificarSeExisteVinculo(int id) => _contexto.CedulasDeProdutorRural.Any(c => c.IdTipoDeCultura == id);
    }
}
