/*
 * These tests use the reference-counted connection handles directly, with observer subclasses in
 * place of the delegate-based wrapper. SomeEvents records signaling, data-channel and candidate
 * callbacks and forwards candidates as JSON through a shared queue to the linked handle. OnCreated
 * and OnSet turn description callbacks into a lambda call or a list of results. The test class
 * initializes the global runtime in its constructor and cleans it up in Dispose. The tests cover
 * negotiation, the rules for creating a connection, reference counts and calls that report success
 * as a bool.
 */
using System;
using System.Collections.Generic;
using WebRtcCSharp;
using Xunit;
using static WebRtcCSharp.PeerConnectionInterface;

namespace WebRtcCSharp.Tests {

// Overrides only three callbacks, so only those reach it.
class SomeEvents : PeerConnectionObserver {
  public readonly List<string> Events = new List<string>();
  /// <summary>
  /// Mail and Other must be set before a candidate arrives. Other is captured when the candidate is
  /// sent.
  /// </summary>
  public Queue<Action> Mail;
  public PeerConnectionRef Other;

  public override void OnSignalingChange(SignalingState state) { Events.Add(state.ToString()); }
  public override void OnDataChannel(DataChannelInterface channel) { Events.Add("channel"); }
  public override void OnIceCandidate(IceCandidateInterface candidate) {
    Events.Add("candidate");
    string json = WebRtcWrap.ToJson(candidate);
    var to = Other;
    // Adding the candidate, and its assertion, wait until the test drains the queue.
    Mail.Enqueue(() => Assert.True(to.AddIceCandidate(WebRtcWrap.ParseJsonIceCandidate(json))));
  }
}

/// <summary>
/// Passes a created description to the given lambda. A failure is stored in Error and nothing is
/// thrown.
/// </summary>
class OnCreated : CreateSessionDescriptionObserver {
  readonly Action<SessionDescriptionInterface> success;
  public string Error;
  public OnCreated(Action<SessionDescriptionInterface> success) { this.success = success; }
  public override void OnSuccess(SessionDescriptionInterface desc) { success(desc); }
  public override void OnFailure(string error) { Error = error; }
}

/// <summary>
/// Adds one entry per completed call, either "ok" or the error text. One shared instance collects
/// results from several calls in completion order.
/// </summary>
class OnSet : SetSessionDescriptionObserver {
  public readonly List<string> Results = new List<string>();
  public override void OnSuccess() { Results.Add("ok"); }
  public override void OnFailure(string error) { Results.Add(error); }
}

public class LowLevelTests : IDisposable {
  public LowLevelTests() { WebRtcWrap.Initialize(true); }
  public void Dispose() { WebRtcWrap.Cleanup(); }

  [Fact]
  public void NegotiationBetweenRefs() {
    var mail = new Queue<Action>();
    var observerA = new SomeEvents { Mail = mail };
    var observerB = new SomeEvents { Mail = mail };
    // The arguments are a JSON configuration and an empty constraints string.
    var a = WebRtcWrap.CreatePeerConnection("{}", "", observerA);
    var b = WebRtcWrap.CreatePeerConnection("{}", "", observerB);
    observerA.Other = b;
    observerB.Other = a;
    var set = new OnSet();
    string offer = null, answer = null;
    a.CreateDataChannel("chat", new DataChannelInit());
    // The creation callback must run before CreateOffer returns, because the next line already
    // reads offer. CreateAnswer relies on the same for answer.
    a.CreateOffer(new OnCreated(d => { offer = WebRtcWrap.ToJson(d); a.SetLocalDescription(set, d); }), new RTCOfferAnswerOptions());
    b.SetRemoteDescription(set, WebRtcWrap.ParseJsonSessionDescription(offer));
    b.CreateAnswer(new OnCreated(d => { answer = WebRtcWrap.ToJson(d); b.SetLocalDescription(set, d); }), new RTCOfferAnswerOptions());
    a.SetRemoteDescription(set, WebRtcWrap.ParseJsonSessionDescription(answer));
    while (mail.Count > 0) mail.Dequeue()();

    // Four successes: a's local offer, b's remote offer, b's local answer and a's remote answer.
    Assert.Equal(new[] { "ok", "ok", "ok", "ok" }, set.Results);
    Assert.Equal(SignalingState.kStable, a.signaling_state());
    Assert.Equal(SignalingState.kStable, b.signaling_state());
    Assert.Equal(offer, WebRtcWrap.ToJson(a.local_description()));
    Assert.Equal(answer, WebRtcWrap.ToJson(a.remote_description()));
    Assert.Equal(answer, WebRtcWrap.ToJson(b.local_description()));
    Assert.Equal(offer, WebRtcWrap.ToJson(b.remote_description()));
    Assert.Equal(new[] { "kHaveLocalOffer", "candidate", "kStable" }, observerA.Events);
    // Only b reports the channel, because a created it and receives no OnDataChannel for its own
    // channel.
    Assert.Equal(new[] { "kHaveRemoteOffer", "kStable", "candidate", "channel" }, observerB.Events);
  }

