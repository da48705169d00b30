/// <summary>
/// Contract for a value that carries a descriptor and tests whether an object matches.
/// </summary>
internal interface IDescribedValue {
    c_hh Descriptor {
        get;
    }

    bool IsMatch(object value);
}
