// Stand-in for Android's ISerializable (Java.IO): present so that the namespace Java.IO exists (imported by the app, nothing used).
namespace Java.IO
{
    public interface ISerializable
    {
    }
}
