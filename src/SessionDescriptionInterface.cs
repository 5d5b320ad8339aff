/*
 * Owns or merely borrows a native object pointer depending on cMemoryOwn. Owned objects are
 * released through delete_SessionDescriptionInterface from Dispose, which the finalizer also
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class SessionDescriptionInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SessionDescriptionInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SessionDescriptionInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SessionDescriptionInterface() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the flag before the delete and zeroing the handle afterwards make later
          // Dispose calls, such as the finalizer's, skip the native delete.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_SessionDescriptionInterface(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
