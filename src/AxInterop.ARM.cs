/*
 * Hosts a COM ActiveX control inside a Windows Forms window and exposes its properties, methods
 * and events as ordinary .NET members. AxARMClass derives from AxHost, which creates the COM
 * object from the class id given to the base constructor. AttachInterfaces then casts that object
 * to ARM.IARMClass and keeps it in ocx, which every property and method forwards to. Nearly every
 * member throws InvalidActiveXStateException while ocx is null, so it works only after the control
 * exists; Font and Enabled fall back to the inherited values instead. Events travel the other way:
 * CreateSink registers an AxARMClassEventMulticaster with the COM object's connection point, whose
 * callbacks reach the parent's RaiseOn methods and so the handlers stored in the onX fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AxARM
{
	/// <summary>
	/// The class id in this attribute and the string passed to the base constructor name the same
	/// COM class, so the declared class and the object AxHost creates stay in step only while both
	/// are kept identical.
	/// </summary>
	[AxHost.ClsidAttribute("{d69b0f02-eba7-41ff-b9f1-3b9c3c776440}")]
	[DesignTimeVisible(true)]
	public class AxARMClass : AxHost
	{
		/// <summary>
		/// Reads and writes the COM object's own Visible property, kept apart from the inherited
		/// Control.Visible that shows or hides the host window. Hidden serialization keeps the
		/// designer from writing it into form code, and Browsable(false) leaves it out of the
		/// property grid.
		/// </summary>
		[DispId(201)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool CtlVisible
		{
			get
			{
				// Guard shared by nearly every member: while ocx is null, before AttachInterfaces
				// has run or after its cast failed, the call throws InvalidActiveXStateException
				// naming the member and whether it was a get, a set or a method call, rather than
				// a NullReferenceException.
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Visible;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Visible = value;
			}
		}

		/// <summary>
		/// Unlike CtlVisible this property is browsable, so it shows in the property grid, but
		/// Hidden serialization still keeps it out of designer-generated code.
		/// </summary>
		[DispId(202)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AutoScroll
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoScroll", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AutoScroll;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoScroll", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AutoScroll = value;
			}
		}

		/// <summary>
		/// Maps to the COM object's AutoSize under a Ctl name, so it stays separate from the
		/// inherited Control.AutoSize of the host.
		/// </summary>
		[DispId(203)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CtlAutoSize
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AutoSize;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AutoSize = value;
			}
		}

		/// <summary>
		/// Typed with the imported enumeration from the ARM interop types; the value passes
		/// straight to the COM property with no range check on this side.
		/// </summary>
		[DispId(204)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ARM.TxActiveFormBorderStyle AxBorderStyle
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AxBorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AxBorderStyle;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AxBorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AxBorderStyle = value;
			}
		}

		[DispId(205)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BorderWidth
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BorderWidth;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BorderWidth = value;
			}
		}

		/// <summary>
		/// A negative DispId marks a stock OLE property; the string is passed through to the COM
		/// object in both directions.
		/// </summary>
		[DispId(-518)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Caption
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Caption;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Caption = value;
			}
		}

		/// <summary>
		/// The COM side holds the color as an OLE_COLOR, a 32-bit unsigned value as the
		/// ComAliasName notes, so the getter converts with AxHost's GetColorFromOleColor and the
		/// setter with GetOleColorFromColor; callers only ever see System.Drawing.Color.
		/// </summary>
		[ComAliasName("System.UInt32")]
		[DispId(-501)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color Color
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return GetColorFromOleColor(ocx.Color);
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Color = GetOleColorFromColor(value);
			}
		}

		[ComAliasName("stdole.IFontDisp")]
		[DispId(-512)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public override Font Font
		{
			get
			{
				// Returns the COM font only when ocx exists and AxHost reports its properties
				// valid; otherwise the host's own base.Font is returned instead of throwing.
				if (ocx != null && PropsValid())
				{
					return GetFontFromIFont(ocx.Font);
				}
				return base.Font;
			}
			set
			{
				// The font is converted to an IFontDisp before anything is stored, so if the
				// conversion throws, neither base.Font nor the COM font is changed.
				stdole.IFontDisp font = (stdole.IFontDisp)GetIFontFromFont(value);
				// base.Font is set even when no COM object exists yet, so the value is kept on the
				// host and is what the getter's fallback returns.
				base.Font = value;
				if (ocx != null)
				{
					// let_Font is the property-put form of the COM Font property, assigning the
					// font object by value rather than by reference.
					ocx.let_Font(font);
				}
			}
		}

		[DispId(206)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool KeyPreview
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyPreview", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.KeyPreview;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyPreview", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.KeyPreview = value;
			}
		}

		/// <summary>
		/// Plain int forwarded as is; no range check is made here.
		/// </summary>
		[DispId(207)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PixelsPerInch
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PixelsPerInch", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.PixelsPerInch;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PixelsPerInch", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.PixelsPerInch = value;
			}
		}

		/// <summary>
		/// Imported enumeration, forwarded unchanged to the COM property.
		/// </summary>
		[DispId(208)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ARM.TxPrintScale PrintScale
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PrintScale", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.PrintScale;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PrintScale", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.PrintScale = value;
			}
		}

		[DispId(209)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool Scaled
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Scaled", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Scaled;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Scaled", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Scaled = value;
			}
		}

		/// <summary>
		/// Get-only here; like AlignDisabled, MouseInClient, VisibleDockClientCount and the
		/// Explicit properties, it reports state from the COM object and cannot be assigned through
		/// this class.
		/// </summary>
		[DispId(210)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool Active
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Active", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Active;
			}
		}

		[DispId(211)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool DropTarget
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DropTarget", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.DropTarget;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DropTarget", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.DropTarget = value;
			}
		}

		[DispId(212)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string HelpFile
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HelpFile", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.HelpFile;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HelpFile", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.HelpFile = value;
			}
		}

		[DispId(213)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual ARM.TxPopupMode PopupMode
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PopupMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.PopupMode;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PopupMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.PopupMode = value;
			}
		}

		[DispId(214)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool ScreenSnap
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScreenSnap", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ScreenSnap;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScreenSnap", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.ScreenSnap = value;
			}
		}

		[DispId(215)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int SnapBuffer
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SnapBuffer", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SnapBuffer;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SnapBuffer", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.SnapBuffer = value;
			}
		}

		[DispId(216)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool DockSite
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DockSite", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.DockSite;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DockSite", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.DockSite = value;
			}
		}

		[DispId(217)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool DoubleBuffered
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DoubleBuffered", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.DoubleBuffered;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DoubleBuffered", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.DoubleBuffered = value;
			}
		}

		[DispId(218)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool AlignDisabled
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AlignDisabled", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AlignDisabled;
			}
		}

		[DispId(219)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool MouseInClient
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MouseInClient", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.MouseInClient;
			}
		}

		/// <summary>
		/// Read from the COM object on every access; nothing is cached in this class.
		/// </summary>
		[DispId(220)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int VisibleDockClientCount
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("VisibleDockClientCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VisibleDockClientCount;
			}
		}

		[DispId(221)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool ParentDoubleBuffered
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ParentDoubleBuffered", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ParentDoubleBuffered;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ParentDoubleBuffered", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.ParentDoubleBuffered = value;
			}
		}

		[DispId(222)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool UseDockManager
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UseDockManager", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.UseDockManager;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UseDockManager", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.UseDockManager = value;
			}
		}

		/// <summary>
		/// Overrides Control.Enabled and, unlike the guarded properties, never throws for a missing
		/// COM object.
		/// </summary>
		[DispId(-514)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool Enabled
		{
			get
			{
				// Reads from the COM object once it exists and its properties are valid; before
				// that the host's own Enabled value is returned.
				if (ocx != null && PropsValid())
				{
					return ocx.Enabled;
				}
				return base.Enabled;
			}
			set
			{
				// The host is updated first so its window state follows even when ocx is null; the
				// COM object is then updated only if it has been attached.
				base.Enabled = value;
				if (ocx != null)
				{
					ocx.Enabled = value;
				}
			}
		}

		/// <summary>
		/// Position value read from the COM object on each call; no setter exists here.
		/// </summary>
		[DispId(223)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int ExplicitLeft
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExplicitLeft", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ExplicitLeft;
			}
		}

		[DispId(224)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int ExplicitTop
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExplicitTop", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ExplicitTop;
			}
		}

		[DispId(225)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int ExplicitWidth
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExplicitWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ExplicitWidth;
			}
		}

		[DispId(226)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int ExplicitHeight
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExplicitHeight", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ExplicitHeight;
			}
		}

		/// <summary>
		/// Browsable, unlike the hidden members before it, so it appears in the property grid, yet
		/// Hidden serialization still keeps it out of generated code.
		/// </summary>
		[DispId(227)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AlignWithMargins
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AlignWithMargins", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AlignWithMargins;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AlignWithMargins", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AlignWithMargins = value;
			}
		}

		/// <summary>
		/// Browsable like AlignWithMargins; gets and sets go directly to the COM object.
		/// </summary>
		[DispId(228)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ParentCustomHint
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ParentCustomHint", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ParentCustomHint;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ParentCustomHint", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.ParentCustomHint = value;
			}
		}

		/// <summary>
		/// Typed COM interface for the hosted object, null until AttachInterfaces succeeds. Every
		/// guarded member reads it, so this one field decides whether calls go through or throw.
		/// </summary>
		private ARM.IARMClass ocx;

		/// <summary>
		/// Sink that receives COM callbacks; held in this field so it stays reachable as long as
		/// this host does.
		/// </summary>
		private AxARMClassEventMulticaster eventMulticaster;

		/// <summary>
		/// Connection made by registering the sink; DetachSink uses it to disconnect. Stays null if
		/// CreateSink failed.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// One delegate field per event holds its handler list; null means no subscribers. The
		/// event accessors below update these fields and the RaiseOn methods read them.
		/// </summary>
		private EventHandler onActivate;

		private EventHandler onClick;

		private EventHandler onCreate;

		private EventHandler onDblClick;

		private EventHandler onDestroy;

		private EventHandler onDeactivate;

		private IARMClassEvents_OnKeyPressEventHandler onKeyPress;

		private EventHandler onMouseEnter;

		private EventHandler onMouseLeave;

		private EventHandler onPaint;

		public event EventHandler OnActivate
		{
			add
			{
				// Lock-free subscribe: read the current list, build a combined list, and swap it
				// in with CompareExchange only if the field still holds the list that was read.
				// CompareExchange returns the value it found, so if another thread changed the
				// field meanwhile the loop retries from that value. Example: this thread reads
				// list A, another stores B, the swap returns B instead of A, and the next pass
				// combines onto B so neither subscription is lost.
				EventHandler eventHandler = onActivate;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onActivate, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				// Same retry loop with Delegate.Remove; removing a handler that is not subscribed
				// leaves the list as it was, and removing the last one sets the field back to
				// null.
				EventHandler eventHandler = onActivate;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onActivate, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnClick
		{
			add
			{
				// Same lock-free add and remove loops as OnActivate, working on onClick.
				EventHandler eventHandler = onClick;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onClick, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onClick;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onClick, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnCreate
		{
			add
			{
				EventHandler eventHandler = onCreate;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onCreate, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onCreate;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onCreate, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnDblClick
		{
			add
			{
				EventHandler eventHandler = onDblClick;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onDblClick, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onDblClick;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onDblClick, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnDestroy
		{
			add
			{
				EventHandler eventHandler = onDestroy;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onDestroy, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onDestroy;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onDestroy, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnDeactivate
		{
			add
			{
				EventHandler eventHandler = onDeactivate;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onDeactivate, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onDeactivate;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onDeactivate, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		/// <summary>
		/// Uses its own delegate type so handlers receive an IARMClassEvents_OnKeyPressEvent whose
		/// key they can change; the add and remove loops match those of OnActivate.
		/// </summary>
		public event IARMClassEvents_OnKeyPressEventHandler OnKeyPress
		{
			add
			{
				IARMClassEvents_OnKeyPressEventHandler eventHandler = onKeyPress;
				IARMClassEvents_OnKeyPressEventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onKeyPress, (IARMClassEvents_OnKeyPressEventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				IARMClassEvents_OnKeyPressEventHandler eventHandler = onKeyPress;
				IARMClassEvents_OnKeyPressEventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onKeyPress, (IARMClassEvents_OnKeyPressEventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnMouseEnter
		{
			add
			{
				EventHandler eventHandler = onMouseEnter;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onMouseEnter, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onMouseEnter;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onMouseEnter, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnMouseLeave
		{
			add
			{
				EventHandler eventHandler = onMouseLeave;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onMouseLeave, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onMouseLeave;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onMouseLeave, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		public event EventHandler OnPaint
		{
			add
			{
				EventHandler eventHandler = onPaint;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onPaint, (EventHandler)Delegate.Combine(expected, value), expected);
				}
				while (eventHandler != expected);
			}
			remove
			{
				EventHandler eventHandler = onPaint;
				EventHandler expected;
				do
				{
					expected = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref onPaint, (EventHandler)Delegate.Remove(expected, value), expected);
				}
				while (eventHandler != expected);
			}
		}

		/// <summary>
		/// Each method below follows the same guard-then-forward shape: it throws
		/// InvalidActiveXStateException with MethodInvoke when ocx is null, otherwise calls the COM
		/// method with the same arguments and returns its result. Parameters and results typed
		/// object are COM VARIANTs, so callers cast the result to whatever the control returns.
		/// </summary>
		public virtual object GetARMErrorCode(object bteRandom)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetARMErrorCode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetARMErrorCode(bteRandom);
		}

		/// <summary>
		/// whichData is the imported enumeration and randProgram an unsigned 32-bit value; both go
		/// to the COM call as given.
		/// </summary>
		public virtual object GetARMData(ARM.IWhichData whichData, uint randProgram)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetARMData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetARMData(whichData, randProgram);
		}

		public virtual object GetARMExtraData()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetARMExtraData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetARMExtraData();
		}

		public virtual string GetVersion()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetVersion();
		}

		/// <summary>
		/// Returns nothing; a failing HRESULT from the COM side reaches the caller as an exception
		/// from this call.
		/// </summary>
		public virtual void FindFirstARM(object bteKey, string strKey1, string strKey2)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FindFirstARM", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.FindFirstARM(bteKey, strKey1, strKey2);
		}

		public virtual object GetARMQuery(object bteRequest)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetARMQuery", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetARMQuery(bteRequest);
		}

		public virtual object NetAuthenticate(string iPServer, uint random)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("NetAuthenticate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.NetAuthenticate(iPServer, random);
		}

		public virtual void SetARMData(ARM.IWhichData whichData, object dataToWrite)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetARMData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetARMData(whichData, dataToWrite);
		}

		public virtual long GetARMEqu_Result(object variables)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetARMEqu_Result", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetARMEqu_Result(variables);
		}

		/// <summary>
		/// lenOfData travels alongside dataToWrite as given; this method does not compare it with
		/// the data's size.
		/// </summary>
		public virtual void SetARMExtraData(object dataToWrite, int lenOfData)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetARMExtraData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetARMExtraData(dataToWrite, lenOfData);
		}

		public virtual object Authenticate(uint random)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Authenticate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.Authenticate(random);
		}

		public virtual void FindNetARM(object userKey)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FindNetARM", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.FindNetARM(userKey);
		}

		public virtual int GetOnlineUser()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetOnlineUser", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetOnlineUser();
		}

		/// <summary>
		/// The port is a 16-bit short, so values above 32767 cannot be passed as positive numbers;
		/// the bool result comes straight from the COM call.
		/// </summary>
		public virtual bool SetPortNumber(short portNumber)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetPortNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetPortNumber(portNumber);
		}

		public virtual short GetPortNumber()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetPortNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetPortNumber();
		}

		public virtual void SetWait(short waitParam)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetWait", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetWait(waitParam);
		}

		public virtual void WriteLog1(string strData, string path)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("WriteLog1", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.WriteLog1(strData, path);
		}

		/// <summary>
		/// Takes the same three arguments as FindFirstARM and forwards them the same way.
		/// </summary>
		public virtual void FindNextARM(object bteKey, string strKey1, string strKey2)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FindNextARM", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.FindNextARM(bteKey, strKey1, strKey2);
		}

		/// <summary>
		/// Passes the class id to AxHost, which creates the COM object from it; the string matches
		/// the ClsidAttribute on the class.
		/// </summary>
		public AxARMClass() : base("d69b0f02-eba7-41ff-b9f1-3b9c3c776440")
		{
		}

		/// <summary>
		/// Connects the event sink to the COM object's connection point for ARM.IARMClassEvents. It
		/// needs ocx, so it relies on AttachInterfaces having run first; any exception, for
		/// instance while ocx is still null, is caught and dropped, leaving cookie null and no
		/// events delivered.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				// The multicaster gets this instance as parent so its callbacks can reach the
				// private handler fields through the internal RaiseOn methods.
				eventMulticaster = new AxARMClassEventMulticaster(this);
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(ARM.IARMClassEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Ends the connection made in CreateSink. If no cookie was ever stored, the call on null
		/// throws and is caught, so detaching stays quiet in that case too.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Casts the created COM object to the typed interface. If the cast throws, the exception
		/// is caught and ocx keeps its previous value, null on first creation, so the guarded
		/// members throw InvalidActiveXStateException afterwards.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (ARM.IARMClass)GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Called by the multicaster when the COM object fires the event; invokes every subscribed
		/// handler in subscription order and does nothing when none are subscribed.
		/// </summary>
		internal void RaiseOnOnActivate(object sender, EventArgs e)
		{
			if (onActivate != null)
			{
				onActivate(sender, e);
			}
		}

		internal void RaiseOnOnClick(object sender, EventArgs e)
		{
			if (onClick != null)
			{
				onClick(sender, e);
			}
		}

		internal void RaiseOnOnCreate(object sender, EventArgs e)
		{
			if (onCreate != null)
			{
				onCreate(sender, e);
			}
		}

		internal void RaiseOnOnDblClick(object sender, EventArgs e)
		{
			if (onDblClick != null)
			{
				onDblClick(sender, e);
			}
		}

		internal void RaiseOnOnDestroy(object sender, EventArgs e)
		{
			if (onDestroy != null)
			{
				onDestroy(sender, e);
			}
		}

		internal void RaiseOnOnDeactivate(object sender, EventArgs e)
		{
			if (onDeactivate != null)
			{
				onDeactivate(sender, e);
			}
		}

		/// <summary>
		/// All handlers share one event object, so a change to e.key by one handler is seen by the
		/// next and finally copied back by the multicaster.
		/// </summary>
		internal void RaiseOnOnKeyPress(object sender, IARMClassEvents_OnKeyPressEvent e)
		{
			if (onKeyPress != null)
			{
				onKeyPress(sender, e);
			}
		}

		internal void RaiseOnOnMouseEnter(object sender, EventArgs e)
		{
			if (onMouseEnter != null)
			{
				onMouseEnter(sender, e);
			}
		}

		internal void RaiseOnOnMouseLeave(object sender, EventArgs e)
		{
			if (onMouseLeave != null)
			{
				onMouseLeave(sender, e);
			}
		}

		/// <summary>
		/// As with the other RaiseOn methods, an exception thrown by a handler propagates out of
		/// the multicaster callback that called it.
		/// </summary>
		internal void RaiseOnOnPaint(object sender, EventArgs e)
		{
			if (onPaint != null)
			{
				onPaint(sender, e);
			}
		}
	}

	/// <summary>
	/// Signature for OnKeyPress handlers: sender is the AxARMClass and e carries the key code.
	/// </summary>
	public delegate void IARMClassEvents_OnKeyPressEventHandler(object sender, IARMClassEvents_OnKeyPressEvent e);

	/// <summary>
	/// Mutable event data for a key press; key is a public field so handlers can overwrite it.
	/// </summary>
	public class IARMClassEvents_OnKeyPressEvent
	{
		/// <summary>
		/// Key code as the 16-bit value the COM callback supplies; whatever value it holds after
		/// the handlers run is sent back.
		/// </summary>
		public short key;

		public IARMClassEvents_OnKeyPressEvent(short key)
		{
			this.key = key;
		}
	}

	/// <summary>
	/// Implements the COM events interface so the COM object can call it; each callback becomes a
	/// .NET event on the parent, with the parent as sender and a fresh EventArgs, since only
	/// OnKeyPress carries data.
	/// </summary>
	public class AxARMClassEventMulticaster : ARM.IARMClassEvents
	{
		/// <summary>
		/// Host whose handlers receive the events; set once in the constructor.
		/// </summary>
		private AxARMClass parent;

		public AxARMClassEventMulticaster(AxARMClass parent)
		{
			this.parent = parent;
		}

		public virtual void OnActivate()
		{
			parent.RaiseOnOnActivate(parent, new EventArgs());
		}

		public virtual void OnClick()
		{
			parent.RaiseOnOnClick(parent, new EventArgs());
		}

		public virtual void OnCreate()
		{
			parent.RaiseOnOnCreate(parent, new EventArgs());
		}

		public virtual void OnDblClick()
		{
			parent.RaiseOnOnDblClick(parent, new EventArgs());
		}

		public virtual void OnDestroy()
		{
			parent.RaiseOnOnDestroy(parent, new EventArgs());
		}

		public virtual void OnDeactivate()
		{
			parent.RaiseOnOnDeactivate(parent, new EventArgs());
		}

		/// <summary>
		/// The only callback with data: key arrives by reference, is wrapped in an event object,
		/// passed to the handlers, then written back so the COM caller sees any change. Example:
		/// the COM object sends 65, a handler sets e.key to 0, and after RaiseOnOnKeyPress returns
		/// the caller's variable holds 0; with no handlers, 65 is written back unchanged.
		/// </summary>
		public virtual void OnKeyPress(ref short key)
		{
			IARMClassEvents_OnKeyPressEvent e = new IARMClassEvents_OnKeyPressEvent(key);
			parent.RaiseOnOnKeyPress(parent, e);
			key = e.key;
		}

		public virtual void OnMouseEnter()
		{
			parent.RaiseOnOnMouseEnter(parent, new EventArgs());
		}

		public virtual void OnMouseLeave()
		{
			parent.RaiseOnOnMouseLeave(parent, new EventArgs());
		}

		public virtual void OnPaint()
		{
			parent.RaiseOnOnPaint(parent, new EventArgs());
		}
	}
}
