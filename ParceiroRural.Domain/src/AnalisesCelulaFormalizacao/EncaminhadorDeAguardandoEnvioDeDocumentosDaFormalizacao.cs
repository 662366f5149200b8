/*
 * Moves a proposal into the awaiting-formalization-documents status: it loads the proposal,
 * changes its status, records a matching history entry for the acting user, releases the checkout
 * and saves everything in one call.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;

namespace ParceiroRural.Domain.AnalisesCelulaFormalizacao
{
    internal sealed class EncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao : IEncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao
    {
        private readonly IParceiroRuralContext _context;

        public EncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Encaminhar(int idProposta, int idUsuario)
        {
            // First throws when no proposal has this id, so an unknown id stops the method before
            // any change is staged.
            var proposta = _context.Propostas.First(q => q.Id == idProposta);
            proposta.Status = StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao;

            _context.Historicos.Add(new Historico()
            {
                IdProposta = idProposta,
                Data = DateTime.Now,
                IdUsuario = idUsuario,
                AcaoDaProposta = AcaoDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao
            });

            // Called before SaveChanges so any change it makes to the proposal is persisted in the
            // same save as the status and history.
            proposta.LiberarCheckout();
            _context.SaveChanges();
        }
    }
}
