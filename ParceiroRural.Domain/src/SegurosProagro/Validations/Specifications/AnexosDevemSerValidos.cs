/*
 * Checks that a proagro case carries every mandatory attachment configured for the given usage
 * places. IsSatisfiedBy loads the matching attachment definitions from the context and collects
 * the case's attachments for the same places. It then records a message header with the missing
 * definitions. ErrorMessage only renders what IsSatisfiedBy recorded, so it must be called after
 * it.
 */
using IronBug.DomainValidation;
using System;
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using SimpleInjector;
using System.Data.Entity;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.SegurosProagro.Validations.Specifications
{
    /// <summary>
    /// Classe responsável por validar se os anexos do seguro proagro são válidos.
    /// De acordo com o status do seguro proagro
    /// </summary>
    public sealed class AnexosDevemSerValidos : ISpecification
    {
        private readonly IParceiroRuralContext _context;
        private readonly SeguroProagro _seguroProagro;
        private readonly LocalDeUso[] _locaisDeUso;
        private List<AnexosNecessarios.AnexoNecessario> _anexosNecessarios;
        private IEnumerable<Anexos.Anexo> _anexos;
        /// <summary>
        /// Maps each message header to the definitions it lists.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<AnexosNecessarios.AnexoNecessario>> _mensagensDoAnexosInvalidos = new Dictionary<string, IEnumerable<AnexosNecessarios.AnexoNecessario>>();

        public AnexosDevemSerValidos(IParceiroRuralContext context, SeguroProagro seguroProagro, params LocalDeUso[] locaisDeUso)
        {
            _context = context;
            _seguroProagro = seguroProagro;
            _locaisDeUso = locaisDeUso;
        }

        public bool IsSatisfiedBy()
        {
            // An active, non-deleted definition for one of the places qualifies when it is tied to
            // no loan type or to the proposal's loan type. Definitions are read without tracking
            // and sorted by Ordem, so the error list follows that order.
            _anexosNecessarios = _context.AnexosNecessarios
                .Where(q => q.Ativo && !q.Excluido && _locaisDeUso.Contains(q.LocalUso) && (!q.AnexoNecessarioTiposDeEmprestimo.Any() || q.AnexoNecessarioTiposDeEmprestimo.Any(a => a.IdTipoEmprestimo == _seguroProagro.Proposta.IdTipoEmprestimo)))
                .AsNoTracking()
                .OrderBy(q => q.Ordem)
                .ToList();

            // Deferred query: it runs again each time it is enumerated inside
            // ValidarAnexosObrigatorios.
            _anexos = _seguroProagro.AnexosDoSeguroProagro.Where(q => _locaisDeUso.Contains(q.LocalDeUso)).Select(q => q.Anexo);

            ValidarAnexosObrigatorios();
            return !_mensagensDoAnexosInvalidos.Any();
        }
        private void ValidarAnexosObrigatorios()
        {
            // A definition is missing when it is mandatory and no attachment points to its Id. For
            // example, with mandatory definitions 3 and 5 and one attachment pointing to 3, only 5
            // is left. With no attachments, every mandatory definition is missing.
            var anexosObrigatoriosNaoAnexados = _anexosNecessarios.Where(q => q.Obrigatorio && _anexos.All(a => a.IdAnexoNecessario != q.Id)).ToList();
            if (anexosObrigatoriosNaoAnexados.Any())
            {
                // Dictionary.Add throws on an existing key, so while items are missing,
                // IsSatisfiedBy can run only once per instance.
                _mensagensDoAnexosInvalidos.Add("Você não anexou os seguintes itens obrigatórios", anexosObrigatoriosNaoAnexados);
            }
        }

        public string ErrorMessage()
        {
            var mensagens = "";
            // Each header is followed by one "\n • Descricao" line per item, e.g. the header then
            // "\n • A\n • B". Groups are joined with no separator, and with nothing recorded the
            // result is empty.
            foreach (var invalido in _mensagensDoAnexosInvalidos.Where(q => q.Value.Any()))
            {
                mensagens += invalido.Key;
                mensagens += string.Join("", invalido.Value.Select(q => $"\n • {q.Descricao}"));
            }
            return mensagens;
        }
    }
}
