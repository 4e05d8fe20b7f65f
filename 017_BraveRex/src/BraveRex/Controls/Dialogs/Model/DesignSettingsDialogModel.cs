/*
 * Keeps a list of named Approach factor sets and an index that selects the active one. The
 * constructor seeds two entries with identical values that differ only in name. CurrentApproach
 * checks the index against the list when it is read and falls back to a fresh default when the
 * index is out of range.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using BraveRex.Controls.Dialogs.Properties;

namespace BraveRex.Controls.Dialogs.Model 
{
    public class DesignSettingsDialogModel 
    {
        private System.Globalization.CultureInfo annex;

        private int currentApproachIdx;

        private List<Approach> approachList;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public  DesignSettingsDialogModel() {
			// Both seeded entries come from CreateApproach, so they start out equal apart from
			// their names.
			approachList = new List<Approach>();
			approachList.Add(CreateApproach(BraveRex.Controls.Dialogs.Properties.Resources.DSDefault));
			approachList.Add(CreateApproach(BraveRex.Controls.Dialogs.Properties.Resources.DSUser));
		}

		/// <summary>
		/// Kept out of XML serialization, so that a serialized model carries the index and the
		/// approach list but not this culture.
		/// </summary>
		[XmlIgnore]
		public System.Globalization.CultureInfo Annex {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return annex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				annex = value;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private  Approach CreateApproach(string name) {
			Approach approach = new Approach();
			approach.Name = name;
			approach.Formula610 = false;
			approach.Formula610a = true;
			approach.Formula610b = true;
			approach.YGnegA1 = 1.35;
			approach.YGnegA2 = 1d;
			approach.YGposA1 = 1d;
			approach.YGposA2 = 1d;
			approach.YQnegA1 = 1.5;
			approach.YQnegA2 = 1.3;
			approach.YQposA1 = 0d;
			approach.YQposA2 = 0d;
			approach.YfM1 = 1d;
			approach.YfM2 = 1.25;
			approach.YcM1 = 1d;
			approach.YcM2 = 1.25;
			approach.YcuM1 = 1d;
			approach.YcuM2 = 1.4;
			approach.YquM1 = 1d;
			approach.YquM2 = 1.4;
			approach.YyM1 = 1d;
			approach.YyM2 = 1d;
			approach.YRvR1 = 1d;
			approach.YRvR2 = 1.4;
			approach.YRvR3 = 1d;
			approach.YRhR1 = 1d;
			approach.YRhR2 = 1.1;
			approach.YRhR3 = 1d;
			approach.YGdst = 1.1;
			approach.YGstb = 0.9;
			approach.YQdst = 1.5;
			return approach;
		}

        public int CurrentApproachIdx {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return currentApproachIdx;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// The value is not range-checked here; the CurrentApproach getter validates it on
				// every read.
				currentApproachIdx = value;
			}
		}

        public Approach CurrentApproach {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// For example, with two entries and an index of 2, the getter returns a new
				// unlisted default, so edits made to it are lost.
				if (approachList.Count > 0 && currentApproachIdx >= 0 && currentApproachIdx < approachList.Count) {
					return approachList[currentApproachIdx];
				}
				return CreateApproach(BraveRex.Controls.Dialogs.Properties.Resources.DSDefault);
			}
		}

        public List<Approach> ApproachList {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return approachList;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// A null list makes the CurrentApproach getter throw when it reads Count.
				approachList = value;
			}
		}
	}
}
