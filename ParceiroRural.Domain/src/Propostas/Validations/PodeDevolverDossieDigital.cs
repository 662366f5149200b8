using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies.Validations.Specifications;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    /// <summary>
    /// Validator for returning the digital dossier.
    /// </summary>
    public sealed class PodeDevolverDossieDigital : Validator
    {
        public PodeDevolverDossieDigital(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarEmConferenciaDoDossieDigital(proposta));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario));
            // A return needs a reason, so at least one attachment must be rejected.
            Add(new AlgumAnexoDeveEstarRejeitado(proposta));
        }
    }
}
