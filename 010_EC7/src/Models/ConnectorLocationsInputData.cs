/*
 * Holds the input parameters for placing connectors in a grid: column and row counts, the spacing
 * between connectors in each direction, two rotation angles in radians, a padding value, the
 * connector type and a PileCapsGeneral reference. Every member is a private field behind a plain
 * get/set property, with no validation and no derived values. Callers fill it in and read it back
 * unchanged.
 */
using EC7.Common.Connectors;
using System;
using System.Runtime.CompilerServices;

namespace EC7.Models {
  /// <summary>
  /// Serializers that honour this attribute write all nine private fields, so the PileCapsGeneral
  /// and ConnectorType values must themselves be serializable.
  /// </summary>
  [Serializable()]
  public class ConnectorLocationsInputData {
    /// <summary>
    /// The counts are doubles, so fractional, zero or negative values are accepted as they are.
    /// </summary>
    private double columnCount;
    private double rowCount;
    private double distanceBetweenColumnConnectors;
    private double distanceBetweenRowConnectors;
    /// <summary>
    /// This field and backRotationInRad are stored independently, and setting one never updates the
    /// other.
    /// </summary>
    private double rotationInRad;
    private double paddingAsPartOfFullRange;
    private ConnectorType connectionType;
    private PileCapsGeneral pileCapsGeneral;
    private double backRotationInRad;
    public double ColumnCount {
      // NoInlining makes the JIT keep each accessor as a real method call instead of inlining it.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.columnCount;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.columnCount = value;
      }
    }
    public double RowCount {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.rowCount;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.rowCount = value;
      }
    }
    public double DistanceBetweenColumnConnectors {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.distanceBetweenColumnConnectors;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.distanceBetweenColumnConnectors = value;
      }
    }
    public double DistanceBetweenRowConnectors {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.distanceBetweenRowConnectors;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.distanceBetweenRowConnectors = value;
      }
    }
    public double RotationInRad {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.rotationInRad;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.rotationInRad = value;
      }
    }
    public double PaddingAsPartOfFullRange {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.paddingAsPartOfFullRange;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.paddingAsPartOfFullRange = value;
      }
    }
    public ConnectorType ConnectionType {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.connectionType;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.connectionType = value;
      }
    }
    public PileCapsGeneral PileCapsGeneral {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.pileCapsGeneral;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.pileCapsGeneral = value;
      }
    }
    public double BackRotationInRad {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return this.backRotationInRad;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this.backRotationInRad = value;
      }
    }
  }
}
