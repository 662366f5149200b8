/*
 * Gates approval of a SUREG analysis on every attachment in play having been reviewed favourably.
 * It takes the needed attachments for the proposal's SUREG analysis, derives their places of use,
 * and lists the proposal's attachments in those places. Each listed attachment must have at least
 * one analysis entry, and every entry must be Aprovado, Alcada or Pendencia; an empty attachment
 * list passes.
 */
using System.Linq;
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseSuregDeveTerTodosAnexosAprovadosOuPendentes : ISpecification
    {
        private readonly IListadorDeAnexos _listadorDeAnexos;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly Proposta _proposta;

        public AnaliseSuregDeveTerTodosAnexosAprovadosOuPendentes(
            Proposta proposta,
            IListadorDeAnexosNecessarios listadorDeAnexosNecessarios,
            IListadorDeAnexos listadorDeAnexos)
        {
            _proposta = proposta;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _listadorDeAnexos = listadorDeAnexos;
        }


        public bool IsSatisfiedBy()
        {
            var anexosNecessarios = _listadorDeAnexosNecessarios.ParaAnaliseDaPropostaPelaSureg(_proposta);
            var locaisDeUso = AnexoNecessarioHelper.LocaisDeUso(anexosNecessarios).ToArray();
            var anexos = _listadorDeAnexos.Listar(_proposta, locaisDeUso);

            var statuses = new[] {StatusDoAnexo.Aprovado, StatusDoAnexo.Alcada, StatusDoAnexo.Pendencia};
            foreach (var anexo in anexos)
            {
                if (!anexo.AnalisesSuregAnexo.Any())
                    return false;

                // Every entry of the attachment is checked, so a single entry with another status
                // anywhere in its analyses fails it.
                if (!anexo.AnalisesSuregAnexo.All(a => statuses.Contains(a.Status)))
                    return false;
            }

            return true;
        }

        public string ErrorMessage()
        {
            return "Para aprovar é necessário que todos os anexos estejam aprovados ou marcados como pendência";
        }
    }
}
