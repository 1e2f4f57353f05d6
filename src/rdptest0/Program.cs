using System;
using System.Reflection;
using System.Windows.Forms;
using AxMSTSCLib;
using jalnoVex.CleartextTransUtils;
using jalnoVex.ClientServer;

namespace rdptest0
{
	public static class Program
	{
		public static RdpParams rdpParams = new RdpParams();

		public static bool screenExtend;

		/// <summary>
		/// args[0] is the Base64 (CleartextTrans.ToBase64Str) of name=value lines, each name a field of
		/// RdpParams or screenExtend; then the window connects with them.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// args[0] is required. Each line needs an '=' or pair[1] throws.
			foreach (string line in CleartextTrans.FromBase64Str(args[0]).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// The limit of 2 keeps any further '=' inside the value.
				string[] pair = line.Split(new[] { '=' }, 2);
				// An unknown name leaves field null and SetValue throws. For the static
				// screenExtend the rdpParams target is ignored.
				FieldInfo field = typeof(RdpParams).GetField(pair[0]) ?? typeof(Program).GetField(pair[0]);
				field.SetValue(rdpParams, Convert.ChangeType(pair[1], field.FieldType));
			}

			AxMsRdpClient7NotSafeForScripting rdpClient = new AxMsRdpClient7NotSafeForScripting();
			IClientServer clientServer = new RdpClientServer(rdpClient);
			Form form = new Form { Text = rdpParams.hostIP };
			form.Controls.Add(rdpClient);
			// All settings are applied before Connect, once the control is on the form.
			form.Load += (sender, e) =>
			{
				clientServer.Initialize();
				clientServer.DisKMappingInitialize();
				clientServer.PerformanceInitialize();
				clientServer.EnableCamere();
				clientServer.Connect();
			};
			Application.Run(form);
		}
	}
}
