/*
 * Wraps a native object that the parameterless public constructor creates and this wrapper owns.
 * Dispose or the finalizer frees it once through delete_IceServers. After that the handle is zero,
 * so further calls do nothing and getCPtr yields a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class IceServers : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IceServers(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IceServers obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IceServers() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_IceServers(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public IceServers() : this(WebRtcSwigPINVOKE.new_IceServers(), true) {
  }

}

}
