/*
 * Adds no members and relies entirely on the inherited NationalAnnex behaviour.
 */
namespace EC7.NationalAnnex
{
	public class PolishNationalAnnex : NationalAnnex
	{
	}
}
