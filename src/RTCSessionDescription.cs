/*
 * Wraps a native session description handle: building one from a SessionDescriptionInterface or
 * from JSON creates a native object this wrapper owns. The string accessors read through that
 * handle, and Dispose or the finalizer frees it once.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCSessionDescription : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object; wrappers made with false only
  /// drop the pointer.
  /// </summary>
  internal RTCSessionDescription(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCSessionDescription obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCSessionDescription() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the flag before deleting, under the lock, stops a second Dispose or the
          // finalizer from deleting twice.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCSessionDescription(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public RTCSessionDescription(SessionDescriptionInterface arg0) : this(WebRtcSwigPINVOKE.new_RTCSessionDescription(SessionDescriptionInterface.getCPtr(arg0)), true) {
  }

  public static RTCSessionDescription FromJson(string arg0) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCSessionDescription_FromJson(arg0);
    // A zero pointer yields null instead of a wrapper.
    RTCSessionDescription ret = (cPtr == IntPtr.Zero) ? null : new RTCSessionDescription(cPtr, true);
    // An exception left pending by the native call is thrown after the wrapper is built, so ret is
    // not returned then.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string ToJson() {
    string ret = WebRtcSwigPINVOKE.RTCSessionDescription_ToJson(swigCPtr);
    return ret;
  }

  public string type() {
    string ret = WebRtcSwigPINVOKE.RTCSessionDescription_type(swigCPtr);
    return ret;
  }

  public string sdp() {
    string ret = WebRtcSwigPINVOKE.RTCSessionDescription_sdp(swigCPtr);
    return ret;
  }

}

}
