/*
 * Declares string constants that name the data items of a connection calculation, such as
 * connection description, materials, forces, fastener geometry and checked resistances. The class
 * holds no state and no methods, and callers read the values through the type name. Each value
 * equals its identifier, except Element1Index and Element2Index, which hold the digits "1" and
 * "2". Because the members are const, each string is copied into every assembly that references it
 * at compile time, so a changed value takes effect there only after that assembly is rebuilt.
 */
using System;
using System.Xml.Serialization;

namespace EC7.Common
{
    /// <summary>
    /// Comparing strings with == is ordinal and case-sensitive, so values that differ only by case
    /// or a suffix stay apart, as with Type and Typ or Result and Results. A new entry must not
    /// repeat an existing value.
    /// </summary>
    public class CommonProperties
    {
        /// <summary>
        /// data grid - general
        /// </summary>
        public const string Data = "Data";
        /// <summary>
        /// data grid - general
        /// </summary>
        public const string Type = "Type";
        /// <summary>
        /// connection description
        /// </summary>
        public const string Group = "Group";
        /// <summary>
        /// connection description
        /// </summary>
        public const string ConnectionName = "ConnectionName";
        /// <summary>
        /// connection description
        /// </summary>
        public const string ConnectionMenuName = "ConnectionMenuName";
        /// <summary>
        /// connection description
        /// </summary>
        public const string ConnectionDescription = "ConnectionDescription";
        /// <summary>
        /// connection description
        /// </summary>
        public const string ConnectionLogo = "ConnectionLogo";
        /// <summary>
        /// norm
        /// </summary>
        public const string Norm = "Norm";
        /// <summary>
        /// BrittleFractureProperties
        /// </summary>
        public const string Lbmin = "Lbmin";
        /// <summary>
        /// BrittleFractureProperties
        /// </summary>
        public const string Lb = "Lb";
        /// <summary>
        /// BrittleFractureProperties
        /// </summary>
        public const string D = "D";
        /// <summary>
        /// BrittleFractureProperties
        /// </summary>
        public const string Ex = "Ex";
        /// <summary>
        /// BrittleFractureProperties
        /// </summary>
        public const string Ez = "Ez";
        /// <summary>
        /// BrittleFractureProperties
        /// </summary>
        public const string Mxad = "Mxad";

        public const string ConnectorsLocations = "ConnectorsLocations";
        public const string ConnectionIdentifier = "ConnectionIdentifier";

        /// <summary>
        /// YmConn differs from Ym, Ym0, Ym2 and Yms only by suffix, and each is a separate key.
        /// Code that reads one does not see a value stored under another.
        /// </summary>
        public const string YmConn = "YmConn";



        /// <summary>
        /// connection result data
        /// </summary>
        public const string Forces = "Forces";
        public const string GeneralElementInformation = "GeneralElementInformation";
        public const string Elements = "Elements";

        // node description
        /// <summary>
        /// node description
        /// </summary>
        public const string ConnectionGeneral = "ConnectionGeneral";
        /// <summary>
        /// node description
        /// </summary>
        public const string ConnectionType = "ConnectionType";
        /// <summary>
        /// node description
        /// </summary>
        public const string ConnectionGeometry = "ConnectionGeometry";
        /// <summary>
        /// node description
        /// </summary>
        public const string ConnectionResults = "ConnectionResults";
        /// <summary>
        /// node description
        /// </summary>
        public const string Details = "Details";


        /// <summary>
        /// used in WoodPropertiesViewModel
        /// </summary>
        public const string ElementIndex = "ElementIndex";

        /// <summary>
        /// Profile, Wood, TimberPlateThickness, SteelMaterial and Material each have a twin ending
        /// in UID. The two members of each pair are separate keys, so setting one leaves the other
        /// unchanged unless the caller writes both.
        /// </summary>
        public const string Profile = "Profile";
        public const string ProfileUID = "ProfileUID";
        public const string ElementAngle = "ElementAngle";
        public const string W = "W";
        public const string Wood = "Wood";
        public const string WoodUID = "WoodUID";
        public const string MaterialName = "MaterialName";

        /// <summary>
        /// used in WoodPropertiesViewModel
        /// </summary>
        public const string WoodPlate = "WoodPlate";
        public const string B = "B";
        public const string H = "H";
        public const string L = "L";



