/*
 * Hosts an ActiveX barcode reader in a Windows Forms AxHost so managed code can call it.
 * AttachInterfaces casts the hosted COM object to CyraNo.IZenmeroBarcodeReader and keeps it in
 * ocx. Each public method goes through Ocx(name), which throws while ocx is null and otherwise
 * forwards the call and its arguments unchanged. CreateSink joins an event multicaster to the
 * control's event interface through a connection-point cookie, and DetachSink disconnects that
 * cookie.
 */
namespace AxCyraNo {
    
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{e7daafe6-81f3-4dbc-af7f-44548d85a9d2}")]
    public class AxZenmeroBarcodeReader : System.Windows.Forms.AxHost {
        
        private CyraNo.IZenmeroBarcodeReader ocx;
        
        private AxZenmeroBarcodeReaderEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The string handed to AxHost is the same class id as the attribute, and AxHost uses it to
        /// create the ActiveX instance.
        /// </summary>
        public AxZenmeroBarcodeReader() : 
                base("e7daafe6-81f3-4dbc-af7f-44548d85a9d2") {
        }
        
        /// <summary>
        /// The name only labels the exception as a failed method invocation; this never creates or
        /// attaches the control itself.
        /// </summary>
        private CyraNo.IZenmeroBarcodeReader Ocx(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(name, System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx;
        }
        
        /// <summary>
        /// Results of this read are what GetCount and the index-based getters below report.
        /// </summary>
        public virtual void ReadBarcodes(string filePath) {
            this.Ocx("ReadBarcodes").ReadBarcodes(filePath);
        }
        
        public virtual int GetCount() {
            return this.Ocx("GetCount").GetCount();
        }
        
        public virtual string GetBarcodeType(int nIndex) {
            return this.Ocx("GetBarcodeType").GetBarcodeType(nIndex);
        }
        
        public virtual string GetBarcodeValue(int nIndex) {
            return this.Ocx("GetBarcodeValue").GetBarcodeValue(nIndex);
        }
        
        /// <summary>
        /// Left, Top, Right and Bottom are four separate calls per index, together giving one
        /// barcode's bounding box.
        /// </summary>
        public virtual int GetBarcodeLeft(int nIndex) {
            return this.Ocx("GetBarcodeLeft").GetBarcodeLeft(nIndex);
        }
        
        public virtual int GetBarcodeTop(int nIndex) {
            return this.Ocx("GetBarcodeTop").GetBarcodeTop(nIndex);
        }
        
        public virtual int GetBarcodeRight(int nIndex) {
            return this.Ocx("GetBarcodeRight").GetBarcodeRight(nIndex);
        }
        
        public virtual int GetBarcodeBottom(int nIndex) {
            return this.Ocx("GetBarcodeBottom").GetBarcodeBottom(nIndex);
        }
        
        public virtual void RegMe(string licenseCode) {
            this.Ocx("RegMe").RegMe(licenseCode);
        }
        
        protected override void CreateSink() {
            this.eventMulticaster = new AxZenmeroBarcodeReaderEventMulticaster(this);
            // This uses this.ocx, so AttachInterfaces must already have set it; the cookie is kept
            // so DetachSink can disconnect the same sink.
            this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(CyraNo._IZenmeroBarcodeReaderEvents));
        }
        
        protected override void DetachSink() {
            this.cookie.Disconnect();
        }
        
        protected override void AttachInterfaces() {
            this.ocx = ((CyraNo.IZenmeroBarcodeReader)(base.GetOcx()));
        }
    }
}
