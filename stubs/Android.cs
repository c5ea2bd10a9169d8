// Stand-in for Android (Mono.Android), a host and a device that can't run here: only the types and
// members that the Droid project names, doing the plain work that the app needs of them.
using System;
using System.IO;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Content.Context
    {
        protected virtual void OnCreate(OS.Bundle bundle) { }

        // What the launcher calls when it starts the activity.
        internal void PerformCreate(OS.Bundle bundle) => OnCreate(bundle);
    }

    public static class Application
    {
        /// <summary>The application's context; set when the launcher starts the app.</summary>
        public static Content.Context Context { get; internal set; }
    }
}

namespace Android.Content
{
    public class Context
    {
        public Res.AssetManager Assets { get; } = new Res.AssetManager();
    }
}

namespace Android.Content.Res
{
    /// <summary>Reads the files the app ships in its Assets folder.</summary>
    public class AssetManager
    {
        /// <summary>
        /// Opens the file from an Assets folder beside the running program, where Android reads it
        /// from the assets packed in the app's package.
        /// </summary>
        public Stream Open(string fileName) =>
            File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.OS
{
    public class Bundle { }
}

// The Droid files import the next three namespaces; one type each lets them compile.
namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class RegisterAttribute : Attribute { }
}

namespace Android.Graphics
{
    public class Canvas { }

    public struct Color
    {
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }
        public static Color Gray => new Color(0x88, 0x88, 0x88, 0xff);
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable { }
}

namespace Android.Graphics.Drawables.Shapes
{
    public class Shape { }
}

namespace Android.Text.Util
{
    [Flags]
    public enum MatchOptions { All = 15 }
}

namespace Android.Util
{
    public enum ComplexUnitType { Dip = 1 }
}

namespace Android.Views
{
    public class View
    {
        public View() { }
        public View(Content.Context context) { Context = context; }
        public Content.Context Context { get; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        protected virtual void OnDraw(Graphics.Canvas canvas) { }
    }

    public class ViewGroup : View
    {
        public ViewGroup() { }
        public ViewGroup(Content.Context context) : base(context) { }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            /// <summary>
            /// Width and height are dropped in this stub, unlike Android, whose LayoutParams keeps
            /// them in its Width and Height fields.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public TextView(Content.Context context) : base(context) { }
        public string Text { get; set; }
        public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }
        public Graphics.Color TextColor { get; private set; }
        public float TextSize { get; private set; }
        public void SetTextColor(Graphics.Color color) => TextColor = color;
        /// <summary>
        /// The unit is ignored and the size is stored as given, unlike Android, where TextSize
        /// reads back in pixels after the unit is converted.
        /// </summary>
        public void SetTextSize(Util.ComplexUnitType unit, float size) => TextSize = size;
    }

    public class ListView : Views.ViewGroup
    {
        public ListView(Content.Context context) : base(context) { }
        public int Selector { get; private set; }
        public Graphics.Color CacheColorHint { get; set; }
        /// <summary>
        /// Only the resource id is kept, where Android loads that drawable as the list's selector.
        /// </summary>
        public void SetSelector(int resourceId) => Selector = resourceId;
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Color
        {
            public const int DarkerGray = 0x01060002;
        }
    }
}

namespace Android.Widget
{
    public class Button : TextView
    {
        public Button(Content.Context context) : base(context) { }
    }
}
