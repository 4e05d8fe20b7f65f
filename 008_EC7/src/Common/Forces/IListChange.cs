namespace EC7.Common.Forces
{
	using System.Collections.Generic;
	using BIMCommonUtils.ReportingServices;

	/// <summary>
	/// A list whose items report their changes and go into the report (ForcesPairCollection).
	/// </summary>
	public interface IListChange<T> : IEnumerable<T>, IReportParameters
	{
		T this[int key] { get; set; }

		void Add(T item);

		void Clear();
	}
}
