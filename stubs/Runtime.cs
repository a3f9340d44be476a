// Stand-in for Mono.Android's runtime (Android.Runtime, Java.Interop, Java.Lang): every call runs through JNI
// on Debian's OpenJDK, loaded into this process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Android.Runtime
{
    [AttributeUsage (AttributeTargets.All)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute (string name) { Name = name; }
        /// <summary>
        /// The signature argument is dropped, unlike Mono.Android's RegisterAttribute, which keeps
        /// it in its Signature property.
        /// </summary>
        public RegisterAttribute (string name, string signature, string connector) { Name = name; Connector = connector; }
        public string Name { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

    /// <summary>
    /// Only Handle here; Mono.Android's IJavaObject also extends IDisposable.
    /// </summary>
    public interface IJavaObject { IntPtr Handle { get; } }

    public struct JValue
    {
        readonly IntPtr value;
        public JValue (IntPtr value) { this.value = value; }
        public JValue (int value) { this.value = value; }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, unlike Mono.Android, which wraps it so that a managed
        /// exception from the handler is passed on to Java; here Dispatch instead turns such an
        /// exception into a java.lang.RuntimeException.
        /// </summary>
        public static Delegate CreateDelegate (Delegate dlg) => dlg;
    }

    public static unsafe class JNIEnv
    {
        internal const int ObjectMethod = 36, BooleanMethod = 39, VoidMethod = 63, StaticObjectMethod = 116;
        static readonly object gate = new object ();
        static readonly List<Java.Lang.Object> peers = new List<Java.Lang.Object> ();
        static IntPtr vm;
        [ThreadStatic] static IntPtr env;

        struct InitArgs { public int Version, Count; public IntPtr Options; public byte IgnoreUnrecognized; }

        static IntPtr Env {
            get {
                if (env != IntPtr.Zero)
                    return env;
                lock (gate)
                    if (vm == IntPtr.Zero)
                        Start ();
                IntPtr e;
                ((delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>) (*(IntPtr**) vm) [7]) (vm, &e, IntPtr.Zero); // AttachCurrentThreadAsDaemon
                return env = e;
            }
        }

        static IntPtr* Fn => *(IntPtr**) Env;

        static void Start ()
        {
            string home = Environment.GetEnvironmentVariable ("JAVA_HOME");
            if (string.IsNullOrEmpty (home)) {
                string java = Environment.GetEnvironmentVariable ("PATH").Split (':').Select (d => Path.Combine (d, "java")).First (File.Exists);
                home = Path.GetDirectoryName (Path.GetDirectoryName (new FileInfo (java).ResolveLinkTarget (true)?.FullName ?? java));
            }
            var create = (delegate* unmanaged<IntPtr*, IntPtr*, InitArgs*, int>) NativeLibrary.GetExport (NativeLibrary.Load (Path.Combine (home, "lib/server/libjvm.so")), "JNI_CreateJavaVM");
            string jar = Path.Combine (Path.GetDirectoryName (typeof (JNIEnv).Assembly.Location), "stubs.jar");
            IntPtr* options = stackalloc IntPtr [] { Marshal.StringToHGlobalAnsi ("-Djava.class.path=" + jar), IntPtr.Zero, Marshal.StringToHGlobalAnsi ("-Xrs"), IntPtr.Zero };
            var args = new InitArgs { Version = 0x000a0000, Count = 2, Options = (IntPtr) options };
            IntPtr v, e;
            if (create (&v, &e, &args) != 0)
                throw new InvalidOperationException ("JNI_CreateJavaVM failed");
            env = e;
            IntPtr peer = FindClass ("mono/android/Peer");
            IntPtr* method = stackalloc IntPtr [] { Marshal.StringToHGlobalAnsi ("dispatch"), Marshal.StringToHGlobalAnsi ("(Ljava/lang/Object;Ljava/lang/String;[Ljava/lang/Object;)V"),
                (IntPtr) (delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, void>) &Dispatch };
            Call (215, peer, (IntPtr) method, 1); // RegisterNatives
            vm = v;
        }

        static byte[] C (string s) => Encoding.UTF8.GetBytes (s + "\0");

        // JNI functions by their index in the table. Local references that the stand-in makes are left to
        // the thread; the result register is read as a whole, for void and jboolean (low byte) alike.
        static IntPtr Call (int index, IntPtr a) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn [index]) (Env, a);
        static IntPtr Call (int index, IntPtr a, IntPtr b) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>) Fn [index]) (Env, a, b);
        static IntPtr Call (int index, IntPtr a, IntPtr b, IntPtr c) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) Fn [index]) (Env, a, b, c);

        static IntPtr Check (IntPtr result)
        {
            IntPtr e = Call (15, IntPtr.Zero); // ExceptionOccurred
            if (e == IntPtr.Zero)
                return result;
            Call (17, IntPtr.Zero); // ExceptionClear
            // Only java.io.IOException gets its own managed class here, and any other Java
            // exception becomes a plain Java.Lang.Throwable, whereas Mono.Android raises the bound
            // managed class of the exception's Java type.
            throw IsInstanceOf (e, FindClass ("java/io/IOException")) ? new Java.IO.IOException (e, JniHandleOwnership.TransferLocalRef) : new Java.Lang.Throwable (e, JniHandleOwnership.TransferLocalRef);
        }

        public static IntPtr FindClass (string classname)
        {
            fixed (byte* n = C (classname))
                return Check (Call (6, (IntPtr) n));
        }

        static IntPtr MethodID (int index, IntPtr kls, string name, string signature)
        {
            fixed (byte* n = C (name), s = C (signature))
                return Check (Call (index, kls, (IntPtr) n, (IntPtr) s));
        }

        public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => MethodID (33, kls, name, signature);
        public static IntPtr NewGlobalRef (IntPtr jobject) => Call (21, jobject);
        public static void DeleteGlobalRef (IntPtr jobject) => Call (22, jobject);
        public static void DeleteLocalRef (IntPtr jobject) => Call (23, jobject);
        static bool IsSameObject (IntPtr a, IntPtr b) => (byte) Call (24, a, b) != 0;
        internal static IntPtr AllocObject (IntPtr jclass) => Check (Call (27, jclass));
        public static IntPtr GetObjectClass (IntPtr jobject) => Call (31, jobject);
        public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass) => (byte) Call (32, jobject, jclass) != 0;

        internal static IntPtr CallA (int index, IntPtr target, IntPtr jmethod, void* args) => Check (Call (index, target, jmethod, (IntPtr) args));

        internal static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, void* args) =>
            Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, void*, IntPtr>) Fn [93]) (Env, jobject, jclass, jmethod, args));

        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => CallA (VoidMethod, jobject, jmethod, null);
        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => CallA (VoidMethod, jobject, jmethod, parms);

        internal static IntPtr Invoke (int index, IntPtr jobject, string name, string signature, params JValue[] args)
        {
            fixed (JValue* a = args)
                return CallA (index, jobject, GetMethodID (GetObjectClass (jobject), name, signature), a);
        }

        internal static IntPtr InvokeStatic (string classname, string name, string signature, params JValue[] args)
        {
            IntPtr kls = FindClass (classname);
            fixed (JValue* a = args)
                return CallA (StaticObjectMethod, kls, MethodID (113, kls, name, signature), a);
        }

        public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue[] constructorParameters) =>
            AllocObject (FindClass (jniClassName));

        public static void FinishCreateInstance (IntPtr instance, string signature, params JValue[] constructorParameters)
        {
            IntPtr kls = GetObjectClass (instance);
            fixed (JValue* a = constructorParameters)
                CallNonvirtualVoidMethod (instance, kls, GetMethodID (kls, "<init>", signature), a);
        }

        public static IntPtr NewString (string text)
        {
            fixed (char* c = text)
                return Call (163, (IntPtr) c, text.Length);
        }

        public static string GetString (IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return null;
            IntPtr chars = Call (165, value, IntPtr.Zero);
            string text = new string ((char*) chars, 0, (int) Call (164, value));
            Call (166, value, chars);
            Release (value, transfer);
            return text;
        }

        public static string GetClassNameFromInstance (IntPtr jobject) =>
            GetString (Invoke (ObjectMethod, GetObjectClass (jobject), "getName", "()Ljava/lang/String;"), JniHandleOwnership.TransferLocalRef);

        internal static IntPtr Take (IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferGlobalRef)
                return handle;
            IntPtr global = NewGlobalRef (handle);
            Release (handle, transfer);
            return global;
        }

        internal static void Release (IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef (handle);
            else if (transfer == JniHandleOwnership.TransferGlobalRef)
                DeleteGlobalRef (handle);
        }

        internal static void Register (Java.Lang.Object peer) { lock (peers) peers.Add (peer); }
        internal static void Unregister (Java.Lang.Object peer) { lock (peers) peers.Remove (peer); }
        internal static Java.Lang.Object Peer (IntPtr handle) { lock (peers) return peers.FirstOrDefault (p => IsSameObject (p.Handle, handle)); }

        // A java.lang.reflect.Proxy of the given interfaces, whose calls come back to Dispatch.
        internal static IntPtr NewProxy (string[] interfaces)
        {
            IntPtr array = Check (Call (172, interfaces.Length, FindClass ("java/lang/Class"), IntPtr.Zero));
            for (int i = 0; i < interfaces.Length; i++)
                Call (174, array, i, FindClass (interfaces [i]));
            return InvokeStatic ("mono/android/Peer", "create", "([Ljava/lang/Class;)Ljava/lang/Object;", new JValue (array));
        }

        // Java's call on a proxy runs the connector's handler of the interface method that [Register] names.
        [UnmanagedCallersOnly]
        static void Dispatch (IntPtr jnienv, IntPtr jclass, IntPtr proxy, IntPtr name, IntPtr args)
        {
            env = jnienv;
            try {
                string method = GetString (name, JniHandleOwnership.DoNotTransfer);
                var register = Peer (proxy).GetType ().GetInterfaces ().SelectMany (i => i.GetMethods ())
                    .Select (m => m.GetCustomAttribute<RegisterAttribute> ()).First (r => r?.Name == method);
                string[] connector = register.Connector.Split (':', 2);
                var handler = (Delegate) Type.GetType (connector [1].Replace ('/', '+'), true)
                    .GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
                int count = args == IntPtr.Zero ? 0 : (int) Call (171, args);
                var values = new object [count + 2];
                values [0] = jnienv;
                values [1] = proxy;
                for (int i = 0; i < count; i++)
                    values [i + 2] = Call (173, args, i);
                handler.DynamicInvoke (values);
            } catch (Exception e) {
                fixed (byte* message = C ((e.InnerException ?? e).ToString ()))
                    Call (14, FindClass ("java/lang/RuntimeException"), (IntPtr) message);
            }
        }
    }
}

