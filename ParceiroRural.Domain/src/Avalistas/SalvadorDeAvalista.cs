/*
 * Saves a guarantor (Avalista) for a proposal from an AvalistaRequest. SalvarAsync copies the
 * request into the _avalista field and validates it. It then fills patrimony, Bacen total and
 * registration date from the Belterel service, and inserts or updates the row. The lookups log and
 * swallow their errors, so the save still goes ahead with the request's own values.
 */
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Integracoes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.ViewModels.Avalistas;
using Serilog;

namespace ParceiroRural.Domain.Avalistas
{
    public sealed class SalvadorDeAvalista : ISalvadorDeAvalista
    {
        /// <summary>
        /// Iniciar sets this on each public SalvarAsync call, and every private step reads it, so
        /// those steps depend on Iniciar running first.
        /// </summary>
        private Avalista _avalista;

        private readonly IParceiroRuralContext _context;
        private readonly IBelterelSydaviaService _belterelSydaviaService;

        public SalvadorDeAvalista(IParceiroRuralContext context, IBelterelSydaviaService belterelSydaviaService)
        {
            _context = context;
            _belterelSydaviaService = belterelSydaviaService;
        }

        public async Task<(bool, string)> SalvarAsync(AvalistaRequest request)
        {
            Iniciar(request);

            var (valido, mensagem) = Validar();
            if (!valido)
            {
                return (false, mensagem);
            }

            await SalvarAsync();

            return (true, null);
        }

        private void Iniciar(AvalistaRequest request)
        {
            _avalista = new Avalista
            {
                Id = request.Id,
                IdProposta = request.IdProposta,
                IdAssociado = request.IdAssociado,
                Nome = request.Nome,
                Documento = request.Documento,
                ContaCorrente = request.ContaCorrente,
                TemOcorrenciaSerasa = request.TemOcorrenciaSerasa,
                JustificativaSerasa = request.JustificativaSerasa,
                Patrimonio = request.Patrimonio,
                BacenTotal = request.BacenTotal
            };
        }

        private async Task SalvarAsync()
        {
            // Both lookups start before either is awaited, so they run concurrently, and each
            // writes different properties of _avalista.
            var atualizarDadosDoBacenTask = AtualizarDadosDoBacenAsync();
            var atualizarDataDeAtualizacaoDoCadastroTask = AtualizarDataDeAtualizacaoDoCadastroAsync();

            await Task.WhenAll(atualizarDadosDoBacenTask, atualizarDataDeAtualizacaoDoCadastroTask);

            // AddOrUpdate matches on the key, so an Id of 0 inserts a new row and an existing Id
            // updates that row.
            _context.Avalistas.AddOrUpdate(_avalista);

            await _context.SaveChangesAsync();
        }

        private async Task AtualizarDadosDoBacenAsync()
        {
            try
            {
                // On failure, Patrimonio and BacenTotal keep the request values and
                // BacenPreenchidoAutomaticamente is not set to true.
                var dadosDoAvalistaResponse = await _belterelSydaviaService.ConsultarAvalista(_avalista.Documento);
                _avalista.Patrimonio = dadosDoAvalistaResponse.ValorPatrimonial;
                _avalista.BacenTotal = dadosDoAvalistaResponse.ValorBacenCusteioTotal;
                _avalista.BacenPreenchidoAutomaticamente = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Erro consultando API de avalistas do Belterel");
            }
        }

        private async Task AtualizarDataDeAtualizacaoDoCadastroAsync()
        {
            try
            {
                // If this lookup fails, this step leaves DataDeAtualizacaoDoCadastro unset.
                var associadoResponse = await _belterelSydaviaService.ConsultarAtualizacaoDeCadastro(_avalista.Documento);
                _avalista.DataDeAtualizacaoDoCadastro = associadoResponse.DataDeAtualizacaoCadastro;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Erro consultando API de associado do Belterel");
            }
        }

        private (bool, string) Validar()
        {
            if (!ValidationHelper.ValidateStopWhenError(new PodeEditarAvalista(_avalista), out var message))
            {
                return (false, message);
            }

            // An existing guarantor only has to pass the PodeEditarAvalista rule; the duplicate
            // check applies only to new ones.
            if (_avalista.Id > 0)
            {
                return (true, null);
            }

            // Duplicates are checked per proposal: if proposal 10 already has document X, a new
            // request for X in proposal 10 fails, while X in proposal 11 passes.
            var jaExisteAvalistaComEsseCpf = _context.Avalistas.Any(a =>
                a.Documento == _avalista.Documento && a.IdProposta == _avalista.IdProposta);


            return jaExisteAvalistaComEsseCpf
                ? (false, "Já existe um avalista com esse documento")
                : (true, null);
        }
    }
}
