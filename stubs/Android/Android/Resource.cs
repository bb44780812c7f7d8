// Stand-in for Android's Resource (Android): framework resource ids the app names.
namespace Android
{
    public static class Resource
    {
        public static class Animation
        {
            public const int SlideInLeft = 17432578;
            public const int SlideOutRight = 17432579;
        }
    }
}
