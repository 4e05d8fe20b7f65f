/*
 * Builds a GeoSoilEntity from the SpecialSoil row with the given SoilID, or returns null when the
 * ID is 0 or no row matches. Most fields are copied straight across, the friction coefficient is
 * derived from the shear angle, and the soil-state column is parsed as an integer ID into either
 * the soil-state or the moisture-type lookup table.
 */
using System;
using System.Linq;

namespace GeoSoilDatabase.DB.Norm
{
  public static class NormSpecialStore
  {
    public static GeoSoilEntity Get(GeoDBEntities geoDBEntities, int soilID)
    {
      SpecialSoil specialSoil = null;
      GeoSoilEntity geoSoilEntity = null;
      if (soilID == 0)
        return null;
      IQueryable<SpecialSoil> specialSoils = geoDBEntities.SpecialSoil.Where(s => s.SoilID == soilID);
      // With duplicate SoilIDs only the first matching row is used.
      if (specialSoils.Count() > 0)
        specialSoil = specialSoils.First();
      if (specialSoil == null)
        return geoSoilEntity;
      geoSoilEntity = new GeoSoilEntity();
      // Each .Value read needs a non-null column, otherwise InvalidOperationException is thrown.
      geoSoilEntity.G_GammaS = specialSoil.SoilSolidDensity.Value;
      geoSoilEntity.G_GammaD = specialSoil.WetDensity.Value;
      geoSoilEntity.G_NaturalMoisture = specialSoil.Moisture.Value;
      geoSoilEntity.G_Ni = specialSoil.Poisson.Value;
      geoSoilEntity.G_M = specialSoil.ConsolidometerModulus.Value;
      geoSoilEntity.G_Mo = specialSoil.InitialConsolidometerModulus.Value;
      geoSoilEntity.G_Beta = specialSoil.ConsolidationIndex.Value;
      geoSoilEntity.G_E = specialSoil.Young.Value;
      geoSoilEntity.G_Eo = specialSoil.InitialYoung.Value;
      geoSoilEntity.G_FiU = specialSoil.ShearAngle.Value;
      // Must follow the G_FiU assignment, since the coefficient is computed from that shear angle.
      geoSoilEntity.G_Mi = NormCommonCalc.GetMiFrictionCoef(1.0, geoSoilEntity.G_FiU);
      geoSoilEntity.G_Cu = specialSoil.Cohesion.Value;
      // The same stored cohesion fills both G_Cu and G_C.
      geoSoilEntity.G_C = specialSoil.Cohesion.Value;
      geoSoilEntity.G_Type = specialSoil.Type;
      geoSoilEntity.G_Name = specialSoil.Name;
      geoSoilEntity.G_Symbol = specialSoil.SoilSymbol;
      geoSoilEntity.G_IsCohesive = specialSoil.CohesiveSoil.Value;

      int stateID = 0;
      // A non-numeric SoilState leaves G_CompSoil unset.
      if (int.TryParse(specialSoil.SoilState, out stateID))
      {
        SoilState soilState = NormRowStore.GetSoilStateRow(stateID, geoDBEntities);
        if (soilState != null)
          geoSoilEntity.G_CompSoil = soilState.SoilState1;
      }

      if (geoSoilEntity.G_IsCohesive)
      {
        // Cohesive soils get a fixed moisture type and keep their stored consolidation type,
        // falling back to a fixed default when it is empty.
        geoSoilEntity.G_MoistureType = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(21992);
        geoSoilEntity.G_Consolid = specialSoil.ConsolidationType;
        if (geoSoilEntity.G_Consolid == string.Empty)
          geoSoilEntity.G_Consolid = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(22002);
      }
      else
      {
        int id = 0;
        // For non-cohesive soils the same SoilState number is read as a MoistureType ID.
        if (int.TryParse(specialSoil.SoilState, out id))
        {
          MoistureType userMoistureType = NormRowStore.GetMoistureTypeRow(id, geoDBEntities);
          geoSoilEntity.G_MoistureType = userMoistureType.MoistureType1;
          geoSoilEntity.G_Consolid = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(22012);
        }
      }

      geoSoilEntity.G_IDIL = specialSoil.IL_S_ID.Value;
      geoSoilEntity.G_IsVisible = specialSoil.Active.Value;
      // In an unchecked context the cast keeps only the low 8 bits, so 256 becomes 0.
      byte colourR = (byte) specialSoil.ColourR.Value;
      byte colourG = (byte) specialSoil.ColourG.Value;
      byte colourB = (byte) specialSoil.ColourB.Value;
      geoSoilEntity.G_Color = NormCommonCalc.GetUserColor(colourR, colourG, colourB);
      geoSoilEntity.G_CalcMet = specialSoil.GeoMethodType;
      geoSoilEntity.G_CapacityQ = specialSoil.PileEndCapacity.Value;
      geoSoilEntity.G_CapacityT = specialSoil.PileSurfCapacity.Value;
      geoSoilEntity.G_Group = string.Empty;
      geoSoilEntity.G_Zc = specialSoil.CriticalDepth.Value;
      return geoSoilEntity;
    }
  }
}
