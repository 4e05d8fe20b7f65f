/*
 * Declares no overrides, so every NationalAnnex member is inherited unchanged.
 */
namespace EC7.NationalAnnex
{
	public class CENannex : NationalAnnex
	{
	}
}
