// Stand-in for Android's ContextWrapper (Android.Content): a context whose base is the application's context.
namespace Android.Content
{
    public class ContextWrapper : Context
    {
        public virtual Context BaseContext => Android.App.Application.Context;
    }
}
