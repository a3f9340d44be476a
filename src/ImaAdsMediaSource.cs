/*
 * Exposes a Java ad-aware media source to .NET through JNI. Each wrapper method packs its
 * arguments into JNI slots and calls the Java method whose name and signature are written next to
 * it, using the static _members table. Constructors build the Java object and bind this wrapper to
 * its handle, so every later call needs a live handle. The nested AdsListener interface is bridged
 * both ways: the invoker wraps a Java listener so .NET calls reach Java, and its static n_
 * callbacks let Java reach .NET implementations. The implementor is a Java-visible object that
 * turns each callback into a .NET event handler call carrying a stored sender.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Google.Android.Exoplayer2.Ext.Ima
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer2.ext.ima']/class[@name='ImaAdsMediaSource']"
    [global::Android.Runtime.Register("com/google/android/exoplayer2/ext/ima/ImaAdsMediaSource", DoNotGenerateAcw=true)]
    public sealed class ImaAdsMediaSource : global::Java.Lang.Object, global::Com.Google.Android.Exoplayer2.Source.IMediaSource {
        /// <summary>
        /// Returns the JNI class handle held by the shared _members table, so it stays valid for
        /// the whole life of the type.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the shared static member table to the base Java.Lang.Object code, so method
        /// lookups resolve against this Java class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Gives the base Object code this class's Java handle, paired with the .NET type returned
        /// by ThresholdType.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
        /// of the reference, for example consuming a local ref.
        /// </summary>
        internal ImaAdsMediaSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.ext.ima']/class[@name='ImaAdsMediaSource']/constructor[@name='ImaAdsMediaSource' and count(parameter)=4 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSource'] and parameter[2][@type='com.google.android.exoplayer2.upstream.DataSource.Factory'] and parameter[3][@type='com.google.android.exoplayer2.ext.ima.ImaAdsLoader'] and parameter[4][@type='android.view.ViewGroup']]"
        [Register (".ctor", "(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/ext/ima/ImaAdsLoader;Landroid/view/ViewGroup;)V", "")]
        public unsafe ImaAdsMediaSource (Com.Google.Android.Exoplayer2.Source.IMediaSource contentMediaSource, Com.Google.Android.Exoplayer2.Upstream.IDataSourceFactory dataSourceFactory, global::Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsLoader imaAdsLoader, global::Android.Views.ViewGroup adUiViewGroup)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call passed IntPtr.Zero, so a nonzero handle means a Java peer already
            // exists; building another would leave one Java object without a wrapper.
            if (Handle != IntPtr.Zero)
                return;

            // Four JNI argument slots live on the stack for this call only; a null argument is
            // sent as IntPtr.Zero, which Java receives as null.
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            // Each argument is cast to Java.Lang.Object to reach its handle, so a non-null
            // argument that is not a Java.Lang.Object subclass throws InvalidCastException here.
            __args [0] = new JniArgumentValue ((contentMediaSource == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contentMediaSource).Handle);
            __args [1] = new JniArgumentValue ((dataSourceFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataSourceFactory).Handle);
            __args [2] = new JniArgumentValue ((imaAdsLoader == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imaAdsLoader).Handle);
            __args [3] = new JniArgumentValue ((adUiViewGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adUiViewGroup).Handle);
            // StartCreateInstance and FinishCreateInstance together create and construct the Java
            // object for this exact signature; SetHandle runs between them so the managed peer is
            // bound before construction completes.
            var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/ext/ima/ImaAdsLoader;Landroid/view/ViewGroup;)V", GetType (), __args);
            // TransferLocalRef lets the wrapper take over the returned local reference, so it must
            // not be deleted separately.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/ext/ima/ImaAdsLoader;Landroid/view/ViewGroup;)V", this, __args);
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.ext.ima']/class[@name='ImaAdsMediaSource']/constructor[@name='ImaAdsMediaSource' and count(parameter)=6 and parameter[1][@type='com.google.android.exoplayer2.source.MediaSource'] and parameter[2][@type='com.google.android.exoplayer2.upstream.DataSource.Factory'] and parameter[3][@type='com.google.android.exoplayer2.ext.ima.ImaAdsLoader'] and parameter[4][@type='android.view.ViewGroup'] and parameter[5][@type='android.os.Handler'] and parameter[6][@type='com.google.android.exoplayer2.ext.ima.ImaAdsMediaSource.AdsListener']]"
        [Register (".ctor", "(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/ext/ima/ImaAdsLoader;Landroid/view/ViewGroup;Landroid/os/Handler;Lcom/google/android/exoplayer2/ext/ima/ImaAdsMediaSource$AdsListener;)V", "")]
        public unsafe ImaAdsMediaSource (Com.Google.Android.Exoplayer2.Source.IMediaSource contentMediaSource, Com.Google.Android.Exoplayer2.Upstream.IDataSourceFactory dataSourceFactory, global::Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsLoader imaAdsLoader, global::Android.Views.ViewGroup adUiViewGroup, global::Android.OS.Handler eventHandler, IAdsListener eventListener)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the four-argument constructor: an existing handle means creation
            // already happened.
            if (Handle != IntPtr.Zero)
                return;

            // Six slots: the same four as the shorter constructor plus the callback Handler and
            // the listener.
            JniArgumentValue* __args = stackalloc JniArgumentValue [6];
            __args [0] = new JniArgumentValue ((contentMediaSource == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contentMediaSource).Handle);
            __args [1] = new JniArgumentValue ((dataSourceFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataSourceFactory).Handle);
            __args [2] = new JniArgumentValue ((imaAdsLoader == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imaAdsLoader).Handle);
            __args [3] = new JniArgumentValue ((adUiViewGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adUiViewGroup).Handle);
            __args [4] = new JniArgumentValue ((eventHandler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventHandler).Handle);
            // The listener must derive from Java.Lang.Object, such as the implementor or invoker
            // below, or this cast throws.
            __args [5] = new JniArgumentValue ((eventListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventListener).Handle);
            var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/ext/ima/ImaAdsLoader;Landroid/view/ViewGroup;Landroid/os/Handler;Lcom/google/android/exoplayer2/ext/ima/ImaAdsMediaSource$AdsListener;)V", GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(Lcom/google/android/exoplayer2/source/MediaSource;Lcom/google/android/exoplayer2/upstream/DataSource$Factory;Lcom/google/android/exoplayer2/ext/ima/ImaAdsLoader;Landroid/view/ViewGroup;Landroid/os/Handler;Lcom/google/android/exoplayer2/ext/ima/ImaAdsMediaSource$AdsListener;)V", this, __args);
        }

        [Register ("createPeriod", "(Lcom/google/android/exoplayer2/source/MediaSource$MediaPeriodId;Lcom/google/android/exoplayer2/upstream/Allocator;)Lcom/google/android/exoplayer2/source/MediaPeriod;", "")]
        public unsafe global::Com.Google.Android.Exoplayer2.Source.IMediaPeriod CreatePeriod (global::Com.Google.Android.Exoplayer2.Source.MediaSourceMediaPeriodId id, global::Com.Google.Android.Exoplayer2.Upstream.IAllocator allocator)
        {
            // The period id and allocator are passed as handles; null becomes a Java null.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue ((id == null) ? IntPtr.Zero : ((global::Java.Lang.Object) id).Handle);
            __args [1] = new JniArgumentValue ((allocator == null) ? IntPtr.Zero : ((global::Java.Lang.Object) allocator).Handle);
            // The Java method is called with virtual dispatch; the returned local ref is handed to
            // GetObject, which reuses or creates a wrapper, and a zero handle gives null.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("createPeriod.(Lcom/google/android/exoplayer2/source/MediaSource$MediaPeriodId;Lcom/google/android/exoplayer2/upstream/Allocator;)Lcom/google/android/exoplayer2/source/MediaPeriod;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Source.IMediaPeriod> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register ("maybeThrowSourceInfoRefreshError", "()V", "")]
        public unsafe void MaybeThrowSourceInfoRefreshError ()
        {
            // A Java exception thrown by this call surfaces in .NET as a managed exception
            // deriving from Java.Lang.Throwable.
            _members.InstanceMethods.InvokeAbstractVoidMethod ("maybeThrowSourceInfoRefreshError.()V", this, null);
        }

        [Register ("prepareSource", "(Lcom/google/android/exoplayer2/ExoPlayer;ZLcom/google/android/exoplayer2/source/MediaSource$Listener;)V", "")]
        public unsafe void PrepareSource (global::Com.Google.Android.Exoplayer2.IExoPlayer player, bool isTopLevelSource, global::Com.Google.Android.Exoplayer2.Source.IMediaSourceListener listener)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue ((player == null) ? IntPtr.Zero : ((global::Java.Lang.Object) player).Handle);
            // The bool goes across directly as a JNI boolean, with no handle involved.
            __args [1] = new JniArgumentValue (isTopLevelSource);
            __args [2] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            // The listener is stored on the Java side, so its wrapper must stay alive for as long
            // as Java may call it.
            _members.InstanceMethods.InvokeAbstractVoidMethod ("prepareSource.(Lcom/google/android/exoplayer2/ExoPlayer;ZLcom/google/android/exoplayer2/source/MediaSource$Listener;)V", this, __args);
        }

        [Register ("releasePeriod", "(Lcom/google/android/exoplayer2/source/MediaPeriod;)V", "")]
        public unsafe void ReleasePeriod (global::Com.Google.Android.Exoplayer2.Source.IMediaPeriod mediaPeriod)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Passes the period handle back to Java; a wrapper built from another source's
            // CreatePeriod still carries a valid handle.
            __args [0] = new JniArgumentValue ((mediaPeriod == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mediaPeriod).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod ("releasePeriod.(Lcom/google/android/exoplayer2/source/MediaPeriod;)V", this, __args);
        }

        [Register ("releaseSource", "()V", "")]
        public unsafe void ReleaseSource ()
        {
            // No arguments, so null is passed instead of an argument array.
            _members.InstanceMethods.InvokeAbstractVoidMethod ("releaseSource.()V", this, null);
        }

        /// <summary>
        /// Static table for this Java class; it caches method IDs keyed by the "name.signature"
        /// strings used above, and every instance call depends on it.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/android/exoplayer2/ext/ima/ImaAdsMediaSource", typeof (ImaAdsMediaSource));

        /// <summary>
        /// Wraps a Java object that implements AdsListener so it can be used through the .NET
        /// interface, and hosts the static callbacks Java uses to reach .NET implementations.
        /// </summary>
        [Register ("com/google/android/exoplayer2/ext/ima/ImaAdsMediaSource$AdsListener", DoNotGenerateAcw = true)]
        internal class IAdsListenerInvoker : global::Java.Lang.Object, IAdsListener
        {
            /// <summary>
            /// Separate member table keyed on the listener interface, not on the outer class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/google/android/exoplayer2/ext/ima/ImaAdsMediaSource$AdsListener", typeof (IAdsListenerInvoker));

            /// <summary>
            /// The interface's class handle, used only by Validate; the per-instance class_ref
            /// holds the concrete runtime class instead.
            /// </summary>
            static IntPtr java_class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// Returns the wrapped object's concrete class rather than the interface class.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's runtime class; this invoker owns it and
            /// frees it in Dispose.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Returns an existing wrapper for the handle or creates one; transfer decides who owns
            /// the reference.
            /// </summary>
            public static IAdsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IAdsListener> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor, so a handle that does not implement AdsListener
            /// fails with the runtime class name in the message before any wrapper state is set.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer2.ext.ima.ImaAdsMediaSource.AdsListener"));
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                // Deletes the global ref only when one is held; zeroing it afterwards makes a
                // second Dispose harmless.
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public IAdsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // The class is first obtained as a local ref, which is only valid within the
                // current JNI frame, so it is promoted to a global ref and the local one is freed.
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Cached delegate, created once on first request and reused, so the native function
            /// pointer it backs stays reachable.
            /// </summary>
            static Delegate cb_onAdClicked;
#pragma warning disable 0169
            /// <summary>
            /// Named in the Register attribute on IAdsListener.OnAdClicked; the runtime calls it
            /// when Java's onAdClicked must reach a .NET implementation.
            /// </summary>
            static Delegate GetOnAdClickedHandler ()
            {
                if (cb_onAdClicked == null)
                    cb_onAdClicked = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAdClicked);
                return cb_onAdClicked;
            }

            /// <summary>
            /// Entry point for Java calls; DoNotTransfer is used because both references belong to
            /// the calling JNI frame.
            /// </summary>
            static void n_OnAdClicked (IntPtr jnienv, IntPtr native__this)
            {
                IAdsListener __this = global::Java.Lang.Object.GetObject<IAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnAdClicked ();
            }
#pragma warning restore 0169

            IntPtr id_onAdClicked;
            public void OnAdClicked ()
            {
                // Looks up the method ID on the runtime class on first use and caches it per
                // instance, so later calls skip the lookup.
                if (id_onAdClicked == IntPtr.Zero)
                    id_onAdClicked = JNIEnv.GetMethodID (class_ref, "onAdClicked", "()V");
                JNIEnv.CallVoidMethod (Handle, id_onAdClicked);
            }

            static Delegate cb_onAdLoadError_Ljava_io_IOException_;
#pragma warning disable 0169
            static Delegate GetOnAdLoadError_Ljava_io_IOException_Handler ()
            {
                if (cb_onAdLoadError_Ljava_io_IOException_ == null)
                    cb_onAdLoadError_Ljava_io_IOException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAdLoadError_Ljava_io_IOException_);
                return cb_onAdLoadError_Ljava_io_IOException_;
            }

            /// <summary>
            /// Java-to-.NET bridge for onAdLoadError; it wraps the exception handle, which gives
            /// null for a null exception.
            /// </summary>
            static void n_OnAdLoadError_Ljava_io_IOException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                IAdsListener __this = global::Java.Lang.Object.GetObject<IAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                Java.IO.IOException p0 = global::Java.Lang.Object.GetObject<Java.IO.IOException> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnAdLoadError (p0);
            }
#pragma warning restore 0169

            IntPtr id_onAdLoadError_Ljava_io_IOException_;
            public unsafe void OnAdLoadError (Java.IO.IOException p0)
            {
                // Cached like id_onAdClicked; the signature must match the Java method exactly or
                // GetMethodID fails.
                if (id_onAdLoadError_Ljava_io_IOException_ == IntPtr.Zero)
                    id_onAdLoadError_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onAdLoadError", "(Ljava/io/IOException;)V");
                JValue* __args = stackalloc JValue [1];
                // The exception is passed by its Throwable handle; null becomes IntPtr.Zero.
                __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
                JNIEnv.CallVoidMethod (Handle, id_onAdLoadError_Ljava_io_IOException_, __args);
            }

            static Delegate cb_onAdTapped;
#pragma warning disable 0169
            static Delegate GetOnAdTappedHandler ()
            {
                if (cb_onAdTapped == null)
                    cb_onAdTapped = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAdTapped);
                return cb_onAdTapped;
            }

            /// <summary>
            /// Same pattern as n_OnAdClicked, for taps.
            /// </summary>
            static void n_OnAdTapped (IntPtr jnienv, IntPtr native__this)
            {
                IAdsListener __this = global::Java.Lang.Object.GetObject<IAdsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnAdTapped ();
            }
#pragma warning restore 0169

            IntPtr id_onAdTapped;
            public void OnAdTapped ()
            {
                if (id_onAdTapped == IntPtr.Zero)
                    id_onAdTapped = JNIEnv.GetMethodID (class_ref, "onAdTapped", "()V");
                JNIEnv.CallVoidMethod (Handle, id_onAdTapped);
            }
        }

        /// <summary>
        /// Carries the IOException from onAdLoadError to .NET handlers; P0 may be null when Java
        /// passed null.
        /// </summary>
        public class AdLoadErrorEventArgs : EventArgs
        {
            public AdLoadErrorEventArgs(Java.IO.IOException p0)
            {
                P0 = p0;
            }

            public Java.IO.IOException P0
            {
                get;
            }
        }

        /// <summary>
        /// Java-visible object, registered under this class name, that implements AdsListener by
        /// raising .NET delegates; unset handlers make a callback a no-op.
        /// </summary>
        [Register("mono/com/google/android/exoplayer2/ext/ima/ImaAdsMediaSource_AdsListenerImplementor")]
        internal sealed class IAdsListenerImplementor : Java.Lang.Object, IAdsListener
        {
            /// <summary>
            /// Object passed as the sender to every handler call.
            /// </summary>
            object sender;

            /// <summary>
            /// Creates its Java peer with the no-argument constructor, then stores the sender.
            /// </summary>
            public IAdsListenerImplementor(object sender) :
                base (global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/android/exoplayer2/ext/ima/ImaAdsMediaSource_AdsListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Public delegate fields rather than events; they may hold several handlers.
            /// </summary>
            public EventHandler OnAdClickedHandler;
            public void OnAdClicked ()
            {
                // Copying to a local before the null check means a handler removed on another
                // thread between the check and the call cannot cause a null call.
                var __h = OnAdClickedHandler;
                if (__h != null)
                    __h (sender, new EventArgs ());
            }

            /// <summary>
            /// Each call builds a new AdLoadErrorEventArgs around the exception it received.
            /// </summary>
            public EventHandler<AdLoadErrorEventArgs> OnAdLoadErrorHandler;
            public void OnAdLoadError (Java.IO.IOException p0)
            {
                var __h = OnAdLoadErrorHandler;
                if (__h != null)
                    __h (sender, new AdLoadErrorEventArgs (p0));
            }

            public EventHandler OnAdTappedHandler;
            public void OnAdTapped ()
            {
                var __h = OnAdTappedHandler;
                if (__h != null)
                    __h (sender, new EventArgs ());
            }

            /// <summary>
            /// True only when all three handler fields are null.
            /// </summary>
            internal static bool __IsEmpty (IAdsListenerImplementor value)
            {
                return
                    value.OnAdClickedHandler == null &&
                    value.OnAdLoadErrorHandler == null &&
                    value.OnAdTappedHandler == null;
            }
        }

        /// <summary>
        /// The third Register argument names IAdsListenerInvoker as the type used to wrap Java
        /// objects that implement this interface.
        /// </summary>
        [Register ("com/google/android/exoplayer2/ext/ima/ImaAdsMediaSource$AdsListener", "", "Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsMediaSource/IAdsListenerInvoker")]
        public interface IAdsListener : global::Android.Runtime.IJavaObject, IDisposable {
            /// <summary>
            /// The connector string names the static handler getter and the assembly that holds it,
            /// which the runtime uses when it binds the native method.
            /// </summary>
            [Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsMediaSource/IAdsListenerInvoker, ExoPlayer.Ext.Ima")]
            void OnAdClicked ();

            [Register ("onAdLoadError", "(Ljava/io/IOException;)V", "GetOnAdLoadError_Ljava_io_IOException_Handler:Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsMediaSource/IAdsListenerInvoker, ExoPlayer.Ext.Ima")]
            void OnAdLoadError (global::Java.IO.IOException p0);

            [Register ("onAdTapped", "()V", "GetOnAdTappedHandler:Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsMediaSource/IAdsListenerInvoker, ExoPlayer.Ext.Ima")]
            void OnAdTapped ();
        }
    }
}
