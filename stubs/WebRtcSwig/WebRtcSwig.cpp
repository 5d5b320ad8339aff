// WebRtcSwig.cpp: a stand-in for the native WebRTC layer (SWIG module WebRtcSwig) that the C# binding
// calls. It is not WebRTC: no network, no media engine and no threads of its own. It keeps real objects
// and state, computes every result from what it was given (JSON through jsoncpp, pixels through libyuv),
// and calls back into C# through the directors on the calling thread before each call returns.
#include <json/json.h>
#include <libyuv.h>
#include <algorithm>
#include <atomic>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <map>
#include <memory>
#include <set>
#include <sstream>
#include <stdexcept>
#include <string>
#include <vector>

typedef char *(*StringCallback)(const char *);
typedef void (*ArgumentCallback)(const char *, const char *);
static StringCallback swigString;
static ArgumentCallback swigArgument[3];  // ArgumentException, ArgumentNullException, ArgumentOutOfRangeException

static char *Str(const std::string &s) { return swigString(s.c_str()); }
// True (after raising ArgumentNullException in C#) when a checked argument is null.
static bool IsNull(const void *p, const char *name) {
  if (p) return false;
  swigArgument[1]("null argument", name);
  return true;
}

extern "C" {
void SWIGRegisterExceptionCallbacksArgument_WebRtcSwig(ArgumentCallback a, ArgumentCallback n, ArgumentCallback r) {
  swigArgument[0] = a; swigArgument[1] = n; swigArgument[2] = r;
}
void SWIGRegisterStringCallback_WebRtcSwig(StringCallback cb) { swigString = cb; }
}

// ---- Plain values: descriptions, candidates, buffers, lists ----
struct Desc { std::string type, sdp; };                    // SessionDescriptionInterface, RTCSessionDescription
struct Candidate { std::string mid; int index; std::string sdp; };  // IceCandidateInterface
struct DataBuffer { std::string data; };
struct Empty {};  // DataChannelInit, IceServers, MediaConstraints, RTCConfiguration, RTCOfferAnswerOptions, WebRtcWrap
typedef std::vector<std::string> StringVector;

// WebRtcWrap's JSON field names: type, sdp, sdpMid, sdpMLineIndex, candidate.
static std::string jsonName[5] = {"type", "sdp", "sdpMid", "sdpMLineIndex", "candidate"};

static bool ParseObject(const char *text, Json::Value &v) {
  Json::CharReaderBuilder builder;
  std::unique_ptr<Json::CharReader> reader(builder.newCharReader());
  std::string errors;
  return reader->parse(text, text + strlen(text), &v, &errors) && v.isObject();
}

static std::string Write(const Json::Value &v) {
  Json::StreamWriterBuilder builder;
  builder["indentation"] = "";
  return Json::writeString(builder, v);
}

static bool IsDescription(const Json::Value &v) {
  return v[jsonName[0]].isString() && v[jsonName[1]].isString();
}

static bool IsCandidate(const Json::Value &v) {
  return v[jsonName[4]].isString() && v[jsonName[2]].isString() && v[jsonName[3]].isInt();
}

static Desc *ParseDescription(const char *text) {
  Json::Value v;
  if (!ParseObject(text, v) || !IsDescription(v)) return 0;
  std::string type = v[jsonName[0]].asString(), sdp = v[jsonName[1]].asString();
  if ((type != "offer" && type != "pranswer" && type != "answer") || sdp.compare(0, 3, "v=0")) return 0;
  return new Desc{type, sdp};
}

static std::string DescriptionJson(const std::string &type, const std::string &sdp) {
  Json::Value v;
  v[jsonName[0]] = type;
  v[jsonName[1]] = sdp;
  return Write(v);
}

static bool StartsWith(const std::string &s, const std::string &prefix) { return s.compare(0, prefix.size(), prefix) == 0; }

// The values of the SDP lines that start with prefix.
static std::vector<std::string> SdpValues(const std::string &sdp, const std::string &prefix) {
  std::vector<std::string> values;
  std::istringstream in(sdp);
  std::string line;
  while (std::getline(in, line)) {
    if (!line.empty() && line.back() == '\r') line.pop_back();
    if (StartsWith(line, prefix)) values.push_back(line.substr(prefix.size()));
  }
  return values;
}

// ---- Ref-counted objects: streams, data channels, connections ----
template <class T> static T *Ref(T *p) {
  if (p) ++p->refs;
  return p;
}
template <class T> static int Unref(T *p) {
  int n = --p->refs;
  if (!n) delete p;
  return n;
}

struct Stream { std::atomic<int> refs{0}; std::string label; };   // MediaStreamInterface
struct Channel { std::atomic<int> refs{0}; std::string label; };  // DataChannelInterface
// RTCMediaStream, RTCDataChannel and DataChannelRef each hold one reference.
template <class T> struct Holder {
  T *p;
  ~Holder() { if (p) Unref(p); }
};
typedef Holder<Stream> StreamHolder;
typedef Holder<Channel> ChannelHolder;
struct Sender { std::string kind, id; };  // RtpSenderInterface, DtmfSenderInterface

typedef void (*IntCallback)(int);
typedef void (*PtrCallback)(void *);
typedef void (*VoidCallback)();
typedef void (*StrCallback)(const char *);
typedef void (*BoolCallback)(unsigned);  // nothing here removes candidates or changes receiving

// The director of RTCPeerConnectionObserver or PeerConnectionObserver; a null slot is not overridden.
struct Observer {
  bool rtc;  // RTCPeerConnectionObserver: OnAddStream receives a new RTCMediaStream
  IntCallback signaling, iceConnection, iceGathering;
  PtrCallback candidate, dataChannel, addStream, removeStream;
  VoidCallback renegotiation;
};
// The directors of (RTC)CreateSessionDescriptionObserver and (RTC)SetSessionDescriptionObserver.
struct CreateObserver { PtrCallback success; StrCallback failure; };
struct SetObserver { VoidCallback success; StrCallback failure; };

enum { kStable, kHaveLocalOffer, kHaveLocalPrAnswer, kHaveRemoteOffer, kHaveRemotePrAnswer, kClosed };
enum { kIceConnectionNew, kIceConnectionChecking, kIceConnectionConnected, kIceConnectionCompleted, kIceConnectionFailed, kIceConnectionDisconnected, kIceConnectionClosed };
enum { kIceGatheringNew, kIceGatheringGathering, kIceGatheringComplete };
static const char *stateName[] = {"kStable", "kHaveLocalOffer", "kHaveLocalPrAnswer", "kHaveRemoteOffer", "kHaveRemotePrAnswer", "kClosed"};

