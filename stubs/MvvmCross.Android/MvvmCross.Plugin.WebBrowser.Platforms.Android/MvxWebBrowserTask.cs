// Stand-in for MvvmCross's Android web browser task: starts a view intent for the page from the current screen (no browser is installed here to take it) and prints its address.
using System;
using Android.App;
using Android.Content;

namespace MvvmCross.Plugin.WebBrowser.Platforms.Android
{
    public class MvxWebBrowserTask : IMvxWebBrowserTask
    {
        public void ShowWebPage(string url)
        {
            var intent = new Intent(Intent.ActionView);
            intent.SetData(global::Android.Net.Uri.Parse(url));
            ((Context)global::Android.Host.TopActivity ?? Application.Context).StartActivity(intent);
            Console.WriteLine("Open web page: " + url);
        }
    }
}
