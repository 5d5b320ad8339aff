/*
 * These tests cover the static JSON helpers for session descriptions and ICE candidates, copying
 * through a data buffer, and the init, cleanup and thread teardown of both the global runtime and
 * a factory instance. Tests that change process-wide settings restore them in a finally block or
 * leave the runtime in a state the next test re-initializes.
 */
using System;
using System.Text.Json;
using WebRtcCSharp;
using Xunit;

// The stand-in keeps process-wide state (JSON names, the global factory), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebRtcCSharp.Tests {

public class RuntimeTests {
  /// <summary>
  /// A well-formed host candidate that several tests parse or mutate.
  /// </summary>
  const string Candidate = "{\"candidate\":\"candidate:1 1 udp 2122260223 127.0.0.1 50001 typ host\",\"sdpMLineIndex\":0,\"sdpMid\":\"data\"}";

  [Fact]
  public void SignalingJsonRoundTrips() {
    string json = WebRtcWrap.SessionDescriptionToJson("answer", "v=0\r\ns=-\r\n");
    Assert.True(WebRtcWrap.IsSessionDescriptionJson(json));
    Assert.False(WebRtcWrap.IsIceCandidateJson(json));
    // The round trip keeps type and SDP exactly, CRLF line endings included, and using disposes
    // the wrapper.
    using (var parsed = new RTCSessionDescription(WebRtcWrap.ParseJsonSessionDescription(json))) {
      Assert.Equal("answer", parsed.type());
      Assert.Equal("v=0\r\ns=-\r\n", parsed.sdp());
    }

    Assert.True(WebRtcWrap.IsIceCandidateJson(Candidate));
    Assert.False(WebRtcWrap.IsSessionDescriptionJson(Candidate));
    var fields = JsonDocument.Parse(WebRtcWrap.ToJson(WebRtcWrap.ParseJsonIceCandidate(Candidate))).RootElement;
    Assert.Equal("data", fields.GetProperty("sdpMid").GetString());
    Assert.Equal(0, fields.GetProperty("sdpMLineIndex").GetInt32());
    Assert.Equal("candidate:1 1 udp 2122260223 127.0.0.1 50001 typ host", fields.GetProperty("candidate").GetString());
  }

  [Fact]
  public void RenamedFieldIsUsedByWritersAndReaders() {
    string plain = WebRtcWrap.SessionDescriptionToJson("offer", "v=0\r\n");
    // This static field names the JSON property that holds the type. Writers and readers both
    // follow it, so JSON written under "type" stops being recognized. The finally block restores
    // the default for later tests.
    WebRtcWrap.kSessionDescriptionTypeName = "kind";
    try {
      string json = WebRtcWrap.SessionDescriptionToJson("offer", "v=0\r\n");
      Assert.Equal("offer", JsonDocument.Parse(json).RootElement.GetProperty("kind").GetString());
      Assert.True(WebRtcWrap.IsSessionDescriptionJson(json));
      Assert.False(WebRtcWrap.IsSessionDescriptionJson(plain));
      Assert.Equal("offer", RTCSessionDescription.FromJson(json).type());
    } finally {
      WebRtcWrap.kSessionDescriptionTypeName = "type";
    }
  }

  [Fact]
  public void BadSignalingJsonIsRefused() {
    // These inputs are refused: truncated JSON, an array, and sdpMLineIndex given as the string
    // "0". Only that field contains "0,".
    Assert.False(WebRtcWrap.IsSessionDescriptionJson("{\"type\":\"offer\""));
    Assert.False(WebRtcWrap.IsIceCandidateJson("[]"));
    Assert.False(WebRtcWrap.IsIceCandidateJson(Candidate.Replace("0,", "\"0\",")));
    // Bad SDP, the rollback type, non-JSON text and a candidate without the "candidate:" prefix
    // all make the parsers return null. Null arguments throw instead.
    Assert.Null(WebRtcWrap.ParseJsonSessionDescription(WebRtcWrap.SessionDescriptionToJson("offer", "o=- 1 1")));
    Assert.Null(WebRtcWrap.ParseJsonSessionDescription(WebRtcWrap.SessionDescriptionToJson("rollback", "v=0")));
    Assert.Null(RTCSessionDescription.FromJson("not json"));
    Assert.Null(WebRtcWrap.ParseJsonIceCandidate(Candidate.Replace("candidate:", "host:")));
    Assert.Throws<ArgumentNullException>(() => WebRtcWrap.IsSessionDescriptionJson(null));
    Assert.Throws<ArgumentNullException>(() => WebRtcWrap.ParseJsonIceCandidate(null));
    Assert.Throws<ArgumentNullException>(() => WebRtcWrap.SessionDescriptionToJson("offer", null));
    Assert.Throws<ArgumentNullException>(() => new WebRtcWrap().Log(null));
  }

