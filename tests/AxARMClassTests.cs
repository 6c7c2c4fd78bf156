using System.Windows.Forms;
using AxARM;
using Xunit;

namespace AxARM.Tests
{
	public class AxARMClassTests
	{
		[Fact]
		public void ControlNeverAttachedRefusesEveryMember()
		{
			AxARMClass control = new AxARMClass();
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Caption);
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Caption = "form");
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.GetVersion());
		}
	}
}
