/*
 * Holds the application's global state in static fields: the open projects with the index of the
 * active one, and the registered paper formats with a default paper. Tool commands and mouse
 * events go to the active project's tool, so they depend on ActProjectIx pointing at a valid
 * entry. Papers should be registered through AddPaper before projects are created, because
 * AddProject hands DefaultPaper to each new project. ImportExchangeData builds a whole project
 * from exchange data by resolving its paper, pens, views and geometries, and then makes it active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BraveRex.TechnicalDrawing.Graphical_elements;

namespace BraveRex.TechnicalDrawing
{
	class CMain
	{
		public static List<BraveRex.TechnicalDrawing.CProject> coProjects;
		public static List<BraveRex.TechnicalDrawing.Graphical_elements.CPaper> coPapers;
		public static BraveRex.TechnicalDrawing.Graphical_elements.CPaper DefaultPaper = null;
		/// <summary>
		/// Index into coProjects of the active project. A negative value makes the tool accessors
		/// return empty results. As a static int it starts at 0.
		/// </summary>
		public static int ActProjectIx;

        static CMain()
		{
			coProjects = new List<BraveRex.TechnicalDrawing.CProject>();
			coPapers = new List<BraveRex.TechnicalDrawing.Graphical_elements.CPaper>();
		}

		/// <summary>
		/// Switches the active project's tool and returns the comment text of that tool's current
		/// state. Returns an empty string when the index is negative.
		/// </summary>
		public static string SetActTool(int iTool)
		{
			if (ActProjectIx < 0)
				return "";
			coProjects[CMain.ActProjectIx].SetActTool(iTool);
            return CMain.GetActTool().GetActState().sComment;
		}

		public static BraveRex.TechnicalDrawing.Tools.CTool GetActTool()
		{
			if (CMain.ActProjectIx < 0)
				return null;
            return CMain.coProjects[CMain.ActProjectIx].GetActTool();
		}

		public static void CloseTopActTool()
		{
			if (CMain.ActProjectIx >= 0)
                CMain.coProjects[CMain.ActProjectIx].CloseTopActTool();
		}

		/// <summary>
		/// The active tool first decides whether the event applies to it, and only then runs its
		/// state step against the active project. Returns whether the event was used. The tool is
		/// used without a null check, so a project must be active.
		/// </summary>
		public static bool DoToolEvent(BraveRex.TechnicalDrawing.Tools.CTool.EEvent eEvent, MouseEventArgs e)
		{
            BraveRex.TechnicalDrawing.Tools.CTool tool = CMain.GetActTool();
			if (tool.CheckIfAppropriate(eEvent, e))
			{
				tool.DoState(eEvent, e, CMain.GetActProject());
				return true;
			}
			return false;
		}

		public static void AddProject(string sName, int iWidth, int iHeight)
		{
			// The new project becomes active by pointing the index at the last list entry.
			CMain.coProjects.Add(new BraveRex.TechnicalDrawing.CProject(sName, iWidth, iHeight, CMain.DefaultPaper));
			CMain.ActProjectIx = CMain.coProjects.Count - 1;
		}

		/// <summary>
		/// Removes the active project. If the first entry was active, a fresh project is appended
		/// and the index stays 0. If the removed entry was the last one, the index steps back; for
		/// example, three projects with index 2 leave two projects with index 1. Otherwise the
		/// index now refers to the project that followed the closed one.
		/// </summary>
		public static void CloseActProject(int iWidth, int iHeight)
		{
            CMain.coProjects.RemoveAt(CMain.ActProjectIx);
			if (CMain.ActProjectIx == 0)
			{
				// The name joins the Project resource text, a looked-up string and a running
				// number equal to the new list count.
				CMain.coProjects.Add(new BraveRex.TechnicalDrawing.CProject(BraveRex.TechnicalDrawing.Properties.Resources.Project + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0) + (CMain.coProjects.Count + 1), iWidth, iHeight, CMain.DefaultPaper));
				return;
			}
			if (CMain.ActProjectIx == CMain.coProjects.Count)
				CMain.ActProjectIx--;
		}

		public static void LoadProject(string sPath)
		{
		}

		public static BraveRex.TechnicalDrawing.CProject GetActProject()
		{
			if (CMain.coProjects == null || CMain.coProjects.Count == 0 || CMain.ActProjectIx == -1)
				return null;
			return CMain.coProjects[CMain.ActProjectIx];
		}

		/// <summary>
		/// The first paper registered becomes the default for new projects, and later ones don't
		/// replace it.
		/// </summary>
		public static void AddPaper(BraveRex.TechnicalDrawing.Graphical_elements.CPaper paper)
		{
			coPapers.Add(paper);
			if (CMain.DefaultPaper == null)
				CMain.DefaultPaper = paper;
		}

		/// <summary>
		/// A name match wins over size. Every paper is checked by name first, and only if none
		/// matches is an exact width and height match searched. Returns null if neither search
		/// matches.
		/// </summary>
		public static BraveRex.TechnicalDrawing.Graphical_elements.CPaper FindPaper(string sName, float cx, float cy)
		{
			int i;

			for (i = 0; i < coPapers.Count; i++)
			{
				if (coPapers[i].sName == sName)
					return coPapers[i];
			}

			for (i = 0; i < coPapers.Count; i++)
			{
				if (coPapers[i].cx == cx && coPapers[i].cy == cy)
					return coPapers[i];
			}

			return null;
		}

		/// <summary>
		/// Finds the nearest paper by widening a relative tolerance in 0.01 steps until one fits.
		/// Up to a tolerance of 1.0, both sides must lie within ±tolerance of the request; beyond
		/// that, any paper no larger than the grown bounds fits. Example: for a request of 210 x
		/// 297 with papers 200 x 290 and 420 x 594, at tolerance 0.05 the bounds are 199.5–220.5
		/// and 282.15–311.85, so the first paper is returned. Within one step, the earlier paper in
		/// the list wins.
		/// </summary>
		public static BraveRex.TechnicalDrawing.Graphical_elements.CPaper FindPaperBySize(float cx, float cy)
		{
			float ftTolerance = 0.0f;
			int i;
			BraveRex.TechnicalDrawing.Graphical_elements.CPaper paper;

			if (coPapers.Count == 0)
				return null;
			if (coPapers.Count == 1)
				return CMain.coPapers[0];

			// A non-positive size counts as no size. A paper looked up by a fixed name is
			// preferred; otherwise 1 x 1 is searched, so that the bounds grow with the tolerance
			// and the loop can end.
			if (cx <= 0.0f || cy <= 0.0f)
			{
				paper = CMain.FindPaper(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(6), 0.0f, 0.0f);
				if (paper != null)
					return paper;
				cx = 1.0f;
				cy = 1.0f;
			}

			// Runs until a paper fits. Once the tolerance passes 1, the upper bounds grow without
			// limit, so any paper with a finite size eventually qualifies.
			for ( ; ; )
			{
				for (i = 0; i < coPapers.Count; i++)
				{
					paper = coPapers[i];
					if (ftTolerance > 1.0f)
					{
						if (paper.cx <= cx * (1.0f + ftTolerance) && paper.cy <= cy * (1.0f + ftTolerance))
							return paper;
					}
					else if (paper.cx >= cx * (1.0f - ftTolerance) && paper.cx <= cx * (1.0f + ftTolerance))
					{
						if (paper.cy >= cy * (1.0f - ftTolerance) && paper.cy <= cy * (1.0f + ftTolerance))
							return paper;
					}
				}
				ftTolerance += 0.01f;
			}
		}

		public static int GetFileFormatVersion()
		{
			return 3;
		}

		public static int GetEditionLayer()
		{
			return 5;
		}

		/// <summary>
		/// Builds a new project from exchange data and makes it active; it always returns true.
		/// </summary>
		public static bool ImportExchangeData(BraveRex.TechnicalDrawing.CExchangeData data, int iWidth, int iHeight)
		{
			string sName;
			BraveRex.TechnicalDrawing.CProject project;
			BraveRex.TechnicalDrawing.Graphical_elements.CPaper paper;
			List<int> aiPenIxs;
			BraveRex.TechnicalDrawing.CExchangeData.CPen exPen;
			BraveRex.TechnicalDrawing.Graphical_elements.CPen pen;
			int ix;
			BraveRex.TechnicalDrawing.Graphical_elements.CElement element;
			BraveRex.TechnicalDrawing.CProject.CView view;
			BraveRex.TechnicalDrawing.CExchangeData.CView exView;
			BraveRex.TechnicalDrawing.CExchangeData.CGeometry geometry;
			BraveRex.TechnicalDrawing.CExchangeData.CPoint point;
			BraveRex.TechnicalDrawing.CExchangeData.CLine line;
			BraveRex.TechnicalDrawing.CExchangeData.CClosedGeometry closed;
			BraveRex.TechnicalDrawing.CExchangeData.CPolyline polyline;
			BraveRex.TechnicalDrawing.CExchangeData.CTriangle triangle;
			BraveRex.TechnicalDrawing.CExchangeData.CRectangle rectangle;
			BraveRex.TechnicalDrawing.CExchangeData.CEllipse ellipse;
			BraveRex.TechnicalDrawing.Graphical_elements.CPen elementPen;
			int iGeometry, iSection;

			sName = data.sName;
			if (sName == null)
				sName = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(14);
			// Paper resolution falls back from a name or exact-size match, to the nearest
			// registered size, to registering the exchange paper itself. The last step runs only
			// when no papers are registered, because FindPaperBySize returns one whenever any
			// exist.
			paper = CMain.FindPaper(data.Paper.sName, data.Paper.cx, data.Paper.cy);
			if (paper == null)
				paper = CMain.FindPaperBySize(data.Paper.cx, data.Paper.cy);
			if (paper == null)
				CMain.AddPaper(paper = new BraveRex.TechnicalDrawing.Graphical_elements.CPaper(data.Paper.sName, data.Paper.cx, data.Paper.cy));
			// A lone existing project is replaced by the import rather than kept beside it.
			if (CMain.coProjects.Count == 1)
				CMain.coProjects.RemoveAt(0);

			coProjects.Add(project = new BraveRex.TechnicalDrawing.CProject(sName, iWidth, iHeight, paper, true));
			// aiPenIxs maps each style index of the exchange data to the created pen's index in
			// project.coPens, with -1 for styles that aren't pens. All later pen references go
			// through this map, so they must name pen styles.
			aiPenIxs = new List<int>();
			for (ix = 0; ix < data.coStyles.Count; ix++)
			{
				if (data.coStyles[ix].eC == BraveRex.TechnicalDrawing.CExchangeData.CStyle.EC.EC_Pen)
				{
					exPen = (BraveRex.TechnicalDrawing.CExchangeData.CPen) data.coStyles[ix];
					// Any pen that isn't solid is treated as dashed, and its segment lengths are
					// passed on.
					if (exPen.eT != BraveRex.TechnicalDrawing.CExchangeData.CPen.ET.ET_Solid)
						project.AddPen(pen = new BraveRex.TechnicalDrawing.Graphical_elements.CPen(exPen.sName, exPen.c, exPen.ftThickness, ((BraveRex.TechnicalDrawing.CExchangeData.CPen_Dashed) exPen).aftLengths)).SetOtherStyles();
					else
						project.AddPen(pen = new BraveRex.TechnicalDrawing.Graphical_elements.CPen(exPen.sName, exPen.c, exPen.ftThickness)).SetOtherStyles();
					pen.SetOtherStyles();
					aiPenIxs.Add(project.coPens.Count - 1);
				}
				else
					aiPenIxs.Add(-1);
			}

			ix = 0;
			while (ix < data.coViews.Count)
			{
				exView = data.coViews[ix++];
				// Each view gets the pen named by ViewsDrawingPenIx and keeps the scale from the
				// exchange data.
				view = project.AddView(new BraveRex.TechnicalDrawing.CProject.CView(project.Page, exView.x, exView.y, exView.cx, exView.cy, exView.sName, project.coPens[aiPenIxs[data.ViewsDrawingPenIx]]));
				view.ftScale = exView.ftScale;

				for (iGeometry = 0; iGeometry < exView.coGeometries.Count; )
				{
					geometry = exView.coGeometries[iGeometry++];
					elementPen = project.coPens[aiPenIxs[geometry.PenStyleIx]];
					// Both are reset for each geometry, so an unhandled type adds nothing and
					// carries no sections over from the previous item.
					element = null;
					closed = null;

					switch (geometry.eT)
					{
						case BraveRex.TechnicalDrawing.CExchangeData.CGeometry.ET.ET_Point: 
							point = (BraveRex.TechnicalDrawing.CExchangeData.CPoint) geometry;
							element = new BraveRex.TechnicalDrawing.Graphical_elements.CElement_Point(null, view, point.Pt, elementPen, new BraveRex.TechnicalDrawing.Graphical_elements.CBrush(elementPen));
							break;
						case BraveRex.TechnicalDrawing.CExchangeData.CGeometry.ET.ET_Line: 
							line = (BraveRex.TechnicalDrawing.CExchangeData.CLine) geometry;
							element = new BraveRex.TechnicalDrawing.Graphical_elements.CElement_Line(null, view, line.Pt0, line.Pt1, elementPen);
							break;
						case BraveRex.TechnicalDrawing.CExchangeData.CGeometry.ET.ET_Polyline: 
							closed = polyline = (BraveRex.TechnicalDrawing.CExchangeData.CPolyline) geometry;
							element = new BraveRex.TechnicalDrawing.Graphical_elements.CElement_Polyline(null, view, polyline.coPts, elementPen, polyline.fFilled, new BraveRex.TechnicalDrawing.Graphical_elements.CBrush(elementPen));
							((BraveRex.TechnicalDrawing.Graphical_elements.CElement_Polyline) element).coBreakingParts = polyline.coBreakingParts;
							if (polyline.fClosed)
								((BraveRex.TechnicalDrawing.Graphical_elements.CElement_Polyline) element).fClosed = true;
							break;
						case BraveRex.TechnicalDrawing.CExchangeData.CGeometry.ET.ET_Triangle: 
							closed = triangle = (BraveRex.TechnicalDrawing.CExchangeData.CTriangle) geometry;
							element = new BraveRex.TechnicalDrawing.Graphical_elements.CElement_Triangle(null, view, triangle.coPts, elementPen, triangle.fFilled, new BraveRex.TechnicalDrawing.Graphical_elements.CBrush(elementPen));
							((BraveRex.TechnicalDrawing.Graphical_elements.CElement_Triangle) element).coBreakingParts = triangle.coBreakingParts;
							break;
						case BraveRex.TechnicalDrawing.CExchangeData.CGeometry.ET.ET_Rectangle: 
							closed = rectangle = (BraveRex.TechnicalDrawing.CExchangeData.CRectangle) geometry;
							element = new BraveRex.TechnicalDrawing.Graphical_elements.CElement_Rectangle(null, view, rectangle.PtTL, rectangle.cx, rectangle.cy, elementPen, closed.fFilled);
							((BraveRex.TechnicalDrawing.Graphical_elements.CElement_Rectangle) element).coBreakingParts = rectangle.coBreakingParts;
							break;
						case BraveRex.TechnicalDrawing.CExchangeData.CGeometry.ET.ET_Ellipse: 
							closed = ellipse = (BraveRex.TechnicalDrawing.CExchangeData.CEllipse) geometry;
							element = new BraveRex.TechnicalDrawing.Graphical_elements.CElement_Ellipse(null, view, ellipse.Pt0, ellipse.r1, ellipse.r2, elementPen, ellipse.fFilled, new BraveRex.TechnicalDrawing.Graphical_elements.CBrush(elementPen));
							((BraveRex.TechnicalDrawing.Graphical_elements.CElement_Ellipse) element).coBreakingParts = ellipse.coBreakingParts;
							break;
					}
					// Only closed geometries carry sections. Each section is handed to the element
					// through ISectionReceiver.
					if (closed != null)
					{
						for (iSection = 0; iSection < closed.coSections.Count; )
						{
							((SectionContracts.ISectionReceiver) element).AddSection(closed.coSections[iSection++]);
						}
					}
					if (element != null)
						view.AddElement(element);
				}
			}

			// The breaking-line pens and the extension length are static, so the latest import
			// sets them for every shape and breaking part.
			BraveRex.TechnicalDrawing.Graphical_elements.CElement_Shape._s_InternalBPsPen = project.coPens[aiPenIxs[data.InternalBreakingLinesPenIx]];
			BraveRex.TechnicalDrawing.Graphical_elements.CElement_Shape._s_OnEdgeBPsPen = project.coPens[aiPenIxs[data.OnEdgeBreakingLinesPenIx]];
			BraveRex.TechnicalDrawing.CBreakingPart._s_ftExtensionLength = data.ftBreakingLinesExtensionLength;
			// The imported project was appended last, so this makes it active before its paper
			// orientation is set.
			CMain.ActProjectIx = CMain.coProjects.Count - 1;
			CMain.GetActProject().SetPaperOrientation(data.Paper.fLandscape ? BraveRex.TechnicalDrawing.Graphical_elements.CPaper.EOrientation.EO_Landscape : BraveRex.TechnicalDrawing.Graphical_elements.CPaper.EOrientation.EO_Portrait);
			return true;
		}
}
}
