/*
 * Managed base for peer connection callbacks. SwigDirectorConnect hands native code one delegate
 * per callback, but only for the On* methods that a subclass overrides. The rest are passed as
 * null to director_connect. Each delegate converts raw ints and pointers into enum values or
 * non-owning wrappers and then calls the matching virtual On* method. The base versions of those
 * virtual methods forward to the native RTCPeerConnectionObserver_On* entry points.
 * InternalObserver in RTCPeerConnection is one such subclass; it overrides all eight callbacks.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCPeerConnectionObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCPeerConnectionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCPeerConnectionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnectionObserver() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native observer only when owned and not yet deleted; swigCMemOwn is cleared first
  /// so that a repeated call cannot delete it twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionObserver(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates an owned native observer and then connects the callback delegates, so a subclass's
  /// overrides are wired up as soon as construction finishes.
  /// </summary>
  public RTCPeerConnectionObserver() : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionObserver(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Native-facing signatures: the three state callbacks take the enum as a plain int, and objects
  /// arrive as raw pointers.
  /// </summary>
  public delegate void SwigDelegateRTCPeerConnectionObserver_0(int new_state);
  public delegate void SwigDelegateRTCPeerConnectionObserver_1(int new_state);
  public delegate void SwigDelegateRTCPeerConnectionObserver_2(int new_state);
  public delegate void SwigDelegateRTCPeerConnectionObserver_3(IntPtr candidate);
  public delegate void SwigDelegateRTCPeerConnectionObserver_4(IntPtr data_channel);
  public delegate void SwigDelegateRTCPeerConnectionObserver_5(IntPtr stream);
  public delegate void SwigDelegateRTCPeerConnectionObserver_6(IntPtr stream);
  public delegate void SwigDelegateRTCPeerConnectionObserver_7();

  /// <summary>
  /// Instance fields keep each delegate reachable as long as this observer, so native code keeps
  /// calling valid delegates.
  /// </summary>
  private SwigDelegateRTCPeerConnectionObserver_0 swigDelegate0;
  private SwigDelegateRTCPeerConnectionObserver_1 swigDelegate1;
  private SwigDelegateRTCPeerConnectionObserver_2 swigDelegate2;
  private SwigDelegateRTCPeerConnectionObserver_3 swigDelegate3;
  private SwigDelegateRTCPeerConnectionObserver_4 swigDelegate4;
  private SwigDelegateRTCPeerConnectionObserver_5 swigDelegate5;
  private SwigDelegateRTCPeerConnectionObserver_6 swigDelegate6;
  private SwigDelegateRTCPeerConnectionObserver_7 swigDelegate7;

  /// <summary>
  /// Exact parameter list used by SwigDerivedClassHasMethod to look up this overload by reflection.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(PeerConnectionInterface.SignalingState) };
  public virtual void OnSignalingChange(PeerConnectionInterface.SignalingState new_state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnSignalingChange(swigCPtr, (int)new_state);
  }

  private static Type[] swigMethodTypes1 = new Type[] { typeof(PeerConnectionInterface.IceConnectionState) };
  public virtual void OnIceConnectionChange(PeerConnectionInterface.IceConnectionState new_state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnIceConnectionChange(swigCPtr, (int)new_state);
  }

  private static Type[] swigMethodTypes2 = new Type[] { typeof(PeerConnectionInterface.IceGatheringState) };
  public virtual void OnIceGatheringChange(PeerConnectionInterface.IceGatheringState new_state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnIceGatheringChange(swigCPtr, (int)new_state);
  }

  private static Type[] swigMethodTypes3 = new Type[] { typeof(IceCandidateInterface) };
  public virtual void OnIceCandidate(IceCandidateInterface candidate) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnIceCandidate(swigCPtr, IceCandidateInterface.getCPtr(candidate));
  }

  private static Type[] swigMethodTypes4 = new Type[] { typeof(DataChannelInterface) };
  public virtual void OnDataChannel(DataChannelInterface data_channel) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnDataChannel(swigCPtr, DataChannelInterface.getCPtr(data_channel));
  }

  private static Type[] swigMethodTypes5 = new Type[] { typeof(RTCMediaStream) };
  public virtual void OnAddStream(RTCMediaStream stream) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnAddStream(swigCPtr, RTCMediaStream.getCPtr(stream));
  }

  private static Type[] swigMethodTypes6 = new Type[] { typeof(MediaStreamInterface) };
  public virtual void OnRemoveStream(MediaStreamInterface stream) {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnRemoveStream(swigCPtr, MediaStreamInterface.getCPtr(stream));
  }

  private static Type[] swigMethodTypes7 = new Type[] {  };
  public virtual void OnRenegotiationNeeded() {
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_OnRenegotiationNeeded(swigCPtr);
  }

  /// <summary>
  /// The eight delegates must be passed in the same order as the parameters of director_connect;
  /// slot N pairs with the callback at index N.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnSignalingChange", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRTCPeerConnectionObserver_0(SwigDirectorOnSignalingChange);
    if (SwigDerivedClassHasMethod("OnIceConnectionChange", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateRTCPeerConnectionObserver_1(SwigDirectorOnIceConnectionChange);
    if (SwigDerivedClassHasMethod("OnIceGatheringChange", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateRTCPeerConnectionObserver_2(SwigDirectorOnIceGatheringChange);
    if (SwigDerivedClassHasMethod("OnIceCandidate", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateRTCPeerConnectionObserver_3(SwigDirectorOnIceCandidate);
    if (SwigDerivedClassHasMethod("OnDataChannel", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateRTCPeerConnectionObserver_4(SwigDirectorOnDataChannel);
    if (SwigDerivedClassHasMethod("OnAddStream", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateRTCPeerConnectionObserver_5(SwigDirectorOnAddStream);
    if (SwigDerivedClassHasMethod("OnRemoveStream", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateRTCPeerConnectionObserver_6(SwigDirectorOnRemoveStream);
    if (SwigDerivedClassHasMethod("OnRenegotiationNeeded", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateRTCPeerConnectionObserver_7(SwigDirectorOnRenegotiationNeeded);
    WebRtcSwigPINVOKE.RTCPeerConnectionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // GetType gives the runtime type, so the lookup finds the most-derived public or non-public
    // instance method with exactly these parameter types.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // For InternalObserver, OnSignalingChange is declared on InternalObserver, so this is true; on
    // a plain RTCPeerConnectionObserver it is declared on the base, and a type is not its own
    // subclass, so it is false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(RTCPeerConnectionObserver));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnSignalingChange(int new_state) {
    // The int is cast back to the enum without a range check, so an unrecognized value reaches the
    // handler as an unnamed enum value.
    OnSignalingChange((PeerConnectionInterface.SignalingState)new_state);
  }

  private void SwigDirectorOnIceConnectionChange(int new_state) {
    OnIceConnectionChange((PeerConnectionInterface.IceConnectionState)new_state);
  }

  private void SwigDirectorOnIceGatheringChange(int new_state) {
    OnIceGatheringChange((PeerConnectionInterface.IceGatheringState)new_state);
  }

  private void SwigDirectorOnIceCandidate(IntPtr candidate) {
    // A zero pointer becomes null; otherwise the wrapper does not own the candidate, so disposing
    // it leaves the native object intact.
    OnIceCandidate((candidate == IntPtr.Zero) ? null : new IceCandidateInterface(candidate, false));
  }

  private void SwigDirectorOnDataChannel(IntPtr data_channel) {
    OnDataChannel((data_channel == IntPtr.Zero) ? null : new DataChannelInterface(data_channel, false));
  }

  private void SwigDirectorOnAddStream(IntPtr stream) {
    // Built without ownership here; InternalObserver.OnAddStream then calls SetOwnership(true) on
    // it.
    OnAddStream((stream == IntPtr.Zero) ? null : new RTCMediaStream(stream, false));
  }

  private void SwigDirectorOnRemoveStream(IntPtr stream) {
    OnRemoveStream((stream == IntPtr.Zero) ? null : new MediaStreamInterface(stream, false));
  }

  private void SwigDirectorOnRenegotiationNeeded() {
    OnRenegotiationNeeded();
  }
}

}
