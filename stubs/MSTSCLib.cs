// Stand-in for the RDP ActiveX control (mstscax.dll) and its COM interop, which need Windows and
// run nowhere else: only the members this program calls. The control keeps every setting itself,
// and Connect opens a plain TCP connection to Server on RDPPort, with no RDP protocol behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using MSTSCLib;

namespace MSTSCLib
{
	public interface IMsRdpClientAdvancedSettings6
	{
		bool SmartSizing { get; set; }
		int RDPPort { get; set; }
		int BitmapPeristence { get; set; }
		bool DisplayConnectionBar { get; set; }
		int MaxReconnectAttempts { get; set; }
		int MinutesToIdleTimeout { get; set; }
		bool EnableCredSspSupport { get; set; }
		string ClearTextPassword { get; set; }
		int PerformanceFlags { get; set; }
	}

	public interface IMsRdpClientAdvancedSettings7 : IMsRdpClientAdvancedSettings6
	{
		int AudioRedirectionMode { get; set; }
		bool AudioCaptureRedirectionMode { get; set; }
		bool RedirectPrinters { get; set; }
		bool RedirectPorts { get; set; }
		bool RedirectSmartCards { get; set; }
		bool RedirectPOSDevices { get; set; }
		bool RedirectDirectX { get; set; }
	}

	public interface IMsRdpClientSecuredSettings
	{
		int KeyboardHookMode { get; set; }
	}

	public interface IMsTscNonScriptable
	{
		string ClearTextPassword { get; set; }
	}

	public interface IMsRdpClientNonScriptable5
	{
		bool UseMultimon { get; set; }
		IMsRdpDriveCollection DriveCollection { get; }
	}

	public interface IMsRdpClientNonScriptable7
	{
		IMsRdpCameraRedirConfigCollection CameraRedirConfigCollection { get; }
	}

	public interface IMsRdpCameraRedirConfigCollection
	{
		bool RedirectByDefault { get; set; }
	}

	public interface IMsRdpDriveCollection
	{
		uint DriveCount { get; }
		IMsRdpDrive get_DriveByIndex(uint index);
	}

	public interface IMsRdpDrive
	{
		string Name { get; }
		bool RedirectionState { get; set; }
	}

	public class RdpDrive : IMsRdpDrive
	{
		public string Name { get; set; }
		public bool RedirectionState { get; set; }
	}
}

namespace AxMSTSCLib
{
	/// <summary>
	/// The control is itself the state behind AdvancedSettings7, AdvancedSettings8, SecuredSettings2 and
	/// GetOcx(), and shows its connection state as its text.
	/// </summary>
	public class AxMsRdpClient7NotSafeForScripting : Label, IMsRdpClientAdvancedSettings7, IMsRdpClientSecuredSettings, IMsTscNonScriptable, IMsRdpClientNonScriptable5, IMsRdpDriveCollection, IMsRdpClientNonScriptable7, IMsRdpCameraRedirConfigCollection
	{
		private TcpClient _connection;

		/// <summary>
		/// This machine's drives, or a test's own.
		/// </summary>
		public List<IMsRdpDrive> Drives = Environment.GetLogicalDrives().Select(name => (IMsRdpDrive)new RdpDrive { Name = name }).ToList();

		public string Server { get; set; }
		public string UserName { get; set; }
		public int ColorDepth { get; set; }
		public string ConnectingText { get; set; }
		public IMsRdpClientAdvancedSettings6 AdvancedSettings7 => this;
		public IMsRdpClientAdvancedSettings7 AdvancedSettings8 => this;
		public IMsRdpClientSecuredSettings SecuredSettings2 => this;
		public bool SmartSizing { get; set; }
		public int RDPPort { get; set; }
		public int BitmapPeristence { get; set; }
		public bool DisplayConnectionBar { get; set; }
		public int MaxReconnectAttempts { get; set; }
		public int MinutesToIdleTimeout { get; set; }
		public bool EnableCredSspSupport { get; set; }
		public string ClearTextPassword { get; set; }
		string IMsTscNonScriptable.ClearTextPassword { get; set; }
		public int PerformanceFlags { get; set; }
		public int AudioRedirectionMode { get; set; }
		public bool AudioCaptureRedirectionMode { get; set; }
		public bool RedirectPrinters { get; set; }
		public bool RedirectPorts { get; set; }
		public bool RedirectSmartCards { get; set; }
		public bool RedirectPOSDevices { get; set; }
		public bool RedirectDirectX { get; set; }
		public int KeyboardHookMode { get; set; }
		public bool UseMultimon { get; set; }
		public IMsRdpDriveCollection DriveCollection => this;
		public uint DriveCount => (uint)Drives.Count;
		public IMsRdpCameraRedirConfigCollection CameraRedirConfigCollection => this;
		public bool RedirectByDefault { get; set; }

		public IMsRdpDrive get_DriveByIndex(uint index)
		{
			return Drives[(int)index];
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public object GetOcx()
		{
			return this;
		}

		/// <summary>
		/// Shows ConnectingText, then that it is connected or the socket error.
		/// </summary>
		public void Connect()
		{
			Text = ConnectingText;
			try
			{
				_connection = new TcpClient(Server, RDPPort);
				Text = "Connected to " + Server + ":" + RDPPort + " as " + UserName;
			}
			catch (SocketException exception)
			{
				Text = exception.Message;
			}
		}
	}
}
