/*
 * A label whose SetText can be passed as a delegate to Invoke.
 */
using System.Windows.Forms;
namespace ValvaBex
{
	internal class ProgressLabel : Label
	{
		public void SetText(string str)
		{
			base.Text = str;
		}
	}
}
