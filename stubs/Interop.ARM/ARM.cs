// Stand-in for the ARM type library: the interop assembly made from the vendor's ARM control
// (an OCX that can't be had here). It holds only what AxARM.AxARMClass uses.
namespace ARM
{
	public enum TxActiveFormBorderStyle
	{
	}

	public enum TxPrintScale
	{
	}

	public enum TxPopupMode
	{
	}

	public enum IWhichData
	{
	}

	public interface IARMClass
	{
		bool Visible { get; set; }
		bool AutoScroll { get; set; }
		bool AutoSize { get; set; }
		TxActiveFormBorderStyle AxBorderStyle { get; set; }
		int BorderWidth { get; set; }
		string Caption { get; set; }
		uint Color { get; set; }
		stdole.IFontDisp Font { get; }
		void let_Font(stdole.IFontDisp font);
		bool KeyPreview { get; set; }
		int PixelsPerInch { get; set; }
		TxPrintScale PrintScale { get; set; }
		bool Scaled { get; set; }
		bool Active { get; }
		bool DropTarget { get; set; }
		string HelpFile { get; set; }
		TxPopupMode PopupMode { get; set; }
		bool ScreenSnap { get; set; }
		int SnapBuffer { get; set; }
		bool DockSite { get; set; }
		bool DoubleBuffered { get; set; }
		bool AlignDisabled { get; }
		bool MouseInClient { get; }
		int VisibleDockClientCount { get; }
		bool ParentDoubleBuffered { get; set; }
		bool UseDockManager { get; set; }
		bool Enabled { get; set; }
		int ExplicitLeft { get; }
		int ExplicitTop { get; }
		int ExplicitWidth { get; }
		int ExplicitHeight { get; }
		bool AlignWithMargins { get; set; }
		bool ParentCustomHint { get; set; }

		object GetARMErrorCode(object bteRandom);
		object GetARMData(IWhichData whichData, uint randProgram);
		object GetARMExtraData();
		string GetVersion();
		void FindFirstARM(object bteKey, string strKey1, string strKey2);
		object GetARMQuery(object bteRequest);
		object NetAuthenticate(string iPServer, uint random);
		void SetARMData(IWhichData whichData, object dataToWrite);
		long GetARMEqu_Result(object variables);
		void SetARMExtraData(object dataToWrite, int lenOfData);
		object Authenticate(uint random);
		void FindNetARM(object userKey);
		int GetOnlineUser();
		bool SetPortNumber(short portNumber);
		short GetPortNumber();
		void SetWait(short waitParam);
		void WriteLog1(string strData, string path);
		void FindNextARM(object bteKey, string strKey1, string strKey2);
	}

	public interface IARMClassEvents
	{
		void OnActivate();
		void OnClick();
		void OnCreate();
		void OnDblClick();
		void OnDestroy();
		void OnDeactivate();
		void OnKeyPress(ref short Key);
		void OnMouseEnter();
		void OnMouseLeave();
		void OnPaint();
	}
}
