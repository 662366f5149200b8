/*
 * Allows document analysis of the formalization only for an existing proposal in
 * AnaliseDeDocumentosDaFormalizacao and only for a user responsible for the CelulaDeFormalizacao.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public class PodeAcessarAnaliseDeDocumentosDaFormalizacao : Validator
    {
        public PodeAcessarAnaliseDeDocumentosDaFormalizacao(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.AnaliseDeDocumentosDaFormalizacao));
            // Unlike the cell access validators, no checkout rule is registered here.
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario));
        }
    }
}