// PeerConnectionInterface.
struct Conn {
  std::atomic<int> refs{0};
  int number, signaling = kStable, ice = kIceConnectionNew, gathering = kIceGatheringNew, version = 0;
  Desc *local = 0, *remote = 0;
  Candidate *candidate = 0;
  bool remoteCandidate = false;
  std::vector<Stream *> streams;                 // local
  std::map<std::string, Stream *> remoteStreams;
  std::vector<Channel *> channels;               // local and announced by the other side
  std::set<std::string> remoteChannels;
  std::vector<Sender *> senders;
  Observer *observer = 0;
  void *uma = 0;
  ~Conn() {
    delete local; delete remote; delete candidate;
    for (Stream *s : streams) Unref(s);
    for (auto &s : remoteStreams) Unref(s.second);
    for (Channel *c : channels) Unref(c);
    for (Sender *s : senders) delete s;
  }
};

static std::atomic<int> connections{0}, streamLabels{0};

static Conn *NewConn() {
  Conn *c = Ref(new Conn);
  c->number = ++connections;
  return c;
}

static void SetSignaling(Conn *c, int state) {
  if (c->signaling == state) return;
  c->signaling = state;
  if (c->observer && c->observer->signaling) c->observer->signaling(state);
}

static void SetIce(Conn *c, int state) {
  c->ice = state;
  if (c->observer && c->observer->iceConnection) c->observer->iceConnection(state);
}

static void SetGathering(Conn *c, int state) {
  c->gathering = state;
  if (c->observer && c->observer->iceGathering) c->observer->iceGathering(state);
}

static void Renegotiate(Conn *c) {
  if (c->observer && c->observer->renegotiation) c->observer->renegotiation();
}

static void AddedStream(Conn *c, Stream *s) {
  if (!c->observer || !c->observer->addStream) return;
  if (c->observer->rtc) c->observer->addStream(new StreamHolder{Ref(s)});
  else c->observer->addStream(s);
}

static std::string Sdp(Conn *c) {
  std::ostringstream o;
  o << "v=0\r\no=- " << c->number << " " << ++c->version << " IN IP4 127.0.0.1\r\ns=-\r\nt=0 0\r\na=msid-semantic: WMS";
  for (Stream *s : c->streams) o << " " << s->label;
  o << "\r\nm=application 9 UDP/DTLS/SCTP webrtc-datachannel\r\na=mid:data\r\n";
  for (Channel *ch : c->channels)
    if (!c->remoteChannels.count(ch->label)) o << "a=x-datachannel:" << ch->label << "\r\n";
  return o.str();
}

static void Fail(CreateObserver *o, const std::string &error) { if (o && o->failure) o->failure(error.c_str()); }
static void Fail(SetObserver *o, const std::string &error) { if (o && o->failure) o->failure(error.c_str()); }

static void Create(Conn *c, CreateObserver *o, bool offer) {
  if (c->signaling == kClosed) return Fail(o, std::string(offer ? "CreateOffer" : "CreateAnswer") + " called when PeerConnection is closed.");
  if (!offer && c->signaling != kHaveRemoteOffer && c->signaling != kHaveLocalPrAnswer)
    return Fail(o, std::string("CreateAnswer can't be called in state ") + stateName[c->signaling]);
  Desc *d = new Desc{offer ? "offer" : "answer", Sdp(c)};
  if (o && o->success) o->success(d);
  else delete d;
}

// Connects ICE once the connection is stable with both descriptions and a remote candidate, then opens
// the data channels that the remote description announces.
static void Progress(Conn *c) {
  if (c->signaling != kStable || !c->local || !c->remote) return;
  if (c->ice == kIceConnectionNew && c->remoteCandidate) {
    SetIce(c, kIceConnectionChecking);
    SetIce(c, kIceConnectionConnected);
  }
  if (c->ice != kIceConnectionConnected) return;
  for (const std::string &label : SdpValues(c->remote->sdp, "a=x-datachannel:")) {
    if (!c->remoteChannels.insert(label).second) continue;
    Channel *ch = Ref(new Channel{{0}, label});
    c->channels.push_back(ch);
    if (c->observer && c->observer->dataChannel) c->observer->dataChannel(ch);
  }
}

static void UpdateRemoteStreams(Conn *c) {
  std::set<std::string> labels;
  for (const std::string &line : SdpValues(c->remote->sdp, "a=msid-semantic: WMS")) {
    std::istringstream in(line);
    for (std::string label; in >> label;) labels.insert(label);
  }
  for (const std::string &label : labels) {
    if (c->remoteStreams.count(label)) continue;
    Stream *s = Ref(new Stream{{0}, label});
    c->remoteStreams[label] = s;
    AddedStream(c, s);
  }
  for (auto it = c->remoteStreams.begin(); it != c->remoteStreams.end();) {
    if (labels.count(it->first)) { ++it; continue; }
    Stream *s = it->second;
    it = c->remoteStreams.erase(it);
    if (c->observer && c->observer->removeStream) c->observer->removeStream(s);
    Unref(s);
  }
}

static void SetDescription(Conn *c, SetObserver *o, Desc *d, bool local) {
  int s = c->signaling, next = -1;
  if (!d) return Fail(o, "SessionDescription is NULL.");
  if (local) {
    if (d->type == "offer" && (s == kStable || s == kHaveLocalOffer)) next = kHaveLocalOffer;
    else if (d->type == "answer" && (s == kHaveRemoteOffer || s == kHaveLocalPrAnswer)) next = kStable;
    else if (d->type == "pranswer" && s == kHaveRemoteOffer) next = kHaveLocalPrAnswer;
  } else {
    if (d->type == "offer" && (s == kStable || s == kHaveRemoteOffer)) next = kHaveRemoteOffer;
    else if (d->type == "answer" && (s == kHaveLocalOffer || s == kHaveRemotePrAnswer)) next = kStable;
    else if (d->type == "pranswer" && s == kHaveLocalOffer) next = kHaveRemotePrAnswer;
  }
  if (next < 0)
    return Fail(o, "Failed to set " + std::string(local ? "local " : "remote ") + d->type + " in state " + stateName[s]);
  Desc *copy = new Desc(*d), *&slot = local ? c->local : c->remote;  // d may be the slot's own description
  delete slot;
  slot = copy;
  SetSignaling(c, next);
  if (!local) UpdateRemoteStreams(c);
  if (o && o->success) o->success();
  if (local && !c->gathering) {
    SetGathering(c, kIceGatheringGathering);
    c->candidate = new Candidate{"data", 0, "candidate:1 1 udp 2122260223 127.0.0.1 " + std::to_string(50000 + c->number) + " typ host"};
    if (c->observer && c->observer->candidate) c->observer->candidate(c->candidate);
    SetGathering(c, kIceGatheringComplete);
  }
  Progress(c);
}

