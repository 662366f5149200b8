/*
 * Cancellation rules depend on the user. Every user gets the existence check and
 * PropostaDeveTerRevendas with false, and only non-administrators get the creator,
 * analysis-history and status rules.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    sealed class PodeCancelarProposta : Validator
    {
        public PodeCancelarProposta(Proposta proposta, Usuario usuario)
        {

            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveTerRevendas(proposta, false));

            // Evaluated once at construction. For an administrator, the three rules inside this
            // block are never added.
            if (!UsuarioHelper.EhAdministrador(usuario))
            {
                Add(new PropostaUsuarioDeveSerCriador(proposta, usuario));
                Add(new PropostaDeveTerPassadoPorAnalise(proposta, true));
                // The four status specifications form one QualquerEspecificacao entry rather than
                // four separate rules.
                Add(new QualquerEspecificacao(new PropostaDeveEstarEmEdicao(proposta),
                    new PropostaDeveEstarAguardandoAtualizacaoCadastro(proposta),
                    new PropostaDeveEstarAguardandoEnvioParaAnaliseDeCredito(proposta),
                    new PropostaDeveEstarAguardandoCadastroDaOperacao(proposta)));
            }
        }
    }
}
