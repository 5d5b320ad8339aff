/*
 * Keeps an opaque native pointer in a HandleRef so it can cross the P/Invoke boundary. Nothing
 * here releases that pointer, and getCPtr substitutes a zero handle when given null.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_p_webrtc__PeerConnectionInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_webrtc__PeerConnectionInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_webrtc__PeerConnectionInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_webrtc__PeerConnectionInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
