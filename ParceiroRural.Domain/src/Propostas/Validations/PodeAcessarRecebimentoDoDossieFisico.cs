/*
 * Gathers the rules for opening physical-dossier receipt: the proposal must exist, the user must
 * be responsible for the formalization cell, and the proposal must be awaiting the physical
 * dossier.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarRecebimentoDoDossieFisico : Validator
    {
        public PodeAcessarRecebimentoDoDossieFisico(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario));
            Add(new PropostaDeveEstarAguardandoRecebimentoDoDossieFisico(proposta));

        }
    }
}
