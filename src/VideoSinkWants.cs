/*
 * Exposes the fields of a native structure of sink preferences as managed properties, each reading
 * or writing through the stored handle. The public constructor creates a fresh native object and
 * owns it, while the internal one wraps an existing pointer with the given ownership. Dispose
 * deletes the native object only when owned, and finalization runs Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoSinkWants : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object. It is cleared first, so a later Dispose or the
  /// finalizer skips the delete.
  /// </summary>
  protected bool swigCMemOwn;

  internal VideoSinkWants(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoSinkWants obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoSinkWants() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serialises an explicit Dispose with the finalizer. The zeroed handle
    // then makes the second call a no-op.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoSinkWants(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool rotation_applied {
    set {
      WebRtcSwigPINVOKE.VideoSinkWants_rotation_applied_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.VideoSinkWants_rotation_applied_get(swigCPtr);
      return ret;
    } 
  }

  public bool black_frames {
    set {
      WebRtcSwigPINVOKE.VideoSinkWants_black_frames_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.VideoSinkWants_black_frames_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_rtc__OptionalT_int_t max_pixel_count {
    set {
      // A null value goes through getCPtr as a zero handle.
      WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_set(swigCPtr, SWIGTYPE_p_rtc__OptionalT_int_t.getCPtr(value));
      // The native call may record an error instead of returning one. It is checked right after
      // the call and rethrown here as a managed exception.
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_get(swigCPtr);
      // Each read creates a new wrapper that owns the returned pointer and deletes it when
      // disposed. Callers should therefore dispose every value they read.
      SWIGTYPE_p_rtc__OptionalT_int_t ret = new SWIGTYPE_p_rtc__OptionalT_int_t(cPtr, true);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_rtc__OptionalT_int_t max_pixel_count_step_up {
    set {
      WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_step_up_set(swigCPtr, SWIGTYPE_p_rtc__OptionalT_int_t.getCPtr(value));
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = WebRtcSwigPINVOKE.VideoSinkWants_max_pixel_count_step_up_get(swigCPtr);
      // This getter follows the same ownership rule as max_pixel_count, so every read yields a
      // separately owned wrapper.
      SWIGTYPE_p_rtc__OptionalT_int_t ret = new SWIGTYPE_p_rtc__OptionalT_int_t(cPtr, true);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passing true makes this wrapper responsible for deleting the native object it just created.
  /// </summary>
  public VideoSinkWants() : this(WebRtcSwigPINVOKE.new_VideoSinkWants(), true) {
  }

}

}
