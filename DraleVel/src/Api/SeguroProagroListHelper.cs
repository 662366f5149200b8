using IronBug.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    public static class SeguroProagroListHelper
    {
        /// <summary>
        /// A row of the Proagro claims list (api/SegurosProagro): the proposal, its member and
        /// branch, the crop, the event, who asked and the current status. Needs Proposta.Associado,
        /// Proposta.UnidadeDeAtendimento, TipoDeCultura, EventoProagro and UsuarioSolicitante loaded.
        /// The list is the same for every user who may see it.
        /// </summary>
        public static object ToListViewModel(this SeguroProagro seguroProagro, UsuarioSessao usuario)
        {
            return new
            {
                seguroProagro.IdProposta,
                Associado = seguroProagro.Proposta?.Associado?.Nome,
                UnidadeDeAtendimento = seguroProagro.Proposta?.UnidadeDeAtendimento?.Nome,
                TipoDeCultura = seguroProagro.TipoDeCultura?.Descricao,
                EventoProagro = seguroProagro.EventoProagro?.Descricao,
                Solicitante = seguroProagro.UsuarioSolicitante?.Nome,
                seguroProagro.Status,
                DescricaoDoStatus = seguroProagro.Status.DisplayName(),
                seguroProagro.DataDeCriacao,
                seguroProagro.DataDoUltimoStatus
            };
        }
    }
}
