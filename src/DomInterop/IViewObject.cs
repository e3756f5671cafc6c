/*
 * Declares the OLE IViewObject COM interface, so managed code can ask the browser document to draw
 * itself through Draw.
 */
namespace DomInterop {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The browser document's OLE view object, with only Draw.
    /// </summary>
    [ComImport, Guid("0000010d-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewObject {
        /// <summary>
        /// COM calls go by vtable slot, so Draw must stay the first declared member, matching
        /// IViewObject's first method.
        /// </summary>
        void Draw(DVASPECT drawAspect, int index, IntPtr aspect, IntPtr targetDevice, IntPtr targetDeviceContext,
            IntPtr drawDeviceContext, ref Rectangle bounds, ref Rectangle windowBounds, IntPtr continueCallback, int continueValue);
    }
}