static bool AddCandidate(Conn *c, Candidate *cand) {
  if (c->signaling == kClosed || !cand || !c->remote) return false;
  std::vector<std::string> mids = SdpValues(c->remote->sdp, "a=mid:");
  if (std::find(mids.begin(), mids.end(), cand->mid) == mids.end()) return false;
  c->remoteCandidate = true;
  Progress(c);
  return true;
}

static Channel *CreateChannel(Conn *c, const std::string &label) {
  if (c->signaling == kClosed) return 0;
  Channel *ch = Ref(new Channel{{0}, label});
  c->channels.push_back(ch);
  Renegotiate(c);
  return ch;
}

static bool AddStream(Conn *c, Stream *s) {
  if (c->signaling == kClosed || !s || std::find(c->streams.begin(), c->streams.end(), s) != c->streams.end()) return false;
  c->streams.push_back(Ref(s));
  Renegotiate(c);
  return true;
}

static void Close(Conn *c) {
  if (c->signaling == kClosed) return;
  SetSignaling(c, kClosed);
  SetIce(c, kIceConnectionClosed);
}

// The factories' state and the one global factory that WebRtcWrap starts.
struct Factory { bool initialized = false, threads = false, autoKill = false; };
static Factory global;
struct FactoryRef { Factory *p; };  // PeerConnectionFactoryRef
struct RTCPeerConnection { Conn *c; Observer *observer; };
struct ConnRef { Conn *p; };        // PeerConnectionRef
struct HLCallback { VoidCallback call; };
struct Capturer { std::string name; };
static const char *camera = "WebRtcSwig virtual camera";

// Posted work runs as on the signaling thread, where an uncaught exception ends the process.
static void RunPosted(void (*work)()) noexcept { work(); }
static void Throw() { throw std::runtime_error("TestPostException"); }

