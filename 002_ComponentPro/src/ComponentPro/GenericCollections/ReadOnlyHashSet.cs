namespace ComponentPro.GenericCollections {
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A simple hash set backed by a dictionary. Null elements are ignored.
    /// </summary>
    /// <typeparam name="T">The type of the elements.</typeparam>
    internal sealed class ReadOnlyHashSet<T> : IHashSet<T> {

        /// <summary>
        /// The contained items.
        /// </summary>
        private Dictionary<T, object> items;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyHashSet{T}"/> class.
        /// </summary>
        public ReadOnlyHashSet() {
            // Uses the default equality comparer, so membership follows T's Equals and
            // GetHashCode.
            this.items = new Dictionary<T, object>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyHashSet{T}"/> class.
        /// </summary>
        /// <param name="items">The items to use to initialize the collection.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="items"/> is <c>null</c>.</exception>
        public ReadOnlyHashSet(ICollection<T> items) {
            if (items == null) {
                throw new ArgumentNullException("items");
            }
            // The dictionary is sized to the input count, but nulls and duplicates are dropped, so
            // Count can end up smaller than items.Count.
            this.items = new Dictionary<T, object>(items.Count);

            foreach (T o in items) {
                this.AddInternal(o);
            }
        }

        /// <summary>
        /// Adds an item to the set.
        /// </summary>
        /// <param name="item">The element to add to the set.</param>
        /// <returns>
        /// <c>true</c> if the element is added to the set; <c>false</c> if the element is
        /// <c>null</c> or already in the set.
        /// </returns>
        public bool AddInternal(T item) {
            // Dictionary rejects null keys, so null is turned into a silent no-op here. For value
            // types this test is always false.
            if (item == null) {
                return false;
            }

            // A duplicate returns false instead of letting Dictionary.Add throw ArgumentException.
            if (this.items.ContainsKey(item)) {
                return false;
            }

            // Only the keys carry meaning; the stored value is always null.
            this.items.Add(item, null);
            return true;
        }

        /// <summary>
        /// Adds all elements of the specified collection to the set.
        /// </summary>
        /// <param name="items">The collection whose elements are added.</param>
        public void IntersectWithInternal(IEnumerable<T> items) {
            // Every element is added, skipping nulls and duplicates. A null items argument throws
            // when the loop starts.
            foreach (T o in items) {
                this.AddInternal(o);
            }
        }

        /// <summary>
        /// Removes all elements from the set.
        /// </summary>
        public void Clear() {
            this.items.Clear();
        }

        /// <summary>
        /// Determines whether the set contains a specific element.
        /// </summary>
        /// <param name="item">The object to locate in the set.</param>
        /// <returns><c>true</c> if <em>item</em> is found in the set; otherwise, false.</returns>
        public bool Contains(T item) {
            // Null is reported as absent rather than reaching the dictionary, which would throw.
            if (item == null) {
                return false;
            }

            return this.items.ContainsKey(item);
        }

        /// <summary>
        /// Gets the number of elements contained in the set.
        /// </summary>
        public int Count {
            get {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the set.
        /// </summary>
        /// <param name="item">The object to remove from the set.</param>
        /// <returns>
        /// <c>true</c> if <em>item</em> is successfully removed; otherwise, <c>false</c>. This
        /// method also returns <c>false</c> if <em>item</em> is not found in the set.
        /// </returns>
        public bool Remove(T item) {
            // Removing null is a no-op that returns false, for the same reason as in Contains.
            if (item == null) {
                return false;
            }

            return this.items.Remove(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="System.Collections.Generic.ICollection{T}"/>
        /// to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">
        ///      The one-dimensional Array that is the destination of the elements copied
        ///      from <see cref="System.Collections.Generic.ICollection{T}"/>. The Array
        ///      must have zero-based indexing.
        /// </param>
        /// <param name="arrayIndex">
        /// The zero-based index in <paramref name="array"/> at which copying begins.
        /// </param>
        void ICollection<T>.CopyTo(T[] array, int arrayIndex) {
            // Copies in key enumeration order; the dictionary throws if the array is too small
            // from arrayIndex on.
            this.items.Keys.CopyTo(array, arrayIndex);
        }

        #region IHashSet<T> Members

        /// <summary>
        /// Adds an item to the set.
        /// </summary>
        /// <param name="item">The element to add to the set.</param>
        void ICollection<T>.Add(T item) {
            this.AddInternal(item);
        }

        /// <summary>
        /// Gets a value indicating whether the set is read-only.
        /// </summary>
        /// <value>
        /// Always returns <c>false</c>.
        /// </value>
        bool ICollection<T>.IsReadOnly {
            get {
                // Add, Remove and Clear all change the contents, so the set reports itself
                // writable.
                return false;
            }
        }
        #endregion
        #region IEnumerable<T> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="System.Collections.Generic.IEnumerator{T}"/> that can
        /// be used to iterate through the collection.
        /// </returns>
        public IEnumerator<T> GetEnumerator() {
            // Changing the set while this enumerator is in use makes the next MoveNext throw
            // InvalidOperationException. Order is not guaranteed.
            return this.items.Keys.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="System.Collections.IEnumerator"/> object that can
        /// be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.items.Keys.GetEnumerator();
        }

        #endregion
    }
}
