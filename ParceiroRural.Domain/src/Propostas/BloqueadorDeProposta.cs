/*
 * Takes and releases a user's checkout on a proposal. Each method loads the proposal and user by
 * id and asks its validator whether the action is allowed; on success it writes or clears the
 * checkout fields and saves at once, otherwise it returns false with the validator's message.
 */
using System;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations;

namespace ParceiroRural.Domain.Propostas
{
    internal class BloqueadorDeProposta : IBloqueadorDeProposta
    {
        private readonly IParceiroRuralContext _context;

        public BloqueadorDeProposta(IParceiroRuralContext context)
        {
            _context = context;
        }

        public bool Bloquear(int idProposta, int idUsuario, out string erro)
        {
            var proposta = _context.Propostas.Find(idProposta);
            var usuario = _context.Usuarios.Find(idUsuario);

            if (!new PodeBloquearProposta(proposta, usuario).ValidateStopWhenError(out erro))
                return false;

            // The checkout records who holds the proposal and since when.
            proposta.DataCheckout = DateTime.Now;
            proposta.IdColaboradorCheckout = idUsuario;

            _context.SaveChanges();

            return true;
        }

        public bool Liberar(int idProposta, int idUsuario, out string erro)
        {
            var proposta = _context.Propostas.Find(idProposta);
            var usuario = _context.Usuarios.Find(idUsuario);

            if (!new PodeLiberarProposta(proposta, usuario).ValidateStopWhenError(out erro))
                return false;

            // Key, date and navigation are all cleared, so the tracked proposal keeps no reference
            // to the former holder.
            proposta.DataCheckout = null;
            proposta.IdColaboradorCheckout = null;
            proposta.ColaboradorQueEfeutouCheckout = null;

            _context.SaveChanges();

            return true;
        }
    }
}
