/*
 * Declares the managed shapes for exchanging data with a COM configuration server. It has a
 * dispatch-only event interface that the server calls back on a client sink, and one delegate per
 * event with a matching signature so those callbacks can be hooked as .NET events. It also has
 * structs and enums that mirror the server's native records. Every struct uses sequential layout
 * with 4-byte packing, so field order, field widths and each fixed array's SizeConst must match
 * the native record exactly, or every later field is read from the wrong offset. Enum members
 * carry fixed numeric values rather than ordinals, so renumbering any of them changes what is sent
 * and received.
 */
namespace HAVASrvConfigLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Calls arrive through IDispatch by DispId, so each method is bound by its DispId number and
    /// not by its position; changing a DispId disconnects that event from its handler.
    /// </summary>
    [Guid("178348B0-0DB2-4608-91B9-A9C2127EDEFE"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IConfigHAVASrvEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateProgressFirmWare([In] int iXValue, int iYValue);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ChannelScanned(int iMinFreq, int iMaxFreq, [Out, In] ref bool bStopScan);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UPnPTestDeviceAdded();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UPnPTestDeviceRemoved();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UPnPTestSearchCompleted();
        /// <summary>
        /// The attribute order differs from its neighbours but has no effect; DispId 6 still binds
        /// this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void UPnPTestSystemUpdated();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UPnPTestRecordingStartedEvent();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UPnPTestRecordingStoppedEvent();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UPnPTestCDSDied();
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of any exported type library. Each one repeats
    /// one interface method's signature, including the ref bool here, so a handler can write the
    /// stop flag back.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_ChannelScannedEventHandler(int iMinFreq, int iMaxFreq, [Out, In] ref bool bStopScan);

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UPnPTestCDSDiedEventHandler();

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UPnPTestDeviceAddedEventHandler();

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UPnPTestDeviceRemovedEventHandler();

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UPnPTestRecordingStartedEventEventHandler();

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UPnPTestRecordingStoppedEventEventHandler();

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UPnPTestSearchCompletedEventHandler();

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UPnPTestSystemUpdatedEventHandler();

    [ComVisible(false)]
    public delegate void _IConfigHAVASrvEvents_UpdateProgressFirmWareEventHandler([In] int iXValue, int iYValue);

    /// <summary>
    /// Occupies 16 bytes: three ints from ip6 followed by ip4. It is embedded by value as the ip,
    /// gw, external_ip and p2p_server_ip fields of the records below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct __MIDL___MIDL_itf_HAVASrvConfig_0000_0001
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public int[] ip6;
        public int ip4;
    }

    /// <summary>
    /// Used as tag_hvc_remote_s.rem_port_type; hvc_broadcast stores the same choice as a plain int.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0002
    {
        enmREM_PORT_UPNP = 1,
        enmREM_PORT_MANUAL = 2
    }

    /// <summary>
    /// Same names and values as enmNIC_IDX; tag_hvc_nic_status_s.nic_idx uses this copy.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0003
    {
        enmNIC_IDX_ETH = 1,
        enmNIC_IDX_WIFI = 2
    }

    /// <summary>
    /// Values are 0, 2, 4 and 6 and are not contiguous; casting any other integer yields an unnamed
    /// enum value rather than an error.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0004
    {
        enmNIC_STATUS_DOWN = 0,
        enmNIC_STATUS_LINKED = 6,
        enmNIC_STATUS_UNPLUGED = 2,
        enmNIC_STATUS_WAIT_IP = 4,
        /// <summary>
        /// The wireless states (Absent is -1, the others odd) and the wired NIC and IP states (8 to
        /// 11) have numbers of their own, apart from the four values above.
        /// </summary>
        enmNicStatus_Absent = -1,
        enmNicStatus_NoHavaSoftAP = 1,
        enmNicStatus_Disconnected = 3,
        enmNicStatus_Associating = 5,
        enmNicStatus_Connected = 7,
        eNICState_DeInited = 8,
        eNICState_Down = 9,
        eIPState_Configuring = 10,
        eIPState_Configured = 11
    }

    /// <summary>
    /// A zero-filled tag_hvc_status_s2 reads as enmUPNP_PORTMAP_UNKNOWN, because that member is 0.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0005
    {
        enmUPNP_PORTMAP_DEVICE_NOT_FOUND = 3,
        enmUPNP_PORTMAP_FAILURE = 2,
        enmUPNP_PORTMAP_NAT_NOT_ENABLED = 4,
        enmUPNP_PORTMAP_SUCCESS = 1,
        enmUPNP_PORTMAP_UNKNOWN = 0
    }

    /// <summary>
    /// Declaration order does not follow the values: the VBR variants are 2 and 3, the CBR variants
    /// 4 and 5.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0006
    {
        enmHAVA_MPEG1 = 1,
        enmHAVA_MPEG2_CBR = 4,
        enmHAVA_MPEG2_VBR = 2,
        enmHAVA_MPEG4_CBR = 5,
        enmHAVA_MPEG4_VBR = 3
    }

    /// <summary>
    /// Zero is enmStreaming, so a zero-filled tag_stream_cfg2 has that mode.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0007
    {
        enmPVR = 1,
        enmStreaming = 0
    }

    /// <summary>
    /// enmMPEG4_PROFILE_CUSTOM is 256, well clear of the small profile numbers.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0008
    {
        enmMPEG4_PROFILE_CUSTOM = 0x100,
        enmMPEG4_PROFILE_DEFAULT = 0,
        enmMPEG4_SP = 1,
        enmMPEG4_ASP = 2
    }

    /// <summary>
    /// Levels are shifted by one: for example enmMPEG4_L3 is 4, while 0 is reserved for the
    /// default.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0009
    {
        enmMPEG4_L0 = 1,
        enmMPEG4_L1 = 2,
        enmMPEG4_L2 = 3,
        enmMPEG4_L3 = 4,
        enmMPEG4_L4 = 5,
        enmMPEG4_L5 = 6,
        enmMPEG4_L_DEFAULT = 0
    }

    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0010
    {
        enmHAVA_QUANTTYPE_DEFAULT = 0,
        enmHAVA_QUANTTYPE_H263 = 1,
        enmHAVA_QUANTTYPE_MPEG = 2
    }

    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0011
    {
        /// <summary>
        /// enmFILTER_NOISE_COMB is 3, which equals NOISE (1) combined with COMB (2). The enum has
        /// no [Flags] attribute, so each value is a separate named member.
        /// </summary>
        enmFILTER_COMB = 2,
        enmFILTER_NOISE = 1,
        enmFILTER_NOISE_COMB = 3,
        enmFILTER_NONE = 0
    }

    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0012
    {
        enmENABLE_SWITCHING = 1,
        enmFULL_HALF = 2,
        enmFULL_HALF_ONETHIRD = 4,
        enmFULL_ONETHIRD = 3,
        enmHALF_ONETHIRD = 5,
        enmNONE = 0
    }

    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0013
    {
        enmHAVA_AAC = 8,
        enmHAVA_AAC_PLUS = 12,
        enmHAVA_AC3 = 4,
        enmHAVA_AMR = 10,
        enmHAVA_D_V_IEC = 6,
        enmHAVA_D_V_SMPTE = 7,
        enmHAVA_G726 = 9,
        enmHAVA_MP1 = 1,
        enmHAVA_MP2 = 2,
        enmHAVA_MP3 = 3,
        enmHAVA_MPEG4_AAC = 11,
        enmHAVA_PCM = 5
    }

    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0014
    {
        enmCPF_CGMSA = 3,
        enmCPF_MACROVISION_L1 = 0,
        enmCPF_MACROVISION_L2 = 1,
        enmCPF_MACROVISION_L3 = 2
    }

    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0015
    {
        enmSS_BUFFERING = 1,
        enmSS_IDLE = 0,
        enmSS_OPTIMIZING = 2,
        enmSS_STREAMING = 3
    }

    /// <summary>
    /// Both single-member enums hold only the value 0.
    /// </summary>
    public enum __MIDL___MIDL_itf_HAVASrvConfig_0000_0016
    {
        enmHV_DRV_PARM_SESSION_LOCAL_STREAMING_MODE
    }

    public enum enmHAVA_DRIVER_PARAM
    {
        enmHV_DRV_PARM_SESSION_LOCAL_STREAMING_MODE,
        enmHAVA_PARAM_ENABLE_TIME_SHIFT_BUFFER = 1
    }

    /// <summary>
    /// eEthernetPort and enmNIC_DMNMFI name the wired port under numbers of their own, next to
    /// enmNIC_IDX_ETH.
    /// </summary>
    public enum enmNIC_IDX
    {
        enmNIC_IDX_ETH = 1,
        enmNIC_IDX_WIFI = 2,
        eEthernetPort = 3,
        enmNIC_DMNMFI = 4
    }

    /// <summary>
    /// dhcp_first_ip is a fixed 8-byte block; ifidx is a plain int rather than one of the NIC index
    /// enums.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct hvc_apsetup
    {
        public int ifidx;
        public int dhcp_on;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] dhcp_first_ip;
        public int dhcp_ip_count;
        public int bridge_on;
    }

    /// <summary>
    /// The user and password buffers are 64 signed bytes each and not strings, so any text must be
    /// decoded from them by the caller.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct hvc_broadcast
    {
        public int reserved0;
        public int rem_channel_flags;
        public int reserved1;
        public int rem_port_type;
        public int rem_port;
        public int upnp_port_count;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] p2p_server_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public sbyte[] p2p_server_user;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public sbyte[] p2p_server_passwd;
        public int p2p_server_port;
    }

    /// <summary>
    /// Byte arrays need no alignment, so there is no padding. id ends at byte 15, the three
    /// versions sit at 16, 20 and 24, the MACs fill bytes 28–39, and sn ends the 56-byte record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct hvc_geninfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public byte[] id;
        public uint hw_ver;
        public uint fw_ver;
        public uint ir_ver;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
        public byte[] eth_mac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
        public byte[] wifi_mac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public byte[] sn;
    }

    /// <summary>
    /// Twelve ints with no padding make 48 bytes; the status fields stay raw ints rather than
    /// enums.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct hvc_status
    {
        public int eth_status;
        public int wifi_status;
        public int local_cnc;
        public int p2p_cnc;
        public int rpc_cnc;
        public int upnp_status;
        public int upnp_port;
        public int configured;
        public int rem_configured;
        public int external_port;
        public int p2p_status;
        public int p2p_error;
    }

    public enum tagUSB_DEVICE_TYPE
    {
        enmUSB_DEVICE_STORAGE = 2,
        enmUSB_DEVICE_UNKNOWN = 0,
        enmUSB_DEVICE_WIFI = 1,
        USB_DEVICE_TYPE_CAMERA = 3,
        USB_DEVICE_TYPE_MASS_STORAGE_DEVICE = 4
    }

    /// <summary>
    /// The values 12 and 480 equal the USB full-speed and high-speed rates in Mbit/s.
    /// </summary>
    public enum tagUSB_SPEED_MODE
    {
        enmUSB_1_FULL = 12,
        enmUSB_1_LOW = 1,
        enmUSB_2 = 480,
        enmUSB_SPEED_UNKNOWN = 0
    }

    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_freq_channel_s
    {
        public int channel;
        public int startfreq;
        public int endfreq;
        public int scanfreq;
    }

    /// <summary>
    /// Layout: size at 0, id at 4–19, the three versions at 20, 24 and 28, sn at 32–71, and hw_cap
    /// at 72–199, for 200 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_hvc_geninfo_s2
    {
        public uint size;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public byte[] id;
        public uint hw_ver;
        public uint fw_ver;
        public uint ir_ver;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=40)]
        public sbyte[] sn;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public byte[] hw_cap;
    }

    /// <summary>
    /// Enum fields marshal as 4-byte ints and each address struct adds 16 bytes. This puts ip at
    /// offset 12, the signal and noise pairs at 28–43, masklen at 44 and gw at 48, for 64 bytes in
    /// total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_hvc_nic_status_s
    {
        public uint size;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0003 nic_idx;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0004 nic_status;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0001 ip;
        /// <summary>
        /// Each has_ flag is paired with the value that follows it.
        /// </summary>
        public int has_signal_strength;
        public int signal_strength;
        public int has_noise_strength;
        public int noise_strength;
        public int masklen;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0001 gw;
    }

    /// <summary>
    /// p2p_key is a fixed 16-byte block placed after the port.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_hvc_remote_s
    {
        public uint size;
        public int rem_channel_flags;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0002 rem_port_type;
        public int rem_port;
        public int upnp_port_count;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0001 p2p_server_ip;
        public int p2p_server_port;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public byte[] p2p_key;
    }

    /// <summary>
    /// Compared with hvc_status, this record drops the per-interface link states and adds locks,
    /// external_ip and tv_channel, and it types upnp_status as an enum.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_hvc_status_s2
    {
        public uint size;
        public int locks;
        public int local_cnc;
        public int p2p_cnc;
        public int rpc_cnc;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0005 upnp_status;
        public int upnp_port;
        public int configured;
        public int rem_configured;
        public int external_port;
        public int p2p_status;
        public int p2p_error;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0001 external_ip;
        public int tv_channel;
    }

    /// <summary>
    /// Eight ints (32 bytes), then brand (32) and model (64), rc_tag at 128, and two shorts filling
    /// 132–135; the record is 136 bytes with no tail padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_irb_devinfo
    {
        public uint size;
        public int input;
        public int devid;
        public int key_time;
        public int min_time;
        public int max_time;
        public int digits;
        public int enter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public sbyte[] brand;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public sbyte[] model;
        public int rc_tag;
        public short send_key_mode;
        public short send_key_time;
    }

    /// <summary>
    /// Unlike tag_irb_devinfo, this record has no leading size field and no name buffers, and it
    /// adds devidex at the end.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_irb_setdev_t
    {
        public int input;
        public int devid;
        public int key_time;
        public int min_time;
        public int max_time;
        public int digits;
        public int enter;
        public int devidex;
    }

    /// <summary>
    /// title is a fixed 256-byte buffer and storage_fs_id a fixed 16-byte one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_recording_status_t
    {
        public int size;
        public int status;
        public uint start_time;
        public uint end_time;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public sbyte[] title;
        public uint recorded_size;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public sbyte[] storage_fs_id;
        public int storage_size;
        public int storage_free_size;
        public int storage_id;
        public int last_error;
    }

    /// <summary>
    /// Zero is enmHAVA_SCAN_THOROUGH, so an unset scan mode selects it.
    /// </summary>
    public enum tag_stHAVA_SCAN_MODE
    {
        enmHAVA_SCAN_QUICK = 1,
        enmHAVA_SCAN_THOROUGH = 0
    }

    /// <summary>
    /// The unused bytes keep every field naturally aligned. stream is at 0, horzSize at 2, vertSize
    /// at 4, frameRate at 6 and maxBitRate at 8, for 12 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_stream_cfg
    {
        public sbyte stream;
        public sbyte unused1;
        public short horzSize;
        public short vertSize;
        public byte frameRate;
        public sbyte unused2;
        public int maxBitRate;
    }

    /// <summary>
    /// Twenty 4-byte fields, enums included, make an 80-byte record with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_stream_cfg2
    {
        public uint size;
        public int stream;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0006 videoformat;
        public int horzSize;
        public int vertSize;
        public int frameRate;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0007 VarBitRateMode;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0008 MPEG4Profile;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0009 MPEG4Level;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0010 MPEG4QuantType;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0012 VFRMode;
        public int VFR_Threshold;
        public int CombFilter3D;
        public int QuadrantEncode;
        public int EncodeQuadNum;
        /// <summary>
        /// Filter uses the 0000_0011 enum, so combining noise and comb filtering means storing the
        /// value 3.
        /// </summary>
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0011 Filter;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0013 audioformat;
        public int audioBitRate;
        public int sampleRate;
        public int channelCount;
    }

    /// <summary>
    /// Five 4-byte fields make 20 bytes; the two enum fields report copy protection and stream
    /// state.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_stream_stat
    {
        public int size;
        public int vid_bitrate;
        public int datarate;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0014 CopyProtection;
        public __MIDL___MIDL_itf_HAVASrvConfig_0000_0015 StreamState;
    }

    /// <summary>
    /// The record consists only of its size field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_tv_conversion
    {
        public int size;
    }

    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_tv_format
    {
        public int size;
        public int hSize;
        public int vSize;
        public int freq;
        public int signal_lock;
    }

    /// <summary>
    /// Four ints (16 bytes), then manufacturer (32) and product (64), then inst_id at offset 112,
    /// for 116 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tag_usb_info_s
    {
        public int size;
        public int port;
        public tagUSB_DEVICE_TYPE type;
        public tagUSB_SPEED_MODE speed;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public sbyte[] manufacturer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public sbyte[] product;
        public int inst_id;
    }

    /// <summary>
    /// One network interface's settings. mode is at 0 and ip_fl at 4, the MAC fills bytes 8–13,
    /// two bytes of padding follow, and standard and freq sit at 16 and 20, for 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct HAVA_Config
    {
        /// <summary>
        /// 2 is managed (client of a network), 3 is access point.
        /// </summary>
        public int mode;
        /// <summary>
        /// 1 when the address comes from DHCP.
        /// </summary>
        public int ip_fl;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
        public byte[] mac_addr;
        /// <summary>
        /// 0 or -1 automatic, 1 802.11a, 2 802.11b, 3 802.11g.
        /// </summary>
        public int standard;
        /// <summary>
        /// The channel in use, or -1 when there is none.
        /// </summary>
        public int freq;
    }

    /// <summary>
    /// Device sets of the IR blaster. IR_DEVICES_CUSTOM is the set of the learned (user-defined)
    /// device; the others are the device types a learned device can report whose channels the box
    /// tunes by sending digits: cable box 2, satellite receiver 3, video recorder 4 and DVD player
    /// 5, the channel-tuning types of the wizard's advanced IR tab.
    /// </summary>
    public enum IR_DEVICES
    {
        IR_DEVICES_CUSTOM = 20,
        IR_DEVICES_INFRARED_DETECTOR = 2,
        IR_DEVICES_DIRECTV = 3,
        IR_DEVICES_DIRECTV_DIRECTECX = 4,
        IR_DEVICES_ECHOSTAR_UHF = 5
    }

    /// <summary>
    /// Time-server synchronisation state. 0 means never synchronised and 1 synchronised; the two
    /// named values are the ones callers test for.
    /// </summary>
    public enum enmSyncStatus
    {
        enmSyncStatus_InProgress = 2,
        enmSyncStatus_Failed = 3
    }

    /// <summary>
    /// tag_recording_status_t.status of a recording in progress; 0 is idle.
    /// </summary>
    public enum enmHAVA_RECORD_INFO
    {
        enmHAVA_IS_RECORDING = 1
    }

    /// <summary>
    /// The group passed to the recording-status query; 0 is the current recording.
    /// </summary>
    public enum enmRecordGroup_t
    {
        enmRecordGroup_MicroSDCard = 1
    }
}
