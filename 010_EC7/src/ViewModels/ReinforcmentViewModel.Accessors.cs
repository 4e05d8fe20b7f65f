/*
 * Groups small static wrappers, most of which cast untyped object arguments to one concrete type
 * and then read one property, write one property or make one call. The target types are netDxf
 * entities or documents, WPF elements or windows, reflection members, Windows Forms file dialogs,
 * or model objects. The casts are explicit, so an argument of the wrong type throws
 * InvalidCastException. A null reference argument passes the cast but throws
 * NullReferenceException at the member access. AddLineLike is the one composite step: it builds a
 * flat Line from four coordinates, copies colour and layer from a pattern entity through the
 * entity accessors, and adds it to a document.
 */
using System.Runtime.CompilerServices;
using netDxf;
using netDxf.Entities;
using netDxf.Header;

namespace EC7.ViewModels
{
  #region Declaration
  /// <summary>
  /// View-model zobrazení výztuže.
  /// </summary>
  public partial class ReinforcmentViewModel : BaseViewModel
  {
    #region Helper Methods
    /// <summary>
    /// Adds a line to the document with the properties taken over from the given entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddLineLike(DxfDocument aDocument, double[] aCoordinates, IEntityObject aPattern)
    {
      // Reads aCoordinates as x1, y1, x2, y2 and pins both ends to z = 0, so {1, 2, 5, 2} gives a
      // horizontal line from (1, 2, 0) to (5, 2, 0). An array shorter than four items throws
      // IndexOutOfRangeException, and items past the fourth are ignored.
      IEntityObject lLine = new Line(new Vector3f(aCoordinates[0], aCoordinates[1], 0), new Vector3f(aCoordinates[2], aCoordinates[3], 0));
      // Colour and layer are copied before the line is added, so the document receives the entity
      // already styled like aPattern. Both values travel as object and are cast back to AciColor
      // and Layer by the setters.
      SetEntityColor(lLine, GetEntityColor(aPattern));
      SetEntityLayer(lLine, GetEntityLayer(aPattern));
      // Goes through the object-typed AddEntity wrapper further down, which casts the document
      // back to DxfDocument and the line to IEntityObject.
      AddEntity(aDocument, lLine);
    }

    // Colour and layer of any entity, read from a pattern entity and set on a new one.
    private static object GetEntityColor(IEntityObject aEntity) => aEntity.Color;
    /// <summary>
    /// These setters cast with explicit conversions, so a value of any other type than AciColor or
    /// Layer throws InvalidCastException instead of being ignored.
    /// </summary>
    private static void SetEntityColor(IEntityObject aEntity, object aColor) => aEntity.Color = (AciColor)aColor;
    private static object GetEntityLayer(IEntityObject aEntity) => aEntity.Layer;
    private static void SetEntityLayer(IEntityObject aEntity, object aLayer) => aEntity.Layer = (netDxf.Tables.Layer)aLayer;

    /// <summary>
    /// Accepts only the concrete Polyline class: the cast inside throws InvalidCastException for
    /// any other IPolyline implementation. Each call builds a fresh AciColor(255) instance, so no
    /// colour object is shared between the entities it colours.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ColorPolyline(IPolyline aPolyline)
    {
      SetEntityColor(((Polyline) aPolyline), new AciColor(255));
    }

    /// <summary>
    /// Gives a circle the same colour value as ColorPolyline, through the object-typed
    /// SetCircleColor wrapper. A null circle passes the cast and then throws
    /// NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ColorCircle(Circle aCircle)
    {
      SetCircleColor(aCircle, new AciColor(255));
    }

