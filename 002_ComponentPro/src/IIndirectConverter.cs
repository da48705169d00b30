/*
 * Converter contract that reports whether it handles indirect references and converts values to a
 * type.
 */
using System;

internal interface IIndirectConverter {
    bool HandlesIndirectReference {
        get;
    }

    object Convert(Type type, c_ip source, object value);
}
