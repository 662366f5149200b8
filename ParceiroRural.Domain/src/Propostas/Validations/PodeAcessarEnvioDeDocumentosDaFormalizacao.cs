/*
 * Allows sending formalization documents when the proposal exists, has a PreFormalisticaBndes, is
 * in AguardandoEnvioDeDocumentosDaFormalizacao, and belongs to the user's own unit. No
 * cell-responsibility check applies.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public class PodeAcessarEnvioDeDocumentosDaFormalizacao : Validator
    {
        public PodeAcessarEnvioDeDocumentosDaFormalizacao(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PreFormalisticaBndesDeveExistir(proposta));
            Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(proposta, usuario));
        }
    }
}
