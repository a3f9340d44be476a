// Stand-in for ExoPlayer core's Allocator: an empty interface.
package com.google.android.exoplayer2.upstream;

public interface Allocator {
}
