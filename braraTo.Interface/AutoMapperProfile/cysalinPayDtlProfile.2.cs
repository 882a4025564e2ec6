/*
 * Registers AutoMapper mappings between cysalinPayDtl and cysalinPayDtlDTO in both directions
 * through the static Mapper configuration.
 */
using AutoMapper;
using braraTo.Domain.DTOs;
using braraTo.Domain;

namespace braraTo.Interface.AutoMapperProfile
{
    public class cysalinPayDtlProfile : Profile
    {
        protected override void Configure()
        {
            Mapper.CreateMap<cysalinPayDtl, cysalinPayDtlDTO>();
            // The reverse map lets a DTO be converted back into a domain object.
            Mapper.CreateMap<cysalinPayDtlDTO, cysalinPayDtl>();
        }

    }
}
