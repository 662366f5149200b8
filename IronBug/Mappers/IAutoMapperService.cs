/*
 * Gives access to an AutoMapper mapper through its Mapper property.
 */
using AutoMapper;

namespace IronBug.Mappers
{
    public interface IAutoMapperService
    {
        IMapper Mapper { get; }
    }
}
