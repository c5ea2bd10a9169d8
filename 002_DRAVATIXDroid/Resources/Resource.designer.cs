// The Android resource ids that the code uses, as aapt numbers them from Resources/ (the build of
// an Android head writes this file).

namespace DRAVATIX.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int Tabbar = 0x7f030000;
            public const int Toolbar = 0x7f030001;
        }
    }
}
