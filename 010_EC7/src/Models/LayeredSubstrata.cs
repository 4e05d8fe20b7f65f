/*
 * A mutable holder of doubles, one flag and a name, stored as given with no checks; Area, D, V and
 * b_1 have no setters and are read from WTxy, R0, PsPlus and L.
 */
namespace EC7.Models;
public class LayeredSubstrata
{
    public double B { get; set; }

    public double L { get; set; }

    public double R { get; set; }

    public double B1 { get; set; }

    public double L1 { get; set; }

    public double R1 { get; set; }

    public double A1 { get; set; }

    public double h1 { get; set; }

    public double b { get; set; }

    public double r { get; set; }

    public double B2 { get; set; }

    public double L2 { get; set; }

    public double R2 { get; set; }

    public double h2 { get; set; }

    public double A2 { get; set; }

    public double V2 { get; set; }

    public double e2Tx { get; set; }

    public double e2Ty { get; set; }

    public double e2T { get; set; }

    public double qult { get; set; }

    public double qultProportion { get; set; }

    public bool qultCondition { get; set; }

    /// <summary>
    /// Has no initializer, so it stays null until assigned.
    /// </summary>
    public string SoilName { get; set; }

    // Values the calculation stores here for the checks and the report.
    public double Area { get { return WTxy; } }
    /// <summary>
    /// Recomputed on each read as twice R0, so R0 = 0.75 gives D = 1.5.
    /// </summary>
    public double D { get { return 2 * R0; } }
    public double H { get; set; }
    public double Hz { get; set; }
    public double HzR { get; set; }
    public double LTx { get; set; }
    public double LTy { get; set; }
    public double PsPlus { get; set; }
    public double R0 { get; set; }
    /// <summary>
    /// Always equals PsPlus, so assigning PsPlus changes V.
    /// </summary>
    public double V { get { return PsPlus; } }
    /// <summary>
    /// WTxy is also returned unchanged by Area.
    /// </summary>
    public double WTxy { get; set; }
    /// <summary>The strip's unit length (L, 1 m for a strip) its fictitious area takes.</summary>
    public double b_1 { get { return L; } }
}
