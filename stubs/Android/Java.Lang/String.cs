// Stand-in for Android's String (Java.Lang): a Java string built from bytes in the default charset (UTF-8).
namespace Java.Lang
{
    public sealed class String : Object
    {
        public String(byte[] bytes) : base(System.Text.Encoding.UTF8.GetString(bytes)) { }
    }
}
