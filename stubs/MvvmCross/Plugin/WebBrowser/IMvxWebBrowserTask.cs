// Stand-in for MvvmCross's IMvxWebBrowserTask: opens a web page (the Android side implements it).
namespace MvvmCross.Plugin.WebBrowser
{
    public interface IMvxWebBrowserTask
    {
        void ShowWebPage(string url);
    }
}
