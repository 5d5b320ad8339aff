/*
 * Wraps a native data channel made from a DataChannelRef. The public constructor passes the ref's
 * pointer to new_RTCDataChannel, or zero for null, and owns the result. Dispose or the finalizer
 * frees it once through delete_RTCDataChannel, and the lock keeps two concurrent Dispose calls
 * from freeing it twice.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCDataChannel : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCDataChannel(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCDataChannel obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCDataChannel() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCDataChannel(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public RTCDataChannel(DataChannelRef channel) : this(WebRtcSwigPINVOKE.new_RTCDataChannel(DataChannelRef.getCPtr(channel)), true) {
  }

}

}
