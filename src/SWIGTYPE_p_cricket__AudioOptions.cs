/*
 * Holds an opaque native pointer for passing back into native calls.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_cricket__AudioOptions {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_cricket__AudioOptions(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_cricket__AudioOptions() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_cricket__AudioOptions obj) {
    // A null wrapper maps to a zero pointer, so callers may pass null for the native argument.
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}
}
