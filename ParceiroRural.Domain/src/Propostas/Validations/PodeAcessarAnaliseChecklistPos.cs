/*
 * Gates analysis of the checklist pós. The proposal must exist and be in liberation analysis, and
 * only a user responsible for the CelulaDeFormalizacao may proceed.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarAnaliseChecklistPos : Validator
    {
        public PodeAcessarAnaliseChecklistPos(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarEmAnaliseDeLiberacao(proposta));
            // The second argument pairs this check with a message written for checklist pós
            // access.
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario), "Você não tem acesso para analisar os anexos do checklist pós");
        }
    }
}
