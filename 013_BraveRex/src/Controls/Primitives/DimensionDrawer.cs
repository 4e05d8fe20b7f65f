using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Common;
using BraveRex.Extensions;
using FigureSegment = BraveRex.Controls.Primitives.ExtensionLine;
using DimensionSegmentHelper = BraveRex.Controls.Viewers.Objects.DimensionExtensions;

namespace BraveRex.Controls.Primitives
{
  /// <summary>
  /// Представляет класс для отрисовки выносных линий и размерных линий.
  /// </summary>
  public class DimensionDrawer
  {
    #region Поля и константы

    /// <summary>
    /// Перо для проверки столкновения размерных линий и выносных линий.
    /// </summary>
    private readonly Pen _hitTestPen;

    /// <summary>
    /// Созданные геометрии для отрисовки.
    /// </summary>
    private readonly List<KeyValuePair<string, Geometry>> _newGeometries = new List<KeyValuePair<string, Geometry>>();

    /// <summary>
    /// Последовательность отрезков размерных линий.
    /// </summary>
    private List<IDimension> _dimensionSegments;

    /// <summary>
    /// Выносные линии, подлежащие перерисовке.
    /// </summary>
    private readonly HashSet<FigureSegment> _editedDimensionFigures = new HashSet<FigureSegment>();

    /// <summary>
    /// Показывает, требуется инициализировать размеры.
    /// </summary>
    private bool _isNeedToInitializeDimensions;

    /// <summary>
    /// Значение длительности анимации размера.
    /// </summary>
    private Duration _duration;

    /// <summary>
    /// Значение функции управления анимацией размера.
    /// </summary>
    private IEasingFunction _easingFunction;

    /// <summary>
    /// Значение отступа.
    /// </summary>
    private double _padding;

    /// <summary>
    /// Значение отступа размерной линии от выносной.
    /// </summary>
    private double _exPadding;

    /// <summary>
    /// Значение выступа за размерную линию.
    /// </summary>
    private double _protuberance;

    /// <summary>
    /// Последовательность меток размерных стрелок и переменных для размерной линии, размещаемых в панели.
    /// </summary>
    private ObservableDimensionCollection _dimensions;

    /// <summary>
    /// Метки размерных стрелок и переменных для размерной линии, размещаемых в панели.
    /// </summary>
    /// <remarks>
    /// Свойства определяемых классов DimensionBase, Dimension, DiameterDimension и RadiusDimension;
    /// имя метки, сопоставляемое с размещаемыми в панеле элементами.
    /// </remarks>
    private ILookup<string, Geometry> _geometries;

    /// <summary>
    /// Метки размерных стрелок и переменных для размерной линии, размещаемых в панели.
    /// </summary>
    /// <remarks>
    /// Определяет имя метки, размещаемой на окне, и объект, представляющий элемент, для размещения на панели.
    /// </remarks>
    private ILookup<string, ILabel> _labels;

    /// <summary>
    /// Событие завершения инициализации размеров.
    /// </summary>
    public event EventHandler Initialized;

    #endregion Поля и константы

    #region Обработчики событий

    protected virtual void OnInitialized()
    {
      // The handler is copied to a local first, so an unsubscribe between the null check and the
      // call cannot cause a null invocation.
      EventHandler handler = Initialized;
      if (handler != null)
      {
        handler(this, new EventArgs());
      }
    }

    #endregion Обработчики событий

    #region Свойства

    /// <summary>
    /// Показывает, требуется инициализировать размеры.
    /// </summary>
    public bool isNeedToInitializeDimensions
    {
      get
      {
        return this._isNeedToInitializeDimensions;
      }
      set
      {
        this._isNeedToInitializeDimensions = value;
        // Setting the property to true initializes immediately. Setting it to false only disables
        // later Initialize calls, including the one UpdateLayout makes for uninitialized
        // dimensions.
        if (_isNeedToInitializeDimensions)
        {
          Initialize();
        }
      }
    }

    /// <summary>
    /// Значение отступа.
    /// </summary>
    public double Padding
    {
      get
      {
        return this._padding;
      }
      set
      {
        this._padding = value;
      }
    }

    /// <summary>
    /// Значение отступа размерной линии от выносной.
    /// </summary>
    public double ExPadding
    {
      get
      {
        return this._exPadding;
      }
      set
      {
        this._exPadding = value;
      }
    }

