/*
 * Allows an action when the user is a technician, whatever the unit, or when one of the user's
 * unit ids matches the service unit of the case's proposal.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.SegurosProagro.Validations.Specifications
{
    /// <summary>
    /// Classe responsável por validar se um usuário é técnico ou se ele pertence a unidade
    /// </summary>
    public class UsuarioDeveSerTecnicoOuPertencemAUnidade : ISpecification
    {
        private readonly SeguroProagro _seguroProagro;
        private readonly Usuario _usuario;
        public UsuarioDeveSerTecnicoOuPertencemAUnidade(SeguroProagro seguroProagro, Usuario usuario)
        {
            _seguroProagro = seguroProagro;
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // EhTecnico is checked first and || short-circuits, so unit ids are read only for
            // non-technicians. The user, the case and its Proposta must all be non-null.
            return _usuario.EhTecnico() || _usuario.IdsDasUnidades().Contains(_seguroProagro.Proposta.IdUnidadeAtendimento);
        }

        public string ErrorMessage()
        {
            return "Você não tem permissão para efetuar essa ação";
        }
    }
}
