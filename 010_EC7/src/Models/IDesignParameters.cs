// IDesignParameters names WorkModel, so it stands in its own file, beside the models it joins.
namespace EC7.Models
{
	public interface IDesignParameters
	{
		double Htop
		{
			get;
			set;
		}

		double q
		{
			get;
			set;
		}

		System.Collections.Generic.IList<double> K(WorkModel model);
	}
}
