/*
 * Holds four numeric element settings (an angle with an upper cap, YmConn, ld1 and ld2) and raises
 * a change notification through NotifyObject each time one is set. The same four values flow out
 * three ways: SetDefaultValues fills them after the base defaults, GetObjectData writes them into
 * a SerializationInfo, and PrepareReportParameters turns each into a display string under its own
 * key in a report parser.
 */
namespace EC7.Common.Elements
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using BIMCommonUtils.Converters.Units;
	using BIMCommonUtils.ReportingServices;
	using BIMCommonUtils.Util;
	
	[Serializable()]
	public class ElementGeneral : NotifyObject, IStateSerializable, ISerializable
	{
		/// <summary>
		/// Protected so derived elements can use it; nothing in this class reads or writes it.
		/// </summary>
		protected string _elementIndex;
		
		private double _elementAngle;
		
		private double _ld1;
		
		private double _ld2;
		
		private double _ymConn;
		
		public double ElementAngle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _elementAngle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Only an upper bound is applied: setting 3.0 stores 2.96705973, while 1.0, zero
				// or any negative value is stored as given.
				if (value > 2.96705973)
				{
					// Clamps by re-entering the setter, whose else branch stores the bound and
					// raises a notification; control then returns here and the line below raises a
					// second one.
					ElementAngle = 2.96705973;
				}
				else
				{
					_elementAngle = value;
				}
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2954));
			}
		}
		
		public virtual double ld1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ld1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Stored without range checks, and the notification fires on every assignment,
				// even when the value is unchanged.
				_ld1 = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2982));
			}
		}
		
		public virtual double ld2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ld2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ld2 = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2992));
			}
		}
		
		public virtual double YmConn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ymConn;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ymConn = value;
				NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3002));
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Reads through the getters, so the angle written is the stored value, which the
			// setter has already clamped.
			info.AddValue(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3018), ElementAngle);
			info.AddValue(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3046), YmConn);
			info.AddValue(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3062), ld1);
			info.AddValue(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3072), ld2);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElementGeneral()
			: 
				base()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
		{
			// Each value goes through UnitsHelper.GetDisplay with the S member given beside it and
			// is stored as text, replacing any earlier entry under the same key; ld1 and ld2 pass
			// the same member.
			parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3082)] = UnitsHelper.GetDisplay(this.YmConn, S.NoUnit).ToString();
			parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3106)] = UnitsHelper.GetDisplay(this.ld1, S.ElementSectionUnit).ToString();
			parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3124)] = UnitsHelper.GetDisplay(this.ld2, S.ElementSectionUnit).ToString();
			parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3142)] = UnitsHelper.GetDisplay(this.ElementAngle, S.AngleUnit).ToString();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetDefaultValues()
		{
			// Base defaults run first so the four assignments below override anything the base
			// sets for these properties; each assignment raises its own notification.
			base.SetDefaultValues();
			this.YmConn = 1.3;
			this.ld1 = 1000;
			this.ld2 = 1000;
			this.ElementAngle = 0.7853981633974483;
		}
	}
}
