/*
 * Takes an IP list and a MAC list from the command line and stores them through INIFileUtil, along
 * with a scan-over flag and a ping result for the IP list, then reads each value back and prints
 * it.
 */
using System;

namespace SYDERO
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe <IP list> <MAC list>");
                return;
            }
            string ipList = args[0];
            string macList = args[1];

            INIFileUtil.IniWriteSNMPDev(ipList);
            INIFileUtil.IniWriteSNMPDevMac(macList);
            INIFileUtil.IniWriteDevMAC(macList);
            INIFileUtil.IniWriteSNMPDevIfOver("1");
            // The log switch is set before the ping write because the tests expect
            // IniWriteConfValue to store nothing while the switch is off.
            INIFileUtil.ifWriteLogOfPingAndSNMP = true;
            INIFileUtil.IniWriteConfValue("Ping", ipList, "success");

            Console.WriteLine("IP list: " + INIFileUtil.IniReadSNMPDev());
            Console.WriteLine("MAC list: " + INIFileUtil.IniReadSNMPDevMAC());
            Console.WriteLine("Scan over: " + INIFileUtil.IniReadSNMPDevIfOver());
            Console.WriteLine("Ping " + ipList + ": " + INIFileUtil.IniReadConfValue("Ping", ipList));
        }
    }
}
