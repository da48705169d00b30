using System.Collections.ObjectModel;
using System.Linq;

namespace DorreLia.Utilities.USB
{
    /// <summary>
    /// Represents a collection of connected removable disks.
    /// </summary>
    public class UsbDiskCollection : ObservableCollection<UsbDisk>
    {
        /// <summary>
        /// Returns true if there is a UsbDisk with the given name in the collection.
        /// </summary>
        /// <param name="name">The name to search for.</param>
        public bool Contains(string name)
        {
            // Matches Name exactly and is case-sensitive.
            return this.AsQueryable().Where(d => d.Name == name).Any();
        }

        /// <summary>
        /// Removes the member with the given name and returns true if it has found one. If not, it returns false.
        /// </summary>
        /// <param name="name">The name to search for to remove.</param>
        public bool Remove(string name)
        {
            // Removes only the first disk with that name. The inner Remove(disk) is the
            // collection's own overload, so CollectionChanged is raised.
            var disk = this.AsQueryable().Where(d => d.Name == name).Select(d => d).FirstOrDefault();
            if (disk != null)
            {
                return this.Remove(disk);
            }
            return false;
        }
    }
}
