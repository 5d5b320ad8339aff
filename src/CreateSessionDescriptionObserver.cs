/*
 * Lets C# code receive the outcome of a native create-description request. The public constructor
 * makes a native observer, then uses reflection to find which of OnSuccess and OnFailure the
 * runtime type overrides, and hands native code delegates for just those. A native call on a
 * delegate goes through a private SwigDirector method, which wraps the arguments and calls the
 * virtual method, so the override runs. The base OnSuccess and OnFailure forward to the native
 * methods instead. Dispose throws MethodAccessException for an owning wrapper, and there is no
 * finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class CreateSessionDescriptionObserver : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CreateSessionDescriptionObserver(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CreateSessionDescriptionObserver obj) {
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

  public CreateSessionDescriptionObserver() : this(WebRtcSwigPINVOKE.new_CreateSessionDescriptionObserver(), true) {
    SwigDirectorConnect();
  }

  public delegate void SwigDelegateCreateSessionDescriptionObserver_0(IntPtr desc);
  public delegate void SwigDelegateCreateSessionDescriptionObserver_1(string error);

  /// <summary>
  /// These are kept in fields so the delegates given to native code stay reachable as long as this
  /// wrapper does. A field stays null when the subclass does not override that method.
  /// </summary>
  private SwigDelegateCreateSessionDescriptionObserver_0 swigDelegate0;
  private SwigDelegateCreateSessionDescriptionObserver_1 swigDelegate1;

  /// <summary>
  /// Gives the exact parameter types for the reflection lookup, so only an OnSuccess taking one
  /// SessionDescriptionInterface counts.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(SessionDescriptionInterface) };
  public virtual void OnSuccess(SessionDescriptionInterface desc) {
    WebRtcSwigPINVOKE.CreateSessionDescriptionObserver_OnSuccess(swigCPtr, SessionDescriptionInterface.getCPtr(desc));
  }

  private static Type[] swigMethodTypes1 = new Type[] { typeof(string) };
  public virtual void OnFailure(string error) {
    WebRtcSwigPINVOKE.CreateSessionDescriptionObserver_OnFailure(swigCPtr, error);
    // Throws, after the native call returns, any exception that call left pending.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("OnSuccess", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateCreateSessionDescriptionObserver_0(SwigDirectorOnSuccess);
    if (SwigDerivedClassHasMethod("OnFailure", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateCreateSessionDescriptionObserver_1(SwigDirectorOnFailure);
    WebRtcSwigPINVOKE.CreateSessionDescriptionObserver_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // IsSubclassOf is false for the base class itself, so a method declared only here yields false
    // and gets no delegate. For example, a subclass that overrides only OnFailure connects
    // swigDelegate1 and passes null for swigDelegate0.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(CreateSessionDescriptionObserver));
    return hasDerivedMethod;
  }

  private void SwigDirectorOnSuccess(IntPtr desc) {
    // A zero pointer becomes null. Any other pointer becomes a new wrapper created with cMemoryOwn
    // true.
    OnSuccess((desc == IntPtr.Zero) ? null : new SessionDescriptionInterface(desc, true));
  }

  private void SwigDirectorOnFailure(string error) {
    OnFailure(error);
  }

}

}
