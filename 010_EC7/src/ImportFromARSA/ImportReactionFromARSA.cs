/*
 * Reads support reactions through the RobotOM API for the nodes selected in a calculated model and
 * turns them into Load records; the class also works as a WPF ValidationRule for an integer range.
 * ImportDesignLoadsFromARSA is the entry point. It checks the selection, fits a line through the
 * first two selected nodes and keeps the supported nodes on that line. It then fills the list
 * through ImportCase, ImportSelectedCases or ImportSimpleCases, which share SetReactions and the
 * limit-state helpers and pass a running reference counter along. For strip connections the
 * per-node loads are rotated into a frame built from the support line, turned into reactions per
 * unit length, and reduced either to one averaged load or to up to three governing loads over
 * divisions of the line, as chosen by instance flags. Any exception inside the import clears the
 * list and is shown as a message instead of reaching the caller.
 */
using RobotOM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EC7.Models;

using MathNet.Numerics.LinearAlgebra.Double;
using System.Windows.Media.Media3D;

using EC7.MathT;
using GeoRobot;
using EC7.Views;

namespace EC7.ImportFromARSA
{
    public class ImportReactionFromARSA : ValidationRule
    {
        /// <summary>
        /// Inclusive bounds used by Validate. Both start at zero, so until they are set only text
        /// that parses to zero passes the range check.
        /// </summary>
        private int _minCount;
        private int _maxCount;

        public int MinCount
        {
            get { return _minCount; }
            set { _minCount = value; }
        }

        public int MaxCount
        {
            get { return _maxCount; }
            set { _maxCount = value; }
        }

        /// <summary>
        /// Text that int.TryParse cannot read, including a null value, gets the generic message
        /// before the range is checked. With MinCount 1 and MaxCount 10, "0" and "11" get the
        /// formatted range message and "5" passes.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int result;
            if (!int.TryParse((string)value, out result))
            {
                return new ValidationResult(false, "Invalid value.");
            }

            if (result < _minCount || result > _maxCount)
            {
                string errorMessage = string.Format(global::EC7.Properties.Resources.FormatException, _minCount, _maxCount);
                return new ValidationResult(false, errorMessage);
            }

            return new ValidationResult(true, null);
        }

        /// <summary>
        /// Selects the maximum reduction for strip imports. Setting it to true clears the average
        /// flag, but setting it to false leaves the other flag alone. Both can therefore be false,
        /// and the strip branch then returns an empty list.
        /// </summary>
        private bool _reactionClassValueMaximum;

        public bool ReactionClassValueMaximum
        {
            get { return _reactionClassValueMaximum; }
            set
            {
                if (_reactionClassValueMaximum == value)
                {
                    return;
                }

                _reactionClassValueMaximum = value;

                if (value)
                {
                    _reactionClassValueAverage = false;
                }
            }
        }

        /// <summary>
        /// Counterpart of ReactionClassValueMaximum: true clears the maximum flag. The strip import
        /// forces this flag to true when the load is not for the master, and through this setter
        /// that also turns the maximum flag off.
        /// </summary>
        private bool _reactionClassValueAverage;

        public bool ReactionClassValueAverage
        {
            get { return _reactionClassValueAverage; }
            set
            {
                if (_reactionClassValueAverage == value)
                {
                    return;
                }

                _reactionClassValueAverage = value;

                if (value)
                {
                    _reactionClassValueMaximum = false;
                }
            }
        }

        /// <summary>
        /// Length of each division used by the maximum reduction along the support line; it starts
        /// at 1.0.
        /// </summary>
        private double _lengthDivision;

        public double lengthDivision
        {
            get
            {
                return _lengthDivision;
            }
            set
            {
                if (_lengthDivision == value)
                {
                    return;
                }

                // Negative input is replaced by 1, and anything above the accumulated _totalLength
                // is capped to it. With _totalLength 5, setting 7 stores 5 and setting -2 stores
                // 1.
                if (value < 0)
                {
                    _lengthDivision = 1D;
                }
                else if (value > _totalLength)
                {
                    _lengthDivision = _totalLength;
                }
                else
                {
                    _lengthDivision = value;
                }
            }
        }

        /// <summary>
        /// _tolerance is the bound below which every reaction component counts as zero in the
        /// import helpers. _unitFactor divides raw reactions in SetReactions. _totalLength adds up
        /// the distances between consecutive supports in the strip branch and also caps
        /// lengthDivision.
        /// </summary>
        private double _tolerance;
        private double _unitFactor;
        private double _totalLength;

        /// <summary>
        /// A unit factor of 1 keeps reactions in the units the model returns. The tolerance of
        /// 1E-06 is the zero test for reactions.
        /// </summary>
        public ImportReactionFromARSA()
        {
            _lengthDivision = 1.0;
            _tolerance = 1E-06;
            _unitFactor = 1.0;
        }

        /// <summary>
        /// Imports the design load from ARSA.
        /// </summary>
        /// <param name="IsLoadCases">True if load cases should be imported.</param>
        /// <param name="IsCombination">True if combination cases should be imported.</param>
        /// <param name="caseImportedFromInARSA">The case imported from inARSA.</param>
        /// <param name="IsDesignLoadInMaster">True if design load in master should be imported.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <returns>Collection of Load.</returns>
        public ObservableCollection<Models.Load> ImportDesignLoadsFromARSA(bool IsLoadCases, bool IsCombination, CaseImportedFromInARSA caseImportedFromInARSA, bool IsDesignLoadInMaster, EConnectionType connectionType)

