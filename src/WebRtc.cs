/*
 * Wraps native WebRTC peer-connection objects for C#. Each class holds a native pointer in a
 * HandleRef plus an ownership flag, and its wrapped operations pass that handle and the handles of
 * their arguments to WebRtcSwigPINVOKE entry points. PeerConnectionObserver also carries calls the
 * other way: at construction it uses reflection to find which callbacks a subclass overrides, and
 * it builds delegates only for those. All ten delegate slots then go to a director_connect call,
 * and private SwigDirector methods turn raw pointers and ints back into wrappers and enums before
 * calling the virtual methods. Getters and callbacks wrap objects as non-owning, while results
 * such as local_streams, GetSenders and CreateDataChannel are wrapped as owning.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Subclasses override the On... methods to receive events; the base implementations forward each
/// event to the native observer through its handle.
/// </summary>
public class PeerConnectionObserver : IDisposable {
  /// <summary>
  /// Wraps an existing native pointer, and cMemoryOwn records whether this wrapper is responsible
  /// for the native object. The HandleRef ties the pointer to this wrapper, so the wrapper stays
  /// reachable during each native call that receives it.
  /// </summary>
  internal PeerConnectionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the handle to pass into native calls. A null wrapper maps to a zero handle, so native
  /// code receives a null pointer and no NullReferenceException is thrown here.
  /// </summary>
  internal static HandleRef getCPtr(PeerConnectionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on the instance so concurrent calls do not both act on the same handle. In
  /// the non-owning path the handle is replaced with a zero handle, so a later call skips the inner
  /// block.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The enum is sent as its underlying int, and SwigDirectorOnSignalingChange casts it back on the
  /// way in.
  /// </summary>
  public virtual void OnSignalingChange(PeerConnectionInterface.SignalingState new_state) {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnSignalingChange(swigCPtr, (int)new_state);
  }

  /// <summary>
  /// A null stream reaches native code as a zero pointer through getCPtr.
  /// </summary>
  public virtual void OnAddStream(MediaStreamInterface stream) {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnAddStream(swigCPtr, MediaStreamInterface.getCPtr(stream));
  }

  public virtual void OnRemoveStream(MediaStreamInterface stream) {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnRemoveStream(swigCPtr, MediaStreamInterface.getCPtr(stream));
  }

  public virtual void OnDataChannel(DataChannelInterface data_channel) {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnDataChannel(swigCPtr, DataChannelInterface.getCPtr(data_channel));
  }

  public virtual void OnRenegotiationNeeded() {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnRenegotiationNeeded(swigCPtr);
  }

  public virtual void OnIceConnectionChange(PeerConnectionInterface.IceConnectionState new_state) {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnIceConnectionChange(swigCPtr, (int)new_state);
  }

  public virtual void OnIceGatheringChange(PeerConnectionInterface.IceGatheringState new_state) {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnIceGatheringChange(swigCPtr, (int)new_state);
  }

  public virtual void OnIceCandidate(IceCandidateInterface candidate) {
    WebRtcSwigPINVOKE.PeerConnectionObserver_OnIceCandidate(swigCPtr, IceCandidateInterface.getCPtr(candidate));
  }

  /// <summary>
  /// Unlike the methods above, this one chooses between two native entry points. If the runtime
  /// type overrides OnIceCandidatesRemoved, it calls the SwigExplicit variant; otherwise it calls
  /// the plain one. Afterwards, any exception recorded as pending during the native call is
  /// retrieved and thrown as a managed exception.
  /// </summary>
  public virtual void OnIceCandidatesRemoved(SWIGTYPE_p_std__vectorT_cricket__Candidate_t candidates) {
    if (SwigDerivedClassHasMethod("OnIceCandidatesRemoved", swigMethodTypes8))
      WebRtcSwigPINVOKE.PeerConnectionObserver_OnIceCandidatesRemovedSwigExplicitPeerConnectionObserver(swigCPtr, SWIGTYPE_p_std__vectorT_cricket__Candidate_t.getCPtr(candidates));
    else
      WebRtcSwigPINVOKE.PeerConnectionObserver_OnIceCandidatesRemoved(swigCPtr, SWIGTYPE_p_std__vectorT_cricket__Candidate_t.getCPtr(candidates));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Uses the same override check as OnIceCandidatesRemoved but has no pending-exception check
  /// afterwards.
  /// </summary>
  public virtual void OnIceConnectionReceivingChange(bool receiving) {
    if (SwigDerivedClassHasMethod("OnIceConnectionReceivingChange", swigMethodTypes9))
      WebRtcSwigPINVOKE.PeerConnectionObserver_OnIceConnectionReceivingChangeSwigExplicitPeerConnectionObserver(swigCPtr, receiving);
    else
      WebRtcSwigPINVOKE.PeerConnectionObserver_OnIceConnectionReceivingChange(swigCPtr, receiving);
  }

  /// <summary>
  /// Creates a native observer that this wrapper owns, then connects the director callbacks. The
  /// connect step must come after the chained constructor, because it needs swigCPtr to be set and
  /// uses the runtime type for reflection.
  /// </summary>
  public PeerConnectionObserver() : this(WebRtcSwigPINVOKE.new_PeerConnectionObserver(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Builds a delegate only for callbacks the subclass overrides, and the rest stay null. For
  /// example, a subclass that overrides only OnIceCandidate gets swigDelegate7 set, and the other
  /// nine slots are passed as null.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnSignalingChange", swigMethodTypes0))
      swigDelegate0 = new SwigDelegatePeerConnectionObserver_0(SwigDirectorOnSignalingChange);
    if (SwigDerivedClassHasMethod("OnAddStream", swigMethodTypes1))
      swigDelegate1 = new SwigDelegatePeerConnectionObserver_1(SwigDirectorOnAddStream);
    if (SwigDerivedClassHasMethod("OnRemoveStream", swigMethodTypes2))
      swigDelegate2 = new SwigDelegatePeerConnectionObserver_2(SwigDirectorOnRemoveStream);
    if (SwigDerivedClassHasMethod("OnDataChannel", swigMethodTypes3))
      swigDelegate3 = new SwigDelegatePeerConnectionObserver_3(SwigDirectorOnDataChannel);
    if (SwigDerivedClassHasMethod("OnRenegotiationNeeded", swigMethodTypes4))
      swigDelegate4 = new SwigDelegatePeerConnectionObserver_4(SwigDirectorOnRenegotiationNeeded);
    if (SwigDerivedClassHasMethod("OnIceConnectionChange", swigMethodTypes5))
      swigDelegate5 = new SwigDelegatePeerConnectionObserver_5(SwigDirectorOnIceConnectionChange);
    if (SwigDerivedClassHasMethod("OnIceGatheringChange", swigMethodTypes6))
      swigDelegate6 = new SwigDelegatePeerConnectionObserver_6(SwigDirectorOnIceGatheringChange);
    if (SwigDerivedClassHasMethod("OnIceCandidate", swigMethodTypes7))
      swigDelegate7 = new SwigDelegatePeerConnectionObserver_7(SwigDirectorOnIceCandidate);
    if (SwigDerivedClassHasMethod("OnIceCandidatesRemoved", swigMethodTypes8))
      swigDelegate8 = new SwigDelegatePeerConnectionObserver_8(SwigDirectorOnIceCandidatesRemoved);
    if (SwigDerivedClassHasMethod("OnIceConnectionReceivingChange", swigMethodTypes9))
      swigDelegate9 = new SwigDelegatePeerConnectionObserver_9(SwigDirectorOnIceConnectionReceivingChange);
    // The slots are positional: delegate i must line up with swigMethodTypes i and with the native
    // parameter order. Adding or reordering a callback therefore means changing all three
    // together.
    WebRtcSwigPINVOKE.PeerConnectionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9);
  }

  /// <summary>
  /// Looks up the method on the runtime type by name and exact parameter types, including
  /// non-public instance methods. It then reports whether the method's declaring type is a strict
  /// subclass of PeerConnectionObserver. For a plain PeerConnectionObserver the lookup finds the
  /// base method, which is not a subclass of itself, so the result is false. For a class MyObserver
  /// that overrides OnAddStream(MediaStreamInterface), it finds MyObserver.OnAddStream and returns
  /// true.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(PeerConnectionObserver));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Entry point for native code. The raw int is cast to the enum without a range check, so a value
  /// outside the defined members reaches the override unchanged.
  /// </summary>
  private void SwigDirectorOnSignalingChange(int new_state) {
    OnSignalingChange((PeerConnectionInterface.SignalingState)new_state);
  }

  /// <summary>
  /// A zero pointer becomes null; otherwise the stream is wrapped with cMemoryOwn false, so this
  /// wrapper does not take ownership of it.
  /// </summary>
  private void SwigDirectorOnAddStream(IntPtr stream) {
    OnAddStream((stream == IntPtr.Zero) ? null : new MediaStreamInterface(stream, false));
  }

  private void SwigDirectorOnRemoveStream(IntPtr stream) {
    OnRemoveStream((stream == IntPtr.Zero) ? null : new MediaStreamInterface(stream, false));
  }

  /// <summary>
  /// Same zero-to-null mapping and non-owning wrap as the stream callbacks.
  /// </summary>
  private void SwigDirectorOnDataChannel(IntPtr data_channel) {
    OnDataChannel((data_channel == IntPtr.Zero) ? null : new DataChannelInterface(data_channel, false));
  }

  private void SwigDirectorOnRenegotiationNeeded() {
    OnRenegotiationNeeded();
  }

  private void SwigDirectorOnIceConnectionChange(int new_state) {
    OnIceConnectionChange((PeerConnectionInterface.IceConnectionState)new_state);
  }

  private void SwigDirectorOnIceGatheringChange(int new_state) {
    OnIceGatheringChange((PeerConnectionInterface.IceGatheringState)new_state);
  }

  /// <summary>
  /// Same zero-to-null mapping, with the candidate wrapped as non-owning.
  /// </summary>
  private void SwigDirectorOnIceCandidate(IntPtr candidate) {
    OnIceCandidate((candidate == IntPtr.Zero) ? null : new IceCandidateInterface(candidate, false));
  }

  /// <summary>
  /// Unlike the other pointer callbacks, this one has no zero check: the vector pointer is always
  /// wrapped, as non-owning.
  /// </summary>
  private void SwigDirectorOnIceCandidatesRemoved(IntPtr candidates) {
    OnIceCandidatesRemoved(new SWIGTYPE_p_std__vectorT_cricket__Candidate_t(candidates, false));
  }

  private void SwigDirectorOnIceConnectionReceivingChange(bool receiving) {
    OnIceConnectionReceivingChange(receiving);
  }

  /// <summary>
  /// Has two members, numbered 0 and 1 by C# default; nothing in this class reads them.
  /// </summary>
  public enum StateType {
    kSignalingState,
    kIceState
  }

  /// <summary>
  /// The delegate signatures carry enums as int and objects as raw pointers. The numeric suffix is
  /// the slot index used in SwigDirectorConnect.
  /// </summary>
  public delegate void SwigDelegatePeerConnectionObserver_0(int new_state);
  public delegate void SwigDelegatePeerConnectionObserver_1(IntPtr stream);
  public delegate void SwigDelegatePeerConnectionObserver_2(IntPtr stream);
  public delegate void SwigDelegatePeerConnectionObserver_3(IntPtr data_channel);
  public delegate void SwigDelegatePeerConnectionObserver_4();
  public delegate void SwigDelegatePeerConnectionObserver_5(int new_state);
  public delegate void SwigDelegatePeerConnectionObserver_6(int new_state);
  public delegate void SwigDelegatePeerConnectionObserver_7(IntPtr candidate);
  public delegate void SwigDelegatePeerConnectionObserver_8(IntPtr candidates);
  public delegate void SwigDelegatePeerConnectionObserver_9(bool receiving);

  /// <summary>
  /// Replaced by a zero handle when a non-owning wrapper is disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper created the native object. It is protected so subclasses can read or
  /// change it.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Holding the delegates in instance fields keeps them reachable for the wrapper's lifetime. A
  /// delegate marshalled to native code as a function pointer must stay reachable for as long as
  /// native code may call it.
  /// </summary>
  private SwigDelegatePeerConnectionObserver_0 swigDelegate0;
  private SwigDelegatePeerConnectionObserver_1 swigDelegate1;
  private SwigDelegatePeerConnectionObserver_2 swigDelegate2;
  private SwigDelegatePeerConnectionObserver_3 swigDelegate3;
  private SwigDelegatePeerConnectionObserver_4 swigDelegate4;
  private SwigDelegatePeerConnectionObserver_5 swigDelegate5;
  private SwigDelegatePeerConnectionObserver_6 swigDelegate6;
  private SwigDelegatePeerConnectionObserver_7 swigDelegate7;
  private SwigDelegatePeerConnectionObserver_8 swigDelegate8;
  private SwigDelegatePeerConnectionObserver_9 swigDelegate9;

  /// <summary>
  /// Parameter type lists for the reflection lookup in SwigDerivedClassHasMethod. Each list must
  /// match its virtual method's signature exactly, or GetMethod will not find that overload.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(PeerConnectionInterface.SignalingState) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(MediaStreamInterface) };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(MediaStreamInterface) };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(DataChannelInterface) };
  /// <summary>
  /// The empty array selects the parameterless OnRenegotiationNeeded.
  /// </summary>
  private static Type[] swigMethodTypes4 = new Type[] {  };
  private static Type[] swigMethodTypes5 = new Type[] { typeof(PeerConnectionInterface.IceConnectionState) };
  private static Type[] swigMethodTypes6 = new Type[] { typeof(PeerConnectionInterface.IceGatheringState) };
  private static Type[] swigMethodTypes7 = new Type[] { typeof(IceCandidateInterface) };
  private static Type[] swigMethodTypes8 = new Type[] { typeof(SWIGTYPE_p_std__vectorT_cricket__Candidate_t) };
  private static Type[] swigMethodTypes9 = new Type[] { typeof(bool) };
}

/// <summary>
/// Unlike PeerConnectionObserver, this wrapper has a finalizer and calls delete_PeerConnectionRef
/// when it owns the native holder.
/// </summary>
public class PeerConnectionRef : IDisposable {
  internal PeerConnectionRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PeerConnectionRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose so that an owned native holder is deleted even if the caller never disposes it.
  /// </summary>
  ~PeerConnectionRef() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before the native delete, so a second Dispose, from the caller
  /// or the finalizer, cannot delete the same holder again. The handle is then zeroed and
  /// finalization suppressed.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_PeerConnectionRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// All three constructors pass true, so the holder they create is deleted on Dispose or
  /// finalization.
  /// </summary>
  public PeerConnectionRef() : this(WebRtcSwigPINVOKE.new_PeerConnectionRef__SWIG_0(), true) {
  }

  public PeerConnectionRef(PeerConnectionInterface p) : this(WebRtcSwigPINVOKE.new_PeerConnectionRef__SWIG_1(PeerConnectionInterface.getCPtr(p)), true) {
  }

  /// <summary>
  /// Builds a new holder from another one, and a null r is passed as a zero pointer. Any native
  /// exception left pending is thrown once construction finishes.
  /// </summary>
  public PeerConnectionRef(PeerConnectionRef r) : this(WebRtcSwigPINVOKE.new_PeerConnectionRef__SWIG_2(PeerConnectionRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper around the held pointer, or null for a zero pointer.
  /// </summary>
  public PeerConnectionInterface get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_get(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PeerConnectionInterface(cPtr, false);
  }

  public PeerConnectionInterface __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef___deref__(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PeerConnectionInterface(cPtr, false);
  }

  /// <summary>
  /// Uses the same zero-to-null mapping as get and also wraps the result as non-owning.
  /// </summary>
  public PeerConnectionInterface release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_release(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PeerConnectionInterface(cPtr, false);
  }

  public void swap(SWIGTYPE_p_p_webrtc__PeerConnectionInterface pp) {
    WebRtcSwigPINVOKE.PeerConnectionRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_webrtc__PeerConnectionInterface.getCPtr(pp));
  }

  /// <summary>
  /// Exchanges contents with another holder through native code, then throws any pending native
  /// exception.
  /// </summary>
  public void swap(PeerConnectionRef r) {
    WebRtcSwigPINVOKE.PeerConnectionRef_swap__SWIG_1(swigCPtr, PeerConnectionRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This and the other scoped_refptr and vector results are wrapped as owning (true), so the
  /// returned wrapper is responsible for the native value it holds.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t local_streams() {
    return new SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_local_streams(swigCPtr), true);
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t remote_streams() {
    return new SWIGTYPE_p_rtc__scoped_refptrT_webrtc__StreamCollectionInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_remote_streams(swigCPtr), true);
  }

  /// <summary>
  /// Returns the native bool directly, with no pending-exception check, unlike AddTrack.
  /// </summary>
  public bool AddStream(MediaStreamInterface stream) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_AddStream(swigCPtr, MediaStreamInterface.getCPtr(stream));
  }

  public void RemoveStream(MediaStreamInterface stream) {
    WebRtcSwigPINVOKE.PeerConnectionRef_RemoveStream(swigCPtr, MediaStreamInterface.getCPtr(stream));
  }

  /// <summary>
  /// Builds the owning result first and then checks for a pending exception. If one is pending, it
  /// is thrown and the wrapper just built is not returned.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t AddTrack(MediaStreamTrackInterface track, SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t streams) {
    SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_AddTrack(swigCPtr, MediaStreamTrackInterface.getCPtr(track), SWIGTYPE_p_std__vectorT_webrtc__MediaStreamInterface_p_t.getCPtr(streams)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool RemoveTrack(SWIGTYPE_p_RtpSenderInterface sender) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_RemoveTrack(swigCPtr, SWIGTYPE_p_RtpSenderInterface.getCPtr(sender));
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t CreateDtmfSender(AudioTrackInterface track) {
    return new SWIGTYPE_p_rtc__scoped_refptrT_DtmfSenderInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_CreateDtmfSender(swigCPtr, AudioTrackInterface.getCPtr(track)), true);
  }

  /// <summary>
  /// The strings are passed straight to native code, and the owning result is checked for a pending
  /// exception before it is returned.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t CreateSender(string kind, string stream_id) {
    SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_RtpSenderInterface_t(WebRtcSwigPINVOKE.PeerConnectionRef_CreateSender(swigCPtr, kind, stream_id), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t GetSenders() {
    return new SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpSenderInterface_t_t(WebRtcSwigPINVOKE.PeerConnectionRef_GetSenders(swigCPtr), true);
  }

  public SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t GetReceivers() {
    return new SWIGTYPE_p_std__vectorT_rtc__scoped_refptrT_RtpReceiverInterface_t_t(WebRtcSwigPINVOKE.PeerConnectionRef_GetReceivers(swigCPtr), true);
  }

  /// <summary>
  /// The level enum is sent as its underlying int.
  /// </summary>
  public bool GetStats(StatsObserver observer, MediaStreamTrackInterface track, PeerConnectionInterface.StatsOutputLevel level) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_GetStats(swigCPtr, StatsObserver.getCPtr(observer), MediaStreamTrackInterface.getCPtr(track), (int)level);
  }

  /// <summary>
  /// The result is an owning DataChannelRef, checked for a pending native exception before it is
  /// returned.
  /// </summary>
  public DataChannelRef CreateDataChannel(string label, DataChannelInit config) {
    DataChannelRef ret = new DataChannelRef(WebRtcSwigPINVOKE.PeerConnectionRef_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning wrapper, or null when native code returns a zero pointer.
  /// </summary>
  public SessionDescriptionInterface local_description() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_local_description(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SessionDescriptionInterface(cPtr, false);
  }

  public SessionDescriptionInterface remote_description() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PeerConnectionRef_remote_description(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SessionDescriptionInterface(cPtr, false);
  }

  /// <summary>
  /// The overloads differ in their checks. The constraints variant of CreateOffer has no
  /// pending-exception check, while the RTCOfferAnswerOptions variant does, and CreateAnswer
  /// follows the same split.
  /// </summary>
  public void CreateOffer(CreateSessionDescriptionObserver observer, SWIGTYPE_p_webrtc__MediaConstraintsInterface constraints) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateOffer__SWIG_0(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), SWIGTYPE_p_webrtc__MediaConstraintsInterface.getCPtr(constraints));
  }

  public void CreateOffer(CreateSessionDescriptionObserver observer, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateOffer__SWIG_1(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateAnswer(CreateSessionDescriptionObserver observer, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateAnswer__SWIG_0(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateAnswer(CreateSessionDescriptionObserver observer, SWIGTYPE_p_webrtc__MediaConstraintsInterface constraints) {
    WebRtcSwigPINVOKE.PeerConnectionRef_CreateAnswer__SWIG_1(swigCPtr, CreateSessionDescriptionObserver.getCPtr(observer), SWIGTYPE_p_webrtc__MediaConstraintsInterface.getCPtr(constraints));
  }

  /// <summary>
  /// The observer and description are passed by handle, and a null argument becomes a zero pointer.
  /// </summary>
  public void SetLocalDescription(SetSessionDescriptionObserver observer, SessionDescriptionInterface desc) {
    WebRtcSwigPINVOKE.PeerConnectionRef_SetLocalDescription(swigCPtr, SetSessionDescriptionObserver.getCPtr(observer), SessionDescriptionInterface.getCPtr(desc));
  }

  public void SetRemoteDescription(SetSessionDescriptionObserver observer, SessionDescriptionInterface desc) {
    WebRtcSwigPINVOKE.PeerConnectionRef_SetRemoteDescription(swigCPtr, SetSessionDescriptionObserver.getCPtr(observer), SessionDescriptionInterface.getCPtr(desc));
  }

  /// <summary>
  /// Both UpdateIce overloads return the native result only after checking for a pending exception.
  /// </summary>
  public bool UpdateIce(IceServers configuration, SWIGTYPE_p_webrtc__MediaConstraintsInterface constraints) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_UpdateIce__SWIG_0(swigCPtr, IceServers.getCPtr(configuration), SWIGTYPE_p_webrtc__MediaConstraintsInterface.getCPtr(constraints));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool UpdateIce(IceServers configuration) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_UpdateIce__SWIG_1(swigCPtr, IceServers.getCPtr(configuration));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SetConfiguration(PeerConnectionInterface.RTCConfiguration config) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_SetConfiguration(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(config));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native result with no pending-exception check, unlike RemoveIceCandidates below.
  /// </summary>
  public bool AddIceCandidate(IceCandidateInterface candidate) {
    return WebRtcSwigPINVOKE.PeerConnectionRef_AddIceCandidate(swigCPtr, IceCandidateInterface.getCPtr(candidate));
  }

  public bool RemoveIceCandidates(SWIGTYPE_p_std__vectorT_cricket__Candidate_t candidates) {
    bool ret = WebRtcSwigPINVOKE.PeerConnectionRef_RemoveIceCandidates(swigCPtr, SWIGTYPE_p_std__vectorT_cricket__Candidate_t.getCPtr(candidates));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void RegisterUMAObserver(MetricsObserverInterface observer) {
    WebRtcSwigPINVOKE.PeerConnectionRef_RegisterUMAObserver(swigCPtr, MetricsObserverInterface.getCPtr(observer));
  }

  /// <summary>
  /// The native int is cast straight to the enum without validation; the same holds for the three
  /// state getters below.
  /// </summary>
  public PeerConnectionInterface.SignalingState signaling_state() {
    return (PeerConnectionInterface.SignalingState)WebRtcSwigPINVOKE.PeerConnectionRef_signaling_state(swigCPtr);
  }

  public PeerConnectionInterface.IceState ice_state() {
    return (PeerConnectionInterface.IceState)WebRtcSwigPINVOKE.PeerConnectionRef_ice_state(swigCPtr);
  }

  public PeerConnectionInterface.IceConnectionState ice_connection_state() {
    return (PeerConnectionInterface.IceConnectionState)WebRtcSwigPINVOKE.PeerConnectionRef_ice_connection_state(swigCPtr);
  }

  public PeerConnectionInterface.IceGatheringState ice_gathering_state() {
    return (PeerConnectionInterface.IceGatheringState)WebRtcSwigPINVOKE.PeerConnectionRef_ice_gathering_state(swigCPtr);
  }

  public void Close() {
    WebRtcSwigPINVOKE.PeerConnectionRef_Close(swigCPtr);
  }

  /// <summary>
  /// Returns the native int result unchanged; these calls do not touch swigCMemOwn.
  /// </summary>
  public int AddRef() {
    return WebRtcSwigPINVOKE.PeerConnectionRef_AddRef(swigCPtr);
  }

  public int Release() {
    return WebRtcSwigPINVOKE.PeerConnectionRef_Release(swigCPtr);
  }

  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
}

/// <summary>
/// The base constructor receives the pointer converted by RefCountedModule_SWIGUpcast. This class
/// keeps the unconverted pointer for its own AddRef and Release calls.
/// </summary>
public class RefCountedModule : Module {
  internal RefCountedModule(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.RefCountedModule_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RefCountedModule obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clears only this class's handle, then calls base.Dispose inside the same lock so the base
  /// class's Dispose also runs.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual int AddRef() {
    return WebRtcSwigPINVOKE.RefCountedModule_AddRef(swigCPtr);
  }

  public virtual int Release() {
    return WebRtcSwigPINVOKE.RefCountedModule_Release(swigCPtr);
  }

  /// <summary>
  /// Kept separate from the handle the base class was given; only this class's methods use it.
  /// </summary>
  private HandleRef swigCPtr;
}

/// <summary>
/// Exposes only AddRef and Release over the native pointer, and its Dispose follows the same
/// pattern as PeerConnectionObserver's.
/// </summary>
public class RefCountInterface : IDisposable {
  internal RefCountInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RefCountInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Returns the native int result; the wrapper's ownership flag is unaffected.
  /// </summary>
  public virtual int AddRef() {
    return WebRtcSwigPINVOKE.RefCountInterface_AddRef(swigCPtr);
  }

  public virtual int Release() {
    return WebRtcSwigPINVOKE.RefCountInterface_Release(swigCPtr);
  }

  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
}

}