        /// <summary>
        /// Renaming any of these identifiers with a refactoring tool leaves the string literal
        /// unchanged. Name and value then drift apart unless the literal is edited too.
        /// </summary>
        public const string Ftk = "Ftk";
        public const string Rok = "Rok";
        public const string Ym = "Ym";
        public const string Ym0 = "Ym0";
        public const string Fc90k = "Fc90k";

        public const string KlasaDrewna = "KlasaDrewna";

        public const string TimberPlateThickness = "TimberPlateThickness";
        public const string TimberPlateThicknessUID = "TimberPlateThicknessUID";

      
        /// <summary>
        /// Kl and Kh each come as a trio of keys: Kl, KlEnabled and KlAvailable, and Kh, KhEnabled
        /// and KhAvailable. All six are independent strings, and nothing in this class ties them
        /// together.
        /// </summary>
        public const string KlEnabled = "KlEnabled";
        public const string Kl = "Kl";
        public const string Lz = "Lz";
        /// <summary>
        /// ld1 and ld2 start with a lower-case letter, as do fy, fu and ft0d. The values keep that
        /// case, so a key written as Ld1 would not match.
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

        /// <summary>
        /// These two keys have counterparts prefixed with Available further down. The prefix makes
        /// them different strings, so each pair must be read and written separately.
        /// </summary>
        public const string KlasaUzytkowaniaKonstrukcji = "KlasaUzytkowaniaKonstrukcji";
        public const string KlasaTrwaniaObciazenia = "KlasaTrwaniaObciazenia";
        /// <summary>
        /// KmodFactor, KmodFactor1, KmodFactor2 and UserDefinedKmod are four separate keys, and
        /// none is derived from another here.
        /// </summary>
        public const string KmodFactor = "KmodFactor";
        public const string KmodFactor1 = "KmodFactor1";
        public const string KmodFactor2 = "KmodFactor2";

        public const string UserDefinedKmod = "UserDefinedKmod";


        public const string Material = "Material";
        public const string MaterialUID = "MaterialUID";

        public const string Typ = "Typ";

        /// <summary>
        /// wykorzystywane w formularzu wprowadzania wartości sił, komponenty wyliczają listę możliwych klas oddziaływań i klas użytkowań z danej klasy trwania obciążeń
        /// </summary>
        public const string AvailableKlasaTrwaniaObciazenia = "AvailableKlasaTrwaniaObciazenia";
        public const string AvailableKlasaUzytkowaniaKonstrukcji = "AvailableKlasaUzytkowaniaKonstrukcji";

        /// <summary>
        /// wykorzystywane w formularzu wprowadzania wartości sił
        /// </summary>
        public const string NVForces = "NVForces";
        public const string ForcesPairIndex = "ForcesPairIndex";
        public const string TotalN = "TotalN";

        public const string Gamma = "Gamma";
        public const string R = "R";
        public const string N = "N";    // kN

        public const string N1 = "N1";    //[kN]
        public const string N2 = "N2";    //[kN]

        public const string SetType = "SetType";

        /// <summary>
        /// MinValue and MaxValue are names only, and this class enforces no range.
        /// DisableValidation and Validate are likewise just keys.
        /// </summary>
        public const string MinValue = "MinValue";
        public const string MaxValue = "MaxValue";

        public const string DisableValidation = "DisableValidation";

        public const string Value = "Value";



        public const string Yms = "Yms";
        public const string Fuk = "Fuk";


        // liciowany "t" dyblowany
        public const string T1 = "T1";
        /// <summary>
        /// T1 and T2 each have Modified and Index variants, and TSwitched stands alone. All six
        /// values are distinct strings with the same casing as their names.
        /// </summary>
        public const string T2 = "T2";
        public const string T1Modified = "T1Modified";
        public const string T2Modified = "T2Modified";
        public const string T1Index = "T1Index";
        public const string T2Index = "T2Index";
        public const string TSwitched = "TSwitched";

        public const string WorkType = "WorkType";

        /// <summary>
        /// Locations, X, Z, Row, Column and IsActive are distinct from ConnectorsLocations and
        /// AnLocationZ, because a match requires the whole string and never a prefix.
        /// </summary>
        public const string Locations = "Locations";
        public const string X = "X";
        public const string Z = "Z";
        public const string Row = "Row";
        public const string Column = "Column";
        public const string IsActive = "IsActive";