namespace Java.Interop
{
    public struct JniObjectReference
    {
        public JniObjectReference (IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    // A jvalue: a jboolean is its low byte.
    public struct JniArgumentValue
    {
        readonly IntPtr value;
        public JniArgumentValue (IntPtr value) { this.value = value; }
        public JniArgumentValue (bool value) { this.value = value ? 1 : 0; }
    }

    public sealed class JniType
    {
        internal JniType (string name) { PeerReference = new JniObjectReference (JNIEnv.NewGlobalRef (JNIEnv.FindClass (name))); }
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        readonly Lazy<JniType> type;
        public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
        {
            type = new Lazy<JniType> (() => new JniType (jniPeerTypeName));
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods (this);
        }
        public JniType JniPeerType => type.Value;
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers members;
        internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }
        IntPtr Class => members.JniPeerType.PeerReference.Handle;

        /// <summary>
        /// declaringType and parameters are ignored, and the Java class of this member table is
        /// always allocated; Java.Interop uses declaringType to allocate the Java class of a
        /// managed subclass.
        /// </summary>
        public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
            new JniObjectReference (JNIEnv.AllocObject (Class));

        public void FinishCreateInstance (string constructorSignature, IJavaObject self, JniArgumentValue* parameters) =>
            JNIEnv.CallNonvirtualVoidMethod (self.Handle, Class, JNIEnv.GetMethodID (Class, "<init>", constructorSignature), parameters);

        public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) =>
            new JniObjectReference (Invoke (JNIEnv.ObjectMethod, encodedMember, self, parameters));