        {
            // The catch clears this list on any failure. It is also the value returned at the end
            // whenever a branch does not return earlier.
            var loadList = new ObservableCollection<Models.Load>();

            try
            {
                //Este contador de casos de carga es el que especifica el derecho de la columna Ref. en el grupo de cargas.
                //El nombre del grupo de carga se coge de la suma de la referencia y el nombre de la hipótesis.
                int countCaseLoad = 1;

                // The manager is disposed when the block ends, which is after the whole import,
                // including any modal window shown for strips.
                using (var Geo = RobotGeoManager.GetThis)
                {
                    IRobotApplication RobotAPP = Geo.RobotGeoAplication;

                    //Comprueba si el modelo ARSA ha sido calculado previamente, en caso contrario devolverá una excepción.
                    if (!RobotAPP.Project.Structure.IsCalcModelGenerated)
                    {
                        throw new Exception(global::EC7.Properties.Resources.NotCalculatedModelInARSA);
                    }

                    IRobotReactionServer Reactions = RobotAPP.Project.Structure.Results.Nodes.Reactions;

                    // Node selection in the model. An empty selection aborts the import. Several
                    // nodes only trigger a warning when importing a master design load for a
                    // non-strip connection, and the non-strip path rejects them later.
                    RobotSelection selection = RobotAPP.Project.Structure.Selections.Get(IRobotObjectType.I_OT_NODE);

                    if (selection.Count == 0)
                    {
                        throw new Exception(global::EC7.Properties.Resources.NoSelection);
                    }
                    else if (selection.Count > 1)
                    {
                        if (IsDesignLoadInMaster && connectionType != EConnectionType.Strip)
                        {
                            MessageBox.Show(global::EC7.Properties.Resources.MoreThanOneSupport, global::EC7.Properties.Resources.ImportFromARSA, MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }

                    // listaFiltrada is reused as the coordinate triple for each node.
                    // pointsWithReactions keeps supported nodes in selection order.
                    // DistanceFromTheFirstPoint starts at 0 so it ends up holding one cumulative
                    // distance for each sorted support.
                    List<double> listaFiltrada = new List<double>();
                    List<PointsWithReaction> pointsWithReactions = new List<PointsWithReaction>();
                    List<PointsWithReaction> reorderedWithReactions = new List<PointsWithReaction>();
                    List<PointsWithReaction> averageReactions = new List<PointsWithReaction>();
                    List<double> DistanceFromTheFirstPoint = new List<double>();
                    DistanceFromTheFirstPoint.Add(0);

                    // The reference line is built only from the first two selected nodes. With a
                    // single selected node, the second point keeps its zero coordinates.
                    ParametricLineEquation3D parametricLineEquation = new ParametricLineEquation3D();
                    double X1, Y1, Z1, X2, Y2, Z2;
                    X1 = Y1 = Z1 = X2 = Y2 = Z2 = 0;
                    for (int i = 1; i <= selection.Count && i < 3; i++)
                    {
                        int currentNode = selection.Get(i);
                        var eachSelection = RobotAPP.Project.Structure.Nodes.Get(currentNode) as IRobotNode;

                        if (i == 1)
                        {
                            X1 = eachSelection.X;
                            Y1 = eachSelection.Y;
                            Z1 = eachSelection.Z;
                        }
                        else
                        {
                            X2 = eachSelection.X;
                            Y2 = eachSelection.Y;
                            Z2 = eachSelection.Z;
                        }

                    }
                    parametricLineEquation.SetParametricEquation(X1, Y1, Z1, X2, Y2, Z2);

                    bool? check = false;
                    // Nodes without a calculated support are skipped. Every supported node must
                    // lie on the reference line, otherwise the import aborts. Supported points
                    // start with zero reactions, which the strip branch fills in later.
                    for (int i = 1; i <= selection.Count; i++)
                    {
                        int currentNode = selection.Get(i);
                        var eachSelection = RobotAPP.Project.Structure.Nodes.Get(currentNode) as IRobotNode;

                        listaFiltrada.Clear();

                        listaFiltrada.Add(eachSelection.X);
                        listaFiltrada.Add(eachSelection.Y);
                        listaFiltrada.Add(eachSelection.Z);

                        if (!eachSelection.HasCalcSupport)
                        {
                            continue;
                        }
                        else
                        {
                            check = parametricLineEquation.CheckPointIsOnLine(listaFiltrada);
                            if (check != true)
                            {
                                throw new Exception(global::EC7.Properties.Resources.NoSelection);

                            }

                            PointsWithReaction pointWithReaction = new PointsWithReaction();

                            pointWithReaction.X = eachSelection.X;
                            pointWithReaction.Y = eachSelection.Y;
                            pointWithReaction.Z = eachSelection.Z;

                            pointWithReaction.MxA = 0;
                            pointWithReaction.VA = 0;
                            pointWithReaction.HyA = 0;

                            pointsWithReactions.Add(pointWithReaction);

                        }
                    }

                    // Supports are sorted along the first axis in which the first and last
                    // supports differ, checking X, then Y, then Z. For supports at (0,0,0),
                    // (0,4,0) and (0,2,0) the X values match, so they are ordered by Y as 0, 2, 4.
                    if (pointsWithReactions.Count != 0)
                    {
                        if (pointsWithReactions[0].X != pointsWithReactions[pointsWithReactions.Count - 1].X)
                        {
                            reorderedWithReactions = pointsWithReactions.OrderBy(a => a.X).ToList();
                        }
                        else if (pointsWithReactions[0].Y != pointsWithReactions[pointsWithReactions.Count - 1].Y)
                        {
                            reorderedWithReactions = pointsWithReactions.OrderBy(a => a.Y).ToList();
                        }
                        else
                        {
                            reorderedWithReactions = pointsWithReactions.OrderBy(a => a.Z).ToList();
                        }
                    }

                    // Master design loads and strips import every selected node with all cases or
                    // with the selected cases. Otherwise only one node is allowed and its simple
                    // cases are imported.
                    if (IsDesignLoadInMaster || connectionType == EConnectionType.Strip)
                    {
                        //Aquí se importan todos los resultados de reacción por cada caso de carga.
                        RobotCaseCollection cases = RobotAPP.Project.Structure.Cases.GetAll();

                        // More than 150 cases only produces a warning; the import continues.
                        if (cases.Count > 150)
                        {
                            MessageBox.Show(global::EC7.Properties.Resources.MoreThan150Cases, global::EC7.Properties.Resources.ImportFromARSA, MessageBoxButton.OK, MessageBoxImage.Warning);
                        }

                        for (int j = 1; j <= selection.Count; j++)
                        {
                            int currentNode = selection.Get(j);
                            var node = RobotAPP.Project.Structure.Nodes.Get(currentNode) as IRobotNode;

                            // Without braces, the for loop is the whole if body. Loads end up
                            // grouped node after node. For each case index, combinations are tried
                            // before load cases. ImportCase filters by case type, so a given case
                            // passes at most one of the two calls.
                            if (caseImportedFromInARSA == CaseImportedFromInARSA.AllCases)
                                for (int i = 1; i <= cases.Count; i++)
                                {
                                    if (IsCombination)
                                    {
                                        countCaseLoad =
                                            ImportCase(loadList, countCaseLoad, RobotAPP, node, i, true);
                                    }

                                    if (IsLoadCases)
                                    {
                                        countCaseLoad =
                                            ImportCase(loadList, countCaseLoad, RobotAPP, node, i,
                                                false);
                                    }
                                }
                            else
                            {
                                // For strips that are not a master design load, selected cases
                                // take the nature of each case as their limit state. For master
                                // design loads they take ULS.
                                countCaseLoad =
                                    ImportSelectedCases(loadList, countCaseLoad, RobotAPP, node,
                                        !IsDesignLoadInMaster);
                            }

                        }



                    }
                    else
                    {
                        // ImportSimpleCases reads only the first selected node, so more than one
                        // selected node is refused here.
                        if (selection.Count > 1)
                        {
                            throw new Exception(global::EC7.Properties.Resources.ManySupportCombinationImposible);
                        }

                        countCaseLoad = ImportSimpleCases(loadList, countCaseLoad, RobotAPP, selection);
                    }

                    //Comprobando si se ha estado importando para un muro pantalla.
                    if (connectionType == EConnectionType.Strip)
                    {
                        // The strip frame needs at least two supported nodes. With fewer, indexing
                        // pointsWithReactions throws and the catch reports the message.
                        Vector3D versorZ = new Vector3D();
                        Vector3D auxilyaryZ = new Vector3D();
                        DenseMatrix versorDetMatrix = new DenseMatrix(3);

                        Vector3D vectorX = new Vector3D();
                        Vector3D vectorAuxiliary = new Vector3D();

                        // vectorX runs from the first to the second supported node in selection
                        // order, not in sorted order.
                        vectorX.X = pointsWithReactions[1].X - pointsWithReactions[0].X;
                        vectorX.Y = pointsWithReactions[1].Y - pointsWithReactions[0].Y;
                        vectorX.Z = pointsWithReactions[1].Z - pointsWithReactions[0].Z;

                        // vectorAuxiliary subtracts a point from itself and adds 1 to Z, so it is
                        // always (0, 0, 1), the global vertical.
                        vectorAuxiliary.X = pointsWithReactions[1].X - pointsWithReactions[1].X;
                        vectorAuxiliary.Y = pointsWithReactions[1].Y - pointsWithReactions[1].Y;
                        vectorAuxiliary.Z = pointsWithReactions[1].Z - pointsWithReactions[1].Z + 1;

                        // versorZ is the unit direction of the support line and auxilyaryZ is the
                        // unit vertical.
                        versorZ = VersorCoordinates(vectorX);
                        auxilyaryZ = VersorCoordinates(vectorAuxiliary);

                        // The first row of the matrix is zero, and rows 1 and 2 hold the two
                        // vectors. Each DeterminationOfVersor call takes the 2x2 minor of those
                        // rows with one column dropped. The middle minor changes sign, so each
                        // vector is the cross product of the two rows.
                        FillVersorMatrix(versorZ, auxilyaryZ, versorDetMatrix);


                        // versorY is versorZ crossed with the vertical, and versorX is versorY
                        // crossed with versorZ. For a line along global X, versorZ = (1,0,0) gives
                        // versorY = (0,-1,0) and then versorX = (0,0,1).
                        Vector3D versorY = new Vector3D();
                        versorY.X = (double)DeterminationOfVersor(versorDetMatrix, 0);
                        versorY.Y = -(double)DeterminationOfVersor(versorDetMatrix, 1);
                        versorY.Z = (double)DeterminationOfVersor(versorDetMatrix, 2);

                        FillVersorMatrix(versorY, versorZ, versorDetMatrix);
                        Vector3D versorX = new Vector3D();
                        versorX.X = (double)DeterminationOfVersor(versorDetMatrix, 0);
                        versorX.Y = -(double)DeterminationOfVersor(versorDetMatrix, 1);
                        versorX.Z = (double)DeterminationOfVersor(versorDetMatrix, 2);

                        // The loads came node after node, each node's cases together, so only the
                        // first case of each node stays: one load for each point, as the strip
                        // keeps a single case.
                        int casesPerNode = loadList.Count / pointsWithReactions.Count;
                        for (int i = loadList.Count - 1; i > 0; i--)
                            if (i % casesPerNode != 0) loadList.RemoveAt(i);

                        // Each remaining load i is rotated in place. Its VA, HyA and MxA are then
                        // copied to the support point at the same position in selection order, so
                        // the reduction below works on the rotated values.
                        for (int i = 0; i < pointsWithReactions.Count; i++)
                        {
                            MultiplicationByLocalVersors(loadList, versorZ, versorY, versorX, i);
                            pointsWithReactions[i].VA = loadList[i].VA;
                            pointsWithReactions[i].HyA = loadList[i].HyA;
                            pointsWithReactions[i].MxA = loadList[i].MxA;
                        }

                        List<double> reactionsDivision = new List<double>();
                        List<double> weightedAverage = new List<double>();

                        // Walks the supports in sorted order, storing each span length, the
                        // running distance from the first support and the total length. Supports
                        // at 0, 2 and 4 along Y give spans 2 and 2, distances 0, 2 and 4, and 4
                        // added to _totalLength.
                        for (int i = 1; i < reorderedWithReactions.Count; i++)
                        {
                            double val = (double)Math.Sqrt(Math.Pow(reorderedWithReactions[i].X - reorderedWithReactions[i - 1].X, 2) +
                                Math.Pow(reorderedWithReactions[i].Y - reorderedWithReactions[i - 1].Y, 2) +
                                Math.Pow(reorderedWithReactions[i].Z - reorderedWithReactions[i - 1].Z, 2));

                            reactionsDivision.Add(val);
                            DistanceFromTheFirstPoint.Add(DistanceFromTheFirstPoint.Last() + val);
                            _totalLength += val;
                        }

                        if (IsDesignLoadInMaster)
                        {
                            // ShowDialog blocks until the window closes. The window receives this
                            // instance, and the flags and lengthDivision read afterwards are
                            // whatever this instance holds at that point.
                            ImportReactionWindow loadReaction = new ImportReactionWindow(this);
                            loadReaction.ShowDialog();
                        }
                        else
                        {
                            ReactionClassValueAverage = true;
                        }

                        // Builds the tributary length of each support: half the first span, half
                        // of each pair of neighbouring spans, and half the last span. Spans [2, 3]
                        // give [1, 2.5, 1.5], and a single span of 4 gives [2, 2], so the list has
                        // one more entry than reactionsDivision.
                        for (int i = 0; i < reactionsDivision.Count; i++)
                        {
                            if (i == 0)
                            {
                                weightedAverage.Add(reactionsDivision[i] / 2);
                                if (reactionsDivision.Count > 1)
                                {
                                    weightedAverage.Add(reactionsDivision[i + 1] / 2 + reactionsDivision[i] / 2);
                                }
                                else
                                {
                                    weightedAverage.Add(reactionsDivision[i] / 2);
                                }

                                continue;
                            }

                            if (i == reactionsDivision.Count - 1)
                            {
                                weightedAverage.Add(reactionsDivision[i] / 2);
                                continue;
                            }


                            weightedAverage.Add(reactionsDivision[i + 1] / 2 + reactionsDivision[i] / 2);
                        }

                        // averageReactions sorts the same PointsWithReaction objects held by
                        // pointsWithReactions. The division below therefore changes the values
                        // seen through both lists.
                        if (pointsWithReactions[0].X != pointsWithReactions[pointsWithReactions.Count - 1].X)
                        {
                            averageReactions = pointsWithReactions.OrderBy(a => a.X).ToList();
                        }
                        else if (pointsWithReactions[0].Y != pointsWithReactions[pointsWithReactions.Count - 1].Y)
                        {
                            averageReactions = pointsWithReactions.OrderBy(a => a.Y).ToList();
                        }
                        else
                        {
                            averageReactions = pointsWithReactions.OrderBy(a => a.Z).ToList();
                        }


                        // Turns each support reaction into a value per unit length by dividing it
                        // by its tributary length. A VA of 10 with a tributary length of 2.5
                        // becomes 4.
                        for (int i = 0; i < weightedAverage.Count; i++)
                        {
                            averageReactions[i].VA = averageReactions[i].VA / weightedAverage[i];
                            averageReactions[i].HyA = averageReactions[i].HyA / weightedAverage[i];
                            averageReactions[i].MxA = averageReactions[i].MxA / weightedAverage[i];
                        }



                        // Average mode integrates the per-length values with the trapezoid rule
                        // over each span, divides by the total length and rounds to one decimal.
                        // With values 10 and 20 over a single span of 2, VA = (10+20)/2·2/2 = 15.
                        if (ReactionClassValueAverage)
                        {
                            double VA = 0, HyA = 0, MxA = 0;
                            int closing = 1;
                            for (int i = 0; i < reactionsDivision.Count; i++)
                            {
                                VA += (averageReactions[i].VA + averageReactions[i + 1].VA) / 2 * reactionsDivision[i];
                                HyA += (averageReactions[i].HyA + averageReactions[i + 1].HyA) / 2 * reactionsDivision[i];
                                MxA += (averageReactions[i].MxA + averageReactions[i + 1].MxA) / 2 * reactionsDivision[i];
                            }

                            VA = Math.Round(VA / _totalLength, 1);
                            HyA = Math.Round(HyA / _totalLength, 1);
                            MxA = Math.Round(MxA / _totalLength, 1);

                            // Only the first load of the list is kept and it receives the averaged
                            // values. Its other fields keep what the rotation gave that load.
                            while (closing < loadList.Count)
                            {
                                loadList.RemoveAt(loadList.Count - 1);
                            }
                            loadList[loadList.Count - 1].VA = VA;
                            loadList[loadList.Count - 1].HyA = HyA;
                            loadList[loadList.Count - 1].MxA = MxA;

                            return loadList;

                        }
                        else if (ReactionClassValueMaximum)
                        {
                            // Maximum mode samples the per-length values along the line using
                            // linear splines over the cumulative distances from the first support.
                            List<double> aux1 = new List<double>();
                            List<double> aux2 = new List<double>();
                            List<double> aux3 = new List<double>();
                            List<ReactionOnDistance> pointReactionOnDistance = new List<ReactionOnDistance>();
                            for (int i = 0; i < averageReactions.Count(); i++)
                            {
                                aux1.Add(averageReactions[i].VA);
                                aux2.Add(averageReactions[i].HyA);
                                aux3.Add(averageReactions[i].MxA);
                            }

                            var reactionVA =
                                MathNet.Numerics.Interpolation.LinearSpline.Interpolate(DistanceFromTheFirstPoint,
                                    aux1);
                            var reactionHyA =
                                MathNet.Numerics.Interpolation.LinearSpline.Interpolate(DistanceFromTheFirstPoint,
                                    aux2);
                            var reactionMxA =
                                MathNet.Numerics.Interpolation.LinearSpline.Interpolate(DistanceFromTheFirstPoint,
                                    aux3);

                            // The line is cut into whole divisions of lengthDivision plus a
                            // remainder, and each division takes the mean of the spline values at
                            // its two ends. A total of 5 with divisions of 2 gives two whole
                            // divisions, [0,2] and [2,4], and a remainder of 1 covering [4,5].
                            double divisionNumber = _totalLength / lengthDivision;
                            double diferenceOfDivision = _totalLength - (int)divisionNumber * lengthDivision;
                            // ReactionOnDistance is a struct, so each Add stores a copy. Reusing
                            // this one variable therefore does not change entries already added.
                            ReactionOnDistance reactionOnDivision = new ReactionOnDistance();


                            for (int i = 0; i < (int)divisionNumber; i++)
                            {
                                reactionOnDivision.VA =
                                    0.5 * (reactionVA.Interpolate(i * lengthDivision) +
                                           reactionVA.Interpolate(i * lengthDivision + lengthDivision));
                                reactionOnDivision.HyA =
                                    0.5 * (reactionHyA.Interpolate(i * lengthDivision) +
                                           reactionHyA.Interpolate(i * lengthDivision + lengthDivision));
                                reactionOnDivision.MxA =
                                    0.5 * (reactionMxA.Interpolate(i * lengthDivision) +
                                           reactionMxA.Interpolate(i * lengthDivision + lengthDivision));

                                pointReactionOnDistance.Add(reactionOnDivision);
                            }

                            // The last entry covers the remainder, from _totalLength minus the
                            // remainder up to _totalLength. When the length divides evenly, both
                            // ends are _totalLength.
                            reactionOnDivision.VA =
                                0.5 * (reactionVA.Interpolate(_totalLength) +
                                       reactionVA.Interpolate(
                                           _totalLength - diferenceOfDivision));
                            reactionOnDivision.HyA =
                                0.5 * (reactionHyA.Interpolate(_totalLength) +
                                       reactionHyA.Interpolate(
                                           _totalLength - diferenceOfDivision));
                            reactionOnDivision.MxA =
                                0.5 * (reactionMxA.Interpolate(_totalLength) +
                                       reactionMxA.Interpolate(
                                           _totalLength - diferenceOfDivision));

                            pointReactionOnDistance.Add(reactionOnDivision);

                            // For each component, the descending sort puts the largest value first
                            // and the smallest last. The one with the larger absolute value wins,
                            // and on a tie the smallest is taken. VA values of 3 and -5 select the
                            // entry holding -5.
                            ReactionOnDistance maxReaA =
                                (from a in pointReactionOnDistance orderby a.VA descending select a).First();
                            ReactionOnDistance minReaA =
                                (from a in pointReactionOnDistance orderby a.VA descending select a).Last();
                            ReactionOnDistance reacA = Math.Abs(maxReaA.VA) > Math.Abs(minReaA.VA)
                                ? maxReaA
                                : minReaA;

                            ReactionOnDistance maxReaHyA = (from a in pointReactionOnDistance
                                                            orderby a.HyA descending
                                                            select a).First();
                            ReactionOnDistance minReaHyA = (from a in pointReactionOnDistance
                                                            orderby a.HyA descending
                                                            select a).Last();
                            ReactionOnDistance reacHyA = Math.Abs(maxReaHyA.HyA) > Math.Abs(minReaHyA.HyA)
                                ? maxReaHyA
                                : minReaHyA;

                            ReactionOnDistance maxReaMxA =
                                (from a in pointReactionOnDistance orderby a.MxA descending select a).First();
                            ReactionOnDistance minReaMxA =
                                (from a in pointReactionOnDistance orderby a.MxA descending select a).Last();
                            ReactionOnDistance reacMxA = Math.Abs(maxReaMxA.MxA) > Math.Abs(minReaMxA.MxA)
                                ? maxReaMxA
                                : minReaMxA;

                            // The list is replaced by the governing entries for VA, HyA and MxA,
                            // in that order. Each one is a whole division result with all three of
                            // its fields, not a mix of components.
                            pointReactionOnDistance.Clear();
                            pointReactionOnDistance.Add(reacA);
                            pointReactionOnDistance.Add(reacHyA);
                            pointReactionOnDistance.Add(reacMxA);

                            // Removes later entries equal to the first, where struct equality
                            // compares all three fields. If the two that remain are also equal,
                            // the last is dropped, so only distinct entries are left.
                            int deleteCount = 1;
                            while (deleteCount < pointReactionOnDistance.Count)
                            {
                                if (pointReactionOnDistance[0].Equals(pointReactionOnDistance[deleteCount]))
                                {
                                    pointReactionOnDistance.RemoveAt(deleteCount);
                                    continue;
                                }

                                deleteCount++;
                            }

                            if (pointReactionOnDistance.Count == 3 && pointReactionOnDistance[1].Equals(pointReactionOnDistance[2]))
                            {
                                pointReactionOnDistance.RemoveAt(2);
                            }

                            // loadList is trimmed from the end to as many loads as there are
                            // distinct governing entries. SetTheLoad then overwrites their VA, HyA
                            // and MxA in order.
                            while (pointReactionOnDistance.Count < loadList.Count)
                            {
                                loadList.RemoveAt(loadList.Count - 1);
                            }

                            SetTheLoad(loadList, pointReactionOnDistance);

                            return loadList;
                        }

                        // Reached when neither reduction flag is set; the strip import then
                        // returns no loads.
                        loadList.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                loadList.Clear();
                MessageBox.Show(e.Message, global::EC7.Properties.Resources.NotImported, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            return loadList;
        }


        /// <summary>
        /// Reads only the first selected node and walks every case by index. It keeps simple cases
        /// whose names contain neither '+' nor '-' and that have exactly one component. Each kept
        /// case adds one load named after the case, and the returned counter is one past the last
        /// number used.
        /// </summary>
        private int ImportSimpleCases(ObservableCollection<Models.Load> loadList, int countCaseLoad,
            IRobotApplication RobotAPP, RobotSelection selection)
        {
            int currentNode = selection.Get(1);
            IRobotNode node = RobotAPP.Project.Structure.Nodes.Get(currentNode) as IRobotNode;
            IRobotCaseCollection cases = RobotAPP.Project.Structure.Cases.GetAll();

            for (int i = 1; i <= cases.Count; i++)
            {
                IRobotCase eachCase = RobotAPP.Project.Structure.Cases.Get(i) as IRobotCase;
                if (eachCase != null)
                    if (eachCase.Type == IRobotCaseType.I_CT_SIMPLE &&
                        !eachCase.Name.Contains('+') && !eachCase.Name.Contains('-') &&
                        RobotAPP.Project.Structure.Cases.GetCmpntCount(i) == 1)
                    {
                        // Component 1 of the case is read for this node.
                        RobotReactionData reaction = RobotAPP.Project.Structure.Results.Nodes.Reactions.ValueEx(node.Number, i, 1);
                        Models.Load load = new

                            Models.Load(eachCase.Name, eachCase.Name, countCaseLoad, 0, false);

                        // The limit state comes from the case nature, and DesignCasesLoads is set
                        // to false before SetLimitStateReport, so the report takes the nature
                        // text.
                        SetLimitStateFromNature(eachCase, load);

                        load.DesignCasesLoads = false;

                        SetLimitStateReport(load);

                        load.IsUse = true;

                        SetReactions(reaction, load);

                        // A case whose five reaction components are all within _tolerance of zero
                        // aborts the whole import instead of being skipped.
                        if (Math.Abs(load.HxA) <= _tolerance &&
                            Math.Abs(load.HyA) <= _tolerance &&
                            Math.Abs(load.MyA) <= _tolerance &&
                            Math.Abs(load.MxA) <= _tolerance &&
                            Math.Abs(load.VA) <= _tolerance)
                        {
                            throw new Exception(global::EC7.Properties.Resources.NoSelection);
                        }


                        loadList.Add(load);

                        countCaseLoad++;
                    }
            }

            return countCaseLoad;
        }

        /// <summary>
        /// Divides each reaction by _unitFactor and rounds to two decimals. FX, FY, MY and MX
        /// change sign, while FZ keeps it. With a unit factor of 1, FX = 10.256 gives HxA = -10.26
        /// and FZ = 10.256 gives VA = 10.26.
        /// </summary>
        private void SetReactions(RobotReactionData reaction, Models.Load load)
        {
            load.HxA = -Math.Round(reaction.FX / _unitFactor, 2);
            load.HyA = -Math.Round(reaction.FY / _unitFactor, 2);
            load.MyA = -Math.Round(reaction.MY / _unitFactor, 2);
            load.MxA = -Math.Round(reaction.MX / _unitFactor, 2);
            load.VA = Math.Round(reaction.FZ / _unitFactor, 2);
        }

        /// <summary>
        /// Design loads get the ULS or SLS text and case loads get the nature text; the other text
        /// stays empty. A design load with a nature limit state, or a case load with ULS or SLS,
        /// therefore gets an empty report.
        /// </summary>
        private void SetLimitStateReport(Models.Load load)
        {
            string designReport = "";
            string natureReport = "";

            Models.ELimiteStateNature natureCase = load.LimiteState;

            switch (natureCase)
            {
                case ELimiteStateNature.ULS:
                    designReport = Properties.Resources.ULS;
                    break;
                case ELimiteStateNature.SLS:
                    designReport = Properties.Resources.SLS;
                    break;
                case ELimiteStateNature.DeadLoads:
                    natureReport = Properties.Resources.DeadName;
                    break;
                case ELimiteStateNature.LifeLoads:
                    natureReport = Properties.Resources.LifeName;
                    break;
                case ELimiteStateNature.WindLoads:
                    natureReport = Properties.Resources.WindName;
                    break;
                case ELimiteStateNature.SnowLoads:
                    natureReport = Properties.Resources.SnowName;
                    break;
            }

            load.LimitStateReport = load.DesignCasesLoads ? designReport : natureReport;
        }

        /// <summary>
        /// Snow, wind and permanent natures map to their own states. Temperature, exploitation and
        /// every other nature map to LifeLoads.
        /// </summary>
        private void SetLimitStateFromNature(IRobotCase eachCase, Models.Load load)
        {
            switch (eachCase.Nature)
            {
                case IRobotCaseNature.I_CN_SNOW:
                    load.LimiteState = Models.ELimiteStateNature.SnowLoads;
                    return;
                case IRobotCaseNature.I_CN_TEMPERATURE:
                    load.LimiteState = Models.ELimiteStateNature.LifeLoads;
                    return;
                case IRobotCaseNature.I_CN_WIND:
                    load.LimiteState = Models.ELimiteStateNature.WindLoads;
                    return;
                case IRobotCaseNature.I_CN_EXPLOATATION:
                    load.LimiteState = Models.ELimiteStateNature.LifeLoads;
                    return;
                case IRobotCaseNature.I_CN_PERMANENT:
                    load.LimiteState = Models.ELimiteStateNature.DeadLoads;
                    return;
                default:
                    load.LimiteState = Models.ELimiteStateNature.LifeLoads;
                    return;
            }
        }

        /// <summary>
        /// Uses the cases selected in the model rather than all cases and imports every component
        /// of each; a case reporting zero components adds no load. Names take the form number-name,
        /// so case 3 named G gives "3-G". The returned counter is one past the last number used.
        /// </summary>
        private int ImportSelectedCases(ObservableCollection<Models.Load> loadList, int countCaseLoad, IRobotApplication RobotAPP, IRobotNode node, bool design = false)
        {
            RobotSelection selection = RobotAPP.Project.Structure.Selections.Get(IRobotObjectType.I_OT_CASE);
            IRobotCaseCollection cases = RobotAPP.Project.Structure.Cases.GetMany(selection);

            // Each selected case is imported once.
            for (int i = 1; i <= cases.Count; i++)
            {
                var Case = cases.Get(i) as IRobotCase;
                int currentCase = Case.Number;

                int count = RobotAPP.Project.Structure.Cases.GetCmpntCount(currentCase);
                for (int k = 1; k <= count; k++)
                {
                    RobotReactionData load = RobotAPP.Project.Structure.Results.Nodes.Reactions.ValueEx(node.Number, currentCase, k);

                    bool check1 = false;
                    var load1 = check1 ? new Models.Load(currentCase.ToString() + "-" + Case.Name, Properties.Resources.SLS, countCaseLoad, 0, false) : new Models.Load(currentCase.ToString() + "-" + Case.Name, Properties.Resources.ULS, countCaseLoad, 0, false);
                    load1.DesignCasesLoads = true;
                    load1.IsUse = true;

                    SetReactions(load, load1);

                    if (Math.Abs(load1.HxA) <= _tolerance &&
                    Math.Abs(load1.HyA) <= _tolerance &&
                    Math.Abs(load1.MyA) <= _tolerance &&
                    Math.Abs(load1.MxA) <= _tolerance &&
                    Math.Abs(load1.VA) <= _tolerance)
                    {
                        throw new Exception(global::EC7.Properties.Resources.NoSelection);
                    }

                    // design chooses between the nature of the case and the design limit state.
                    // With check1 false, the design state is ULS.
                    if (design)
                    {
                        SetLimitStateFromNature(Case, load1);
                    }
                    else
                    {
                        SetDesignLimitState(check1, load1);
                    }

                    loadList.Add(load1);

                    countCaseLoad++;
                }
            }
            return countCaseLoad;
        }

        private static void SetDesignLimitState(bool isServiceability, Models.Load load1)
        {
            load1.LimiteState = isServiceability ? ELimiteStateNature.SLS : ELimiteStateNature.ULS;
        }

        /// <summary>
        /// Fetches the case collection again on every call and takes the case at 1-based position
        /// i, so the caller's index must be within cases.Count.
        /// </summary>
        private int ImportCase(ObservableCollection<Models.Load> loadList, int countCaseLoad,
            IRobotApplication RobotAPP, IRobotNode node, int i, bool showOnlyCombinationCode)
        {
            RobotCaseCollection cases = RobotAPP.Project.Structure.Cases.GetAll();
            IRobotCase Case = cases.Get(i) as IRobotCase;
            int currentCase = Case.Number;
            //Comprueba que la hipótesis sea de combinación normativa o de combinación y además elimina las
            //combinaciones automáticas que se calculan con coeficientes positivos y negativos del mismo caso de carga.
            bool check = showOnlyCombinationCode ? (Case.Type == IRobotCaseType.I_CT_CODE_COMBINATION
                                                    || Case.Type == IRobotCaseType.I_CT_COMBINATION) &&
                                                    !Case.Name.Contains('+') && !Case.Name.Contains('-')
                                                    : Case.Type == IRobotCaseType.I_CT_SIMPLE &&
                                                    !Case.Name.Contains('+') && !Case.Name.Contains('-');

            if (check)
            {
                // A component count of zero is raised to one, so such a case still reads component
                // 1 and adds one load.
                int count = RobotAPP.Project.Structure.Cases.GetCmpntCount(currentCase) > 0 ? RobotAPP.Project.Structure.Cases.GetCmpntCount(currentCase) : 1;

                for (int k = 1; k <= count; k++)
                {
                    RobotReactionData load = RobotAPP.Project.Structure.Results.Nodes.Reactions.ValueEx(node.Number, currentCase, k);

                    // Serviceability is recognised only by the case name containing one of these
                    // resource strings; an empty one matches nothing. Every other case is treated
                    // as ULS.
                    bool isServiceability = new[] { Properties.Resources.ST1, Properties.Resources.QST2, Properties.Resources.QST1 }.Any(pattern => !string.IsNullOrEmpty(pattern) && Case.Name.Contains(pattern));

                    // The load text is SLS or ULS to match the limit state that
                    // SetDesignLimitState sets from the same flag after the reactions are read.
                    var load1 = isServiceability ? new Models.Load(currentCase.ToString() + "-" + Case.Name, Properties.Resources.SLS, countCaseLoad, 0, false) : new Models.Load(currentCase.ToString() + "-" + Case.Name, Properties.Resources.ULS, countCaseLoad, 0, false);

                    load1.DesignCasesLoads = true;
                    load1.IsUse = true;

                    SetReactions(load, load1);

                    if (Math.Abs(load1.HxA) <= _tolerance &&
                    Math.Abs(load1.HyA) <= _tolerance &&
                    Math.Abs(load1.MyA) <= _tolerance &&
                    Math.Abs(load1.MxA) <= _tolerance &&
                    Math.Abs(load1.VA) <= _tolerance)
                    {
                        throw new Exception(global::EC7.Properties.Resources.NoSelection);
                    }

                    SetDesignLimitState(isServiceability, load1);

                    loadList.Add(load1);
                    countCaseLoad++;
                }
            }

            return countCaseLoad;
        }

        /// <summary>
        /// Needs at least four coefficients and returns (c[3] - c[1], c[2] - c[0]). For [1, 2, 4,
        /// 6] the point is (4, 3).
        /// </summary>
        public static Point FindSimpleGeneralEquation(double[] Coefficients)
        {
            Point point = new Point();
            point.X = Coefficients[3] - Coefficients[1];
            point.Y = Coefficients[2] - Coefficients[0];
            return point;
        }

        /// <summary>
        /// Divides the 2D cross product by the product of both lengths, which gives the sine of the
        /// signed angle from the first direction to the second. (1,0) to (0,1) gives 1 and the
        /// reverse gives -1. A zero-length input makes the result NaN, which is returned as 0.
        /// </summary>
        public static double AngleBetweenStraight(Point firstStraight, Point secondStraight)
        {
            double angle = (firstStraight.X * secondStraight.Y - secondStraight.X * firstStraight.Y) /
                           (Math.Sqrt(Math.Pow(firstStraight.X, 2) + Math.Pow(firstStraight.Y, 2)) *
                            Math.Sqrt(Math.Pow(secondStraight.X, 2) + Math.Pow(secondStraight.Y, 2)));

            if (double.IsNaN(angle))
            {
                angle = 0;
            }

            return angle;
        }

        /// <summary>
        /// Copies rows 1 and 2 of the 3x3 matrix into a 2x2 minor, skipping the abandoned column.
        /// Dropping column 1 keeps columns 0 and 2, and dropping column 0 keeps columns 1 and 2.
        /// Row 0 is never read.
        /// </summary>
        public static double DeterminationOfVersor(DenseMatrix versorMatrix, int columnNumberAbandoned)
        {
            DenseMatrix minor = new DenseMatrix(2);

            for (int row = 0; row < 2; row++)
            {
                int column = -1;
                for (int j = 0; j < 2; j++)
                {
                    column++;
                    if (column == columnNumberAbandoned)
                    {
                        column++;
                    }

                    minor[row, j] = versorMatrix[row + 1, column];
                }
            }

            return minor.Determinant();
        }

        /// <summary>
        /// Writes zeros to row 0 and the two vectors to rows 1 and 2. The whole matrix is
        /// overwritten, so it can be reused between cross products.
        /// </summary>
        public static void FillVersorMatrix(Vector3D versor1, Vector3D versor2, DenseMatrix versorMatrix)
        {
            versorMatrix[0, 0] = 0;
            versorMatrix[0, 1] = 0;
            versorMatrix[0, 2] = 0;
            versorMatrix[1, 0] = versor1.X;
            versorMatrix[1, 1] = versor1.Y;
            versorMatrix[1, 2] = versor1.Z;
            versorMatrix[2, 0] = versor2.X;
            versorMatrix[2, 1] = versor2.Y;
            versorMatrix[2, 2] = versor2.Z;
        }

        /// <summary>
        /// Divides each component by the Euclidean length, so (3, 0, 4) becomes (0.6, 0, 0.8). A
        /// zero vector gives NaN components.
        /// </summary>
        public static Vector3D VersorCoordinates(Vector3D vector)
        {
            double module = Math.Sqrt(Math.Pow(vector.X, 2) + Math.Pow(vector.Y, 2) + Math.Pow(vector.Z, 2));
            Vector3D versor = new Vector3D();
            versor.X = vector.X / module;
            versor.Y = vector.Y / module;
            versor.Z = vector.Z / module;
            return versor;
        }

        /// <summary>
        /// Re-expresses load i as HxA·VersorX + HyA·VersorY + VA·VersorZ, and does the same for the
        /// B side. Moments use only the in-plane parts: MxA becomes MxA·VersorY.Y + MyA·VersorX.Y
        /// and MyA becomes MyA·VersorX.X + MxA·VersorY.X. All values are computed before any field
        /// is written, so each formula reads the unrotated inputs.
        /// </summary>
        public static void MultiplicationByLocalVersors(ObservableCollection<Models.Load> loadList, Vector3D VersorX, Vector3D VersorY, Vector3D VersorZ, int i)
        {
            double hxA = loadList[i].HxA * VersorX.X + loadList[i].HyA * VersorY.X + loadList[i].VA * VersorZ.X;
            double hyA = loadList[i].HxA * VersorX.Y + loadList[i].HyA * VersorY.Y + loadList[i].VA * VersorZ.Y;
            double vA = loadList[i].HxA * VersorX.Z + loadList[i].HyA * VersorY.Z + loadList[i].VA * VersorZ.Z;
            double mxA = loadList[i].MxA * VersorY.Y + loadList[i].MyA * VersorX.Y;
            double myA = loadList[i].MyA * VersorX.X + loadList[i].MxA * VersorY.X;
            double hxB = loadList[i].HxB * VersorX.X + loadList[i].HyB * VersorY.X + loadList[i].VB * VersorZ.X;
            double hyB = loadList[i].HxB * VersorX.Y + loadList[i].HyB * VersorY.Y + loadList[i].VB * VersorZ.Y;
            double vB = loadList[i].HxB * VersorX.Z + loadList[i].HyB * VersorY.Z + loadList[i].VB * VersorZ.Z;
            double mxB = loadList[i].MxB * VersorY.Y + loadList[i].MyB * VersorX.Y;
            double myB = loadList[i].MyB * VersorX.X + loadList[i].MxB * VersorY.X;

            loadList[i].HxA = hxA;
            loadList[i].HxB = hxB;
            loadList[i].MyA = myA;
            loadList[i].MyB = myB;
            loadList[i].HyA = hyA;
            loadList[i].HyB = hyB;
            loadList[i].MxA = mxA;
            loadList[i].MxB = mxB;
            loadList[i].VA = vA;
            loadList[i].VB = vB;
        }

        /// <summary>
        /// Writes VA, HyA and MxA, rounded to one decimal, into each load in order.
        /// averageValueOnDivision needs at least as many entries as loadList.
        /// </summary>
        public static void SetTheLoad(ObservableCollection<Models.Load> loadList, List<ReactionOnDistance> averageValueOnDivision)
        {
            for (int i = 0; i < loadList.Count; i++)
            {
                loadList[i].HyA = Math.Round(averageValueOnDivision[i].HyA, 1);
                loadList[i].MxA = Math.Round(averageValueOnDivision[i].MxA, 1);
                loadList[i].VA = Math.Round(averageValueOnDivision[i].VA, 1);
            }
        }

        /// <summary>
        /// A value type, so copies are independent and Equals compares the three fields; the
        /// deduplication of governing entries relies on this.
        /// </summary>
        public struct ReactionOnDistance
        {
            public double VA;
            public double HyA;
            public double MxA;

        }

        /// <summary>
        /// A reference type, so the sorted lists built from pointsWithReactions hold the same
        /// objects, and a change made through one list shows in the others.
        /// </summary>
        public class PointsWithReaction
        {
            public double VA;
            public double HyA;
            public double MxA;
            public double X;
            public double Y;
            public double Z;
        }

        /// <summary>
        /// Equals casts both arguments to Models.Load, so any other type throws. It treats loads as
        /// equal when HxA, HyA, MyA, MxA, VA, LimiteState and qGsur all match. The new modifier
        /// hides the static object.Equals(object, object).
        /// </summary>
        public class MxObjectComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                Models.Load first = (Models.Load)x;
                Models.Load second = (Models.Load)y;

                return first.HxA == second.HxA &&
                       first.HyA == second.HyA &&
                       first.LimiteState == second.LimiteState &&
                       first.MyA == second.MyA &&
                       first.MxA == second.MxA &&
                       first.qGsur == second.qGsur &&
                       first.VA == second.VA;
            }

            public int GetHashCode(object obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
