/*
 * Wraps a native video frame factory so managed code can call it. The constructor stores the
 * native pointer and an ownership flag, each method passes that handle to a native call, and
 * Dispose deletes the native object only when the wrapper owns it, then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class VideoFrameFactory : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose must delete the native object. It is cleared before deletion, so a second
  /// Dispose or the finalizer will not delete it again.
  /// </summary>
  protected bool swigCMemOwn;

  internal VideoFrameFactory(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VideoFrameFactory obj) {
    // A null wrapper maps to a zero handle, so the native side receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoFrameFactory() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Once the handle is zero, later calls skip all native work, so calling Dispose repeatedly
      // is harmless.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoFrameFactory(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual VideoFrame CreateAliasedFrame(SWIGTYPE_p_cricket__CapturedFrame input_frame, int cropped_width, int cropped_height) {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrameFactory_CreateAliasedFrame__SWIG_0(swigCPtr, SWIGTYPE_p_cricket__CapturedFrame.getCPtr(input_frame), cropped_width, cropped_height);
    // Frames are wrapped with ownership false, so disposing the VideoFrame never deletes the
    // native frame. A zero pointer becomes null.
    return (cPtr == IntPtr.Zero) ? null : new VideoFrame(cPtr, false);
  }

  public virtual VideoFrame CreateAliasedFrame(SWIGTYPE_p_cricket__CapturedFrame input_frame, int cropped_input_width, int cropped_input_height, int output_width, int output_height) {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrameFactory_CreateAliasedFrame__SWIG_1(swigCPtr, SWIGTYPE_p_cricket__CapturedFrame.getCPtr(input_frame), cropped_input_width, cropped_input_height, output_width, output_height);
    return (cPtr == IntPtr.Zero) ? null : new VideoFrame(cPtr, false);
  }

  public void SetApplyRotation(bool enable) {
    WebRtcSwigPINVOKE.VideoFrameFactory_SetApplyRotation(swigCPtr, enable);
  }

}

}
