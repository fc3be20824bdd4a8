/*
 * Stand-in for the native SIP engine that 002_ZenveVel loads as liblinphone-5.dll (the linphone
 * 3.x C API, which no package registry serves). Built by gcc into liblinphone-5.dll.so, the first
 * name .NET probes for that DllImport on Linux. Written from the wrapper's imports and the way it
 * uses them; it exports only the functions the wrapper calls, plus one for tests,
 * linphone_standin_incoming_call.
 *
 * There is no network and no audio. The core keeps the objects the wrapper creates and drives the
 * callbacks as a SIP engine would, on the thread that calls linphone_core_iterate (it has no
 * threads of its own), except OutgoingInit and OutgoingProgress, which an invite reports at once:
 * - a proxy config registers (Progress, then Ok) when the core holds credentials for its identity
 *   with a password, else it fails; disabling register clears it;
 * - an outgoing call goes Init, Progress, then on later iterates Ringing, Connected and
 *   StreamsRunning: the called party answers;
 * - an incoming call arrives through linphone_standin_incoming_call; its caller hears the DTMF
 *   sent while it is the current call;
 * - terminate ends a call and fills its call log.
 */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef unsigned char bool_t;

/* The numbers the wrapper's enums carry. */
enum { CallIdle, CallIncomingReceived, CallOutgoingInit, CallOutgoingProgress, CallOutgoingRinging,
	CallOutgoingEarlyMedia, CallConnected, CallStreamsRunning, CallPausing, CallPaused, CallResuming,
	CallRefered, CallError, CallEnd, CallPausedByRemote, CallUpdatedByRemote, CallIncomingEarlyMedia,
	CallUpdated };
enum { RegistrationNone, RegistrationProgress, RegistrationOk, RegistrationCleared, RegistrationFailed };
enum { CallOutgoing, CallIncoming };
enum { CallSuccess, CallAborted, CallMissed, CallDeclined };

typedef struct _LinphoneCore LinphoneCore;
typedef struct _LinphoneCall LinphoneCall;
typedef struct _LinphoneProxyConfig LinphoneProxyConfig;

/* The callback table, 21 pointer slots; the stand-in calls three of them. */
typedef struct {
	void *global_state_changed;
	void (*registration_state_changed)(LinphoneCore *, LinphoneProxyConfig *, int, const char *);
	void (*call_state_changed)(LinphoneCore *, LinphoneCall *, int, const char *);
	void *others[13];
	void (*display_status)(LinphoneCore *, const char *);
	void *display_message, *display_warning, *display_url, *show;
} LinphoneCoreVTable;

typedef struct {
	char *display, *user, *domain, *port;
	char *text; /* the last as_string_uri_only */
} LinphoneAddress;

typedef struct {
	bool_t video, early_media;
} LinphoneCallParams;

typedef struct {
	int dir, duration, status;
	LinphoneAddress *from, *to;
	long long start_date;
} LinphoneCallLog;

typedef struct LinphoneAuthInfo {
	char *username, *password, *domain;
	struct LinphoneAuthInfo *next;
} LinphoneAuthInfo;

struct _LinphoneProxyConfig {
	char *identity, *server_addr;
	int expires, state;
	bool_t reg_enabled, publish, escape_plus;
	LinphoneCore *lc; /* set while the core holds it */
	LinphoneProxyConfig *next;
};

struct _LinphoneCall {
	LinphoneCore *lc;
	int refs, dir, state;
	bool_t accepted, ended;
	time_t connected_at;
	LinphoneAddress *remote;
	char *user_agent;
	LinphoneCallParams params, remote_params;
	LinphoneCallLog log;
	void (*dtmf_heard)(char);
	LinphoneCall *next;
};

typedef struct LinphoneTunnelConfig {
	char *host;
	int port;
	struct LinphoneTunnelConfig *next;
} LinphoneTunnelConfig;

typedef struct {
	LinphoneTunnelConfig *servers;
	bool_t enabled;
	char *proxy_host, *proxy_user, *proxy_password;
	int proxy_port, reconnects;
} LinphoneTunnel;

