/*
 * Registers existence, same-unit and parecer specifications but no status specification. That is
 * why the status enums are not imported.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarParaProcessoDeDesistencia : Validator
    {
        public PodeEnviarParaProcessoDeDesistencia(SeguroProagro seguroProagro, Usuario usuario, ParecerDoSeguroProagro parecer)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro?.Proposta, usuario));
            Add(new SeguroProagroDeveTerUmParecer(seguroProagro, parecer));
        }
    }
}
