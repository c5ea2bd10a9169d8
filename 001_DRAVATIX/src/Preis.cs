/*
 * Tarifpreise row read by clTarifDb.getTarifPreis, which reads only preis.
 */
using SQLite;

namespace DRAVATIX
{
	public class Preis
	{
		public double preis { get; set; }
		public int wabenanzahl { get; set; }
		public string tarifzuordnung { get; set; }
	}
}
