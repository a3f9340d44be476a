// Stand-in for ExoPlayer core's ExtractorMediaSource: the content is the file at the Uri's path.
package com.google.android.exoplayer2.source;

import android.net.Uri;
import com.google.android.exoplayer2.ExoPlayer;
import com.google.android.exoplayer2.Timeline;
import com.google.android.exoplayer2.upstream.Allocator;
import java.io.IOException;
import java.io.RandomAccessFile;
import java.util.HashSet;
import java.util.Set;

public final class ExtractorMediaSource implements MediaSource {
    private final Uri uri;
    private final Set<MediaPeriod> periods = new HashSet<>();
    private IOException error;

    public ExtractorMediaSource(Uri uri) {
        this.uri = uri;
    }

    public void prepareSource(ExoPlayer player, boolean isTopLevelSource, Listener listener) {
        long length;
        try (RandomAccessFile file = new RandomAccessFile(uri.getPath(), "r")) {
            length = file.length();
        } catch (IOException e) {
            error = e;
            return;
        }
        listener.onSourceInfoRefreshed(new Timeline("Timeline: 1 period of " + uri + ", " + length + " bytes"), null);
    }

    public void maybeThrowSourceInfoRefreshError() throws IOException {
        if (error != null) {
            throw error;
        }
    }

    public MediaPeriod createPeriod(MediaPeriodId id, Allocator allocator) {
        MediaPeriod period = new MediaPeriod() {
            public String toString() {
                return "MediaPeriod " + id.periodIndex + " of " + uri;
            }
        };
        periods.add(period);
        return period;
    }

    public void releasePeriod(MediaPeriod mediaPeriod) {
        if (!periods.remove(mediaPeriod)) {
            throw new IllegalArgumentException("Not a period of this source: " + mediaPeriod);
        }
    }

    public void releaseSource() {
        periods.clear();
    }
}