        /// <summary>
        /// A32 and A42, declared below, are separate keys from A3 and A4. ValidateA3 and RangeName
        /// are further independent keys.
        /// </summary>
        public const string A1 = "A1";
        public const string A2 = "A2";
        public const string A3 = "A3";
        public const string A4 = "A4";
        public const string RangeName = "RangeName";
        public const string ValidateA3 = "ValidateA3";

        public const string Validate = "Validate";

        public const string A32 = "A32";
        public const string A42 = "A42";

        public const string MasterComponent = "MasterComponent";

        /// <summary>
        /// These are plain string keys with no default content attached. ConnectionCustomName is a
        /// different key from ConnectionName.
        /// </summary>
        public const string Biuro = "Biuro";
        public const string Autor = "Autor";
        public const string Projekt = "Projekt";
        public const string Dla = "Dla";
        public const string ConnectionCustomName = "ConnectionCustomName";

        public const string NosnoscLacznikow = "NosnoscLacznikow";
        public const string WspolczynnikWytezenia = "WspolczynnikWytezenia";


        public const string NosnoscEl1Oslabionego = "NosnoscEl1Oslabionego";



        /// <summary>
        /// nosność na wyłamanie jednego z elementów połączenia
        /// </summary>
        public const string Fd_Rd = "Fd_Rd";

        /// <summary>
        /// cachowanie danych wejściowych
        /// </summary>
        public const string Fd = "Fd";

        /// <summary>
        /// cachowanie danych wejściowych
        /// </summary>
        public const string Rd = "Rd";

        /// <summary>
        /// cachowanie danych wejściowych
        /// </summary>
        public const string Sigmat0d = "Sigmat0d";

        /// <summary>
        /// cachowanie danych wejściowych
        /// </summary>
        public const string ft0d = "ft0d";

        /// <summary>
        /// pole przekroju pojdedynczego elementu netto, na podstawie materiału i grubości
        /// </summary>
        public const string An = "An";

        /// <summary>
        /// współrzędna lokalizacji najsłabsza
        /// </summary>
        public const string AnLocationZ = "AnLocationZ";

        /// <summary>
        /// określenie czy wartość An jest ustalana automatycznie na podstawie Materiału/Grubości czy ustalona przez użytkownika
        /// </summary>
        public const string UserDefinedAn = "UserDefinedAn";




        // do sprawdzenia w normie EN1995-1-5:2008
        public const string GeometryControl = "GeometryControl";

        /// <summary>
        /// ogólny wynik - wszystkie zaprojektowane elementy mieszczą się w projekcie
        /// </summary>
        public const string Results = "Results";
        /// <summary>
        /// Results, ElementResult and Result differ only by prefix or plural form, as do NcResult,
        /// NtResult, VzResult and MxResult below. Each is its own key.
        /// </summary>
        public const string ElementResult = "ElementResult";
        public const string Result = "Result";


        /// <summary>
        /// W Eurokodzie 5 współczynniki zależne od wilgotności klasy użytkowania
        /// </summary>
        public const string FvRd = "FvRd";
        /// <summary>
        /// FvRd, FdHmax and FvRdH, together with Fvd and FvEd further down, differ only by suffix
        /// or by their middle letters. None of these keys is interchangeable with another.
        /// </summary>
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
        /// Element1Index and Element2Index break the value-equals-name pattern because they hold
        /// "1" and "2". Code that builds a key from nameof(Element1Index) gets "Element1Index", not
        /// "1", so it must read the constant itself.
        /// </summary>
        public const string Element1Index = "1";
        public const string Element2Index = "2";


        public const string NcResult = "NcResult";
        public const string NtResult = "NtResult";
        public const string VzResult = "VzResult";
        public const string MxResult = "MxResult";




        public const string VcRd1 = "VcRd1";
        public const string FvVdMax = "FvVdMax";





        /// <summary>
        /// Nc, NcRd, Nt and NtRd differ by suffix from each other and from N. Each is a separate
        /// key.
        /// </summary>
        public const string NcRd = "NcRd";
        public const string Nc = "Nc";
        public const string Nt = "Nt";
        public const string NtRd = "NtRd";


        public const string Mx = "Mx";

        public const string McRd = "McRd";




        public const string VcRd2 = "VcRd2";
        public const string Vz = "Vz";


        /// <summary>
        /// The order of const members has no effect on their values, so a new key can go anywhere
        /// in the class. Its value must still differ from every existing one.
        /// </summary>
        public const string NosnoscNaScinanieBlokowe = "NosnoscNaScinanieBlokowe";
        public const string FbsRd = "FbsRd";
    }
}
