/*
 * Initializes AutoMapper once with four profiles that map domain objects to view models and back,
 * each direction in an old and a new variant.
 */
using IronBug.Mappers;
using System.Web;
using DraleVel.Mapping;

namespace DraleVel
{
	internal static class MappingConfig
	{
		internal static void RegisterMappings()
		{
			AutoMapperService.Initialize(c => 
			{
				c.AddProfile<DomainToViewModelMappingProfile>();
				c.AddProfile<ViewModelToDomainMappingProfile>();
				c.AddProfile<NewDomainToViewModelMappingProfile>();
				c.AddProfile<NewViewModelToDomainMappingProfile>();
			});
		}
	}
}
