/*
 * Rebuilds a proposal's payment-capacity data from a request and persists it through the shared
 * capacity saver. Salvar loads the proposal and copies the request's scalar fields, movements and
 * guarantor figures into a fresh entity and view models. It hands them to
 * ISalvadorDeCapacidadeDePagamento to apply and then recalculate, and commits with one SaveChanges
 * at the end.
 */
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using ParceiroRural.Domain.ViewModels.Propostas;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.NovasPropostas
{
    public class SalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento : ISalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeCapacidadeDePagamento _salvador;

        public SalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento(IParceiroRuralContext context, ISalvadorDeCapacidadeDePagamento salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        public void Salvar(NovaPropostaRequest.DadosDaCapacidadeDePagamento request)
        {
            // First throws InvalidOperationException when no proposal has request.IdProposta, so
            // nothing is saved for an unknown id. The CapacidadeDePagamento navigation is loaded
            // eagerly with the proposal before the saver receives it.
            var proposta = _context.Propostas
                .Include(q => q.CapacidadeDePagamento)
                .First(q => q.Id == request.IdProposta);

            // This entity only carries data: it is never added to the context in this method, and
            // serves as input to the view-model conversion below.
            var capacidadeDePagamento = new CapacidadeDePagamento
            {
                IdProposta = request.IdProposta,
                ValorAFinanciar = request.ValorAFinanciar,
                BacenCusteio = request.BacenCusteio,
                BacenTotal = request.BacenTotal,
                BacenAcimaDe360Dias = request.BacenAcimaDe360Dias,
                ValorADesconsiderarDoBacen = request.ValorADesconsiderarDoBacen,
                ValorADesconsiderarDoLimiteDeCusteio = request.ValorADesconsiderarDoLimiteDeCusteio,
                MotivoDoValorADesconsiderarDoBacen = request.MotivoDoValorADesconsiderarDoBacen,
                ValorDaCprExternaAte360Dias = request.ValorDaCprExternaAte360Dias,
                ValorDaCprExternaAcimaDe360Dias = request.ValorDaCprExternaAcimaDe360Dias,
                FaturamentoMedioMensal = request.FaturamentoMedioMensal,
                ReceitaTotalAgropecuaria = request.ReceitaTotalAgropecuaria,
                PatrimonioDoProponente = request.PatrimonioDoProponente,
                JustificativaAvalistaSemPortePatrimonial = request.JustificativaAvalistaSemPortePatrimonial,
                CustoDeProducao = request.CustoDeProducao,
                Arrendamento = request.Arrendamento,
                ConsiderarEncargos = request.ConsiderarEncargos,
                PorcentagemDeEncargos = request.PorcentagemDeEncargos,
            };

            // Select throws if request.Movimentacoes is null; an empty list yields no movements.
            // The same holds for request.Avalistas below.
            capacidadeDePagamento.Movimentacoes = request.Movimentacoes
                .Select(q => new Movimentacao
                {
                    Id = q.Id,
                    Descricao = q.Descricao,
                    Valor = q.Valor,
                    Receita = q.Receita,
                })
                .ToList();

            var avalistas = request.Avalistas
                .Select(q => new AvalistaDaPropostaEditadaViewModel
                {
                    Id = q.Id,
                    BacenTotal = q.BacenTotal,
                    Patrimonio = q.Patrimonio,
                })
                .ToArray();

            var capacidadeDePagamentoViewModel = CapacidadeDePagamentoDaPropostaEditadaViewModel.Converter(capacidadeDePagamento);

            // DefinirCampos receives the view model and guarantor data before
            // CalcularCapacidadeDePagamento runs, so the calculation works on the proposal with
            // the request's values applied; SaveChanges then writes both steps' changes together.
            _salvador.DefinirCampos(proposta, capacidadeDePagamentoViewModel, avalistas);
            _salvador.CalcularCapacidadeDePagamento(proposta);

            _context.SaveChanges();
        }
    }
}
