/*
 * Wraps a native data buffer built from a string. A wrapper made by the public constructor owns
 * the buffer, and Dispose or the finalizer frees it once through delete_DataBuffer. After that the
 * lock and the zeroed handle make later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class DataBuffer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataBuffer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataBuffer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataBuffer() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_DataBuffer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public DataBuffer(string text) : this(WebRtcSwigPINVOKE.new_DataBuffer(text), true) {
    // This check runs after the wrapper already holds and owns the pointer, so if it throws, the
    // finalizer is left to free the buffer.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
