/*
 * Waben row; getWabenCount matches Wabe1/Wabe2 and parses waben.
 */
using SQLite;

namespace DRAVATIX
{
	public class Waben
	{
		public string Wabe1 { get; set; }
		public string Wabe2 { get; set; }
		public string waben { get; set; }
	}
}
