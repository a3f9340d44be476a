// Stand-in for ExoPlayer core's C# binding: the types that the IMA binding and its example use.
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2
{
    /// <summary>
    /// Declares no members here, unlike ExoPlayer's ExoPlayer interface, whose playback methods a
    /// binding would expose.
    /// </summary>
    [Register ("com/google/android/exoplayer2/ExoPlayer", "", "")]
    public interface IExoPlayer : IJavaObject {}
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
    [Register ("com/google/android/exoplayer2/upstream/DataSource$Factory", "", "")]
    public interface IDataSourceFactory : IJavaObject {}

    [Register ("com/google/android/exoplayer2/upstream/Allocator", "", "")]
    public interface IAllocator : IJavaObject {}
}

namespace Com.Google.Android.Exoplayer2.Source
{
    [Register ("com/google/android/exoplayer2/source/MediaSource", "", "")]
    public interface IMediaSource : IJavaObject {}

    [Register ("com/google/android/exoplayer2/source/MediaPeriod", "", "Com.Google.Android.Exoplayer2.Source.IMediaPeriodInvoker")]
    public interface IMediaPeriod : IJavaObject {}

    internal class IMediaPeriodInvoker : Java.Lang.Object, IMediaPeriod
    {
        public IMediaPeriodInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
    }

    [Register ("com/google/android/exoplayer2/source/MediaSource$Listener", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceListenerInvoker")]
    public interface IMediaSourceListener : IJavaObject
    {
        /// <summary>
        /// timeline is typed Java.Lang.Object here, while ExoPlayer declares it as
        /// com.google.android.exoplayer2.Timeline, so a real binding would take its Timeline class.
        /// </summary>
        [Register ("onSourceInfoRefreshed", "(Lcom/google/android/exoplayer2/Timeline;Ljava/lang/Object;)V", "GetOnSourceInfoRefreshedHandler:Com.Google.Android.Exoplayer2.Source.IMediaSourceListenerInvoker, Mono.Android")]
        void OnSourceInfoRefreshed (Java.Lang.Object timeline, Java.Lang.Object manifest);
    }

    internal class IMediaSourceListenerInvoker : Java.Lang.Object, IMediaSourceListener
    {
        public IMediaSourceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        static Delegate GetOnSourceInfoRefreshedHandler () => new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_OnSourceInfoRefreshed);

        static void n_OnSourceInfoRefreshed (IntPtr jnienv, IntPtr native__this, IntPtr native_timeline, IntPtr native_manifest) =>
            GetObject<IMediaSourceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnSourceInfoRefreshed (
                GetObject<Java.Lang.Object> (native_timeline, JniHandleOwnership.DoNotTransfer), GetObject<Java.Lang.Object> (native_manifest, JniHandleOwnership.DoNotTransfer));

        public void OnSourceInfoRefreshed (Java.Lang.Object timeline, Java.Lang.Object manifest) =>
            JNIEnv.Invoke (JNIEnv.VoidMethod, Handle, "onSourceInfoRefreshed", "(Lcom/google/android/exoplayer2/Timeline;Ljava/lang/Object;)V",
                new JValue (timeline?.Handle ?? IntPtr.Zero), new JValue (manifest?.Handle ?? IntPtr.Zero));
    }

    public sealed class ExtractorMediaSource : Java.Lang.Object, IMediaSource
    {
        public ExtractorMediaSource (global::Android.Net.Uri uri) : base ("com/google/android/exoplayer2/source/ExtractorMediaSource", "(Landroid/net/Uri;)V", new JValue (uri.Handle)) {}
    }

    public sealed class MediaSourceMediaPeriodId : Java.Lang.Object
    {
        public MediaSourceMediaPeriodId (int periodIndex) : base ("com/google/android/exoplayer2/source/MediaSource$MediaPeriodId", "(I)V", new JValue (periodIndex)) {}
    }
}
