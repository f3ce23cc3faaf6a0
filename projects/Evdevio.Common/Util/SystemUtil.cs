using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Evdevio.Encrypt;
using Evdevio.Entity;

namespace Evdevio.Util
{
    public class SystemUtil
    {
        /// <summary>
        /// A key for this machine that stays the same when its IP addresses change: the hash of the
        /// computer names and the hardware addresses of its network adapters.
        /// </summary>
        public static string makeSystemUniqueKey(List<Computer> computers)
        {
            IEnumerable<string> names = computers.Select(c => c.PcName).Distinct().OrderBy(n => n);
            IEnumerable<string> macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(m => m.Length > 0).Distinct().OrderBy(m => m);
            return HashKeyGenerator.GenerateSHA256HashKey(String.Join("|", names) + "#" + String.Join("|", macs));
        }
    }
}
