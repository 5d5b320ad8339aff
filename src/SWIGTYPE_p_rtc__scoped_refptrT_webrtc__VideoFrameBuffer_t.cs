/*
 * Keeps a native pointer as a HandleRef for passing back to native code; the constructor ignores
 * futureUse.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoFrameBuffer_t {
  internal SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoFrameBuffer_t(IntPtr cPtr, bool futureUse) {
    // Passing this as the handle's wrapper keeps the object from being collected during a native
    // call using the handle.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoFrameBuffer_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoFrameBuffer_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  private HandleRef swigCPtr;

}

}
