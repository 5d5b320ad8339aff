/*
 * Exposes a native WebRTC helper layer to C# through P/Invoke calls on WebRtcSwigPINVOKE. An
 * instance wraps one native object by pointer and records whether it owns it; Dispose or the
 * finalizer deletes that object once. Most members are static and forward their arguments straight
 * to the native layer. Many of them then check SWIGPendingException and rethrow any error the
 * native call recorded as a managed exception. Native pointers that come back are wrapped as
 * owning objects, so disposing the returned wrapper releases the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class WebRtcWrap : IDisposable {
  /// <summary>
  /// Native pointer to the wrapped object. HandleRef keeps this wrapper from being collected while
  /// a native call that uses the pointer is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object. When false, the pointer is only borrowed and is
  /// left alone.
  /// </summary>
  protected bool swigCMemOwn;

  internal WebRtcWrap(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so the native function gets a null pointer instead of
  /// the call throwing NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(WebRtcWrap obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Safety net for an owned native object that was never disposed; Dispose then also cancels any
  /// further finalization.
  /// </summary>
  ~WebRtcWrap() {
    Dispose();
  }

  /// <summary>
  /// Clearing swigCMemOwn before calling delete, and zeroing the handle afterwards, means a second
  /// Dispose (for example a manual call followed by the finalizer) deletes nothing. The lock keeps
  /// two threads from deleting the same object at once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_WebRtcWrap(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// This property and the four after it read and write values held by the native layer rather than
  /// in any field of this class. A get returns whatever the native side currently holds.
  /// </summary>
  public static string kSessionDescriptionTypeName {
    set {
      WebRtcSwigPINVOKE.WebRtcWrap_kSessionDescriptionTypeName_set(value);
    } 
    get {
      string ret = WebRtcSwigPINVOKE.WebRtcWrap_kSessionDescriptionTypeName_get();
      return ret;
    } 
  }

  public static string kSessionDescriptionSdpName {
    set {
      WebRtcSwigPINVOKE.WebRtcWrap_kSessionDescriptionSdpName_set(value);
    } 
    get {
      string ret = WebRtcSwigPINVOKE.WebRtcWrap_kSessionDescriptionSdpName_get();
      return ret;
    } 
  }

  public static string kCandidateSdpMidName {
    set {
      WebRtcSwigPINVOKE.WebRtcWrap_kCandidateSdpMidName_set(value);
    } 
    get {
      string ret = WebRtcSwigPINVOKE.WebRtcWrap_kCandidateSdpMidName_get();
      return ret;
    } 
  }

  public static string kCandidateSdpMlineIndexName {
    set {
      WebRtcSwigPINVOKE.WebRtcWrap_kCandidateSdpMlineIndexName_set(value);
    } 
    get {
      string ret = WebRtcSwigPINVOKE.WebRtcWrap_kCandidateSdpMlineIndexName_get();
      return ret;
    } 
  }

  public static string kCandidateSdpName {
    set {
      WebRtcSwigPINVOKE.WebRtcWrap_kCandidateSdpName_set(value);
    } 
    get {
      string ret = WebRtcSwigPINVOKE.WebRtcWrap_kCandidateSdpName_get();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native instance and takes ownership of it, so Dispose will delete it.
  /// </summary>
  public WebRtcWrap() : this(WebRtcSwigPINVOKE.new_WebRtcWrap(), true) {
  }

  public void Log(string log) {
    WebRtcSwigPINVOKE.WebRtcWrap_Log(swigCPtr, log);
    // The native call records an error instead of throwing across the native boundary; the error
    // is rethrown here only after the call has returned.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static bool IsSessionDescriptionJson(string jsonMessage) {
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_IsSessionDescriptionJson(jsonMessage);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool IsIceCandidateJson(string jsonMessage) {
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_IsIceCandidateJson(jsonMessage);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool IsInitialized() {
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_IsInitialized();
    return ret;
  }

  /// <summary>
  /// The bool from the native layer is returned unchanged; this wrapper does not check for a
  /// pending exception.
  /// </summary>
  public static bool Initialize(bool parallelMode) {
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_Initialize(parallelMode);
    return ret;
  }

  public static void Cleanup() {
    WebRtcSwigPINVOKE.WebRtcWrap_Cleanup();
  }

  public static void KillThreads() {
    WebRtcSwigPINVOKE.WebRtcWrap_KillThreads();
  }

  public static PeerConnectionRef CreatePeerConnection(string configuration, string constraints, PeerConnectionObserver observer) {
    // The returned pointer is always wrapped, even if it is zero, and the wrapper owns it. A null
    // observer is passed to native code as a null pointer.
    PeerConnectionRef ret = new PeerConnectionRef(WebRtcSwigPINVOKE.WebRtcWrap_CreatePeerConnection__SWIG_0(configuration, constraints, PeerConnectionObserver.getCPtr(observer)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static PeerConnectionRef CreatePeerConnection(PeerConnectionInterface.RTCConfiguration configuration, PeerConnectionObserver lObserver) {
    PeerConnectionRef ret = new PeerConnectionRef(WebRtcSwigPINVOKE.WebRtcWrap_CreatePeerConnection__SWIG_1(PeerConnectionInterface.RTCConfiguration.getCPtr(configuration), PeerConnectionObserver.getCPtr(lObserver)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SessionDescriptionInterface ParseJsonSessionDescription(string jsonMessage) {
    IntPtr cPtr = WebRtcSwigPINVOKE.WebRtcWrap_ParseJsonSessionDescription(jsonMessage);
    // A zero pointer becomes null, so callers must check for null when the JSON cannot be turned
    // into a description. Any pending exception is still thrown after the wrap.
    SessionDescriptionInterface ret = (cPtr == IntPtr.Zero) ? null : new SessionDescriptionInterface(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string ToJson(SessionDescriptionInterface arg0) {
    string ret = WebRtcSwigPINVOKE.WebRtcWrap_ToJson__SWIG_0(SessionDescriptionInterface.getCPtr(arg0));
    return ret;
  }

  public static string SessionDescriptionToJson(string lType, string lSdp) {
    string ret = WebRtcSwigPINVOKE.WebRtcWrap_SessionDescriptionToJson(lType, lSdp);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static IceCandidateInterface ParseJsonIceCandidate(string jsonMessage) {
    IntPtr cPtr = WebRtcSwigPINVOKE.WebRtcWrap_ParseJsonIceCandidate(jsonMessage);
    // As with session descriptions, a zero pointer yields null rather than an empty wrapper.
    IceCandidateInterface ret = (cPtr == IntPtr.Zero) ? null : new IceCandidateInterface(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string ToJson(IceCandidateInterface arg0) {
    string ret = WebRtcSwigPINVOKE.WebRtcWrap_ToJson__SWIG_1(IceCandidateInterface.getCPtr(arg0));
    return ret;
  }

  /// <summary>
  /// Copies bytes from a native DataBuffer into a managed array. The count comes from outputLength,
  /// not from outputBuffer.Length, so the caller must keep the two consistent.
  /// </summary>
  public static void Copy(DataBuffer inputBuffer, byte[] outputBuffer, uint outputLength) {
    WebRtcSwigPINVOKE.WebRtcWrap_Copy__SWIG_0(DataBuffer.getCPtr(inputBuffer), outputBuffer, outputLength);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The reverse direction: inputLength bytes of the managed array go into the native DataBuffer.
  /// </summary>
  public static void Copy(byte[] inputBuffer, uint inputLength, DataBuffer outputBuffer) {
    WebRtcSwigPINVOKE.WebRtcWrap_Copy__SWIG_1(inputBuffer, inputLength, DataBuffer.getCPtr(outputBuffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static PeerConnectionFactoryRef GetFactory() {
    // Each call makes a new owning wrapper, so each returned PeerConnectionFactoryRef should be
    // disposed on its own.
    PeerConnectionFactoryRef ret = new PeerConnectionFactoryRef(WebRtcSwigPINVOKE.WebRtcWrap_GetFactory(), true);
    return ret;
  }

}

}
