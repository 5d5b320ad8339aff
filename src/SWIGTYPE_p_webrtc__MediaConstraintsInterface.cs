/*
 * Carries an opaque native pointer for P/Invoke arguments. It has no Dispose or finalizer, and
 * getCPtr returns a zero handle when the wrapper is null.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_webrtc__MediaConstraintsInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_webrtc__MediaConstraintsInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_webrtc__MediaConstraintsInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_webrtc__MediaConstraintsInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