extern "C" {

// ---- WebRtcWrap ----
#define NAME_SETTING(field, i) \
  void WebRtcWrap_##field##_set(const char *v) { if (v) jsonName[i] = v; } \
  char *WebRtcWrap_##field##_get() { return Str(jsonName[i]); }
NAME_SETTING(kSessionDescriptionTypeName, 0)
NAME_SETTING(kSessionDescriptionSdpName, 1)
NAME_SETTING(kCandidateSdpMidName, 2)
NAME_SETTING(kCandidateSdpMlineIndexName, 3)
NAME_SETTING(kCandidateSdpName, 4)

void *new_WebRtcWrap() { return new Empty; }
void delete_WebRtcWrap(Empty *p) { delete p; }
void WebRtcWrap_Log(void *, const char *text) {
  if (!IsNull(text, "null string")) fprintf(stderr, "%s\n", text);
}

unsigned WebRtcWrap_IsSessionDescriptionJson(const char *text) {
  Json::Value v;
  return !IsNull(text, "null string") && ParseObject(text, v) && IsDescription(v);
}

unsigned WebRtcWrap_IsIceCandidateJson(const char *text) {
  Json::Value v;
  return !IsNull(text, "null string") && ParseObject(text, v) && IsCandidate(v);
}

Desc *WebRtcWrap_ParseJsonSessionDescription(const char *text) {
  return IsNull(text, "null string") ? 0 : ParseDescription(text);
}

Candidate *WebRtcWrap_ParseJsonIceCandidate(const char *text) {
  Json::Value v;
  if (IsNull(text, "null string") || !ParseObject(text, v) || !IsCandidate(v)) return 0;
  std::string sdp = v[jsonName[4]].asString();
  if (!StartsWith(sdp, "candidate:")) return 0;
  return new Candidate{v[jsonName[2]].asString(), v[jsonName[3]].asInt(), sdp};
}

char *WebRtcWrap_ToJson__SWIG_0(Desc *d) { return d ? Str(DescriptionJson(d->type, d->sdp)) : 0; }

char *WebRtcWrap_ToJson__SWIG_1(Candidate *c) {
  if (!c) return 0;
  Json::Value v;
  v[jsonName[2]] = c->mid;
  v[jsonName[3]] = c->index;
  v[jsonName[4]] = c->sdp;
  return Str(Write(v));
}

char *WebRtcWrap_SessionDescriptionToJson(const char *type, const char *sdp) {
  if (IsNull(type, "null string") || IsNull(sdp, "null string")) return 0;
  return Str(DescriptionJson(type, sdp));
}

void WebRtcWrap_Copy__SWIG_0(DataBuffer *in, unsigned char *out, unsigned n) {
  if (!IsNull(in, "webrtc::DataBuffer const & type is null") && out) memcpy(out, in->data.data(), std::min<size_t>(n, in->data.size()));
}

void WebRtcWrap_Copy__SWIG_1(unsigned char *in, unsigned n, DataBuffer *out) {
  if (!IsNull(out, "webrtc::DataBuffer & type is null")) out->data.assign((char *)in, in ? n : 0);
}

unsigned WebRtcWrap_Initialize(unsigned) { return global.initialized = global.threads = true; }
unsigned WebRtcWrap_IsInitialized() { return global.initialized; }
void WebRtcWrap_Cleanup() { global.initialized = global.threads = false; }
void WebRtcWrap_KillThreads() { global.initialized = global.threads = false; }
FactoryRef *WebRtcWrap_GetFactory() { return new FactoryRef{global.initialized ? &global : 0}; }
void delete_PeerConnectionFactoryRef(FactoryRef *p) { delete p; }

// A new connection reporting to o, or an empty ref unless the global factory runs and ok.
static ConnRef *NewConnRef(bool ok, Observer *o) {
  ConnRef *r = new ConnRef{ok && global.initialized ? NewConn() : 0};
  if (r->p) r->p->observer = o;
  return r;
}

ConnRef *WebRtcWrap_CreatePeerConnection__SWIG_0(const char *config, const char *constraints, Observer *o) {
  if (IsNull(config, "null string") || IsNull(constraints, "null string")) return 0;
  Json::Value v;
  return NewConnRef((!*config || ParseObject(config, v)) && (!*constraints || ParseObject(constraints, v)), o);
}

ConnRef *WebRtcWrap_CreatePeerConnection__SWIG_1(Empty *config, Observer *o) {
  return IsNull(config, "webrtc::PeerConnectionInterface::RTCConfiguration const & type is null") ? 0 : NewConnRef(true, o);
}

// ---- Descriptions, candidates, buffers, lists, option objects ----
Desc *new_RTCSessionDescription(Desc *d) { return d ? new Desc(*d) : new Desc; }
void delete_RTCSessionDescription(Desc *d) { delete d; }
void delete_SessionDescriptionInterface(Desc *d) { delete d; }
Desc *RTCSessionDescription_FromJson(const char *text) { return IsNull(text, "null string") ? 0 : ParseDescription(text); }
char *RTCSessionDescription_ToJson(Desc *d) { return Str(DescriptionJson(d->type, d->sdp)); }
char *RTCSessionDescription_type(Desc *d) { return Str(d->type); }
char *RTCSessionDescription_sdp(Desc *d) { return Str(d->sdp); }
void delete_IceCandidateInterface(Candidate *c) { delete c; }

DataBuffer *new_DataBuffer(const char *text) { return IsNull(text, "null string") ? 0 : new DataBuffer{text}; }
void delete_DataBuffer(DataBuffer *p) { delete p; }

int StringVector_size(StringVector *v) { return (int)v->size(); }
char *StringVector_getitem(StringVector *v, int index) {
  if (index >= 0 && index < (int)v->size()) return Str((*v)[index]);
  swigArgument[2]("index", "index");
  return 0;
}
void delete_StringVector(StringVector *v) { delete v; }

void *new_DataChannelInit() { return new Empty; }
void delete_DataChannelInit(Empty *p) { delete p; }
void *new_IceServers() { return new Empty; }
void delete_IceServers(Empty *p) { delete p; }
void *new_MediaConstraints() { return new Empty; }
void delete_MediaConstraints(Empty *p) { delete p; }
void *new_PeerConnectionInterface_RTCConfiguration() { return new Empty; }
void delete_PeerConnectionInterface_RTCConfiguration(Empty *p) { delete p; }
void *new_PeerConnectionInterface_RTCOfferAnswerOptions() { return new Empty; }
void delete_PeerConnectionInterface_RTCOfferAnswerOptions(Empty *p) { delete p; }

// ---- Streams and data channels ----
void delete_RTCMediaStream(StreamHolder *p) { delete p; }
ChannelHolder *new_RTCDataChannel(ChannelHolder *r) { return new ChannelHolder{Ref(r ? r->p : 0)}; }
void delete_RTCDataChannel(ChannelHolder *p) { delete p; }
ChannelHolder *new_DataChannelRef(Channel *c) { return new ChannelHolder{Ref(c)}; }
void delete_DataChannelRef(ChannelHolder *p) { delete p; }

// ---- Directors; the native base methods are no-ops ----
void *new_RTCPeerConnectionObserver() { return new Observer{true}; }
void delete_RTCPeerConnectionObserver(Observer *o) { delete o; }
void RTCPeerConnectionObserver_director_connect(Observer *o, IntCallback sig, IntCallback ice, IntCallback gather, PtrCallback cand,
                                                PtrCallback chan, PtrCallback add, PtrCallback remove, VoidCallback reneg) {
  *o = Observer{true, sig, ice, gather, cand, chan, add, remove, reneg};
}
void RTCPeerConnectionObserver_OnSignalingChange(void *, int) {}
void RTCPeerConnectionObserver_OnIceConnectionChange(void *, int) {}
void RTCPeerConnectionObserver_OnIceGatheringChange(void *, int) {}
void RTCPeerConnectionObserver_OnIceCandidate(void *, void *) {}
void RTCPeerConnectionObserver_OnDataChannel(void *, void *) {}
void RTCPeerConnectionObserver_OnAddStream(void *, void *) {}
void RTCPeerConnectionObserver_OnRemoveStream(void *, void *) {}
void RTCPeerConnectionObserver_OnRenegotiationNeeded(void *) {}

void *new_PeerConnectionObserver() { return new Observer{false}; }
void PeerConnectionObserver_director_connect(Observer *o, IntCallback sig, PtrCallback add, PtrCallback remove, PtrCallback chan,
                                             VoidCallback reneg, IntCallback ice, IntCallback gather, PtrCallback cand,
                                             PtrCallback, BoolCallback) {
  *o = Observer{false, sig, ice, gather, cand, chan, add, remove, reneg};
}
void PeerConnectionObserver_OnSignalingChange(void *, int) {}
void PeerConnectionObserver_OnAddStream(void *, void *) {}
void PeerConnectionObserver_OnRemoveStream(void *, void *) {}
void PeerConnectionObserver_OnDataChannel(void *, void *) {}
void PeerConnectionObserver_OnRenegotiationNeeded(void *) {}
void PeerConnectionObserver_OnIceConnectionChange(void *, int) {}
void PeerConnectionObserver_OnIceGatheringChange(void *, int) {}
void PeerConnectionObserver_OnIceCandidate(void *, void *) {}
void PeerConnectionObserver_OnIceCandidatesRemoved(void *, void *list) { IsNull(list, "std::vector< cricket::Candidate > const & type is null"); }
void PeerConnectionObserver_OnIceCandidatesRemovedSwigExplicitPeerConnectionObserver(void *o, void *list) { PeerConnectionObserver_OnIceCandidatesRemoved(o, list); }
void PeerConnectionObserver_OnIceConnectionReceivingChange(void *, unsigned) {}
void PeerConnectionObserver_OnIceConnectionReceivingChangeSwigExplicitPeerConnectionObserver(void *, unsigned) {}

#define CREATE_OBSERVER(X) \
  void *new_##X() { return new CreateObserver{}; } \
  void X##_director_connect(CreateObserver *o, PtrCallback success, StrCallback failure) { *o = CreateObserver{success, failure}; } \
  void X##_OnSuccess(void *, void *) {} \
  void X##_OnFailure(void *, const char *error) { IsNull(error, "null string"); }
#define SET_OBSERVER(X) \
  void *new_##X() { return new SetObserver{}; } \
  void X##_director_connect(SetObserver *o, VoidCallback success, StrCallback failure) { *o = SetObserver{success, failure}; } \
  void X##_OnSuccess(void *) {} \
  void X##_OnFailure(void *, const char *error) { IsNull(error, "null string"); }
CREATE_OBSERVER(RTCCreateSessionDescriptionObserver)
CREATE_OBSERVER(CreateSessionDescriptionObserver)
SET_OBSERVER(RTCSetSessionDescriptionObserver)
SET_OBSERVER(SetSessionDescriptionObserver)
void delete_RTCCreateSessionDescriptionObserver(CreateObserver *o) { delete o; }
void delete_RTCSetSessionDescriptionObserver(SetObserver *o) { delete o; }

void *new_HLCallback() { return new HLCallback{}; }
void delete_HLCallback(HLCallback *p) { delete p; }
void HLCallback_Call(void *) {}
void HLCallback_director_connect(HLCallback *p, VoidCallback call) { p->call = call; }

// ---- RTCPeerConnectionFactory ----
Factory *new_RTCPeerConnectionFactory() { return new Factory; }
void delete_RTCPeerConnectionFactory(Factory *f) { delete f; }
unsigned RTCPeerConnectionFactory_Initialize(Factory *f, unsigned) { return f->initialized = f->threads = true; }
unsigned RTCPeerConnectionFactory_IsInitialized(Factory *f) { return f->initialized; }
void RTCPeerConnectionFactory_SetAutoKillThreads(Factory *f, unsigned on) { f->autoKill = on; }
void RTCPeerConnectionFactory_KillThreads(Factory *f) { f->threads = false; }
void RTCPeerConnectionFactory_Cleanup(Factory *f) {
  f->initialized = false;
  if (f->autoKill) f->threads = false;
}
void *RTCPeerConnectionFactory_GetSignalingThread(Factory *f) { return f->threads ? &f->threads : 0; }

RTCPeerConnection *RTCPeerConnectionFactory_CreatePeerConnection(Factory *f, Empty *config) {
  if (IsNull(config, "webrtc::PeerConnectionInterface::RTCConfiguration const & type is null") || !f->initialized) return 0;
  return new RTCPeerConnection{NewConn(), 0};
}

StreamHolder *RTCPeerConnectionFactory_CreateMediaStream(Factory *f, Empty *constraints) {
  if (IsNull(constraints, "webrtc::MediaConstraints const & type is null") || !f->initialized) return 0;
  return new StreamHolder{Ref(new Stream{{0}, "stream_" + std::to_string(++streamLabels)})};
}

StringVector *RTCPeerConnectionFactory_GetVideoDevices(Factory *) { return new StringVector{camera}; }

Capturer *RTCPeerConnectionFactory_OpenVideoCaptureDevice(Factory *, std::string *name) {
  if (IsNull(name, "std::string const & type is null")) return 0;
  return *name == camera ? new Capturer{*name} : 0;
}

void RTCPeerConnectionFactory_TestPostDelegate(Factory *f, HLCallback *cb) {
  if (f->threads && cb && cb->call) cb->call();
}
void RTCPeerConnectionFactory_TestPostCrash(Factory *f) { if (f->threads) abort(); }
void RTCPeerConnectionFactory_TestPostException(Factory *f) { if (f->threads) RunPosted(Throw); }
unsigned RTCPeerConnectionFactory_InitAndroidContext(void *) { return false; }

// ---- RTCPeerConnection ----
RTCPeerConnection *new_RTCPeerConnection(Empty *config) {
  if (IsNull(config, "webrtc::PeerConnectionInterface::RTCConfiguration const & type is null")) return 0;
  return new RTCPeerConnection{NewConn(), 0};
}

void RTCPeerConnection_UnregisterObserver(RTCPeerConnection *p) {
  if (p->c->observer == p->observer) p->c->observer = 0;
  p->observer = 0;
}

void delete_RTCPeerConnection(RTCPeerConnection *p) {
  RTCPeerConnection_UnregisterObserver(p);
  Unref(p->c);
  delete p;
}

void RTCPeerConnection_RegisterObserver(RTCPeerConnection *p, Observer *o) { p->c->observer = p->observer = o; }
Conn *RTCPeerConnection_GetInternal(RTCPeerConnection *p) { return p->c; }
ConnRef *RTCPeerConnection_GetInternalRef(RTCPeerConnection *p) { return new ConnRef{Ref(p->c)}; }

void RTCPeerConnection_CreateOffer(RTCPeerConnection *p, CreateObserver *o, Empty *options) {
  if (!IsNull(options, "webrtc::PeerConnectionInterface::RTCOfferAnswerOptions const & type is null")) Create(p->c, o, true);
}
void RTCPeerConnection_CreateAnswer(RTCPeerConnection *p, CreateObserver *o, Empty *options) {
  if (!IsNull(options, "webrtc::PeerConnectionInterface::RTCOfferAnswerOptions const & type is null")) Create(p->c, o, false);
}
void RTCPeerConnection_SetLocalDescription(RTCPeerConnection *p, Desc *d, SetObserver *o) { SetDescription(p->c, o, d, true); }
void RTCPeerConnection_SetRemoteDescription(RTCPeerConnection *p, Desc *d, SetObserver *o) { SetDescription(p->c, o, d, false); }
void RTCPeerConnection_Close(RTCPeerConnection *p) { Close(p->c); }
void RTCPeerConnection_AddStream(RTCPeerConnection *p, StreamHolder *s) { AddStream(p->c, s ? s->p : 0); }
unsigned RTCPeerConnection_AddIceCandidate(RTCPeerConnection *p, Candidate *c) { return AddCandidate(p->c, c); }

ChannelHolder *RTCPeerConnection_CreateDataChannel(RTCPeerConnection *p, const char *label, Empty *) {
  if (IsNull(label, "null string")) return 0;
  Channel *ch = CreateChannel(p->c, label);
  return ch ? new ChannelHolder{Ref(ch)} : 0;
}

// ---- PeerConnectionRef: a counted reference, like scoped_refptr; an empty one answers 0/false/null ----
ConnRef *new_PeerConnectionRef__SWIG_0() { return new ConnRef{0}; }
ConnRef *new_PeerConnectionRef__SWIG_1(Conn *c) { return new ConnRef{Ref(c)}; }
ConnRef *new_PeerConnectionRef__SWIG_2(ConnRef *r) {
  return IsNull(r, "rtc::scoped_refptr< webrtc::PeerConnectionInterface > const & type is null") ? 0 : new ConnRef{Ref(r->p)};
}
void delete_PeerConnectionRef(ConnRef *r) {
  if (r->p) Unref(r->p);
  delete r;
}
Conn *PeerConnectionRef_get(ConnRef *r) { return r->p; }
Conn *PeerConnectionRef___deref__(ConnRef *r) { return r->p; }
Conn *PeerConnectionRef_release(ConnRef *r) {
  Conn *c = r->p;
  r->p = 0;
  return c;
}
void PeerConnectionRef_swap__SWIG_0(ConnRef *r, Conn **pp) { if (pp) std::swap(r->p, *pp); }
void PeerConnectionRef_swap__SWIG_1(ConnRef *r, ConnRef *other) {
  if (!IsNull(other, "rtc::scoped_refptr< webrtc::PeerConnectionInterface > & type is null")) std::swap(r->p, other->p);
}
int PeerConnectionRef_AddRef(ConnRef *r) { return r->p ? ++r->p->refs : 0; }
int PeerConnectionRef_Release(ConnRef *r) { return r->p ? Unref(r->p) : 0; }

#define CONN(fail) Conn *c = r->p; if (!c) return fail
#define OPEN(fail) CONN(fail); if (c->signaling == kClosed) return fail

std::vector<Stream *> *PeerConnectionRef_local_streams(ConnRef *r) {
  CONN(0);
  return new std::vector<Stream *>(c->streams);
}
std::vector<Stream *> *PeerConnectionRef_remote_streams(ConnRef *r) {
  CONN(0);
  std::vector<Stream *> *v = new std::vector<Stream *>;
  for (auto &s : c->remoteStreams) v->push_back(s.second);
  return v;
}
unsigned PeerConnectionRef_AddStream(ConnRef *r, Stream *s) {
  CONN(false);
  return AddStream(c, s);
}
void PeerConnectionRef_RemoveStream(ConnRef *r, Stream *s) {
  CONN();
  auto it = std::find(c->streams.begin(), c->streams.end(), s);
  if (it == c->streams.end()) return;
  c->streams.erase(it);
  Unref(s);
  Renegotiate(c);
}
Sender *PeerConnectionRef_AddTrack(ConnRef *r, void *track, void *streams) {
  if (IsNull(streams, "std::vector< webrtc::MediaStreamInterface * > const & type is null") || !track) return 0;
  CONN(0);
  c->senders.push_back(new Sender{"track", ""});
  return c->senders.back();
}
unsigned PeerConnectionRef_RemoveTrack(ConnRef *r, Sender *s) {
  CONN(false);
  auto it = std::find(c->senders.begin(), c->senders.end(), s);
  if (!s || it == c->senders.end()) return false;
  c->senders.erase(it);
  delete s;
  return true;
}
Sender *PeerConnectionRef_CreateDtmfSender(ConnRef *r, void *track) {
  CONN(0);
  return track ? new Sender{"dtmf", ""} : 0;
}
Sender *PeerConnectionRef_CreateSender(ConnRef *r, const char *kind, const char *id) {
  if (IsNull(kind, "null string") || IsNull(id, "null string")) return 0;
  CONN(0);
  if (strcmp(kind, "audio") && strcmp(kind, "video")) return 0;
  c->senders.push_back(new Sender{kind, id});
  return c->senders.back();
}
std::vector<Sender *> *PeerConnectionRef_GetSenders(ConnRef *r) {
  CONN(0);
  return new std::vector<Sender *>(c->senders);
}
std::vector<void *> *PeerConnectionRef_GetReceivers(ConnRef *r) {
  CONN(0);
  return new std::vector<void *>;
}
unsigned PeerConnectionRef_GetStats(ConnRef *r, void *observer, void *, int) {
  OPEN(false);
  return observer != 0;
}
ChannelHolder *PeerConnectionRef_CreateDataChannel(ConnRef *r, const char *label, Empty *) {
  if (IsNull(label, "null string")) return 0;
  CONN(new ChannelHolder{0});
  return new ChannelHolder{Ref(CreateChannel(c, label))};
}
Desc *PeerConnectionRef_local_description(ConnRef *r) {
  CONN(0);
  return c->local;
}
Desc *PeerConnectionRef_remote_description(ConnRef *r) {
  CONN(0);
  return c->remote;
}
void PeerConnectionRef_CreateOffer__SWIG_0(ConnRef *r, CreateObserver *o, void *) {
  CONN();
  Create(c, o, true);
}
void PeerConnectionRef_CreateOffer__SWIG_1(ConnRef *r, CreateObserver *o, Empty *options) {
  if (IsNull(options, "webrtc::PeerConnectionInterface::RTCOfferAnswerOptions const & type is null")) return;
  PeerConnectionRef_CreateOffer__SWIG_0(r, o, 0);
}
void PeerConnectionRef_CreateAnswer__SWIG_1(ConnRef *r, CreateObserver *o, void *) {
  CONN();
  Create(c, o, false);
}
void PeerConnectionRef_CreateAnswer__SWIG_0(ConnRef *r, CreateObserver *o, Empty *options) {
  if (IsNull(options, "webrtc::PeerConnectionInterface::RTCOfferAnswerOptions const & type is null")) return;
  PeerConnectionRef_CreateAnswer__SWIG_1(r, o, 0);
}
void PeerConnectionRef_SetLocalDescription(ConnRef *r, SetObserver *o, Desc *d) {
  CONN();
  SetDescription(c, o, d, true);
}
void PeerConnectionRef_SetRemoteDescription(ConnRef *r, SetObserver *o, Desc *d) {
  CONN();
  SetDescription(c, o, d, false);
}
unsigned PeerConnectionRef_UpdateIce__SWIG_1(ConnRef *r, Empty *servers) {
  if (IsNull(servers, "webrtc::PeerConnectionInterface::IceServers const & type is null")) return false;
  OPEN(false);
  return true;
}
unsigned PeerConnectionRef_UpdateIce__SWIG_0(ConnRef *r, Empty *servers, void *) { return PeerConnectionRef_UpdateIce__SWIG_1(r, servers); }
unsigned PeerConnectionRef_SetConfiguration(ConnRef *r, Empty *config) {
  if (IsNull(config, "webrtc::PeerConnectionInterface::RTCConfiguration const & type is null")) return false;
  OPEN(false);
  return true;
}
unsigned PeerConnectionRef_AddIceCandidate(ConnRef *r, Candidate *cand) {
  CONN(false);
  return AddCandidate(c, cand);
}
unsigned PeerConnectionRef_RemoveIceCandidates(ConnRef *r, void *candidates) {
  if (IsNull(candidates, "std::vector< cricket::Candidate > const & type is null")) return false;
  OPEN(false);
  return true;
}
void PeerConnectionRef_RegisterUMAObserver(ConnRef *r, void *observer) {
  CONN();
  c->uma = observer;
}
int PeerConnectionRef_signaling_state(ConnRef *r) {
  CONN(0);
  return c->signaling;
}
int PeerConnectionRef_ice_state(ConnRef *r) {
  static const int iceState[] = {0, 3, 4, 5, 6, 6, 7};  // kIceNew, kIceChecking, kIceConnected, ..., kIceClosed
  CONN(0);
  return iceState[c->ice];
}
int PeerConnectionRef_ice_connection_state(ConnRef *r) {
  CONN(0);
  return c->ice;
}
int PeerConnectionRef_ice_gathering_state(ConnRef *r) {
  CONN(0);
  return c->gathering;
}
void PeerConnectionRef_Close(ConnRef *r) {
  CONN();
  Close(c);
}

}  // extern "C"

