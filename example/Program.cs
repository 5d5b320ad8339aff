using System;
using WebRtcCSharp;

class Program {
  static void Main() {
    Console.WriteLine("(example comes with the connection issue)");
  }
}
