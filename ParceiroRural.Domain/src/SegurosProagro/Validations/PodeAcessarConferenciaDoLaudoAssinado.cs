/*
 * Allows checking the signed report when the claim exists, the user is responsible for the
 * analysis cell, and the claim status is ConferenciaDaSumulaAssinada.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarConferenciaDoLaudoAssinado : Validator
    {
        public PodeAcessarConferenciaDoLaudoAssinado(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));

            // Requires the single status ConferenciaDaSumulaAssinada rather than a status group.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.ConferenciaDaSumulaAssinada));
        }
    }
}
