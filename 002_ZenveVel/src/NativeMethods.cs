/*
 * Binds the native call engine and two helper libraries for P/Invoke, and holds the managed side
 * of the engine's callbacks. Static handlers for call state, registration and display status turn
 * engine notifications into events on the PrinelioCore singleton and its PrinelioCall wrappers.
 * Wrappers are keyed by the hex form of the native call pointer. A wrapper is registered on
 * IncomingReceived or OutgoingInit and removed on Error or End, where updateCallLog writes the
 * history row. smartDial rewrites a number using the active SIP account's area and a number-series
 * table, and the ANSI helpers allocate the C strings that freeNativeString releases.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using ZenveVel;

internal unsafe partial class NativeMethods
{
    /// <summary>
    /// Every engine import below names its library through this constant, so changing the engine
    /// DLL means changing this one line; the two imports just below load their own libraries by
    /// literal name.
    /// </summary>
    private const string LinphoneLibrary = "liblinphone-5.dll";

    /// <summary>
    /// Unlike the engine imports, this one and the next set SetLastError. The runtime therefore
    /// saves the OS error code right after the native call, and Marshal.GetLastWin32Error can read
    /// it before another call overwrites it. The output is an untyped pointer to memory the caller
    /// supplies.
    /// </summary>
    [DllImport("libaxtelkey.dll", EntryPoint = "prinelio_key_decode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int prinelio_key_decode(sbyte* key, sbyte* secret, void* output);

    /// <summary>
    /// Both arguments cross as raw pointers with no marshalling, so the caller must already have
    /// laid out the format and the argument block in native memory.
    /// </summary>
    [DllImport("libortp-8.dll", EntryPoint = "ortp_strdup_vprintf", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern sbyte* ortp_strdup_vprintf(sbyte* format, sbyte* args);

    /// <summary>
    /// SuppressUnmanagedCodeSecurity on each engine import skips the runtime's unmanaged-code
    /// permission check on every call. Where the engine takes or returns a flag, the type is byte,
    /// with zero as false and any other value as true. Strings cross as sbyte* pointers to
    /// null-terminated C strings.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_native_video_window_id(_LinphoneCore* lc, uint windowId);
    /// <summary>
    /// Accept and defer, with the import below, are the engine's two replies to a remote update of
    /// a call, the state that onCallStateChanged receives as LinphoneCallUpdatedByRemote.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_accept_call_update(_LinphoneCore* lc, _LinphoneCall* call, _LinphoneCallParams* callParams);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_defer_call_update(_LinphoneCore* lc, _LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneVideoPolicy* linphone_core_get_video_policy(_LinphoneCore* lc);
    /// <summary>
    /// Releases parameter objects the caller owns, such as those from linphone_call_params_copy or
    /// linphone_core_create_default_call_parameters.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_call_params_destroy(_LinphoneCallParams* callParams);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_update_call(_LinphoneCore* lc, _LinphoneCall* call, _LinphoneCallParams* callParams);
    /// <summary>
    /// Turns video on or off in a parameter object only; the change reaches the call once the
    /// object is passed to an update or accept call.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_call_params_enable_video(_LinphoneCallParams* callParams, byte enabled);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallParams* linphone_call_get_current_params(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallParams* linphone_call_params_copy(_LinphoneCallParams* callParams);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_mute_mic(_LinphoneCore* lc, byte muted);
    /// <summary>
    /// Reads back the flag that linphone_core_mute_mic sets, as a byte where nonzero means muted.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern byte linphone_core_is_mic_muted(_LinphoneCore* lc);
    /// <summary>
    /// The gain is in decibels as a float: 0 leaves the level as it is, and negative values make
    /// playback quieter.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_playback_gain_db(_LinphoneCore* lc, float gain);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern float linphone_core_get_playback_gain_db(_LinphoneCore* lc);
    /// <summary>
    /// Plays the tone locally for durationMs milliseconds, while linphone_core_send_dtmf below
    /// sends it into the call. The digit is one ASCII character cast to sbyte, such as (sbyte)'5'
    /// or (sbyte)'#'.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_play_dtmf(_LinphoneCore* lc, sbyte dtmf, int durationMs);
    /// <summary>
    /// Lets code that holds only a call pointer reach the core that owns the call.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCore* linphone_call_get_core(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_send_dtmf(_LinphoneCore* lc, sbyte dtmf);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern float linphone_call_get_current_quality(_LinphoneCall* call);
    /// <summary>
    /// The call's running time in whole seconds, as an int.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_call_get_duration(_LinphoneCall* call);
    /// <summary>
    /// Strings returned by the address and call getters are only read here through new string,
    /// which copies them into managed memory. None of them is passed to freeNativeString. A null
    /// result becomes an empty string in that constructor.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_address_get_username(SalAddress* address);
    /// <summary>
    /// The remote address stays with the call. The code here never destroys it and only clones it
    /// in smartDial before changing anything.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern SalAddress* linphone_call_get_remote_address(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCall* linphone_core_get_current_call(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_terminate_call(_LinphoneCore* lc, _LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern byte linphone_call_params_video_enabled(_LinphoneCallParams* callParams);
    /// <summary>
    /// The remote side's parameters can be tested with linphone_call_params_video_enabled to see
    /// whether the peer offers video.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallParams* linphone_call_get_remote_params(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_accept_call(_LinphoneCore* lc, _LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_pause_all_calls(_LinphoneCore* lc);
    /// <summary>
    /// updateCallLog copies this string into the history row, and Call.add uses it there.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_call_get_remote_user_agent(_LinphoneCall* call);
    /// <summary>
    /// The direction comes back as the _LinphoneCallDir enum, with outgoing as 0 and incoming as 1.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallDir linphone_call_get_dir(_LinphoneCall* call);
    /// <summary>
    /// After this call the core pointer, and every pointer obtained through it, can no longer be
    /// used.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_destroy(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_disable_logs();
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_tunnel_reconnect(_LinphoneTunnel* tunnel);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_tunnel_set_http_proxy(_LinphoneTunnel* tunnel, sbyte* host, int port, sbyte* username, sbyte* password);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern byte linphone_tunnel_enabled(_LinphoneTunnel* tunnel);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_refresh_registers(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_tunnel_enable(_LinphoneTunnel* tunnel, byte enabled);
    /// <summary>
    /// A tunnel server is described by a config from linphone_tunnel_config_new, given its host and
    /// port through the two setters below, and then added here. linphone_tunnel_clean_servers
    /// empties the list when the whole set is replaced.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_tunnel_add_server(_LinphoneTunnel* tunnel, _LinphoneTunnelConfig* config);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_tunnel_config_set_port(_LinphoneTunnelConfig* config, int port);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_tunnel_config_set_host(_LinphoneTunnelConfig* config, sbyte* host);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneTunnelConfig* linphone_tunnel_config_new();
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_tunnel_clean_servers(_LinphoneTunnel* tunnel);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneTunnel* linphone_core_get_tunnel(_LinphoneCore* lc);
    /// <summary>
    /// Releases addresses this code owns, such as the clone that smartDial returns. Addresses read
    /// from a call or a call log are not passed here.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_address_destroy(SalAddress* address);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_address_as_string_uri_only(SalAddress* address);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_proxy_config_get_identity(_LinphoneProxyConfig* cfg);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern SalAddress* linphone_address_new(sbyte* uri);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_ringback(_LinphoneCore* lc, sbyte* path);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern byte linphone_core_video_preview_enabled(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_native_preview_window_id(_LinphoneCore* lc, uint windowId);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_ring(_LinphoneCore* lc, sbyte* path);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_call_params_enable_early_media_sending(_LinphoneCallParams* callParams, byte enabled);
    /// <summary>
    /// Starts an outgoing call with the given parameters. The engine then reports the new call
    /// through onCallStateChanged, starting with LinphoneCallOutgoingInit.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCall* linphone_core_invite_address_with_params(_LinphoneCore* lc, SalAddress* address, _LinphoneCallParams* callParams);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallParams* linphone_core_create_default_call_parameters(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern SalAddress* linphone_core_interpret_url(_LinphoneCore* lc, sbyte* url);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_core_get_video_device(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_enable_self_view(_LinphoneCore* lc, byte enabled);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_video_policy(_LinphoneCore* lc, _LinphoneVideoPolicy* policy);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _MSList* linphone_core_get_video_codecs(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_set_video_device(_LinphoneCore* lc, sbyte* deviceId);
    /// <summary>
    /// The result is a pointer to C-string pointers, one per video device name.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte** linphone_core_get_video_devices(_LinphoneCore* lc);
    /// <summary>
    /// The timeout is given in seconds.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_nortp_timeout(_LinphoneCore* lc, int seconds);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_use_rfc2833_for_dtmf(_LinphoneCore* lc, byte useRfc2833);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_clear_proxy_config(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_clear_all_auth_info(_LinphoneCore* lc);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_enable_video_preview(_LinphoneCore* lc, byte enabled);
    /// <summary>
    /// Capture and display are separate flags, so video can be shown without being sent, and the
    /// other way round.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_enable_video(_LinphoneCore* lc, byte captureEnabled, byte displayEnabled);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_max_calls(_LinphoneCore* lc, int maxCalls);
    /// <summary>
    /// Expects a _LinphoneCoreVTable laid out slot for slot as the engine's table. The callback
    /// delegates near the end of this class have signatures that match its registration, call-state
    /// and display-status slots.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCore* linphone_core_new(_LinphoneCoreVTable* vtable, sbyte* configPath, sbyte* factoryConfigPath, void* userData);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_user_agent(_LinphoneCore* lc, sbyte* name, sbyte* version);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_address_set_display_name(SalAddress* address, sbyte* displayName);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_address_set_username(SalAddress* address, sbyte* username);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern SalAddress* linphone_address_clone(SalAddress* address);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallStatus linphone_call_log_get_status(_LinphoneCallLog* log);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_call_log_get_duration(_LinphoneCallLog* log);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallDir linphone_call_log_get_dir(_LinphoneCallLog* log);
    /// <summary>
    /// Start time as Unix seconds in a long; updateCallLog converts it to local time.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern long linphone_call_log_get_start_date(_LinphoneCallLog* log);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern SalAddress* linphone_call_log_get_to(_LinphoneCallLog* log);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern SalAddress* linphone_call_log_get_from(_LinphoneCallLog* log);
    /// <summary>
    /// The call log is read in updateCallLog while the call is still referenced, on Error or End
    /// before the unref.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCallLog* linphone_call_get_call_log(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_address_get_display_name(SalAddress* address);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_registration_state_to_string(_LinphoneRegistrationState state);
    /// <summary>
    /// onCallStateChanged prints this whole remote address for incoming calls before smartDial
    /// runs.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_call_get_remote_address_as_string(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_call_unref(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneCall* linphone_call_ref(_LinphoneCall* call);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_remove_proxy_config(_LinphoneCore* lc, _LinphoneProxyConfig* cfg);
    /// <summary>
    /// Edits to a proxy config that is already in use go between linphone_proxy_config_edit and
    /// this call, which ends the edit.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_proxy_config_done(_LinphoneProxyConfig* cfg);
    /// <summary>
    /// A config from linphone_proxy_config_new is filled through the setters, added here, and can
    /// then be made the default with linphone_core_set_default_proxy.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_add_proxy_config(_LinphoneCore* lc, _LinphoneProxyConfig* cfg);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_proxy_config_set_dial_escape_plus(_LinphoneProxyConfig* cfg, byte value);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_proxy_config_enable_publish(_LinphoneProxyConfig* cfg, byte value);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_proxy_config_enable_register(_LinphoneProxyConfig* cfg, byte value);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_proxy_config_edit(_LinphoneProxyConfig* cfg);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern byte linphone_proxy_config_is_registered(_LinphoneProxyConfig* cfg);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_set_default_proxy(_LinphoneCore* lc, _LinphoneProxyConfig* cfg);
    /// <summary>
    /// The registration expiry is given in seconds.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_proxy_config_set_expires(_LinphoneProxyConfig* cfg, int expires);
    /// <summary>
    /// This setter and the identity setter below return an int status instead of failing silently.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_proxy_config_set_server_addr(_LinphoneProxyConfig* cfg, sbyte* serverAddress);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_proxy_config_set_identity(_LinphoneProxyConfig* cfg, sbyte* identity);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_auth_info_destroy(_LinphoneAuthInfo* info);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_add_auth_info(_LinphoneCore* lc, _LinphoneAuthInfo* info);
    /// <summary>
    /// The auth info is built from six C strings, added to the core with
    /// linphone_core_add_auth_info and released with linphone_auth_info_destroy.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneAuthInfo* linphone_auth_info_new(sbyte* username, sbyte* userId, sbyte* password, sbyte* ha1, sbyte* realm, sbyte* domain);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneProxyConfig* linphone_proxy_config_new();
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern _LinphoneRegistrationState linphone_proxy_config_get_state(_LinphoneProxyConfig* cfg);
    /// <summary>
    /// The proxy is written through the pointer-to-pointer, so the caller passes the address of a
    /// local _LinphoneProxyConfig* variable.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int linphone_core_get_default_proxy(_LinphoneCore* lc, _LinphoneProxyConfig** cfg);
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* linphone_address_get_domain(SalAddress* address);
    /// <summary>
    /// The engine delivers its callbacks, onCallStateChanged among them, from inside this call. The
    /// handlers therefore run on whichever thread drives iterate.
    /// </summary>
    [DllImport(LinphoneLibrary, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void linphone_core_iterate(_LinphoneCore* lc);

    /// <summary>
    /// Callback for the engine's call-state notifications. Incoming and outgoing-init take a
    /// reference on the native call and register a PrinelioCall wrapper. Error and End release that
    /// reference, so each ref taken here must be matched by exactly one unref on one of those two
    /// paths. States without a case (Idle, Paused, Refered, IncomingEarlyMedia) fall through with
    /// no action.
    /// </summary>
    internal static void onCallStateChanged(_LinphoneCore* lc, _LinphoneCall* call, _LinphoneCallState cs, sbyte* msg)
    {
        PrinelioCore core;
        PrinelioCall prinelioCall;
        switch (cs)
        {
            case _LinphoneCallState.LinphoneCallIncomingReceived:
                Console.WriteLine("LinphoneCallIncomingReceived");
                core = PrinelioCore.getInstance();
                linphone_call_ref(call);
                SalAddress* remoteAddress = linphone_call_get_remote_address(call);
                Console.WriteLine("Calling from " + new string(linphone_call_get_remote_address_as_string(call)));
                // The returned clone is destroyed unused. The call below is given the original
                // call pointer, so the rewritten display name never reaches the wrapper.
                linphone_address_destroy(smartDial(remoteAddress, true, false));
                // The wrapper is keyed by the pointer's hex form, the same key every later state
                // uses to find it. throwIncomingReceived fires only after the wrapper is
                // registered, so a listener that looks the call up by id finds it.
                prinelioCall = new PrinelioCall(call);
                core.addCall(getCallId(call), prinelioCall);
                core.throwIncomingReceived(prinelioCall);
                break;
            case _LinphoneCallState.LinphoneCallOutgoingInit:
                Console.WriteLine("LinphoneCallOutgoingInit");
                linphone_call_ref(call);
                // Every outgoing call adds a Phone row with the remote username and 0, taken
                // straight from the engine before any wrapper exists.
                addToCallLog(call);
                core = PrinelioCore.getInstance();
                prinelioCall = new PrinelioCall(call);
                // Later states look the wrapper up with getCallId(call). PrinelioCall.getCallID
                // must therefore return the same string for this call, or Ringing, Connected and
                // End will not find it.
                core.addCall(prinelioCall.getCallID(), prinelioCall);
                core.throwOutgoingInit(prinelioCall);
                break;
            // Progress, Pausing, Resuming, PausedByRemote and Updated are only logged.
            case _LinphoneCallState.LinphoneCallOutgoingProgress:
                Console.WriteLine("LinphoneCallOutgoingProgress");
                break;
            case _LinphoneCallState.LinphoneCallOutgoingRinging:
                Console.WriteLine("LinphoneCallOutgoingRinging");
                core = PrinelioCore.getInstance();
                // From Ringing on, a state acts only on a call whose wrapper is registered. A null
                // core, or a call that is missing from the map, is logged and otherwise ignored.
                if (core != null)
                {
                    prinelioCall = (PrinelioCall)core.getCall(getCallId(call));
                    if (prinelioCall != null)
                    {
                        prinelioCall.throwOutgoingRinging(new string(msg));
                    }
                }
                break;
            case _LinphoneCallState.LinphoneCallOutgoingEarlyMedia:
                Console.WriteLine("LinphoneCallOutgoingEarlyMedia");
                core = PrinelioCore.getInstance();
                if (core != null)
                {
                    prinelioCall = (PrinelioCall)core.getCall(getCallId(call));
                    if (prinelioCall != null)
                    {
                        // Early media raises the same ringing event as OutgoingRinging, so
                        // listeners receive both through throwOutgoingRinging.
                        prinelioCall.throwOutgoingRinging(new string(msg));
                    }
                }
                break;
            case _LinphoneCallState.LinphoneCallConnected:
                Console.WriteLine("LinphoneCallConnected");
                core = PrinelioCore.getInstance();
                if (core != null)
                {
                    prinelioCall = (PrinelioCall)core.getCall(getCallId(call));
                    if (prinelioCall != null)
                    {
                        // throwCallStart fires before throwCallConnected, so start listeners run
                        // before the connected message is delivered.
                        prinelioCall.throwCallStart();
                        prinelioCall.throwCallConnected(new string(msg));
                    }
                }
                break;
            case _LinphoneCallState.LinphoneCallStreamsRunning:
                Console.WriteLine("LinphoneCallStreamsRunning");
                core = PrinelioCore.getInstance();
                if (core != null)
                {
                    prinelioCall = (PrinelioCall)core.getCall(getCallId(call));
                    if (prinelioCall != null)
                    {
                        prinelioCall.throwCallStreamsRunning(new string(msg));
                    }
                }
                break;
            case _LinphoneCallState.LinphoneCallPausing:
                Console.WriteLine("LinphoneCallPausing");
                break;
            case _LinphoneCallState.LinphoneCallResuming:
                Console.WriteLine("LinphoneCallResuming");
                break;
            case _LinphoneCallState.LinphoneCallError:
                Console.WriteLine("LinphoneCallError");
                core = PrinelioCore.getInstance();
                if (core != null)
                {
                    prinelioCall = (PrinelioCall)core.getCall(getCallId(call));
                    if (prinelioCall != null)
                    {
                        // The history is updated only when the wrapper is still registered.
                        updateCallLog(call);
                        prinelioCall.throwCallError(new string(msg));
                    }
                    // Error ends the call as End does, and a later call may reuse its id.
                    core.removeCall(getCallId(call));
                }
                // The unref comes after removeCall, so the pointer, and the key derived from it,
                // stays valid while the map entry is removed. It runs even when the core is null,
                // which keeps the reference count balanced.
                linphone_call_unref(call);
                break;
            case _LinphoneCallState.LinphoneCallEnd:
                Console.WriteLine("LinphoneCallEnd");
                core = PrinelioCore.getInstance();
                if (core != null)
                {
                    prinelioCall = (PrinelioCall)core.getCall(getCallId(call));
                    if (prinelioCall != null)
                    {
                        prinelioCall.throwCallEnded(new string(msg));
                    }
                    // Unlike Error, End writes the history row even when no wrapper is registered
                    // for the call.
                    updateCallLog(call);
                    core.removeCall(getCallId(call));
                }
                linphone_call_unref(call);
                break;
            case _LinphoneCallState.LinphoneCallPausedByRemote:
                Console.WriteLine("LinphoneCallPausedByRemote");
                break;
            case _LinphoneCallState.LinphoneCallUpdatedByRemote:
                Console.WriteLine("LinphoneCallUpdatedByRemote");
                core = PrinelioCore.getInstance();
                if (core != null)
                {
                    prinelioCall = (PrinelioCall)core.getCall(getCallId(call));
                    if (prinelioCall != null)
                    {
                        // Only forwards the remote update to the wrapper; accepting or deferring
                        // it is left to PrinelioCall.
                        prinelioCall.updateByRemote();
                    }
                }
                break;
            // Local updates are only logged, while remote updates are forwarded.
            case _LinphoneCallState.LinphoneCallUpdated:
                Console.WriteLine("LinphoneCallUpdated");
                break;
        }
    }

    /// <summary>
    /// Passes the proxy config and a managed copy of the message to PrinelioCore before logging.
    /// Listeners are told of every registration change, failures included. The state itself is not
    /// passed up; a listener can read it from cfg with linphone_proxy_config_get_state.
    /// </summary>
    internal static void onRegistrationStateChanged(_LinphoneCore* lc, _LinphoneProxyConfig* cfg, _LinphoneRegistrationState cstate, sbyte* message)
    {
        PrinelioCore core = PrinelioCore.getInstance();
        string text = new string(message);
        core.throwSipRegisterEvent(cfg, text);
        sbyte* identity = linphone_proxy_config_get_identity(cfg);
        Console.WriteLine("Registering to " + new string(identity) + " with status " + new string(linphone_registration_state_to_string(cstate)) + " and message " + new string(message));
    }

    /// <summary>
    /// Echoes the engine's status text to the console, then forwards it unchanged to PrinelioCore.
    /// Each new string makes a separate managed copy.
    /// </summary>
    internal static void onDisplayStatus(_LinphoneCore* lc, sbyte* status)
    {
        PrinelioCore core = PrinelioCore.getInstance();
        Console.WriteLine(new string(status));
        core.throwDisplayStatus(new string(status));
    }

    /// <summary>
    /// Stores the remote username exactly as the engine gives it, with no smartDial rewrite, and 0
    /// as the second value.
    /// </summary>
    internal static void addToCallLog(_LinphoneCall* call)
    {
        SalAddress* remoteAddress = linphone_call_get_remote_address(call);
        Braletor.SQLite.LorreVia.Phone.add(new string(linphone_address_get_username(remoteAddress)), 0);
    }

    /// <summary>
    /// The number and SIP user are stored as given, with 0 as the second value.
    /// </summary>
    internal static void addToCallLog(_LinphoneCall* call, string userPhone, string sipUser)
    {
        Braletor.SQLite.LorreVia.Phone.add(userPhone, 0, sipUser);
    }

    /// <summary>
    /// Returns a new address cloned from the given one, optionally with its username and display
    /// name rewritten for the active SIP account. The caller owns the result and must release it
    /// with linphone_address_destroy, even when no account is active and the clone is an unchanged
    /// copy. The first switch strips known leading digit groups by length. The second completes
    /// short numbers with the account's area or adds a prefix to ten-digit numbers from the
    /// number-series table.
    /// </summary>
    internal static SalAddress* smartDial(SalAddress* address, bool updateDisplay, bool updateUsername)
    {
        Braletor.SQLite.LorreVia.SIPAccount account = Braletor.SQLite.LorreVia.SIPAccount.getActive();
        SalAddress* result = linphone_address_clone(address);
        if (account != null)
        {
            // The username is read from the original address, not the clone. A null username reads
            // as an empty string and matches no length case.
            string username = new string(linphone_address_get_username(address));
            string display = username;
            Console.WriteLine("Smart Dialing username: " + username);
            // For 12 and 13 digits only the display loses the prefix: 015512345678 and
            // 0445512345678 both show as 5512345678. The username keeps its prefix and, being
            // longer than 10, skips the second stage. For 14 and 15 digits the username itself is
            // cut, so 00525512345678 and 005215512345678 both become 5512345678 and go on to the
            // ten-digit case below.
            switch (username.Length)
            {
                case 12:
                    if (username.StartsWith("01"))
                    {
                        display = username.Substring(2);
                    }
                    break;
                case 13:
                    if (username.StartsWith("044") || username.StartsWith("045"))
                    {
                        display = username.Substring(3);
                    }
                    break;
                case 14:
                    if (username.StartsWith("0052"))
                    {
                        username = username.Substring(4);
                        display = username;
                    }
                    break;
                case 15:
                    if (username.StartsWith("00521"))
                    {
                        username = username.Substring(5);
                        display = username;
                    }
                    break;
            }
            // Only numbers of 10 digits or fewer reach the second stage, and lengths other than 7,
            // 8 and 10 pass through it unchanged.
            if (username.Length <= 10)
            {
                switch (username.Length)
                {
                    // A 7-digit number takes a 3-digit area, and an 8-digit one takes a 2-digit
                    // area, both for display only. For example, area 55 with 12345678 shows as
                    // 5512345678, while the username stays 12345678.
                    case 7:
                        if (account.area.Length == 3)
                        {
                            display = account.area + username;
                        }
                        break;
                    case 8:
                        if (account.area.Length == 2)
                        {
                            display = account.area + username;
                        }
                        break;
                    case 10:
                        // Ten-digit numbers are looked up in the number-series table, and nothing
                        // changes when no series matches. This branch rewrites only the username,
                        // so the display keeps the ten-digit form. int.Parse throws on an area
                        // that is not an integer, so this path needs a numeric area.
                        Braletor.SQLite.LorreVia.PhoneSerie serie = Braletor.SQLite.LorreVia.PhoneSerie.getPhoneSerie(username);
                        if (serie != null)
                        {
                            // With area 55, a type 1 series whose nir is 33 turns 3312345678 into
                            // 0453312345678, and one whose nir is 55 turns 5512345678 into
                            // 0445512345678. Any other type with nir 33 gives 013312345678. With
                            // nir 55, the two area digits are cut, leaving 12345678.
                            if (serie.type == 1)
                            {
                                if (serie.nir != int.Parse(account.area))
                                {
                                    username = "045" + username;
                                }
                                else
                                {
                                    username = "044" + username;
                                }
                            }
                            else if (serie.nir != int.Parse(account.area))
                            {
                                username = "01" + username;
                            }
                            else if (account.area.Length == 2)
                            {
                                username = username.Substring(2);
                            }
                            else
                            {
                                username = username.Substring(3);
                            }
                        }
                        break;
                }
            }
            // The rewritten username is written to the clone only when updateUsername is set.
            // Otherwise the prefix changes made above do not leave this method.
            if (updateUsername)
            {
                // The address keeps its own copy, so the ANSI buffer is freed after the call.
                sbyte* user = toAnsiString(username);
                linphone_address_set_username(result, user);
                freeNativeString(user);
            }
            // The display name is written independently of the username, so a caller can rewrite
            // either one or both.
            if (updateDisplay)
            {
                sbyte* name = toAnsiString(display);
                linphone_address_set_display_name(result, name);
                freeNativeString(name);
            }
        }
        // Without an active account the clone comes back exactly as the input.
        return result;
    }

    /// <summary>
    /// Writes the history row of a finished call from the engine's call log. The numbers are the
    /// usernames of the log's addresses, so the account's own user is the from of an outgoing call
    /// and the to of an incoming one, as the history queries expect. The remote user agent decides
    /// the Prinelio flag in Call.add.
    /// </summary>
    internal static void updateCallLog(_LinphoneCall* call)
    {
        // The log is only read here and is not released.
        _LinphoneCallLog* log = linphone_call_get_call_log(call);
        // The start is read as Unix seconds, so 3600 means one hour after the epoch, and then
        // shifted to the machine's local time zone.
        DateTime date = DateTimeOffset.FromUnixTimeSeconds(linphone_call_log_get_start_date(log)).LocalDateTime;
        // An incoming missed call, for instance, is stored with direction 1 and status 2. A null
        // remote user agent is stored as an empty string.
        Braletor.SQLite.LorreVia.Call.add((int)linphone_call_log_get_dir(log),
            new string(linphone_address_get_username(linphone_call_log_get_from(log))),
            new string(linphone_address_get_username(linphone_call_log_get_to(log))),
            date, linphone_call_log_get_duration(log), (int)linphone_call_log_get_status(log),
            new string(linphone_call_get_remote_user_agent(call)));
    }

    /// <summary>
    /// The key of a call in PrinelioCore's call map. The native call pointer is used, which stays
    /// the same from OutgoingInit or IncomingReceived to End because the wrapper holds a
    /// reference until then.
    /// </summary>
    internal static string getCallId(_LinphoneCall* call)
    {
        // A call at address 0x1A2B3C0 gets the key 1A2B3C0. The cast to long keeps the whole
        // pointer, so keys stay distinct in a 64-bit process.
        return ((long)call).ToString("X");
    }

    /// <summary>
    /// Frees a buffer made by toNativeString or toAnsiString.
    /// </summary>
    internal static void freeNativeString(void* buffer)
    {
        // FreeHGlobal matches the StringToHGlobalAnsi allocation made by both string helpers;
        // strings returned by the engine do not come from that allocation and do not belong here.
        // A null pointer is accepted and does nothing.
        Marshal.FreeHGlobal((IntPtr)buffer);
    }

    /// <summary>
    /// Cdecl matches the engine imports, so the function pointers made from these delegates use the
    /// convention the engine calls back with. Each signature must match the handler assigned to it
    /// below.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void RegistrationStateChangedCb(_LinphoneCore* lc, _LinphoneProxyConfig* cfg, _LinphoneRegistrationState cstate, sbyte* message);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void CallStateChangedCb(_LinphoneCore* lc, _LinphoneCall* call, _LinphoneCallState cs, sbyte* msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DisplayStatusCb(_LinphoneCore* lc, sbyte* status);

    /// <summary>
    /// The engine holds only the function pointers, so the delegates behind them live here for
    /// as long as the process.
    /// </summary>
    internal static readonly RegistrationStateChangedCb registrationStateChanged = onRegistrationStateChanged;
    /// <summary>
    /// Static field initialisers run before any code reads these fields, so each delegate exists by
    /// the time it is needed.
    /// </summary>
    internal static readonly CallStateChangedCb callStateChanged = onCallStateChanged;
    internal static readonly DisplayStatusCb displayStatus = onDisplayStatus;

    /// <summary>
    /// Copies the string into unmanaged memory through the system ANSI code page and adds a
    /// terminating null; characters that code page lacks do not survive. A null source gives a null
    /// pointer. Every result must be released with freeNativeString.
    /// </summary>
    internal static sbyte* toNativeString(string source)
    {
        IntPtr buffer = Marshal.StringToHGlobalAnsi(source);
        return (sbyte*)buffer.ToPointer();
    }

    /// <summary>
    /// Uses the same allocation as toNativeString. smartDial frees each buffer right after the
    /// engine call that reads it.
    /// </summary>
    internal static sbyte* toAnsiString(string source)
    {
        IntPtr buffer = Marshal.StringToHGlobalAnsi(source);
        return (sbyte*)buffer.ToPointer();
    }
}
