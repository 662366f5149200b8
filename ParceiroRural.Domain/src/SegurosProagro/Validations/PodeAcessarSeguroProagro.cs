/*
 * Registers three checks: the seguro proagro must exist, the user must be the same one who
 * requested it, and its grouped status must be EmEdicao. The status check is passed together with
 * a fixed message.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarSeguroProagro : Validator
    {
        public PodeAcessarSeguroProagro(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerOMesmoQueSolicitouSeguroProagro(seguroProagro, usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.EmEdicao), "Você não pode acessar esse proagro");
        }
    }
}
