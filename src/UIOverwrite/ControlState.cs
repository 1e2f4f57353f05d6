/*
 * Names the three interaction states a control can be in: normal, hover and pressed.
 */
namespace jalnoVex.UIOverwrite
{
		public enum ControlState
		{
			Normal,
			Hover,
			Pressed
		}
}
