// Stand-in for the AutoMapper API that the profiles call (no served AutoMapper has it): a profile
// registers its maps in Configure, and Map hands the copying of a registered pair on to Mapster.
using System;
using System.Collections.Generic;
using Mapster;

namespace AutoMapper
{
    public abstract class Profile
    {
        protected internal virtual void Configure() { }
    }

    public static class Mapper
    {
        private static readonly HashSet<(Type, Type)> vMaps = new HashSet<(Type, Type)>();

        public static void AddProfile(Profile pProfile) => pProfile.Configure();

        public static void CreateMap<TSource, TDestination>()
        {
            lock (vMaps) vMaps.Add((typeof(TSource), typeof(TDestination)));
        }

        public static TDestination Map<TDestination>(object pSource)
        {
            lock (vMaps)
                if (!vMaps.Contains((pSource.GetType(), typeof(TDestination))))
                    throw new InvalidOperationException("Missing map " + pSource.GetType().Name + " -> " + typeof(TDestination).Name);
            return pSource.Adapt<TDestination>();
        }
    }
}
