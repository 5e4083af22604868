/*
 * Implements the _IZenmeroBarcodeReaderEvents interface for a given AxZenmeroBarcodeReader and
 * keeps a reference to that control.
 */
namespace AxCyraNo {
    
    
    /// <summary>
    /// With ClassInterfaceType.None, COM generates no class interface, so COM clients see only the
    /// implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxZenmeroBarcodeReaderEventMulticaster : CyraNo._IZenmeroBarcodeReaderEvents {
        
        private AxZenmeroBarcodeReader parent;
        
        public AxZenmeroBarcodeReaderEventMulticaster(AxZenmeroBarcodeReader parent) {
            this.parent = parent;
        }
    }
}
