// Stand-in for the outside netDxf library (old API): the drawing entities the tree creates.
// Each entity writes its own DXF group codes (AutoCAD 2000 subclass markers).
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    public interface IEntityObject
    {
        Layer Layer { get; set; }
        AciColor Color { get; set; }
        LineType LineType { get; set; }
    }

    public interface IPolyline : IEntityObject
    {
    }

    public abstract class EntityObject : IEntityObject
    {
        public Layer Layer { get; set; } = new Layer("0");
        public AciColor Color { get; set; } = AciColor.ByLayer;
        public LineType LineType { get; set; } = LineType.ByLayer;
        public Lineweight Lineweight { get; set; } = Lineweight.ByLayer;
        public double Thickness { get; set; }
        public Vector3f Normal { get; set; } = new Vector3f(0, 0, 1);

        internal abstract string DxfName { get; }
        internal abstract string SubclassMarker { get; }
        internal abstract void WriteGeometry(DxfWriter w);
    }

    public class Line : EntityObject
    {
        public Line() { }
        public Line(Vector3f startPoint, Vector3f endPoint) { StartPoint = startPoint; EndPoint = endPoint; }
        public Vector3f StartPoint { get; set; }
        public Vector3f EndPoint { get; set; }
        internal override string DxfName => "LINE";
        internal override string SubclassMarker => "AcDbLine";
        internal override void WriteGeometry(DxfWriter w)
        {
            w.Write(39, Thickness); w.Point(10, StartPoint); w.Point(11, EndPoint); w.Point(210, Normal);
        }
    }

    public class Circle : EntityObject
    {
        public Circle() { }
        public Circle(Vector3f center, double radius) { Center = center; Radius = radius; }
        public Vector3f Center { get; set; }
        public double Radius { get; set; }
        internal override string DxfName => "CIRCLE";
        internal override string SubclassMarker => "AcDbCircle";
        internal override void WriteGeometry(DxfWriter w)
        {
            w.Write(39, Thickness); w.Point(10, Center); w.Write(40, Radius); w.Point(210, Normal);
        }
    }

    public class Text : EntityObject
    {
        public Text() { }
        public Text(string value, Vector3f basePoint, double height) { Value = value; BasePoint = basePoint; Height = height; }
        public string Value { get; set; } = "";
        public Vector3f BasePoint { get; set; }
        public double Height { get; set; } = 1.0;
        public double Rotation { get; set; }
        public double WidthFactor { get; set; } = 1.0;
        public double ObliqueAngle { get; set; }
        public TextAlignment Alignment { get; set; } = TextAlignment.BaselineLeft;
        public TextStyle Style { get; set; } = TextStyle.Default;
        internal override string DxfName => "TEXT";
        internal override string SubclassMarker => "AcDbText";
        internal override void WriteGeometry(DxfWriter w)
        {
            // Horizontal justification (72): 0 left, 1 centre, 2 right; vertical (73): 0 baseline, 1 bottom, 2 middle, 3 top.
            int a = (int)Alignment, horizontal = a % 3, vertical = 3 - a / 3;
            w.Write(39, Thickness); w.Point(10, BasePoint); w.Write(40, Height); w.Write(1, Value);
            w.Write(50, Rotation); w.Write(41, WidthFactor); w.Write(51, ObliqueAngle); w.Write(7, Style.Name); w.Write(72, horizontal);
            w.Point(11, BasePoint); w.Point(210, Normal);
            w.Write(100, "AcDbText"); w.Write(73, vertical);
        }
    }

    public class PolylineVertex
    {
        public PolylineVertex(double x, double y) { Location = new Vector2f(x, y); }
        public Vector2f Location { get; set; }
    }

    /// <summary>A light-weight polyline (LWPOLYLINE) in the plane.</summary>
    public class Polyline : EntityObject, IPolyline
    {
        public List<PolylineVertex> Vertexes { get; } = new List<PolylineVertex>();
        public bool IsClosed { get; set; }
        public double Elevation { get; set; }
        internal override string DxfName => "LWPOLYLINE";
        internal override string SubclassMarker => "AcDbPolyline";
        internal override void WriteGeometry(DxfWriter w)
        {
            w.Write(90, Vertexes.Count); w.Write(70, IsClosed ? 1 : 0); w.Write(38, Elevation); w.Write(39, Thickness);
            foreach (PolylineVertex v in Vertexes) { w.Write(10, v.Location.X); w.Write(20, v.Location.Y); }
            w.Point(210, Normal);
        }
    }

    public class Polyline3dVertex
    {
        public Polyline3dVertex(double x, double y, double z) { Location = new Vector3f(x, y, z); }
        public Vector3f Location { get; set; }
    }

    /// <summary>A 3D polyline (POLYLINE with VERTEX entities and a SEQEND).</summary>
    public class Polyline3d : EntityObject, IPolyline
    {
        public Polyline3d(List<Polyline3dVertex> vertexes) { Vertexes = vertexes; }
        public List<Polyline3dVertex> Vertexes { get; }
        public bool IsClosed { get; set; }
        internal override string DxfName => "POLYLINE";
        internal override string SubclassMarker => "AcDb3dPolyline";
        internal override void WriteGeometry(DxfWriter w)
        {
            w.Write(66, 1); w.Point(10, new Vector3f()); w.Write(70, 8 | (IsClosed ? 1 : 0));
            foreach (Polyline3dVertex v in Vertexes)
            {
                w.Write(0, "VERTEX"); w.Handle(); w.Write(100, "AcDbEntity"); w.Write(8, Layer.Name);
                w.Write(100, "AcDbVertex"); w.Write(100, "AcDb3dPolylineVertex"); w.Point(10, v.Location); w.Write(70, 32);
            }
            w.Write(0, "SEQEND"); w.Handle(); w.Write(100, "AcDbEntity"); w.Write(8, Layer.Name);
        }
    }

    /// <summary>A filled quadrilateral (SOLID); the third and fourth vertices are taken crosswise.</summary>
    public class Solid : EntityObject
    {
        public Vector3f FirstVertex { get; set; }
        public Vector3f SecondVertex { get; set; }
        public Vector3f ThirdVertex { get; set; }
        public Vector3f FourthVertex { get; set; }
        internal override string DxfName => "SOLID";
        internal override string SubclassMarker => "AcDbTrace";
        internal override void WriteGeometry(DxfWriter w)
        {
            w.Point(10, FirstVertex); w.Point(11, SecondVertex); w.Point(12, ThirdVertex); w.Point(13, FourthVertex);
            w.Write(39, Thickness); w.Point(210, Normal);
        }
    }
}
