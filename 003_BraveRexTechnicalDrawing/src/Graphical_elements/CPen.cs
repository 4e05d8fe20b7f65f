/*
 * Describes how a drawing element's outline is stroked in each of eight display states, and turns
 * that description into System.Drawing pens. CPen holds one CPenState per state and one dash
 * pattern shared by all of them. GetState picks the entry for a state or falls back to the normal
 * one, and Get asks that entry for a Pen scaled by a resolution multiplier. Each CPenState builds
 * its Pen lazily and reuses it until the multiplier changes. Colour is kept both as a Color and as
 * an ARGB int, so the XML form, which ignores the Color, can restore it on first use.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing.Math;

namespace BraveRex.TechnicalDrawing.Graphical_elements
{
	public class CPen : CReferable, ITrackable
	{
		/// <summary>
		/// Each value maps to one CPenState field through SetState and GetState. The aliases share
		/// numeric values with ES_Normal and ES_Selected, so every switch handles them in those
		/// cases.
		/// </summary>
		public enum EState
		{
			ES_Normal,
			ES_Selected,
			ES_OutSelected,
			ES_OutNonSelected,
			ES_Locked,
			ES_OutLocked,
			ES_Edit,
			ES_OutEdit
			,
			// Other spellings the drawing code uses for the same states.
			Normal = ES_Normal,
			NormalState = ES_Normal,
			EState_Normal = ES_Normal,
			Selected = ES_Selected,
			EState_Selected = ES_Selected
		};

		/// <summary>
		/// One state's look: its name, its logical thickness and its colour, plus the Pen last
		/// built from them.
		/// </summary>
		public class CPenState
		{
			/// <summary>
			/// Cache filled by Get. It is null after construction, including after the copy
			/// constructor, so each copy builds its own Pen.
			/// </summary>
			[XmlIgnore]
			protected Pen oPen;

			public string PropertyForSerialization_sStateName
			{
				get
				{
					return this.sStateName;
				}
				set
				{
					this.sStateName = value;
				}
			}
			public string sStateName;

			public float PropertyForSerialization_ftThickness
			{
				get
				{
					return this.ftThickness;
				}
				set
				{
					this.ftThickness = value;
				}
			}
			public float ftThickness;

			/// <summary>
			/// Still empty after XML loading. Get then restores it from cARGB.
			/// </summary>
			[XmlIgnore]
			public Color c;

			public int PropertyForSerialization_cARGB
			{
				get
				{
					return this.cARGB;
				}
				set
				{
					this.cARGB = value;
				}
			}
			/// <summary>
			/// ARGB form of c, which is the value that reaches XML.
			/// </summary>
			public int cARGB;

			public float PropertyForSerialization_ftUsedResolutionMultiplier
			{
				get
				{
					return this.ftUsedResolutionMultiplier;
				}
				set
				{
					this.ftUsedResolutionMultiplier = value;
				}
			}
			/// <summary>
			/// Multiplier that oPen was built with. Get compares it with the requested one to
			/// decide whether the cache can be reused.
			/// </summary>
			public float ftUsedResolutionMultiplier;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CPenState()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CPenState(string sStateName, float ftThickness, Color c)
			{
				oPen = null;
				this.sStateName = sStateName;
				this.ftThickness = ftThickness;
				this.c = c;
				// Keeps cARGB in step with c, so the colour survives serialization.
				cARGB = c.ToArgb();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CPenState(CPenState stt)
			{
				sStateName = stt.sStateName;
				ftThickness = stt.ftThickness;
				c = stt.c;
				// cARGB is copied rather than recomputed from c. A source that has come straight
				// from XML still has c empty, and its colour is held only in cARGB.
				cARGB = stt.cARGB;
			}

			/// <summary>
			/// The returned Pen stays owned by this state and is handed out again on later calls
			/// with the same multiplier.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public Pen Get(float ftResolutionMultiplier, float[] aftLengths)
			{
				// For example, after Get(4, …) has run, another Get(4, …) returns the same Pen
				// object, while Get(2, …) builds a new one.
				if ((oPen != null)
				    &&
				    (ftUsedResolutionMultiplier == ftResolutionMultiplier))
				{
					return oPen;
				}

				if (c == Color.Empty)
				{
					c = Color.FromArgb(cARGB);
				}

				// A zero multiplier would give a zero-width pen and zero-length dashes, so it is
				// treated as 1.
				if (ftResolutionMultiplier == 0)
				{
					ftResolutionMultiplier = 1;
				}

				float ftFinalThickness = ftThickness;

				// Thickness 0.5 with multiplier 4 gives a pen 2 units wide.
				oPen = new Pen(c, ftFinalThickness * ftResolutionMultiplier);

				// A null array leaves the pen solid.
				if (aftLengths != null)
				{
					float[] aftUsedLengths = new float[aftLengths.Length];
					
					for (int i = 0; i < aftLengths.Length; i++)
					{
						// Each length is scaled by the same factor as the width, so {3, 1} with
						// multiplier 4 becomes {12, 4}.
						aftUsedLengths[i] = ftResolutionMultiplier * aftLengths[i];
					}
					
					oPen.DashStyle = DashStyle.Custom;
					oPen.DashPattern = aftUsedLengths;
				}

				ftUsedResolutionMultiplier = ftResolutionMultiplier;

				return oPen;
			}

			/// <summary>
			/// Returns c as it is, which is still empty on a state loaded from XML until Get has
			/// run once.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public Color GetColour()
			{
				return c;
			}

			/// <summary>
			/// This is the thickness before any resolution multiplier is applied.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public float GetLogicalThickness()
			{
				return ftThickness;
			}
		}

		public string PropertyForSerialization_sName
		{
			get
			{
				return this.sName;
			}
			set
			{
				this.sName = value;
			}
		}
		public string sName;

		[XmlIgnore]
		protected ITracker oTracker;

		public float[] PropertyForSerialization_aftLengths
		{
			get
			{
				return this.aftLengths;
			}
			set
			{
				this.aftLengths = value;
			}
		}
		/// <summary>
		/// One dash pattern shared by all states and passed to each state's Get. Null means solid.
		/// </summary>
		public float[] aftLengths;

		public float PropertyForSerialization_ftResolutionMultiplier
		{
			get
			{
				return this.ftResolutionMultiplier;
			}
			set
			{
				this.ftResolutionMultiplier = value;
			}
		}
		/// <summary>
		/// Set to 1 by the constructors. Get takes its multiplier as a parameter and does not read
		/// this field.
		/// </summary>
		public float ftResolutionMultiplier;

		public CPenState PropertyForSerialization_sttNormal
		{
			get
			{
				return this.sttNormal;
			}
			set
			{
				this.sttNormal = value;
			}
		}
		/// <summary>
		/// Fallback for every other state in GetState.
		/// </summary>
		public CPenState sttNormal;

		public CPenState PropertyForSerialization_sttSelected
		{
			get
			{
				return this.sttSelected;
			}
			set
			{
				this.sttSelected = value;
			}
		}
		public CPenState sttSelected;

		public CPenState PropertyForSerialization_sttOutsideSelected
		{
			get
			{
				return this.sttOutsideSelected;
			}
			set
			{
				this.sttOutsideSelected = value;
			}
		}
		public CPenState sttOutsideSelected;

		public CPenState PropertyForSerialization_sttOutsideNonSelected
		{
			get
			{
				return this.sttOutsideNonSelected;
			}
			set
			{
				this.sttOutsideNonSelected = value;
			}
		}
		public CPenState sttOutsideNonSelected;

		public CPenState PropertyForSerialization_sttLocked
		{
			get
			{
				return this.sttLocked;
			}
			set
			{
				this.sttLocked = value;
			}
		}
		public CPenState sttLocked;

		public CPenState PropertyForSerialization_sttOutsideLocked
		{
			get
			{
				return this.sttOutsideLocked;
			}
			set
			{
				this.sttOutsideLocked = value;
			}
		}
		public CPenState sttOutsideLocked;

		public CPenState PropertyForSerialization_sttDuringEdit
		{
			get
			{
				return this.sttDuringEdit;
			}
			set
			{
				this.sttDuringEdit = value;
			}
		}
		public CPenState sttDuringEdit;

		public CPenState PropertyForSerialization_sttOutsideDuringEdit
		{
			get
			{
				return this.sttOutsideDuringEdit;
			}
			set
			{
				this.sttOutsideDuringEdit = value;
			}
		}
		public CPenState sttOutsideDuringEdit;

		/// <summary>
		/// Leaves every state null, which is the starting point when the pen is loaded from XML.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CPen()
		{
		}

		/// <summary>
		/// A named solid pen; the states other than the normal one take their defaults from it.
		/// </summary>
		public CPen(string sName, Color c, float ftThickness)
		{
			this.sName = sName;
			ftResolutionMultiplier = 1;
			SetState(EState.ES_Normal, c, ftThickness);
			// Runs after the normal state exists, so the defaults derive from the given thickness.
			// With thickness 2, the selected and edit states get thickness 6.
			SetOtherStyles();
		}

		/// <summary>
		/// A named dashed pen: aftLengths holds the dash and gap lengths relative to the width.
		/// </summary>
		public CPen(string sName, Color c, float ftThickness, float[] aftLengths) : this(sName, c, ftThickness)
		{
			// Assigned after the chained constructor has built the states. The states themselves
			// do not hold the lengths.
			this.aftLengths = aftLengths;
		}

		/// <summary>
		/// An unnamed pen; fOtherStyles also sets the defaults of the other states, otherwise they
		/// all draw as the normal state.
		/// </summary>
		public CPen(Color c, float ftThickness, bool fOtherStyles)
		{
			ftResolutionMultiplier = 1;
			SetState(EState.ES_Normal, c, ftThickness);
			// Without this, the other states stay null and GetState returns the normal state for
			// them.
			if (fOtherStyles)
				SetOtherStyles();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetState(EState eState, Color c, float ftPhysicalThickness)
		{
			switch (eState)
			{
				case CPen.EState.ES_Normal:
				{
					sttNormal = new CPenState(CStrings.CPen__sttNormal, ftPhysicalThickness, c);

					break;
				}
				case CPen.EState.ES_Selected:
				{
					sttSelected = new CPenState(CStrings.CPen__sttSelected, ftPhysicalThickness, c);

					break;
				}
				case CPen.EState.ES_OutSelected:
				{
					sttOutsideSelected = new CPenState(CStrings.CPen__sttOutsideSelected, ftPhysicalThickness, c);

					break;
				}
				case CPen.EState.ES_OutNonSelected:
				{
					sttOutsideNonSelected = new CPenState(CStrings.CPen__sttOutsideNonSelected, ftPhysicalThickness, c);

					break;
				}
				case CPen.EState.ES_Locked:
				{
					sttLocked = new CPenState(CStrings.CPen__sttLocked, ftPhysicalThickness, c);

					break;
				}
				case CPen.EState.ES_OutLocked:
				{
					sttOutsideLocked = new CPenState(CStrings.CPen__sttOutsideLocked, ftPhysicalThickness, c);

					break;
				}
				case CPen.EState.ES_Edit:
				{
					sttDuringEdit = new CPenState(CStrings.CPen__sttDuringEdit, ftPhysicalThickness, c);

					break;
				}
				case CPen.EState.ES_OutEdit:
				{
					sttOutsideDuringEdit = new CPenState(CStrings.CPen__sttOutsideDuringEdit, ftPhysicalThickness, c);

					break;
				}
				// Reached only by integers cast to EState outside the eight defined values.
				default:
				{
					throw new Exception();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CPenState GetState(EState eState)
		{
			switch (eState)
			{
				case CPen.EState.ES_Normal:
				{
					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				case CPen.EState.ES_Selected:
				{
					if (sttSelected != null)
					{
						return sttSelected;
					}

					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				case CPen.EState.ES_OutSelected:
				{
					if (sttOutsideSelected != null)
					{
						return sttOutsideSelected;
					}

					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				case CPen.EState.ES_OutNonSelected:
				{
					if (sttOutsideNonSelected != null)
					{
						return sttOutsideNonSelected;
					}

					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				case CPen.EState.ES_Locked:
				{
					if (sttLocked != null)
					{
						return sttLocked;
					}

					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				case CPen.EState.ES_OutLocked:
				{
					if (sttOutsideLocked != null)
					{
						return sttOutsideLocked;
					}

					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				case CPen.EState.ES_Edit:
				{
					if (sttDuringEdit != null)
					{
						return sttDuringEdit;
					}

					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				case CPen.EState.ES_OutEdit:
				{
					if (sttOutsideDuringEdit != null)
					{
						return sttOutsideDuringEdit;
					}

					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
				// Values outside the eight defined ones get the normal state here, whereas
				// SetState throws for them.
				default:
				{
					if (sttNormal != null)
					{
						return sttNormal;
					}

					break;
				}
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Pen Get(EState eState, float ftResolutionMultiplier)
		{
			CPenState stt = GetState(eState);

			if (stt == null)
			{
				throw new Exception();
			}

			return stt.Get(ftResolutionMultiplier, aftLengths);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Bind(ITracker o)
		{
			oTracker = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetPropertiesCount()
		{
			return 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EPropT GetPropertyT(int Ix)
		{
			if (Ix < 0)
			{
				return EPropT.EPropT_Unknown;
			}

			return EPropT.EPropT_Unknown;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetProperty(int Ix, CProp o)
		{
		}

		public virtual CProp GetProperty(int Ix)
		{
			if (Ix < 0)
			{
				return null;
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOtherStyles()
		{
			if (sttNormal == null)
			{
				// Default normal state: thickness 1, black.
				sttNormal = new CPenState(CStrings.CPen__sttNormal, 1, Color.Black);
			}

			if (sttLocked == null)
			{
				// These copies keep the normal state's name as well as its thickness and colour.
				sttLocked = new CPenState(sttNormal);
			}

			if (sttOutsideDuringEdit == null)
			{
				sttOutsideDuringEdit = new CPenState(sttNormal);
			}

			if (sttOutsideLocked == null)
			{
				sttOutsideLocked = new CPenState(sttNormal);
			}

			// Read only after the normal state is known to be non-null.
			float ftLogicalThickness = sttNormal.GetLogicalThickness();

			if (sttDuringEdit == null)
			{
				// With normal thickness 1, the edit state is 3 thick and blue, and the selected
				// state below is 3 thick and red.
				sttDuringEdit = new CPenState(CStrings.CPen__sttDuringEdit, ftLogicalThickness * 3, Color.Blue);
			}

			if (sttSelected == null)
			{
				sttSelected = new CPenState(CStrings.CPen__sttSelected, ftLogicalThickness * 3, Color.Red);
			}

			if (sttOutsideNonSelected == null)
			{
				// Same thickness as normal, light grey.
				sttOutsideNonSelected = new CPenState(CStrings.CPen__sttOutsideNonSelected, ftLogicalThickness, Color.FromArgb(192, 192, 192));
			}

			if (sttOutsideSelected == null)
			{
				// Same thickness as normal, light red.
				sttOutsideSelected = new CPenState(CStrings.CPen__sttOutsideSelected, ftLogicalThickness, Color.FromArgb(255, 160, 160));
			}
		}
	}
}
