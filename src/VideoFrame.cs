/*
 * Wraps a native video frame, held as a pointer in a HandleRef, and forwards each call to a
 * matching WebRtcSwigPINVOKE entry point with that pointer. The swigCMemOwn flag decides whether
 * Dispose deletes the native frame, and the finalizer also runs Dispose. Results that come back as
 * pointers are wrapped. A zero pointer becomes null, except for the buffer and rotation results,
 * which are wrapped whatever value comes back.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class VideoFrame : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable until each native call that receives it has returned.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, this wrapper deletes the native frame on Dispose. When false, the native side keeps
  /// ownership.
  /// </summary>
  protected bool swigCMemOwn;

  internal VideoFrame(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null frame maps to a zero handle, so StretchToFrame with a null target hands the native call
  /// IntPtr.Zero.
  /// </summary>
  internal static HandleRef getCPtr(VideoFrame obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoFrame() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // After the first Dispose the handle is zero, so repeated calls skip deletion, and later
      // method calls forward IntPtr.Zero.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so a second Dispose cannot reach the
          // delete again.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_VideoFrame(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when the handle was already zero, so an explicit Dispose stops the later
      // finalizer call.
      GC.SuppressFinalize(this);
    }
  }

  public virtual int width() {
    return WebRtcSwigPINVOKE.VideoFrame_width(swigCPtr);
  }

  public virtual int height() {
    return WebRtcSwigPINVOKE.VideoFrame_height(swigCPtr);
  }

  public virtual uint GetWidth() {
    return WebRtcSwigPINVOKE.VideoFrame_GetWidth(swigCPtr);
  }

  public virtual uint GetHeight() {
    return WebRtcSwigPINVOKE.VideoFrame_GetHeight(swigCPtr);
  }

  /// <summary>
  /// Plane wrappers are built with owning set to false and point into memory the native frame
  /// holds.
  /// </summary>
  public virtual SWIGTYPE_p_unsigned_char GetYPlane() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrame_GetYPlane__SWIG_0(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
  }

  public virtual SWIGTYPE_p_unsigned_char GetUPlane() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrame_GetUPlane__SWIG_0(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
  }

  public virtual SWIGTYPE_p_unsigned_char GetVPlane() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrame_GetVPlane__SWIG_0(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
  }

  public virtual int GetYPitch() {
    return WebRtcSwigPINVOKE.VideoFrame_GetYPitch(swigCPtr);
  }

  public virtual int GetUPitch() {
    return WebRtcSwigPINVOKE.VideoFrame_GetUPitch(swigCPtr);
  }

  public virtual int GetVPitch() {
    return WebRtcSwigPINVOKE.VideoFrame_GetVPitch(swigCPtr);
  }

  public virtual SWIGTYPE_p_void GetNativeHandle() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrame_GetNativeHandle(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
  }

  /// <summary>
  /// Unlike the plane getters, this wrapper is created with owning set to true and is not checked
  /// for a zero pointer.
  /// </summary>
  public virtual SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoFrameBuffer_t GetVideoFrameBuffer() {
    return new SWIGTYPE_p_rtc__scoped_refptrT_webrtc__VideoFrameBuffer_t(WebRtcSwigPINVOKE.VideoFrame_GetVideoFrameBuffer(swigCPtr), true);
  }

  public virtual long GetTimeStamp() {
    return WebRtcSwigPINVOKE.VideoFrame_GetTimeStamp(swigCPtr);
  }

  public virtual void SetTimeStamp(long time_stamp) {
    WebRtcSwigPINVOKE.VideoFrame_SetTimeStamp(swigCPtr, time_stamp);
  }

  public virtual SWIGTYPE_p_webrtc__VideoRotation GetVideoRotation() {
    return new SWIGTYPE_p_webrtc__VideoRotation(WebRtcSwigPINVOKE.VideoFrame_GetVideoRotation(swigCPtr), true);
  }

  /// <summary>
  /// The copy is wrapped with owning set to false, so disposing it never deletes the native copy.
  /// Stretch and GetCopyWithRotationApplied work the same way.
  /// </summary>
  public virtual VideoFrame Copy() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrame_Copy(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new VideoFrame(cPtr, false);
  }

  public virtual bool IsExclusive() {
    return WebRtcSwigPINVOKE.VideoFrame_IsExclusive(swigCPtr);
  }

  public virtual VideoFrame GetCopyWithRotationApplied() {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrame_GetCopyWithRotationApplied(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new VideoFrame(cPtr, false);
  }

  /// <summary>
  /// The managed buffer, size and stride go to the native call unchanged, with no check here that
  /// size fits the buffer.
  /// </summary>
  public virtual uint ConvertToRgbBuffer(uint to_fourcc, byte[] buffer, uint size, int stride_rgb) {
    return WebRtcSwigPINVOKE.VideoFrame_ConvertToRgbBuffer(swigCPtr, to_fourcc, buffer, size, stride_rgb);
  }

  public virtual void StretchToPlanes(SWIGTYPE_p_unsigned_char y, SWIGTYPE_p_unsigned_char u, SWIGTYPE_p_unsigned_char v, int pitchY, int pitchU, int pitchV, uint width, uint height, bool interpolate, bool crop) {
    WebRtcSwigPINVOKE.VideoFrame_StretchToPlanes(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(y), SWIGTYPE_p_unsigned_char.getCPtr(u), SWIGTYPE_p_unsigned_char.getCPtr(v), pitchY, pitchU, pitchV, width, height, interpolate, crop);
  }

  public virtual void StretchToFrame(VideoFrame target, bool interpolate, bool crop) {
    WebRtcSwigPINVOKE.VideoFrame_StretchToFrame(swigCPtr, VideoFrame.getCPtr(target), interpolate, crop);
  }

  public virtual VideoFrame Stretch(uint w, uint h, bool interpolate, bool crop) {
    IntPtr cPtr = WebRtcSwigPINVOKE.VideoFrame_Stretch(swigCPtr, w, h, interpolate, crop);
    return (cPtr == IntPtr.Zero) ? null : new VideoFrame(cPtr, false);
  }

  public virtual bool SetToBlack() {
    return WebRtcSwigPINVOKE.VideoFrame_SetToBlack(swigCPtr);
  }

  /// <summary>
  /// Static, so it passes no frame pointer and checks only the given sample.
  /// </summary>
  public static bool Validate(uint fourcc, int w, int h, SWIGTYPE_p_unsigned_char sample, uint sample_size) {
    return WebRtcSwigPINVOKE.VideoFrame_Validate(fourcc, w, h, SWIGTYPE_p_unsigned_char.getCPtr(sample), sample_size);
  }

}

}
