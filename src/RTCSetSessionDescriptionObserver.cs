/*
 * Lets C# code learn whether setting a session description succeeded. The public constructor
 * creates a native observer, then connects delegates only for the OnSuccess and OnFailure methods
 * that the runtime type overrides. Native calls on those delegates go through the private
 * SwigDirector methods to the overrides, while the base methods forward to native code. Dispose or
 * the finalizer frees the owned native observer once.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class RTCSetSessionDescriptionObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCSetSessionDescriptionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCSetSessionDescriptionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCSetSessionDescriptionObserver() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCSetSessionDescriptionObserver(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public RTCSetSessionDescriptionObserver() : this(WebRtcSwigPINVOKE.new_RTCSetSessionDescriptionObserver(), true) {
    SwigDirectorConnect();
  }

  public delegate void SwigDelegateRTCSetSessionDescriptionObserver_0();
  public delegate void SwigDelegateRTCSetSessionDescriptionObserver_1(string error);

  /// <summary>
  /// These are held in fields so the delegates given to native code stay reachable while this
  /// wrapper is. A field is null for a method that is not overridden.
  /// </summary>
  private SwigDelegateRTCSetSessionDescriptionObserver_0 swigDelegate0;
  private SwigDelegateRTCSetSessionDescriptionObserver_1 swigDelegate1;

  /// <summary>
  /// With an empty type list, only the parameterless OnSuccess matches.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  public virtual void OnSuccess() {
    WebRtcSwigPINVOKE.RTCSetSessionDescriptionObserver_OnSuccess(swigCPtr);
  }

  private static Type[] swigMethodTypes1 = new Type[] { typeof(string) };
  public virtual void OnFailure(string error) {
    WebRtcSwigPINVOKE.RTCSetSessionDescriptionObserver_OnFailure(swigCPtr, error);
    // Throws any exception the native call left pending. OnSuccess makes no such check.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnSuccess", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateRTCSetSessionDescriptionObserver_0(SwigDirectorOnSuccess);
    if (SwigDerivedClassHasMethod("OnFailure", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateRTCSetSessionDescriptionObserver_1(SwigDirectorOnFailure);
    WebRtcSwigPINVOKE.RTCSetSessionDescriptionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // A method declared only in this class gives false, because a type is not its own subclass.
    // For example, a subclass overriding just OnFailure connects swigDelegate1 and passes null for
    // swigDelegate0.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(RTCSetSessionDescriptionObserver));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnSuccess() {
    OnSuccess();
  }

  private void SwigDirectorOnFailure(string error) {
    OnFailure(error);
  }

}

}
