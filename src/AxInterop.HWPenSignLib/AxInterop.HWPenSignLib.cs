/*
 * Hosts a COM ActiveX pen-signature control inside Windows Forms and forwards calls and events
 * between .NET code and it. When the host creates the control, AttachInterfaces stores the COM
 * object in the ocx field. CreateSink then connects an AxHWPenSignEventMulticaster to the
 * control's event connection point. Each public HW method forwards its arguments to ocx and
 * returns the control's result unchanged, and throws InvalidActiveXStateException while ocx is
 * still null. Events flow the other way: the COM object calls the multicaster, which wraps the
 * value in an argument object and has the parent invoke its registered delegates.
 */
namespace AxHWPenSignLib {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The CLSID here and the string passed to the base constructor name the same COM class, which
    /// AxHost uses to create the underlying object.
    /// </summary>
    [AxHost.ClsidAttribute("{e8f5278c-0c72-4561-8f7e-ccbc3e48c2e3}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEventAttribute("PenModeChange")]
    public class AxHWPenSign : AxHost {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds. Every forwarding method tests it first, so
        /// calls made before the control is created, or after a failed cast, throw instead of
        /// dereferencing null.
        /// </summary>
        private global::HWPenSignLib._DHWPenSign ocx;
        private AxHWPenSignEventMulticaster eventMulticaster;
        /// <summary>
        /// Set by CreateSink and used by DetachSink to break the connection. If CreateSink failed
        /// it stays null, and the resulting exception in DetachSink is swallowed there.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for PenModeChange, null while no handler is registered.
        /// </summary>
        private _DHWPenSignEvents_PenModeChangeEventHandler _DHWPenSignEvents_PenModeChangeEvent;
        private _DHWPenSignEvents_PenWidthChangeEventHandler _DHWPenSignEvents_PenWidthChangeEvent;
        public AxHWPenSign() : 
                base("e8f5278c-0c72-4561-8f7e-ccbc3e48c2e3") {
        }
        public event _DHWPenSignEvents_PenModeChangeEventHandler PenModeChange {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // one another's Combine result. Combine returns a new delegate rather than changing
            // the old one.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this._DHWPenSignEvents_PenModeChangeEvent = ((_DHWPenSignEvents_PenModeChangeEventHandler)(System.Delegate.Combine(this._DHWPenSignEvents_PenModeChangeEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that was never added leaves the delegate unchanged; removing
                // the last one sets the field back to null.
                this._DHWPenSignEvents_PenModeChangeEvent = ((_DHWPenSignEvents_PenModeChangeEventHandler)(System.Delegate.Remove(this._DHWPenSignEvents_PenModeChangeEvent, value)));
            }
        }
        public event _DHWPenSignEvents_PenWidthChangeEventHandler PenWidthChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this._DHWPenSignEvents_PenWidthChangeEvent = ((_DHWPenSignEvents_PenWidthChangeEventHandler)(System.Delegate.Combine(this._DHWPenSignEvents_PenWidthChangeEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this._DHWPenSignEvents_PenWidthChangeEvent = ((_DHWPenSignEvents_PenWidthChangeEventHandler)(System.Delegate.Remove(this._DHWPenSignEvents_PenWidthChangeEvent, value)));
            }
        }
        /// <summary>
        /// The path is typed as object and handed to the control as-is. The wrapper does no
        /// conversion or checking, and it returns the control's integer result without
        /// interpretation.
        /// </summary>
        public virtual int HWSetFilePath(object path) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSetFilePath", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSetFilePath(path);
            return retVal;
        }
        public virtual int HWSaveFile() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSaveFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSaveFile();
            return retVal;
        }
        public virtual int HWClearPenSign() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWClearPenSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWClearPenSign();
            return retVal;
        }
        /// <summary>
        /// The color value passes through unchanged; no channel order is assumed or converted here.
        /// </summary>
        public virtual int HWSetBkColor(uint color) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSetBkColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSetBkColor(color);
            return retVal;
        }
        /// <summary>
        /// Returns whatever string the control produces for the given flag. Flag values are not
        /// validated by the wrapper.
        /// </summary>
        public virtual string HWGetBase64Stream(int flag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWGetBase64Stream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal =  this.ocx.HWGetBase64Stream(flag);
            return retVal;
        }
        public virtual int HWSetCtlFrame(int linewidth, uint color) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSetCtlFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSetCtlFrame(linewidth, color);
            return retVal;
        }
        /// <summary>
        /// Both integers go straight to the control; their meaning is defined there, not here.
        /// </summary>
        public virtual int HWSwitchMonitor(int mode, int ctlapp) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSwitchMonitor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSwitchMonitor(mode, ctlapp);
            return retVal;
        }
        public virtual int HWLoadImage(object pathBackImage) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWLoadImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWLoadImage(pathBackImage);
            return retVal;
        }
        public virtual int HWSetPenMode(int flag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSetPenMode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSetPenMode(flag);
            return retVal;
        }
        public virtual int HWSetPenWidth(int penWidth) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSetPenWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSetPenWidth(penWidth);
            return retVal;
        }
        public virtual int HWSetPenColor(uint color) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSetPenColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSetPenColor(color);
            return retVal;
        }
        /// <summary>
        /// The wrapper does not enforce any order between HWInitialize, HWFinalize and the other
        /// methods; each one only checks that ocx exists.
        /// </summary>
        public virtual int HWInitialize() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWInitialize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWInitialize();
            return retVal;
        }
        public virtual int HWFinalize() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWFinalize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWFinalize();
            return retVal;
        }
        /// <summary>
        /// The window handle is passed as a 32-bit int, so any narrowing from a wider handle is the
        /// caller's job.
        /// </summary>
        public virtual int HWSetExtWndHandle(int hWndHandle) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWSetExtWndHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWSetExtWndHandle(hWndHandle);
            return retVal;
        }
        /// <summary>
        /// The control's integer answer is returned raw rather than converted to a bool.
        /// </summary>
        public virtual int HWIsNeedSave() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWIsNeedSave", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWIsNeedSave();
            return retVal;
        }
        /// <summary>
        /// The stream argument is an object passed unchanged to the control, mirroring HWLoadImage.
        /// </summary>
        public virtual int HWLoadBase64Stream(object stream) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HWLoadBase64Stream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.HWLoadBase64Stream(stream);
            return retVal;
        }
        /// <summary>
        /// The multicaster must exist before the cookie, because the connection point is given it
        /// as the sink. Any failure is swallowed, so the control still works for method calls but
        /// raises no events.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxHWPenSignEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(global::HWPenSignLib._DHWPenSignEvents));
            }
            catch (System.Exception ) {
            }
        }
        /// <summary>
        /// Exceptions, including one from a null cookie, are ignored so teardown continues.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        /// <summary>
        /// GetOcx returns the hosted COM object. If the cast to the dispatch interface fails, the
        /// exception is swallowed and ocx stays null, which makes every HW method throw
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((global::HWPenSignLib._DHWPenSign)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        /// <summary>
        /// Only the multicaster calls this. With no subscribers the field is null and the event is
        /// silently dropped.
        /// </summary>
        internal void RaiseOnPenModeChange(object sender, _DHWPenSignEvents_PenModeChangeEvent e) {
            if ((this._DHWPenSignEvents_PenModeChangeEvent != null)) {
                this._DHWPenSignEvents_PenModeChangeEvent(sender, e);
            }
        }
        internal void RaiseOnPenWidthChange(object sender, _DHWPenSignEvents_PenWidthChangeEvent e) {
            if ((this._DHWPenSignEvents_PenWidthChangeEvent != null)) {
                this._DHWPenSignEvents_PenWidthChangeEvent(sender, e);
            }
        }
    }
    /// <summary>
    /// Carries the mode value as a public field. It does not derive from EventArgs.
    /// </summary>
    public class _DHWPenSignEvents_PenModeChangeEvent {
        
        public int flag;
        
        public _DHWPenSignEvents_PenModeChangeEvent(int flag) {
            this.flag = flag;
        }
    }
    public class _DHWPenSignEvents_PenWidthChangeEvent {
        
        public int penWidth;
        
        public _DHWPenSignEvents_PenWidthChangeEvent(int penWidth) {
            this.penWidth = penWidth;
        }
    }
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the _DHWPenSignEvents interface this class
    /// implements, which is what the connection point expects.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxHWPenSignEventMulticaster : global::HWPenSignLib._DHWPenSignEvents {
        
        /// <summary>
        /// Back-reference used to reach the parent's internal raise methods. The parent, not this
        /// object, is reported as the sender.
        /// </summary>
        private AxHWPenSign parent;
        
        public AxHWPenSignEventMulticaster(AxHWPenSign parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Called by the COM control. For example, flag 2 becomes a new argument object with flag
        /// 2, and handlers receive it with the AxHWPenSign as sender.
        /// </summary>
        public virtual void PenModeChange(int flag) {
            this.parent.RaiseOnPenModeChange(parent, new _DHWPenSignEvents_PenModeChangeEvent(flag));
        }
        
        /// <summary>
        /// Same path as PenModeChange, but the penWidth value is passed through to the
        /// PenWidthChange handlers.
        /// </summary>
        public virtual void PenWidthChange(int penWidth) {
            this.parent.RaiseOnPenWidthChange(parent, new _DHWPenSignEvents_PenWidthChangeEvent(penWidth));
        }
    }
    /// <summary>
    /// Handler signature for PenModeChange; the sender is the hosting AxHWPenSign.
    /// </summary>
    public delegate void _DHWPenSignEvents_PenModeChangeEventHandler(object sender, _DHWPenSignEvents_PenModeChangeEvent e);
    
    public delegate void _DHWPenSignEvents_PenWidthChangeEventHandler(object sender, _DHWPenSignEvents_PenWidthChangeEvent e);
}
