using System.Management;

namespace DorreLia.Devices
{
    /// <summary>
    /// Tells from the computer's WMI maker and model whether it is a virtual machine. Where WMI
    /// cannot be queried, no virtual machine is reported.
    /// </summary>
    public class VirtualMachineDetection
    {
        public bool VMRunning()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        string manufacturer = (item["Manufacturer"] ?? "").ToString().ToLower();
                        string model = (item["Model"] ?? "").ToString().ToLower();
                        if ((manufacturer == "microsoft corporation" && model.Contains("virtual"))
                            || manufacturer.Contains("vmware") || model.Contains("virtualbox") || model.Contains("kvm") || model.Contains("qemu"))
                            return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