        public void InvokeAbstractVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) =>
            Invoke (JNIEnv.VoidMethod, encodedMember, self, parameters);

        IntPtr Invoke (int index, string encodedMember, IJavaObject self, JniArgumentValue* parameters)
        {
            int dot = encodedMember.IndexOf ('.');
            return JNIEnv.CallA (index, self.Handle, JNIEnv.GetMethodID (Class, encodedMember [..dot], encodedMember [(dot + 1)..]), parameters);
        }
    }
}

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        // A C# implementation of bound interfaces gets a Java proxy of the interfaces' [Register] names.
        public Object ()
        {
            // Mono.Android instead instantiates the Java callable wrapper class made for the C#
            // type; this stub builds a java.lang.reflect.Proxy, and Dispatch searches only the C#
            // type's interfaces, so only interface methods reach C#.
            var names = GetType ().GetInterfaces ().Select (i => i.GetCustomAttribute<RegisterAttribute> ()?.Name).Where (n => n != null);
            SetHandle (JNIEnv.NewProxy (names.ToArray ()), JniHandleOwnership.TransferLocalRef);
        }

        public Object (IntPtr handle, JniHandleOwnership transfer) { SetHandle (handle, transfer); }

        // A new instance of the Java class, for the stand-ins' constructors.
        internal Object (string jniClassName, string signature, params JValue[] args)
            : this (JNIEnv.StartCreateInstance (jniClassName, signature), JniHandleOwnership.TransferLocalRef)
        {
            JNIEnv.FinishCreateInstance (Handle, signature, args);
        }

        public IntPtr Handle { get; private set; }
        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType ();

        protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return;
            Handle = JNIEnv.Take (value, transfer);
            JNIEnv.Register (this);
        }

        public void Dispose () => Dispose (true);

        protected virtual void Dispose (bool disposing)
        {
            if (Handle == IntPtr.Zero)
                return;
            JNIEnv.Unregister (this);
            JNIEnv.DeleteGlobalRef (Handle);
            Handle = IntPtr.Zero;
        }

        public override string ToString () =>
            JNIEnv.GetString (JNIEnv.Invoke (JNIEnv.ObjectMethod, Handle, "toString", "()Ljava/lang/String;"), JniHandleOwnership.TransferLocalRef);

        public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T> (handle, transfer);

        public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            var peer = JNIEnv.Peer (handle);
            if (peer != null) {
                JNIEnv.Release (handle, transfer);
                return (T) (object) peer;
            }
            Type type = typeof (T);
            if (type.IsInterface)
                type = type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ().Connector.Replace ('/', '+'), true);
            return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions,
                null, new object [] { handle, transfer }, null);
        }
    }

    public class Throwable : Exception, IJavaObject
    {
        public Throwable (IntPtr handle, JniHandleOwnership transfer)
            : base (JNIEnv.GetString (JNIEnv.Invoke (JNIEnv.ObjectMethod, handle, "getMessage", "()Ljava/lang/String;"), JniHandleOwnership.TransferLocalRef))
        {
            Handle = JNIEnv.Take (handle, transfer);
        }
        public IntPtr Handle { get; }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Throwable
    {
        public IOException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
    }
}
