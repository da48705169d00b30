namespace ComponentPro.GenericCollections {
    using System.Collections.Generic;

    /// <summary>
    /// A collection of distinct items.
    /// </summary>
    internal interface IHashSet<T> : ICollection<T> {
    }
}
