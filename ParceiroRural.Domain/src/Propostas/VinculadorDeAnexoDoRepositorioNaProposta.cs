/*
 * Links an existing attachment to a proposal inside a transaction. Attachments without a
 * required-attachment type are ignored. When that type does not allow multiple files, any earlier
 * link of the same type on the proposal is first removed through the attachment excluder, so the
 * new attachment replaces it.
 */
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Propostas
{
    internal class VinculadorDeAnexoDoRepositorioNaProposta : IVinculadorDeAnexoDoRepositorioNaProposta
    {
        private readonly IParceiroRuralContext _context;
        private readonly IExcluidorDeAnexo _excluidorDeAnexo;
        public VinculadorDeAnexoDoRepositorioNaProposta(IParceiroRuralContext context, IExcluidorDeAnexo excluidorDeAnexo)
        {
            _context = context;
            _excluidorDeAnexo = excluidorDeAnexo;
        }

        public void Vincular(int idProposta, int idAnexo)
        {
            var anexo = _context.Anexos.Find(idAnexo);

            // An attachment with no required-attachment type is left unlinked and no transaction
            // is opened.
            if (!anexo.IdAnexoNecessario.HasValue)
            {
                return;
            }

            var propostaAnexo = new PropostaAnexo
            {
                IdProposta = idProposta,
                IdAnexo = idAnexo
            };

            // Removing the old link and adding the new one commit together, so a failure leaves
            // the previous link in place.
            using (var scope = new TransactionScope())
            {
                if (!anexo.AnexoNecessario.Multiplo)
                {
                    this.RemoverVinculoExistente(idProposta, anexo);
                }

                _context.PropostaAnexos.Add(propostaAnexo);
                _context.SaveChanges();
                scope.Complete();
            }
        }

        private void RemoverVinculoExistente(int idProposta, Domain.Anexos.Anexo anexo) 
        {
            var vinculoExistente = this.BuscarVinculo(idProposta, anexo);

            if (vinculoExistente != null)
            {
                this._excluidorDeAnexo.Excluir(vinculoExistente.IdAnexo, vinculoExistente.IdProposta);
            }
        }

        private PropostaAnexo BuscarVinculo(int idProposta, Domain.Anexos.Anexo anexo) 
        {
            // SingleOrDefault throws if the proposal already has more than one link of this type,
            // and returns null when there is none.
            return this._context.PropostaAnexos.SingleOrDefault(v => v.IdProposta == idProposta && v.Anexo.IdAnexoNecessario == anexo.IdAnexoNecessario);
        }
    }
}
