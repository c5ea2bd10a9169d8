/*
 * Holds the wabennr column that getWabenNr reads for a stop.
 */
using SQLite;

namespace DRAVATIX
{
	public class WabenNr
	{
		public string wabenNr { get; set; }
	}
}
