/*
 * Label subclass with an empty constructor; it behaves like Label.
 */
using Xamarin.Forms;

namespace DRAVATIX
{
	public class HyperLinkLabel : Label
	{
		public HyperLinkLabel()
		{
		}
	}
}
