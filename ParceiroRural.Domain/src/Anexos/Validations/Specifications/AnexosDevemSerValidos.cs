/*
 * Checks a proposal's attachments against a list of required-attachment definitions and gathers
 * each failing rule as a message with the requirements it concerns. IsSatisfiedBy first
 * materializes the requirements and their distinct places of use. It then asks IListadorDeAnexos
 * for the proposal's attachments in those places and keeps only those tied to a listed
 * requirement. After that it runs six checks in turn: pdf format, missing mandatory items, future
 * emission, unfilled expiry, rejection by the Sureg analysis, and expired items. Each check adds
 * at most one dictionary entry, and ErrorMessage renders those entries, so it is meaningful only
 * after IsSatisfiedBy.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Anexos.Validations.Specifications
{
    public class AnexosDevemSerValidos : ISpecification
    {
        #region Fields
        private readonly Proposta _proposta;
        private readonly IListadorDeAnexos _listadorDeAnexos;

        private IEnumerable<AnexoNecessario> _anexosNecessarios;
        private LocalDeUso[] _locaisDeUso;
        private Anexo[] _anexos;
        /// <summary>
        /// Captured once at construction as midnight of that day, so every date comparison uses the
        /// same day even if validation runs later.
        /// </summary>
        private readonly DateTime _hoje = DateTime.Today;

        /// <summary>
        /// Keyed by the heading text; Dictionary.Add throws on a repeated key, so IsSatisfiedBy
        /// must run only once per instance.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<AnexoNecessario>> _mensagensDoAnexosInvalidos =
            new Dictionary<string, IEnumerable<AnexoNecessario>>();
        #endregion Fields

        #region Constructors
        public AnexosDevemSerValidos(Proposta proposta, IEnumerable<AnexoNecessario> anexosNecessarios, IListadorDeAnexos listadorDeAnexos)
        {
            _proposta = proposta;
            _anexosNecessarios = anexosNecessarios;
            _listadorDeAnexos = listadorDeAnexos;
        }
        #endregion Constructors

        #region Methods
        #region Interface Methods
        public bool IsSatisfiedBy()
        {
            CarregarAnexosNecessarios();
            CarregarAnexos();
            ValidarExtensaoDosAnexos();
            ValidarAnexosObrigatorios();
            ValidarEmissaoDeAnexos();
            ValidarVencimentoDosAnexos();
            ValidarAnexosReprovados();
            ValidarAnexosVencidos();

            return !_mensagensDoAnexosInvalidos.Any();
        }

        /// <summary>
        /// Returns null when no group was recorded. For heading H with descriptions A and B it
        /// builds the lines H, "• A" and " • B". It separates groups with a blank line and trims
        /// only the ends of the whole text.
        /// </summary>
        public string ErrorMessage()
        {
            string mensagem = null;

            foreach (KeyValuePair<string, IEnumerable<AnexoNecessario>> grupoDeErros in _mensagensDoAnexosInvalidos)
            {
                var descricoesDeAnexoNecessario = grupoDeErros.Value.Select(q => q.Descricao).ToArray();

                if (!descricoesDeAnexoNecessario.Any())
                    continue;

                if (mensagem != null)
                {
                    mensagem += "\n\n";
                }

                mensagem += grupoDeErros.Key + "\n";
                mensagem += "• " + string.Join("\n • ", descricoesDeAnexoNecessario);
            }

            return mensagem?.Trim();
        }

        #endregion Interface Methods
        #region Self Methods
        private void CarregarAnexosNecessarios()
        {
            // Materializing once stops the later checks, which enumerate the requirements
            // repeatedly, from re-running a deferred query.
            _anexosNecessarios = _anexosNecessarios.ToArray();
            _locaisDeUso = _anexosNecessarios.Select(a => a.LocalUso).Distinct().ToArray();
        }

        private void CarregarAnexos()
        {
            var idsAnexosNecessarios = _anexosNecessarios.Select(q => q.Id);
            // Attachments without a requirement id, or with one outside the given list, are
            // dropped here and are invisible to every later check.
            _anexos = _listadorDeAnexos.Listar(_proposta, _locaisDeUso)
                .Where(q => q.IdAnexoNecessario.HasValue && idsAnexosNecessarios.Contains(q.IdAnexoNecessario.Value))
                .ToArray();
        }

        private void ValidarExtensaoDosAnexos()
        {
            // The pdf rule applies only when some requirement is used in technical analysis; it
            // then covers every listed attachment whose requirement demands pdf.
            if (!_locaisDeUso.Contains(LocalDeUso.AnaliseTecnica))
                return;

            var descricaoDosAnexosEmFormatoInvalido = _anexos.Where(a => a.AnexoNecessario.ObrigatorioPdf && !a.NomeArquivo.EndsWith(".pdf")).Select(a => a.AnexoNecessario).Distinct().ToList();

            if (descricaoDosAnexosEmFormatoInvalido.Any())
            {
                _mensagensDoAnexosInvalidos.Add("Os seguintes itens possuem anexos que não são do tipo .pdf", descricaoDosAnexosEmFormatoInvalido);
            }
        }

        private void ValidarAnexosObrigatorios()
        {
            // A requirement is missing when it is mandatory and active and no loaded attachment
            // references its id; inactive requirements are never demanded.
            var descricaoDosAnexosObrigatorios = _anexosNecessarios
                .Where(q => q.Obrigatorio && q.Ativo && _anexos.All(a => a.IdAnexoNecessario != q.Id)).ToList();

            if (descricaoDosAnexosObrigatorios.Any())
            {
                _mensagensDoAnexosInvalidos.Add("Você não anexou os seguintes itens obrigatórios", descricaoDosAnexosObrigatorios);
            }
        }

        private void ValidarEmissaoDeAnexos()
        {
            var descricaoAnexosComEmissaoInvalida = _anexos.Where(a => a.DataEmissao.HasValue && a.DataEmissao != DateTime.MinValue && a.DataEmissao > _hoje && a.AnexoNecessario.SolicitarEmissaoAoCadastrar).Select(a => a.AnexoNecessario).Distinct();

            var itensComEmissaoInvalida = descricaoAnexosComEmissaoInvalida.Where(q => q.Ativo).ToList();

            if (itensComEmissaoInvalida.Any())
            {
                _mensagensDoAnexosInvalidos.Add("Os seguintes itens possuem anexos com emissão inválida", itensComEmissaoInvalida);
            }
        }

        private void ValidarVencimentoDosAnexos()
        {
            var itensComVencimentoNaoPreenchido = _anexos.Where(a => a.AnexoNecessario.SolicitarVencimentoAoCadastrar && !a.DataVencimento.HasValue && a.AnexoNecessario.Ativo).Select(a => a.AnexoNecessario).Distinct().ToList();

            if (itensComVencimentoNaoPreenchido.Any())
            {
                _mensagensDoAnexosInvalidos.Add("Os seguintes itens possuem anexos com vencimento não preenchido", itensComVencimentoNaoPreenchido);
            }
        }

        private void ValidarAnexosReprovados()
        {
            var descricaoAnexosReprovados = _anexos.Where(a => a.AnalisesSuregAnexo.Any(q => q.Status == StatusDoAnexo.Reprovado) && a.AnexoNecessario.Ativo).Select(a => a.AnexoNecessario).Distinct().ToList();

            if (descricaoAnexosReprovados.Any())
            {
                _mensagensDoAnexosInvalidos.Add("Os seguintes itens foram reprovados pela análise da sede e devem ser corrigidos", descricaoAnexosReprovados);
            }
        }

        private void ValidarAnexosVencidos()
        {
            // Only a date strictly before today counts as expired: with _hoje at day D, a date on
            // D minus one is reported and one on D passes.
            var itensComVencimentoEmAtraso = _anexos.Where(a => a.AnexoNecessario.SolicitarVencimentoAoCadastrar && a.DataVencimento.HasValue && a.DataVencimento.Value < _hoje && a.AnexoNecessario.Ativo).Select(a => a.AnexoNecessario).Distinct().ToList();

            if (itensComVencimentoEmAtraso.Any())
            {
                _mensagensDoAnexosInvalidos.Add("Os seguintes itens possuem anexos vencidos", itensComVencimentoEmAtraso);
            }
        }
        #endregion Self Methods
        #endregion Methods
    }
}