    /// <summary>
    /// GetVertexX and GetVertexLocationX below return the same value: both read X from the vertex's
    /// two-dimensional Location through GetVertexLocation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetVertexX(PolylineVertex aVertex)
    {
      return GetVertexLocation(aVertex).X;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetVertexLocationX(PolylineVertex aVertex)
    {
      return GetVertexLocation(aVertex).X;
    }

    /// <summary>
    /// Reads Y from the line's end point via GetLineEnd; GetLineStartY below does the same for the
    /// start point. Neither reads X or Z.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetLineEndY(Line aLine)
    {
      return GetLineEnd(aLine).Y;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetLineStartY(Line aLine)
    {
      return GetLineStart(aLine).Y;
    }

    /// <summary>
    /// AlwaysTrue and AlwaysFalse take no input, have no side effects and return a constant through
    /// a method call rather than a literal.
    /// </summary>
    internal static bool AlwaysTrue()
    {
      return true;
    }

    internal static bool AlwaysFalse()
    {
      return false;
    }

    /// <summary>
    /// The model accessors in this group take the owning model as object and cast it to the exact
    /// model class. A caller holding the wrong model gets InvalidCastException rather than a null
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetReinforcementModel(object aWorkModel)
    {
      return ((EC7.Models.WorkModel)aWorkModel).ReinforcementModel;
    }

    /// <summary>
    /// Writes straight to the model's IsFullNote property, so any change notification or side
    /// effect comes from that property's own setter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIsFullNote(object aReinforcementModel, bool aValue)
    {
      ((EC7.Models.ReinforcementModel)aReinforcementModel).IsFullNote = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCalculationType(object aIssueModel, EC7.Models.CalculationType aValue)
    {
      ((EC7.Models.IssueModel)aIssueModel).CalculationType = aValue;
    }

    /// <summary>
    /// Chain GetIssueModel with GetPreviewReinReplacer or SetCalculationType: the main model yields
    /// the issue model, which the other two take as their object argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetIssueModel(object aMainModel)
    {
      return ((EC7.Models.MainModel)aMainModel).IssueModel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPreviewReinReplacer(object aIssueModel)
    {
      return ((EC7.Models.IssueModel)aIssueModel).PreviewReinReplacer;
    }

    /// <summary>
    /// The cast targets IssueBase closed over exactly the four data types named here. An issue
    /// built on the same generic type with other type arguments is a different type and throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIsCalculated(object aIssue, bool aValue)
    {
      ((BraveRex.Data.IssueBase<EC7.Data.ProjectData, EC7.Data.GeneralData, EC7.Data.ElementData, EC7.Data.IssueData>)aIssue).IsCalculated = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFoundationModel(object aWorkModel)
    {
      return ((EC7.Models.WorkModel)aWorkModel).FoundationModel;
    }

    /// <summary>
    /// GetSelectionType and GetConnectionType further down both need the GeometryModel itself, not
    /// a model that holds it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static SelectionTypes GetSelectionType(object aGeometryModel)
    {
      return ((EC7.Models.GeometryModel)aGeometryModel).SelectionType;
    }

    /// <summary>
    /// Setting DataContext makes the object the default binding source for the element and for any
    /// descendants that do not set their own.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDataContext(object aElement, object aDataContext)
    {
      ((System.Windows.FrameworkElement)aElement).DataContext = aDataContext;
    }

    /// <summary>
    /// Returns only the member's simple name, without its declaring type, boxed as object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetMemberName(object aMember)
    {
      return ((System.Reflection.MemberInfo)aMember).Name;
    }

    /// <summary>
    /// Compares with the PropertyInfo equality operator, so two nulls count as equal and a null
    /// against a property does not. ArePropertiesDifferent further down uses the inequality
    /// operator on the same casts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ArePropertiesEqual(object aFirst, object aSecond)
    {
      return ((System.Reflection.PropertyInfo)aFirst) == ((System.Reflection.PropertyInfo)aSecond);
    }

    /// <summary>
    /// aIndex must be null for an ordinary property, or an object array whose length and item types
    /// match an indexer's parameters; otherwise reflection throws. An exception raised inside the
    /// getter arrives wrapped in TargetInvocationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPropertyValue(object aProperty, object aTarget, object aIndex)
    {
      return ((System.Reflection.PropertyInfo)aProperty).GetValue(aTarget, ((object[])aIndex));
    }

    /// <summary>
    /// Follows the same index rule as GetPropertyValue. A value that cannot be assigned to the
    /// property type makes reflection throw ArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPropertyValue(object aProperty, object aTarget, object aValue, object aIndex)
    {
      ((System.Reflection.PropertyInfo)aProperty).SetValue(aTarget, aValue, ((object[])aIndex));
    }

    /// <summary>
    /// Width and Height set an explicit size in device-independent units. The rendered size that
    /// GetActualWidth reads is updated only after a layout pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWidth(object aElement, double aValue)
    {
      ((System.Windows.FrameworkElement)aElement).Width = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHeight(object aElement, double aValue)
    {
      ((System.Windows.FrameworkElement)aElement).Height = aValue;
    }

    /// <summary>
    /// Measure computes the element's DesiredSize, which Arrange then uses to place it. WPF's own
    /// layout pass runs them in that order, and UpdateLayout afterwards settles anything still
    /// pending.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void MeasureElement(object aElement, System.Windows.Size aSize)
    {
      ((System.Windows.UIElement)aElement).Measure(aSize);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ArrangeElement(object aElement, System.Windows.Rect aRect)
    {
      ((System.Windows.UIElement)aElement).Arrange(aRect);
    }

    /// <summary>
    /// Runs pending measure and arrange work synchronously instead of waiting for the dispatcher's
    /// layout pass, so ActualWidth reflects the new size once it returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void UpdateElementLayout(object aElement)
    {
      ((System.Windows.UIElement)aElement).UpdateLayout();
    }

    /// <summary>
    /// InvalidateMeasure only marks the element, and the new measure happens on the next layout
    /// pass or UpdateLayout. InvalidateVisual below likewise only schedules a re-render.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InvalidateElementMeasure(object aElement)
    {
      ((System.Windows.UIElement)aElement).InvalidateMeasure();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InvalidateElementVisual(object aElement)
    {
      ((System.Windows.UIElement)aElement).InvalidateVisual();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWindowStyle(object aWindow, System.Windows.WindowStyle aValue)
    {
      ((System.Windows.Window)aWindow).WindowStyle = aValue;
    }

    /// <summary>
    /// WPF refuses to change AllowsTransparency after the window has been shown. It accepts true
    /// only together with WindowStyle.None, which SetWindowStyle above sets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAllowsTransparency(object aWindow, bool aValue)
    {
      ((System.Windows.Window)aWindow).AllowsTransparency = aValue;
    }

    /// <summary>
    /// Background is declared on Control here, so aControl must be a Control: a Window qualifies
    /// and a Panel throws InvalidCastException. The brush argument must be a Brush.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBackground(object aControl, object aBrush)
    {
      ((System.Windows.Controls.Control)aControl).Background = ((System.Windows.Media.Brush)aBrush);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowInTaskbar(object aWindow, bool aValue)
    {
      ((System.Windows.Window)aWindow).ShowInTaskbar = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetResizeMode(object aWindow, System.Windows.ResizeMode aValue)
    {
      ((System.Windows.Window)aWindow).ResizeMode = aValue;
    }

    /// <summary>
    /// With false, the window opens without becoming the active window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowActivated(object aWindow, bool aValue)
    {
      ((System.Windows.Window)aWindow).ShowActivated = aValue;
    }

    /// <summary>
    /// Visibility.Hidden keeps the element's layout space, while Collapsed gives it up.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetVisibility(object aElement, System.Windows.Visibility aValue)
    {
      ((System.Windows.UIElement)aElement).Visibility = aValue;
    }

    /// <summary>
    /// Opacity runs from 0 (transparent) to 1 (opaque) and also applies to the element's
    /// descendants.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpacity(object aElement, double aValue)
    {
      ((System.Windows.UIElement)aElement).Opacity = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFocusable(object aElement, bool aValue)
    {
      ((System.Windows.UIElement)aElement).Focusable = aValue;
    }

    /// <summary>
    /// ContentControl covers windows and other single-content hosts; GetContent further down reads
    /// the same property back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetContent(object aControl, object aContent)
    {
      ((System.Windows.Controls.ContentControl)aControl).Content = aContent;
    }

    /// <summary>
    /// A WPF Window that has been closed cannot be shown again, so a new instance is needed for the
    /// next use.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CloseWindow(object aWindow)
    {
      ((System.Windows.Window)aWindow).Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetContent(object aControl)
    {
      return ((System.Windows.Controls.ContentControl)aControl).Content;
    }

    /// <summary>
    /// Enumerates a panel's children in this order: GetChildren, then GetChildrenEnumerator, then
    /// MoveNext before each GetCurrent. Reading Current before the first MoveNext, or after
    /// MoveNext has returned false, is not valid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetChildren(object aPanel)
    {
      return ((System.Windows.Controls.Panel)aPanel).Children;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetChildrenEnumerator(object aCollection)
    {
      return ((System.Windows.Controls.UIElementCollection)aCollection).GetEnumerator();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrent(object aEnumerator)
    {
      return ((System.Collections.IEnumerator)aEnumerator).Current;
    }

    /// <summary>
    /// Passes the DXF document and aScale unchanged to the shape's GetGeometriesToDXF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddGeometriesToDxf(object aShape, object aDocument, double aScale)
    {
      ((BraveRex.Controls.DimensionableShape)aShape).GetGeometriesToDXF(((netDxf.DxfDocument)aDocument), aScale);
    }

    /// <summary>
    /// ActualWidth stays 0 until the element has been measured and arranged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetActualWidth(object aElement)
    {
      return ((System.Windows.FrameworkElement)aElement).ActualWidth;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool MoveNext(object aEnumerator)
    {
      return ((System.Collections.IEnumerator)aEnumerator).MoveNext();
    }

    /// <summary>
    /// Works on any IDisposable, such as an enumerator once a loop ends. An object that is not
    /// IDisposable throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object aDisposable)
    {
      ((System.IDisposable)aDisposable).Dispose();
    }

    /// <summary>
    /// While the dialog's AddExtension is true, it appends DefaultExt to a typed file name that has
    /// no extension.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDefaultExt(object aDialog, object aExtension)
    {
      ((System.Windows.Forms.FileDialog)aDialog).DefaultExt = ((string)aExtension);
    }

    /// <summary>
    /// Blocks until the dialog closes. A result of DialogResult.OK means a file was chosen, and
    /// only then does GetFileName hold a useful path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static System.Windows.Forms.DialogResult ShowFileDialog(object aDialog)
    {
      return ((System.Windows.Forms.CommonDialog)aDialog).ShowDialog();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFileName(object aDialog)
    {
      return ((System.Windows.Forms.FileDialog)aDialog).FileName;
    }

    /// <summary>
    /// Writes the document into the given stream in the DXF version passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveDxf(object aDocument, object aStream, DxfVersion aVersion)
    {
      ((netDxf.DxfDocument)aDocument).Save(((System.IO.Stream)aStream), aVersion);
    }

    /// <summary>
    /// Process.Start can return null when no new process was started, so the result may be null
    /// even without an error.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object StartProcess(object aFileName)
    {
      return System.Diagnostics.Process.Start(((string)aFileName));
    }

    /// <summary>
    /// The text getters return strings from the generated Resources class, looked up for the
    /// current UI culture unless Resources.Culture has been set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFileAlreadyInUseText()
    {
      return EC7.Properties.Resources.FileAlreadyInUse;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetExportToDxfText()
    {
      return EC7.Properties.Resources.ExportToDXF;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetTextHeight(object aText)
    {
      return ((netDxf.Entities.Text)aText).Height;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextHeight(object aText, double aValue)
    {
      ((netDxf.Entities.Text)aText).Height = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetTextValue(object aText)
    {
      return ((netDxf.Entities.Text)aText).Value;
    }

    /// <summary>
    /// String == compares characters ordinally, and two nulls count as equal.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AreStringsEqual(object aFirst, object aSecond)
    {
      return ((string)aFirst) == ((string)aSecond);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ArePropertiesDifferent(object aFirst, object aSecond)
    {
      return ((System.Reflection.PropertyInfo)aFirst) != ((System.Reflection.PropertyInfo)aSecond);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextValue(object aText, object aValue)
    {
      ((netDxf.Entities.Text)aText).Value = ((string)aValue);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetCircleRadius(object aCircle)
    {
      return ((netDxf.Entities.Circle)aCircle).Radius;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetGeometryRadius(object aGeometryModel)
    {
      return ((EC7.Models.GeometryModel)aGeometryModel).R;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static netDxf.Vector3f GetCircleCenter(object aCircle)
    {
      return ((netDxf.Entities.Circle)aCircle).Center;
    }

    /// <summary>
    /// Location is a two-dimensional point, so vertex positions read here carry no Z.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static netDxf.Vector2f GetVertexLocation(object aVertex)
    {
      return ((netDxf.Entities.PolylineVertex)aVertex).Location;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static netDxf.Vector3f GetLineStart(object aLine)
    {
      return ((netDxf.Entities.Line)aLine).StartPoint;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static netDxf.Vector3f GetLineEnd(object aLine)
    {
      return ((netDxf.Entities.Line)aLine).EndPoint;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDxfPlanText()
    {
      return EC7.Properties.Resources.dxf_plan;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDxfSectionText()
    {
      return EC7.Properties.Resources.dxf_section;
    }

    /// <summary>
    /// String + treats a null argument as empty, so Concat3("a", null, "c") gives "ac". A
    /// non-string argument throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object Concat2(object aFirst, object aSecond)
    {
      return ((string)aFirst) + ((string)aSecond);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetTextColor(object aText)
    {
      return ((netDxf.Entities.Text)aText).Color;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextColor(object aText, object aColor)
    {
      ((netDxf.Entities.Text)aText).Color = ((netDxf.AciColor)aColor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetTextLayer(object aText)
    {
      return ((netDxf.Entities.Text)aText).Layer;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextLayer(object aText, object aLayer)
    {
      ((netDxf.Entities.Text)aText).Layer = ((netDxf.Tables.Layer)aLayer);
    }

    /// <summary>
    /// The text accessors from here on cast to netDxf Text, so passing a Line or Circle throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static netDxf.Vector3f GetTextNormal(object aText)
    {
      return ((netDxf.Entities.Text)aText).Normal;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextNormal(object aText, netDxf.Vector3f aNormal)
    {
      ((netDxf.Entities.Text)aText).Normal = aNormal;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextAlignment(object aText, netDxf.TextAlignment aAlignment)
    {
      ((netDxf.Entities.Text)aText).Alignment = aAlignment;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetTextRotation(object aText)
    {
      return ((netDxf.Entities.Text)aText).Rotation;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetTextStyle(object aText)
    {
      return ((netDxf.Entities.Text)aText).Style;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetTextWidthFactor(object aText)
    {
      return ((netDxf.Entities.Text)aText).WidthFactor;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextWidthFactor(object aText, double aValue)
    {
      ((netDxf.Entities.Text)aText).WidthFactor = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextBasePoint(object aText, netDxf.Vector3f aPoint)
    {
      ((netDxf.Entities.Text)aText).BasePoint = aPoint;
    }

    /// <summary>
    /// The entity is cast to IEntityObject, the same type AddLineLike builds, before it goes to the
    /// document.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddEntity(object aDocument, object aEntity)
    {
      ((netDxf.DxfDocument)aDocument).AddEntity(((netDxf.Entities.IEntityObject)aEntity));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextStyle(object aText, object aStyle)
    {
      ((netDxf.Entities.Text)aText).Style = ((netDxf.Tables.TextStyle)aStyle);
    }

    /// <summary>
    /// Abs(-2.5) gives 2.5, and NaN stays NaN.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double Abs(double aValue)
    {
      return System.Math.Abs(aValue);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetReinforcementParamModel(object aWorkModel)
    {
      return ((EC7.Models.WorkModel)aWorkModel).ReinforcementParamModel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetReinforcementParameters(object aParamModel)
    {
      return ((EC7.Models.ReinforcementParamModel)aParamModel).ReinforcementParameters;
    }

    /// <summary>
    /// Reaching Cnom and the spacing and diameter getters takes three steps:
    /// GetReinforcementParamModel on a work model, then GetReinforcementParameters, then this
    /// getter on the resulting DesignReinforcementParameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetCnom(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).Cnom;
    }

    /// <summary>
    /// Passes the value straight to MathExtensions.Round with no digits argument, so the rounding
    /// rule is that method's.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double RoundValue(double aValue)
    {
      return System.MathExtensions.Round(aValue);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetBotXSpacing(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).BotXSpacing;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCircleColor(object aCircle, object aColor)
    {
      ((netDxf.Entities.Circle)aCircle).Color = ((netDxf.AciColor)aColor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCircleLayer(object aCircle, object aLayer)
    {
      ((netDxf.Entities.Circle)aCircle).Layer = ((netDxf.Tables.Layer)aLayer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCircleRadius(object aCircle, double aValue)
    {
      ((netDxf.Entities.Circle)aCircle).Radius = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCircleCenter(object aCircle, netDxf.Vector3f aCenter)
    {
      ((netDxf.Entities.Circle)aCircle).Center = aCenter;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCircleNormal(object aCircle, netDxf.Vector3f aNormal)
    {
      ((netDxf.Entities.Circle)aCircle).Normal = aNormal;
    }

    /// <summary>
    /// In DXF, Thickness extrudes the circle along its Normal, and 0 keeps it flat.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCircleThickness(object aCircle, double aValue)
    {
      ((netDxf.Entities.Circle)aCircle).Thickness = aValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDxfNoText()
    {
      return EC7.Properties.Resources.dxf_No;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDxfDiaText()
    {
      return EC7.Properties.Resources.dxf_dia;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object Concat3(object aFirst, object aSecond, object aThird)
    {
      return ((string)aFirst) + ((string)aSecond) + ((string)aThird);
    }

    /// <summary>
    /// Uses the string-array overload, where null items count as empty and a null array throws
    /// ArgumentNullException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object aValues)
    {
      return string.Concat(((string[])aValues));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static EC7.Models.EConnectionType GetConnectionType(object aGeometryModel)
    {
      return ((EC7.Models.GeometryModel)aGeometryModel).eConnectionType;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object Concat4(object aFirst, object aSecond, object aThird, object aFourth)
    {
      return ((string)aFirst) + ((string)aSecond) + ((string)aThird) + ((string)aFourth);
    }

    /// <summary>
    /// The object-array overload calls ToString on each item, so {"n", 4, "x"} gives "n4x", and
    /// null items become empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatObjects(object aValues)
    {
      return string.Concat(((object[])aValues));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetTopXDiam(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).TopXDiam;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetBotYDiam(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).BotYDiam;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetBotYSpacing(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).BotYSpacing;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetTopYDiam(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).TopYDiam;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetTopYSpacing(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).TopYSpacing;
    }

    /// <summary>
    /// The line setters mirror the circle setters above: colour, layer, both end points, normal and
    /// thickness, each cast to netDxf Line.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLineColor(object aLine, object aColor)
    {
      ((netDxf.Entities.Line)aLine).Color = ((netDxf.AciColor)aColor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLineLayer(object aLine, object aLayer)
    {
      ((netDxf.Entities.Line)aLine).Layer = ((netDxf.Tables.Layer)aLayer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLineStart(object aLine, netDxf.Vector3f aPoint)
    {
      ((netDxf.Entities.Line)aLine).StartPoint = aPoint;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLineEnd(object aLine, netDxf.Vector3f aPoint)
    {
      ((netDxf.Entities.Line)aLine).EndPoint = aPoint;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLineNormal(object aLine, netDxf.Vector3f aNormal)
    {
      ((netDxf.Entities.Line)aLine).Normal = aNormal;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLineThickness(object aLine, double aValue)
    {
      ((netDxf.Entities.Line)aLine).Thickness = aValue;
    }

    /// <summary>
    /// Length counts UTF-16 code units, and a null string throws NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetStringLength(object aText)
    {
      return ((string)aText).Length;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextRotation(object aText, double aValue)
    {
      ((netDxf.Entities.Text)aText).Rotation = aValue;
    }

    /// <summary>
    /// TopXSpacing completes the set of spacing getters, one per face and direction (bottom and
    /// top, X and Y), all read from DesignReinforcementParameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetTopXSpacing(object aParameters)
    {
      return ((EC7.Models.DesignReinforcementParameters)aParameters).TopXSpacing;
    }
    #endregion
  }
  #endregion
}
