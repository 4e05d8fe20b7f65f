/*
 * Declares string constants, grouped by blank lines, so other code can name a member instead of
 * repeating the literal. Each value equals its member name exactly, case included, except
 * Element1Index and Element2Index, whose values are "1" and "2". No two members share a value.
 * Because they are const, the C# compiler copies each value into every assembly that uses it. A
 * changed value therefore reaches other assemblies only after they are rebuilt.
 */
namespace EC7
{
    public class CommonProperties
    {
        /// <summary>
        /// When adding a key, make the value match the member name as the rest of the class does.
        /// Also check that no existing member already holds that string, because two members with
        /// one value could not be told apart wherever the string itself is compared.
        /// </summary>
        public const string Data = "Data";
        public const string Type = "Type";
        public const string Group = "Group";
        public const string ConnectionName = "ConnectionName";
        public const string ConnectionMenuName = "ConnectionMenuName";
        public const string ConnectionDescription = "ConnectionDescription";
        public const string ConnectionLogo = "ConnectionLogo";
        public const string Norm = "Norm";

        /// <summary>
        /// Short names such as D, Ex, Ez and Lb have the same short strings as values. Renaming a
        /// member is safe only while its value stays the same, unless every place that compares
        /// against the old string is changed too.
        /// </summary>
        public const string Lbmin = "Lbmin";
        public const string Lb = "Lb";
        public const string D = "D";
        public const string Ex = "Ex";
        public const string Ez = "Ez";
        public const string Mxad = "Mxad";

        public const string ConnectorsLocations = "ConnectorsLocations";
        public const string ConnectionIdentifier = "ConnectionIdentifier";
        public const string YmConn = "YmConn";
        public const string Forces = "Forces";

        public const string GeneralElementInformation = "GeneralElementInformation";
        public const string Elements = "Elements";
        public const string PileCapsGeneral = "PileCapsGeneral";
        public const string ConnectionType = "ConnectionType";
        public const string ConnectionGeometry = "ConnectionGeometry";
        public const string ConnectionResults = "ConnectionResults";

        public const string Details = "Details";
        public const string ElementIndex = "ElementIndex";
        public const string Profile = "Profile";
        public const string ProfileUID = "ProfileUID";
        public const string ElementAngle = "ElementAngle";
        public const string W = "W";

        public const string Wood = "Wood";
        public const string WoodUID = "WoodUID";


        public const string MaterialName = "MaterialName";

        /// <summary>
        /// B, H and L are single-letter strings with exactly this case, so "b" or "h" would be
        /// different strings.
        /// </summary>
        public const string WoodPlate = "WoodPlate";
        public const string B = "B";
        public const string H = "H";
        public const string L = "L";
        public const string Ftk = "Ftk";
        public const string Rok = "Rok";
        public const string Ym = "Ym";
        public const string Ym0 = "Ym0";
        public const string Fc90k = "Fc90k";
        public const string KlasaDrewna = "KlasaDrewna";
        public const string TimberPlateThickness = "TimberPlateThickness";
        public const string TimberPlateThicknessUID = "TimberPlateThicknessUID";

        /// <summary>
        /// Kl and Kh follow the same three-key pattern: the bare name, the name plus Enabled, and
        /// the name plus Available.
        /// </summary>
        public const string KlEnabled = "KlEnabled";
        public const string Kl = "Kl";
        public const string Lz = "Lz";
        /// <summary>
        /// ld1, ld2, fy, fu and ft0d are the only values here that start with a lowercase letter.
        /// Ordinal string comparison treats "fy" and "Fy" as different, so this casing must be kept
        /// exactly.
        /// </summary>
        public const string ld1 = "ld1";
        public const string ld2 = "ld2";
        public const string KlAvailable = "KlAvailable";
        public const string KhEnabled = "KhEnabled";
        public const string Kh = "Kh";
        public const string KhAvailable = "KhAvailable";
        public const string MaterialCategory = "MaterialCategory";
        public const string MaterialType = "MaterialType";
        public const string Fvk = "Fvk";
        public const string fy = "fy";
        public const string fu = "fu";
        public const string LVLS = "LVLS";
        public const string SteelMaterial = "SteelMaterial";
        public const string SteelMaterialUID = "SteelMaterialUID";
        public const string Ym2 = "Ym2";
        public const string IsKorozja = "IsKorozja";
        public const string ConnectionShapeType = "ConnectionShapeType";
        public const string WoodType = "WoodType";
        public const string NForce = "NForce";
        public const string VzForce = "VzForce";
        public const string MxForce = "MxForce";
        public const string KlasaUzytkowaniaKonstrukcji = "KlasaUzytkowaniaKonstrukcji";
        public const string KlasaTrwaniaObciazenia = "KlasaTrwaniaObciazenia";
        public const string KmodFactor = "KmodFactor";
        public const string KmodFactor1 = "KmodFactor1";
        public const string KmodFactor2 = "KmodFactor2";
        public const string UserDefinedKmod = "UserDefinedKmod";
        public const string Material = "Material";
        public const string MaterialUID = "MaterialUID";
        /// <summary>
        /// Typ and Type differ by one letter and are separate values. The compiler accepts either
        /// one, so choosing the wrong one goes unnoticed.
        /// </summary>
        public const string Typ = "Typ";

