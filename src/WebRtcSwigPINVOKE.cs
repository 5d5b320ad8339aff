/*
 * Declares the native entry points of the WebRtcSwig library and sets up two channels that native
 * code uses to reach managed code. Exception callbacks store an exception per thread, which the
 * wrapper throws after the native call returns, and a string callback builds managed strings. Both
 * sets of callbacks are registered during this class's static initialization, before any import
 * runs. Instance functions take the wrapper's HandleRef first, and new_ functions return raw
 * pointers that constructors such as SetSessionDescriptionObserver's wrap.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

class WebRtcSwigPINVOKE {

  /// <summary>
  /// Turns argument errors raised in native code into pending .NET exceptions. Native code calls
  /// one of three registered delegates with a message and a parameter name.
  /// </summary>
  protected class SWIGExceptionHelper {
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// Static fields keep these delegates reachable for the life of the process. The native library
    /// holds only function pointers, and a collected delegate would leave them pointing at nothing.
    /// </summary>
    static ExceptionArgumentDelegate argumentDelegate = new ExceptionArgumentDelegate(SetPendingArgumentException);
    static ExceptionArgumentDelegate argumentNullDelegate = new ExceptionArgumentDelegate(SetPendingArgumentNullException);
    static ExceptionArgumentDelegate argumentOutOfRangeDelegate = new ExceptionArgumentDelegate(SetPendingArgumentOutOfRangeException);

    /// <summary>
    /// The runtime resolves the name WebRtcSwig to the platform's shared library file when the
    /// first import from it is called.
    /// </summary>
    [DllImport("WebRtcSwig")]
    public static extern void SWIGRegisterExceptionCallbacksArgument_WebRtcSwig(ExceptionArgumentDelegate argumentDelegate, ExceptionArgumentDelegate argumentNullDelegate, ExceptionArgumentDelegate argumentOutOfRangeDelegate);

    /// <summary>
    /// Retrieve first takes any exception already pending on this thread and makes it the inner
    /// exception. Calling Set while that exception was still pending would throw the FATAL
    /// ApplicationException instead.
    /// </summary>
    static void SetPendingArgumentException(string message, string paramName) {
      SWIGPendingException.Set(new ArgumentException(message, paramName, SWIGPendingException.Retrieve()));
    }

    /// <summary>
    /// The two-string constructor used here takes no inner exception, so an earlier pending
    /// exception survives only as text: message "bad" with a pending "first" becomes "bad Inner
    /// Exception: first".
    /// </summary>
    static void SetPendingArgumentNullException(string message, string paramName) {
      Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new ArgumentNullException(paramName, message));
    }

    /// <summary>
    /// Folds an earlier pending message in the same way as the null case, then creates an
    /// ArgumentOutOfRangeException for paramName.
    /// </summary>
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new ArgumentOutOfRangeException(paramName, message));
    }

    /// <summary>
    /// Runs once, when the field below creates the first instance, and hands the three delegates to
    /// native code in the order argument, null, out of range.
    /// </summary>
    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacksArgument_WebRtcSwig(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// Creating this instance forces SWIGExceptionHelper's static constructor to run, so the
  /// callbacks are registered during this class's own type initialization.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// Carries an exception from native code to the managed caller: a callback stores it during the
  /// native call, and the wrapper checks Pending and throws what Retrieve returns once the call is
  /// back.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, starting at null, so an exception set during
    /// one thread's native call is thrown only on that thread.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException = null;
    /// <summary>
    /// Process-wide count: each Set adds one and each successful Retrieve removes one, and both
    /// changes happen under exceptionsLock. Because Set refuses a second exception on a thread, the
    /// count matches the number of threads holding one.
    /// </summary>
    private static int numExceptionsPending = 0;
    private static object exceptionsLock = new object();

    /// <summary>
    /// A non-zero count may belong to another thread, so the thread-static slot decides. Example:
    /// thread A sets an exception and the count becomes 1, yet Pending on thread B still returns
    /// false.
    /// </summary>
    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      }
    }

    /// <summary>
    /// Refuses to overwrite an exception that was never retrieved: the earlier one goes into the
    /// ApplicationException message and the new one becomes its inner exception.
    /// </summary>
    public static void Set(Exception e) {
      if (pendingException != null)
        throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      lock(exceptionsLock) {
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Returns null when nothing is pending on this thread. Otherwise it hands back the exception,
    /// clears the slot and lowers the count, so the next Pending check returns false.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(exceptionsLock) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  /// <summary>
  /// Lets native code build managed strings through a registered delegate whose string parameter is
  /// marshalled from native memory each time native code invokes it.
  /// </summary>
  protected class SWIGStringHelper {
    public delegate string SWIGStringDelegate(string message);
    /// <summary>
    /// Held in a static field for the same reason as the exception delegates: native code keeps
    /// only a function pointer to it.
    /// </summary>
    static SWIGStringDelegate stringDelegate = new SWIGStringDelegate(CreateString);

    [DllImport("WebRtcSwig")]
    public static extern void SWIGRegisterStringCallback_WebRtcSwig(SWIGStringDelegate stringDelegate);

    /// <summary>
    /// The marshaller has already copied the native characters into cString, so returning it
    /// unchanged is the whole conversion.
    /// </summary>
    static string CreateString(string cString) {
      return cString;
    }

    static SWIGStringHelper() {
      SWIGRegisterStringCallback_WebRtcSwig(stringDelegate);
    }
  }

  /// <summary>
  /// Instantiated only for its side effect: the static constructor registers the string callback
  /// while this class initializes.
  /// </summary>
  protected static SWIGStringHelper swigStringHelper = new SWIGStringHelper();

  /// <summary>
  /// An explicit static constructor, even an empty one, makes the static field initializers above
  /// run exactly when this class is first used, which registers both callback sets before the first
  /// native call.
  /// </summary>
  static WebRtcSwigPINVOKE() {
  }

  /// <summary>
  /// Each import binds by name to the native export with the same name. HandleRef arguments pass
  /// the wrapped pointer and keep its wrapper alive until the call returns.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnAddStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnDataChannel(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnIceCandidate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnIceCandidatesRemoved(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnIceCandidatesRemovedSwigExplicitPeerConnectionObserver(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnIceConnectionChange(HandleRef jarg1, int jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnIceConnectionReceivingChange(HandleRef jarg1, bool jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnIceConnectionReceivingChangeSwigExplicitPeerConnectionObserver(HandleRef jarg1, bool jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnIceGatheringChange(HandleRef jarg1, int jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnRemoveStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnRenegotiationNeeded(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_OnSignalingChange(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Delegates are matched to native callback slots only by position, so the argument order must
  /// follow the numbered delegate types 0 to 9.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionObserver_director_connect(HandleRef jarg1, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_0 jarg2, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_1 jarg3, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_2 jarg4, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_3 jarg5, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_4 jarg6, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_5 jarg7, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_6 jarg8, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_7 jarg9, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_8 jarg10, PeerConnectionObserver.SwigDelegatePeerConnectionObserver_9 jarg11);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_AddIceCandidate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern int PeerConnectionRef_AddRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_AddStream(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Functions returning IntPtr hand back a raw native pointer with no wrapper or ownership
  /// attached; the caller decides whether to wrap it and whether it owns the result.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_AddTrack(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_Close(HandleRef jarg1);

  /// <summary>
  /// The __SWIG_0 and __SWIG_1 suffixes keep same-named native overloads apart as distinct exports.
  /// Both take three handles here, so the caller chooses the export that matches its argument
  /// types.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_CreateAnswer__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_CreateAnswer__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// String arguments are marshalled from managed strings to native characters for the duration of
  /// the call.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_CreateDataChannel(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_CreateDtmfSender(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_CreateOffer__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_CreateOffer__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_CreateSender(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_GetReceivers(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_GetSenders(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_GetStats(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, int jarg4);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_RegisterUMAObserver(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern int PeerConnectionRef_Release(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_RemoveIceCandidates(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_RemoveStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_RemoveTrack(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_SetConfiguration(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_SetLocalDescription(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_SetRemoteDescription(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_UpdateIce__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern bool PeerConnectionRef_UpdateIce__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef___deref__(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_get(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int PeerConnectionRef_ice_connection_state(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int PeerConnectionRef_ice_gathering_state(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int PeerConnectionRef_ice_state(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_local_description(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_local_streams(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_release(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_remote_description(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr PeerConnectionRef_remote_streams(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int PeerConnectionRef_signaling_state(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_swap__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void PeerConnectionRef_swap__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionFactory_Cleanup(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnectionFactory_CreateMediaStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnectionFactory_CreatePeerConnection(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnectionFactory_GetSignalingThread(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnectionFactory_GetVideoDevices(HandleRef jarg1);

  /// <summary>
  /// Unlike the other factory calls, this one takes a bare IntPtr, so no managed wrapper is kept
  /// alive for the pointer during the call.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern bool RTCPeerConnectionFactory_InitAndroidContext(IntPtr jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool RTCPeerConnectionFactory_Initialize(HandleRef jarg1, bool jarg2);

  [DllImport("WebRtcSwig")]
  public static extern bool RTCPeerConnectionFactory_IsInitialized(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionFactory_KillThreads(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnectionFactory_OpenVideoCaptureDevice(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionFactory_SetAutoKillThreads(HandleRef jarg1, bool jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionFactory_TestPostCrash(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionFactory_TestPostDelegate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionFactory_TestPostException(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnAddStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnDataChannel(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnIceCandidate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnIceConnectionChange(HandleRef jarg1, int jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnIceGatheringChange(HandleRef jarg1, int jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnRemoveStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnRenegotiationNeeded(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_OnSignalingChange(HandleRef jarg1, int jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnectionObserver_director_connect(HandleRef jarg1, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_0 jarg2, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_1 jarg3, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_2 jarg4, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_3 jarg5, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_4 jarg6, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_5 jarg7, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_6 jarg8, RTCPeerConnectionObserver.SwigDelegateRTCPeerConnectionObserver_7 jarg9);

  [DllImport("WebRtcSwig")]
  public static extern bool RTCPeerConnection_AddIceCandidate(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_AddStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_Close(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_CreateAnswer(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnection_CreateDataChannel(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_CreateOffer(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnection_GetInternal(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCPeerConnection_GetInternalRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_RegisterObserver(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_SetLocalDescription(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_SetRemoteDescription(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void RTCPeerConnection_UnregisterObserver(HandleRef jarg1);

  /// <summary>
  /// Functions whose first argument is not a HandleRef act on no wrapped object, and the pointer
  /// returned here is again unwrapped.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern IntPtr RTCSessionDescription_FromJson(string jarg1);

  /// <summary>
  /// Strings returned from native code are converted into managed strings by the marshaller when
  /// the call returns.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern string RTCSessionDescription_ToJson(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string RTCSessionDescription_sdp(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string RTCSessionDescription_type(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int RefCountInterface_AddRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int RefCountInterface_Release(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int RefCountedModule_AddRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int RefCountedModule_Release(HandleRef jarg1);

  /// <summary>
  /// Works on bare IntPtr values in both directions, so no wrapper is kept alive while it runs.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern IntPtr RefCountedModule_SWIGUpcast(IntPtr jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrameFactory_CreateAliasedFrame__SWIG_0(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrameFactory_CreateAliasedFrame__SWIG_1(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4, int jarg5, int jarg6);

  [DllImport("WebRtcSwig")]
  public static extern void VideoFrameFactory_SetApplyRotation(HandleRef jarg1, bool jarg2);

  /// <summary>
  /// [In, Out] marks the byte array as both read and written by native code, so after the call the
  /// caller's array holds what native code put there.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern uint VideoFrame_ConvertToRgbBuffer(HandleRef jarg1, uint jarg2, [In, Out] byte[] jarg3, uint jarg4, int jarg5);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_Copy(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_GetCopyWithRotationApplied(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern uint VideoFrame_GetHeight(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_GetNativeHandle(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern long VideoFrame_GetTimeStamp(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int VideoFrame_GetUPitch(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_GetUPlane__SWIG_0(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int VideoFrame_GetVPitch(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_GetVPlane__SWIG_0(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_GetVideoFrameBuffer(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_GetVideoRotation(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern uint VideoFrame_GetWidth(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int VideoFrame_GetYPitch(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_GetYPlane__SWIG_0(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool VideoFrame_IsExclusive(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void VideoFrame_SetTimeStamp(HandleRef jarg1, long jarg2);

  [DllImport("WebRtcSwig")]
  public static extern bool VideoFrame_SetToBlack(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoFrame_Stretch(HandleRef jarg1, uint jarg2, uint jarg3, bool jarg4, bool jarg5);

  [DllImport("WebRtcSwig")]
  public static extern void VideoFrame_StretchToFrame(HandleRef jarg1, HandleRef jarg2, bool jarg3, bool jarg4);

  [DllImport("WebRtcSwig")]
  public static extern void VideoFrame_StretchToPlanes(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, int jarg5, int jarg6, int jarg7, uint jarg8, uint jarg9, bool jarg10, bool jarg11);

  [DllImport("WebRtcSwig")]
  public static extern bool VideoFrame_Validate(uint jarg1, int jarg2, int jarg3, HandleRef jarg4, uint jarg5);

  [DllImport("WebRtcSwig")]
  public static extern int VideoFrame_height(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern int VideoFrame_width(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool VideoSinkWants_black_frames_get(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void VideoSinkWants_black_frames_set(HandleRef jarg1, bool jarg2);

  /// <summary>
  /// These getters return a raw pointer and the setters take a HandleRef because the field's native
  /// type is passed by pointer rather than as a managed value.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoSinkWants_max_pixel_count_get(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void VideoSinkWants_max_pixel_count_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr VideoSinkWants_max_pixel_count_step_up_get(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void VideoSinkWants_max_pixel_count_step_up_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern bool VideoSinkWants_rotation_applied_get(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void VideoSinkWants_rotation_applied_set(HandleRef jarg1, bool jarg2);

  /// <summary>
  /// WebRtcWrap_ functions that take no HandleRef first argument are called without any wrapper
  /// instance.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_Cleanup();

  /// <summary>
  /// The first overload marks its array [In, Out] so that data written into it comes back to the
  /// caller. The second leaves its array at the default input direction.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_Copy__SWIG_0(HandleRef jarg1, [In, Out] byte[] jarg2, uint jarg3);

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_Copy__SWIG_1(byte[] jarg1, uint jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr WebRtcWrap_CreatePeerConnection__SWIG_0(string jarg1, string jarg2, HandleRef jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr WebRtcWrap_CreatePeerConnection__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr WebRtcWrap_GetFactory();

  [DllImport("WebRtcSwig")]
  public static extern bool WebRtcWrap_Initialize(bool jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool WebRtcWrap_IsIceCandidateJson(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern bool WebRtcWrap_IsInitialized();

  [DllImport("WebRtcSwig")]
  public static extern bool WebRtcWrap_IsSessionDescriptionJson(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_KillThreads();

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_Log(HandleRef jarg1, string jarg2);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr WebRtcWrap_ParseJsonIceCandidate(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr WebRtcWrap_ParseJsonSessionDescription(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_SessionDescriptionToJson(string jarg1, string jarg2);

  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_ToJson__SWIG_0(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_ToJson__SWIG_1(HandleRef jarg1);

  /// <summary>
  /// Each _get and _set pair exposes a native string variable as separate getter and setter
  /// exports, with the string marshalled in each direction.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_kCandidateSdpMidName_get();

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_kCandidateSdpMidName_set(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_kCandidateSdpMlineIndexName_get();

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_kCandidateSdpMlineIndexName_set(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_kCandidateSdpName_get();

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_kCandidateSdpName_set(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_kSessionDescriptionSdpName_get();

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_kSessionDescriptionSdpName_set(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string WebRtcWrap_kSessionDescriptionTypeName_get();

  [DllImport("WebRtcSwig")]
  public static extern void WebRtcWrap_kSessionDescriptionTypeName_set(string jarg1);

  /// <summary>
  /// The wrappers in this code call delete_ functions from Dispose only while they own the pointer,
  /// and they clear ownership first so the delete runs once.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void delete_PeerConnectionRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCPeerConnection(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCPeerConnectionFactory(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCPeerConnectionObserver(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCSessionDescription(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_VideoFrame(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_VideoFrameFactory(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_VideoSinkWants(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_WebRtcWrap(HandleRef jarg1);

  /// <summary>
  /// new_ functions construct a native object and return its raw pointer for a wrapper to adopt, as
  /// the SetSessionDescriptionObserver constructor does with ownership set.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_PeerConnectionObserver();

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_PeerConnectionRef__SWIG_0();

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_PeerConnectionRef__SWIG_1(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_PeerConnectionRef__SWIG_2(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_RTCPeerConnection(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_RTCPeerConnectionFactory();

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_RTCPeerConnectionObserver();

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_RTCSessionDescription(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_VideoSinkWants();

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_WebRtcWrap();

  [DllImport("WebRtcSwig")]
  public static extern void delete_IceCandidateInterface(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_SessionDescriptionInterface(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_PeerConnectionInterface_RTCConfiguration();

  [DllImport("WebRtcSwig")]
  public static extern void delete_PeerConnectionInterface_RTCConfiguration(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_PeerConnectionInterface_RTCOfferAnswerOptions();

  [DllImport("WebRtcSwig")]
  public static extern void delete_PeerConnectionInterface_RTCOfferAnswerOptions(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_PeerConnectionFactoryRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCMediaStream(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_RTCDataChannel(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCDataChannel(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_DataChannelRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_DataChannelRef(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_DataChannelInit();

  [DllImport("WebRtcSwig")]
  public static extern void delete_DataChannelInit(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_IceServers();

  [DllImport("WebRtcSwig")]
  public static extern void delete_IceServers(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_MediaConstraints();

  [DllImport("WebRtcSwig")]
  public static extern void delete_MediaConstraints(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_DataBuffer(string jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void delete_DataBuffer(HandleRef jarg1);

  /// <summary>
  /// These back the StringVector wrapper's Count and indexer; the index reaches native code
  /// unchanged as an int.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern int StringVector_size(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern string StringVector_getitem(HandleRef jarg1, int jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void delete_StringVector(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_RTCCreateSessionDescriptionObserver();

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCCreateSessionDescriptionObserver(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCCreateSessionDescriptionObserver_OnSuccess(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCCreateSessionDescriptionObserver_OnFailure(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Observer director_connect imports take one delegate per overridable callback, numbered _0 and
  /// _1. SetSessionDescriptionObserver passes null for any callback its subclass does not override.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void RTCCreateSessionDescriptionObserver_director_connect(HandleRef jarg1, RTCCreateSessionDescriptionObserver.SwigDelegateRTCCreateSessionDescriptionObserver_0 jarg2, RTCCreateSessionDescriptionObserver.SwigDelegateRTCCreateSessionDescriptionObserver_1 jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_RTCSetSessionDescriptionObserver();

  [DllImport("WebRtcSwig")]
  public static extern void delete_RTCSetSessionDescriptionObserver(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCSetSessionDescriptionObserver_OnSuccess(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void RTCSetSessionDescriptionObserver_OnFailure(HandleRef jarg1, string jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void RTCSetSessionDescriptionObserver_director_connect(HandleRef jarg1, RTCSetSessionDescriptionObserver.SwigDelegateRTCSetSessionDescriptionObserver_0 jarg2, RTCSetSessionDescriptionObserver.SwigDelegateRTCSetSessionDescriptionObserver_1 jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_CreateSessionDescriptionObserver();

  [DllImport("WebRtcSwig")]
  public static extern void CreateSessionDescriptionObserver_OnSuccess(HandleRef jarg1, HandleRef jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void CreateSessionDescriptionObserver_OnFailure(HandleRef jarg1, string jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void CreateSessionDescriptionObserver_director_connect(HandleRef jarg1, CreateSessionDescriptionObserver.SwigDelegateCreateSessionDescriptionObserver_0 jarg2, CreateSessionDescriptionObserver.SwigDelegateCreateSessionDescriptionObserver_1 jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_SetSessionDescriptionObserver();

  [DllImport("WebRtcSwig")]
  public static extern void SetSessionDescriptionObserver_OnSuccess(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void SetSessionDescriptionObserver_OnFailure(HandleRef jarg1, string jarg2);

  [DllImport("WebRtcSwig")]
  public static extern void SetSessionDescriptionObserver_director_connect(HandleRef jarg1, SetSessionDescriptionObserver.SwigDelegateSetSessionDescriptionObserver_0 jarg2, SetSessionDescriptionObserver.SwigDelegateSetSessionDescriptionObserver_1 jarg3);

  [DllImport("WebRtcSwig")]
  public static extern IntPtr new_HLCallback();

  [DllImport("WebRtcSwig")]
  public static extern void delete_HLCallback(HandleRef jarg1);

  [DllImport("WebRtcSwig")]
  public static extern void HLCallback_Call(HandleRef jarg1);

  /// <summary>
  /// Connects a single delegate, so native code has one managed callback slot to invoke.
  /// </summary>
  [DllImport("WebRtcSwig")]
  public static extern void HLCallback_director_connect(HandleRef jarg1, HLCallback.SwigDelegateHLCallback_0 jarg2);
}

}
