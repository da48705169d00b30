/*
 * Hosts an ActiveX control, created from the CLSID in its attribute, as a Windows Forms control
 * through AxHost. AxHost calls AttachInterfaces to store the created object in ocx as its
 * _DBackstageSeparator interface, and later CreateSink to connect an event multicaster to the
 * control's event interface. DetachSink closes that connection through the saved cookie. Every
 * property and AboutBox forward to ocx and throw InvalidActiveXStateException while it is null.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.Win32;
namespace AxXtremeCommandBars {
	//=========================================================================
	// AxHost wrapper class for _DBackstageSeparator
	//=========================================================================
	[DesignTimeVisible(true),
		ClsidAttribute("{c0de1930-c3cb-4192-b015-bff56164ed07}")]
	public class AxBackstageSeparator : AxHost {
        /// <summary>
        /// Dispatch interface of the live control; it stays null until AttachInterfaces succeeds,
        /// so each member checks it first.
        /// </summary>
        private XtremeCommandBars._DBackstageSeparator ocx;

		private AxBackstageSeparatorEventMulticaster eventMulticaster;
		/// <summary>
		/// Returned when eventMulticaster is connected to the control's event source; DetachSink
		/// uses it to disconnect.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// The CLSID passed to base matches the class attribute. Registering AboutBox lets AxHost
		/// show the control's about box.
		/// </summary>
		public AxBackstageSeparator() : base("c0de1930-c3cb-4192-b015-bff56164ed07") {
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		/// <summary>
		/// Hidden serialization stops the designer from writing this value into form code, so it is
		/// only read and written live through ocx.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual bool Vertical {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("Vertical", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Vertical;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("Vertical", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Vertical = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(6)]
		public virtual XtremeCommandBars.XTPBackstageSeparatorControlAppearanceStyle Appearance {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Appearance;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Appearance = value;
			}
		}

		[DispId(-518),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string MarkupText {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("MarkupText", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.MarkupText;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("MarkupText", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.MarkupText = value;
			}
		}

		[DispId(10002000),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ReCreateReparented {
			get {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.ReCreateReparented;
			}
			set {
				if (ocx == null) {
					throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.ReCreateReparented = value;
			}
		}

		public event EventHandler ReCreated;
		public virtual void AboutBox() {
			if (ocx == null) {
				throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AboutBox();
		}

		protected override void CreateSink() {
			try {
				eventMulticaster = new AxBackstageSeparatorEventMulticaster(this);
				// Needs ocx to be set already, so AttachInterfaces must have run before this.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeCommandBars._DBackstageSeparatorEvents));
			} catch (Exception ex) {}
		}

		protected override void DetachSink() {
			try {
				cookie.Disconnect();
			} catch (Exception ex) {}
		}

		protected override void AttachInterfaces() {
			try {
				ocx = (XtremeCommandBars._DBackstageSeparator)GetOcx();
			} catch (Exception ex) {}
		}

		/// <summary>
		/// ReCreated is invoked only when it has subscribers, because calling a null delegate would
		/// throw a NullReferenceException.
		/// </summary>
		internal void RaiseOnReCreated(object sender, EventArgs e) {
			if (ReCreated != null) {
				ReCreated(sender, e);
			}
		}
	}
}
