/*
 * Holds the haltestellennrlive value read by clTarifDb.getHaltestelleLiveId.
 */
using SQLite;

namespace DRAVATIX
{
	public class HaltestellenNrLive
	{
		public string haltestellenNrLive { get; set; }
	}
}
