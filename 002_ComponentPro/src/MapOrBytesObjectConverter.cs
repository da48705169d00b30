/*
 * For either a c_ic or a c_ih value, builds a fresh c_qs bound to the context, passes the value
 * through c_19c1ef09, and returns that c_qs.
 */
using System;

internal class MapOrBytesObjectConverter : c_vb {
    protected override object c_7af434ba(System.Type type, c_ip context, c_ic value) {
        c_qs result = new c_qs(context);
        result.c_19c1ef09(value);
        return result;
    }
    protected override object c_91ab9007(System.Type type, c_ip context, c_ih value) {
        c_qs result = new c_qs(context);
        result.c_19c1ef09(value);
        return result;
    }
    public MapOrBytesObjectConverter() {
    }
}
