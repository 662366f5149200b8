/*
 * Requires the seguro proagro to exist, the user to be responsible for the analysis cell, and the
 * single CancelamentoNoSicor status. That status check is registered with a message naming SICOR
 * cancellation.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeCancelarSeguroProagro : Validator
    {
        public PodeCancelarSeguroProagro(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.CancelamentoNoSicor), "O proagro deve estar no cancelamento no SICOR");
        }
    }
}
