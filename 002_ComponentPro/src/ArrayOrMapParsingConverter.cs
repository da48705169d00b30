/*
 * Handles c_id and c_ic values by forwarding the context and value to c_qt.c_c5275427, ignoring
 * the requested type.
 */
using System;

internal class ArrayOrMapParsingConverter : c_vb {
    protected override object c_8b38aca0(System.Type type, c_ip context, c_id value) {
        return c_qt.c_c5275427(context, value);
    }
    protected override object c_7af434ba(System.Type type, c_ip context, c_ic value) {
        return c_qt.c_c5275427(context, value);
    }
    public ArrayOrMapParsingConverter() {
    }
}
