using System;
using System.Reflection;
using System.Windows.Forms;
using AxARM;

namespace ArmExample
{
	internal static class Program
	{
		// Usage: ArmExample KEY1 KEY2 LOGFILE SERVER PORT
		private static void Main(string[] args)
		{
			// Fewer than five arguments throws IndexOutOfRangeException here, before any control
			// exists.
			string key1 = args[0];
			string key2 = args[1];
			string logFile = args[2];
			string server = args[3];
			// A port outside -32768..32767, or text that is not a number, throws from short.Parse.
			short port = short.Parse(args[4]);

			AxARMClass control = new AxARMClass();
			try
			{
				// This call has to come before the attach below; after it, the same call returns a
				// version.
				control.GetVersion();
			}
			catch (AxHost.InvalidActiveXStateException e)
			{
				Console.WriteLine("1. GetVersion before the control is attached: refused, " + e.GetType().Name);
			}

			// The host's part: on Windows AxHost.CreateHandle creates the OCX into AxHost's private field
			// "instance" and then calls AttachInterfaces. Mono's AxHost hosts no ActiveX off Windows, so this
			// does just that with the ARM control's stand-in. The control is not disposed: Mono's AxHost.Dispose
			// would release the stand-in as a COM object and throw.
			typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, new ARM.ARMClass());
			// The order follows CreateHandle: instance is set first, and only then is
			// AttachInterfaces run.
			typeof(AxHost).GetMethod("AttachInterfaces", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, null);
			Console.WriteLine("2. control attached");

			control.Caption = "ARM";
			control.CtlVisible = true;
			control.Enabled = false;
			Console.WriteLine("3. Caption: {0}, CtlVisible: {1}, Enabled set to false", control.Caption, control.CtlVisible);

			// On Windows the OCX calls the sink that CreateSink connects; under Mono that connection can't be
			// made, so the events are fired here as the OCX would, through a multicaster made for the control.
			control.OnClick += (sender, e) => Console.WriteLine("4. OnClick raised by " + sender.GetType().Name);
			control.OnKeyPress += (sender, e) =>
			{
				Console.WriteLine("4. OnKeyPress saw '{0}'", (char)e.key);
				// OnKeyPress passes the key by ref, so this change goes back to the caller. A key
				// of 'a' comes back as 'A'.
				e.key = (short)char.ToUpper((char)e.key);
			};
			AxARMClassEventMulticaster events = new AxARMClassEventMulticaster(control);
			events.OnClick();
			short key = (short)'a';
			events.OnKeyPress(ref key);
			Console.WriteLine("4. key handed back to the control: '{0}'", (char)key);

			Console.WriteLine("5. SetPortNumber({0}): {1}", port, control.SetPortNumber(port));
			control.SetWait(100);
			Console.WriteLine("5. GetPortNumber: {0}, GetVersion: {1}, GetOnlineUser: {2}", control.GetPortNumber(), control.GetVersion(), control.GetOnlineUser());

			// Next() never returns a negative value, so the cast to uint never wraps.
			uint random = (uint)new Random().Next();
			// The error code is read after each step, so it shows what that step left. A null
			// result is printed as "null" because WriteLine would print nothing for it.
			Action<string, object> report = (step, result) => Console.WriteLine("6. {0}: {1}, GetARMErrorCode: {2}", step, result ?? "null", control.GetARMErrorCode(random));
			control.FindFirstARM(new byte[16], key1, key2);
			report("FindFirstARM", "done");
			control.FindNextARM(new byte[16], key1, key2);
			report("FindNextARM", "done");
			control.FindNetARM(key1);
			report("FindNetARM", "done");
			report("Authenticate", control.Authenticate(random));
			report("NetAuthenticate " + server, control.NetAuthenticate(server, random));
			report("GetARMData", control.GetARMData(default(ARM.IWhichData), random));
			control.SetARMData(default(ARM.IWhichData), key1);
			report("SetARMData", "done");
			report("GetARMExtraData", control.GetARMExtraData());
			control.SetARMExtraData(key2, key2.Length);
			report("SetARMExtraData", "done");
			report("GetARMQuery", control.GetARMQuery(new byte[16]));
			report("GetARMEqu_Result", control.GetARMEqu_Result(new object[0]));

			control.WriteLog1("no key found for " + key1, logFile);
			Console.WriteLine("7. WriteLog1 wrote a line into " + logFile);
		}
	}
}
