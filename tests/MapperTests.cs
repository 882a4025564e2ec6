/*
 * Maps a fully populated detail row to its DTO and back through the registered profile, comparing
 * same-named properties each way, so a dropped field fails.
 */
using System;
using AutoMapper;
using braraTo.Domain;
using braraTo.Domain.DTOs;
using braraTo.Interface.AutoMapperProfile;
using Xunit;

public class MapperTests
{
    [Fact]
    public void ProfileMapsEveryFieldBothWays()
    {
        Mapper.AddProfile(new cysalinPayDtlProfile());
        cysalinPayDtl vRow = Rows.Full(113, 5, 7, 114, 2, 1, 9);

        cysalinPayDtlDTO vDTO = Mapper.Map<cysalinPayDtlDTO>(vRow);
        Rows.AssertSameFields(vRow, vDTO);
        Rows.AssertSameFields(vRow, Mapper.Map<cysalinPayDtl>(vDTO));
    }
}
