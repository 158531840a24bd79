// Small replacement for NUniqueHardwareID, which is not served: it reads what this machine reports
// of its firmware, processor, disks and network cards.
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace NUniqueHardwareID
{
    public class HardWareInfo
    {
        public string Bios { get; set; }
        public string Cpu { get; set; }
        public string HardDrive { get; set; }
        public string Mac { get; set; }
    }

    public static class UniqueHardwareClass
    {
        private static string Read(params string[] files)
        {
            return files.Where(File.Exists).Select(f => { try { return File.ReadAllText(f).Trim(); } catch (IOException) { return ""; } catch (System.UnauthorizedAccessException) { return ""; } })
                .FirstOrDefault(s => s != "") ?? "";
        }

        public static HardWareInfo GetHardWareInfo()
        {
            var cpu = File.Exists("/proc/cpuinfo") ? File.ReadAllLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name")) : null;
            var disks = Directory.Exists("/sys/block") ? Directory.GetDirectories("/sys/block").OrderBy(d => d).Select(d => Path.Combine(d, "device", "serial")).ToArray() : new string[0];
            return new HardWareInfo
            {
                Bios = Read("/sys/class/dmi/id/product_serial", "/sys/class/dmi/id/product_uuid", "/sys/class/dmi/id/bios_version"),
                Cpu = cpu?.Split(':').Last().Trim() ?? "",
                HardDrive = Read(disks),
                Mac = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().ToString()).OrderBy(m => m).FirstOrDefault(m => m != "") ?? "",
            };
        }

        public static string GetBiosSerialNumber(HardWareInfo info) => info.Bios;
        public static string GetCpuSerialNumber(HardWareInfo info) => info.Cpu;
        public static string GetHardDriveSerialNumber(HardWareInfo info) => info.HardDrive;
        public static string GetMacSerialNumber(HardWareInfo info) => info.Mac;
    }
}
