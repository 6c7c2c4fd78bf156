// Stand-in for the ARM control (the vendor's OCX) with no key plugged in and no key server answering.
// It keeps the form settings it is given, finds no key, refuses every authentication, reads and
// writes no key data, and leaves a non-zero error code after each of these. It makes no key and takes none.
using System;
using System.IO;

namespace ARM
{
	public class ARMClass : IARMClass
	{
		private const int NoKeyError = 1;

		private int errorCode;

		private short portNumber;

		private short wait;

		private stdole.IFontDisp font;

		public bool Visible { get; set; }
		public bool AutoScroll { get; set; }
		public bool AutoSize { get; set; }
		public TxActiveFormBorderStyle AxBorderStyle { get; set; }
		public int BorderWidth { get; set; }
		public string Caption { get; set; }
		public uint Color { get; set; }
		public bool KeyPreview { get; set; }
		public int PixelsPerInch { get; set; }
		public TxPrintScale PrintScale { get; set; }
		public bool Scaled { get; set; }
		public bool Active { get; }
		public bool DropTarget { get; set; }
		public string HelpFile { get; set; }
		public TxPopupMode PopupMode { get; set; }
		public bool ScreenSnap { get; set; }
		public int SnapBuffer { get; set; }
		public bool DockSite { get; set; }
		public bool DoubleBuffered { get; set; }
		public bool AlignDisabled { get; }
		public bool MouseInClient { get; }
		public int VisibleDockClientCount { get; }
		public bool ParentDoubleBuffered { get; set; }
		public bool UseDockManager { get; set; }
		public bool Enabled { get; set; }
		public int ExplicitLeft { get; }
		public int ExplicitTop { get; }
		public int ExplicitWidth { get; }
		public int ExplicitHeight { get; }
		public bool AlignWithMargins { get; set; }
		public bool ParentCustomHint { get; set; }

		public stdole.IFontDisp Font
		{
			get
			{
				return font;
			}
		}

		public void let_Font(stdole.IFontDisp font)
		{
			this.font = font;
		}

		public object GetARMErrorCode(object bteRandom)
		{
			return errorCode;
		}

		public void FindFirstARM(object bteKey, string strKey1, string strKey2)
		{
			errorCode = NoKeyError;
		}

		public void FindNextARM(object bteKey, string strKey1, string strKey2)
		{
			errorCode = NoKeyError;
		}

		public void FindNetARM(object userKey)
		{
			errorCode = NoKeyError;
		}

		public object Authenticate(uint random)
		{
			errorCode = NoKeyError;
			return false;
		}

		public object NetAuthenticate(string iPServer, uint random)
		{
			errorCode = NoKeyError;
			return false;
		}

		public object GetARMData(IWhichData whichData, uint randProgram)
		{
			errorCode = NoKeyError;
			return null;
		}

		public object GetARMExtraData()
		{
			errorCode = NoKeyError;
			return null;
		}

		public object GetARMQuery(object bteRequest)
		{
			errorCode = NoKeyError;
			return null;
		}

		public long GetARMEqu_Result(object variables)
		{
			errorCode = NoKeyError;
			return 0;
		}

		public void SetARMData(IWhichData whichData, object dataToWrite)
		{
			errorCode = NoKeyError;
		}

		public void SetARMExtraData(object dataToWrite, int lenOfData)
		{
			errorCode = NoKeyError;
		}

		public bool SetPortNumber(short portNumber)
		{
			this.portNumber = portNumber;
			return true;
		}

		public short GetPortNumber()
		{
			return portNumber;
		}

		public void SetWait(short waitParam)
		{
			wait = waitParam;
		}

		public string GetVersion()
		{
			return "ARM control stand-in, no key";
		}

		public int GetOnlineUser()
		{
			return 0;
		}

		public void WriteLog1(string strData, string path)
		{
			File.AppendAllText(path, strData + Environment.NewLine);
		}
	}
}
