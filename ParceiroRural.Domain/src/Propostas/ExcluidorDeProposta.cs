/*
 * Deletes a proposal and the rows that depend on it once PodeExcluirProposta allows it.
 * Attachments are removed one by one through the attachment deleter. Guarantors, guarantees,
 * history, matrícula analyses and the optional single records are then marked for removal. Copies
 * made from this proposal are unlinked, and one SaveChanges writes the context's changes.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System.Linq;

namespace ParceiroRural.Domain.Propostas
{
    class ExcluidorDeProposta : IExcluidorDeProposta
    {
        readonly IParceiroRuralContext _context;
        readonly IExcluidorDeAnexo _excluidorDeAnexo;

        public ExcluidorDeProposta(IParceiroRuralContext context, IExcluidorDeAnexo excluidorDeAnexo)
        {
            _context = context;
            _excluidorDeAnexo = excluidorDeAnexo;
        }

        /// <summary>
        /// Returns false with the validator's message when deletion is refused, before anything is
        /// touched.
        /// </summary>
        public bool Excluir(int idProposta, int idUsuario, out string erro)
        {
            var proposta = _context.Propostas.Find(idProposta);
            var usuario = _context.Usuarios.Find(idUsuario);

            if (!Validar(proposta, usuario, out erro))
            {
                return false;
            }

            // ToArray copies the ids first, so deleting attachments cannot change the collection
            // being looped over.
            foreach (var idAnexo in proposta.PropostaAnexos.Select(p => p.IdAnexo).ToArray())
            {
                _excluidorDeAnexo.Excluir(idAnexo, proposta.Id);
            }
            _context.Avalistas.RemoveRange(proposta.Avalistas);
            _context.Garantias.RemoveRange(proposta.Garantias);
            _context.Historicos.RemoveRange(proposta.Historicos);
            _context.AnalisesTecnicaMatricula.RemoveRange(proposta.AnalisesTecnicaMatriculas);
            // These single related records are optional, and each is removed only when present.
            if (proposta.DadosDaProposta != null)
            {
                _context.DadosDaPropostas.Remove(proposta.DadosDaProposta);
            }
            if (proposta.CedulaDoProdutorRural != null)
            {
                _context.CedulasDeProdutorRural.Remove(proposta.CedulaDoProdutorRural);
            }
            if (proposta.CapacidadeDePagamento != null)
            {
                _context.CapacidadesDePagamento.Remove(proposta.CapacidadeDePagamento);
            }

            // Runs before the proposal is removed, so copies stop pointing at its id by the time
            // the delete is saved.
            AtualizarPropostasCopiadasDessa(proposta);

            _context.Propostas.Remove(proposta);
            _context.SaveChanges();

            return true;
        }

        /// <summary>
        /// Loads every proposal whose IdDaPropostaOriginal equals this id and sets it to null;
        /// Excluir's SaveChanges writes the change.
        /// </summary>
        void AtualizarPropostasCopiadasDessa(Proposta propostaOriginal)
        {
            var propostasCopiadasDessa = _context.Propostas.Where(q => q.IdDaPropostaOriginal == propostaOriginal.Id).ToList();
            foreach (var item in propostasCopiadasDessa)
            {
                item.IdDaPropostaOriginal = null;
            }
        }

        static bool Validar(Proposta proposta, Usuario usuario, out string erro)
        {
            var pode = new PodeExcluirProposta(proposta, usuario);

            var resultado = pode.ValidateStopWhenError();

            erro = resultado.Message;

            return resultado.IsValid;
        }
    }
}
