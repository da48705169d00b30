/*
 * Keeps one entry per object number and serves offset lookups and subsection groupings from it.
 * AddEntry keeps the first entry added for each number, GetOffset reads Field2 of entries that are
 * not free, and GetSubsections regroups the sorted numbers into runs of consecutive numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class CrossReferenceTable {
    private readonly Dictionary<int, c_hy> entries;

    public CrossReferenceTable() {
        entries = new Dictionary<int, c_hy>();
    }

    public int Count {
        get { return entries.Count; }
    }

    /// <summary>
    /// Returns -1 both for an object number that was never added and for one whose entry is marked
    /// Free.
    /// </summary>
    public long GetOffset(c_hz reference) {
        c_hy entry;
        entries.TryGetValue(reference.ObjectNumber, out entry);

        if (entry == null || entry.Type == c_hs.Free) {
            return -1;
        }

        return entry.Field2;
    }

    public void AddEntry(int objectNumber, c_hy entry) {
        // A later entry for the same object number is dropped, so the first one added stays.
        if (entries.ContainsKey(objectNumber)) {
            return;
        }

        entries[objectNumber] = entry;
    }

    public IEnumerable<c_hn> GetSubsections() {
        // Keys 0,1,2,7,8 yield two subsections: First 0 with three entries and First 7 with two.
        // An empty table throws IndexOutOfRangeException on the first MoveNext.
        var keys = entries.Keys.OrderBy(q => q).ToArray();

        var subsection = new c_hn {
            First = keys[0],
        };

        var subsectionEntries = new List<c_hy> {
            entries[keys[0]],
        };

        for (var index = 1; index < keys.Length; index++) {
            // A gap in the numbering closes the current run and opens a new one.
            if (keys[index] != keys[index - 1] + 1) {
                subsection.Entries = subsectionEntries.ToArray();
                yield return subsection;

                subsection = new c_hn {
                    First = keys[index],
                };

                subsectionEntries = new List<c_hy>();
            }

            subsectionEntries.Add(entries[keys[index]]);
        }

        subsection.Entries = subsectionEntries.ToArray();
        yield return subsection;
    }
}