// ---- Video: I420 frames, frame factory, sink wants, ref counting ----
struct VidFrame {
  int width = 0, height = 0;
  std::vector<uint8_t> y, u, v;
  int64_t timestamp = 0;
  int rotation = 0;  // 0, 90, 180 or 270
  VidFrame(int w, int h) : width(w), height(h), y((size_t)w * h),
    u((size_t)((w + 1) / 2) * ((h + 1) / 2)), v(u.size()) {}
  int cw() const { return (width + 1) / 2; }
};
struct VidFactory { bool applyRotation = false; };
struct VidOptionalInt { bool has = false; int value = 0; };
struct VidSinkWants {
  bool rotation_applied = false, black_frames = false;
  VidOptionalInt max_pixel_count, max_pixel_count_step_up;
};
struct VidRefCounted { std::atomic<int> refs{0}; };

static void VidBlack(VidFrame *f) {
  memset(f->y.data(), 16, f->y.size());
  memset(f->u.data(), 128, f->u.size());
  memset(f->v.data(), 128, f->v.size());
}

// Scales f into the given planes; with crop, only the centred source rectangle at the target's aspect.
static void VidScale(const VidFrame *f, uint8_t *y, uint8_t *u, uint8_t *v, int py, int pu, int pv,
                     int w, int h, bool interpolate, bool crop) {
  if (!y || !u || !v || w <= 0 || h <= 0 || f->width <= 0 || f->height <= 0) return;
  int sw = f->width, sh = f->height, x0 = 0, y0 = 0;
  if (crop) {
    if ((int64_t)sw * h > (int64_t)w * sh) sw = (int)((int64_t)sh * w / h);
    else sh = (int)((int64_t)sw * h / w);
    if (sw < 1) sw = 1;
    if (sh < 1) sh = 1;
    x0 = ((f->width - sw) / 2) & ~1;
    y0 = ((f->height - sh) / 2) & ~1;
  }
  int cw = f->cw();
  libyuv::I420Scale(f->y.data() + y0 * f->width + x0, f->width,
                    f->u.data() + (y0 / 2) * cw + x0 / 2, cw, f->v.data() + (y0 / 2) * cw + x0 / 2, cw,
                    sw, sh, y, py, u, pu, v, pv, w, h, interpolate ? libyuv::kFilterBox : libyuv::kFilterNone);
}

