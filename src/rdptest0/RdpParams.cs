namespace rdptest0
{
	/// <summary>
	/// The connection parameters that Program reads from its argument and RdpClientServer applies.
	/// </summary>
	public class RdpParams
	{
		public string hostIP, username, password, strLang, diskMapping;

		public int port = 3389, colorDepth, displayPerformance;

		public bool PersistentBitmapCaching, AudioCaptureMode, PrinterMode;
	}
}
