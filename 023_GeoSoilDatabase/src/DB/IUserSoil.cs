/*
 * Declares the property contract for a user-defined soil record: a non-nullable long identifier
 * plus named soil parameters, where every numeric and boolean parameter is nullable so an
 * implementation can represent a value that was never set.
 */
using System;

namespace GeoSoilDatabase.DB
{
    public interface IUserSoil
    {
        /// <summary>
        /// The only non-nullable value-type property, so every record carries an identifier even
        /// when all soil parameters are null.
        /// </summary>
        long UserSoilID { get; set; }
        Nullable<bool> Active { get; set; }
        Nullable<double> Cohesion { get; set; }
        Nullable<double> CohesionNonDrain { get; set; }
        Nullable<bool> CohesiveSoil { get; set; }
        /// <summary>
        /// Colour is split into three independently nullable channels, so a consumer building a
        /// colour must check each of ColourB, ColourG and ColourR.
        /// </summary>
        Nullable<long> ColourB { get; set; }
        Nullable<long> ColourG { get; set; }
        Nullable<long> ColourR { get; set; }
        Nullable<double> ConsolidationIndex { get; set; }
        string ConsolidationType { get; set; }
        Nullable<double> ConsolidometerModulus { get; set; }
        Nullable<double> CriticalDepth { get; set; }
        Nullable<double> FfiltrationCoef { get; set; }
        Nullable<double> FrictionCoef { get; set; }
        Nullable<double> GammaMax { get; set; }
        Nullable<double> GammaMin { get; set; }
        string GeoMethodType { get; set; }
        Nullable<long> GlobalTypeID { get; set; }
        Nullable<double> IL_S_ID { get; set; }
        Nullable<double> InitialConsolidometerModulus { get; set; }
        Nullable<double> InitialYoung { get; set; }
        Nullable<double> Moisture { get; set; }
        string MoistureType { get; set; }
        string Name { get; set; }
        Nullable<double> PileEndCapacity { get; set; }
        Nullable<double> PileSurfCapacity { get; set; }
        Nullable<double> Poisson { get; set; }
        Nullable<double> ShearAngle { get; set; }
        Nullable<double> SoilSolidDensity { get; set; }
        string SoilState { get; set; }
        Nullable<double> SoilStrength { get; set; }
        string SoilSymbol { get; set; }
        string Type { get; set; }
        Nullable<double> WetDensity { get; set; }
        Nullable<double> Young { get; set; }
    }
}
