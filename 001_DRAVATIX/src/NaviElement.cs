/*
 * Menu entry; MainPage.OnItemSelected instantiates TargetType and casts it to Page.
 */
using System;

using Xamarin.Forms;

namespace DRAVATIX
{
	public class NaviElement
	{
		public string Titel { get; set; }
        public string IconSource { get; set; }
        public Type TargetType { get; set;}
	}
}
