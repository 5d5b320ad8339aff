using System;

namespace WebRtcCSharp.Helper {

/// <summary>
/// Receives the exceptions that callbacks from native code threw, so that none travels back into
/// the native caller.
/// </summary>
public static class ExceptionHandler {
  public static void HandleException(Exception ex) {
    Console.Error.WriteLine(ex);
  }
}

}
