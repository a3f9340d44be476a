// Stand-in for ExoPlayer's ImaAdsLoader and Google's IMA SDK (an ad service, not rebuilt): the ad tag is the
// file at the Uri's path; a click on the ad UI is "clicked" where it has a <ClickThrough>, else "tapped".
package com.google.android.exoplayer2.ext.ima;

import android.content.Context;
import android.net.Uri;
import android.view.ViewGroup;
import java.io.FileInputStream;
import java.io.IOException;
import java.nio.charset.StandardCharsets;

public final class ImaAdsLoader {
    private final Uri adTagUri;

    public ImaAdsLoader(Context context, Uri adTagUri) {
        this.adTagUri = adTagUri;
    }

    void load(ImaAdsMediaSource source, ViewGroup adUiViewGroup) {
        String adTag;
        try (FileInputStream in = new FileInputStream(adTagUri.getPath())) {
            adTag = new String(in.readAllBytes(), StandardCharsets.UTF_8);
        } catch (IOException e) {
            source.report(listener -> listener.onAdLoadError(e));
            return;
        }
        boolean clickThrough = adTag.contains("<ClickThrough>");
        adUiViewGroup.setOnClickListener(() -> source.report(
                clickThrough ? ImaAdsMediaSource.AdsListener::onAdClicked : ImaAdsMediaSource.AdsListener::onAdTapped));
    }

    void release(ViewGroup adUiViewGroup) {
        adUiViewGroup.setOnClickListener(null);
    }
}
