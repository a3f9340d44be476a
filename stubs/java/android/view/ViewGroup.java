// Stand-in for Android's ViewGroup: holds one click listener; performClick calls it.
package android.view;

import android.content.Context;

public class ViewGroup {
    private Runnable onClick;

    public ViewGroup(Context context) {
    }

    public void setOnClickListener(Runnable listener) {
        onClick = listener;
    }

    public boolean performClick() {
        if (onClick == null) {
            return false;
        }
        onClick.run();
        return true;
    }
}
