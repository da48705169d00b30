/*
 * Three converters that hand values off: TextToBytesConverter wraps UTF-8 bytes in c_ih,
 * ArrayOrMapObjectConverter forwards both c_id and c_ic to c_qr.c_acf001de, and MapObjectConverter
 * overrides only c_ic.
 */
using System;
using System.Text;

internal class TextToBytesConverter : c_qx {
    protected override object c_ab7efa77(System.Type type, c_ip context, c_if value) {
        // GetBytes writes no byte order mark, and "é" yields two bytes.
        return new c_ih(context, Encoding.UTF8.GetBytes(value.Value));
    }
    public TextToBytesConverter() {
    }
}
internal class ArrayOrMapObjectConverter : c_vb {
    protected override object c_8b38aca0(System.Type type, c_ip context, c_id value) {
        return c_qr.c_acf001de(context, value);
    }
    protected override object c_7af434ba(System.Type type, c_ip context, c_ic value) {
        return c_qr.c_acf001de(context, value);
    }
    public ArrayOrMapObjectConverter() {
    }
}
internal class MapObjectConverter : c_vb {
    protected override object c_7af434ba(System.Type type, c_ip context, c_ic value) {
        return c_wp.c_fdc89723(context, value);
    }
    public MapObjectConverter() {
    }
}
