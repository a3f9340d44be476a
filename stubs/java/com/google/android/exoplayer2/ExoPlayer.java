// Stand-in for ExoPlayer core's ExoPlayer: an empty interface.
package com.google.android.exoplayer2;

public interface ExoPlayer {
}