  [Fact]
  public void SessionDescriptionFromJson() {
    string json = WebRtcWrap.SessionDescriptionToJson("pranswer", "v=0\r\n");
    var desc = RTCSessionDescription.FromJson(json);
    Assert.Equal("pranswer", desc.type());
    Assert.Equal("v=0\r\n", desc.sdp());
    // Writing back a parsed pranswer reproduces the original JSON exactly.
    Assert.Equal(json, desc.ToJson());
  }

  [Fact]
  public void CopyThroughDataBuffer() {
    var buffer = new DataBuffer("hello");
    var output = new byte[8];
    // Only the first 3 bytes are copied, and the rest of output stays zero.
    WebRtcWrap.Copy(buffer, output, 3);
    Assert.Equal(new byte[] { (byte)'h', (byte)'e', (byte)'l', 0, 0, 0, 0, 0 }, output);
    // The buffer's contents become the first 2 bytes of the array. Reading 4 bytes then fills only
    // two, and the last two stay zero.
    WebRtcWrap.Copy(new byte[] { 1, 2, 3, 4 }, 2, buffer);
    output = new byte[4];
    WebRtcWrap.Copy(buffer, output, 4);
    Assert.Equal(new byte[] { 1, 2, 0, 0 }, output);
    Assert.Throws<ArgumentNullException>(() => WebRtcWrap.Copy(null, output, 4));
  }

  [Fact]
  public void WebRtcWrapLifecycle() {
    Assert.True(WebRtcWrap.Initialize(true));
    Assert.True(WebRtcWrap.IsInitialized());
    WebRtcWrap.Cleanup();
    // Cleanup clears the initialized flag. KillThreads after Initialize(false) also leaves the
    // runtime uninitialized.
    Assert.False(WebRtcWrap.IsInitialized());
    WebRtcWrap.Initialize(false);
    WebRtcWrap.KillThreads();
    Assert.False(WebRtcWrap.IsInitialized());
  }

  /// <summary>
  /// Counts how many times the posted work actually ran.
  /// </summary>
  class CountingCallback : HLCallback {
    public int Calls;
    public override void Call() { Calls++; }
  }

  [Fact]
  public void FactoryLifecycleAndPostedWork() {
    using (var factory = new RTCPeerConnectionFactory()) {
      var callback = new CountingCallback();
      // Before Initialize there is no signaling thread, and posted work is silently dropped.
      Assert.Null(factory.GetSignalingThread());
      factory.TestPostDelegate(callback);
      Assert.Equal(0, callback.Calls);

      Assert.True(factory.Initialize(true));
      Assert.True(factory.IsInitialized());
      Assert.NotNull(factory.GetSignalingThread());
      factory.TestPostDelegate(callback);
      // After Initialize, the posted callback has already run by the time TestPostDelegate
      // returns.
      Assert.Equal(1, callback.Calls);

      factory.Cleanup();
      Assert.False(factory.IsInitialized());
      // Cleanup alone keeps the signaling thread. Only KillThreads removes it, and posting after
      // that does nothing.
      Assert.NotNull(factory.GetSignalingThread());
      factory.KillThreads();
      Assert.Null(factory.GetSignalingThread());
      factory.TestPostDelegate(callback);
      Assert.Equal(1, callback.Calls);

      factory.Initialize(true);
      // With auto-kill on, Cleanup also removes the signaling thread. A zero Android context is
      // refused.
      factory.SetAutoKillThreads(true);
      factory.Cleanup();
      Assert.Null(factory.GetSignalingThread());
      Assert.False(RTCPeerConnectionFactory.InitAndroidContext(IntPtr.Zero));
    }
  }

  [Fact]
  public void VideoDevices() {
    using (var factory = new RTCPeerConnectionFactory()) {
      var devices = factory.GetVideoDevices();
      // Exactly one device is listed. Indexing past it throws, and opening a null device name
      // throws.
      Assert.Equal(1, devices.Count);
      Assert.Equal("WebRtcSwig virtual camera", devices[0]);
      Assert.Throws<ArgumentOutOfRangeException>(() => devices[1]);
      Assert.Throws<ArgumentNullException>(() => factory.OpenVideoCaptureDevice(null));
    }
  }
}

}
