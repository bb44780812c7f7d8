// Stand-in for Android's Object (Java.Lang): base of every Java-backed type; may wrap a plain .NET value (boxed numbers, strings).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        internal readonly object Value;

        public Object() { }

        protected Object(IntPtr javaReference, JniHandleOwnership transfer) { }

        internal Object(object value) { Value = value; }

        public Class Class => new Class(GetType());

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        public override string ToString() => Value?.ToString() ?? base.ToString();

        public static explicit operator int(Object value) => Convert.ToInt32(value.Value);

        public static explicit operator float(Object value) => Convert.ToSingle(value.Value);

        public static explicit operator string(Object value) => value?.Value?.ToString();
    }
}
