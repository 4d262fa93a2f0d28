/*
 * A progress bar whose SetValue can be passed as a delegate to Invoke.
 */
using System.Windows.Forms;
namespace ValvaBex
{
	internal class StautsProgressBar : ProgressBar
	{
		public void SetValue(int val)
		{
			this.Value = val;
		}
	}
}
