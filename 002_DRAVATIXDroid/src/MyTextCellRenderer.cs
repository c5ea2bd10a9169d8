/*
 * Registered through ExportCell so that every Xamarin.Forms TextCell on Android is drawn with
 * black main text, and any hosting Android ListView gets a dark gray selector and a gray cache
 * color hint.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using View = Android.Views.View;
using ListView = Android.Widget.ListView;
using Color = Android.Graphics.Color;

[assembly: ExportCell(typeof(TextCell), typeof(DRAVATIX.Droid.MyTextCellRenderer))]

namespace DRAVATIX.Droid
{
    public class MyTextCellRenderer:TextCellRenderer
    {
        protected override View GetCellCore(Cell item, View convertView, ViewGroup parent, Context context)
        {
            // The base renderer builds the cell view, or rebinds the recycled convertView, before
            // the text color is applied.
            View view = base.GetCellCore(item, convertView, parent, context);
            (view as BaseCellView).SetDefaultMainTextColor(Xamarin.Forms.Color.Black);
            ListView listView = parent as ListView;
            // Only styles the parent when it is a ListView; other containers keep their own
            // selector.
            if(listView!=null)
            {
                listView.SetSelector(
                    Android.Resource.Color.DarkerGray);
                listView.CacheColorHint = Color.Gray;

            }
            return view;
        }
    }
}
