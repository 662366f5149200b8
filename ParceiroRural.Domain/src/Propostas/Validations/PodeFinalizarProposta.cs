using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies.Validations.Specifications;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    /// <summary>
    /// Validator for finalising the proposal.
    /// </summary>
    public sealed class PodeFinalizarProposta : Validator
    {
        public PodeFinalizarProposta(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarEmConferenciaDoDossieDigital(proposta));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario));
            // Unlike a dossier return, finalising needs every attachment approved.
            Add(new TodosOsAnexosDevemEstarAprovados(proposta));
        }
    }
}
