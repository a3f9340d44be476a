// Stand-in for Android's Uri: parse, getPath, toString.
package android.net;

import java.net.URI;

public final class Uri {
    private final String text;

    private Uri(String text) {
        this.text = text;
    }

    public static Uri parse(String uriString) {
        return new Uri(uriString);
    }

    public String getPath() {
        return URI.create(text).getPath();
    }

    public String toString() {
        return text;
    }
}
