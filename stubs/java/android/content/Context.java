// Stand-in for Android's Context: a plain class.
package android.content;

public class Context {
}
