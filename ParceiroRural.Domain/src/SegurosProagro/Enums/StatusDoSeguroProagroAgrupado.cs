/*
 * Groups the proagro insurance statuses into static arrays, so a caller can test a whole phase at
 * once, for example by passing a group to SeguroProagroDeveEstarNoStatus as its params array.
 * Several groups pair a base status with the status that sends a case back to that phase, so a
 * returned case still counts as being in that phase.
 */
using System.Linq;

namespace ParceiroRural.Domain.SegurosProagro.Enums
{
    /// <summary>
    /// Utilizado para agrupar os status dos seguros proagro
    /// </summary>
    public static class StatusDoSeguroProagroAgrupado
    {
        /// <summary>
        /// A case sent back for editing (DevolvidoParaEdicao) also counts as being in editing.
        /// </summary>
        public static readonly StatusDoSeguroProagro[] EmEdicao = { StatusDoSeguroProagro.EmEdicao, StatusDoSeguroProagro.DevolvidoParaEdicao };
        public static readonly StatusDoSeguroProagro[] Solicitado = { StatusDoSeguroProagro.Solicitado };
        public static readonly StatusDoSeguroProagro[] AguardandoLaudoFinal = { StatusDoSeguroProagro.AguardandoLaudoFinal };
        public static readonly StatusDoSeguroProagro[] AguardandoDocumentacaoParaEnvioAGop = { StatusDoSeguroProagro.AguardandoDocumentacaoParaEnvioAGop, StatusDoSeguroProagro.DevolvidoParaAguardandoDocumentacaoParaEnvioAGop };
        public static readonly StatusDoSeguroProagro[] ConferenciaDoLaudo = { StatusDoSeguroProagro.ConferenciaDoLaudo };
        public static readonly StatusDoSeguroProagro[] EmAnaliseNaGop = { StatusDoSeguroProagro.EmAnaliseNaGop, StatusDoSeguroProagro.DevolvidoParaAnaliseNaGop };
        /// <summary>
        /// Three statuses make up this phase: the base one and two ways a case can be sent back to
        /// it.
        /// </summary>
        public static readonly StatusDoSeguroProagro[] ResultadoDoJulgamento = { StatusDoSeguroProagro.ResultadoDoJulgamento, StatusDoSeguroProagro.DevolvidoParaResultadoDoJulgamento, StatusDoSeguroProagro.DevolvidoParaResultadoDoJulgamentoPelaCer };
        public static readonly StatusDoSeguroProagro[] ConferenciaDaSumulaAssinada = { StatusDoSeguroProagro.ConferenciaDaSumulaAssinada };
        public static readonly StatusDoSeguroProagro[] Desistencia = { StatusDoSeguroProagro.Desistencia, StatusDoSeguroProagro.DesistenciaDevolvidoPelaSede };
        public static readonly StatusDoSeguroProagro[] ProcessoDeDesistencia = { StatusDoSeguroProagro.ProcessoDeDesistencia };
        /// <summary>
        /// ProcessoDeDesistencia appears here and in ProcessoDeDesistencia above, so a case in that
        /// status matches both groups.
        /// </summary>
        public static readonly StatusDoSeguroProagro[] ProcessoDeCancelamento = { StatusDoSeguroProagro.ProcessoDeDesistencia, StatusDoSeguroProagro.AguardandoAssinaturaDoTermoDeDesistencia, StatusDoSeguroProagro.CancelamentoNoSicor, StatusDoSeguroProagro.Cancelado };
        /// <summary>
        /// Static initializers run in the order they are written, so the groups above are already
        /// set when this runs; moved above them, Union would get null and throw. Union drops
        /// duplicates, and EmAnaliseNaGop adds its sent-back status, so the result holds six
        /// statuses.
        /// </summary>
        public static readonly StatusDoSeguroProagro[] Ativos = Solicitado.Union(AguardandoLaudoFinal).Union(ConferenciaDoLaudo).Union(EmAnaliseNaGop).Union(ConferenciaDaSumulaAssinada).ToArray();
    }
}
