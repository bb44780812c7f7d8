// Stand-in for the Albireo.Base32 package: Base32.Encode hands on to SimpleBase's RFC 4648 Base32 encoder.
namespace Albireo.Base32
{
    public static class Base32
    {
        public static string Encode(byte[] data) => SimpleBase.Base32.Rfc4648.Encode(data, true);
    }
}
