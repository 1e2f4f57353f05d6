/*
 * Chooses where rounding applies: none, a single side (top, bottom, left or right), or all.
 */
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace jalnoVex.UIOverwrite
{
		public enum RoundStyle
		{
		None,
		Top,
		Bottom,
		Left,
		Right,
		All
	}
}
