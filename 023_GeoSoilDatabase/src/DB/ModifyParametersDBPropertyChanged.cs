/*
 * Reacts to property-change notifications from soil entities and, depending on which property
 * changed, has NormParameter update related values on the same entity. Every branch ignores
 * senders that are not GeoSoilEntity. For one property, a reference entity is looked up and its
 * parameters are copied onto the edited one; the other branches pass the entity by ref with its
 * new value.
 */
using GeoSoilDatabase.DB.Norm;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
  public static class ModifyParametersDBPropertyChanged
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ModifyParam(object sender, PropertyChangedEventArgs e)
    {
      // This property name comes from a string lookup rather than nameof, and so does the name in
      // the last branch.
      if (e.PropertyName == (string)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(21596))
      {
        GeoSoilEntity geoSoilEntityEdited = sender as GeoSoilEntity;
        if (geoSoilEntityEdited == null)
        {
          return;
        }
        // The lookup uses the entity's name and the database culture; if nothing matches, the
        // entity keeps its current parameters.
        GeoSoilEntity geoSoilEntityForCompare = NormParameter.ModifiedName(geoSoilEntityEdited.G_Name, NormParameter.CultureDBName);
        if (geoSoilEntityForCompare == null)
        {
          return;
        }
        geoSoilEntityForCompare.CopyParameters(ref geoSoilEntityEdited);
      }
      else if (e.PropertyName == nameof(GeoSoilEntity.G_IDIL))
      {
        GeoSoilEntity geoSoilEntity = sender as GeoSoilEntity;
        if (geoSoilEntity == null)
        {
          return;
        }
        NormParameter.ModifiedIDIL(ref geoSoilEntity, geoSoilEntity.G_IDIL);
      }
      else if (e.PropertyName == nameof(GeoSoilEntity.G_Consolid))
      {
        GeoSoilEntity geoSoilEntity = sender as GeoSoilEntity;
        if (geoSoilEntity == null)
        {
          return;
        }
        NormParameter.ModifiedConsolid(ref geoSoilEntity, geoSoilEntity.G_Consolid, 1.1);
      }
      else if (e.PropertyName == (string)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(21652))
      {
        GeoSoilEntity geoSoilEntity = sender as GeoSoilEntity;
        if (geoSoilEntity == null)
        {
          return;
        }
        NormParameter.ModifiedMoistureType(ref geoSoilEntity, geoSoilEntity.G_MoistureType);
      }
    }
  }
}
