/*
 * Decides whether a SUREG analysis has enough content to send a proposal back. A non-blank
 * observation, a non-blank note for the technician, or any return reason each suffice alone;
 * failing those, it loads the proposal's attachments and looks for an analysed one. ErrorMessage
 * builds its text from attachments loaded here, so it expects IsSatisfiedBy to have reached that
 * load first.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Text;
using IronBug.DomainValidation;
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Helpers;

#endregion

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal class AnaliseSuregDeveTerPreenchimentoValidoParaDevolucao : ISpecification
    {
        private readonly AnaliseSureg _analiseSureg;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        /// <summary>
        /// Not readonly: stays null until CarregarAnexos fills it, and is read by
        /// PossuiAnexosAnalisados and ErrorMessage.
        /// </summary>
        private IEnumerable<Anexo> _anexos;
        private readonly IListadorDeAnexos _listadorDeAnexos;


        public AnaliseSuregDeveTerPreenchimentoValidoParaDevolucao(
            AnaliseSureg analiseSureg,
            IListadorDeAnexosNecessarios listadorDeAnexosNecessarios,
            IListadorDeAnexos listadorDeAnexos)
        {
            _analiseSureg = analiseSureg;
            _listadorDeAnexos = listadorDeAnexos;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
        }

        public bool IsSatisfiedBy()
        {
            if (!string.IsNullOrWhiteSpace(_analiseSureg.Observacao))
                return true;

            if (!string.IsNullOrWhiteSpace(_analiseSureg.ObservacaoParaOTecnico))
                return true;

            if (_analiseSureg.MotivosDeDevolucaoDaAnaliseDaSureg.Any())
                return true;

            // Attachments are only fetched when the text and reason checks all fail, so an early
            // true skips both listing calls.
            CarregarAnexos();

            return PossuiAnexosAnalisados();
        }

        public string ErrorMessage()
        {
            // If IsSatisfiedBy returned before loading attachments, _anexos is still null here.
            var locaisDeUsoDosAnexos = _anexos
                .Select(a => a.AnexoNecessario.LocalUso)
                .Distinct()
                .ToList();
            // One distinct place of use gives 'da categoria'; two or more give 'das categorias'.
            var contemApenasUmaCategoria = locaisDeUsoDosAnexos.Count == 1;
            var locaisDeUsoNomes = locaisDeUsoDosAnexos.Select(c => c.DisplayName());
            // Display names are joined with ', ', so A and B give 'A, B', and then
            // ReplaceLastOccurance is applied with ',' and ' ou'.
            var categorias = string.Join(", ", locaisDeUsoNomes).ReplaceLastOccurance(",", " ou");

            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Para devolver a proposta você precisa preencher:");
            stringBuilder.AppendLine("- Um parecer para criador e/ou um parecer o técnico");
            stringBuilder.AppendLine("- Ou reprovar/devolver no mínimo um anexo " +
                                     (contemApenasUmaCategoria ? "da categoria" : "das categorias") +
                                     " " +
                                     categorias);
            stringBuilder.AppendLine("- E adicionar ao menos um motivo de devolução");
            return stringBuilder.ToString();
        }

        private void CarregarAnexos()
        {
            // The needed attachments only serve to derive places of use; the proposal's
            // attachments are then listed for those places.
            var anexosNecessarios = _listadorDeAnexosNecessarios.ParaAnaliseDaPropostaPelaSureg(_analiseSureg.Proposta);

            var locaisDeUso = AnexoNecessarioHelper.LocaisDeUso(anexosNecessarios).ToArray();
            _anexos = _listadorDeAnexos.Listar(_analiseSureg.Proposta, locaisDeUso);
        }

        private bool PossuiAnexosAnalisados()
        {
            var idsAnexos = _anexos.Select(a => a.Id);
            var statusPermitidosParaDevolucao = new[]
            {
                StatusDoAnexo.Reprovado,
                StatusDoAnexo.Devolvido,
                StatusDoAnexo.Pendencia,
            };
            // True when an entry points at a loaded attachment, has status Reprovado, Devolvido or
            // Pendencia, and has a blank Justificativa.
            return _analiseSureg.AnalisesSuregAnexo.Any(a =>
                idsAnexos.Contains(a.IdAnexo) &&
                statusPermitidosParaDevolucao.Contains(a.Status) &&
                string.IsNullOrWhiteSpace(a.Justificativa));
        }
    }
}
