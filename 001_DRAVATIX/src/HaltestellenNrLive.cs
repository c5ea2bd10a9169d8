using SQLite;

namespace DRAVATIX
{
	/// <summary>
	/// Maps only the haltestellennrlive column of a stop.
	/// </summary>
	public class HaltestellenNrLive
	{
		[Column("haltestellennrlive")]
		public string haltestellenNr { get; set; }
	}
}
