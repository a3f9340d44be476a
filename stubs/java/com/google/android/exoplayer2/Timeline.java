// Stand-in for ExoPlayer core's Timeline: says what it holds.
package com.google.android.exoplayer2;

public final class Timeline {
    private final String text;

    public Timeline(String text) {
        this.text = text;
    }

    public String toString() {
        return text;
    }
}
