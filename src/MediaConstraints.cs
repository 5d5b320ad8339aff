/*
 * Wraps native media constraints, which the parameterless public constructor creates as an owned
 * native object. Dispose, or the finalizer if Dispose was never called, frees it once through
 * delete_MediaConstraints. GC.SuppressFinalize keeps the finalizer from running after an explicit
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class MediaConstraints : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaConstraints(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaConstraints obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaConstraints() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_MediaConstraints(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public MediaConstraints() : this(WebRtcSwigPINVOKE.new_MediaConstraints(), true) {
  }

}

}
