/*
 * Wraps an opaque native pointer for passing back into native calls.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_rtc__OptionalT_int_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__OptionalT_int_t(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__OptionalT_int_t() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__OptionalT_int_t obj) {
    // Null wrappers yield a zero pointer; otherwise the stored handle is returned as is.
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}
}
