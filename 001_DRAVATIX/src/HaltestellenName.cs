/*
 * Holds one haltestellenname value per row from clTarifDb stop queries.
 */
using SQLite;

namespace DRAVATIX
{
	public class HaltestellenName
	{
		public string haltestellenName { get; set; }
	}
}
