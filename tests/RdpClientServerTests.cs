using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AxMSTSCLib;
using jalnoVex.ClientServer;
using jalnoVex.ClientServer.Enums;
using MSTSCLib;
using rdptest0;
using Xunit;

namespace tests
{
	public class RdpClientServerTests
	{
		private readonly AxMsRdpClient7NotSafeForScripting _rdpClient = new AxMsRdpClient7NotSafeForScripting();

		private readonly IClientServer _clientServer;

		/// <summary>
		/// xUnit builds a new instance per test, so this resets the static Program settings that
		/// RdpClientServer reads.
		/// </summary>
		public RdpClientServerTests()
		{
			Program.rdpParams = new RdpParams { hostIP = "127.0.0.1", username = "user", password = "secret", colorDepth = 24 };
			Program.screenExtend = false;
			_clientServer = new RdpClientServer(_rdpClient);
		}

		[Fact]
		public void InitializeHandsTheParametersToTheControl()
		{
			_clientServer.Initialize();
			IMsRdpClientAdvancedSettings7 settings = _rdpClient.AdvancedSettings8;
			bool[] Redirections() => new[] { settings.AudioCaptureRedirectionMode, settings.RedirectPrinters, settings.RedirectPorts, settings.RedirectSmartCards, settings.RedirectPOSDevices, settings.RedirectDirectX, _rdpClient.UseMultimon };
			// With no port given the control gets 3389. The password must reach both interfaces.
			Assert.Equal(new object[] { "127.0.0.1", "user", 3389, "secret", "secret", 24, 0 }, new object[] { _rdpClient.Server, _rdpClient.UserName, settings.RDPPort, settings.ClearTextPassword, ((IMsTscNonScriptable)_rdpClient.GetOcx()).ClearTextPassword, _rdpClient.ColorDepth, settings.BitmapPeristence });
			Assert.DoesNotContain(true, Redirections());
			// Kept so the text after the language change can be compared with it.
			string connectingText = _rdpClient.ConnectingText;

			// These three flags together with screenExtend turn on all seven redirections.
			Program.rdpParams.PersistentBitmapCaching = Program.rdpParams.AudioCaptureMode = Program.rdpParams.PrinterMode = Program.screenExtend = true;
			Program.rdpParams.strLang = "3081";
			_clientServer.Initialize();
			Assert.Equal(1, settings.BitmapPeristence);
			Assert.DoesNotContain(false, Redirections());
			Assert.Contains("127.0.0.1", connectingText);
			Assert.Contains("127.0.0.1", _rdpClient.ConnectingText);
			Assert.NotEqual(connectingText, _rdpClient.ConnectingText);
		}

		[Fact]
		public void DisKMappingInitializeRedirectsTheMappedDrivesOnly()
		{
			// D: starts redirected, so the first call shows an empty mapping turns existing
			// redirections off.
			_rdpClient.Drives = new[] { "C:", "D:", "E:" }.Select(name => (IMsRdpDrive)new RdpDrive { Name = name, RedirectionState = name == "D:" }).ToList();
			_clientServer.DisKMappingInitialize();
			Assert.Equal(new[] { false, true, false }, _rdpClient.Drives.Select(drive => drive.RedirectionState));

			// Drive letters are joined by '*'.
			Program.rdpParams.diskMapping = "C*E";
			_clientServer.DisKMappingInitialize();
			Assert.Equal(new[] { true, false, true }, _rdpClient.Drives.Select(drive => drive.RedirectionState));
		}

		[Fact]
		public void DisKMappingInitializeLogsItsOwnFailure()
		{
			string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rdptest0.log");
			// Deleting first means only this run's entries are found.
			File.Delete(log);
			// The nameless drive makes the mapping fail. The call must log that, not throw.
			_rdpClient.Drives = new List<IMsRdpDrive> { new RdpDrive { Name = "" } };
			Program.rdpParams.diskMapping = "C";
			_clientServer.DisKMappingInitialize();
			Assert.Contains("磁盘映射初始化", File.ReadAllText(log));
		}

		[Theory]
		[InlineData(DisplayPerformanceEnum.Auto, 24, 0)]
		[InlineData(DisplayPerformanceEnum.Low, 8, 111)]
		[InlineData(DisplayPerformanceEnum.Middle, 16, 495)]
		[InlineData(DisplayPerformanceEnum.High, 32, 384)]
		public void PerformanceInitializeSetsColorDepthAndFlags(DisplayPerformanceEnum performance, int colorDepth, int flags)
		{
			// Starting from 24 shows that Auto leaves the depth unchanged.
			_rdpClient.ColorDepth = 24;
			Program.rdpParams.displayPerformance = (int)performance;
			_clientServer.PerformanceInitialize();
			Assert.Equal(colorDepth, _rdpClient.ColorDepth);
			Assert.Equal(flags, _rdpClient.AdvancedSettings7.PerformanceFlags);
		}

		[Fact]
		public void EnableCamereRedirectsCamerasByDefault()
		{
			_clientServer.EnableCamere();
			Assert.True(((IMsRdpClientNonScriptable7)_rdpClient.GetOcx()).CameraRedirConfigCollection.RedirectByDefault);
		}

		[Fact]
		public void ConnectReachesTheServer()
		{
			// Port 0 lets the system pick a free port. Pending only shows a TCP connection was
			// opened, not a finished handshake.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Program.rdpParams.port = ((IPEndPoint)listener.LocalEndpoint).Port;
			_clientServer.Initialize();
			_clientServer.Connect();
			Assert.True(listener.Pending());
			listener.Stop();
		}
	}
}
