/*
 * Lets C# code receive a created session description or an error from native code. The public
 * constructor creates a native observer and uses reflection to hand native code delegates only for
 * the OnSuccess and OnFailure methods that the runtime type overrides. A native call on a delegate
 * goes through a private SwigDirector method, which wraps the arguments and calls the override.
 * The base OnSuccess and OnFailure instead forward to the native methods. Dispose or the finalizer
 * frees the owned native observer once.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCCreateSessionDescriptionObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCCreateSessionDescriptionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCCreateSessionDescriptionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCCreateSessionDescriptionObserver() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCCreateSessionDescriptionObserver(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public RTCCreateSessionDescriptionObserver() : this(WebRtcSwigPINVOKE.new_RTCCreateSessionDescriptionObserver(), true) {
    SwigDirectorConnect();
  }

  public delegate void SwigDelegateRTCCreateSessionDescriptionObserver_0(IntPtr desc);
  public delegate void SwigDelegateRTCCreateSessionDescriptionObserver_1(string error);

  /// <summary>
  /// These are kept in fields so the delegates handed to native code stay reachable while this
  /// wrapper is. A field is null for a method the subclass does not override.
  /// </summary>
  private SwigDelegateRTCCreateSessionDescriptionObserver_0 swigDelegate0;
  private SwigDelegateRTCCreateSessionDescriptionObserver_1 swigDelegate1;

  /// <summary>
  /// Gives the exact parameter types for the lookup, so only an OnSuccess taking one
  /// RTCSessionDescription counts.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(RTCSessionDescription) };
  public virtual void OnSuccess(RTCSessionDescription desc) {
    WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_OnSuccess(swigCPtr, RTCSessionDescription.getCPtr(desc));
  }

  private static Type[] swigMethodTypes1 = new Type[] { typeof(string) };
  public virtual void OnFailure(string error) {
    WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_OnFailure(swigCPtr, error);
    // Throws any exception that the native call left pending. OnSuccess makes no such check.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnSuccess", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRTCCreateSessionDescriptionObserver_0(SwigDirectorOnSuccess);
    if (SwigDerivedClassHasMethod("OnFailure", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateRTCCreateSessionDescriptionObserver_1(SwigDirectorOnFailure);
    WebRtcSwigPINVOKE.RTCCreateSessionDescriptionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // A method declared only in this class yields false, because a type is not its own subclass.
    // For example, overriding just OnSuccess connects swigDelegate0 and passes null for
    // swigDelegate1.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(RTCCreateSessionDescriptionObserver));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnSuccess(IntPtr desc) {
    // A zero pointer is passed on as null. Any other pointer becomes a new wrapper created with
    // cMemoryOwn true.
    OnSuccess((desc == IntPtr.Zero) ? null : new RTCSessionDescription(desc, true));
  }

  private void SwigDirectorOnFailure(string error) {
    OnFailure(error);
  }

}

}
