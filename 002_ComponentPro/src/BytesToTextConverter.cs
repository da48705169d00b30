/*
 * Turns a c_ih value into a c_if built from its ToString() result.
 */
using System;

internal class BytesToTextConverter : c_qx {
    protected override object c_91ab9007(System.Type type, c_ip context, c_ih value) {
        return new c_if(context, value.ToString());
    }
    public BytesToTextConverter() {
    }
}
