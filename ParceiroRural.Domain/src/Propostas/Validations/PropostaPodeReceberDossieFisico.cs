/*
 * Holds the rules for receiving the physical dossier. Compared with
 * PodeAcessarRecebimentoDoDossieFisico, it adds the collaborator-access check and uses the
 * separately named PropostaDeveEstaAguardandoRecebimentoDoDossieFisico specification.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PropostaPodeReceberDossieFisico : Validator
    {
        public PropostaPodeReceberDossieFisico(Usuario usuario, Proposta proposta)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario));
            Add(new PropostaDeveEstaAguardandoRecebimentoDoDossieFisico(proposta));
        }
    }
}
