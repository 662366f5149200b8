/*
 * Checks that a revenda carries every mandatory attachment configured for revenda use.
 * IsSatisfiedBy loads the active, non-deleted requirements in Ordem order and collects the
 * revenda's anexos. It records the missing mandatory ones under a heading in the dictionary, and
 * passes when nothing was recorded. ErrorMessage builds its text from that dictionary, so it
 * returns an empty string before IsSatisfiedBy runs.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Revendas.Validations.Specifications
{
    public sealed class AnexosDevemSerValidos : ISpecification
    {
        private readonly IParceiroRuralContext _context;
        private readonly Revenda _revenda;
        private List<AnexoNecessario> _anexosNecessarios;
        private IEnumerable<Anexo> _anexos;
        private readonly Dictionary<string, IEnumerable<AnexoNecessario>> _mensagensDoAnexosInvalidos = new Dictionary<string, IEnumerable<AnexoNecessario>>();

        public AnexosDevemSerValidos(IParceiroRuralContext context, Revenda revenda)
        {
            _context = context;
            _revenda = revenda;
        }

        public bool IsSatisfiedBy()
        {
            // Loaded without tracking, since the requirements are only read.
            _anexosNecessarios = _context.AnexosNecessarios.Where(q => q.Ativo && !q.Excluido && q.LocalUso == LocalDeUso.Revenda).AsNoTracking().OrderBy(q => q.Ordem).ToList();

            _anexos = _revenda.RevendasAnexo.Select(q => q.Anexo);

            ValidarAnexosObrigatorios();

            return !_mensagensDoAnexosInvalidos.Any();
        }

        private void ValidarAnexosObrigatorios()
        {
            // A requirement is missing when it is mandatory and no anexo has its Id as
            // IdAnexoNecessario. Optional requirements never fail.
            var anexosInvalidos = _anexosNecessarios.Where(q => q.Obrigatorio && _anexos.All(a => a.IdAnexoNecessario != q.Id)).ToList();

            if (anexosInvalidos.Any())
            {
                _mensagensDoAnexosInvalidos.Add("Você não anexou os seguintes itens obrigatórios", anexosInvalidos);
            }
        }

        public string ErrorMessage()
        {
            var mensagem = "";

            foreach (var item in _mensagensDoAnexosInvalidos.Where(q => q.Value.Any()))
            {
                mensagem += item.Key;
                // For example, missing items "RG" and "CPF" give the heading followed by "\n •
                // RG\n • CPF".
                mensagem += string.Join("", item.Value.Select(q => "\n • " + q.Descricao));
            }

            return mensagem;
        }
    }
}
