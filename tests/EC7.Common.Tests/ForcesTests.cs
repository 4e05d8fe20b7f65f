using System;
using System.Collections.Generic;
using EC7.Common.Forces;
using EC7.Enums;
using Xunit;

namespace EC7.Common.Tests
{
    public class ForcesTests
    {
        [Fact]
        public void Plate_kmod_is_the_geometric_mean_of_the_plate_and_wood_rows()
        {
            var f = new InternalForces();
            f.KlasaUzytkowaniaKonstrukcji = 1;
            f.KlasaTrwaniaObciazenia = LoadClassEnum.KROTKOTRWALE;
            f.FilterKValues(TimberMaterialEnum.MDF, 1, TimberPlatesTypesEnum.MDF_HLS);
            Assert.Equal(0.8, f.KmodFactor1);
            Assert.Equal(0.9, f.KmodFactor2);
            Assert.Equal(Math.Sqrt(0.72), f.KmodFactor, 9);
            // Class 2 has no MDF row: the plate factor stays NaN and so does the combined one.
            f.KlasaUzytkowaniaKonstrukcji = 2;
            f.FilterKValues(TimberMaterialEnum.MDF, 2, TimberPlatesTypesEnum.MDF_HLS);
            Assert.True(double.IsNaN(f.KmodFactor));
        }

        [Fact]
        public void Pair_changes_reach_the_forces_under_their_indexed_names()
        {
            var f = new InternalForces();
            f.NVForces.Add(new ForcesPair(0));
            f.NVForces.Add(new ForcesPair(1));
            var names = new List<string>();
            f.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            f.NVForces[0].NForce = 12;
            f.NVForces[1].VzForce = 3;
            Assert.Equal(new[] { "NForce", "VzForce1" }, names);
            Assert.Equal(12, f.NForce);
        }
    }
}
