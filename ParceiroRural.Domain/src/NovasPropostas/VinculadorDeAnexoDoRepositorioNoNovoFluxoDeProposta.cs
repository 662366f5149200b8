/*
 * Attaches an existing stored attachment to a proposal. It loads the attachment and updates its
 * required-attachment type and, when given, its due date. It then adds a proposal link row and
 * saves both changes together.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.NovasPropostas
{
    internal sealed class VinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta : IVinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta
    {
        private readonly IParceiroRuralContext _context;
        private Anexo _anexo;
        private VinculoDeAnexoRequest _request;

        public VinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta(IParceiroRuralContext context)
        {
            _context = context;
        }

        public async Task VincularAsync(VinculoDeAnexoRequest request)
        {
            _request = request;

            // FirstAsync throws InvalidOperationException when no attachment has this Id, so
            // nothing is saved.
            var anexo = await _context.Anexos.FirstAsync(q => q.Id == request.IdAnexo);
            _anexo = anexo;

            // Without a due date in the request the stored one is kept, while IdAnexoNecessario is
            // always overwritten.
            if (_request.DataDeVencimento.HasValue)
            {
                _anexo.DataVencimento = _request.DataDeVencimento;
            }

            _anexo.IdAnexoNecessario = _request.IdAnexoNecessario;

            VincularAnexo();
            await _context.SaveChangesAsync();
        }

        private void VincularAnexo()
        {
            _context.PropostaAnexos.Add(new PropostaAnexo
            {
                IdAnexo = _request.IdAnexo,
                IdProposta = _request.IdProposta
            });
        }
    }
}
