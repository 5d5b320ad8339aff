/*
 * Carries an opaque native pointer between native calls, without any members to read it.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_rtc__OptionalT_bool_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__OptionalT_bool_t(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Subclasses built this way hold a zero pointer with no wrapper attached.
  /// </summary>
  protected SWIGTYPE_p_rtc__OptionalT_bool_t() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__OptionalT_bool_t obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}
}