    /// <summary>
    /// Значение выступа за размерную линию.
    /// </summary>
    public double Protuberance
    {
      get
      {
        return this._protuberance;
      }
      set
      {
        this._protuberance = value;
      }
    }

    /// <summary>
    /// Значение длительности анимации размера.
    /// </summary>
    public Duration Duration
    {
      get
      {
        return this._duration;
      }
      set
      {
        this._duration = value;

        // This runs during construction, so _dimensions must already be assigned before Duration
        // is set there.
        foreach (DimensionBase dimension in _dimensions)
        {
          dimension.Duration = value;
        }

        foreach (FigureSegment figureSegment in _editedDimensionFigures)
        {
          figureSegment.Duration = value;
        }
      }
    }

    /// <summary>
    /// Значение функции управления анимацией размера.
    /// </summary>
    public IEasingFunction EasingFunction
    {
      get
      {
        return this._easingFunction;
      }
      set
      {
        this._easingFunction = value;

        foreach (DimensionBase dimension in Dimensions)
        {
          dimension.EasingFunction = value;
        }

        foreach (FigureSegment figureSegment in _editedDimensionFigures)
        {
          figureSegment.EasingFunction = value;
        }
      }
    }

    /// <summary>
    /// Последовательность меток размерных стрелок и переменных для размерной линии, размещаемых в панели.
    /// </summary>
    public ObservableDimensionCollection Dimensions
    {
      get
      {
        return this._dimensions;
      }
      private set
      {
        this._dimensions = value;
      }
    }

    /// <summary>
    /// Метки размерных стрелок и переменных для размерной линии, размещаемых в панели.
    /// </summary>
    /// <remarks>
    /// Свойства определяемых классов DimensionBase, Dimension, DiameterDimension и RadiusDimension;
    /// имя метки, сопоставляемое с размещаемыми в панеле элементами.
    /// </remarks>
    public ILookup<string, Geometry> Geometries
    {
      get
      {
        return this._geometries;
      }
      private set
      {
        this._geometries = value;
      }
    }

    /// <summary>
    /// Метки размерных стрелок и переменных для размерной линии, размещаемых в панели.
    /// </summary>
    /// <remarks>
    /// Определяет имя метки, размещаемой на окне, и объект, представляющий элемент, для размещения на панели.
    /// </remarks>
    public ILookup<string, ILabel> Labels
    {
      get
      {
        return this._labels;
      }
      private set
      {
        this._labels = value;
      }
    }

    #endregion Свойства

    /// <summary>
    /// Новый экземпляр класса BraveRex.Controls.Primitives.DimensionDrawer.
    /// </summary>
    /// <param name="duration">Показывает длительность анимации размера.</param>
    /// <param name="easingFunction">Показывает функцию управления анимацией размера.</param>
    /// <remarks>
    /// Длительность переходов между состояниями размерных линий задаётся конструктором в той же степени,
    /// что и для выносных линий. Функция интерполяции начальных и конечных значений размерной линии задаётся
    /// конструктором в той же степени, что и для выносных линий.
    /// </remarks>
    public DimensionDrawer(Duration duration = new Duration(), IEasingFunction easingFunction = null)
    {
      _hitTestPen = new Pen();
      _hitTestPen.Brush = Brushes.Transparent;
      _hitTestPen.StartLineCap = _hitTestPen.EndLineCap = PenLineCap.Flat;

      Dimensions = new ObservableDimensionCollection();
      EasingFunction = easingFunction;
      // Duration is assigned after EasingFunction and after the collection exists, because both
      // setters walk Dimensions and the edited extension lines. Reordering these lines above the
      // collection creation would dereference a null collection.
      Duration = duration;

      // The handler is attached after the initial animation settings are pushed, so only
      // dimensions added later receive Duration and EasingFunction through
      // UpdateDimensionsIndices.
      Dimensions.CollectionChanged += DimensionsOnCollectionChanged;

      _dimensionSegments = new List<IDimension>();

      // The flag is set through the field, not the property, so construction does not run
      // Initialize on an empty collection.
      _isNeedToInitializeDimensions = true;
    }

    #region Обработчики событий

