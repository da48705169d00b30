// Stand-in for WMI (the framework's System.Management), which Mono does not implement: every
// query there throws NotImplementedException. This assembly carries the same name, unsigned, and
// lies beside DorreLia.exe, which is built against it. It answers the two queries the program
// runs from this machine's DMI files: Win32_ComputerSystem (Manufacturer, Model) and Win32_BIOS
// (BIOSVersion), with empty strings where the machine has no such file. Any other class gives no
// objects, and the event watcher (LockDown.WaitForProcess, which nothing calls) raises no events.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class SelectQuery
    {
        private readonly string queryString;

        public SelectQuery(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>The WMI class named after FROM.</summary>
        internal string ClassName
        {
            get
            {
                string[] words = queryString.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                int from = Array.FindIndex(words, w => w.Equals("from", StringComparison.OrdinalIgnoreCase));
                return from >= 0 && from + 1 < words.Length ? words[from + 1] : "";
            }
        }
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string queryString)
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectSearcher(string queryString) : this(new SelectQuery(queryString))
        {
        }

        public ManagementObjectCollection Get()
        {
            var objects = new List<ManagementObject>();
            if (query.ClassName.Equals("Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
                objects.Add(new ManagementObject(new Dictionary<string, object> { { "Manufacturer", Dmi("sys_vendor") }, { "Model", Dmi("product_name") } }));
            else if (query.ClassName.Equals("Win32_BIOS", StringComparison.OrdinalIgnoreCase))
            {
                string[] version = new[] { Dmi("bios_vendor"), Dmi("bios_version") }.Where(v => v.Length > 0).ToArray();
                objects.Add(new ManagementObject(new Dictionary<string, object> { { "BIOSVersion", version.Length > 0 ? version : new[] { "" } } }));
            }
            return new ManagementObjectCollection(objects);
        }

        private static string Dmi(string name)
        {
            string file = Path.Combine("/sys/class/dmi/id", name);
            try
            {
                return File.Exists(file) ? File.ReadAllText(file).Trim() : "";
            }
            catch (IOException)
            {
                return "";
            }
            catch (UnauthorizedAccessException)
            {
                return "";
            }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> values;

        internal ManagementBaseObject(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public object this[string propertyName]
        {
            get { return values.TryGetValue(propertyName, out object value) ? value : null; }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(values); }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> values) : base(values)
        {
        }

        /// <summary>Binds to the object; the values are read when it is made.</summary>
        public void Get()
        {
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(values.TryGetValue(propertyName, out object value) ? value : null); }
        }
    }

    public class PropertyData
    {
        public object Value { get; }

        internal PropertyData(object value)
        {
            Value = value;
        }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        public ManagementBaseObject NewEvent { get; }

        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }
    }

    public class ManagementEventWatcher
    {
        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
        }

        /// <summary>Starts watching; this machine has no process-start trace, so no event comes.</summary>
        public void Start()
        {
        }
    }
}
