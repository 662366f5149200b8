using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.Helpers
{
    public static class SeguroProagroHelper
    {
        /// <summary>
        /// The claim's own fields, without navigations (Versao is not stored on the claim).
        /// </summary>
        public static SeguroProagroViewModel ToViewModel(this SeguroProagro seguroProagro)
        {
            return new SeguroProagroViewModel
            {
                IdProposta = seguroProagro.IdProposta,
                IdUsuarioSolicitante = seguroProagro.IdUsuarioSolicitante,
                IdTipoDeCultura = seguroProagro.IdTipoDeCultura,
                IdEventoProagro = seguroProagro.IdEventoProagro,
                IdTipoDeSolo = seguroProagro.IdTipoDeSolo,
                IdTipoDeAdDoSolo = seguroProagro.IdTipoDeAdDoSolo,
                IdTipoDeCultivar = seguroProagro.IdTipoDeCultivar,
                DataDeCriacao = seguroProagro.DataDeCriacao,
                DataDeFinalizacao = seguroProagro.DataDeFinalizacao,
                Status = seguroProagro.Status,
                DataInicialDoEvento = seguroProagro.DataInicialDoEvento,
                DataFinalDoEvento = seguroProagro.DataFinalDoEvento,
                DataInicialDoPlantio = seguroProagro.DataInicialDoPlantio,
                DataFinalDoPlantio = seguroProagro.DataFinalDoPlantio,
                DataInicialDaColheita = seguroProagro.DataInicialDaColheita,
                DataFinalDaColheita = seguroProagro.DataFinalDaColheita,
                DataDoUltimoStatus = seguroProagro.DataDoUltimoStatus
            };
        }

        /// <summary>
        /// A new claim entity with the view model's fields (the fields that only the flow sets,
        /// such as the COP print, stay empty).
        /// </summary>
        public static SeguroProagro ToModel(this SeguroProagroViewModel viewModel)
        {
            return new SeguroProagro
            {
                IdProposta = viewModel.IdProposta,
                IdUsuarioSolicitante = viewModel.IdUsuarioSolicitante,
                IdTipoDeCultura = viewModel.IdTipoDeCultura,
                IdEventoProagro = viewModel.IdEventoProagro,
                IdTipoDeSolo = viewModel.IdTipoDeSolo,
                IdTipoDeAdDoSolo = viewModel.IdTipoDeAdDoSolo,
                IdTipoDeCultivar = viewModel.IdTipoDeCultivar,
                DataDeCriacao = viewModel.DataDeCriacao,
                DataDeFinalizacao = viewModel.DataDeFinalizacao,
                Status = viewModel.Status,
                DataInicialDoEvento = viewModel.DataInicialDoEvento,
                DataFinalDoEvento = viewModel.DataFinalDoEvento,
                DataInicialDoPlantio = viewModel.DataInicialDoPlantio,
                DataFinalDoPlantio = viewModel.DataFinalDoPlantio,
                DataInicialDaColheita = viewModel.DataInicialDaColheita,
                DataFinalDaColheita = viewModel.DataFinalDaColheita,
                DataDoUltimoStatus = viewModel.DataDoUltimoStatus
            };
        }
    }
}
