/*
 * Wraps a native pointer that only internal code can supply, since there is no public constructor.
 * When made with ownership, Dispose or the finalizer frees it once through
 * delete_PeerConnectionFactoryRef. Without ownership, they only drop the pointer and leave the
 * native object alone.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class PeerConnectionFactoryRef : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PeerConnectionFactoryRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PeerConnectionFactoryRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PeerConnectionFactoryRef() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PeerConnectionFactoryRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
