/*
 * Discovers PCs: names come from the workgroups of the ADSI WinNT provider, remote addresses from
 * DNS, and local addresses from the host's DNS entry or, failing that, from the interface the OS
 * would use to reach the default gateway. Results are returned as Computer objects whose
 * DisplayName joins name and address.
 */
using Evdevio.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.DirectoryServices;
using System.Net.NetworkInformation;

namespace Evdevio.Util
{
    public class WindowsNetUtil
    {
        /// <summary>
        /// 같은 그룹에 속한 컴퓨터 명을 반환한다.
        /// </summary>
        /// <returns>컴퓨터 명 리스트</returns>
        public static List<String> FindComputerNamesOnNetwork()
        {
            List<String> computerNames = new List<String>();

            using (DirectoryEntry dir = new DirectoryEntry("WinNT:"))
            {
                foreach (DirectoryEntry workgroup in dir.Children)
                {
                    foreach (DirectoryEntry computer in workgroup.Children)
                    {
                        // Children of the WinNT root are domains or workgroups; entries named
                        // "Schema" are skipped. Names from all groups go into one list, so
                        // duplicates are possible.
                        if (!computer.Name.Equals("Schema"))
                        {
                            computerNames.Add(computer.Name);
                        }
                    }
                }
            }

            return computerNames;
        }

        /// <summary>
        /// 같은 그룹에 속한 컴퓨터 IP 정보를 반환한다.
        /// </summary>
        /// <returns>Computer model 리스트</returns>
        public static List<Computer> FindComputerNetworkInfoOnNetwork()
        {
            List<Computer> computerInfos = new List<Computer>();

            foreach (string pcName in WindowsNetUtil.FindComputerNamesOnNetwork())
            {
                Computer computer = new Computer();
                computer.PcName = pcName;

                try
                {
                    // A name that DNS cannot resolve throws here, and that PC is left out of the
                    // result entirely.
                    IPAddress[] hostAddressList = System.Net.Dns.GetHostAddresses(pcName);
                    if (hostAddressList != null)
                    {
                        foreach (IPAddress ipAddress in hostAddressList)
                        {
                            if (ipAddress.AddressFamily.Equals(System.Net.Sockets.AddressFamily.InterNetwork))
                            {
                                // Each IPv4 address overwrites the previous one, so the last in
                                // DNS order is kept; with none, PcIpAddress stays null and
                                // DisplayName ends in "|".
                                computer.PcIpAddress = ipAddress.ToString();
                            }
                        }
                    }
                    computerInfos.Add(computer);
                }
                catch
                {
                }
            }

            return computerInfos;
        }

        public static List<Computer> FindLocalComputerNetworkInfo()
        {
            List<Computer> localIpAddressList = new List<Computer>();

            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                // Keeps only IPv4 addresses whose last byte is not 1, one Computer per address,
                // all carrying this machine's name.
                if (ip.AddressFamily == AddressFamily.InterNetwork && ip.GetAddressBytes()[3] != 1)
                {
                    localIpAddressList.Add(new Computer(Environment.MachineName, ip.ToString()));
                }
            }

            if (localIpAddressList.Count == 0)
            {
                // With no such address, the socket-based lookup supplies a single entry; its
                // exceptions propagate to the caller.
                localIpAddressList.Add(WindowsNetUtil.FindLocalComputerIpAddress());
            }

            return localIpAddressList;
        }


        /// <summary>
        /// 기본 게이트웨이
        /// </summary>
        /// <returns></returns>
        public static IPAddress GetDefaultGateway()
        {
            // First IPv4 gateway of any interface that is up and not loopback, in interface order;
            // null if there is none.
            return NetworkInterface
                .GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties()?.GatewayAddresses)
                .Select(g => g?.Address)
                .Where(a => a != null && a.AddressFamily == AddressFamily.InterNetwork)
                .FirstOrDefault();
        }

        public static Computer FindLocalComputerIpAddress()
        {
            // Fallback target used when no gateway is found or the lookup throws.
            String defaultGateway = "192.168.0.1";
            try
            {
                IPAddress defGateway;
                if ((defGateway = GetDefaultGateway()) != null) defaultGateway = defGateway.ToString();
            }catch{ }

            String ipAddress;
            // Connecting a UDP socket sends no data but makes the OS choose a route, so
            // LocalEndPoint then holds the local IPv4 address used to reach the gateway; a failed
            // Connect throws SocketException to the caller.
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
            {
                socket.Connect(defaultGateway, 65530);
                ipAddress = ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
            }


            return new Computer(Environment.MachineName, ipAddress);
        }
    }
}
