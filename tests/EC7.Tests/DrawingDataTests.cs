using System.Linq;
using BraveRex.TechnicalDrawing;
using EC7.DrawingDataConversions;
using Xunit;

namespace EC7.Tests
{
    public class DrawingDataTests
    {
        // An outward dowel anchorage drawn from the side: a horizontal leg shorter than the least
        // length (5 bar diameters) is drawn at that least length, a longer one as given.
        [Theory]
        [InlineData(10f, 80f)]
        [InlineData(300f, 300f)]
        public void OutwardAnchorageLegsKeepTheirLeastLength(float ftHBarLength, float ftDrawn)
        {
            var data = new CExchangeData(new CExchangeData.CPaper("A4", true), "test");
            data.Add(new CExchangeData.CView(0, 0, 100, 100, "side", 1f));
            var anchorage = new CAnchorage_Outward(0, ftHBarLength, 500f, 400f, 80f, 16f, 50f, 82f, 4, 4);

            anchorage.DrawFromFront(data, 0, 0f, 0f, 400f, 600f);

            var legs = data.coViews[0].coGeometries.OfType<CExchangeData.CRectangle>().Where(r => r.cy == 16f).ToList();
            Assert.Equal(2, legs.Count);
            Assert.All(legs, r => Assert.Equal(ftDrawn, r.cx));
        }
    }
}
