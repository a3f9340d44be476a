// Stand-in for ExoPlayer core's MediaPeriod: an empty interface.
package com.google.android.exoplayer2.source;

public interface MediaPeriod {
}
