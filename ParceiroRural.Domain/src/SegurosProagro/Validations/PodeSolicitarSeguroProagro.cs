/*
 * Registers the rules for submitting a proagro case. The case must exist and hold every mandatory
 * attachment configured for the technical area's attachment delivery. It must be submitted by the
 * user who requested it, and it must be in the editing phase.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    /// <summary>
    /// Classe responsável por validar se é possível executar a ação de solicitar Proagro
    /// </summary>
    public sealed class PodeSolicitarSeguroProagro : Validator
    {
        public PodeSolicitarSeguroProagro(IParceiroRuralContext context,SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            // Only attachment definitions and attachments for
            // EntregaAnexosSolicitacaoProagroAreaTecnica are checked.
            Add(new AnexosDevemSerValidos(context, seguroProagro,LocalDeUso.EntregaAnexosSolicitacaoProagroAreaTecnica));
            Add(new UsuarioDeveSerOMesmoQueSolicitouSeguroProagro(seguroProagro, usuario));
            // EmEdicao also covers DevolvidoParaEdicao, so a case that was sent back can be
            // submitted again.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.EmEdicao), "Esse proagro não está no status de edição");
        }
    }
}