typedef struct {
	bool_t automatically_initiate, automatically_accept;
} LinphoneVideoPolicy;

typedef struct Event {
	LinphoneProxyConfig *cfg; /* a registration change, or */
	LinphoneCall *call;       /* a call state change */
	int state;
	const char *message;
	struct Event *next;
} Event;

struct _LinphoneCore {
	LinphoneCoreVTable vtable;
	pthread_mutex_t lock; /* guards the event queue and the call list */
	Event *events;
	LinphoneProxyConfig *proxies, *default_proxy;
	LinphoneAuthInfo *auth_infos;
	LinphoneCall *calls, *current;
	LinphoneTunnel tunnel;
	LinphoneVideoPolicy video_policy;
	bool_t video_capture, video_display, video_preview, mic_muted;
	float playback_gain_db;
	unsigned int video_window, preview_window;
	char *user_agent, *ring, *ringback, *video_device;
};

/* The core the network delivers incoming calls to: the last one created. */
static LinphoneCore *listening_core;

static char *copy(const char *s) {
	return s ? strdup(s) : NULL;
}

static void replace(char **field, const char *value) {
	free(*field);
	*field = copy(value);
}

/* ---------------------------------------------------------------- addresses */

/* Parses "[Display] <sip:user@domain[:port]>" or "sip:user@domain[:port]"; NULL if it is neither. */
LinphoneAddress *linphone_address_new(const char *uri) {
	if (!uri) return NULL;
	char *text = strdup(uri), *display = NULL, *s = text;
	char *open = strchr(text, '<');
	if (open) {
		char *close = strchr(open, '>');
		if (!close) { free(text); return NULL; }
		*close = '\0';
		*open = '\0';
		char *start = text, *end = open;
		while (*start == ' ' || *start == '"') start++;
		while (end > start && (end[-1] == ' ' || end[-1] == '"')) end--;
		*end = '\0';
		if (*start) display = strdup(start);
		s = open + 1;
	}
	if (strncmp(s, "sip:", 4) != 0) { free(text); free(display); return NULL; }
	s += 4;
	s[strcspn(s, ";?>")] = '\0';
	char *at = strchr(s, '@'), *host = at ? at + 1 : s;
	char *colon = strchr(host, ':');
	if (colon) *colon = '\0';
	if (!*host || strchr(s, ' ') || (at && at == s)) { free(text); free(display); return NULL; }
	LinphoneAddress *a = calloc(1, sizeof *a);
	a->display = display;
	if (at) { *at = '\0'; a->user = strdup(s); }
	a->domain = strdup(host);
	a->port = colon ? strdup(colon + 1) : NULL;
	free(text);
	return a;
}

LinphoneAddress *linphone_address_clone(const LinphoneAddress *a) {
	if (!a) return NULL;
	LinphoneAddress *c = calloc(1, sizeof *c);
	c->display = copy(a->display);
	c->user = copy(a->user);
	c->domain = copy(a->domain);
	c->port = copy(a->port);
	return c;
}

void linphone_address_destroy(LinphoneAddress *a) {
	if (!a) return;
	free(a->display); free(a->user); free(a->domain); free(a->port); free(a->text);
	free(a);
}

const char *linphone_address_get_username(const LinphoneAddress *a) {
	return a ? a->user : NULL;
}

const char *linphone_address_get_domain(const LinphoneAddress *a) {
	return a ? a->domain : NULL;
}

void linphone_address_set_username(LinphoneAddress *a, const char *user) {
	if (a) replace(&a->user, user);
}

void linphone_address_set_display_name(LinphoneAddress *a, const char *display) {
	if (a) replace(&a->display, display);
}

/* "sip:user@domain[:port]"; the text belongs to the address. */
const char *linphone_address_as_string_uri_only(LinphoneAddress *a) {
	if (!a) return NULL;
	size_t n = 16 + strlen(a->domain) + (a->user ? strlen(a->user) : 0) + (a->port ? strlen(a->port) : 0);
	free(a->text);
	a->text = malloc(n);
	strcpy(a->text, "sip:");
	if (a->user) { strcat(a->text, a->user); strcat(a->text, "@"); }
	strcat(a->text, a->domain);
	if (a->port) { strcat(a->text, ":"); strcat(a->text, a->port); }
	return a->text;
}

