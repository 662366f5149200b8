/*
 * A specification that passes only when the user's Id equals the pre-proposal's IdLojista, which
 * SalvadorDePrePropostaDoLojista sets to the creating user's id for new records.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Lojistas.Validations.Specifications
{
    public sealed class UsuarioDeveSerOLojistaCriador : ISpecification
    {
        private readonly PrePropostaDoLojista _prePropostaDoLojista;
        private readonly Usuario _usuario;

        public UsuarioDeveSerOLojistaCriador(PrePropostaDoLojista prePropostaDoLojista, Usuario usuario)
        {
            _prePropostaDoLojista = prePropostaDoLojista;
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            return _prePropostaDoLojista.IdLojista == _usuario.Id;
        }

        public string ErrorMessage()
        {
            return "Usuário deve ser o criador da pré proposta";
        }
    }
}
