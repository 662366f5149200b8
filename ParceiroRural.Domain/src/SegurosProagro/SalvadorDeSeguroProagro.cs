/*
 * Saves a claim from its view model inside one transaction. A claim counts as new when its
 * proposal has no claim yet. A new claim gets the requester, dates and EmEdicao status, then a
 * timeline entry and a history snapshot. An existing claim is only upserted. The step order
 * matters: the claim row is saved first, so the timeline and snapshot that follow read its
 * IdProposta and Status.
 */
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.ViewModels;
using Historico = ParceiroRural.Domain.Historicos.Historico;

namespace ParceiroRural.Domain.SegurosProagro
{
    sealed class SalvadorDeSeguroProagro : ISalvadorDeSeguroProagro
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeHistoricoDoSeguroProagro _geradorDeHistorico;
        /// <summary>
        /// Captured once in the constructor, so every timestamp this instance writes shares that
        /// moment.
        /// </summary>
        private readonly DateTime _data;


        private Proposta _proposta;
        private SeguroProagro _seguroProagro;
        private UsuarioSessao _usuario;
        private bool _ehNovo;


        public SalvadorDeSeguroProagro(IParceiroRuralContext context, IGeradorDeHistoricoDoSeguroProagro geradorDeHistorico)
        {
            _context = context;
            _geradorDeHistorico = geradorDeHistorico;
            _data = System.DateTime.Now;
        }


        public async Task Salvar(SeguroProagroViewModel viewModel, UsuarioSessao usuario)
        {
            Iniciar(viewModel, usuario);

            // Async flow lets the awaited history generation run inside this scope. Its own
            // TransactionScope joins this ambient transaction instead of committing separately.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                SalvarSeguroProagro();
                SalvarHistoricoDoTimeline();
                await GerarHistoricoAsync();
                scope.Complete();
            }
        }


        private void Iniciar(SeguroProagroViewModel viewModel, UsuarioSessao usuario)
        {
            _proposta = _context.Propostas.First(q => q.Id == viewModel.IdProposta);
            _seguroProagro = viewModel.ToModel();
            _usuario = usuario;
            // Must be decided before SalvarSeguroProagro runs, because after the upsert the
            // proposal would no longer look claim-less.
            _ehNovo = _proposta.SeguroProagro == null;
        }


        private void SalvarSeguroProagro()
        {
            // An existing claim keeps whatever requester, dates and status the view model mapped
            // in ToModel.
            if (_ehNovo)
            {
                _seguroProagro.IdUsuarioSolicitante = _usuario.Id;
                _seguroProagro.DataDeCriacao = _data;
                _seguroProagro.DataDoUltimoStatus = _data;
                _seguroProagro.Status = StatusDoSeguroProagro.EmEdicao;
            }
            _context.SegurosProagro.AddOrUpdate(_seguroProagro);
            _context.SaveChanges();
        }


        /// <summary>
        /// Runs only for a new claim. The action is AcionadoNaAgencia when the user created the
        /// proposal, otherwise AcionadoPeloTecnico.
        /// </summary>
        private void SalvarHistoricoDoTimeline()
        {
            if (!_ehNovo)
                return;

            var historico = new Historico
            {
                IdProposta = _seguroProagro.IdProposta,
                IdUsuario = _usuario.Id,
                Data = _data,
                AcaoDoSeguroProagro = _usuario.ECriadorProposta ? AcaoDoSeguroProagro.AcionadoNaAgencia : AcaoDoSeguroProagro.AcionadoPeloTecnico,
            };
            _context.Historicos.Add(historico);
            _context.SaveChanges();
        }


        /// <summary>
        /// The first snapshot is written under the SeguroProagro table. That table also copies
        /// attachments with the EntregaAnexosSolicitacaoProagroAreaTecnica usage location.
        /// </summary>
        private async Task GerarHistoricoAsync()
        {
            if (!_ehNovo)
                return;

            await _geradorDeHistorico.GerarAsync(_seguroProagro, TabelaDoSeguroProagro.SeguroProagro);
        }

    }
}
