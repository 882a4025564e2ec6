/*
 * Registers AutoMapper mappings both ways between cysalinPayDtl and cysalinPayDtlDTO when the
 * profile is configured.
 */
namespace braraTo.Interface.AutoMapperProfile
{
    using AutoMapper;
    using braraTo.Domain;
    using braraTo.Domain.DTOs;

    /// <summary>
    /// cysalinPayDtlProfile
    /// </summary>
    public class cysalinPayDtlProfile : Profile
    {
        /// <summary>
        /// Configure
        /// </summary>
        protected override void Configure()
        {
            Mapper.CreateMap<cysalinPayDtl, cysalinPayDtlDTO>();
            // The reverse direction lets DTOs be mapped back onto entities.
            Mapper.CreateMap<cysalinPayDtlDTO, cysalinPayDtl>();
        }
    }
}
