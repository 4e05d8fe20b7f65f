/*
 * Holds a numeric value with lower and upper bounds and a name, as a serializable kind of
 * Connector. Each public setter except DisableValidation stores its field and then raises a change
 * notification under the property's name. IsValid checks the value against the bounds through
 * ValueConversionUtils.IsInRange, unless validation is switched off. The serialization constructor
 * and GetObjectData use the same five keys on top of the base connector's data.
 */
using System;
using System.Security;
using System.Security.Policy;
using global::System.Windows.Input;
using System.Runtime.CompilerServices;
using BIMCommonUtils;

#pragma warning disable CS1591
#pragma warning disable CS0219
#pragma warning disable CS0105

namespace EC7.Common.Connectors
{	
	[Serializable]
	public class Range : Connector
	{		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefaultValue(double value)
		{
			// Goes through the Value setter, so the nullable backing field becomes set and a
			// "Value" change notification fires.
			Value = value;
		}

		public bool EnabledValidation 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read-only inverse of DisableValidation, with no change notification of its own.
				return !DisableValidation;
			}
		}

		private bool DisableValidation_bool;
		public bool DisableValidation 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.DisableValidation_bool;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Unlike the other setters, this one raises no change notification.
				this.DisableValidation_bool = value;
			}
		}

		private string RangeName_string;
		public string RangeName 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.RangeName_string;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.RangeName_string = value;
				this.NotifyPropertyChanged("RangeName");
			}
		}

		private double MinValue_double;
		public double MinValue 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.MinValue_double;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.MinValue_double = value;
				this.NotifyPropertyChanged("MinValue");
			}
		}

		private double MaxValue_double;
		public double MaxValue 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.MaxValue_double;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.MaxValue_double = value;
				this.NotifyPropertyChanged("MaxValue");
			}
		}


		private double? Value_double;
		public double Value 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Before any assignment the value reads as -1, so a value never set is checked and
				// reported as -1.
				if (!this.Value_double.HasValue)
				{
					return -1;
				}
				return this.Value_double.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.Value_double = value;
				this.NotifyPropertyChanged("Value");
			}
		}
		
		public Range()
		{
		}

		protected Range(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// The keys must match the names written in GetObjectData. These calls go through the
			// setters, so change notifications fire while the object is being rebuilt.
			MinValue = info.GetDouble("MinValue");
			MaxValue = info.GetDouble("MaxValue");
			Value = info.GetDouble("Value");
			RangeName = info.GetString("RangeName");
			DisableValidation = info.GetBoolean("DisableValidation");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("MinValue", this.MinValue);
			info.AddValue("MaxValue", this.MaxValue);
			// Reads through the getter, so a value never set is stored as -1 and comes back as a
			// set value of -1.
			info.AddValue("Value", this.Value);
			info.AddValue("RangeName", this.RangeName);
			info.AddValue("DisableValidation", this.DisableValidation);
		}

		public bool IsValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.DisableValidation)
					return true;
				// The bounds are passed with MaxValue before MinValue.
				return ValueConversionUtils.IsInRange(this.Value, this.MaxValue, this.MinValue);
			}
		}

	}
}
