/*
 * Wraps a native parameterless callback that C# subclasses implement by overriding Call. The
 * public constructor creates the native object and passes native code a delegate to
 * SwigDirectorCall when the runtime type overrides Call, or null when it does not, so native
 * invocations reach the override. Owned wrappers are freed through delete_HLCallback by Dispose or
 * by the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class HLCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal HLCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(HLCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~HLCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_HLCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public HLCallback() : this(WebRtcSwigPINVOKE.new_HLCallback(), true) {
    SwigDirectorConnect();
  }

  public delegate void SwigDelegateHLCallback_0();

  /// <summary>
  /// Held in a field so the delegate given to native code stays reachable while this wrapper is;
  /// null when Call is not overridden.
  /// </summary>
  private SwigDelegateHLCallback_0 swigDelegate0;

  /// <summary>
  /// With an empty parameter list, the lookup matches only the parameterless Call.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  public virtual void Call() {
    WebRtcSwigPINVOKE.HLCallback_Call(swigCPtr);
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("Call", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateHLCallback_0(SwigDirectorCall);
    WebRtcSwigPINVOKE.HLCallback_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Returns false when Call is declared only in HLCallback itself, because a type is not its own
    // subclass.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(HLCallback));
    return hasDerivedMethod;
  }

  private void SwigDirectorCall() {
    Call();
  }

}

}