        /// <summary>
        /// These put the prefix Available in front of the two Klasa keys above. The results are
        /// distinct strings, so the chosen entry and the available entries can sit under separate
        /// names in one keyed set.
        /// </summary>
        public const string AvailableKlasaTrwaniaObciazenia = "AvailableKlasaTrwaniaObciazenia";
        public const string AvailableKlasaUzytkowaniaKonstrukcji = "AvailableKlasaUzytkowaniaKonstrukcji";

        public const string NVForces = "NVForces";
        public const string ForcesPairIndex = "ForcesPairIndex";
        public const string TotalN = "TotalN";
        public const string Gamma = "Gamma";
        public const string R = "R";
        public const string N = "N";
        public const string N1 = "N1";
        public const string N2 = "N2";
        public const string SetType = "SetType";

        public const string MinValue = "MinValue";
        public const string MaxValue = "MaxValue";
        public const string DisableValidation = "DisableValidation";
        public const string Value = "Value";
        public const string Yms = "Yms";
        public const string Fuk = "Fuk";
        public const string T1 = "T1";
        public const string T2 = "T2";

        /// <summary>
        /// Adding Modified or Index to T1 and T2 gives four separate strings. TSwitched has no
        /// digit and is a single key.
        /// </summary>
        public const string T1Modified = "T1Modified";
        public const string T2Modified = "T2Modified";
        public const string T1Index = "T1Index";
        public const string T2Index = "T2Index";
        public const string TSwitched = "TSwitched";
        
        public const string WorkType = "WorkType";
        public const string Locations = "Locations";
        public const string X = "X";
        public const string Z = "Z";
        public const string Row = "Row";
        public const string Column = "Column";
        public const string IsActive = "IsActive";


        public const string A1 = "A1";
        public const string A2 = "A2";
        public const string A3 = "A3";
        public const string A4 = "A4";
        public const string RangeName = "RangeName";
        public const string ValidateA3 = "ValidateA3";
        public const string Validate = "Validate";

        /// <summary>
        /// A32 and A42 are whole values of their own, not A3 or A4 with something appended.
        /// Validate and ValidateA3 are likewise never equal.
        /// </summary>
        public const string A32 = "A32";
        public const string A42 = "A42";
        public const string MasterComponent = "MasterComponent";

        public const string Biuro = "Biuro";
        public const string Autor = "Autor";
        public const string Projekt = "Projekt";
        public const string Dla = "Dla";

        public const string ConnectionCustomName = "ConnectionCustomName";
        public const string NosnoscLacznikow= "NosnoscLacznikow";
        public const string WspolczynnikWytezenia = "WspolczynnikWytezenia";
        public const string NosnoscEl1Oslabionego= "NosnoscEl1Oslabionego";
        public const string Fd_Rd= "Fd_Rd";
        public const string Fd= "Fd";
        public const string Rd= "Rd";
        public const string Sigmat0d= "Sigmat0d";
        public const string ft0d = "ft0d";
        public const string An = "An";
        public const string AnLocationZ = "AnLocationZ";
        public const string UserDefinedAn = "UserDefinedAn";

        public const string GeometryControl = "GeometryControl";
        /// <summary>
        /// Results and Result differ by one letter, as do Fvd and FvEd and FvRd and FvRdH. A lookup
        /// with the wrong one of a pair compiles but matches nothing meant for the other.
        /// </summary>
        public const string Results = "Results";
        public const string ElementResult = "ElementResult";
        public const string Result = "Result";
        public const string FvRd = "FvRd";
        public const string FdHmax = "FdHmax";
        public const string FvRdH = "FvRdH";
        public const string ObciazeniePodKatemDoWlokien = "ObciazeniePodKatemDoWlokien";
        public const string ObciazenieWzdlozWlokien = "ObciazenieWzdlozWlokien";
        public const string NosnoscNaScinanie = "NosnoscNaScinanie";
        public const string NosnoscNaRozciaganie = "NosnoscNaRozciaganie";
        public const string Fvd = "Fvd";
        public const string Td = "Td";
        public const string FvEd = "FvEd";
        public const string F90Rd = "F90Rd";
        /// <summary>
        /// These are the only two members whose value is not their name. Code that writes
        /// "Element1Index" as a literal instead of using the constant gets a different string from
        /// the "1" stored here.
        /// </summary>
        public const string Element1Index = "1";
        public const string Element2Index = "2";
        public const string NcResult = "NcResult";
        public const string NtResult = "NtResult";
        public const string VzResult = "VzResult";
        public const string MxResult = "MxResult";
        public const string VcRd1 = "VcRd1";
        public const string FvVdMax = "FvVdMax";
        public const string NcRd = "NcRd";
        public const string Nc = "Nc";
        public const string Nt = "Nt";
        public const string NtRd = "NtRd";
        public const string Mx = "Mx";
        public const string McRd = "McRd";
        public const string VcRd2 = "VcRd2";
        public const string Vz = "Vz";

        //Blokowe
        public const string NosnoscNaScinanieBlokowe = "NosnoscNaScinanieBlokowe";
        public const string FbsRd = "FbsRd";
    }
}
