/*
 * Holds an application type, a major.minor version and an unsigned file version, and formats them
 * into one label string. The constructor sets defaults and then asks Workspace for the application
 * type. The nested Version type orders versions by major number first and uses minor only to break
 * ties. Its CompareTo, comparison operators, Equals and hash all look only at those two numbers.
 */
namespace BraveRex.Serialize
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Diagnostics.Contracts;

  public class VersionInfo
  {
    AppType _AppType;
    public AppType ApplicationType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _AppType; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _AppType = value; }
    }

    Version _MainVersion;
    public Version ApplicationVersion
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _MainVersion; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _MainVersion = value; }
    }

    uint _FileVersion;

    public uint FileVersion
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _FileVersion; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _FileVersion = value; }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public VersionInfo()
    {
      _AppType = AppType.Unknown;
      // Starting at 0.0 gives ToString a version to format before the ApplicationVersion setter is
      // ever used.
      _MainVersion = new Version(0, 0);
      _FileVersion = 0;
      // The Unknown assigned above is replaced here by whatever Workspace reports when the object
      // is built; later changes go through the ApplicationType setter.
      _AppType = Workspace.GetApplicationType();
    }


    /// <summary>
    /// Only Major and Minor of the version appear, and the file version becomes a third
    /// dot-separated number.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      // With an AppType named Editor, version 3.1 and file version 7, the label is
      // "BraveRex_SRC_Editor_3.1.7".
      return string.Format
        ("BraveRex_SRC_{0}_{1}.{2}.{3}",
        _AppType.ToString(), 
        _MainVersion.Major, _MainVersion.Minor, 
        _FileVersion);
    }

    /// <summary>
    /// Version(Major, Minor)
    /// </summary>
    public class Version : IComparable
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Version()
      {
        _Major = 0;
        _Minor = 0;
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public Version(int major, int minor)
      {
        _Major = major;
        _Minor = minor;
      }

      /// <summary>
      /// Passed e.g. "1.0.0.0"
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Version(string versionFromAssembly)
      {
        // For a null or empty string, both fields keep their default int value of zero.
        if (!string.IsNullOrEmpty(versionFromAssembly))
        {
          if (versionFromAssembly.Length > 2)
          {
            var components = versionFromAssembly.Split('.');

            // Convert.ToInt32 throws FormatException if either of the first two parts is not a
            // number.
            _Major = Convert.ToInt32(components[0]);
            _Minor = Convert.ToInt32(components[1]);
          }
          else
          {
            _Major = 0;
            _Minor = 0;
          }
        }
      }


      /// <summary>
      /// Major decides first and minor only breaks ties: 2.0 against 1.9 gives 1, and 1.2 against
      /// 1.5 gives -1. An argument that is not a Version fails at the cast.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public int CompareTo(Object obj)
      {
        var ver = (Version)obj;
        var result = 0;

        if (_Major != ver._Major)
        {
          if (_Major > ver._Major)
            result = 1;
          else
            result = -1;
        }
        else
        {
          if (_Minor != ver._Minor)
          {
            if (_Minor > ver._Minor)
              result = 1;
            else
              result = -1;
          }
          else
          {
            result = 0;
          }
        }

        return result;
      }


      /// <summary>
      /// Defers to ==, so two separate instances with the same major and minor are equal.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override bool Equals(object other) { return other is Version && this == (Version)other; }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public override int GetHashCode()
      {
        // Equal versions always hash alike, though the XOR also makes 1.2 and 2.1 collide (both
        // give 3).
        return _Major ^ _Minor;
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator == (Version v1, Version v2)
      {
        return (v1._Major == v2._Major
          && v1._Minor == v2._Minor);
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator !=(Version v1, Version v2)
      {
        return (v1._Major != v2._Major
          || !(v1._Minor == v2._Minor));
      }


      /// <summary>
      /// Major and minor of an assembly version; build and revision are dropped.
      /// </summary>
      public static explicit operator Version(System.Version version)
      {
        return new Version(version.Major, version.Minor);
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator <(Version v1, Version v2)
      {
        var result = default(bool);

        // This follows the same order as CompareTo: 1.5 < 2.0 is true because the majors differ,
        // and 1.3 < 1.3 is false.
        if (v1._Major == v2._Major)
        {
          result = (v1._Minor < v2._Minor);
        }
        else
        {
          result = (v1._Major < v2._Major);
        }

        return result;
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator >(Version v1, Version v2)
      {
        var result = default(bool);
        // This mirrors operator <, so 2.0 > 1.9 is true because the majors alone decide.
        var major_equal = (v1._Major == v2._Major);

        if (major_equal)
        {
          result = (v1._Minor > v2._Minor);
        }
        else
        {
          result = (v1._Major > v2._Major);
        }

        return result;
      }


      int _Major;
      public int Major
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _Major; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _Major = value; }
      }


      int _Minor;
      public int Minor
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _Minor; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _Minor = value; }
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
      {
        // Produces "Major.Minor", for example "3.1", which is the same pair that
        // VersionInfo.ToString embeds.
        return string.Format("{0}.{1}", _Major, _Minor);
      }
    }
  }
}
