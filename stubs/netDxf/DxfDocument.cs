// Stand-in for the outside netDxf library (old API): the document that holds the entities and
// saves them as an ASCII DXF file of AutoCAD 2000 (AC1015) form.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
    public class DxfDocument
    {
        readonly List<EntityObject> entities = new List<EntityObject>();

        public void AddEntity(IEntityObject entity) => entities.Add((EntityObject)entity);

        public IList<Line> Lines => entities.OfType<Line>().ToList();
        public IList<Circle> Circles => entities.OfType<Circle>().ToList();
        public IList<Text> Texts => entities.OfType<Text>().ToList();
        public IList<Solid> Solids => entities.OfType<Solid>().ToList();
        public IList<IPolyline> Polylines => entities.OfType<IPolyline>().ToList();

        public List<Polyline> GetPolylines() => entities.OfType<Polyline>().ToList();
        public List<Circle> GetCircles() => entities.OfType<Circle>().ToList();
        public List<Text> GetTexts() => entities.OfType<Text>().ToList();

        public void Save(string fileName, DxfVersion version)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                Save(stream, version);
        }

        /// <summary>Writes the document; every version is written as AutoCAD 2000.</summary>
        public void Save(Stream stream, DxfVersion version)
        {
            var w = new DxfWriter(new StreamWriter(stream, Encoding.ASCII));
            List<Layer> layers = entities.Select(e => e.Layer).GroupBy(l => l.Name).Select(g => g.First()).ToList();
            if (!layers.Any(l => l.Name == "0")) layers.Insert(0, new Layer("0"));
            List<LineType> lineTypes = new[] { LineType.ByLayer, new LineType("ByBlock", ""), LineType.Continuous }
                .Concat(layers.Select(l => l.LineType)).Concat(entities.Select(e => e.LineType))
                .GroupBy(t => t.Name.ToUpperInvariant()).Select(g => g.First()).ToList();
            List<TextStyle> styles = new[] { TextStyle.Default }.Concat(entities.OfType<Text>().Select(t => t.Style))
                .GroupBy(s => s.Name).Select(g => g.First()).ToList();

            w.Section("HEADER");
            w.Write(9, "$ACADVER"); w.Write(1, "AC1015");
            w.Write(9, "$HANDSEED"); w.Write(5, "FFFFF");
            w.EndSection();

            w.Section("TABLES");
            w.Table("LTYPE", lineTypes.Count);
            foreach (LineType t in lineTypes)
            {
                w.Record("LTYPE", "AcDbLinetypeTableRecord"); w.Write(2, t.Name); w.Write(70, 0); w.Write(3, t.Description);
                w.Write(72, 65); w.Write(73, t.Pattern.Length); w.Write(40, t.Pattern.Sum(d => System.Math.Abs(d)));
                foreach (double d in t.Pattern) { w.Write(49, d); w.Write(74, 0); }
            }
            w.EndTable();
            w.Table("LAYER", layers.Count);
            foreach (Layer l in layers)
            {
                w.Record("LAYER", "AcDbLayerTableRecord"); w.Write(2, l.Name); w.Write(70, 0);
                w.Write(62, l.Color.Index); w.Write(6, l.LineType.Name);
            }
            w.EndTable();
            w.Table("STYLE", styles.Count);
            foreach (TextStyle s in styles)
            {
                w.Record("STYLE", "AcDbTextStyleTableRecord"); w.Write(2, s.Name); w.Write(70, 0); w.Write(40, 0.0);
                w.Write(41, 1.0); w.Write(50, 0.0); w.Write(71, 0); w.Write(42, 2.5); w.Write(3, s.Font); w.Write(4, "");
            }
            w.EndTable();
            w.Table("BLOCK_RECORD", 2);
            string modelSpace = w.Record("BLOCK_RECORD", "AcDbBlockTableRecord"); w.Write(2, "*Model_Space");
            string paperSpace = w.Record("BLOCK_RECORD", "AcDbBlockTableRecord"); w.Write(2, "*Paper_Space");
            w.EndTable();
            w.EndSection();

            w.Section("BLOCKS");
            foreach (var block in new[] { ("*Model_Space", modelSpace), ("*Paper_Space", paperSpace) })
            {
                w.Write(0, "BLOCK"); w.Handle(); w.Write(330, block.Item2); w.Write(100, "AcDbEntity"); w.Write(8, "0");
                w.Write(100, "AcDbBlockBegin"); w.Write(2, block.Item1); w.Write(70, 0); w.Point(10, new Vector3f()); w.Write(3, block.Item1); w.Write(1, "");
                w.Write(0, "ENDBLK"); w.Handle(); w.Write(330, block.Item2); w.Write(100, "AcDbEntity"); w.Write(8, "0"); w.Write(100, "AcDbBlockEnd");
            }
            w.EndSection();

            w.Section("ENTITIES");
            foreach (EntityObject e in entities)
            {
                w.Write(0, e.DxfName); w.Handle(); w.Write(330, modelSpace); w.Write(100, "AcDbEntity");
                w.Write(8, e.Layer.Name); w.Write(6, e.LineType.Name); w.Write(62, e.Color.Index); w.Write(370, e.Lineweight.Value);
                w.Write(100, e.SubclassMarker);
                e.WriteGeometry(w);
            }
            w.EndSection();

            w.Section("OBJECTS");
            w.Write(0, "DICTIONARY"); w.Handle(); w.Write(330, "0"); w.Write(100, "AcDbDictionary");
            w.EndSection();
            w.Write(0, "EOF");
            w.Flush();
        }
    }

    /// <summary>Writes group-code/value pairs and hands out entity handles.</summary>
    internal class DxfWriter
    {
        readonly TextWriter writer;
        int handle = 0x10;
        string tableHandle;

        public DxfWriter(TextWriter writer) { this.writer = writer; }

        public void Write(int code, object value)
        {
            writer.Write(code.ToString().PadLeft(3));
            writer.Write("\r\n");
            writer.Write(value is double d ? d.ToString("0.0###############", CultureInfo.InvariantCulture) : System.Convert.ToString(value, CultureInfo.InvariantCulture));
            writer.Write("\r\n");
        }

        public void Point(int code, Vector3f p) { Write(code, p.X); Write(code + 10, p.Y); Write(code + 20, p.Z); }

        public string Handle() { string h = (handle++).ToString("X"); Write(5, h); return h; }

        public void Section(string name) { Write(0, "SECTION"); Write(2, name); }
        public void EndSection() => Write(0, "ENDSEC");

        public void Table(string name, int count)
        {
            Write(0, "TABLE"); Write(2, name); tableHandle = Handle(); Write(330, "0"); Write(100, "AcDbSymbolTable"); Write(70, count);
        }

        public string Record(string type, string marker)
        {
            Write(0, type); string h = Handle(); Write(330, tableHandle); Write(100, "AcDbSymbolTableRecord"); Write(100, marker); return h;
        }

        public void EndTable() => Write(0, "ENDTAB");

        public void Flush() => writer.Flush();
    }
}
