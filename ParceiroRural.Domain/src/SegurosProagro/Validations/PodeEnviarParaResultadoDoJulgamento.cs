/*
 * Requires existence, analysis-cell responsibility and the grouped EmAnaliseNaGop status. It also
 * validates attachments for LocalDeUso.Sumula through the supplied context. The attachment check
 * is added last here, whereas PodeAcionarSeguroProagro adds it right after the existence check.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarParaResultadoDoJulgamento : Validator
    {
        public PodeEnviarParaResultadoDoJulgamento(IParceiroRuralContext context, SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.EmAnaliseNaGop));
            Add(new AnexosDevemSerValidos(context, seguroProagro, LocalDeUso.Sumula));
        }
    }
}
