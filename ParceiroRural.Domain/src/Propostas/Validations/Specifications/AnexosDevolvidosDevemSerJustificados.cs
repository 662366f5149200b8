/*
 * Fails when an associate's attachment was returned or rejected in a SUREG analysis without a
 * written justification. Attachments are narrowed to those whose needed attachment is active, not
 * deleted, valid for the proposal's flow and in the given list, then their analysis entries are
 * inspected. IsSatisfiedBy records the offending file names that ErrorMessage prints, so it must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnexosDevolvidosDevemSerJustificados : ISpecification
    {
        private readonly IEnumerable<IAnexoDoAssociado> _anexos;
        private readonly IEnumerable<AnexoNecessario> _anexosNecessarios;
        private readonly Proposta _proposta;
        private string _nomeDosAnexos;

        public AnexosDevolvidosDevemSerJustificados(IEnumerable<IAnexoDoAssociado> anexos, Proposta proposta, IEnumerable<AnexoNecessario> anexosNecessarios)
        {
            _anexos = anexos;
            _proposta = proposta;
            _anexosNecessarios = anexosNecessarios;
        }

        public bool IsSatisfiedBy()
        {
            var fluxoNovo = _proposta.FluxoNovo;
            var idsAnexosNecessarios = _anexosNecessarios.Select(q => q.Id);
            var statuses = new[] {StatusDoAnexo.Devolvido, StatusDoAnexo.Reprovado};
            var analisesDevolvidasSemJustificativa = _anexos
                .Where(q =>
                    q.Anexo.AnexoNecessario.Ativo &&
                    !q.Anexo.AnexoNecessario.Excluido &&
                    (fluxoNovo || q.Anexo.AnexoNecessario.FluxoAntigo) &&
                    q.Anexo.IdAnexoNecessario.HasValue &&
                    idsAnexosNecessarios.Contains(q.Anexo.IdAnexoNecessario.Value))
                .SelectMany(a => a.Anexo.AnalisesSuregAnexo)
                .Where(a => a.IdAnaliseSureg == _proposta.Id)
                .Where(a => statuses.Contains(a.Status) && string.IsNullOrWhiteSpace(a.Justificativa))
                .ToList();

            // Join puts the separator only between names, so a.pdf and b.pdf give 'a.pdf\n•
            // b.pdf', a single name has no bullet, and no offenders give an empty string.
            _nomeDosAnexos = string.Join("\n• ", analisesDevolvidasSemJustificativa.Select(q => q.Anexo.NomeArquivo));

            return !analisesDevolvidasSemJustificativa.Any();
        }

        public string ErrorMessage()
        {
            return $"Existem anexos que foram devolvidos pela Célula Analista, reveja seus anexos: {_nomeDosAnexos}";
        }
    }
}
