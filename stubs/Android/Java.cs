// Stand-in for the Java.Lang / Java.IO / Java.Util bindings of Mono.Android: the Java object root
// with the boxing conversions the app uses, the Java exception chain, strings and files.
using System;

namespace Java.Lang
{
    public class Object : Android.Runtime.IJavaObject, IDisposable
    {
        public Object() { }
        /// <summary>
        /// Dispose does nothing here. In Mono.Android it releases the object's Java handle.
        /// </summary>
        public virtual void Dispose() { }
        /// <summary>
        /// Only int and string convert implicitly here. Mono.Android's Java.Lang.Object also
        /// converts from other primitives such as bool, long and double.
        /// </summary>
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);
    }

    /// <summary>A boxed Java value that .NET's Convert can read back (Convert.ToInt32(view.GetTag(k))).</summary>
    public abstract class Boxed : Object, IConvertible
    {
        protected abstract object Value { get; }
        public override string ToString() => Convert.ToString(Value);
        public override bool Equals(object obj) => obj is Boxed b ? Equals(Value, b.Value) : Equals(Value, obj);
        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
        IConvertible C => (IConvertible)Value;
        public TypeCode GetTypeCode() => C.GetTypeCode();
        public bool ToBoolean(IFormatProvider p) => C.ToBoolean(p);
        public byte ToByte(IFormatProvider p) => C.ToByte(p);
        public char ToChar(IFormatProvider p) => C.ToChar(p);
        public DateTime ToDateTime(IFormatProvider p) => C.ToDateTime(p);
        public decimal ToDecimal(IFormatProvider p) => C.ToDecimal(p);
        public double ToDouble(IFormatProvider p) => C.ToDouble(p);
        public short ToInt16(IFormatProvider p) => C.ToInt16(p);
        public int ToInt32(IFormatProvider p) => C.ToInt32(p);
        public long ToInt64(IFormatProvider p) => C.ToInt64(p);
        public sbyte ToSByte(IFormatProvider p) => C.ToSByte(p);
        public float ToSingle(IFormatProvider p) => C.ToSingle(p);
        public string ToString(IFormatProvider p) => C.ToString(p);
        public object ToType(Type t, IFormatProvider p) => C.ToType(t, p);
        public ushort ToUInt16(IFormatProvider p) => C.ToUInt16(p);
        public uint ToUInt32(IFormatProvider p) => C.ToUInt32(p);
        public ulong ToUInt64(IFormatProvider p) => C.ToUInt64(p);
    }

    public sealed class Integer : Boxed
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        protected override object Value => value;
    }

    public interface ICharSequence : Android.Runtime.IJavaObject { }

    public sealed class String : Boxed, ICharSequence
    {
        readonly string value;
        public String(string s) { value = s ?? ""; }
        protected override object Value => value;
    }

    public class StringBuffer : Object
    {
        readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();
        public StringBuffer Append(string s) { sb.Append(s); return this; }
        public override string ToString() => sb.ToString();
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public override string ToString() => Path;
    }
}

namespace Java.Util
{
    internal static class Placeholder { }
}
