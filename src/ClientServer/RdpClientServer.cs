using System;
using System.Linq;
using jalnoVex.ClientServer.Enums;
using jalnoVex.Utils;
using rdptest0;
using MSTSCLib;
using AxMSTSCLib;
using System.Windows.Forms;
using vJiGl01UUJfXfNWas3;

namespace jalnoVex.ClientServer
{
    internal class RdpClientServer : IClientServer
    {
        private readonly AxMsRdpClient7NotSafeForScripting _rdpClient;

        public RdpClientServer(AxMsRdpClient7NotSafeForScripting rdpClient)
        {
            _rdpClient = rdpClient;
        }

        public void Connect()
        {
            _rdpClient.Connect();
        }

        public void DisKMappingInitialize()
        {
            InitDisKMapping(_rdpClient);
        }
        public void Initialize()
        {
            // Only control layout properties sit between BeginInit and EndInit; the connection
            // settings below are applied after initialization completes.
            _rdpClient.BeginInit();
            _rdpClient.Dock = DockStyle.Fill;
            _rdpClient.Enabled = true;
            _rdpClient.Name = "RdpClientServer";
            _rdpClient.EndInit();

            _rdpClient.Server = rdptest0.Program.rdpParams.hostIP;
            _rdpClient.UserName = rdptest0.Program.rdpParams.username;
            _rdpClient.AdvancedSettings7.SmartSizing = false;
            _rdpClient.AdvancedSettings7.RDPPort = rdptest0.Program.rdpParams.port;
            // The boolean option is mapped to the 1/0 integer this setting takes.
            _rdpClient.AdvancedSettings7.BitmapPeristence = (rdptest0.Program.rdpParams.PersistentBitmapCaching ? 1 : 0);
            _rdpClient.AdvancedSettings7.DisplayConnectionBar = true;
            _rdpClient.AdvancedSettings7.MaxReconnectAttempts = 5;
            _rdpClient.AdvancedSettings7.MinutesToIdleTimeout = 3;
            _rdpClient.AdvancedSettings7.EnableCredSspSupport = true;
            _rdpClient.AdvancedSettings7.ClearTextPassword = rdptest0.Program.rdpParams.password;
            _rdpClient.ColorDepth = rdptest0.Program.rdpParams.colorDepth;

            //音频捕捉；
            if (rdptest0.Program.rdpParams.AudioCaptureMode)
            {
                _rdpClient.AdvancedSettings8.AudioRedirectionMode = 0;
                _rdpClient.AdvancedSettings8.AudioCaptureRedirectionMode = true;
            }

            //打印机，智能卡都必须加这个参数；
            if (Program.rdpParams.PrinterMode)
            {
                // The single PrinterMode flag drives all five redirections; when it is false none
                // of them is touched and the control defaults remain.
                _rdpClient.AdvancedSettings8.RedirectPrinters = Program.rdpParams.PrinterMode;
                _rdpClient.AdvancedSettings8.RedirectPorts = Program.rdpParams.PrinterMode;
                _rdpClient.AdvancedSettings8.RedirectSmartCards = Program.rdpParams.PrinterMode;
                _rdpClient.AdvancedSettings8.RedirectPOSDevices = Program.rdpParams.PrinterMode;
                _rdpClient.AdvancedSettings8.RedirectDirectX = Program.rdpParams.PrinterMode;
            }

            // The language code selects which pair of StringTable entries surrounds the host
            // address in the connecting text.
            if (Program.rdpParams.strLang == "3081")
            {
                _rdpClient.ConnectingText = StringTable.KX0HrYNeb(6336) + rdptest0.Program.rdpParams.hostIP + StringTable.KX0HrYNeb(6370);
            }
            else
            {
                _rdpClient.ConnectingText = StringTable.KX0HrYNeb(6408) + rdptest0.Program.rdpParams.hostIP + StringTable.KX0HrYNeb(6422);
            }

            //屏幕扩展；
            ((IMsRdpClientNonScriptable5)_rdpClient.GetOcx()).UseMultimon = rdptest0.Program.screenExtend;
            ((IMsTscNonScriptable)_rdpClient.GetOcx()).ClearTextPassword = rdptest0.Program.rdpParams.password;

            _rdpClient.SecuredSettings2.KeyboardHookMode = 1;
        }

        public void PerformanceInitialize()
        {
            InitDisplayPerformance(_rdpClient);
        }

        public void EnableCamere()
        {
            ((IMsRdpClientNonScriptable7)_rdpClient.GetOcx()).CameraRedirConfigCollection.RedirectByDefault = true;
        }



        static bool InitDisplayPerformance(AxMsRdpClient7NotSafeForScripting rdpClient)
        {
            int num = 0;
            try
            {
                // Auto returns before any flags are written, so the control keeps its own
                // ColorDepth and PerformanceFlags.
                if ((DisplayPerformanceEnum)rdptest0.Program.rdpParams.displayPerformance == DisplayPerformanceEnum.Auto)
                {
                    return true;
                }
                switch ((DisplayPerformanceEnum)rdptest0.Program.rdpParams.displayPerformance)
                {
                    case DisplayPerformanceEnum.High:
                        // This ColorDepth overrides the one set in Initialize when this runs
                        // afterwards.
                        rdpClient.ColorDepth = 32;
                        // High gives 128+256 = 384, Low gives 1+2+4+8+32+64 = 111, and Middle
                        // combines both for 495.
                        num += 128;
                        num += 256;
                        break;

                    case DisplayPerformanceEnum.Low:
                        rdpClient.ColorDepth = 8;
                        num += 1;//禁止桌面壁纸设定  Windows 奏效：禁止桌面壁纸
                        num += 2;
                        num += 4;
                        num += 8;
                        num += 32;
                        num += 64;
                        break;

                    case DisplayPerformanceEnum.Middle:
                        rdpClient.ColorDepth = 16;
                        num += 1;
                        num += 2;
                        num += 4;
                        num += 8;
                        num += 32;
                        num += 64;
                        num += 128;
                        num += 256;
                        break;
                }
                // An enum value outside the listed cases leaves num at 0, so 0 is written as the
                // flags.
                rdpClient.AdvancedSettings7.PerformanceFlags = num;
            }
            catch (Exception exception)
            {
                // Failures are logged and reported as false rather than rethrown.
                LogUtils.WriteLog(exception, "-[C# RDP] 显示性能初始化：");
                return false;
            }
            return true;
        }

        private static bool InitDisKMapping(AxMsRdpClient7NotSafeForScripting rdpClient)
        {
            string diskStr = rdptest0.Program.rdpParams.diskMapping;
            // An empty or blank mapping returns true without changing any drive's redirection
            // state.
            if (string.IsNullOrWhiteSpace(diskStr))
            {
                return true;
            }

            try
            {
                // Entries are '*'-separated single drive letters, e.g. "C*D" redirects C and D.
                string[] mappedDiskChars = diskStr.Split('*');
                IMsRdpDriveCollection dc = ((IMsRdpClientNonScriptable5)rdpClient.GetOcx()).DriveCollection;
                for (uint counter = 0; counter < dc.DriveCount; ++counter)
                {
                    IMsRdpDrive d = dc.get_DriveByIndex(counter);
                    // Only the first character of the drive name is compared, case-sensitively, so
                    // entries must match its case.
                    string diskChar = d.Name[0].ToString();
                    // Drives not listed are explicitly set to not redirect.
                    d.RedirectionState = mappedDiskChars.Contains(diskChar);
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLog(ex, "-[C# RDP] 磁盘映射初始化：");
                return false;
            }
            return true;
        }
    }
}
