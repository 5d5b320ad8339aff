/*
 * Wraps a native peer connection interface and holds the state enums and two configuration types
 * that belong to it. The outer wrapper cannot free its native object: with ownership, Dispose
 * clears the flag and throws MethodAccessException, and only a later call drops the pointer. The
 * nested RTCConfiguration and RTCOfferAnswerOptions do own theirs. Their public constructors
 * create native objects that Dispose or the finalizer deletes once.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class PeerConnectionInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PeerConnectionInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PeerConnectionInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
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
  /// The values are implicit, counting from 0 in declaration order, so kStable is 0 and kClosed is
  /// 5. Inserting or reordering members changes the numbers of every member after the change.
  /// </summary>
  public enum SignalingState {
    kStable,
    kHaveLocalOffer,
    kHaveLocalPrAnswer,
    kHaveRemoteOffer,
    kHaveRemotePrAnswer,
    kClosed
  }

  public enum IceGatheringState {
    kIceGatheringNew,
    kIceGatheringGathering,
    kIceGatheringComplete
  }

  /// <summary>
  /// kIceConnectionMax is 7, one past kIceConnectionClosed, since it comes after seven members.
  /// </summary>
  public enum IceConnectionState {
    kIceConnectionNew,
    kIceConnectionChecking,
    kIceConnectionConnected,
    kIceConnectionCompleted,
    kIceConnectionFailed,
    kIceConnectionDisconnected,
    kIceConnectionClosed,
    kIceConnectionMax
  }

  /// <summary>
  /// Numbered separately from IceConnectionState: kIceConnected here is 4, while
  /// kIceConnectionConnected is 2.
  /// </summary>
  public enum IceState {
    kIceNew,
    kIceGathering,
    kIceWaiting,
    kIceChecking,
    kIceConnected,
    kIceCompleted,
    kIceFailed,
    kIceClosed
  }

  /// <summary>
  /// kStatsOutputLevelStandard is 0 and kStatsOutputLevelDebug is 1.
  /// </summary>
  public enum StatsOutputLevel {
    kStatsOutputLevelStandard,
    kStatsOutputLevelDebug
  }

  /// <summary>
  /// An owning wrapper. The public constructor creates a native configuration, which
  /// delete_PeerConnectionInterface_RTCConfiguration frees once, from Dispose or the finalizer.
  /// </summary>
  public class RTCConfiguration : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal RTCConfiguration(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(RTCConfiguration obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Runs only if Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~RTCConfiguration() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_RTCConfiguration(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public RTCConfiguration() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_RTCConfiguration(), true) {
    }

  }

  /// <summary>
  /// Follows the same ownership rules as RTCConfiguration and is freed through
  /// delete_PeerConnectionInterface_RTCOfferAnswerOptions.
  /// </summary>
  public class RTCOfferAnswerOptions : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal RTCOfferAnswerOptions(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(RTCOfferAnswerOptions obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~RTCOfferAnswerOptions() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_RTCOfferAnswerOptions(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public RTCOfferAnswerOptions() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_RTCOfferAnswerOptions(), true) {
    }

  }

}

}