  [Fact]
  public void CreationRules() {
    // An empty configuration string is accepted. A JSON array as configuration, or malformed
    // constraints, yields an empty handle instead of throwing. Null arguments throw, and after
    // Cleanup every creation yields an empty handle.
    Assert.NotNull(WebRtcWrap.CreatePeerConnection("", "{}", null).get());
    Assert.NotNull(WebRtcWrap.CreatePeerConnection(new RTCConfiguration(), null).get());
    Assert.Null(WebRtcWrap.CreatePeerConnection("[1]", "", null).get());
    Assert.Null(WebRtcWrap.CreatePeerConnection("{}", "{", null).get());
    Assert.Throws<ArgumentNullException>(() => WebRtcWrap.CreatePeerConnection((RTCConfiguration)null, null));
    Assert.Throws<ArgumentNullException>(() => WebRtcWrap.CreatePeerConnection(null, "", null));
    WebRtcWrap.Cleanup();
    Assert.Null(WebRtcWrap.CreatePeerConnection("{}", "", null).get());
    Assert.Null(WebRtcWrap.CreatePeerConnection(new RTCConfiguration(), null).get());
  }

  [Fact]
  public void ReferenceCounting() {
    var pc = WebRtcWrap.CreatePeerConnection("{}", "", null);
    // A new handle holds one reference: AddRef returns 2 and Release returns 1. The copy adds one
    // more, so its AddRef returns 3 and its Release returns 2.
    Assert.Equal(2, pc.AddRef());
    Assert.Equal(1, pc.Release());
    var copy = new PeerConnectionRef(pc);
    Assert.Equal(3, copy.AddRef());
    Assert.Equal(2, copy.Release());

    var other = new PeerConnectionRef();
    // swap moves the pointer into other and leaves copy empty. AddRef on an empty handle returns
    // 0.
    other.swap(copy);
    Assert.Null(copy.get());
    Assert.Equal(0, copy.AddRef());
    // release() empties other but keeps its reference counted. Wrapping raw adds one more, so the
    // count is 3 (pc, the handed-out reference and held) before held.Release() returns 2.
    PeerConnectionInterface raw = other.release();
    Assert.Null(other.get());
    var held = new PeerConnectionRef(raw);
    Assert.Equal(2, held.Release());  // the reference that release() handed out
    Assert.Throws<ArgumentNullException>(() => new PeerConnectionRef((PeerConnectionRef)null));
    Assert.Throws<ArgumentNullException>(() => held.swap((PeerConnectionRef)null));

    var rtc = new RTCPeerConnection(new RTCConfiguration());
    // inner and internalRef each add a reference to the object rtc owns, making 3 before AddRef
    // returns 4. Both see the state set through rtc, so they point to the same connection.
    var inner = new PeerConnectionRef(rtc.GetInternal());
    var internalRef = rtc.GetInternalRef();
    rtc.CreateOffer(d => rtc.SetLocalDescription(d));
    Assert.Equal(SignalingState.kHaveLocalOffer, inner.signaling_state());
    Assert.Equal(SignalingState.kHaveLocalOffer, internalRef.signaling_state());
    Assert.Equal(4, inner.AddRef());
    Assert.Equal(3, inner.Release());
  }

  [Fact]
  public void CallsThatOnlyAnswer() {
    var observer = new SomeEvents();
    var pc = WebRtcWrap.CreatePeerConnection("{}", "", observer);
    Assert.True(pc.UpdateIce(new IceServers()));
    Assert.True(pc.SetConfiguration(new RTCConfiguration()));
    pc.CreateSender("audio", "s");
    Assert.Throws<ArgumentNullException>(() => pc.CreateSender(null, "s"));
    // With null arguments, GetStats and AddIceCandidate return false rather than throwing.
    Assert.False(pc.GetStats(null, null, StatsOutputLevel.kStatsOutputLevelStandard));
    Assert.False(pc.AddIceCandidate(null));
    Assert.Equal(IceState.kIceNew, pc.ice_state());
    string offer = WebRtcWrap.SessionDescriptionToJson("offer", "v=0\r\na=mid:data\r\n");
    // The remote offer declares only the mid "data". The same candidate rewritten to "video" is
    // refused, while the original is accepted.
    pc.SetRemoteDescription(new OnSet(), WebRtcWrap.ParseJsonSessionDescription(offer));
    var candidate = WebRtcWrap.ParseJsonIceCandidate("{\"candidate\":\"candidate:1\",\"sdpMLineIndex\":0,\"sdpMid\":\"data\"}");
    Assert.False(pc.AddIceCandidate(WebRtcWrap.ParseJsonIceCandidate(WebRtcWrap.ToJson(candidate).Replace("data", "video"))));
    Assert.True(pc.AddIceCandidate(candidate));

    // After Close, ICE reports closed, and UpdateIce, SetConfiguration and AddIceCandidate all
    // return false.
    pc.Close();
    Assert.Equal(new[] { "kHaveRemoteOffer", "kClosed" }, observer.Events);
    Assert.Equal(IceState.kIceClosed, pc.ice_state());
    Assert.False(pc.UpdateIce(new IceServers()));
    Assert.False(pc.SetConfiguration(new RTCConfiguration()));
    Assert.False(pc.AddIceCandidate(candidate));
  }
}

}
