/*
 * Reads and writes Windows ini values through the kernel32 private-profile API across four files:
 * a service settings file and a ping/port log file in the startup folder, a device parameter file
 * beside the executing assembly, and a scan-status file under Program Files. Each helper builds
 * its own full path, so callers pass only values, or section and key names. Writers check that the
 * file exists before writing, while readers call the API even when that check fails. The static
 * flag ifWriteLogOfPingAndSNMP controls every access to confpath.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Management;

namespace SYDERO
{
    public class INIFileUtil
    {

        // service host属性配置文件
        public static string path = Application.StartupPath + "\\protservice.ini";
        // 记录绑定的端口和进行ping是否成功的配置文件
        public static string confpath = Application.StartupPath + "\\test3050.ini";
        /// <summary>
        /// When false, IniWriteConfValue does nothing and IniReadConfValue returns an empty string,
        /// so confpath is never opened.
        /// </summary>
        public static bool ifWriteLogOfPingAndSNMP = false;

        /// <summary>
        /// WritePrivateProfileString creates the file if it is absent, but the writers below call
        /// it only after File.Exists has passed.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Copies at most size characters, including the terminator, into retVal, and falls back to
        /// def when the key is missing.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public INIFileUtil()
        {
        }
        /// <summary>
        /// SNMP协议IP地址获取
        /// </summary>
        /// <param name="value"></param>
        public static void IniWriteSNMPDev(string value)
        {
            // The leading backslash lets the name be appended directly to the assembly folder,
            // e.g. C:\App + \GB_NET_Param.ini gives C:\App\GB_NET_Param.ini.
            string strIniPath = @"\GB_NET_Param.ini";

            bool isExist = false;
            if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath))
            {
                isExist = true;
                strIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath;
            }

            // If the file is absent, nothing is written, so the file must already exist for the
            // value to be stored.
            if (isExist)
            {
                WritePrivateProfileString("Scan", "NetScan", value, strIniPath);
            }
        }




        /// <summary>
        /// SNMP协议IP地址获取
        /// </summary>
        /// <param name="value"></param>
        public static void IniWriteSNMPDevMac(string value)
        {
            string strIniPath = @"\GB_NET_Param.ini";

            bool isExist = false;
            if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath))
            {
                isExist = true;
                strIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath;
            }

            if (isExist)
            {
                // Writes to the same file as IniWriteSNMPDev, but under section mdns and key
                // net_devices, which IniReadSNMPDevMAC reads back.
                WritePrivateProfileString("mdns", "net_devices", value, strIniPath);
            }
        }

        public static void IniWriteDevMAC_tmp(string key, string value)
        {
            
        }

        /// <summary>
        /// 设备的MAC地址写表
        /// </summary>
        /// <param name="value"></param>
        public static void IniWriteDevMAC(string value)
        {
            string strIniPath = @"\GB_NET_Param.ini";

            bool isExist = false;
            if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath))
            {
                isExist = true;
                strIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath;
            }

            if (isExist)
            {
                // Writes to the same file as the two methods above, under section G&B-1402dn_NET
                // and key MAC.
                WritePrivateProfileString("G&B-1402dn_NET", "MAC", value, strIniPath);
            }
        }

        /// <summary>
        /// SNMP IP地址获取完成的状态写表
        /// </summary>
        /// <param name="value"></param>
        public static void IniWriteSNMPDevIfOver(string value)
        {

            // Program Files is checked first, then Program Files (x86); in a 32-bit process on
            // 64-bit Windows, the first lookup already resolves to the x86 folder.
            string strIniPath = @"\TOEC\OEP3050DN\SYDALIA_NET_Param.ini";

            bool isExist = false;
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + strIniPath))
            {
                strIniPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + strIniPath;
                isExist = true;
            }
            else if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + strIniPath))
            {
                strIniPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + strIniPath;
                isExist = true;
            }

            // Nothing is written when neither location holds the file.
            if (isExist)
            {
                WritePrivateProfileString("Scan", "IsOver", value, strIniPath);
            }

        }

        /// <summary>
        /// SNMP IP地址获取完成的状态读取
        /// </summary>
        /// <returns></returns>
        public static string IniReadSNMPDevIfOver()
        {

            // A value longer than 2549 characters comes back truncated to fit this buffer.
            StringBuilder br = new StringBuilder(2550);
            string strIniPath = @"\TOEC\OEP3050DN\SYDALIA_NET_Param.ini";

            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + strIniPath))
            {
                strIniPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + strIniPath;
            }
            else if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + strIniPath))
            {
                strIniPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + strIniPath;
            }

            // If neither location matched, strIniPath is still the bare relative form and is
            // passed unchanged; a missing key yields the empty default.
            GetPrivateProfileString("Scan", "IsOver", "", br, 2550, strIniPath);

            return br.ToString();
        }

        public static void IniWriteConfValue(string Section, string Key, string Value)
        {
            // With logging switched off, the call returns without writing.
            if (ifWriteLogOfPingAndSNMP == false)
            {
                return;
            }
            WritePrivateProfileString(Section, Key, Value, confpath);
        }

        public static string IniReadConfValue(string Section, string Key)
        {
            if (ifWriteLogOfPingAndSNMP == false)
            {
                // An empty string here cannot be told apart from a missing key.
                return "";
            }
            StringBuilder temp = new StringBuilder(2550);
            GetPrivateProfileString(Section, Key, "", temp, 2550, confpath);
            return temp.ToString();
        }

        /// <summary>
        /// SNMP协议IP地址获取
        /// </summary>
        public static string IniReadSNMPDev()
        {
            StringBuilder br = new StringBuilder(2550);
            string strIniPath = @"\GB_NET_Param.ini";

            if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath))
            {
                strIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath;
            }

            // If the file was not found beside the assembly, the unresolved backslash name is
            // passed as is, and a missing key returns an empty string.
            GetPrivateProfileString("Scan", "NetScan", "", br, 2550, strIniPath);
            return br.ToString();
        }

        /// <summary>
        /// SNMP协议mac地址获取
        /// </summary>
        public static string IniReadSNMPDevMAC()
        {
            StringBuilder br = new StringBuilder(2550);
            string strIniPath = @"\GB_NET_Param.ini";

            if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath))
            {
                strIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + strIniPath;
            }

            GetPrivateProfileString("mdns", "net_devices", "", br, 2550, strIniPath);
            return br.ToString();
        }

        /// <summary>
        /// 根据Key提取value
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string IniReadServValue(string Section, string Key)
        {

            StringBuilder br = new StringBuilder(2550);

            // path points to protservice.ini in the startup folder, and a missing section or key
            // yields an empty string.
            GetPrivateProfileString(Section, Key, "", br, 2550, path);
            return br.ToString();
        }


    }
}