/* --------------------------------------------------------------- the events */

static void queue(LinphoneCore *lc, LinphoneProxyConfig *cfg, LinphoneCall *call, int state, const char *message) {
	Event *e = calloc(1, sizeof *e), **tail;
	e->cfg = cfg;
	e->call = call;
	e->state = state;
	e->message = message;
	if (call) call->refs++;
	pthread_mutex_lock(&lc->lock);
	for (tail = &lc->events; *tail; tail = &(*tail)->next) ;
	*tail = e;
	pthread_mutex_unlock(&lc->lock);
}

static bool_t has_credentials(LinphoneCore *lc, const char *identity) {
	LinphoneAddress *a = linphone_address_new(identity);
	bool_t found = 0;
	for (LinphoneAuthInfo *i = lc->auth_infos; a && a->user && i && !found; i = i->next)
		found = strcmp(i->username, a->user) == 0 && (!i->domain || strcmp(i->domain, a->domain) == 0)
			&& i->password && *i->password;
	linphone_address_destroy(a);
	return found;
}

void linphone_call_unref(LinphoneCall *call);
void linphone_auth_info_destroy(LinphoneAuthInfo *i);
void linphone_tunnel_clean_servers(LinphoneTunnel *tunnel);

static void set_call_state(LinphoneCore *lc, LinphoneCall *call, int state, const char *message) {
	call->state = state;
	if (state == CallConnected) call->connected_at = time(NULL);
	if (lc->vtable.call_state_changed) lc->vtable.call_state_changed(lc, call, state, message);
	if (lc->vtable.display_status) lc->vtable.display_status(lc, message);
}

/* What follows a state once it is reported: the server's answer to a register, the called
 * party's answer to an invite, the media once connected. */
static void follow(LinphoneCore *lc, Event *e) {
	if (e->cfg && e->state == RegistrationProgress) {
		if (has_credentials(lc, e->cfg->identity))
			queue(lc, e->cfg, NULL, RegistrationOk, "Registration successful");
		else
			queue(lc, e->cfg, NULL, RegistrationFailed, "Wrong user name or password, go to the settings menu");
	}
	if (!e->call || e->call->ended) return;
	if (e->state == CallOutgoingRinging) queue(lc, NULL, e->call, CallConnected, "Connected.");
	if (e->state == CallConnected || e->state == CallUpdated) queue(lc, NULL, e->call, CallStreamsRunning, "Streams running");
	if (e->state == CallPausing) queue(lc, NULL, e->call, CallPaused, "Call paused");
}

/* Reports what was queued before this iterate; what the handlers cause waits for the next one. */
void linphone_core_iterate(LinphoneCore *lc) {
	if (!lc) return;
	pthread_mutex_lock(&lc->lock);
	Event *e = lc->events, *next;
	lc->events = NULL;
	pthread_mutex_unlock(&lc->lock);
	for (; e; e = next) {
		next = e->next;
		if (e->cfg && e->cfg->lc == lc) {
			e->cfg->state = e->state;
			if (lc->vtable.registration_state_changed)
				lc->vtable.registration_state_changed(lc, e->cfg, e->state, e->message);
			if (lc->vtable.display_status) lc->vtable.display_status(lc, e->message);
			follow(lc, e);
		} else if (e->call && (!e->call->ended || e->state == CallEnd)) {
			set_call_state(lc, e->call, e->state, e->message);
			follow(lc, e);
			if (e->state == CallEnd) {
				pthread_mutex_lock(&lc->lock);
				for (LinphoneCall **c = &lc->calls; *c; c = &(*c)->next)
					if (*c == e->call) { *c = e->call->next; break; }
				pthread_mutex_unlock(&lc->lock);
				linphone_call_unref(e->call); /* the core's own reference */
			}
		}
		if (e->call) linphone_call_unref(e->call);
		free(e);
	}
}

