// Stand-in for Android's Handler: post runs the Runnable at once.
package android.os;

public class Handler {
    public boolean post(Runnable runnable) {
        runnable.run();
        return true;
    }
}
