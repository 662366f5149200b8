/*
 * Passes when every proposal attachment that needs a due date at registration has one. The check
 * is limited to the usage locations of the attachments required for the Sureg analysis.
 * IsSatisfiedBy first asks the required-attachments lister for those locations, then asks the
 * attachments lister for the proposal's attachments at them.
 */
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using IronBug.DomainValidation;
using System.Linq;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaAnexosDevemTerVencimentoPreenchido : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IListadorDeAnexos _listadorDeAnexos;

        public PropostaAnexosDevemTerVencimentoPreenchido(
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
            // The usage locations are materialized once into an array, which is passed as the
            // locaisDeUso filter below.
            var localDeUsos = _listadorDeAnexosNecessarios
                .ParaAnaliseDaPropostaPelaSureg(_proposta)
                .LocaisDeUso()
                .ToArray();

            return _listadorDeAnexos
                .Listar(_proposta, locaisDeUso: localDeUsos)
                .All(a => !a.AnexoNecessario.SolicitarVencimentoAoCadastrar || a.DataVencimento.HasValue);
        }

        public string ErrorMessage()
        {
            return "Existem anexos sem o vencimento preenchido";
        }
    }
}
