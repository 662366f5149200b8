/*
 * Refreshes the registration update dates on a proposal from an external service. AtualizarAsync
 * loads the proposal with its associate and guarantors into _proposta, which the private methods
 * read, so they must run only after it is set. The associate and every guarantor are queried
 * concurrently. Each returned date is written onto the proposal or the guarantor, and a single
 * save persists them all. A missing proposal returns without querying or saving.
 */
using IronBug.Helpers;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Integracoes;

namespace ParceiroRural.Domain.Propostas
{
    public sealed class AtualizadorDeDataDeAtualizacaoDoCadastro : IAtualizadorDeDataDeAtualizacaoDoCadastro
    {
        private readonly IParceiroRuralContext _context;
        private readonly IBelterelSydaviaService _service;
        private Proposta _proposta;

        public AtualizadorDeDataDeAtualizacaoDoCadastro(IParceiroRuralContext context, IBelterelSydaviaService service)
        {
            _context = context;
            _service = service;
        }

        public async Task AtualizarAsync(int idProposta)
        {
            _proposta = await _context.Propostas
                .Include(q => q.Associado)
                .Include(q => q.Avalistas)
                .FirstOrDefaultAsync(q => q.Id == idProposta)
                .ConfigureAwait(false);

            if (_proposta == null)
            {
                return;
            }

            // Both tasks start as the array is built, so the associate lookup and the guarantor
            // lookups overlap.
            var tasks = new[]
            {
                AtualizarAssociadoAsync(),
                AtualizarAvalistasAsync()
            };

            await Task.WhenAll(tasks).ConfigureAwait(false);
            // The save waits for every lookup, so dates for the associate and all guarantors are
            // persisted together.
            await _context.SaveChangesAsync().ConfigureAwait(false);
        }

        private async Task AtualizarAssociadoAsync()
        {
            var associadoResponse = await _service.ConsultarAtualizacaoDeCadastro(_proposta.Associado.Documento);

            // A null response or a null date leaves the stored date unchanged.
            if (associadoResponse?.DataDeAtualizacaoCadastro != null)
            {
                _proposta.DataDeAtualizacaoDoCadastro = associadoResponse.DataDeAtualizacaoCadastro;
            }
        }

        private async Task AtualizarAvalistasAsync()
        {
            // Starts one lookup per guarantor, with all of them in flight together. With no
            // guarantors it completes at once.
            await Task.WhenAll(_proposta.Avalistas.Select(AtualizarAvalistaAsync)).ConfigureAwait(false);
        }

        private async Task AtualizarAvalistaAsync(Avalista avalista)
        {
            var associadoResponse = await _service.ConsultarAtualizacaoDeCadastro(avalista.Documento).ConfigureAwait(false);
            
            if (associadoResponse?.DataDeAtualizacaoCadastro != null)
            {
                avalista.DataDeAtualizacaoDoCadastro = associadoResponse.DataDeAtualizacaoCadastro;
            }
        }
    }
}
