using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AttributeSupport
{
	[ComVisible(true)]
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	internal sealed partial class ProcessingOptionsAttribute : Attribute
	{
		public bool FirstOption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.firstOption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.firstOption = value;
			}
		}

		public bool SecondOption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.secondOption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.secondOption = value;
			}
		}

		public bool ThirdOption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.thirdOption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.thirdOption = value;
			}
		}

		/// <summary>
		/// All three options default to true; a named argument in an attribute use sets one to
		/// false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessingOptionsAttribute()
		{
			// Bootstrap.Run is called before any field is set.
			ProcessingOptionsAttribute.Initialize();
			this.firstOption = true;
			this.secondOption = true;
			this.thirdOption = true;
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
		}

		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			RuntimeSupport.Bootstrap.Run();
		}

		private bool firstOption;

		private bool secondOption;

		private bool thirdOption;
	}
}
