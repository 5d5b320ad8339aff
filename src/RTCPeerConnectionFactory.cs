/*
 * Wraps a native peer connection factory that the public constructor creates and owns, and
 * forwards each method to WebRtcSwigPINVOKE. CreatePeerConnection and CreateMediaStream return
 * owning wrappers, or null for a zero pointer, and rethrow any pending native exception. The
 * capture device and signaling thread wrappers do not own their native objects, so disposing them
 * leaves those objects alive.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCPeerConnectionFactory : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native factory; it is cleared before the delete so that a
  /// second Dispose does nothing.
  /// </summary>
  protected bool swigCMemOwn;

  internal RTCPeerConnectionFactory(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCPeerConnectionFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnectionFactory() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock on this; after the first call the handle is zero and later calls only
  /// suppress finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionFactory(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates and owns a native factory; unlike CreatePeerConnection, no pending native exception is
  /// checked here.
  /// </summary>
  public RTCPeerConnectionFactory() : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactory(), true) {
  }

  public void Cleanup() {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Cleanup(swigCPtr);
  }

  public void SetAutoKillThreads(bool val) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SetAutoKillThreads(swigCPtr, val);
  }

  public void KillThreads() {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_KillThreads(swigCPtr);
  }

  public bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_IsInitialized(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Passes parallel straight to native code and returns its result unchanged.
  /// </summary>
  public bool Initialize(bool parallel) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Initialize(swigCPtr, parallel);
    return ret;
  }

  public RTCPeerConnection CreatePeerConnection(PeerConnectionInterface.RTCConfiguration configuration) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePeerConnection(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration));
    // The connection wrapper owns the native object, so disposing it deletes the connection; a
    // zero pointer yields null.
    RTCPeerConnection ret = (cPtr == IntPtr.Zero) ? null : new RTCPeerConnection(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public RTCMediaStream CreateMediaStream(MediaConstraints constraints) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreateMediaStream(swigCPtr, MediaConstraints.getCPtr(constraints));
    RTCMediaStream ret = (cPtr == IntPtr.Zero) ? null : new RTCMediaStream(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StringVector GetVideoDevices() {
    // The vector wrapper owns its native storage; no null check is done here.
    StringVector ret = new StringVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetVideoDevices(swigCPtr), true);
    return ret;
  }

  public SWIGTYPE_p_cricket__VideoCapturer OpenVideoCaptureDevice(SWIGTYPE_p_std__string name) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_OpenVideoCaptureDevice(swigCPtr, SWIGTYPE_p_std__string.getCPtr(name));
    // The capturer wrapper does not own the native object, so disposing it does not free the
    // device.
    SWIGTYPE_p_cricket__VideoCapturer ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_cricket__VideoCapturer(cPtr, false);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void TestPostCrash() {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_TestPostCrash(swigCPtr);
  }

  public void TestPostException() {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_TestPostException(swigCPtr);
  }

  public void TestPostDelegate(HLCallback callback) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_TestPostDelegate(swigCPtr, HLCallback.getCPtr(callback));
  }

  public SWIGTYPE_p_rtc__Thread GetSignalingThread() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetSignalingThread(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_rtc__Thread(cPtr, false);
  }

  /// <summary>
  /// Static, so it needs no factory instance and passes the raw context pointer straight through.
  /// </summary>
  public static bool InitAndroidContext(IntPtr context) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_InitAndroidContext(context);
    return ret;
  }

}

}
