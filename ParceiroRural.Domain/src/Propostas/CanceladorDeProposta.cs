/*
 * Cancels a proposal once PodeCancelarProposta accepts the proposal and user. It sets the
 * cancelled status and dates, marks the proposal's first resale as cancelled by that user and adds
 * a PropostaCancelada history row, saving all of it in one transaction.
 */
using System;
using System.Linq;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.Revendas;
using System.Transactions;

namespace ParceiroRural.Domain.Propostas
{
    //PR011 - Cancelar proposta
    internal class CanceladorDeProposta : ICanceladorDeProposta
    {
        private readonly IParceiroRuralContext _context;

        public CanceladorDeProposta(IParceiroRuralContext context)
        {
            _context = context;
        }

        public bool Cancelar(int idProposta, int idUsuario, out string erro)
        {
            var proposta = _context.Propostas.Find(idProposta);
            var usuario = _context.Usuarios.Find(idUsuario);

            if (!new PodeCancelarProposta(proposta, usuario).ValidateStopWhenError(out erro))
                return false;

            // Disposing the scope without Complete, as when SaveChanges throws, rolls back the
            // status, resale and history changes together.
            using (var scope = new TransactionScope())
            {
                proposta.Status = StatusDaProposta.Cancelado;
                // Each DateTime.Now is read separately, so these dates and those of the resale and
                // history can differ slightly.
                proposta.DataDoUltimoStatus = DateTime.Now;
                proposta.DataCancelado = DateTime.Now;

                CancelarRevenda(proposta, usuario);
                GerarHistorico(idProposta, idUsuario);

                _context.SaveChanges();

                scope.Complete();
            }

            return true;
        }

        private static void CancelarRevenda(Proposta proposta, Usuario usuario)
        {
            // Only the first resale in the collection is marked; with none the method returns and
            // the cancellation still goes ahead.
            var revenda = proposta.Revendas.FirstOrDefault();

            if (revenda == null)
                return;

            revenda.IdUsuarioQueCancelou = usuario.Id;
            revenda.DataDeCancelamento = DateTime.Now;
        }

        private void GerarHistorico(int idProposta, int idUsuario)
        {
            _context.Historicos.Add(new Historico
            {
                IdProposta = idProposta,
                Data = DateTime.Now,
                IdUsuario = idUsuario,
                AcaoDaProposta = AcaoDaProposta.PropostaCancelada
            });
        }
    }
}
