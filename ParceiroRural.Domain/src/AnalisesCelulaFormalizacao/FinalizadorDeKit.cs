/*
 * Marks a proposal's kit as finalized. Finalizar loads the proposal and user into fields, then
 * AtualizarDados branches: a kit whose hybrid status awaits electronic signature only has that
 * hybrid status set to KitFinalizado; otherwise a kit is created when missing and the proposal's
 * own status becomes KitFinalizado. Either way it adds a history entry, stamps the kit with the
 * finalization date and user, releases the checkout and saves once. The fields hold per-call
 * state, so one instance should not serve overlapping calls.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Contas;
using System;

namespace ParceiroRural.Domain.AnalisesCelulaFormalizacao
{
    internal sealed class FinalizadorDeKit : IFinalizadorDeKit
    {
        private readonly IParceiroRuralContext _context;
        private Proposta _proposta;
        private Usuario _usuario;

        public FinalizadorDeKit(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Finalizar(int idProposta, int idUsuario)
        {
            // Both ids must exist: Find returns null for an unknown key, and AtualizarDados uses
            // both values directly.
            _proposta = _context.Propostas.Find(idProposta);
            _usuario = _context.Usuarios.Find(idUsuario);
            AtualizarDados();
        }

        private void AtualizarDados()
        {
            // One timestamp is shared by a new kit, the history entry and the signature-finalized
            // date, so all three carry the same value.
            var data = DateTime.Now;

            // With no kit the null-conditional yields null, which is not equal to the status, so a
            // proposal without a kit takes the else branch.
            if (_proposta.Kit?.StatusHibrido == StatusDaProposta.AguardandoAssinaturaEletronica)
            {
                _proposta.Kit.StatusHibrido = StatusDaProposta.KitFinalizado;

            }
            else
            {
                // An existing kit is kept as is; only a missing one is created, with version 1 and
                // the current user as collaborator.
                _proposta.Kit = _proposta.Kit ?? new Kit
                {
                    IdProposta = _proposta.Id,
                    IdColaborador = _usuario.Id,
                    Data = data,
                    Versao = 1
                };

                _proposta.Status = StatusDaProposta.KitFinalizado;
            }

            _context.Historicos.Add(new Historico()
            {
                IdProposta = _proposta.Id,
                Data = data,
                IdUsuario = _usuario.Id,
                AcaoDaProposta = AcaoDaProposta.KitFinalizado
            });

            // Runs after both branches, where Kit is always non-null: either it existed in the
            // hybrid case or it was assigned just above.
            _proposta.Kit.DataKitAssinaturaEletronicaFinalizado = data;
            _proposta.Kit.IdColaboradorAssinaturaEletronicaFinalizou = _usuario.Id;

            _proposta.LiberarCheckout();
            _context.SaveChanges();
        }
    }
}
