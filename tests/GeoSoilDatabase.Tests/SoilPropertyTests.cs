using GeoSoilDatabase.DB;
using GeoSoilDatabase.DB.Norm;
using Xunit;

public class SoilPropertyTests
{
    // The soil page's combos hand on their binding paths: a soil picked for a layer sets its name,
    // consolidation state, moisture type and colour, and each reads back under the same path.
    [Fact]
    public void PickedSoilSetsTheLayerUnderItsBindingPath()
    {
        var layer = new GeoSoilDataModel();
        layer.SetPropertyValue("G_Name", "Clay");
        layer.SetPropertyValue("G_Consolid", "B");
        layer.SetPropertyValue("G_MoistureType", "wet");
        layer.SetPropertyValue("G_Color", 0xFF8800L);
        Assert.Equal("Clay", layer.G_Name);
        Assert.Equal(0xFF8800, layer.G_Color);
        Assert.Equal("B", layer.GetStringValue("G_Consolid"));
        Assert.Equal("wet", layer.GetStringValue("G_MoistureType"));
    }

    // A non-cohesive soil carries an empty consolidation state; with no label table it must not be
    // taken for a cohesive one, and its new ID is stored.
    [Fact]
    public void IdEditOnANonCohesiveSoilStoresTheId()
    {
        NormParameter.EntityConnectionString = string.Empty;
        var soil = new GeoSoilEntity { G_Consolid = "", G_MoistureType = "wet", G_IDIL = 0.4 };
        NormParameter.ModifiedIDIL(ref soil, 0.7);
        Assert.Equal(0.7, soil.G_IDIL);
    }
}
