/*
 * Wraps a native ICE candidate pointer. When the wrapper owns the pointer, Dispose or the
 * finalizer frees it once through delete_IceCandidateInterface. The lock and the zeroed handle
 * make later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class IceCandidateInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IceCandidateInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper is passed to native calls as a zero pointer.
  /// </summary>
  internal static HandleRef getCPtr(IceCandidateInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IceCandidateInterface() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_IceCandidateInterface(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
