using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Resources;

namespace BraveRex.Data
{
   /// <summary>
   /// Class used to map string values used in text resource storage to their enum equivalents
   /// </summary>
   /// <typeparam name="TEnum">Enum type</typeparam>
   /// <remarks>
   ///  This class is required because the strings used in resource text files have names that
   ///  contain illegal characters for enum type values.
   ///  This class automates to process.
   /// </remarks>
   public class EnumToValueMap<TEnum> : BaseData
   {

      public class EnumValuePair<Tenum>
      {
         /// <summary>
         /// Constructor
         /// </summary>
         public EnumValuePair() {}
         /// <summary>
         /// Constant enum value 
         /// </summary>
         public Tenum Key { get; set;}
         /// <summary>
         /// String representing the constant enum value
         /// </summary>
         public string Value { get; set;}
      }
      /// <summary>
      /// Static and keyed by suffix, so every instance of this TEnum shares one list of pairs per
      /// suffix.
      /// </summary>
      protected static SortedList<string, ObservableCollection<EnumValuePair<TEnum>>> m_Strings;

      static EnumToValueMap()
      {
         m_Strings = new SortedList<string, ObservableCollection<EnumValuePair<TEnum>>>();
      }

      protected string Suffix {get; private set;}

      public EnumToValueMap() {}

      /// <summary>
      /// (Re)fills the shared pair list of this suffix from the manager's strings in the culture.
      /// </summary>
      public EnumToValueMap(ResourceManager manager, CultureInfo culture, string suffix)
      {
         Suffix = suffix ?? String.Empty;
         ObservableCollection<EnumValuePair<TEnum>> strings = new ObservableCollection<EnumValuePair<TEnum>>();
         Create(strings, manager, culture);
         m_Strings[Suffix] = strings;
      }
      /// <summary>
      /// Initializes the enum-string pairs for the current culture and the string suffix
      /// </summary>
      protected virtual void Create(ObservableCollection<EnumValuePair<TEnum>> strings, ResourceManager manager,
       CultureInfo culture)
      {
         // In the designer no resources are read and the collection stays empty.
         if (IsInDesignMode) return;
         CultureInfo defCulture = Culture.CurrentCulture;
         Array eValues = Enum.GetValues(typeof(TEnum));
         foreach (TEnum eVal in eValues)
         {
            string enumStr = eVal.ToString();
            // The "None" value is always looked up in the current default culture, every other
            // value in the requested culture.
            CultureInfo cul = enumStr == "None" ? defCulture : culture;
            // The resource key is the enum name with Suffix appended, so one enum can have several
            // text sets, one per suffix.
            strings.Add(new EnumValuePair<TEnum> { Key = eVal, Value = manager.GetString(eVal.ToString() + Suffix, 
             cul) });
         }
      }


      /// <summary>
      /// The enum-string pairs for current culture retrieved when the constructor is called
      /// </summary>
      public virtual ObservableCollection<EnumValuePair<TEnum>> Strings { get { return m_Strings[Suffix]; } }

      /// <summary>
      /// Returns value of static member string associated with suffix
      /// </summary>
      /// <param name="value">Constant label to retrieve string from the static member list</param>
      /// <param name="suffix">Member string suffix</param>
      /// <returns>Value of static member string associated with enumeration and suffix</returns>
      public static string GetString(TEnum value, string suffix)
      {
         // Unknown suffix or unknown value gives an empty string, never null, so display bindings
         // need no null check.
         if(m_Strings == null) return String.Empty;
         if(!m_Strings.ContainsKey(suffix)) return String.Empty;
         ObservableCollection<EnumValuePair<TEnum>> thePairs = m_Strings[suffix];

         foreach (EnumValuePair<TEnum> thePair in thePairs)
         {
            // Linear search; the first pair with an equal key wins if a value appears twice.
            if (!thePair.Key.Equals(value))
            {
               continue;
            }
            return thePair.Value;
         }
         return String.Empty;
      }

      /// <summary>
      /// Indexer to return a value from the initialized map
      /// </summary>
      /// <param name="value">Constant label to retrieve string from the static member list</param>
      /// <returns>Value of member string associated with enumeration constant label</returns>
      public string this[TEnum value]
      {
         get
         {
            return GetString(value, Suffix);
         }
      }

      /// <summary>
      /// Returns null, not an empty pair, when the suffix list or the value is missing.
      /// </summary>
      public EnumValuePair<TEnum> GetPair(TEnum value)
      {
         if(m_Strings == null ) return null;
         if(!m_Strings.ContainsKey(Suffix)) return null;
         ObservableCollection<EnumValuePair<TEnum>> thePairs = m_Strings[Suffix];

         foreach (EnumValuePair<TEnum> thePair in thePairs)
         {
            if (!thePair.Key.Equals(value))
            {
               continue;
            }
            return thePair;
         }
         return null;
      }

   }
}
