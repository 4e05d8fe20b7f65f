using System.Linq;
using System.Runtime.Serialization;
using EC7.Common.Connectors;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // PileCapsData's and PileCapsGeneral's constructors read the main window (PresentationFramework,
    // absent under Mono), so the page's pile cap is made without them; the page's own steps run
    // from there: the counts and spacings it binds (PCG.N1, N2 with the 1-99 limits the
    // constructor gives, A1, A2) and PileCapDataViewModel's layout call.
    public class PileLayoutTests
    {
        // The page's counts (with the constructor's 1-99 limits) and spacings of 1.5 m.
        private static PileCapsGeneral Grid(int n1, int n2)
        {
            var pcg = (PileCapsGeneral)FormatterServices.GetUninitializedObject(typeof(PileCapsGeneral));
            pcg.N1 = new Range { MinValue = 1, MaxValue = 99, Value = n1 };
            pcg.N2 = new Range { MinValue = 1, MaxValue = 99, Value = n2 };
            pcg.A1 = new Range { Value = 1.5 };
            pcg.A2 = new Range { Value = 1.5 };
            return pcg;
        }

        [Fact]
        public void TwoByTwoGridPlacesThePilesOnTheCap()
        {
            var pcg = Grid(2, 2);
            var pileCaps = (PileCapsData)FormatterServices.GetUninitializedObject(typeof(PileCapsData));
            pileCaps.ConnectionGeneral = pcg;

            var piles = new BaseCalculations().CalculateConnectorsLocationsFromInputData(pileCaps);

            // Two columns and two rows 1.5 m apart, centred on the cap.
            Assert.Equal(4, piles.Count);
            Assert.Equal(new[] { -0.75, 0.75 }, piles.Select(p => System.Math.Round(p.X, 9)).Distinct().OrderBy(x => x));
            Assert.Equal(new[] { -0.75, 0.75 }, piles.Select(p => System.Math.Round(p.Z, 9)).Distinct().OrderBy(z => z));
        }

        // A single row of piles (N1 = 1) has no gap between piles: the spacing's upper limit the
        // page checks A1 against stays the cap's length, not an infinite one.
        [Fact]
        public void OneRowOfPilesKeepsAFiniteSpacingLimit()
        {
            var pcg = Grid(1, 3);
            pcg.A3 = new Range();
            pcg.A4 = new Range();

            pcg.SetDefaultValueA(new GeometryModel { L = 4, B = 3 });

            Assert.Equal(4, pcg.A1.MaxValue, 9);
            Assert.Equal(1.5, pcg.A2.MaxValue, 9);
        }
    }
}
