/*
 * Declares mappings from domain entities to view models or to copies of themselves. Each is
 * registered in the constructor as a source type paired with a destination type.
 */
using ParceiroRural.Domain.ViewModels;
using TelroZa.Context;
using IronBug.Mappers.Configuration;

namespace DraleVel.Mapping
{
    public sealed class DomainToViewModelMappingProfile : ExtendedProfile
    {
        public DomainToViewModelMappingProfile()
        {
            Map<MotivoAnexo>().To<MotivoAnexoViewModel>();
            // Maps the entity onto its own type. The listed destination members are left out of
            // the mapping, so only the remaining properties are carried across.
            Map<CapacidadeDePagamento>()
                .To<CapacidadeDePagamento>()
                .Member(dest => dest.IdAnaliseSureg).Ignore()
                .Member(dest => dest.VersaoDaProposta).Ignore()
                .Member(dest => dest.VersaoDaSureg).Ignore()
                .Member(dest => dest.Versao).Ignore()
                .Member(dest => dest.IdHistoricoAnaliseSureg).Ignore()
                .Member(dest => dest.IdHistoricoProposta).Ignore()
                .Member(dest => dest.Proposta).Ignore()
                .Member(dest => dest.AnaliseSureg).Ignore()
                .Member(dest => dest.HistoricoAnaliseSureg).Ignore()
                .Member(dest => dest.HistoricoCapacidadeDePagamentos).Ignore()
                .Member(dest => dest.HistoricoProposta).Ignore()
                .Member(dest => dest.Movimentacaos).Ignore();
            // Menus use the same self-mapping pattern, with Menus, Menu1 and Permissaos excluded
            // from the copy.
            Map<Menu>()
                .To<Menu>()
                .Member(dest => dest.Menus).Ignore()
                .Member(dest => dest.Menu1).Ignore()
                .Member(dest => dest.Permissaos).Ignore();
            Map<RegimeDeCriacao>().To<RegimeDeCriacaoViewModel>();
        }
    }
}
