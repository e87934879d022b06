/*
 * Tests INIFileUtil's write and read pairs by pointing its static path and confpath at a fresh
 * temp directory for each test. The constructor also creates an empty GB_NET_Param.ini next to the
 * assembly. Dispose deletes that file and the temp directory, and turns the log switch off again,
 * because this state is static and would otherwise carry over between tests.
 */
using System;
using System.IO;
using Xunit;

namespace SYDERO
{
    public class INIFileUtilTests : IDisposable
    {
        private readonly string tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string paramIni = Path.Combine(Path.GetDirectoryName(typeof(INIFileUtil).Assembly.Location), "GB_NET_Param.ini");

        public INIFileUtilTests()
        {
            Directory.CreateDirectory(tempDir);
            INIFileUtil.path = Path.Combine(tempDir, "protservice.ini");
            INIFileUtil.confpath = Path.Combine(tempDir, "test3050.ini");
            // The param file must exist, even if empty, because the last test shows that writes
            // are skipped when it is missing.
            File.WriteAllText(paramIni, "");
        }

        public void Dispose()
        {
            INIFileUtil.ifWriteLogOfPingAndSNMP = false;
            File.Delete(paramIni);
            Directory.Delete(tempDir, true);
        }

        [Fact]
        public void IpListIsReadBack()
        {
            INIFileUtil.IniWriteSNMPDev("192.168.7.10;192.168.7.11");
            INIFileUtil.IniWriteSNMPDevMac("00:1A:2B:3C:4D:5E");

            Assert.Equal("192.168.7.10;192.168.7.11", INIFileUtil.IniReadSNMPDev());
        }

        [Fact]
        public void MacListIsReadBack()
        {
            INIFileUtil.IniWriteSNMPDevMac("00:1A:2B:3C:4D:5E;00:1A:2B:3C:4D:5F");

            Assert.Equal("00:1A:2B:3C:4D:5E;00:1A:2B:3C:4D:5F", INIFileUtil.IniReadSNMPDevMAC());
        }

        [Fact]
        public void DevMacIsWrittenUnderItsSection()
        {
            INIFileUtil.IniWriteDevMAC("00:1A:2B:3C:4D:5E");

            // Pointing path at the param file lets IniReadServValue read the section that
            // IniWriteDevMAC wrote there.
            INIFileUtil.path = paramIni;
            Assert.Equal("00:1A:2B:3C:4D:5E", INIFileUtil.IniReadServValue("G&B-1402dn_NET", "MAC"));
        }

        [Fact]
        public void ScanOverFlagIsReadBack()
        {
            // Records whether /TOEC existed beforehand so the finally block removes only what this
            // test made: the whole tree if it was new, otherwise just the ini file.
            bool created = !Directory.Exists("/TOEC");
            Directory.CreateDirectory("/TOEC/OEP3050DN");
            File.WriteAllText("/TOEC/OEP3050DN/SYDALIA_NET_Param.ini", "");
            try
            {
                INIFileUtil.IniWriteSNMPDevIfOver("1");

                Assert.Equal("1", INIFileUtil.IniReadSNMPDevIfOver());
            }
            finally
            {
                if (created)
                {
                    Directory.Delete("/TOEC", true);
                }
                else
                {
                    File.Delete("/TOEC/OEP3050DN/SYDALIA_NET_Param.ini");
                }
            }
        }

        [Fact]
        public void PingLogIsKeptOnlyWhileSwitchedOn()
        {
            // With the switch off at this point, the write is expected to leave the conf file
            // uncreated.
            INIFileUtil.IniWriteConfValue("Ping", "192.168.1.20", "fail");
            Assert.False(File.Exists(INIFileUtil.confpath));

            INIFileUtil.ifWriteLogOfPingAndSNMP = true;
            INIFileUtil.IniWriteConfValue("Ping", "192.168.1.20", "success");
            Assert.Equal("success", INIFileUtil.IniReadConfValue("Ping", "192.168.1.20"));

            // Turning the switch off makes the read return an empty string even though the value
            // was written earlier, so reads are gated by the switch as well as writes.
            INIFileUtil.ifWriteLogOfPingAndSNMP = false;
            Assert.Equal("", INIFileUtil.IniReadConfValue("Ping", "192.168.1.20"));
        }

        [Fact]
        public void ServValueIsReadOrEmpty()
        {
            File.WriteAllText(INIFileUtil.path, "[Service]\nPort=9100\n");

            Assert.Equal("9100", INIFileUtil.IniReadServValue("Service", "Port"));
            // A key that is missing from an existing section reads back as an empty string.
            Assert.Equal("", INIFileUtil.IniReadServValue("Service", "Host"));
        }

        [Fact]
        public void NoParamFileMeansNothingWritten()
        {
            File.Delete(paramIni);

            INIFileUtil.IniWriteSNMPDev("192.168.1.20");

            Assert.False(File.Exists(paramIni));
            // Also asserts that no file with this rooted name appears in place of the missing
            // param file.
            Assert.False(File.Exists(@"\GB_NET_Param.ini"));
        }
    }
}