/* ----------------------------------------------------------------- the core */

LinphoneCore *linphone_core_new(const LinphoneCoreVTable *vtable, const char *config_path,
		const char *factory_config_path, void *user_data) {
	LinphoneCore *lc = calloc(1, sizeof *lc);
	if (vtable) lc->vtable = *vtable;
	pthread_mutex_init(&lc->lock, NULL);
	listening_core = lc;
	return lc;
}

void linphone_core_destroy(LinphoneCore *lc) {
	if (!lc) return;
	if (listening_core == lc) listening_core = NULL;
	for (Event *e = lc->events, *n; e; e = n) { n = e->next; free(e); }
	for (LinphoneAuthInfo *i = lc->auth_infos, *n; i; i = n) { n = i->next; linphone_auth_info_destroy(i); }
	for (LinphoneProxyConfig *p = lc->proxies; p; p = p->next) p->lc = NULL;
	linphone_tunnel_clean_servers(&lc->tunnel);
	free(lc->tunnel.proxy_host); free(lc->tunnel.proxy_user); free(lc->tunnel.proxy_password);
	free(lc->user_agent); free(lc->ring); free(lc->ringback); free(lc->video_device);
	pthread_mutex_destroy(&lc->lock);
	free(lc);
}

void linphone_core_disable_logs(void) {
	/* the stand-in writes no log */
}

void linphone_core_set_user_agent(LinphoneCore *lc, const char *name, const char *version) {
	free(lc->user_agent);
	lc->user_agent = malloc(strlen(name) + strlen(version) + 2);
	strcat(strcat(strcpy(lc->user_agent, name), "/"), version);
}

void linphone_core_set_ring(LinphoneCore *lc, const char *path) {
	replace(&lc->ring, path);
}

void linphone_core_set_ringback(LinphoneCore *lc, const char *path) {
	replace(&lc->ringback, path);
}

void linphone_core_mute_mic(LinphoneCore *lc, bool_t muted) {
	lc->mic_muted = muted;
}

bool_t linphone_core_is_mic_muted(LinphoneCore *lc) {
	return lc->mic_muted;
}

void linphone_core_set_playback_gain_db(LinphoneCore *lc, float gain) {
	lc->playback_gain_db = gain;
}

float linphone_core_get_playback_gain_db(LinphoneCore *lc) {
	return lc->playback_gain_db;
}

void linphone_core_enable_video(LinphoneCore *lc, bool_t capture, bool_t display) {
	lc->video_capture = capture;
	lc->video_display = display;
}

void linphone_core_enable_video_preview(LinphoneCore *lc, bool_t enabled) {
	lc->video_preview = enabled;
}

bool_t linphone_core_video_preview_enabled(LinphoneCore *lc) {
	return lc->video_preview;
}

void linphone_core_set_native_preview_window_id(LinphoneCore *lc, unsigned int id) {
	lc->preview_window = id;
}

void linphone_core_set_native_video_window_id(LinphoneCore *lc, unsigned int id) {
	lc->video_window = id;
}

LinphoneVideoPolicy *linphone_core_get_video_policy(LinphoneCore *lc) {
	return &lc->video_policy;
}

/* No camera: the list is empty, and a device that is not in it is refused. */
const char **linphone_core_get_video_devices(LinphoneCore *lc) {
	static const char *devices[] = { NULL };
	return devices;
}

int linphone_core_set_video_device(LinphoneCore *lc, const char *id) {
	for (const char **d = linphone_core_get_video_devices(lc); *d; d++)
		if (id && strcmp(*d, id) == 0) { replace(&lc->video_device, id); return 0; }
	return -1;
}

const char *linphone_core_get_video_device(LinphoneCore *lc) {
	return lc->video_device;
}

/* ------------------------------------------------- credentials and proxies */

