// Stand-in for the Java half of Mono.Android's runtime: the handler of the Java peers (proxies) of C# objects.
package mono.android;

import java.lang.reflect.InvocationHandler;
import java.lang.reflect.Method;
import java.lang.reflect.Proxy;

public final class Peer implements InvocationHandler {
    public static Object create(Class<?>[] interfaces) {
        return Proxy.newProxyInstance(Peer.class.getClassLoader(), interfaces, new Peer());
    }

    public Object invoke(Object proxy, Method method, Object[] args) {
        dispatch(proxy, method.getName(), args);
        return null;
    }

    static native void dispatch(Object proxy, String name, Object[] args);
}
