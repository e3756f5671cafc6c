namespace DomInterop {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The view-object (IViewObject) side of the browser's document, with only Draw.
    /// </summary>
    [ComImport, Guid("0000010d-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDomDocument {
        void Draw(int drawAspect, int index, IntPtr aspect, IntPtr targetDevice, IntPtr targetDeviceContext,
            IntPtr drawDeviceContext, ref Rectangle bounds, ref Rectangle windowBounds, IntPtr continueCallback, int continueValue);
    }
}