LinphoneAuthInfo *linphone_auth_info_new(const char *username, const char *userid, const char *password,
		const char *ha1, const char *realm, const char *domain) {
	LinphoneAuthInfo *i = calloc(1, sizeof *i);
	i->username = copy(username);
	i->password = copy(password);
	i->domain = copy(domain);
	return i;
}

void linphone_auth_info_destroy(LinphoneAuthInfo *i) {
	if (!i) return;
	free(i->username); free(i->password); free(i->domain); free(i);
}

/* The core keeps its own copy, replacing the one for the same user and domain. */
void linphone_core_add_auth_info(LinphoneCore *lc, const LinphoneAuthInfo *info) {
	if (!info || !info->username) return;
	LinphoneAuthInfo **i;
	for (i = &lc->auth_infos; *i; i = &(*i)->next)
		if (strcmp((*i)->username, info->username) == 0
				&& ((*i)->domain == info->domain || ((*i)->domain && info->domain && strcmp((*i)->domain, info->domain) == 0)))
			break;
	if (!*i) *i = linphone_auth_info_new(info->username, NULL, NULL, NULL, NULL, info->domain);
	replace(&(*i)->password, info->password);
}

LinphoneProxyConfig *linphone_proxy_config_new(void) {
	return calloc(1, sizeof(LinphoneProxyConfig));
}

int linphone_proxy_config_set_identity(LinphoneProxyConfig *cfg, const char *identity) {
	LinphoneAddress *a = linphone_address_new(identity);
	if (!a) return -1;
	linphone_address_destroy(a);
	replace(&cfg->identity, identity);
	return 0;
}

const char *linphone_proxy_config_get_identity(const LinphoneProxyConfig *cfg) {
	return cfg->identity;
}

int linphone_proxy_config_set_server_addr(LinphoneProxyConfig *cfg, const char *server) {
	replace(&cfg->server_addr, server);
	return 0;
}

void linphone_proxy_config_set_expires(LinphoneProxyConfig *cfg, int expires) {
	cfg->expires = expires;
}

void linphone_proxy_config_enable_register(LinphoneProxyConfig *cfg, bool_t value) {
	cfg->reg_enabled = value;
}

void linphone_proxy_config_enable_publish(LinphoneProxyConfig *cfg, bool_t value) {
	cfg->publish = value;
}

void linphone_proxy_config_set_dial_escape_plus(LinphoneProxyConfig *cfg, bool_t value) {
	cfg->escape_plus = value;
}

void linphone_proxy_config_edit(LinphoneProxyConfig *cfg) {
	/* changes apply at done */
}

/* Applies the changes: a config the core holds registers, or unregisters once registered. An
 * unregistered config no longer counts as registered at once; its Cleared report comes on the next
 * iterate. */
int linphone_proxy_config_done(LinphoneProxyConfig *cfg) {
	if (!cfg->lc) return 0;
	if (cfg->reg_enabled)
		queue(cfg->lc, cfg, NULL, RegistrationProgress, "Registration in progress");
	else if (cfg->state == RegistrationOk) {
		cfg->state = RegistrationCleared;
		queue(cfg->lc, cfg, NULL, RegistrationCleared, "Unregistration done");
	}
	return 0;
}

int linphone_proxy_config_get_state(const LinphoneProxyConfig *cfg) {
	return cfg->state;
}

bool_t linphone_proxy_config_is_registered(const LinphoneProxyConfig *cfg) {
	return cfg->state == RegistrationOk;
}

int linphone_core_add_proxy_config(LinphoneCore *lc, LinphoneProxyConfig *cfg) {
	if (cfg->lc == lc) return 0;
	cfg->lc = lc;
	cfg->next = lc->proxies;
	lc->proxies = cfg;
	return 0;
}

/* The config is only unlinked: events already queued for it are dropped, the wrapper may still
 * read it. */
void linphone_core_remove_proxy_config(LinphoneCore *lc, LinphoneProxyConfig *cfg) {
	for (LinphoneProxyConfig **p = &lc->proxies; *p; p = &(*p)->next)
		if (*p == cfg) { *p = cfg->next; break; }
	cfg->lc = NULL;
	if (lc->default_proxy == cfg) lc->default_proxy = NULL;
}

