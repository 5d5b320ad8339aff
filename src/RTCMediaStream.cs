/*
 * Wraps a native media stream whose ownership can change after construction. There is no public
 * constructor. Whether Dispose or the finalizer calls delete_RTCMediaStream depends only on the
 * ownership flag at that moment.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCMediaStream : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCMediaStream(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCMediaStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCMediaStream() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCMediaStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Lets a wrapper that a director made without ownership take over the native stream.
  /// </summary>
  public void SetOwnership(bool cMemoryOwn) {
    // Setting true on a wrapper made without ownership makes the next Dispose or finalization free
    // the native stream. Setting false makes them only drop the pointer.
    swigCMemOwn = cMemoryOwn;
  }

}

}
