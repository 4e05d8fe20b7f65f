/*
 * Builds a non-cohesive soil entity from database rows and returns null as soon as any lookup
 * fails. Get reads the soil row, its group's properties, the user soil row, a state chosen from a
 * value taken from that user row, and a moisture type. It then fetches the characteristic row
 * keyed by group, state and moisture. The entity combines these values with moduli and capacities
 * derived by NormNonCohesiveCalc and NormCommonCalc, and its cohesion values are set to zero.
 */
#region References
using System;
#endregion

namespace GeoSoilDatabase.DB.Norm
{
   /// <summary>
   /// Разбор согласно СНиП 2.02.01-83* раздел 3 "Расчетное сопротивление грунтов"
   /// </summary>
   public static class NormNonCohesiveStore
   {
      /// <summary>
      /// Создание dyn инстанса несвязного грунта на основе проверки значений в БД.
      /// При любой ошибке данных, будет null.
      /// </summary>
      /// <param name="geoDBEntities"></param>
      /// <param name="soilID"></param>
      /// <returns></returns>
      public static GeoSoilEntity Get(GeoDBEntities geoDBEntities, int soilID)
      {
         /// проверяем указан ли ID грунта
         if (soilID == 0) return null;

         /// инициализация базовых свойств грунта
         var metaSoil = NormRowStore.GetNonCohesiveSoilRow(soilID, geoDBEntities);
         // A missing soil row ends the build with null, and each later lookup follows the same
         // rule, so callers must handle a null result.
         if (metaSoil == null) return null;
         string soilGroupName = metaSoil.Group;

         /// проверка наличия свойств группы грунта
         var nonCohesiveProp = NormRowStore.GetNonCohesivePropertyRow(soilGroupName, geoDBEntities);
         if (nonCohesiveProp == null) return null;
         else
         {
            // The user row is looked up by the same soilID as the soil row, not by the group.
            var userMetaSoil = NormRowStore.GetUserNonCohesiveSoilRow(soilID, geoDBEntities);

            if (userMetaSoil == null) return null;

            // The user row's ID becomes hatN, the numeric input for the state lookup, both
            // capacities, E0 and the friction angle; it is also stored as G_IDIL.
            double hatN = (double)userMetaSoil.ID;

            var soilState = NormCommonCalc.GetSoilState(geoDBEntities.SoilState, hatN, false);

            if (soilState == null) return null;

            MoistureType moistureType = NormRowStore.GetMoistureTypeRow((int)userMetaSoil.MoistureID, geoDBEntities);

            if (moistureType == null) return null;

            else
            {
               // This row needs the group name, the state ID and the moisture ID together, so it
               // can only be fetched after the state and moisture lookups succeed.
               var characteristic = NormRowStore.GetCharactNonCohesiveRow(soilGroupName, (int)soilState.StateID, (int)moistureType.MoistureID, geoDBEntities);

               /// проверка наличия характеристик влажности и плотности
               if (characteristic == null) return null;
               // формирование грунта
               else
               {
                  var soil = new GeoSoilEntity();
                  soil.G_IDIL = hatN;
                  soil.G_Consolid = "";
                  soil.G_IsVisible = (bool)userMetaSoil.Active;

                  /// инициализация базовых
                  soil.G_Name = userMetaSoil.Name;
                  soil.G_Color = NormCommonCalc.GetUserColor((byte)userMetaSoil.ColourR, (byte)userMetaSoil.ColourG, (byte)userMetaSoil.ColourB);
                  soil.G_Zc = (double)userMetaSoil.CriticalDepth;
                  soil.G_Group = metaSoil.Group;
                  soil.G_Type = metaSoil.Type;
                  soil.G_Symbol = metaSoil.SoilSymbol;
                  // The same calculation runs twice, and its boolean flag picks the Q or the T
                  // capacity.
                  soil.G_CapacityQ = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(metaSoil, hatN, false);
                  soil.G_CapacityT = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(metaSoil, hatN, true);
                  soil.G_NaturalMoisture = (double)characteristic.Moisture;
                  soil.G_GammaD = (double)characteristic.WetDensity;
                  soil.G_CompSoil = soilState.SoilState1;

                  soil.G_GammaS = (double)nonCohesiveProp.SoilSolidDensity;
                  double beta = (double)nonCohesiveProp.ConsolidationIndex;
                  double e0 = NormNonCohesiveCalc.GetNonCohesiveE0(nonCohesiveProp, hatN);
                  double puasson = (double)nonCohesiveProp.Poisson;
                  soil.G_Eo = e0;
                  soil.G_Beta = beta;
                  // The order matters: M0 needs E0 and Poisson's ratio, and E and M then apply
                  // beta to E0 and M0.
                  soil.G_E = NormCommonCalc.GetE(e0, beta);
                  double m0 = NormCommonCalc.GetM0(e0, puasson);
                  soil.G_Mo = m0;
                  soil.G_M = NormCommonCalc.GetM(m0, beta);
                  soil.G_Ni = puasson;


                  var n = NormNonCohesiveCalc.GetNonCohesiveFIU(nonCohesiveProp, hatN);
                  soil.G_FiU = n;
                  // G_FiU is multiplied by 180/π before the call, so it is read as radians here;
                  // for example, 0.5236 rad becomes 30 degrees.
                  soil.G_Mi = NormCommonCalc.GetMiFrictionCoef(1d, soil.G_FiU * 180 / Math.PI);
                  soil.G_Cu = 0.0; // по умолчанию значение С для связных G_IsCohesive = false
                  soil.G_C = 0.0;
                  soil.G_MoistureType = moistureType.MoistureType1;
                  soil.G_CalcMet = "";
                  soil.G_IsCohesive = false;

                  ///Вывод результата верификации карн.параметров грунта
                  return soil;
               }
            }
         }
      }
   }
}
