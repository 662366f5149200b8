/*
 * Deletes an animal type. It is first unlinked from every crop type that allows it. It is then
 * flagged as excluded when a cédula refers to it, or removed from the table otherwise, and one
 * SaveChanges in either branch also persists the unlinking.
 */
using System.Linq;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    internal sealed class ExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural : IExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural
    {
        private readonly IParceiroRuralContext _contexto;

        public ExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural(IParceiroRuralContext contexto)
        {
            _contexto = contexto;
        }

        public void Excluir(TipoDeAnimalDaCedulaDoProdutorRural tipoDeAnimal)
        {
            ExcluirDeTiposDeCultura(tipoDeAnimal);

            // The unlinking has already happened by this point, so even a soft-deleted animal type
            // ends up allowed by no crop type.
            if (VerificarSeExisteVinculo(tipoDeAnimal.Id))
            {
                tipoDeAnimal.Excluido = true;
                _contexto.SaveChanges();
                return;
            }

            _contexto.TiposDeAnimaisDaCedulaDeProdutorRural.Remove(tipoDeAnimal);
            _contexto.SaveChanges();
        }

        private void ExcluirDeTiposDeCultura(TipoDeAnimalDaCedulaDoProdutorRural tipoDeAnimal)
        {
            // ToArray takes a snapshot so the loop does not enumerate the live collection while
            // the links are being removed.
            foreach (var tipoDeCultura in tipoDeAnimal.TiposDeCultura.ToArray())
            {
                tipoDeCultura.TiposDeAnimaisPermitidos.Remove(tipoDeAnimal);
            }
        }

        private bool VerificarSeExisteVinculo(int id)
        {
            return _contexto.CedulasDeProdutorRural.Any(t => t.IdTipoDeAnimal == id);
        }
    }
}
