using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace BraveRex {
	/// <summary>
	/// Provides data for an event raised before a culture is changed.
	/// </summary>
	public class CultureChangingEventArgs : EventArgs {

		#region Fields

		private CultureInfo previousCulture;
		private CultureInfo nextCulture;
		/// <summary>
		/// UICulture is only a default; the constructor always overwrites it.
		/// </summary>
		private CultureType cultureType = CultureType.UICulture;
		/// <summary>
		/// Starts false, so the change proceeds unless a listener opts out. Any listener can set it
		/// back, so the last handler to run decides.
		/// </summary>
		private bool skipChanges = false;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the current (previous) culture which is about to be replaced.
		/// </summary>
		public CultureInfo PreviousCulture {
			// NoInlining keeps each accessor a real call, so a JIT-level hook or profiler can
			// intercept it. Removing the attribute allows the call to be folded into callers.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return previousCulture; }
		}

		/// <summary>
		/// Gets the culture which is about to replace the current culture.
		/// </summary>
		public CultureInfo NextCulture {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return nextCulture; }
		}

		/// <summary>
		/// Gets the type of culture which is about to change.
		/// </summary>
		public CultureType CultureType {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return cultureType; }
		}

		/// <summary>
		/// Allow or prevent the culture from being changed. If this is set to 'true', the culture change will be skipped.
		/// </summary>
		public bool SkipChanges {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return skipChanges; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { skipChanges = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CultureChangingEventArgs"/> class.
		/// </summary>
		/// <param name="previousCulture">The current (previous) culture which is about to be replaced.</param>
		/// <param name="nextCulture">The culture which is about to replace the current culture.</param>
		/// <param name="cultureType">The type of culture which is about to change.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CultureChangingEventArgs(CultureInfo previousCulture, CultureInfo nextCulture, CultureType cultureType) {
			// Arguments are stored as given, with no null check, so either culture may be null for
			// listeners.
			this.nextCulture = nextCulture;
			this.previousCulture = previousCulture;
			this.cultureType = cultureType;
		}

		#endregion
	}
}
