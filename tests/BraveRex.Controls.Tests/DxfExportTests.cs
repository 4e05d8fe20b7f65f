using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using Xunit;

namespace BraveRex.Controls.Tests
{
    public class DxfExportTests
    {
        // Group-code/value pairs of an ASCII DXF file.
        static List<KeyValuePair<int, string>> Read(byte[] file)
        {
            string[] lines = Encoding.ASCII.GetString(file).Split(new[] { "\r\n" }, System.StringSplitOptions.None);
            var pairs = new List<KeyValuePair<int, string>>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
                pairs.Add(new KeyValuePair<int, string>(int.Parse(lines[i].Trim()), lines[i + 1]));
            return pairs;
        }

        // A shape's outline, a bar and its label, the entities DimensionableShape and the reinforcement view write.
        [Fact]
        public void ShapeEntitiesAreWrittenAsAutoCad2000AndReadBack()
        {
            var layer = new Layer("Geometries") { LineType = LineType.DashDot };
            var outline = new Polyline { Layer = layer, Color = new AciColor(255, 0, 0), IsClosed = true };
            outline.Vertexes.Add(new PolylineVertex(0, 0));
            outline.Vertexes.Add(new PolylineVertex(2000, 0));
            outline.Vertexes.Add(new PolylineVertex(2000, -500));
            var dxf = new DxfDocument();
            dxf.AddEntity(outline);
            dxf.AddEntity(new Line(new Vector3f(0, 0, 0), new Vector3f(2000, 0, 0)) { Layer = layer });
            dxf.AddEntity(new Circle(new Vector3f(100, -100, 0), 8) { Layer = layer });
            dxf.AddEntity(new Text("L1", new Vector3f(1000, 30, 0), 6) { Layer = new Layer("Labels"), Alignment = TextAlignment.BottomCenter });
            dxf.GetPolylines().ForEach(p => p.Lineweight = Lineweight.Default);

            var stream = new MemoryStream();
            dxf.Save(stream, DxfVersion.AutoCad2000);
            var pairs = Read(stream.ToArray());

            Assert.Equal("AC1015", pairs[pairs.FindIndex(p => p.Value == "$ACADVER") + 1].Value);
            int entities = pairs.FindIndex(p => p.Key == 2 && p.Value == "ENTITIES");
            int end = pairs.FindIndex(entities, p => p.Value == "ENDSEC");
            var section = pairs.GetRange(entities, end - entities);
            Assert.Equal(new[] { "LWPOLYLINE", "LINE", "CIRCLE", "TEXT" }, section.Where(p => p.Key == 0).Select(p => p.Value));
            int poly = section.FindIndex(p => p.Value == "LWPOLYLINE");
            var polyPairs = section.Skip(poly).TakeWhile((p, i) => i == 0 || p.Key != 0).ToList();
            Assert.Equal("3", polyPairs.First(p => p.Key == 90).Value);
            Assert.Equal(new[] { "0.0", "2000.0", "2000.0" }, polyPairs.Where(p => p.Key == 10).Select(p => p.Value));
            Assert.Equal("1", polyPairs.First(p => p.Key == 62).Value);
            Assert.Equal("-3", polyPairs.First(p => p.Key == 370).Value);
            Assert.Equal("DashDot", pairs.SkipWhile(p => p.Value != "LAYER").Skip(1).SkipWhile(p => p.Value != "Geometries").First(p => p.Key == 6).Value);
            int text = section.FindIndex(p => p.Value == "TEXT");
            var textPairs = section.Skip(text).ToList();
            Assert.Equal("L1", textPairs.First(p => p.Key == 1).Value);
            Assert.Equal("1", textPairs.First(p => p.Key == 72).Value);
            Assert.Equal("1", textPairs.First(p => p.Key == 73).Value);
            Assert.Equal("EOF", pairs.Last().Value);
        }
    }
}
