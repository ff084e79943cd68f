// Stand-in for the Android API: Java.Lang, Java.IO, Java.Nio and Java.Interop as plain .NET types.
using System;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>Base of the peer types; here a plain object with nothing on the Java side.</summary>
    public class Object : IDisposable, IJavaObject
    {
        private static long _lastHandle;

        public Object()
        {
            // Handles are values from a process-wide counter, not JNI references, so each object
            // gets its own but none points at a Java object.
            Handle = new IntPtr(System.Threading.Interlocked.Increment(ref _lastHandle));
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            // The ownership argument is ignored; in Xamarin it decides whether the JNI reference
            // is taken over or copied.
            Handle = handle;
        }

        /// <summary>Non-zero while the object lives; zero once disposed.</summary>
        public IntPtr Handle { get; private set; }

        public void Dispose()
        {
            if (Handle == IntPtr.Zero)
            {
                return;
            }

            Dispose(true);
            Handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public sealed class String : Object
    {
        private readonly string _value;

        public String(string value)
        {
            _value = value;
        }

        public override string ToString() => _value;
    }

    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public string Name => System.IO.Path.GetFileName(Path);

        public override string ToString() => Path;
    }
}

namespace Java.Nio
{
    public class ByteBuffer : Java.Lang.Object
    {
        private ByteBuffer(byte[] array)
        {
            Array = array;
        }

        public byte[] Array { get; }

        public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array);
    }
}

namespace Java.Interop
{
    /// <summary>Names the Java method a managed method is exported as.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Java.Lang
{
    public class IllegalStateException : Exception
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }
}

namespace Java.Lang
{
    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}
