using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BraveRex.TechnicalDrawing;
using BraveRex.TechnicalDrawing.Drawing;
using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Tools;
using Xunit;

// The program keeps its projects in statics: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrawingTests
{
    static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
            Array.ConvertAll(args, a => a.GetType()), null).Invoke(o, args);
    }
    static T Field<T>(object o, string name)
    {
        return (T)typeof(CFormApp).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }
    static MouseEventArgs M(int x, int y, MouseButtons b = MouseButtons.Left, int delta = 0) { return new MouseEventArgs(b, 1, x, y, delta); }
    static void Mouse(CTool.EEvent e, int x, int y, MouseButtons b = MouseButtons.Left) { CMain.DoToolEvent(e, M(x, y, b)); }
    static void Click(ToolStripItem item) { item.PerformClick(); }
    static PointF Screen(CProject.CView v, PointF pt)
    {
        PointF o = v.GetAbsoluteScreenCoordinates();
        float f = v.GetActualScreenScale() * v.GetRealConversionFactor() * v.ftScale;
        return new PointF(o.X + pt.X * f, o.Y + pt.Y * f);
    }

    [Fact]
    public void StartShowsPageViewToolbarsAndPaperList()
    {
        using (CFormApp form = new CFormApp())
        {
            CProject prj = CMain.GetActProject();
            Assert.Single(prj.coViews);
            Assert.NotEmpty(Field<ToolStrip>(form, "toolStripDraw").Items);
            ToolStripComboBox papers = Field<ToolStripComboBox>(form, "cmbPaper");
            Assert.NotEmpty(papers.Items);
            Assert.Contains("A3", CFormApp.GetPaperNames());
            // Paper choice and orientation reach the page.
            papers.SelectedItem = "A3";
            Assert.Equal("A3", prj.Page.PhysicalPaper.sName);
            Field<ToolStripButton>(form, "toolStripButton13").PerformClick();
            Assert.Equal(CPaper.EOrientation.EO_Landscape, prj.Page.eO);
            Assert.True(prj.Page.cxLogOpt > prj.Page.cyLogOpt);
            // A project set later replaces the first in the combo as in the list; picking it keeps it.
            ToolStripComboBox projects = Field<ToolStripComboBox>(form, "cmbProject");
            form.SetProject(Exchange());
            Assert.Single(projects.Items);
            CProject second = new CProject("B", 760, 520, CMain.DefaultPaper);
            form.SetProject(second);
            Call(form, "cmbProject_DropDownClosed", form, EventArgs.Empty);
            Assert.Same(second, CMain.GetActProject());
        }
    }

    [Fact]
    public void ToolsPlaceElementsUnderTheMouse()
    {
        using (CFormApp form = new CFormApp())
        {
            CProject prj = CMain.GetActProject();
            CProject.CView v = prj.GetActView();
            Click(Field<ToolStripButton>(form, "toolStripButton7"));          // line
            Mouse(CTool.EEvent.EEv_MC, 300, 200); Mouse(CTool.EEvent.EEv_MM, 350, 230); Mouse(CTool.EEvent.EEv_MC, 400, 260);
            Click(Field<ToolStripButton>(form, "toolStripButton6"));          // point
            Mouse(CTool.EEvent.EEv_MC, 250, 400);
            Click(Field<ToolStripButton>(form, "toolStripButton8"));          // polyline
            Mouse(CTool.EEvent.EEv_MC, 450, 150); Mouse(CTool.EEvent.EEv_MC, 500, 220);
            Click(Field<ToolStripButton>(form, "toolStripButton9"));          // rectangle
            Mouse(CTool.EEvent.EEv_MC, 320, 300); Mouse(CTool.EEvent.EEv_MC, 420, 380);
            Click(Field<ToolStripButton>(form, "toolStripButton10"));         // ellipse
            Mouse(CTool.EEvent.EEv_MC, 350, 450); Mouse(CTool.EEvent.EEv_MC, 370, 460);
            Click(Field<ToolStripButton>(form, "toolStripButton31"));         // view
            Mouse(CTool.EEvent.EEv_MC, 560, 420); Mouse(CTool.EEvent.EEv_MC, 480, 300);

            Assert.Equal(5, v.coElements.Count);
            CElement_Line line = (CElement_Line)v.coElements[0];
            Assert.Equal(400, Screen(v, line.coPts[1]).X, 1);
            Assert.Equal(260, Screen(v, line.coPts[1]).Y, 1);
            Assert.Equal(400, Screen(v, ((CElement_Point)v.coElements[1]).Pt).Y, 1);
            CElement_Polyline pl = (CElement_Polyline)v.coElements[2];
            Assert.Equal(500, Screen(v, pl.coPts[1]).X, 1);
            CElement_Rectangle r = (CElement_Rectangle)v.coElements[3];
            Assert.Equal(320, Screen(v, r.coPts[0]).X, 1);
            Assert.Equal(420, Screen(v, new PointF(r.coPts[0].X + r.cx, r.coPts[0].Y + r.cy)).X, 1);
            Assert.Equal(20, ((CElement_Ellipse)v.coElements[4]).xR * v.GetActualScreenScale() * v.GetRealConversionFactor(), 1);
            // The view dragged up-left keeps its top-left corner at the upper click.
            CProject.CView nv = prj.coViews[1];
            Assert.Equal(480, nv.GetAbsoluteScreenCoordinates().X, 1);
            Assert.True(nv.IsInsideBounds(500, 400));
            using (Bitmap bmp = new Bitmap(760, 520))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                prj.Draw(g);
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(320, 340).ToArgb());
            }
        }
    }

    [Fact]
    public void SelectMovePanZoomEditAndEscape()
    {
        using (CFormApp form = new CFormApp())
        {
            CProject prj = CMain.GetActProject();
            CProject.CView v = prj.GetActView();
            Click(Field<ToolStripButton>(form, "toolStripButton9"));
            Mouse(CTool.EEvent.EEv_MC, 300, 160); Mouse(CTool.EEvent.EEv_MC, 380, 220);
            CElement_Rectangle r = (CElement_Rectangle)v.coElements[0];
            float x0 = r.coPts[0].X;
            // Node selection picks the element and drags it past the 5 pixel threshold.
            Click(Field<ToolStripButton>(form, "toolStripButton20"));
            Mouse(CTool.EEvent.EEv_MD, 330, 180);
            Assert.True(r.fSelected);
            Assert.Same(r, form.StdPropCtrl.Tracked);
            Mouse(CTool.EEvent.EEv_MM, 340, 180); Mouse(CTool.EEvent.EEv_MU, 340, 180);
            Assert.True(r.coPts[0].X > x0);
            // Middle button pans the page, a still middle click pans nothing; double click edits
            // the view; the wheel zooms.
            Click(Field<ToolStripButton>(form, "toolStripButton5"));
            float xRef = prj.Page.xLogRef;
            Mouse(CTool.EEvent.EEv_MD, 600, 500, MouseButtons.Middle);
            Mouse(CTool.EEvent.EEv_MM, 620, 500, MouseButtons.Middle);
            Mouse(CTool.EEvent.EEv_MU, 620, 500, MouseButtons.Middle);
            Mouse(CTool.EEvent.EEv_MC, 620, 500, MouseButtons.Middle);
            Mouse(CTool.EEvent.EEv_MM, 700, 500, MouseButtons.None);
            Assert.Equal(xRef + 20, prj.Page.xLogRef, 1);
            Mouse(CTool.EEvent.EEv_MD, 700, 500, MouseButtons.Middle);
            Mouse(CTool.EEvent.EEv_MU, 700, 500, MouseButtons.Middle);
            Mouse(CTool.EEvent.EEv_MC, 700, 500, MouseButtons.Middle);
            Mouse(CTool.EEvent.EEv_MM, 800, 500, MouseButtons.None);
            Assert.Equal(xRef + 20, prj.Page.xLogRef, 1);
            Mouse(CTool.EEvent.EEv_MDC, 330, 180);
            Assert.True(v.fDuringEdit);
            Call(form, "pbDrawArea_MouseWheel", form, M(330, 180, MouseButtons.None, 120));
            Assert.Equal(1.06f, v.ftScale, 3);
            Mouse(CTool.EEvent.EEv_MDC, 330, 180);
            Call(form, "pbDrawArea_MouseWheel", form, M(330, 180, MouseButtons.None, 120));
            Assert.Equal(1.06f, prj.Page.ftScale, 3);
            // Escape drops the line being drawn and brings back the selection tool.
            Click(Field<ToolStripButton>(form, "toolStripButton7"));
            Mouse(CTool.EEvent.EEv_MC, 300, 200);
            Assert.NotNull(v.t_Element);
            Call(form, "ProcessDialogKey", Keys.Escape);
            Assert.Null(v.t_Element);
            Assert.IsType<CTool_ElementSelection>(CMain.GetActTool());
        }
    }

    [Fact]
    public void PropertyPanelWritesBackAndPrintSkipsSelection()
    {
        using (CFormApp form = new CFormApp())
        {
            CProject prj = CMain.GetActProject();
            CProject.CView v = prj.GetActView();
            Click(Field<ToolStripButton>(form, "toolStripButton6"));
            Mouse(CTool.EEvent.EEv_MC, 350, 200);
            CElement_Point pt = (CElement_Point)v.coElements[0];
            Click(Field<ToolStripButton>(form, "toolStripButton20"));
            Mouse(CTool.EEvent.EEv_MD, 350, 200);
            Assert.Same(pt, form.StdPropCtrl.Tracked);
            form.StdPropCtrl.WriteBack(1, EPropT.EPropT_Float, "12.5");
            form.StdPropCtrl.WriteBack(2, EPropT.EPropT_Float, "not a number");
            form.StdPropCtrl.WriteBack(0, EPropT.EPropT_String, "P1");
            Assert.Equal(12.5f, pt.Pt.X);
            Assert.Equal("P1", pt.sName);
            prj.PreparePrinting();
            Assert.False(pt.fSelected);
            Assert.Empty(v.coSelectedElementIxs);
        }
    }

    static CExchangeData Exchange()
    {
        CExchangeData d = new CExchangeData(new CExchangeData.CPaper("A4", true), "Pad");
        d.Add(new CExchangeData.CPen { eC = CExchangeData.CStyle.EC.EC_Pen, sName = "pen", c = Color.Blue, ftThickness = 0.5f });
        d.ViewsDrawingPenIx = d.OnEdgeBreakingLinesPenIx = d.InternalBreakingLinesPenIx = 0;
        CExchangeData.CView v = new CExchangeData.CView(10, 10, 120, 80, "[View from top]", 0.5f);
        v.Add(new CExchangeData.CPoint { eT = CExchangeData.CGeometry.ET.ET_Point, Pt = new PointF(5, 5) });
        v.Add(new CExchangeData.CLine(new PointF(0, 0), new PointF(100, 0), 0));
        CExchangeData.CPolyline pl = new CExchangeData.CPolyline(new PointF(0, 0), 0, fClosed: true);
        pl.Add(50, 0); pl.Add(50, 40);
        v.Add(pl);
        v.Add(new CExchangeData.CTriangle(new PointF(0, 0), new PointF(9, 0), new PointF(0, 9), 0));
        CExchangeData.CRectangle r = new CExchangeData.CRectangle(new PointF(10, 10), 30, 20, 0, fFill: true);
        r.coSections.Add(new CSection("A", new CRelation_HalfwidthToEdge()));
        v.Add(r);
        v.Add(new CExchangeData.CEllipse(new PointF(60, 30), 8, 8, 0, IGL: true));
        d.Add(v);
        return d;
    }

    [Fact]
    public void ExchangeDataOpensEveryKindAndGoesBack()
    {
        CProject saved = null;
        using (CFormApp form = new CFormApp(Exchange()))
        {
            Assert.Single(CMain.coProjects);
            CProject prj = CMain.GetActProject();
            Assert.Equal("Pad", prj.sName);
            Assert.Equal(CPaper.EOrientation.EO_Landscape, prj.Page.eO);
            CProject.CView v = prj.coViews[0];
            Assert.Equal(0.5f, v.ftScale);
            Assert.Equal(new[] { typeof(CElement_Point), typeof(CElement_Line), typeof(CElement_Polyline), typeof(CElement_Triangle), typeof(CElement_Rectangle), typeof(CElement_Ellipse) },
                v.coElements.ConvertAll(e => e.GetType()).ToArray());
            Assert.True(v.coElements[2].fClosed);
            Assert.Single(((CElement_Rectangle)v.coElements[4]).coSections);
            Assert.Equal(Color.Blue.ToArgb(), v.coElements[1].p.Get(CPen.EState.ES_Normal, 1).Color.ToArgb());
            using (Bitmap bmp = new Bitmap(760, 520))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                prj.Draw(g);
                prj.Print(g);
            }
            typeof(CFormApp).GetField("fn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, (CFormApp.SaveDrawFromProject)(p => saved = p));
            Click(Field<ToolStripButton>(form, "toolStripButton3"));
            Assert.Same(prj, saved);
        }
    }

    // EC7 keeps the drawing handed back (TechnicalDrawModel.Project) in its XML project file.
    [Fact]
    public void DrawingSavedByXmlSerializerOpensAgain()
    {
        StringWriter xml = new StringWriter();
        XmlSerializer ser = new XmlSerializer(typeof(CProject));
        using (CFormApp form = new CFormApp(Exchange()))
            ser.Serialize(xml, CMain.GetActProject());
        CProject prj = (CProject)ser.Deserialize(new StringReader(xml.ToString()));
        using (CFormApp form = new CFormApp(prj))
        {
            Assert.Same(prj, CMain.GetActProject());
            Assert.Equal("Pad", prj.sName);
            Assert.Equal(CPaper.EOrientation.EO_Landscape, prj.Page.eO);
            CProject.CView v = prj.coViews[0];
            Assert.Equal(0.5f, v.ftScale);
            Assert.Equal(new[] { typeof(CElement_Point), typeof(CElement_Line), typeof(CElement_Polyline), typeof(CElement_Triangle), typeof(CElement_Rectangle), typeof(CElement_Ellipse) },
                v.coElements.ConvertAll(e => e.GetType()).ToArray());
            Assert.Equal(3, ((CElement_Polyline)v.coElements[2]).coPts.Count);
            Assert.Equal(Color.Blue.ToArgb(), v.coElements[1].p.Get(CPen.EState.ES_Normal, 1).Color.ToArgb());
            using (Bitmap bmp = new Bitmap(760, 520))
            using (Graphics g = Graphics.FromImage(bmp))
                prj.Draw(g);
        }
    }

    [Fact]
    public void HitTestsFindShapesAndNodes()
    {
        CElement_Rectangle r = new CElement_Rectangle(null, null, new PointF(10, 10), 20, 10, null, false);
        Assert.True(r.IsIntersectingBounds(20, 15, 1));
        Assert.True(r.IsIntersectingBounds(9.5f, 15, 1));
        Assert.False(r.IsIntersectingBounds(40, 15, 1));
        CElement_Polyline pl = new CElement_Polyline(null, null, new List<PointF> { new PointF(0, 0), new PointF(20, 0), new PointF(20, 20) }, null, false, null);
        Assert.True(pl.IsIntersectingBounds(0.5f, 0.5f, 1));
        Assert.Equal(CToolableSelection.ET.ET_Point, pl.coSelections[0].eT);
        Assert.True(pl.IsIntersectingBounds(10, 0.5f, 1));
        Assert.Equal(CToolableSelection.ET.ET_Edge, pl.coSelections[1].eT);
        Assert.False(pl.IsIntersectingBounds(-10, 30, 1));
    }

    [Fact]
    public void PolylineEdgeIsHitOnlyNearTheSegment()
    {
        CElement_Polyline pl = new CElement_Polyline(null, null, new List<PointF> { new PointF(0, 0), new PointF(40, 40) }, null, false, null);
        Assert.False(pl.IsIntersectingBounds(30, 5, 1));   // within the edge's box, far from it
        Assert.False(pl.IsIntersectingBounds(60, 60, 1));  // on the line, past its end
        Assert.True(pl.IsIntersectingBounds(20, 20.5f, 1));
    }

    [Fact]
    public void TriangleIsHitNearEachOfItsEdges()
    {
        CElement_Triangle t = new CElement_Triangle(null, null, new List<PointF> { new PointF(0, 0), new PointF(40, 0), new PointF(0, 30) }, null, false, null);
        Assert.True(t.IsIntersectingBounds(20, 15, 1));    // on the slanted edge
        Assert.True(t.IsIntersectingBounds(20, 0.5f, 1));  // half a unit off the first edge
        Assert.False(t.IsIntersectingBounds(20, 5, 1));
    }

    [Fact]
    public void ZoomKeepsThePointUnderTheCursor()
    {
        CProject prj = new CProject("z", 800, 600, new CPaper("A4", 1169, 827));
        CProject.CView v = prj.GetActView();
        PointF before = v.GetConvertedReferencePoint(300, 200);
        prj.ModifyZoom(M(300, 200, MouseButtons.None, 120));
        PointF after = v.GetConvertedReferencePoint(300, 200);
        Assert.Equal(before.X, after.X, 2);
        Assert.Equal(before.Y, after.Y, 2);
        prj.ModifyZoom(M(300, 200, MouseButtons.None, -120));
        Assert.Equal(1f, prj.Page.ftScale, 4);
        // Changing paper keeps the page size unscaled, whatever the zoom.
        prj.ModifyZoom(M(300, 200, MouseButtons.None, 120));
        float cx = prj.Page.cxLogOpt;
        prj.SetPaper(new CPaper("A4", 1169, 827));
        Assert.Equal(cx, prj.Page.cxLogOpt, 2);
    }

    [Fact]
    public void LineThroughTwoCornersOfTheAreaIsDrawn()
    {
        using (Bitmap bmp = new Bitmap(200, 200))
        using (Graphics g = Graphics.FromImage(bmp))
        using (Pen inside = new Pen(Color.Red, 3), outside = new Pen(Color.Blue, 3))
        {
            GraphicsExtensions.DrawLine(g, 0, 0, 200, 200, new RectangleF(50, 50, 100, 100), false, false, 0, inside, outside);
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(100, 100).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(20, 20).ToArgb());
        }
    }

    [Fact]
    public void LineLeavingTheAreaIsDrawnInsideThenOutside()
    {
        RectangleF area = new RectangleF(50, 50, 100, 100);
        using (Bitmap bmp = new Bitmap(200, 200))
        using (Graphics g = Graphics.FromImage(bmp))
        using (Pen inside = new Pen(Color.Red, 3), outside = new Pen(Color.Blue, 3))
        {
            GraphicsExtensions.DrawLine(g, 100, 80, 190, 80, area, false, false, 0, inside, outside);
            GraphicsExtensions.DrawLine(g, 100, 120, 10, 120, area, false, false, 0, inside, outside);
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(120, 80).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(170, 80).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(80, 120).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(30, 120).ToArgb());
        }
    }
}
