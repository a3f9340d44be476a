// Stand-in for ExoPlayer's ImaAdsMediaSource: plays no ad media (the renderer is not rebuilt); passes the
// calls to the content source and the ads loader's events to its AdsListener through its Handler.
package com.google.android.exoplayer2.ext.ima;

import android.os.Handler;
import android.view.ViewGroup;
import com.google.android.exoplayer2.ExoPlayer;
import com.google.android.exoplayer2.source.MediaPeriod;
import com.google.android.exoplayer2.source.MediaSource;
import com.google.android.exoplayer2.upstream.Allocator;
import com.google.android.exoplayer2.upstream.DataSource;
import java.io.IOException;
import java.util.function.Consumer;

public final class ImaAdsMediaSource implements MediaSource {
    public interface AdsListener {
        void onAdLoadError(IOException error);

        void onAdClicked();

        void onAdTapped();
    }

    private final MediaSource contentMediaSource;
    private final ImaAdsLoader imaAdsLoader;
    private final ViewGroup adUiViewGroup;
    private final Handler eventHandler;
    private final AdsListener eventListener;

    public ImaAdsMediaSource(MediaSource contentMediaSource, DataSource.Factory dataSourceFactory, ImaAdsLoader imaAdsLoader,
            ViewGroup adUiViewGroup) {
        this(contentMediaSource, dataSourceFactory, imaAdsLoader, adUiViewGroup, null, null);
    }

    public ImaAdsMediaSource(MediaSource contentMediaSource, DataSource.Factory dataSourceFactory, ImaAdsLoader imaAdsLoader,
            ViewGroup adUiViewGroup, Handler eventHandler, AdsListener eventListener) {
        this.contentMediaSource = contentMediaSource;
        this.imaAdsLoader = imaAdsLoader;
        this.adUiViewGroup = adUiViewGroup;
        this.eventHandler = eventHandler;
        this.eventListener = eventListener;
    }

    void report(Consumer<AdsListener> event) {
        if (eventHandler != null && eventListener != null) {
            eventHandler.post(() -> event.accept(eventListener));
        }
    }

    public void prepareSource(ExoPlayer player, boolean isTopLevelSource, Listener listener) {
        contentMediaSource.prepareSource(player, isTopLevelSource, listener);
        imaAdsLoader.load(this, adUiViewGroup);
    }

    public void maybeThrowSourceInfoRefreshError() throws IOException {
        contentMediaSource.maybeThrowSourceInfoRefreshError();
    }

    public MediaPeriod createPeriod(MediaPeriodId id, Allocator allocator) {
        return contentMediaSource.createPeriod(id, allocator);
    }

    public void releasePeriod(MediaPeriod mediaPeriod) {
        contentMediaSource.releasePeriod(mediaPeriod);
    }

    public void releaseSource() {
        contentMediaSource.releaseSource();
        imaAdsLoader.release(adUiViewGroup);
    }
}