void linphone_core_set_default_proxy(LinphoneCore *lc, LinphoneProxyConfig *cfg) {
	lc->default_proxy = cfg;
}

void linphone_core_refresh_registers(LinphoneCore *lc) {
	for (LinphoneProxyConfig *p = lc->proxies; p; p = p->next)
		if (p->reg_enabled) queue(lc, p, NULL, RegistrationProgress, "Refreshing registration");
}

const char *linphone_registration_state_to_string(int state) {
	static const char *names[] = { "LinphoneRegistrationNone", "LinphoneRegistrationProgress",
		"LinphoneRegistrationOk", "LinphoneRegistrationCleared", "LinphoneRegistrationFailed" };
	return state >= 0 && state <= RegistrationFailed ? names[state] : "Invalid";
}

/* A plain number or user goes to the default proxy's domain. */
LinphoneAddress *linphone_core_interpret_url(LinphoneCore *lc, const char *url) {
	if (!url || !*url) return NULL;
	if (strncmp(url, "sip:", 4) == 0 || strchr(url, '<')) return linphone_address_new(url);
	LinphoneAddress *a, *proxy = NULL;
	char *uri;
	if (strchr(url, '@')) {
		uri = malloc(strlen(url) + 5);
		strcat(strcpy(uri, "sip:"), url);
	} else {
		if (!lc->default_proxy || !(proxy = linphone_address_new(lc->default_proxy->identity))) return NULL;
		uri = malloc(strlen(url) + strlen(proxy->domain) + 6);
		strcat(strcat(strcat(strcpy(uri, "sip:"), url), "@"), proxy->domain);
		linphone_address_destroy(proxy);
	}
	a = linphone_address_new(uri);
	free(uri);
	return a;
}

/* ------------------------------------------------------------------- calls */

LinphoneCallParams *linphone_core_create_default_call_parameters(LinphoneCore *lc) {
	LinphoneCallParams *p = calloc(1, sizeof *p);
	p->video = lc->video_capture && lc->video_display;
	return p;
}

LinphoneCallParams *linphone_call_params_copy(const LinphoneCallParams *p) {
	if (!p) return NULL;
	LinphoneCallParams *c = malloc(sizeof *c);
	*c = *p;
	return c;
}

void linphone_call_params_destroy(LinphoneCallParams *p) {
	free(p);
}

void linphone_call_params_enable_video(LinphoneCallParams *p, bool_t enabled) {
	if (p) p->video = enabled;
}

bool_t linphone_call_params_video_enabled(const LinphoneCallParams *p) {
	return p ? p->video : 0;
}

void linphone_call_params_enable_early_media_sending(LinphoneCallParams *p, bool_t enabled) {
	if (p) p->early_media = enabled;
}

static LinphoneAddress *own_address(LinphoneCore *lc) {
	return linphone_address_new(lc->default_proxy ? lc->default_proxy->identity : "sip:anonymous@localhost");
}

static LinphoneCall *new_call(LinphoneCore *lc, int dir, LinphoneAddress *remote) {
	LinphoneCall *call = calloc(1, sizeof *call);
	call->lc = lc;
	call->refs = 1;
	call->dir = dir;
	call->remote = remote;
	call->log.dir = dir;
	call->log.start_date = time(NULL);
	call->log.from = dir == CallOutgoing ? own_address(lc) : linphone_address_clone(remote);
	call->log.to = dir == CallOutgoing ? linphone_address_clone(remote) : own_address(lc);
	pthread_mutex_lock(&lc->lock);
	call->next = lc->calls;
	lc->calls = call;
	if (!lc->current) lc->current = call;
	pthread_mutex_unlock(&lc->lock);
	return call;
}

