using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AxARM;
using Xunit;

namespace AxARM.Tests
{
	public class AxARMClassTests
	{
		// The host's part: on Windows AxHost.CreateHandle creates the OCX into AxHost's private field
		// "instance" and then calls AttachInterfaces. Mono's AxHost hosts no ActiveX off Windows, so this
		// does just that with the ARM control's stand-in. The control is not disposed: Mono's AxHost.Dispose
		// would release the stand-in as a COM object and throw.
		private static AxARMClass Attach(ARM.ARMClass arm)
		{
			AxARMClass control = new AxARMClass();
			typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, arm);
			typeof(AxHost).GetMethod("AttachInterfaces", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, null);
			return control;
		}

		[Fact]
		public void ControlNeverAttachedRefusesEveryMember()
		{
			AxARMClass control = new AxARMClass();
			// The getter, the setter and a method all refuse the control until it is attached.
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Caption);
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Caption = "form");
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.GetVersion());
		}

		[Fact]
		public void AttachedControlTakesFormSettings()
		{
			ARM.ARMClass arm = new ARM.ARMClass();
			// This starts as true, so the false set through the control later is a change the test
			// can see.
			arm.Enabled = true;
			AxARMClass control = Attach(arm);
			control.Caption = "form";
			Assert.Equal("form", arm.Caption);
			// The control does not keep its own copy of Caption: a change made on the object shows
			// through the control.
			arm.Caption = "changed";
			Assert.Equal("changed", control.Caption);
			control.Enabled = false;
			Assert.False(arm.Enabled);
		}

		// On Windows the OCX calls the sink that CreateSink connects; under Mono that connection can't be
		// made, so the events are fired here as the OCX would, through a multicaster made for the control.
		[Fact]
		public void EachControlEventIsRaisedOnceAndKeyPressHandsBackTheKey()
		{
			AxARMClass control = Attach(new ARM.ARMClass());
			List<string> raised = new List<string>();
			control.OnActivate += (sender, e) => raised.Add("Activate");
			control.OnClick += (sender, e) => raised.Add("Click");
			control.OnCreate += (sender, e) => raised.Add("Create");
			control.OnDblClick += (sender, e) => raised.Add("DblClick");
			control.OnDestroy += (sender, e) => raised.Add("Destroy");
			control.OnDeactivate += (sender, e) => raised.Add("Deactivate");
			control.OnKeyPress += (sender, e) =>
			{
				raised.Add("KeyPress " + (char)e.key);
				e.key = (short)'A';
			};
			control.OnMouseEnter += (sender, e) => raised.Add("MouseEnter");
			control.OnMouseLeave += (sender, e) => raised.Add("MouseLeave");
			control.OnPaint += (sender, e) => raised.Add("Paint");
			AxARMClassEventMulticaster events = new AxARMClassEventMulticaster(control);
			events.OnActivate();
			events.OnClick();
			events.OnCreate();
			events.OnDblClick();
			events.OnDestroy();
			events.OnDeactivate();
			short key = (short)'a';
			events.OnKeyPress(ref key);
			events.OnMouseEnter();
			events.OnMouseLeave();
			events.OnPaint();
			// Each event appears once, in the order it was fired.
			Assert.Equal(new[] { "Activate", "Click", "Create", "DblClick", "Destroy", "Deactivate", "KeyPress a", "MouseEnter", "MouseLeave", "Paint" }, raised);
			// The value the handler assigns to e.key comes back through the ref argument.
			Assert.Equal((short)'A', key);
		}

		[Fact]
		public void RemovedHandlerIsNoLongerCalled()
		{
			AxARMClass control = Attach(new ARM.ARMClass());
			int calls = 0;
			EventHandler handler = (sender, e) => calls++;
			control.OnClick += handler;
			control.OnClick -= handler;
			// A new multicaster raises to the handlers the control holds now, and the removed
			// handler is no longer one of them.
			new AxARMClassEventMulticaster(control).OnClick();
			Assert.Equal(0, calls);
		}

		[Fact]
		public void NoKeyIsFoundAndAuthenticationIsRefused()
		{
			AxARMClass control = Attach(new ARM.ARMClass());
			control.FindFirstARM(new byte[16], "first", "second");
			Assert.NotEqual(0, control.GetARMErrorCode(null));
			Assert.Equal(false, control.Authenticate(7));
		}

		[Fact]
		public void PortGivenToSetPortNumberComesBack()
		{
			AxARMClass control = Attach(new ARM.ARMClass());
			Assert.True(control.SetPortNumber(7001));
			Assert.Equal(7001, control.GetPortNumber());
		}

		[Fact]
		public void WriteLog1AppendsTheLine()
		{
			AxARMClass control = Attach(new ARM.ARMClass());
			string path = Path.GetTempFileName();
			// GetTempFileName leaves an empty file. This line goes in first so the test shows that
			// WriteLog1 appends to the file instead of replacing it.
			File.WriteAllText(path, "earlier" + Environment.NewLine);
			control.WriteLog1("no key", path);
			Assert.Equal(new[] { "earlier", "no key" }, File.ReadAllLines(path));
			File.Delete(path);
		}
	}
}
