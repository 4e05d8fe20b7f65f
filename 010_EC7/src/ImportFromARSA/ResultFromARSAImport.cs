/*
 * Holds the outcome of an import as a flag plus two observable collections, one of Load items and
 * one of Combination items. Every value is stored and returned through plain properties, with no
 * checks or change notification on the properties themselves.
 */
using System.Collections.ObjectModel;
using EC7.Models;

namespace EC7.ImportFromARSA
{
	public class ResultFromARSAImport
	{
		private bool isDesignLoadInMasterSelected;

		private ObservableCollection<Load> importedDesignLoadCollectionFromARSA;

		private ObservableCollection<Combination> importedNatureLoadsFromARSA;

		public bool IsDesignLoadInMasterSelected
		{
			get
			{
				return this.isDesignLoadInMasterSelected;
			}
			set
			{
				this.isDesignLoadInMasterSelected = value;
			}
		}

		public ObservableCollection<Load> ImportedDesignLoadCollectionFromARSA
		{
			get
			{
				return this.importedDesignLoadCollectionFromARSA;
			}
			set
			{
				this.importedDesignLoadCollectionFromARSA = value;
			}
		}

		public ObservableCollection<Combination> ImportedNatureLoadsFromARSA
		{
			get
			{
				return this.importedNatureLoadsFromARSA;
			}
			set
			{
				this.importedNatureLoadsFromARSA = value;
			}
		}

		/// <summary>
		/// The collections stay null and the flag stays false until a caller assigns them, so
		/// readers must allow for null.
		/// </summary>
		public ResultFromARSAImport()
		{
		}
	}
}
