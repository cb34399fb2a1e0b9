/*
 * Declares bit-flag and ordinal enums plus compile-time version constants for the VidosLite
 * viewer; none of the types hold logic, and the only fixed data they carry is the enum and
 * constant values.
 */
using System;

namespace Britetec.VidosLite
{
    /// <summary>
    /// Each member is a distinct power of two from 0x01 to 0x40, so exceptions combine with bitwise
    /// OR into one value, e.g. AllowEmptyServerPasswords | AllowUnencryptedMediaDataOnNetwork gives
    /// 0x05.
    /// </summary>
    public enum SecurityExceptionEnum
    {
        AllowEmptyServerPasswords               = 0x01,
        AllowEmptyClientPasswords               = 0x02,

        AllowUnencryptedMediaDataOnNetwork      = 0x04,
        IgnoreMissingVideoAuthenticity          = 0x08,
        AllowUnencrypedClientConnections        = 0x10,
        AllowUntrustedClientConnections         = 0x20,
        AllowWeakServerPasswords                = 0x40,
    }

    public enum VariantID
    {
        VIDEOJET_DECODER_8000_5i3 = 0,
        VIDEOJET_DECODER_7513_7i3 = 1,
        VIDEOJET_DECODER_7523_11i3 = 2,
        VIDEOJET_DECODER_7533_13i3 = 3,
        VIDEOJET_DECODER_7543_14i5 = 4,
        THIN_CLIENT = 5, // No inbuilt decoding
    }
}

namespace Britetec.VidosLite.Viewer
{
    public enum OperatingSystemType
    {
        Undefined = 0,
        Win8dot1EmbeddedIndustryx64 = 1,
        Win10IoTEnterpriseLTSB2016x64 = 2,
        Win10IoTEnterpriseLTSC2019x64 = 3,
        Win10IoTEnterpriseLTSC2021x64 = 4,
        Win11IoTEnterpriseLTSC2024x64 = 5,
        /// <summary>
        /// Other is 999999, far apart from the consecutive values 0 to 5.
        /// </summary>
        Other = 999999,
    }

    public enum LanProfileType
    {
        /// <summary>Default profile</summary>
        Default = 0,
        /// <summary>Created profile</summary>
        Created = 1,
        /// <summary>User defined profile</summary>
        UserDefined = 2,
        /// <summary>Active profile</summary>
        Active = 3
    }

    /// <summary>
    /// Being const, these values are copied into each calling assembly at compile time; Major and
    /// Minor mirror the first two parts of ProductVersion, 11 and 10.
    /// </summary>
    public static class VersionInfo
    {
        public const string ProductVersion = "11.10.0000";
        public const string FileVersion = "11.10.0000.000178";
        public const Int32 Major = 11;
        public const Int32 Minor = 10;
        public const Int32 Build = 0;
    }
}