LinphoneCall *linphone_core_invite_address_with_params(LinphoneCore *lc, const LinphoneAddress *addr,
		const LinphoneCallParams *params) {
	if (!addr) return NULL;
	LinphoneCall *call = new_call(lc, CallOutgoing, linphone_address_clone(addr));
	lc->current = call;
	if (params) call->params = *params;
	call->remote_params = call->params;
	set_call_state(lc, call, CallOutgoingInit, "Starting outgoing call");
	set_call_state(lc, call, CallOutgoingProgress, "In progress");
	queue(lc, NULL, call, CallOutgoingRinging, "Remote ringing.");
	return call;
}

/* For tests: a call from `from` reaches the running core and is reported on its next iterate. */
LinphoneCall *linphone_standin_incoming_call(const char *from, bool_t video, const char *user_agent,
		void (*dtmf_heard)(char)) {
	LinphoneCore *lc = listening_core;
	LinphoneAddress *remote = linphone_address_new(from);
	if (!lc || !remote) { linphone_address_destroy(remote); return NULL; }
	LinphoneCall *call = new_call(lc, CallIncoming, remote);
	call->remote_params.video = video;
	call->user_agent = copy(user_agent);
	call->dtmf_heard = dtmf_heard;
	queue(lc, NULL, call, CallIncomingReceived, "Incoming call");
	return call;
}

LinphoneCall *linphone_call_ref(LinphoneCall *call) {
	call->refs++;
	return call;
}

void linphone_call_unref(LinphoneCall *call) {
	if (--call->refs > 0) return;
	linphone_address_destroy(call->remote);
	linphone_address_destroy(call->log.from);
	linphone_address_destroy(call->log.to);
	free(call->user_agent);
	free(call);
}

LinphoneCore *linphone_call_get_core(const LinphoneCall *call) {
	return call->lc;
}

LinphoneCall *linphone_core_get_current_call(LinphoneCore *lc) {
	return lc->current;
}

int linphone_call_get_dir(const LinphoneCall *call) {
	return call->dir;
}

LinphoneAddress *linphone_call_get_remote_address(const LinphoneCall *call) {
	return call ? call->remote : NULL;
}

const char *linphone_call_get_remote_address_as_string(const LinphoneCall *call) {
	return linphone_address_as_string_uri_only(call->remote);
}

const char *linphone_call_get_remote_user_agent(LinphoneCall *call) {
	return call->user_agent;
}

LinphoneCallParams *linphone_call_get_current_params(LinphoneCall *call) {
	return &call->params;
}

LinphoneCallParams *linphone_call_get_remote_params(LinphoneCall *call) {
	return &call->remote_params;
}

int linphone_call_get_duration(const LinphoneCall *call) {
	if (call->ended) return call->log.duration;
	return call->connected_at ? (int)(time(NULL) - call->connected_at) : 0;
}

/* No loss on a stand-in: full quality while the media runs, -1 otherwise. */
float linphone_call_get_current_quality(const LinphoneCall *call) {
	return call->state == CallStreamsRunning ? 5.0f : -1.0f;
}

int linphone_core_accept_call(LinphoneCore *lc, LinphoneCall *call) {
	if (!call) call = lc->current;
	if (!call || call->dir != CallIncoming || call->accepted || call->ended) return -1;
	call->accepted = 1;
	call->params.video = call->remote_params.video && lc->video_capture && lc->video_display;
	lc->current = call;
	queue(lc, NULL, call, CallConnected, "Connected.");
	return 0;
}

int linphone_core_pause_all_calls(LinphoneCore *lc) {
	pthread_mutex_lock(&lc->lock);
	LinphoneCall *calls = lc->calls;
	pthread_mutex_unlock(&lc->lock);
	for (LinphoneCall *c = calls; c; c = c->next)
		if (!c->ended && (c->state == CallConnected || c->state == CallStreamsRunning)) {
			queue(lc, NULL, c, CallPausing, "Pausing call");
			if (lc->current == c) lc->current = NULL;
		}
	return 0;
}

