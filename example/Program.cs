/*
 * Runs an offer/answer exchange between two peer connections inside one process. Session
 * descriptions and ICE candidates are turned into JSON strings and wrapped as actions in the
 * shared mail queue. Main runs those actions until none are left, so a peer sees the other's
 * message only when the queue reaches it. Alice adds a data channel and a stream, then makes the
 * offer, and Bob's answer is made inside Receive. Afterwards both final states are printed and
 * everything is closed and disposed, with the factory last.
 */
using System;
using System.Collections.Generic;
using WebRtcCSharp;

// Two peer connections in one process, negotiated through a queue of JSON messages as a signaling
// server would carry them. Every event is printed as it comes.
class Program {
  /// <summary>
  /// Holds the pending deliveries between the peers. Actions that running actions enqueue are
  /// picked up by the same drain loop in Main.
  /// </summary>
  static readonly Queue<Action> mail = new Queue<Action>();

  /// <summary>
  /// The other peer is reached through a function because bob is still null while alice is being
  /// set up. The function is called only when a queued candidate is delivered.
  /// </summary>
  static RTCPeerConnection Connect(RTCPeerConnectionFactory factory, string name, Func<RTCPeerConnection> other) {
    var pc = factory.CreatePeerConnection(new PeerConnectionInterface.RTCConfiguration());
    pc.OnSignalingChange = s => Console.WriteLine(name + ": signaling " + s);
    pc.OnIceGatheringChange = s => Console.WriteLine(name + ": gathering " + s);
    pc.OnIceConnectionChange = s => Console.WriteLine(name + ": ICE " + s);
    pc.OnRenegotiationNeeded = () => Console.WriteLine(name + ": renegotiation needed");
    pc.OnDataChannel = c => Console.WriteLine(name + ": data channel arrived");
    pc.OnAddStream = s => Console.WriteLine(name + ": stream added");
    pc.OnRemoveStream = s => Console.WriteLine(name + ": stream removed");
    // Each candidate is sent as JSON and parsed again only on delivery, as it would be after
    // crossing a signaling server.
    pc.OnIceCandidate = c => {
      string json = WebRtcWrap.ToJson(c);
      Console.WriteLine(name + ": candidate " + json);
      mail.Enqueue(() => other().AddIceCandidate(WebRtcWrap.ParseJsonIceCandidate(json)));
    };
    return pc;
  }

  static void Send(RTCPeerConnection to, RTCSessionDescription desc) {
    string json = desc.ToJson();
    mail.Enqueue(() => Receive(to, json));
  }

  static void Receive(RTCPeerConnection pc, string json) {
    var desc = RTCSessionDescription.FromJson(json);
    // The answer is made only after the remote offer has been set successfully. A failure at any
    // step is only printed.
    pc.SetRemoteDescription(desc, () => {
      // Only an offer needs a reply, so when alice handles bob's answer the exchange ends here.
      if (desc.type() != "offer") return;
      pc.CreateAnswer(answer => {
        Send(Other(pc), answer);
        pc.SetLocalDescription(answer, null, Console.WriteLine);
      }, Console.WriteLine);
    }, Console.WriteLine);
  }

  static RTCPeerConnection alice, bob;
  /// <summary>
  /// Compares references against the two static fields: alice maps to bob, and any other connection
  /// maps to alice.
  /// </summary>
  static RTCPeerConnection Other(RTCPeerConnection pc) { return pc == alice ? bob : alice; }

  static void Main() {
    var factory = new RTCPeerConnectionFactory();
    factory.Initialize(true);
    alice = Connect(factory, "alice", () => bob);
    bob = Connect(factory, "bob", () => alice);

    alice.CreateDataChannel("chat", new DataChannelInit());
    alice.AddStream(factory.CreateMediaStream(new MediaConstraints()));
    alice.CreateOffer(offer => {
      Send(bob, offer);
      alice.SetLocalDescription(offer, null, Console.WriteLine);
    }, Console.WriteLine);
    while (mail.Count > 0) mail.Dequeue()();

    foreach (var pc in new[] { alice, bob }) {
      // The internal reference is disposed right after its two states are read.
      var state = pc.GetInternalRef();
      Console.WriteLine((pc == alice ? "alice" : "bob") + ": final " + state.signaling_state() + ", " + state.ice_connection_state());
      state.Dispose();
    }
    // Both connections are closed and disposed before the factory is cleaned up and disposed.
    alice.Close();
    bob.Close();
    alice.Dispose();
    bob.Dispose();
    factory.Cleanup();
    factory.Dispose();
  }
}
