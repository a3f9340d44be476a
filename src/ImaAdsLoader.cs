/*
 * Wraps the Java class com.google.android.exoplayer2.ext.ima.ImaAdsLoader as a sealed managed
 * peer. One static member table per type supplies both the Java class reference and the
 * instance-method helper that the public constructor uses. That constructor builds the Java object
 * in two steps: it allocates the object, attaches the handle to this peer, and only then runs the
 * Java constructor with the context and the ad tag URI. The IntPtr constructor instead adopts a
 * Java reference that already exists.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Google.Android.Exoplayer2.Ext.Ima
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer2.ext.ima']/class[@name='ImaAdsLoader']"
    [global::Android.Runtime.Register ("com/google/android/exoplayer2/ext/ima/ImaAdsLoader", DoNotGenerateAcw=true)]
    public sealed class ImaAdsLoader : global::Java.Lang.Object {
        /// <summary>
        /// Returns a global reference to the Java class that JniPeerType holds, so callers must not
        /// delete it.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        internal ImaAdsLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.ext.ima']/class[@name='ImaAdsLoader']/constructor[@name='ImaAdsLoader' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.net.Uri']]"
        [Register (".ctor", "(Landroid/content/Context;Landroid/net/Uri;)V", "")]
        public unsafe ImaAdsLoader (global::Android.Content.Context context, global::Android.Net.Uri adTagUri)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already attached when the base constructor returns, the constructor
            // stops here and makes no second Java object.
            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null context or URI is passed as a null JNI reference, so the Java constructor
            // decides what null means.
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
            __args [1] = new JniArgumentValue ((adTagUri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adTagUri).Handle);
            var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/net/Uri;)V", GetType (), __args);
            // SetHandle runs before FinishCreateInstance so that this peer already owns the
            // allocated object, having taken over its local reference, when the Java constructor
            // runs on it.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/net/Uri;)V", this, __args);
        }

        /// <summary>
        /// Creating this table does not look up the Java class; that happens on the first use of
        /// JniPeerType, from class_ref, ThresholdClass or the constructor.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/android/exoplayer2/ext/ima/ImaAdsLoader", typeof (ImaAdsLoader));
    }
}
