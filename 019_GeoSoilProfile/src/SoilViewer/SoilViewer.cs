/*
 * Holds a record of three doubles Z, kxx and kxy that tells listeners when a value changes,
 * supplies two equality comparers for generic collections, and wraps a coloured WPF line segment
 * for drawing. Each kResults setter stores a new value only when it differs from the old one, then
 * raises PropertyChanged through OnPropertyChanged, so bound views refresh only on real changes.
 * Structural equality of kResults compares all three values, and StructuralEqualityComparer routes
 * its Equals through that interface, while ReferenceEqualityComparer matches only the same
 * instance. CLine builds its Line once in the constructor, and GetShape hands out that same
 * element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
	public partial class kResults : INotifyPropertyChanged, IStructuralEquatable
	{
		private double _z;

		private double _kxx;

		private double _kxy;

		private PropertyChangedEventHandler _propertyChanged;

		public double Z
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _z;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// A NaN never compares equal, so assigning NaN raises the notification again on
				// every set, even when the stored value is already NaN.
				if (_z != value)
				{
					_z = value;
					OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1566));
				}
			}
		}

		public double kxx
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _kxx;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_kxx != value)
				{
					_kxx = value;
					OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1572));
				}
			}
		}

		public double kxy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _kxy;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (_kxy != value)
				{
					_kxy = value;
					OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1582));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				PropertyChangedEventHandler obj = _propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler;
				// The loop combines the handler into a snapshot and publishes it only if no other
				// thread replaced the field in the meantime. Otherwise CompareExchange returns the
				// newer list and the combine is retried on it, so concurrent subscriptions are not
				// lost.
				do
				{
					propertyChangedEventHandler = obj;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler, value);
					obj = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler);
				}
				while (obj != propertyChangedEventHandler);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				PropertyChangedEventHandler obj = _propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler;
				// This is the same retry loop as add, but with Delegate.Remove. Removing a handler
				// that was never added leaves the list unchanged.
				do
				{
					propertyChangedEventHandler = obj;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler, value);
					obj = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler);
				}
				while (obj != propertyChangedEventHandler);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnPropertyChanged(string propertyName)
		{
			// A null name, or having no subscribers, raises nothing.
			if (propertyName != null && _propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IStructuralEquatable.Equals(object other, IEqualityComparer comparer)
		{
			// Any argument that is not a kResults, including null, gives false, and the comparer
			// argument is never used.
			if (!(other is kResults))
			{
				return false;
			}
			kResults kResults = (kResults)other;
			// Doubles compare with ==, so 0.0 equals -0.0, while an object holding NaN in any of
			// the three values is not equal even to itself.
			return kxx == kResults.kxx && kxy == kResults.kxy && _z == kResults._z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		int IStructuralEquatable.GetHashCode(IEqualityComparer comparer)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public kResults()
		{
			InitializeRuntime();
			ku(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
		}
	}
	public class StructuralEqualityComparer<T> : IEqualityComparer<T>
	{
		/// <summary>
		/// Set once by the static constructor. Because the instance constructor is protected, this
		/// shared instance is the usual way to obtain the comparer.
		/// </summary>
		public static IEqualityComparer<T> Default;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected StructuralEqualityComparer()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(T x, T y)
		{
			bool result = false;
			// Two nulls give false, as does an x that does not implement IStructuralEquatable,
			// even when x and y are the same reference. For example, Equals(null, null) returns
			// false.
			if (x != null && y != null && x is IStructuralEquatable)
			{
				result = ((IStructuralEquatable)x).Equals(y, EqualityComparer<T>.Default);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetHashCode(T obj)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static StructuralEqualityComparer()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
			Default = new StructuralEqualityComparer<T>();
		}
	}
	public class ReferenceEqualityComparer<T> : IEqualityComparer<T>
	{
		public static IEqualityComparer<T> Default;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ReferenceEqualityComparer()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(T x, T y)
		{
			bool result = false;
			// Unlike object.ReferenceEquals on its own, two nulls give false here.
			if (x != null && y != null)
			{
				result = object.ReferenceEquals(x, y);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetHashCode(T obj)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ReferenceEqualityComparer()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
			Default = new ReferenceEqualityComparer<T>();
		}
	}
	public partial class CLine
	{
		/// <summary>
		/// The single Line element built by the constructor and returned by every GetShape call.
		/// </summary>
		protected System.Windows.Shapes.Line _l;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CLine(System.Windows.Media.Color c, double x0, double y0, double x1, double y1)
		{
			InitializeRuntime();
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
			_l = new System.Windows.Shapes.Line();
			// Stroke width is fixed at one unit, and only colour and endpoints come from the
			// arguments. For example, new CLine(Colors.Red, 0, 0, 10, 5) draws a red segment from
			// (0,0) to (10,5).
			_l.StrokeThickness = 1.0;
			_l.Stroke = new SolidColorBrush(c);
			_l.X1 = x0;
			_l.Y1 = y0;
			_l.X2 = x1;
			_l.Y2 = y1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FrameworkElement GetShape()
		{
			FrameworkElement element = new FrameworkElement();
			// The same Line comes back on each call. A WPF element can have only one parent at a
			// time, so the shape should be placed in only one panel at once.
			element = _l;
			return element;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
		}
	}
}
