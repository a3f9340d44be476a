// Stand-in for ExoPlayer core's DataSource: only its empty Factory.
package com.google.android.exoplayer2.upstream;

public interface DataSource {
    interface Factory {
    }
}