// Bytes in one row of a sample of that fourcc and width (Y row for planar ones), 0 when unknown.
static int64_t VidRowBytes(uint32_t fourcc, int64_t w) {
  switch (fourcc) {
    case libyuv::FOURCC_ARGB: case libyuv::FOURCC_BGRA: case libyuv::FOURCC_ABGR:
    case libyuv::FOURCC_RGBA: case libyuv::FOURCC_AR30: case libyuv::FOURCC_AB30: return w * 4;
    case libyuv::FOURCC_24BG: case libyuv::FOURCC_RAW: return w * 3;
    case libyuv::FOURCC_RGBP: case libyuv::FOURCC_RGBO: case libyuv::FOURCC_R444: return w * 2;
    case libyuv::FOURCC_YUY2: case libyuv::FOURCC_UYVY: return (w + 1) / 2 * 4;  // 4 bytes a pixel pair
    case libyuv::FOURCC_I420: case libyuv::FOURCC_YV12: case libyuv::FOURCC_NV12:
    case libyuv::FOURCC_NV21: return w;
    default: return 0;
  }
}

static bool VidPlanar(uint32_t fourcc) {
  return fourcc == libyuv::FOURCC_I420 || fourcc == libyuv::FOURCC_YV12 || fourcc == libyuv::FOURCC_NV12 ||
         fourcc == libyuv::FOURCC_NV21;
}

