/*
 * Deletes a unit of measure. It is flagged as excluded while any crop type of the cédula still
 * points to it through IdUnidadeDeMedida, and removed from the table otherwise, saving in each
 * branch.
 */
using System.Linq;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    internal sealed class ExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural : IExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural
    {
        private readonly IParceiroRuralContext _contexto;

        public ExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural(IParceiroRuralContext contexto)
        {
            _contexto = contexto;
        }

        public void Excluir(TipoDeMedidaDaCedulaDoProdutorRural tipoDeMedida)
        {
            if (VerificarSeExisteVinculo(tipoDeMedida.Id))
            {
                tipoDeMedida.Excluido = true;
                _contexto.SaveChanges();
                return;
            }

            _contexto.TiposDeMedidaDaCedulaDeProdutorRural.Remove(tipoDeMedida);
            _contexto.SaveChanges();
        }

        private bool VerificarSeExisteVinculo(int id)
        {
            // Crop types already flagged as excluded still count as a link here, since the query
            // does not filter on Excluido.
            var existe = _contexto.TiposDeCulturaDaCedulaDeProdutorRural.Where(q => q.IdUnidadeDeMedida == id).Any();

            return existe;
        }
    }
}