/* Ends the call, or the current one for NULL; the call log gets its duration and status. */
int linphone_core_terminate_call(LinphoneCore *lc, LinphoneCall *call) {
	if (!call) call = lc->current;
	if (!call || call->ended) return -1;
	call->log.duration = linphone_call_get_duration(call);
	call->log.status = call->connected_at ? CallSuccess : call->dir == CallIncoming ? CallDeclined : CallAborted;
	call->ended = 1;
	if (lc->current == call) lc->current = NULL;
	queue(lc, NULL, call, CallEnd, "Call terminated");
	return 0;
}

int linphone_core_update_call(LinphoneCore *lc, LinphoneCall *call, const LinphoneCallParams *params) {
	if (!call || call->ended) return -1;
	if (params) call->params = *params;
	call->remote_params.video = call->params.video;
	queue(lc, NULL, call, CallUpdated, "Call updated");
	return 0;
}

int linphone_core_defer_call_update(LinphoneCore *lc, LinphoneCall *call) {
	/* the answer comes with accept_call_update */
	return call && !call->ended ? 0 : -1;
}

int linphone_core_accept_call_update(LinphoneCore *lc, LinphoneCall *call, const LinphoneCallParams *params) {
	if (!call || call->ended) return -1;
	if (params) call->params.video = params->video && call->remote_params.video;
	queue(lc, NULL, call, CallStreamsRunning, "Streams running");
	return 0;
}

/* The caller of the current call hears the key. */
void linphone_core_send_dtmf(LinphoneCore *lc, char dtmf) {
	if (lc->current && lc->current->dtmf_heard) lc->current->dtmf_heard(dtmf);
}

void linphone_core_play_dtmf(LinphoneCore *lc, char dtmf, int duration_ms) {
	/* no sound card */
}

LinphoneCallLog *linphone_call_get_call_log(LinphoneCall *call) {
	return &call->log;
}

int linphone_call_log_get_dir(const LinphoneCallLog *log) {
	return log->dir;
}

LinphoneAddress *linphone_call_log_get_from(const LinphoneCallLog *log) {
	return log->from;
}

LinphoneAddress *linphone_call_log_get_to(const LinphoneCallLog *log) {
	return log->to;
}

long long linphone_call_log_get_start_date(const LinphoneCallLog *log) {
	return log->start_date;
}

int linphone_call_log_get_duration(const LinphoneCallLog *log) {
	return log->duration;
}

int linphone_call_log_get_status(const LinphoneCallLog *log) {
	return log->status;
}

/* ------------------------------------------------------------------ tunnel */

LinphoneTunnel *linphone_core_get_tunnel(LinphoneCore *lc) {
	return &lc->tunnel;
}

LinphoneTunnelConfig *linphone_tunnel_config_new(void) {
	return calloc(1, sizeof(LinphoneTunnelConfig));
}

void linphone_tunnel_config_set_host(LinphoneTunnelConfig *config, const char *host) {
	replace(&config->host, host);
}

void linphone_tunnel_config_set_port(LinphoneTunnelConfig *config, int port) {
	config->port = port;
}

/* The tunnel takes the config. */
void linphone_tunnel_add_server(LinphoneTunnel *tunnel, LinphoneTunnelConfig *config) {
	config->next = tunnel->servers;
	tunnel->servers = config;
}

void linphone_tunnel_clean_servers(LinphoneTunnel *tunnel) {
	for (LinphoneTunnelConfig *t = tunnel->servers, *n; t; t = n) { n = t->next; free(t->host); free(t); }
	tunnel->servers = NULL;
}

void linphone_tunnel_enable(LinphoneTunnel *tunnel, bool_t enabled) {
	tunnel->enabled = enabled;
}

bool_t linphone_tunnel_enabled(const LinphoneTunnel *tunnel) {
	return tunnel->enabled;
}

/* A NULL host clears the proxy. */
void linphone_tunnel_set_http_proxy(LinphoneTunnel *tunnel, const char *host, int port, const char *username,
		const char *password) {
	replace(&tunnel->proxy_host, host);
	replace(&tunnel->proxy_user, username);
	replace(&tunnel->proxy_password, password);
	tunnel->proxy_port = port;
}

void linphone_tunnel_reconnect(LinphoneTunnel *tunnel) {
	tunnel->reconnects++;
}
