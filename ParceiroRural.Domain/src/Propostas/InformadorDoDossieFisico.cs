/*
 * Records that a proposal's physical dossier has been received: after
 * PropostaPodeReceberDossieFisico accepts the request, the status becomes DossieFisicoRecebido and
 * the latest dossier version in the proposal's kit is stamped with the receiving user and time
 * before saving.
 */
using IronBug.Helpers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Linq;

namespace ParceiroRural.Domain.Propostas
{
    internal class InformadorDoDossieFisico : IInformadorDoDossieFisico
    {
        private readonly IParceiroRuralContext _context;

        public InformadorDoDossieFisico(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Informar(int idProposta, Usuario usuario)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == idProposta);

            var validation = new PropostaPodeReceberDossieFisico(usuario, proposta);

            var result = validation.ValidateStopWhenError();

            // A refusal is raised as an exception carrying the validator's message passed through
            // Nl2Br, instead of being returned as false.
            if (!result.IsValid)
                throw new Exception(result.Message.Nl2Br());

            proposta.Status = StatusDaProposta.DossieFisicoRecebido;

            // The dossier with the highest Versao is taken as the current one.
            var dossieFisico = proposta.Kit.DossiesFisicos.OrderByDescending(t => t.Versao).FirstOrDefault();

            dossieFisico.IdColaboradorInformouRecebimento = usuario.Id;
            dossieFisico.DataRecebimentoInformado = DateTime.Now;

            _context.SaveChanges();
        }
    }
}
