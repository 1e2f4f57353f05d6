/*
 * Declares the setup, connection, performance and camera operations that every client-server
 * implementation must provide.
 */
using System.Windows.Forms;

namespace jalnoVex.ClientServer
{
	public interface IClientServer
	{
		void Initialize();

		void Connect();

		void DisKMappingInitialize();

		void PerformanceInitialize();

		void EnableCamere();
	}
}
