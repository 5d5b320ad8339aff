/*
 * Wraps a native peer connection handle held in swigCPtr and forwards the offer/answer,
 * description, candidate, stream and data channel calls through WebRtcSwigPINVOKE. Some of these
 * calls then rethrow any pending native exception. Setting any event property creates a single
 * InternalObserver on first use and registers it with the native side. That observer relays each
 * native callback to whichever delegate is stored at that moment. The delegate overloads of
 * CreateOffer, CreateAnswer and the Set*Description methods wrap the callbacks in observer
 * objects. Each such object stays in a static list until the native side reports success or
 * failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace WebRtcCSharp {

public class RTCPeerConnection : IDisposable {
  /// <summary>
  /// Native pointer for this connection; Dispose resets it to zero, and later calls pass that zero
  /// handle on.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; it is cleared before the delete so that a second
  /// Dispose cannot delete the same object again.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Stays null until the first event property is set, then holds the registered InternalObserver
  /// so the managed object stays referenced for as long as this connection does.
  /// </summary>
  private RTCPeerConnectionObserver mObserver;
  private Action<PeerConnectionInterface.SignalingState> mOnSignalingChange;
  private Action<PeerConnectionInterface.IceConnectionState> mOnIceConnectionChange;
  private Action<PeerConnectionInterface.IceGatheringState> mOnIceGatheringChange;
  private Action<IceCandidateInterface> mOnIceCandidate;
  private Action<RTCDataChannel> mOnDataChannel;
  private Action<RTCMediaStream> mOnAddStream;
  private Action<MediaStreamInterface> mOnRemoveStream;
  private Action mOnRenegotiationNeeded;

  /// <summary>
  /// Wraps an existing native pointer without creating one; cMemoryOwn decides whether Dispose
  /// frees it (RTCPeerConnectionFactory.CreatePeerConnection passes true).
  /// </summary>
  internal RTCPeerConnection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCPeerConnection obj) {
    // A null wrapper maps to a zero handle, so passing null reaches native code as a null pointer
    // instead of throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCPeerConnection() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock on this and can be repeated: once the handle is zero, later calls only
  /// suppress finalization again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates and owns a new native connection from configuration; a native error raised during
  /// construction surfaces here as a managed exception.
  /// </summary>
  public RTCPeerConnection(PeerConnectionInterface.RTCConfiguration configuration) : this(WebRtcSwigPINVOKE.new_RTCPeerConnection(PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The generated description is reported later through lObserver's OnSuccess or OnFailure, not by
  /// a return value.
  /// </summary>
  public void CreateOffer(RTCCreateSessionDescriptionObserver lObserver, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.RTCPeerConnection_CreateOffer(swigCPtr, RTCCreateSessionDescriptionObserver.getCPtr(lObserver), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateAnswer(RTCCreateSessionDescriptionObserver lObserver, PeerConnectionInterface.RTCOfferAnswerOptions options) {
    WebRtcSwigPINVOKE.RTCPeerConnection_CreateAnswer(swigCPtr, RTCCreateSessionDescriptionObserver.getCPtr(lObserver), PeerConnectionInterface.RTCOfferAnswerOptions.getCPtr(options));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike CreateOffer and CreateAnswer, no pending native exception is checked after this call;
  /// completion is reported only through arg1.
  /// </summary>
  public void SetLocalDescription(RTCSessionDescription arg0, RTCSetSessionDescriptionObserver arg1) {
    WebRtcSwigPINVOKE.RTCPeerConnection_SetLocalDescription(swigCPtr, RTCSessionDescription.getCPtr(arg0), RTCSetSessionDescriptionObserver.getCPtr(arg1));
  }

  public void SetRemoteDescription(RTCSessionDescription arg0, RTCSetSessionDescriptionObserver arg1) {
    WebRtcSwigPINVOKE.RTCPeerConnection_SetRemoteDescription(swigCPtr, RTCSessionDescription.getCPtr(arg0), RTCSetSessionDescriptionObserver.getCPtr(arg1));
  }

  public void Close() {
    WebRtcSwigPINVOKE.RTCPeerConnection_Close(swigCPtr);
  }

  /// <summary>
  /// Only the native pointer of externalObserver is handed over; EnsureObserverInit keeps its own
  /// observer referenced through mObserver.
  /// </summary>
  public void RegisterObserver(RTCPeerConnectionObserver externalObserver) {
    WebRtcSwigPINVOKE.RTCPeerConnection_RegisterObserver(swigCPtr, RTCPeerConnectionObserver.getCPtr(externalObserver));
  }

  public void UnregisterObserver() {
    WebRtcSwigPINVOKE.RTCPeerConnection_UnregisterObserver(swigCPtr);
  }

  /// <summary>
  /// The returned wrapper does not own the native object, so disposing it leaves the connection
  /// intact; a zero pointer yields null.
  /// </summary>
  public PeerConnectionInterface GetInternal() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnection_GetInternal(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new PeerConnectionInterface(cPtr, false);
  }

  public PeerConnectionRef GetInternalRef() {
    // Unlike GetInternal, this always returns a new owning wrapper and never checks for a zero
    // pointer.
    return new PeerConnectionRef(WebRtcSwigPINVOKE.RTCPeerConnection_GetInternalRef(swigCPtr), true);
  }

  public void AddStream(RTCMediaStream stream) {
    WebRtcSwigPINVOKE.RTCPeerConnection_AddStream(swigCPtr, RTCMediaStream.getCPtr(stream));
  }

  public RTCDataChannel CreateDataChannel(string label, DataChannelInit config) {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnection_CreateDataChannel(swigCPtr, label, DataChannelInit.getCPtr(config));
    // The wrapper owns the new native channel and is built before the exception check, so on a
    // pending exception it is dropped without being returned.
    RTCDataChannel ret = (cPtr == IntPtr.Zero) ? null : new RTCDataChannel(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool AddIceCandidate(IceCandidateInterface candidate) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnection_AddIceCandidate(swigCPtr, IceCandidateInterface.getCPtr(candidate));
    return ret;
  }

  /// <summary>
  /// The getter is private, so only InternalObserver reads the delegate; each setter registers the
  /// observer first, even when the value assigned is null.
  /// </summary>
  public Action<PeerConnectionInterface.SignalingState> OnSignalingChange {
    private get {
      return mOnSignalingChange;
    }
    set {
      EnsureObserverInit();
      mOnSignalingChange = value;
    }
  }

  public Action<PeerConnectionInterface.IceConnectionState> OnIceConnectionChange {
    private get {
      return mOnIceConnectionChange;
    }
    set {
      EnsureObserverInit();
      mOnIceConnectionChange = value;
    }
  }

  public Action<PeerConnectionInterface.IceGatheringState> OnIceGatheringChange {
    private get {
      return mOnIceGatheringChange;
    }
    set {
      EnsureObserverInit();
      mOnIceGatheringChange = value;
    }
  }

  public Action<IceCandidateInterface> OnIceCandidate {
    private get {
      return mOnIceCandidate;
    }
    set {
      EnsureObserverInit();
      mOnIceCandidate = value;
    }
  }

  public Action<RTCDataChannel> OnDataChannel {
    private get {
      return mOnDataChannel;
    }
    set {
      EnsureObserverInit();
      mOnDataChannel = value;
    }
  }

  public Action<RTCMediaStream> OnAddStream {
    private get {
      return mOnAddStream;
    }
    set {
      EnsureObserverInit();
      mOnAddStream = value;
    }
  }

  public Action<MediaStreamInterface> OnRemoveStream {
    private get {
      return mOnRemoveStream;
    }
    set {
      EnsureObserverInit();
      mOnRemoveStream = value;
    }
  }

  public Action OnRenegotiationNeeded {
    private get {
      return mOnRenegotiationNeeded;
    }
    set {
      EnsureObserverInit();
      mOnRenegotiationNeeded = value;
    }
  }

  /// <summary>
  /// Only the first call creates and registers an observer; later setters find mObserver set and
  /// just replace their delegate.
  /// </summary>
  private void EnsureObserverInit()
  {
    if (mObserver == null)
    {
      mObserver = new InternalObserver(this);
      RegisterObserver(mObserver);
    }
  }

  /// <summary>
  /// A null options argument is replaced by default-constructed RTCOfferAnswerOptions; fail may be
  /// omitted, in which case failures are dropped.
  /// </summary>
  public void CreateOffer(Action<RTCSessionDescription> success,
                          Action<string> fail = null,
                          PeerConnectionInterface.RTCOfferAnswerOptions options = null)
  {
    if (options == null)
    {
      options = new PeerConnectionInterface.RTCOfferAnswerOptions();
    }
    CreateOffer(new RTCDelegateCreateObserver(success, fail),
                options);
  }

  public void CreateAnswer(Action<RTCSessionDescription> success,
                           Action<string> fail = null,
                           PeerConnectionInterface.RTCOfferAnswerOptions options = null)
  {
    if (options == null)
    {
      options = new PeerConnectionInterface.RTCOfferAnswerOptions();
    }
    CreateAnswer(new RTCDelegateCreateObserver(success, fail),
                 options);
  }

  /// <summary>
  /// Both callbacks are optional; RTCDelegateSetObserver checks each for null before invoking it.
  /// </summary>
  public void SetLocalDescription(RTCSessionDescription desc,
                                  Action success = null,
                                  Action<string> fail = null)
  {
    SetLocalDescription(desc, new RTCDelegateSetObserver(success, fail));
  }

  public void SetRemoteDescription(RTCSessionDescription desc,
                                   Action success = null,
                                   Action<string> fail = null)
  {
    SetRemoteDescription(desc, new RTCDelegateSetObserver(success, fail));
  }

  /// <summary>
  /// Each override reads the parent's delegate when the callback arrives, so a handler assigned
  /// after registration still receives later events.
  /// </summary>
  private class InternalObserver : RTCPeerConnectionObserver
  {
    private RTCPeerConnection mParent;

    public InternalObserver(RTCPeerConnection parent)
    {
      mParent = parent;
    }

    ~InternalObserver()
    {
      // Unregisters from native code only while the parent still holds a live handle; after the
      // parent is disposed the handle is zero and this step is skipped.
      if (mParent.swigCPtr.Handle != IntPtr.Zero)
      {
        mParent.UnregisterObserver();
      }
      mParent = null;
    }

    public override void OnSignalingChange(PeerConnectionInterface.SignalingState new_state)
    {
      if (mParent.OnSignalingChange != null)
      {
        mParent.OnSignalingChange(new_state);
      }
    }

    public override void OnIceConnectionChange(PeerConnectionInterface.IceConnectionState new_state)
    {
      if (mParent.OnIceConnectionChange != null)
      {
        mParent.OnIceConnectionChange(new_state);
      }
    }

    public override void OnIceGatheringChange(PeerConnectionInterface.IceGatheringState new_state)
    {
      if (mParent.OnIceGatheringChange != null)
      {
        mParent.OnIceGatheringChange(new_state);
      }
    }

    public override void OnIceCandidate(IceCandidateInterface candidate)
    {
      if (mParent.OnIceCandidate != null)
      {
        mParent.OnIceCandidate(candidate);
      }
    }

    /// <summary>
    /// Nothing is wrapped when no handler is set; otherwise the handler gets an RTCDataChannel
    /// built from a temporary DataChannelRef, which is disposed once the handler returns.
    /// </summary>
    public override void OnDataChannel(DataChannelInterface data_channel)
    {
      if (mParent.OnDataChannel != null)
      {
        var dataChannelRef = new DataChannelRef(data_channel);
        mParent.OnDataChannel(new RTCDataChannel(dataChannelRef));
        dataChannelRef.Dispose();
      }
    }

    public override void OnAddStream(RTCMediaStream stream)
    {
      // The stream arrives as a non-owning wrapper from SwigDirectorOnAddStream; ownership is
      // taken before the handler check, so it happens even when no handler is set.
      stream.SetOwnership(true);
      if (mParent.OnAddStream != null)
      {
        mParent.OnAddStream(stream);
      }
    }

    public override void OnRemoveStream(MediaStreamInterface stream)
    {
      if (mParent.OnRemoveStream != null)
      {
        mParent.OnRemoveStream(stream);
      }
    }

    public override void OnRenegotiationNeeded()
    {
      if (mParent.OnRenegotiationNeeded != null)
      {
        mParent.OnRenegotiationNeeded();
      }
    }
  }

  private class RTCDelegateCreateObserver : RTCCreateSessionDescriptionObserver
  {
    /// <summary>
    /// Holds every pending observer so it stays reachable until OnSuccess or OnFailure removes it;
    /// the list is shared by all connections and guarded by its own lock.
    /// </summary>
    private static List<RTCDelegateCreateObserver> sActiveObservers = new List<RTCDelegateCreateObserver>();
    private Action<RTCSessionDescription> mOnSuccessCallback;
    private Action<string> mOnFailCallback;
    public RTCDelegateCreateObserver(Action<RTCSessionDescription> onSuccessCallback,
                                     Action<string> onFailCallback = null)
    {
      mOnSuccessCallback = onSuccessCallback;
      mOnFailCallback = onFailCallback;
      lock (sActiveObservers) sActiveObservers.Add(this);
    }

    public override void OnSuccess(RTCSessionDescription desc)
    {
      // Exceptions thrown by the callback go to ExceptionHandler and do not leave OnSuccess, so
      // the removal below still runs.
      try
      {
        mOnSuccessCallback(desc);
      }
      catch (Exception ex)
      {
        WebRtcCSharp.Helper.ExceptionHandler.HandleException(ex);
      }
      lock (sActiveObservers) sActiveObservers.Remove(this);
    }

    public override void OnFailure(string error)
    {
      try
      {
        if (mOnFailCallback != null)
        {
          mOnFailCallback(error);
        }
      }
      catch (Exception ex)
      {
        WebRtcCSharp.Helper.ExceptionHandler.HandleException(ex);
      }
      // Removal happens after OnSuccess or OnFailure, so an observer that is never called back
      // stays in the list.
      lock (sActiveObservers) sActiveObservers.Remove(this);
    }
  }

  private class RTCDelegateSetObserver : RTCSetSessionDescriptionObserver
  {
    /// <summary>
    /// Same keep-alive list as in RTCDelegateCreateObserver, held separately for set-description
    /// observers.
    /// </summary>
    private static List<RTCDelegateSetObserver> sActiveObservers = new List<RTCDelegateSetObserver>();
    private Action mOnSuccessCallback;
    private Action<string> mOnFailCallback;
    public RTCDelegateSetObserver(Action onSuccessCallback,
                                  Action<string> onFailCallback = null)
    {
      mOnSuccessCallback = onSuccessCallback;
      mOnFailCallback = onFailCallback;
      lock (sActiveObservers) sActiveObservers.Add(this);
    }

    public override void OnSuccess()
    {
      try
      {
        if (mOnSuccessCallback != null)
        {
          mOnSuccessCallback();
        }
      }
      catch (Exception ex)
      {
        WebRtcCSharp.Helper.ExceptionHandler.HandleException(ex);
      }
      lock (sActiveObservers) sActiveObservers.Remove(this);
    }

    public override void OnFailure(string error)
    {
      try
      {
        if (mOnFailCallback != null)
        {
          mOnFailCallback(error);
        }
      }
      catch (Exception ex)
      {
        WebRtcCSharp.Helper.ExceptionHandler.HandleException(ex);
      }
      lock (sActiveObservers) sActiveObservers.Remove(this);
    }
  }
}

}