    /// <summary>
    /// Событие изменения коллекции меток размерных стрелок и переменных для рамерной линии.
    /// </summary>
    /// <param name="sender">Объект, представляющий источник события.</param>
    /// <param name="notifyCollectionChangedEventArgs">Авргументы события.</param>
    private void DimensionsOnCollectionChanged(object sender,
                                               NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
    {
      switch (notifyCollectionChangedEventArgs.Action)
      {
        // Only Add is handled. Removed or replaced dimensions keep their old settings, and the
        // next Initialize or UpdateLayout sees the new contents.
        case NotifyCollectionChangedAction.Add:
          // With no NewItems, every dimension in the collection is refreshed instead of just the
          // added ones.
          if (notifyCollectionChangedEventArgs.NewItems == null)
          {
            UpdateDimensionsIndices(Dimensions);
          }
          else
          {
            UpdateDimensionsIndices(notifyCollectionChangedEventArgs.NewItems.OfType<DimensionBase>());
          }
          break;
      }
    }

    #endregion Обработчики событий

    #region Вспомогательный методы

    /// <summary>
    /// Передаёт размерам и их выносным линиям параметры анимации.
    /// </summary>
    /// <param name="dimensions">Последовательность размеров.</param>
    private void UpdateDimensionsIndices(IEnumerable<DimensionBase> dimensions)
    {
      foreach (DimensionBase dimension in dimensions)
      {
        dimension.Duration = Duration;
        dimension.EasingFunction = EasingFunction;

        var dimensionSegment = dimension as IDimension;
        if (dimensionSegment != null)
        {
          FigureSegment extensionLine1 = dimensionSegment.ExtensionLine1;
          if (extensionLine1 != null)
          {
            extensionLine1.Duration = Duration;
            extensionLine1.EasingFunction = EasingFunction;
          }

          FigureSegment extensionLine2 = dimensionSegment.ExtensionLine2;
          if (extensionLine2 != null)
          {
            extensionLine2.Duration = Duration;
            extensionLine2.EasingFunction = EasingFunction;
          }
        }
      }
    }

    /// <summary>
    /// Возвращает список отрезков размерных линий конкретного чертежа.
    /// </summary>
    /// <param name="dimensions">Размеры конкретного чертежа.</param>
    private static List<IDimension> GetDimensionSegments(ISet<DimensionBase> dimensions)
    {
      var result = new List<IDimension>(dimensions.Count);
      foreach (DimensionBase dimension in dimensions)
      {
        var dimensionSegment = dimension as IDimension;
        if (dimensionSegment != null)
        {
          result.Add(dimensionSegment);
        }
        else
        {
          var multiDimension = dimension as MultiDimension;
          if (multiDimension != null)
          {
            foreach (DimensionFigure figure in multiDimension.Figures)
            {
              result.AddRange(figure.Segments);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Смещает размерные линии, пересекающиеся с другими отрезками последовательности.
    /// </summary>
    /// <param name="dimensionSegments">
    /// Последовательность отрезков размерных линий.
    /// </param>
    /// <returns>
    /// Значение ложь показывает, что метод не обнаружил пересечения графических примитивов, истина -- наоборот.
    /// </returns>
    private bool PerformRedrawingDimensionFigures(List<IDimension> dimensionSegments)
    {
      bool result = false;
      // The hit-test stroke is 10% wider than Padding. With Padding 10 the pen is 11 wide, so
      // segments closer than roughly the padding count as colliding.
      _hitTestPen.Thickness = Padding*1.1;
      // Each segment is tested against every earlier segment in the list, and only the later one
      // of a pair is moved. List order therefore decides which segment yields, and the segment at
      // index 0 is never offset here.
      for (int i = 1; i < dimensionSegments.Count; i++)
      {
        IDimension dimensionSegment = dimensionSegments[i];
        for (int j = 0; j < i; j++)
        {
          switch (dimensionSegment.Geometry.StrokeContainsWithDetail(_hitTestPen,
                                                                                  dimensionSegments[j].Geometry))
          {
            // Full containment moves the segment by a whole Padding and a partial intersection by
            // half. One pair can trigger several offsets within a pass, once per earlier segment
            // it hits.
            case IntersectionDetail.FullyContains:
              DimensionSegmentHelper.Offset(dimensionSegment, Padding);
              result = true;
              break;
            case IntersectionDetail.Intersects:
              DimensionSegmentHelper.Offset(dimensionSegment, Padding/2);
              result = true;
              break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Изменяет отступ графических примитивов.
    /// </summary>
    /// <param name="scale">Показывает коэффициент, на который умножается отступ графического примитива.</param>
    public void ScalePadding(double scale)
    {
      foreach (FigureSegment editedDimensionFigure in _editedDimensionFigures)
      {
        // The redraw uses the scaled padding, while the geometry edits below still use the
        // unscaled Padding and always skip animation for dimensions.
        editedDimensionFigure.Redraw(Padding*scale);
      }

      foreach (DimensionBase dimension in Dimensions)
      {
        dimension.EditGeometries(Protuberance, Padding, true);
      }
      foreach (FigureSegment figure in _editedDimensionFigures)
      {
        figure.EditGeometries(Protuberance, ExPadding);
      }
    }

    /// <summary>
    /// Возвращает квадрат длины отрезка размерной линии.
    /// </summary>
    /// <param name="e">Отрезок размерной линии.</param>
    private static double GetSize(IDimension e)
    {
      return e.Vector.LengthSquared;
    }

    private static int CompareEditedDimensionFigureSize(IDimension e, IDimension o)
    {
      Vector dimensionLength = e.Vector;

      // The difference of squared lengths is rounded to a whole number. Differences between -0.5
      // and 0.5 compare as equal.
      return Math.Sign(Math.Round(dimensionLength.LengthSquared - o.Vector.LengthSquared));
    }

    private static int GetConnectionPointsCount(FigureSegment e)
    {
      return e.ConnectionPoints.Count;
    }

    private void CollectGeometries(KeyValuePair<string, Geometry> kvp)
    {
      _newGeometries.Add(kvp);
    }

    #endregion Вспомогательный методов

    #region Открытые методы

    /// <summary>
    /// Корректирует координаты графических примитивов в списке размеров.
    /// </summary>
    /// <param name="ProhibitAnibation">
    /// Если передаётся истина, то геометрии изменяются без анимации.
    /// </param>
    /// <remarks>
    /// Если какой-либо размер ещё не инициализирован, выполняется полная инициализация. Иначе выносные и размерные
    /// линии смещаются до тех пор, пока они не перестанут пересекаться (но не более 32 проходов), после чего
    /// геометрии размеров и выносных линий обновляются.
    /// </remarks>
    public void UpdateLayout(bool ProhibitAnibation = false)
    {
      // Any dimension that is not yet initialized forces a full Initialize, which rebuilds the
      // lookups. If isNeedToInitializeDimensions is false, that call returns at once and no layout
      // is done.
      if (Dimensions.Any(dimension => !dimension.IsInitialized))
      {
        Initialize();
        return;
      }

      foreach (FigureSegment figure in _editedDimensionFigures)
      {
        figure.ResetState();
      }

      // Sorting by squared length makes longer segments come later, so they are the ones shifted
      // away from shorter ones in PerformRedrawingDimensionFigures.
      _dimensionSegments.Sort(CompareEditedDimensionFigureSize);

      bool isChanged = true;
      int loopInvokeCount = 0;

      // The loop stops when one full pass reports no change, or after 32 passes, even if overlaps
      // remain. The geometry edits below run in both cases.
      while (isChanged && loopInvokeCount < 32)
      {
        isChanged = false;

        // Extension lines shared by more connection points are redrawn first.
        foreach (FigureSegment figureSegment in _editedDimensionFigures.OrderByDescending(GetConnectionPointsCount))
        {
          isChanged |= figureSegment.Redraw(Padding);
        }

        // Direct dimensions arrange their connection points before all dimensions rearrange them;
        // Initialize has no such step.
        foreach (DirectDimension dimension in Dimensions.OfType<DirectDimension>())
        {
          dimension.ArrangeConnectionPoints();
        }

        foreach (DimensionBase dimension in Dimensions)
        {
          isChanged |= dimension.RearrangeConnectionPoints(Padding, Protuberance);
        }

        foreach (DimensionBase dimension in Dimensions)
        {
          isChanged |= dimension.ResizeGeometries(Padding);
        }

        isChanged |= PerformRedrawingDimensionFigures(_dimensionSegments);

        loopInvokeCount++;
      }

      foreach (DimensionBase dimension in Dimensions)
      {
        // Geometries are edited only after the layout loop, so animations start from the settled
        // positions and not from intermediate passes.
        dimension.EditGeometries(Protuberance, Padding, ProhibitAnibation);
      }

      foreach (FigureSegment figure in _editedDimensionFigures)
      {
        figure.EditGeometries(Protuberance, ExPadding);
      }
    }

    /// <summary>
    /// Инициализирует выносные и размерные линии.
    /// </summary>
    /// <remarks>
    /// Совпадающие выносные линии размеров объединяются. Линии смещаются до тех пор, пока они не перестанут
    /// пересекаться (но не более 32 проходов). Затем формируются заново наборы геометрий и меток, сопоставленных
    /// своим ключам, и вызывается событие завершения инициализации.
    /// </remarks>
    public void Initialize()
    {
      if (!isNeedToInitializeDimensions)
      {
        return;
      }

      // Both collections are rebuilt from scratch, so extension lines from a previous
      // initialization are never merged with new ones.
      _newGeometries.Clear();
      _editedDimensionFigures.Clear();

      // Segments are processed from shortest to longest. The first segment to add an equal
      // extension line owns the shared instance, and later segments are redirected to it.
      foreach (IDimension dimension in Dimensions.OfType<IDimension>().OrderBy(GetSize))
      {
        dimension.InitializeDimensionSegment();

        // HashSet.Add returning false means an equal extension line is already registered. The
        // existing instance gains this connection point and replaces the segment's own line, so
        // shared lines are drawn once.
        if (dimension.ExtensionLine1 != null && !_editedDimensionFigures.Add(dimension.ExtensionLine1))
        {
          // SingleOrDefault relies on Equals matching exactly one registered line, which holds
          // because the set holds no duplicates under the same equality.
          FigureSegment extensionLine1 =
            _editedDimensionFigures.SingleOrDefault(figure => figure.Equals(dimension.ExtensionLine1));
          extensionLine1.ConnectionPoints.Add(dimension.ConnectionPoint1);
          dimension.ExtensionLine1 = extensionLine1;
        }

        if (dimension.ExtensionLine2 != null && !_editedDimensionFigures.Add(dimension.ExtensionLine2))
        {
          FigureSegment extensionLine2 =
            _editedDimensionFigures.SingleOrDefault(figure => figure.Equals(dimension.ExtensionLine2));
          extensionLine2.ConnectionPoints.Add(dimension.ConnectionPoint2);
          dimension.ExtensionLine2 = extensionLine2;
        }
      }

      foreach (FigureSegment editedDimensionFigure in _editedDimensionFigures)
      {
        editedDimensionFigure.InitializeFigure();
      }

      // This list also includes the segments inside MultiDimension figures, which the loop above
      // does not merge.
      _dimensionSegments = GetDimensionSegments(Dimensions);
      _dimensionSegments.Sort(CompareEditedDimensionFigureSize);

      bool isChanged = true;
      int loopInvokeCount = 0;
      while (isChanged && loopInvokeCount < 32)
      {
        isChanged = false;

        foreach (FigureSegment figureSegment in _editedDimensionFigures.OrderByDescending(GetConnectionPointsCount))
        {
          isChanged |= figureSegment.Redraw(Padding);
        }

        foreach (DimensionBase dimension in Dimensions)
        {
          isChanged |= dimension.RearrangeConnectionPoints(Padding, Protuberance);
        }

        foreach (DimensionBase dimension in Dimensions)
        {
          isChanged |= dimension.ResizeGeometries(Padding);
        }

        isChanged |= PerformRedrawingDimensionFigures(_dimensionSegments);

        loopInvokeCount++;
      }

      foreach (DimensionBase dimension in Dimensions)
      {
        // Dimension geometries are created before being collected, and extension-line geometries
        // follow, so in _newGeometries dimension entries precede extension-line entries.
        dimension.InitializeGeometries(Protuberance, Padding);
      }

      foreach (DimensionBase dimension in Dimensions)
      {
        dimension.Geometries.ToList().ForEach(CollectGeometries);
      }

      foreach (FigureSegment figure in _editedDimensionFigures)
      {
        figure.InitializeGeometries(Protuberance, ExPadding);
      }

      foreach (FigureSegment figure in _editedDimensionFigures)
      {
        foreach (KeyValuePair<string, Geometry> geometry in figure.Geometries)
        {
          _newGeometries.Add(geometry);
        }
      }

      // The lookups are replaced in whole only at the end, so readers see the previous sets until
      // initialization completes.
      Geometries = _newGeometries.GetGeometriesLookup();
      Labels = Dimensions.SelectMany(dimension => dimension.Labels).ToList().GetLabelsLookup();

      // Raised only after Geometries and Labels are assigned, so handlers can read the new
      // lookups.
      OnInitialized();
    }
    #endregion Открытые методы
  }
}
