/*
 * Registers the reverse direction, from view models to domain entities: VendedorViewModel is
 * mapped onto Usuario.
 */
using ParceiroRural.Domain.ViewModels;
using TelroZa.Context;
using IronBug.Mappers.Configuration;

namespace DraleVel.Mapping
{
    public sealed class ViewModelToDomainMappingProfile : ExtendedProfile
    {
        public ViewModelToDomainMappingProfile()
        {
            Map<VendedorViewModel>().To<Usuario>();
        }
    }
}
