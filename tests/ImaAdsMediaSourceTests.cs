/*
 * Checks the ImaAdsMediaSource binding end to end against Java, using one C# Host that plays
 * player, data source factory, allocator, source listener and ads listener, and that records each
 * callback as a string in Events. Content and ad tags are temporary files, or a fresh temp path
 * that does not exist, turned into file URIs. Most tests prepare a source and then assert on the
 * recorded events, on errors thrown from Java and on whether a click on the ad view group is
 * handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Ext.Ima;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Upstream;
using Xunit;
using Uri = Android.Net.Uri;

public class ImaAdsMediaSourceTests
{
    /// <summary>
    /// The event order that tests rely on: a readable content file first adds its timeline text,
    /// and ad callbacks come after it.
    /// </summary>
    class Host : Java.Lang.Object, IExoPlayer, IDataSourceFactory, IAllocator, IMediaSourceListener, ImaAdsMediaSource.IAdsListener
    {
        public readonly List<string> Events = new List<string> ();
        public void OnSourceInfoRefreshed (Java.Lang.Object timeline, Java.Lang.Object manifest) => Events.Add (timeline.ToString ());
        public void OnAdLoadError (Java.IO.IOException p0) => Events.Add (p0.Message);
        public void OnAdClicked () => Events.Add ("clicked");
        public void OnAdTapped () => Events.Add ("tapped");
    }

    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets its own Host, Events
    /// list and ad view group, while the Context is shared.
    /// </summary>
    static readonly Context context = new Context ();
    readonly ViewGroup adUi = new ViewGroup (context);
    readonly Host host = new Host ();
    /// <summary>
    /// A random GUID under the temp directory, so this path names no existing file.
    /// </summary>
    readonly string missing = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());

    /// <summary>
    /// Unlike the example's helper, this does not call GetFullPath, so the paths given must already
    /// be absolute, as temp paths are.
    /// </summary>
    static Uri FileUri (string path) => Uri.Parse (new System.Uri (path).AbsoluteUri);

    static string TempFile (string text)
    {
        string path = Path.GetTempFileName ();
        File.WriteAllText (path, text);
        return path;
    }

    ImaAdsMediaSource Source (string content, string adTag) =>
        new ImaAdsMediaSource (new ExtractorMediaSource (FileUri (content)), host, new ImaAdsLoader (context, FileUri (adTag)), adUi, new Handler (), host);

    ImaAdsMediaSource Prepared (string content, string adTag)
    {
        var source = Source (content, adTag);
        source.PrepareSource (host, true, host);
        return source;
    }

    [Fact]
    public void BothConstructorsCreateTheJavaSource ()
    {
        const string name = "com.google.android.exoplayer2.ext.ima.ImaAdsMediaSource";
        // The four-argument constructor, without handler and ads listener, must create the same
        // Java class as the six-argument one used by Source.
        Assert.Equal (name, JNIEnv.GetClassNameFromInstance (new ImaAdsMediaSource (new ExtractorMediaSource (FileUri (missing)), host, new ImaAdsLoader (context, FileUri (missing)), adUi).Handle));
        Assert.Equal (name, JNIEnv.GetClassNameFromInstance (Source (missing, missing).Handle));
    }

    [Fact]
    public void ReadableContentReportsItsTimelineAndGivesItsPeriod ()
    {
        string content = TempFile ("12345");
        var source = Prepared (content, TempFile ("<VAST/>"));
        // For the five-byte content "12345" the timeline reads "1 period of <uri>, 5 bytes", and
        // it is the only event at this point.
        Assert.Equal (new[] { $"Timeline: 1 period of {FileUri (content)}, 5 bytes" }, host.Events);
        source.MaybeThrowSourceInfoRefreshError ();
        var period = source.CreatePeriod (new MediaSourceMediaPeriodId (2), host);
        Assert.Equal ($"MediaPeriod 2 of {FileUri (content)}", period.ToString ());
        source.ReleasePeriod (period);
        // A second release of the same period must fail on the Java side.
        Assert.Throws<Java.Lang.Throwable> (() => source.ReleasePeriod (period));
    }

    [Fact]
    public void MissingContentReportsNoTimelineAndThrowsIOException ()
    {
        var source = Prepared (missing, TempFile ("<VAST/>"));
        // Unreadable content gives no timeline callback; the error only comes out of
        // MaybeThrowSourceInfoRefreshError.
        Assert.Empty (host.Events);
        Assert.Contains (missing, Assert.Throws<Java.IO.IOException> (source.MaybeThrowSourceInfoRefreshError).Message);
    }

    [Fact]
    public void MissingAdTagGivesAdLoadError ()
    {
        Prepared (TempFile ("12345"), missing);
        // Events[0] holds the timeline of the readable content, so the ad load error is the second
        // event.
        Assert.Equal ($"{missing} (No such file or directory)", host.Events [1]);
        // Once the ad tag has failed to load, a click on the ad view group is not handled.
        Assert.False (adUi.PerformClick ());
    }

    [Theory]
    [InlineData ("<VAST><ClickThrough>https://example.invalid/</ClickThrough></VAST>", "clicked")]
    [InlineData ("<VAST/>", "tapped")]
    public void ClickOnTheAdUiReachesTheListenerUntilReleased (string adTag, string expected)
    {
        var source = Prepared (TempFile ("12345"), TempFile (adTag));
        Assert.True (adUi.PerformClick ());
        source.ReleaseSource ();
        Assert.False (adUi.PerformClick ());
        // GetRange skips the timeline event at index 0, so exactly one ad event must follow:
        // "clicked" for a tag with a ClickThrough and "tapped" for an empty VAST.
        Assert.Equal (expected, Assert.Single (host.Events.GetRange (1, host.Events.Count - 1)));
    }

    [Fact]
    public void GetObjectOfAnotherJavaObjectAsAdsListenerThrowsInvalidCast ()
    {
        IntPtr text = JNIEnv.NewString ("no listener");
        // A Java string that no C# peer owns must not be returned as an ads listener.
        Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<ImaAdsMediaSource.IAdsListener> (text, JniHandleOwnership.TransferLocalRef));
    }
}
