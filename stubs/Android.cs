// Stand-in for Mono.Android's bindings of the few Android classes that the library and its example use.
using System;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// Constructible here, whereas Mono.Android's Context is abstract and has no public
    /// parameterless constructor.
    /// </summary>
    public class Context : Java.Lang.Object
    {
        public Context () : base ("android/content/Context", "()V") {}
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        Uri (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        public static Uri Parse (string uriString)
        {
            IntPtr text = JNIEnv.NewString (uriString);
            var uri = new Uri (JNIEnv.InvokeStatic ("android/net/Uri", "parse", "(Ljava/lang/String;)Landroid/net/Uri;", new JValue (text)), JniHandleOwnership.TransferLocalRef);
            JNIEnv.DeleteLocalRef (text);
            return uri;
        }
    }
}

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public Handler () : base ("android/os/Handler", "()V") {}
    }
}

namespace Android.Views
{
    public class ViewGroup : Java.Lang.Object
    {
        public ViewGroup (Android.Content.Context context) : base ("android/view/ViewGroup", "(Landroid/content/Context;)V", new JValue (context.Handle)) {}

        public bool PerformClick () => (byte) JNIEnv.Invoke (JNIEnv.BooleanMethod, Handle, "performClick", "()Z") != 0;
    }
}
