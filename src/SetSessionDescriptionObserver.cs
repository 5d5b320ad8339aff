/*
 * Bridges native observer callbacks into overridable C# methods. The public constructor creates
 * and owns a native object, then registers delegates only for the methods a subclass overrides, so
 * native calls reach those overrides. The base OnSuccess and OnFailure call straight into native
 * code instead.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class SetSessionDescriptionObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SetSessionDescriptionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SetSessionDescriptionObserver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// When it owns the native object, Dispose clears the flag and then throws MethodAccessException
  /// before the handle is zeroed, so a second call only zeroes the handle. Instances made by the
  /// public constructor own their object, so their first Dispose throws.
  /// </summary>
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

  public SetSessionDescriptionObserver() : this(WebRtcSwigPINVOKE.new_SetSessionDescriptionObserver(), true) {
    SwigDirectorConnect();
  }

  public delegate void SwigDelegateSetSessionDescriptionObserver_0();
  public delegate void SwigDelegateSetSessionDescriptionObserver_1(string error);

  /// <summary>
  /// Kept in instance fields so the delegates stay reachable, and thus callable from native code,
  /// for as long as this wrapper is.
  /// </summary>
  private SwigDelegateSetSessionDescriptionObserver_0 swigDelegate0;
  private SwigDelegateSetSessionDescriptionObserver_1 swigDelegate1;

  private static Type[] swigMethodTypes0 = new Type[] {  };
  public virtual void OnSuccess() {
    WebRtcSwigPINVOKE.SetSessionDescriptionObserver_OnSuccess(swigCPtr);
  }

  private static Type[] swigMethodTypes1 = new Type[] { typeof(string) };
  public virtual void OnFailure(string error) {
    WebRtcSwigPINVOKE.SetSessionDescriptionObserver_OnFailure(swigCPtr, error);
    // Native code may store an error as a pending exception on this thread during the call; it is
    // thrown here once the call returns.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnSuccess", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateSetSessionDescriptionObserver_0(SwigDirectorOnSuccess);
    if (SwigDerivedClassHasMethod("OnFailure", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateSetSessionDescriptionObserver_1(SwigDirectorOnFailure);
    WebRtcSwigPINVOKE.SetSessionDescriptionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Exact parameter types select the overload, for example OnFailure with one string. If the
    // declaring type subclasses this class an override exists; otherwise the delegate stays null
    // and native code receives null for that callback.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(SetSessionDescriptionObserver));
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
