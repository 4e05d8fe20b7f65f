/*
 * Holds the inputs and results of a bending-moment and reinforcement calculation as a flat set of
 * settable properties, with no calculation of its own. Several properties are second names for
 * others and share their storage: GradientX and RxB with Cx, GradientY and RyB with Cy, the four Q
 * properties with fUL, fUR, fUT and fUB, a with LL, and Name with Steel. Writing through either
 * name therefore changes both. Apart from reinforcementCondition, MyM and MxM, every property
 * starts at zero, false or null until a caller sets it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;

namespace EC7.Models
{
    public class BendingMoments
    {
        /// <summary>
        /// Backing value for QLeft; setting QLeft writes here.
        /// </summary>
        public double fUL { get; set; }

        /// <summary>
        /// Backing value for QRight; setting QRight writes here.
        /// </summary>
        public double fUR { get; set; }

        public double Lx { get; set; }

        /// <summary>
        /// Also read and written as GradientX and RxB.
        /// </summary>
        public double Cx { get; set; }

        /// <summary>
        /// Also exposed as a; assigning a replaces LL.
        /// </summary>
        public double LL { get; set; }

        public double LM { get; set; }

        public double LR { get; set; }

        public double MyL { get; set; }

        public double MyR { get; set; }

        public double My { get; set; }

        public double RxA { get; set; }

        /// <summary>
        /// Created empty by the constructor rather than by an initializer, so it is non-null after
        /// construction unless a caller assigns null.
        /// </summary>
        public List<double> MyM { get; set; }

        // Values the reinforcement calculation stores for the report and the checks.
        public List<double> MxM { get; set; } = new List<double>();
        public double AAy { get; set; }
        /// <summary>
        /// As_min and Asmin further down are separate properties with separate storage, so setting
        /// one leaves the other unchanged.
        /// </summary>
        public double As_min { get; set; }
        public double Asx { get; set; }
        public double Asxext { get; set; }
        public double Asxov { get; set; }
        public double Asyext { get; set; }
        public double Asyov { get; set; }
        public double B { get; set; }
        public double D { get; set; }
        /// <summary>
        /// GradientX keeps no value of its own and forwards to Cx. GradientX, RxB and Cx therefore
        /// always return the same number, whichever name was last assigned.
        /// </summary>
        public double GradientX { get { return Cx; } set { Cx = value; } }
        public double GradientY { get { return Cy; } set { Cy = value; } }
        public double L { get; set; }
        public double LA { get; set; }
        public double Lref { get; set; }
        public double MEd { get; set; }
        public double MEdx { get; set; }
        public double MN { get; set; }
        public double MxA { get; set; }
        public double MxMax { get; set; }
        public double MyA { get; set; }
        public double MyB { get; set; }
        public double MyT { get; set; }
        public double Mypos { get; set; }
        /// <summary>
        /// Each Q property forwards to one of fUB, fUL, fUR or fUT, so code using either set of
        /// names sees the same numbers.
        /// </summary>
        public double QBottom { get { return fUB; } set { fUB = value; } }
        public double QLeft { get { return fUL; } set { fUL = value; } }
        public double QRight { get { return fUR; } set { fUR = value; } }
        public double QTop { get { return fUT; } set { fUT = value; } }
        /// <summary>The pressure gradients along x and y (GradientX, GradientY) under the names the negative-moment step reads.</summary>
        public double RxB { get { return Cx; } set { Cx = value; } }
        /// <summary>
        /// Like RxB, RyB forwards to Cy, so it always equals GradientY.
        /// </summary>
        public double RyB { get { return Cy; } set { Cy = value; } }
        public double W { get; set; }
        /// <summary>Distance from the left edge to the first column (the cantilever LL) under the name the negative-moment step reads.</summary>
        public double a { get { return LL; } set { LL = value; } }
        public double a1x { get; set; }
        public double a1y { get; set; }
        public double a2x { get; set; }
        public double a2y { get; set; }
        public double d { get; set; }
        public double hg { get; set; }
        public double qmin { get; set; }
        public double roZ { get; set; }
        public bool IsAsxfailed { get; set; }
        public bool IsAsyfailed { get; set; }
        public bool IsMxXreqfailed { get; set; }

        public double Myneg { get; set; }

        public double bx { get; set; }

        public double dx { get; set; }

        public double dxT { get; set; }

        public double MmaxX { get; set; }

        public double MminX { get; set; }

        public double MmaxXneg { get; set; }

        public double MminXneg { get; set; }

        public double Asxreq { get; set; }

        public double Asxprov { get; set; }

        public double AsxreqProportion { get; set; }

        public bool AsxreqCondition { get; set; }

        public double Asxnegreq { get; set; }

        public double Asxnegprov { get; set; }

        /// <summary>
        /// fUT backs QTop, and fUB on the next property backs QBottom.
        /// </summary>
        public double fUT { get; set; }

        public double fUB { get; set; }

        public double Ly { get; set; }

        /// <summary>
        /// Cy is shared with GradientY and RyB.
        /// </summary>
        public double Cy { get; set; }

        public double LT { get; set; }

        public double LB { get; set; }

        public double MxT { get; set; }

        public double MxB { get; set; }

        public double Mx { get; set; }

        public double by { get; set; }

        public double dy { get; set; }

        public double dyT { get; set; }

        public double MmaxY { get; set; }

        public double MminY { get; set; }

        public double MmaxYneg { get; set; }

        public double MminYneg { get; set; }

        public double Asyreq { get; set; }

        public double AsyreqProportion { get; set; }

        public bool AsyreqCondition { get; set; }

        public double Asyprov { get; set; }

        public double Asy { get; set; }

        public double Asynegprov { get; set; }

        public double Mxneg { get; set; }

        public double Asynegreq { get; set; }

        public double h { get; set; }

        public double b { get; set; }

        public double b1 { get; set; }

        public double d1x { get; set; }

        public double d2x { get; set; }

        public double d1y { get; set; }

        public double d2y { get; set; }

        public double l1 { get; set; }

        public double fck { get; set; }

        public double yc { get; set; }

        public double fcd { get; set; }

        /// <summary>
        /// Name forwards to Steel rather than holding its own text. Assigning Name replaces the
        /// Steel string, and reading it returns whatever Steel holds, which is null until set.
        /// </summary>
        public string Name { get { return Steel; } set { Steel = value; } }

        /// <summary>
        /// Concrete has no second name and starts null.
        /// </summary>
        public string Concrete { get; set; }

        public string Steel { get; set; }

        public double fyk { get; set; }

        public double fyd { get; set; }

        public double ys { get; set; }

        public double p { get; set; }

        public double roX { get; set; }

        public double roY { get; set; }

        /// <summary>
        /// Separate from As_min above.
        /// </summary>
        public double Asmin { get; set; }

        public double Wk { get; set; }

        public double pmin { get; set; }

        public double pmax { get; set; }

        public double pneg { get; set; }

        public double As { get; set; }

        public double Ac { get; set; }

        public double A { get; set; }

        /// <summary>
        /// The constructor does not create this, so it stays null until assigned. Code reading its
        /// members must set it first.
        /// </summary>
        public StressesDistribution StressesDistribution { get; set; }

        /// <summary>
        /// Created in the constructor, so it is non-null on a freshly built object.
        /// </summary>
        public ReinforcementCondition reinforcementCondition { get; set; }
        
        /// <summary>
        /// Creates reinforcementCondition and an empty MyM. MxM already has a list from its
        /// initializer, and StressesDistribution is left null. A new object therefore starts with
        /// two empty lists and one condition object, and holds no numbers yet.
        /// </summary>
        public BendingMoments()
        {
            reinforcementCondition = new ReinforcementCondition();
            MyM = new List<double>();
        }

    }
}
