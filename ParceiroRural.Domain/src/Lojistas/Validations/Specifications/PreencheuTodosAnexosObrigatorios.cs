/*
 * A specification that passes only when the pre-proposal has at least one attachment for every
 * required attachment type that is active, not deleted and used by retailers (LocalDeUso.Lojista).
 * Otherwise its message lists the descriptions of the missing types.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using System.Linq;

namespace ParceiroRural.Domain.Lojistas.Validations.Specifications
{
    public sealed class PreencheuTodosAnexosObrigatorios : ISpecification
    {
        private readonly IParceiroRuralContext _context;
        private readonly PrePropostaDoLojista _prePropostaDoLojista;
        /// <summary>
        /// Filled only when IsSatisfiedBy fails, so ErrorMessage returns null before that call.
        /// </summary>
        private string _errorMessage;

        public PreencheuTodosAnexosObrigatorios(IParceiroRuralContext context,
            PrePropostaDoLojista prePropostaDoLojista)
        {
            _context = context;
            _prePropostaDoLojista = prePropostaDoLojista;
        }

        public bool IsSatisfiedBy()
        {
            var locaisDeUso = new[] { LocalDeUso.Lojista };

            var anexosNecessarios = _context.AnexosNecessarios.Where(q => q.Obrigatorio && q.Ativo && !q.Excluido && locaisDeUso.Contains(q.LocalUso))
                .ToList();

            // Each link's Anexo must be loaded. Attachments without an IdAnexoNecessario satisfy
            // no requirement.
            var idsAnexoNecessariosPresentes = _prePropostaDoLojista.AnexosDaPrePropostaDoLojista
                .Where(q => q.Anexo.IdAnexoNecessario.HasValue)
                .Select(q => q.Anexo.IdAnexoNecessario.Value).Distinct()
                .ToList();

            // For example, required ids 1, 2 and 3 with attachments pointing to 1, 1, 3 and none
            // give present ids 1 and 3, so only type 2 is reported.
            var anexosNecessariosNaoPresentes = anexosNecessarios.Where(q => !idsAnexoNecessariosPresentes.Contains(q.Id))
                .Distinct()
                .ToList();

            var descricoesDosAnexosNaoPreenchidos = anexosNecessariosNaoPresentes.Select(anexoNecessario =>
                anexoNecessario.Descricao)
                .ToList();

            if (descricoesDosAnexosNaoPreenchidos.Any())
            {
                _errorMessage = "É obrigatório o preenchimento dos seguintes anexos: ";
                _errorMessage += string.Join("\n", descricoesDosAnexosNaoPreenchidos);
            }

            return !anexosNecessariosNaoPresentes.Any();
        }

        public string ErrorMessage()
        {
            return _errorMessage;
        }
    }
}
