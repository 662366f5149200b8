using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.SegurosProagro.Validations.Specifications
{
    /// <summary>
    /// Classe responsável por validar se um usuário foi o mesmo que solicitou o seguro proagro
    /// </summary>
    public sealed class UsuarioDeveSerOMesmoQueSolicitouSeguroProagro : ISpecification
    {
        private readonly SeguroProagro _seguroProagro;
        private readonly Usuario _usuario;
        public UsuarioDeveSerOMesmoQueSolicitouSeguroProagro(SeguroProagro seguroProagro, Usuario usuario)
        {
            _seguroProagro = seguroProagro;
            _usuario = usuario;
        }

        /// <summary>
        /// Compares the requester's Id with the user's Id; a null user throws here rather than
        /// failing.
        /// </summary>
        public bool IsSatisfiedBy()
        {
            return _seguroProagro.IdUsuarioSolicitante == _usuario.Id;
        }

        public string ErrorMessage()
        {
            return "O usuário solicitante não é o mesmo ue acionou o proagro";
        }
    }
}
