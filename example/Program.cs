// The library's example: it plays the host's part, the player and the user who taps the ad.
// Usage: dotnet run --project example -- CONTENT_FILE AD_TAG_FILE
using System;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Ext.Ima;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Upstream;
using Uri = Android.Net.Uri;

static Uri FileUri (string path) => Uri.Parse (new System.Uri (Path.GetFullPath (path)).AbsoluteUri);

var context = new Context ();
var adUi = new ViewGroup (context);
var host = new Host ();
var content = new ExtractorMediaSource (FileUri (args [0]));
var loader = new ImaAdsLoader (context, FileUri (args [1]));
var quiet = new ImaAdsMediaSource (content, host, loader, adUi);
Console.WriteLine ($"created {JNIEnv.GetClassNameFromInstance (quiet.Handle)} without ad events");
var source = new ImaAdsMediaSource (content, host, loader, adUi, new Handler (), host);
Console.WriteLine ($"created {JNIEnv.GetClassNameFromInstance (source.Handle)} with ad events");

source.PrepareSource (host, true, host);
try {
    source.MaybeThrowSourceInfoRefreshError ();
} catch (Java.IO.IOException e) {
    Console.WriteLine ($"content error: {e.Message}");
}
var period = source.CreatePeriod (new MediaSourceMediaPeriodId (0), host);
Console.WriteLine ($"period: {period}");
Console.WriteLine ($"user taps the ad: {adUi.PerformClick ()}");
source.ReleasePeriod (period);
source.ReleaseSource ();
Console.WriteLine ($"released; user taps the ad: {adUi.PerformClick ()}");

// The host: player, data source factory, allocator and the listeners, in one C# class with a Java peer.
class Host : Java.Lang.Object, IExoPlayer, IDataSourceFactory, IAllocator, IMediaSourceListener, ImaAdsMediaSource.IAdsListener
{
    public void OnSourceInfoRefreshed (Java.Lang.Object timeline, Java.Lang.Object manifest) => Console.WriteLine ($"source info: {timeline}");
    public void OnAdLoadError (Java.IO.IOException p0) => Console.WriteLine ($"ad load error: {p0.Message}");
    public void OnAdClicked () => Console.WriteLine ("ad clicked");
    public void OnAdTapped () => Console.WriteLine ("ad tapped");
}
