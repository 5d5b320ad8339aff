/*
 * These tests drive two in-process peer connections through offer/answer and ICE, carrying each
 * side's JSON signaling messages through a shared queue of deferred actions. Each Peer records the
 * callbacks its connection raises into lists. Send queues a Receive call on the other peer, so
 * nothing crosses over until a test drains the queue. Negotiate starts an offer on peer a and runs
 * queued actions until none remain, including the answers and candidates queued while draining.
 * xUnit builds the class fresh for each test, and Dispose releases both connections before the
 * factory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using WebRtcCSharp;
using Xunit;
using static WebRtcCSharp.PeerConnectionInterface;

namespace WebRtcCSharp.Tests {

// One side of a loopback: its events, and what it sends to the other side as JSON through a shared queue.
class Peer {
  public readonly RTCPeerConnection Pc;
  public Peer Other;
  public readonly List<SignalingState> Signaling = new List<SignalingState>();
  public readonly List<IceConnectionState> Ice = new List<IceConnectionState>();
  public readonly List<IceGatheringState> Gathering = new List<IceGatheringState>();
  public readonly List<string> Events = new List<string>();
  readonly Queue<Action> mail;

  public Peer(RTCPeerConnectionFactory factory, Queue<Action> mail) {
    this.mail = mail;
    Pc = factory.CreatePeerConnection(new RTCConfiguration());
    Pc.OnSignalingChange = Signaling.Add;
    Pc.OnIceConnectionChange = Ice.Add;
    Pc.OnIceGatheringChange = Gathering.Add;
    // Candidates are both recorded and forwarded, so the other side adds them during the drain.
    Pc.OnIceCandidate = c => { Events.Add("candidate"); Send(WebRtcWrap.ToJson(c)); };
    Pc.OnDataChannel = c => Events.Add("channel");
    Pc.OnAddStream = s => Events.Add("add stream");
    Pc.OnRemoveStream = s => Events.Add("remove stream");
    Pc.OnRenegotiationNeeded = () => Events.Add("renegotiation");
  }

  public void Send(string json) {
    // The target is read when the message is sent and captured in the closure, so delivery goes to
    // the peer linked at that moment.
    var to = Other;
    mail.Enqueue(() => to.Receive(json));
  }

  public void Offer() {
    // The offer JSON is only queued here, so the other peer sees it after SetLocalDescription has
    // run, when the queue is drained.
    Pc.CreateOffer(offer => { Send(offer.ToJson()); Pc.SetLocalDescription(offer); });
  }

  /// <summary>
  /// Candidate JSON is added, and the call must succeed. Anything else is parsed as a description
  /// and applied as remote. A failure's text goes into Events instead of throwing.
  /// </summary>
  public void Receive(string json) {
    if (WebRtcWrap.IsIceCandidateJson(json)) {
      Assert.True(Pc.AddIceCandidate(WebRtcWrap.ParseJsonIceCandidate(json)));
      return;
    }
    var desc = RTCSessionDescription.FromJson(json);
    Pc.SetRemoteDescription(desc, () => {
      // Only an incoming offer produces an answer, and it goes back through the queue. An incoming
      // answer just completes negotiation on the offering side.
      if (desc.type() == "offer") Pc.CreateAnswer(answer => { Send(answer.ToJson()); Pc.SetLocalDescription(answer); });
    }, error => Events.Add(error));
  }
}

public class ConnectionTests : IDisposable {
  readonly RTCPeerConnectionFactory factory = new RTCPeerConnectionFactory();
  readonly Queue<Action> mail = new Queue<Action>();
  readonly Peer a, b;

  public ConnectionTests() {
    // The factory must be initialized before the Peer constructors call CreatePeerConnection.
    factory.Initialize(true);
    a = new Peer(factory, mail);
    b = new Peer(factory, mail);
    // The peers are linked after both exist, because each needs the other's reference.
    a.Other = b;
    b.Other = a;
  }

  public void Dispose() {
    a.Pc.Dispose();
    b.Pc.Dispose();
    factory.Dispose();
  }

  /// <summary>
  /// The drain loop keeps running while handlers enqueue more work, such as b's answer and each
  /// side's candidates.
  /// </summary>
  void Negotiate() {
    a.Offer();
    while (mail.Count > 0) mail.Dequeue()();
  }

  [Fact]
  public void OfferAnswer() {
    Negotiate();
    Assert.Equal(new[] { SignalingState.kHaveLocalOffer, SignalingState.kStable }, a.Signaling);
    Assert.Equal(new[] { SignalingState.kHaveRemoteOffer, SignalingState.kStable }, b.Signaling);
  }

  [Fact]
  public void NegotiationErrors() {
    var errors = new List<string>();
    // On a fresh connection still in stable state, applying a remote answer and creating an answer
    // both fail with text naming kStable. A null local description fails with text naming NULL.
    // None of these failures raises a signaling change.
    var answer = RTCSessionDescription.FromJson(WebRtcWrap.SessionDescriptionToJson("answer", "v=0\r\n"));
    a.Pc.SetRemoteDescription(answer, () => errors.Add("success"), errors.Add);
    a.Pc.CreateAnswer(d => errors.Add("success"), errors.Add);
    a.Pc.SetLocalDescription(null, () => errors.Add("success"), errors.Add);
    Assert.Equal(3, errors.Count);
    Assert.Contains("kStable", errors[0]);
    Assert.Contains("kStable", errors[1]);
    Assert.Contains("NULL", errors[2]);
    Assert.Empty(a.Signaling);
    string candidate = "{\"candidate\":\"candidate:1 1 udp 1 127.0.0.1 9 typ host\",\"sdpMLineIndex\":0,\"sdpMid\":\"data\"}";
    // A candidate is refused while no remote description has been applied.
    Assert.False(a.Pc.AddIceCandidate(WebRtcWrap.ParseJsonIceCandidate(candidate)));
  }

  [Fact]
  public void IceConnects() {
    Negotiate();
    foreach (var peer in new[] { a, b }) {
      Assert.Equal(new[] { IceGatheringState.kIceGatheringGathering, IceGatheringState.kIceGatheringComplete }, peer.Gathering);
      // This form of Assert.Single requires exactly one element equal to "candidate", so each side
      // gathers one candidate.
      Assert.Single(peer.Events, "candidate");
      Assert.Equal(new[] { IceConnectionState.kIceConnectionChecking, IceConnectionState.kIceConnectionConnected }, peer.Ice);
    }
  }

  [Fact]
  public void DataChannelReachesTheOtherSide() {
    Assert.NotNull(a.Pc.CreateDataChannel("chat", new DataChannelInit()));
    // Creating the channel raises the renegotiation event at once, before any negotiation.
    Assert.Equal(new[] { "renegotiation" }, a.Events);
    Negotiate();
    Negotiate();
    // After two full rounds, only the receiving side has reported the channel.
    Assert.Single(b.Events, "channel");
    Assert.DoesNotContain("channel", a.Events);
  }

  [Fact]
  public void StreamsAreAddedAndRemoved() {
    a.Pc.AddStream(factory.CreateMediaStream(new MediaConstraints()));
    Assert.Contains("renegotiation", a.Events);
    Negotiate();
    Assert.Single(b.Events, "add stream");
    // The new offer goes to b directly instead of through the queue. Its stream id is first
    // removed from the WMS line, e.g. "WMS stream_12" becomes "WMS", so b sees the stream gone and
    // reports its removal. b's answer is still queued.
    a.Pc.CreateOffer(offer => {
      b.Receive(Regex.Replace(offer.ToJson(), @"WMS stream_\d+", "WMS"));
      a.Pc.SetLocalDescription(offer);
    });
    while (mail.Count > 0) mail.Dequeue()();
    Assert.Single(b.Events, "remove stream");
    Assert.Equal(SignalingState.kStable, b.Signaling[b.Signaling.Count - 1]);
  }

  [Fact]
  public void ThrowingCallbackGoesToTheExceptionHandler() {
    // Console.Error is swapped for a writer to capture what the exception handler prints, and the
    // finally block restores it even if CreateOffer throws.
    var error = new StringWriter();
    var console = Console.Error;
    Console.SetError(error);
    try {
      a.Pc.CreateOffer(d => throw new InvalidOperationException("thrown by the callback"));
    } finally {
      Console.SetError(console);
    }
    Assert.Contains("thrown by the callback", error.ToString());
    string type = null;
    // The connection still works after a callback threw. The success callback has already run by
    // the time of the assertion.
    a.Pc.CreateOffer(d => type = d.type());
    Assert.Equal("offer", type);
  }

  [Fact]
  public void CloseEndsTheConnection() {
    // Close moves both signaling and ICE straight to closed. Later offers fail with an error
    // mentioning "closed".
    a.Pc.Close();
    Assert.Equal(new[] { SignalingState.kClosed }, a.Signaling);
    Assert.Equal(new[] { IceConnectionState.kIceConnectionClosed }, a.Ice);
    string error = null;
    a.Pc.CreateOffer(d => error = "success", e => error = e);
    Assert.Contains("closed", error);
  }
}

}