// Size of a sample with that row stride and height: planar ones add two half-size chroma planes.
static int64_t VidSampleSize(uint32_t fourcc, int64_t stride, int64_t h) {
  return stride * h + (VidPlanar(fourcc) ? 2 * ((stride + 1) / 2) * ((h + 1) / 2) : 0);
}

extern "C" {
void delete_VideoFrame(VidFrame *f) { delete f; }
int VideoFrame_width(VidFrame *f) { return f ? f->width : 0; }
int VideoFrame_height(VidFrame *f) { return f ? f->height : 0; }
unsigned VideoFrame_GetWidth(VidFrame *f) { return f ? f->width : 0; }
unsigned VideoFrame_GetHeight(VidFrame *f) { return f ? f->height : 0; }
uint8_t *VideoFrame_GetYPlane__SWIG_0(VidFrame *f) { return f ? f->y.data() : nullptr; }
uint8_t *VideoFrame_GetUPlane__SWIG_0(VidFrame *f) { return f ? f->u.data() : nullptr; }
uint8_t *VideoFrame_GetVPlane__SWIG_0(VidFrame *f) { return f ? f->v.data() : nullptr; }
int VideoFrame_GetYPitch(VidFrame *f) { return f ? f->width : 0; }
int VideoFrame_GetUPitch(VidFrame *f) { return f ? f->cw() : 0; }
int VideoFrame_GetVPitch(VidFrame *f) { return f ? f->cw() : 0; }
void *VideoFrame_GetNativeHandle(VidFrame *) { return nullptr; }
// The buffer holder is an opaque copy of the frame.
void *VideoFrame_GetVideoFrameBuffer(VidFrame *f) { return f ? new VidFrame(*f) : nullptr; }
long long VideoFrame_GetTimeStamp(VidFrame *f) { return f ? f->timestamp : 0; }
void VideoFrame_SetTimeStamp(VidFrame *f, long long t) { if (f) f->timestamp = t; }
int *VideoFrame_GetVideoRotation(VidFrame *f) { return f ? new int(f->rotation) : nullptr; }
VidFrame *VideoFrame_Copy(VidFrame *f) { return f ? new VidFrame(*f) : nullptr; }
unsigned VideoFrame_IsExclusive(VidFrame *f) { return f ? 1 : 0; }

unsigned VideoFrame_SetToBlack(VidFrame *f) {
  if (!f) return 0;
  VidBlack(f);
  return 1;
}

VidFrame *VideoFrame_GetCopyWithRotationApplied(VidFrame *f) {
  if (!f) return nullptr;
  if (f->rotation != 90 && f->rotation != 180 && f->rotation != 270) return f;
  bool swap = f->rotation != 180;
  VidFrame *r = new VidFrame(swap ? f->height : f->width, swap ? f->width : f->height);
  r->timestamp = f->timestamp;
  libyuv::I420Rotate(f->y.data(), f->width, f->u.data(), f->cw(), f->v.data(), f->cw(),
                     r->y.data(), r->width, r->u.data(), r->cw(), r->v.data(), r->cw(),
                     f->width, f->height, (libyuv::RotationMode)f->rotation);
  return r;
}

unsigned VideoFrame_ConvertToRgbBuffer(VidFrame *f, unsigned fourcc, unsigned char *buffer, unsigned size,
                                       int stride_rgb) {
  if (!f || !buffer || f->width <= 0 || f->height <= 0) return 0;
  uint32_t cc = libyuv::CanonicalFourCC(fourcc);
  int64_t row = VidRowBytes(cc, f->width);
  int64_t stride = stride_rgb ? stride_rgb : row;
  if (!row || stride < row) return 0;
  int64_t needed = VidSampleSize(cc, stride, f->height);
  if (needed > size) return 0;
  if (libyuv::ConvertFromI420(f->y.data(), f->width, f->u.data(), f->cw(), f->v.data(), f->cw(), buffer,
                              (int)stride, f->width, f->height, cc) != 0) return 0;
  return (unsigned)needed;
}

void VideoFrame_StretchToPlanes(VidFrame *f, uint8_t *y, uint8_t *u, uint8_t *v, int pitchY, int pitchU,
                                int pitchV, unsigned width, unsigned height, unsigned interpolate, unsigned crop) {
  if (f)
    VidScale(f, y, u, v, pitchY, pitchU, pitchV, (int)width, (int)height, interpolate, crop);
}

void VideoFrame_StretchToFrame(VidFrame *f, VidFrame *t, unsigned interpolate, unsigned crop) {
  if (f && t)
    VidScale(f, t->y.data(), t->u.data(), t->v.data(), t->width, t->cw(), t->cw(), t->width, t->height,
             interpolate, crop);
}

VidFrame *VideoFrame_Stretch(VidFrame *f, unsigned w, unsigned h, unsigned interpolate, unsigned crop) {
  if (!f) return nullptr;
  VidFrame *r = new VidFrame((int)w, (int)h);
  r->timestamp = f->timestamp;
  r->rotation = f->rotation;
  VidScale(f, r->y.data(), r->u.data(), r->v.data(), r->width, r->cw(), r->cw(), r->width, r->height,
           interpolate, crop);
  return r;
}

unsigned VideoFrame_Validate(unsigned fourcc, int w, int h, unsigned char *sample, unsigned sample_size) {
  if (!sample || w <= 0 || h == 0) return 0;
  uint32_t cc = libyuv::CanonicalFourCC(fourcc);
  if (cc == libyuv::FOURCC_MJPG) return sample_size > 0;
  int64_t row = VidRowBytes(cc, w);
  if (!row) return 0;
  int64_t needed = VidSampleSize(cc, row, h < 0 ? -(int64_t)h : h);
  return sample_size >= needed;
}

void delete_VideoFrameFactory(VidFactory *p) { delete p; }
void VideoFrameFactory_SetApplyRotation(VidFactory *p, unsigned enable) { if (p) p->applyRotation = enable; }

// The captured frame is opaque here: the result is a black frame of the output size.
VidFrame *VideoFrameFactory_CreateAliasedFrame__SWIG_1(VidFactory *p, void *captured, int crop_w, int crop_h,
                                                        int out_w, int out_h) {
  (void)crop_w; (void)crop_h;
  if (!p || !captured) return nullptr;
  VidFrame *f = new VidFrame(out_w, out_h);
  VidBlack(f);
  return f;
}

VidFrame *VideoFrameFactory_CreateAliasedFrame__SWIG_0(VidFactory *p, void *captured, int cropped_w, int cropped_h) {
  return VideoFrameFactory_CreateAliasedFrame__SWIG_1(p, captured, cropped_w, cropped_h, cropped_w, cropped_h);
}

VidSinkWants *new_VideoSinkWants() { return new VidSinkWants(); }
void delete_VideoSinkWants(VidSinkWants *p) { delete p; }
void VideoSinkWants_rotation_applied_set(VidSinkWants *p, unsigned b) { if (p) p->rotation_applied = b; }
unsigned VideoSinkWants_rotation_applied_get(VidSinkWants *p) { return p && p->rotation_applied; }
void VideoSinkWants_black_frames_set(VidSinkWants *p, unsigned b) { if (p) p->black_frames = b; }
unsigned VideoSinkWants_black_frames_get(VidSinkWants *p) { return p && p->black_frames; }

void VideoSinkWants_max_pixel_count_set(VidSinkWants *p, VidOptionalInt *o) {
  if (IsNull(o, "rtc::Optional< int > const & type is null") || !p) return;
  p->max_pixel_count = *o;
}
VidOptionalInt *VideoSinkWants_max_pixel_count_get(VidSinkWants *p) {
  return p ? new VidOptionalInt(p->max_pixel_count) : nullptr;
}
void VideoSinkWants_max_pixel_count_step_up_set(VidSinkWants *p, VidOptionalInt *o) {
  if (IsNull(o, "rtc::Optional< int > const & type is null") || !p) return;
  p->max_pixel_count_step_up = *o;
}
VidOptionalInt *VideoSinkWants_max_pixel_count_step_up_get(VidSinkWants *p) {
  return p ? new VidOptionalInt(p->max_pixel_count_step_up) : nullptr;
}

int RefCountInterface_AddRef(VidRefCounted *p) { return p ? ++p->refs : 0; }
int RefCountInterface_Release(VidRefCounted *p) { return p ? Unref(p) : 0; }
int RefCountedModule_AddRef(VidRefCounted *p) { return RefCountInterface_AddRef(p); }
int RefCountedModule_Release(VidRefCounted *p) { return RefCountInterface_Release(p); }
void *RefCountedModule_SWIGUpcast(void *p) { return p; }
}
