/*
 * Brings a deserialized EC7 project up to file version 2, returning false for data that is not
 * ProjectData or has an unknown version. Versions 0 and 1 get a fresh VersionInfo stamped with
 * version 2, the EC7 app type and the entry assembly's version numbers. Unknown elements go to the
 * base handler.
 */
using System;
using System.Xml.Serialization;

namespace EC7.Serialize
{
  /// <summary>
  /// De-serialization reactor.
  /// </summary>
  public class EC7DeserializationReactor : BraveRex.Serialize.DeserializationReactor
  {
    public override bool AfterDeserialization(System.Xml.Serialization.XmlSerializer serializer, BraveRex.Data.CommonData baseData)
    {
      var pd = baseData as EC7.Data.ProjectData;
      if (pd == null)
      {
        return false;
      }
      int version = 2;
      // A file already at version 2 returns at once and keeps its version info.
      if (version == pd.VersionInfo.FileVersion)
      {
        return true;
      }

      switch (pd.VersionInfo.FileVersion)
      {
        // Version 0 falls through to the same upgrade as version 1; for example, a file at 1
        // leaves with FileVersion 2 and the running build's numbers.
        case 0:
          goto case 1;
        case 1:
          pd.VersionInfo = new BraveRex.Serialize.VersionInfo();
          pd.VersionInfo.FileVersion = 2;
          pd.VersionInfo.ApplicationType = BraveRex.AppType.EC7;
          System.Reflection.AssemblyName an = System.Reflection.Assembly.GetEntryAssembly().GetName();
          pd.VersionInfo.BuildNumber = an.Version.Build;
          pd.VersionInfo.MajorReleaseNumber = an.Version.Major;
          pd.VersionInfo.MinorReleaseNumber = an.Version.Minor;
          pd.VersionInfo.RevisionNumber = an.Version.Revision;
          goto case 2;
        case 2:
          break;
        // Negative versions and versions above 2 are rejected.
        default:
          return false;
      }
      return true;
    }

    public override bool UnknownElement(System.Xml.Serialization.XmlSerializer serializer, XmlElementEventArgs e)
    {
      return base.UnknownElement(serializer, e);
    }
  }
}
