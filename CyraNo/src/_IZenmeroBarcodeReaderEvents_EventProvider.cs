/*
 * Exposes events of a COM object that implements _IZenmeroBarcodeReaderEvents. The constructor
 * keeps the object as a connection point container, Init looks up the matching connection point
 * and starts an empty list of sink helpers, and Finalize unadvises every helper's cookie before
 * releasing that connection point.
 */
#pragma warning disable 1591

namespace CyraNo {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    /// <summary>
    ///The _IZenmeroBarcodeReaderEvents_EventProvider class is used to provide the Event interface to the client..
    ///</summary>
  internal sealed partial class _IZenmeroBarcodeReaderEvents_EventProvider : _IZenmeroBarcodeReaderEvents_Event, IDisposable
  {
        #region Local Variables
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        #endregion

        #region Initialization Code
        private void Init()
        {
            System.Guid tmpIID = typeof(_IZenmeroBarcodeReaderEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out m_ConnectionPoint);
            // Finalize walks this list, so it must exist whenever m_ConnectionPoint is set.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        #endregion

        #region Constructor(s)
        //
        // Constructor for the EventProvider.
        //
        public _IZenmeroBarcodeReaderEvents_EventProvider(object RCWObj)
        {
            // The cast throws InvalidCastException if the object is not a connection point
            // container.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObj;
        }
        #endregion

        #region Event _IZenmeroBarcodeReaderEvents_Event Implementation
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }

        public void Finalize()
        {
            // Before Init, or after an earlier release, there is nothing to detach.
            if (m_ConnectionPoint == null)
                return;
            foreach (_IZenmeroBarcodeReaderEvents_SinkHelper helper in m_aEventSinkHelpers)
                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
            Marshal.ReleaseComObject(m_ConnectionPoint);
            // Clearing the field makes a second Dispose or Finalize return at once.
            m_ConnectionPoint = null;
        }
        #endregion
  }
}

#pragma warning restore 1591
