/*
 * Small contracts for described objects, converters and code-name lookup, plus 16-bit unsigned
 * limits.
 */
using System;

internal interface IDescribedObject {
    c_ed Descriptor {
        get;
    }

    bool IsMatch(object value);
}

internal interface IObjectConverter {
    object Convert(Type type, object value);
}

/// <summary>
/// Min and Max equal ushort.MinValue and ushort.MaxValue.
/// </summary>
internal static class UInt16Limits {
    internal const ushort Min = 0;
    internal const ushort Max = 65535;
}

internal interface ICodeNameProvider {
    string GetName(c_br source, ushort code);
}
