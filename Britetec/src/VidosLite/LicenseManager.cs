/*
 * Builds the program's table of licence counts per LicenseType once, through a lazily created
 * singleton, from four sources: branded hardware, Sentinel RMS licence files (*.rms), encrypted
 * legacy files (*.lic) decoded by a native library, and free grants for branded devices.
 * GetInstance optionally restores backed-up licence files, then InitLicenses runs the sources in a
 * fixed order and sums every License in m_licenses into m_licenseCount. The order matters: free
 * grants look for hardware entries added first, and the Sentinel step stores the lock code that
 * later installed-licence queries filter on. Queries such as HasLicense and GetLicenseCount then
 * read only the summed counts, and the info methods format the raw License list.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using Britetec.Util;

namespace Britetec.VidosLite
{
    public class LicenseManager
    {
        /// <summary>
        /// One granted licence entry: Identifier names its source (a device identifier, a legacy
        /// file name or an RMS entitlement key), and Count is the quantity, which InitLicenses adds
        /// to the total for Type.
        /// </summary>
        public class License
        {
            public string Identifier = "";
            public LicenseType Type = LicenseType.Undefined;
            public int Count = 0;
            /// <summary>
            /// Set true only for entries created from installed Sentinel RMS features, and
            /// GetSentinelRmsLicensesInfo reports only entries with this flag.
            /// </summary>
            public bool IsThales = false;
            /// <summary>
            /// MinValue and MaxValue mean no start or end bound; GetLicenseInfoLong omits a date
            /// that still holds these values.
            /// </summary>
            public DateTime StartDate = DateTime.MinValue;
            public DateTime EndDate = DateTime.MaxValue;
            public License(string identifier, LicenseType type, int count, bool isThales = false)
            {
                Identifier = identifier;
                Type = type;
                Count = count;
                IsThales = isThales;
            }
        }

        public enum LicenseType
        {
            /// <summary>
            /// Any licence name that GetLicenseType cannot map ends up here, so its count is summed
            /// under Undefined and never unlocks a known feature.
            /// </summary>
            Undefined = 0,
            MonitorWall,
            Vocs,
            MatrixScreen,
            IPMatrix,
            IxdalinDevice,
            MIVOTRADevice,
            Vcts,
            Ctq,
            MatrixKeyboard,
            ServiceLogin,
        };

        /// <summary>
        /// Single instance created on the first GetInstance call and reused afterwards.
        /// </summary>
        private static LicenseManager s_licenseManager = null;

        /// <summary>
        /// Native call that writes the installation code for the given UUID and serial number into
        /// the buffer and returns the number of bytes written; InitLegacyLicenses treats 0 as
        /// failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport( "unmanaged.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
        public static extern UInt64 getInstallationCode( string uuid, string serialNumber, IntPtr installationCode, UInt64 installationCodeMaxLength );
        /// <summary>
        /// Native call that turns an encrypted Base64 licence file into a binary section table in
        /// the buffer, returning the byte count or 0 on failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport( "unmanaged.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
        public static extern UInt64 getLicenseSections( string base64CryptLicenseData, string uuid, string serialNumber, string lockCode, IntPtr licenseSections, UInt64 licenseSectionsMaxLength );

        /// <summary>
        /// Per-slot cache for HasLicense(int): slot i holds the answer once m_licenseChecked[i] is
        /// true, and the array length of 10 sets the modulus used there.
        /// </summary>
        private bool[] m_hasLicense = new bool[10];
        private bool[] m_licenseChecked = new bool[10];

        /// <summary>
        /// Every License found by the Init methods, in the order they were added; the info methods
        /// group and format this list.
        /// </summary>
        private List<License> m_licenses = new List<License>();

        // Legacy
        private Dictionary<LicenseType, int> m_licenseCount = new Dictionary<LicenseType, int>();
        /// <summary>
        /// Maps licence names from legacy files and RMS features to LicenseType, including the
        /// aliases MWDisplay and KBD-X1; lookups are case-sensitive.
        /// </summary>
        private Dictionary<string, LicenseType> m_licenseTypes = new Dictionary<string, LicenseType>();

        /// <summary>
        /// Private so GetInstance controls creation; only fills the name map, while licences are
        /// loaded by GetInstance afterwards.
        /// </summary>
        private LicenseManager()
        {
            // Legacy
            m_licenseTypes[ "MonitorWall" ] = LicenseType.MonitorWall;
            m_licenseTypes[ "MWDisplay" ] = LicenseType.MonitorWall;
            m_licenseTypes[ "Vocs" ] = LicenseType.Vocs;
            m_licenseTypes[ "MatrixScreen" ] = LicenseType.MatrixScreen;
            m_licenseTypes[ "IPMatrix" ] = LicenseType.IPMatrix;
            m_licenseTypes[ "IxdalinDevice" ] = LicenseType.IxdalinDevice;
            m_licenseTypes[ "MIVOTRADevice" ] = LicenseType.MIVOTRADevice;
            m_licenseTypes[ "Vcts" ] = LicenseType.Vcts;
            m_licenseTypes[ "Ctq" ] = LicenseType.Ctq;
            m_licenseTypes[ "MatrixKeyboard" ] = LicenseType.MatrixKeyboard;
            m_licenseTypes[ "KBD-X1" ] = LicenseType.MatrixKeyboard;
            m_licenseTypes[ "ServiceLogin" ] = LicenseType.ServiceLogin;
        }

        /// <summary>
        /// Returns Undefined for any name missing from m_licenseTypes, so an unknown name never
        /// throws.
        /// </summary>
        private LicenseType GetLicenseType( string type )
        {
            // Legacy
            LicenseType licenseType;
            if ( !m_licenseTypes.TryGetValue( type, out licenseType ) )
                licenseType = LicenseType.Undefined;
            return licenseType;
        }

        /// <summary>
        /// Copies each file at the top level of the backup directory into the licence directory,
        /// keeping any file that already exists there; a failing file is logged and the rest are
        /// still tried.
        /// </summary>
        private void RestoreLicenses( string licenseBackupDirectory, string licenseDirectory )
        {
            if ( Directory.Exists( licenseBackupDirectory ) )
            {
                string[] files = Directory.GetFiles( licenseBackupDirectory );
                foreach ( string file in files )
                {
                    try
                    {
                        // Builds the target path by replacing the backup directory text in the
                        // full path, e.g. backup\a.lic becomes conf\a.lic when the two directory
                        // strings are backup and conf.
                        string newFilename = file.Replace( licenseBackupDirectory, licenseDirectory );
                        if ( !File.Exists( newFilename ) )
                            File.Copy( file, newFilename );
                    }
                    catch ( Exception e )
                    {
                        Logger.Log( Logger.LogType.Warning, "Failed to restore license {0}: {1}", file, e.Message );
                    }
                }
            }
        }

        /// <summary>
        /// Loads every licence source into m_licenses and then folds them into m_licenseCount,
        /// adding counts of the same type, e.g. MonitorWall entries of 2 and 1 give a total of 3.
        /// </summary>
        private void InitLicenses( string licenseDirectory )
        {
            // Runs first because InitFreeLicenses decides its grants by searching m_licenses for
            // the device entries added here.
            InitHardwareRelatedLicenses();
            // Sentinel RMS licences are skipped when VariantID is 1; this step also stores the
            // LockCode setting that the legacy decoding below passes to the native library.
            if ( Config.GetUInt32( "VariantID", 0 ) != 1 )
                InitSentinelRmsLicenses( licenseDirectory );
            InitLegacyLicenses( licenseDirectory );
            // Runs after the other sources so that every device entry is already in m_licenses
            // when the free grants are chosen.
            InitFreeLicenses();
            foreach ( License license in m_licenses )
                if ( m_licenseCount.ContainsKey( license.Type ) )
                    m_licenseCount[ license.Type ] += license.Count;
                else
                    m_licenseCount[ license.Type ] = license.Count;
        }

        /// <summary>
        /// Grants a single device license when the BIOS model, registry board manufacturer or
        /// product name marks branded hardware. At most one is added, and MIVOTRA takes precedence
        /// over Ixdalin.
        /// </summary>
        private void InitHardwareRelatedLicenses()
        {
            // GetBIOSValue returns an empty string on any WMI failure, so the StartsWith checks
            // below simply fail for it instead of throwing.
            string model = GetBIOSValue( "Model" );

            string systemProductName = "Unknown";
            string baseBoardProduct = "Unknown";
            string baseBoardManufacturer = "Unknown";
            // Registry.GetValue returns null when the key is missing and the default "Unknown"
            // when only the value is missing; a non-string value makes the cast throw, which
            // leaves the remaining fields at "Unknown".
            try
            {
                systemProductName = (string)Microsoft.Win32.Registry.GetValue( @"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS", "SystemProductName", "Unknown" );
                baseBoardProduct = (string)Microsoft.Win32.Registry.GetValue( @"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS", "BaseBoardProduct", "Unknown" );
                baseBoardManufacturer = (string)Microsoft.Win32.Registry.GetValue( @"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS", "BaseBoardManufacturer", "Unknown" );
            }
            catch ( Exception )
            { }
            // Null values are replaced so the StartsWith calls below cannot throw.
            if ( baseBoardManufacturer == null )
            {
                Logger.Log( Logger.LogType.Error, "baseBoardManufacturer is null." );
                baseBoardManufacturer = "Unknown";
            }
            if ( baseBoardProduct == null )
            {
                Logger.Log( Logger.LogType.Error, "baseBoardProduct is null." );
                baseBoardProduct = "Unknown";
            }
            if ( systemProductName == null )
            {
                Logger.Log( Logger.LogType.Error, "systemProductName is null." );
                systemProductName = "Unknown";
            }

            // The MIVOTRA checks run first, so hardware that matches both patterns gets only the
            // MIVOTRADevice entry; the model check needs a trailing space, while the board and
            // product checks need only the prefix, and ARLH-MINI must match exactly.
            if ( model.StartsWith( "MIVOTRA " ) || baseBoardManufacturer.StartsWith( "MIVOTRA" ) || systemProductName.StartsWith( "MIVOTRA" ) || baseBoardProduct == "ARLH-MINI" )
            {
                License licenseMIVOTRA = new License( "MIVOTRADevice", LicenseType.MIVOTRADevice, 1 );
                m_licenses.Add( licenseMIVOTRA );
            } else if ( model.StartsWith( "IXDALIN " ) || baseBoardManufacturer.StartsWith( "IXDALIN" ) || systemProductName.StartsWith( "IXDALIN" ) )
            {
                License licenseIxdalin = new License( "IxdalinDevice", LicenseType.IxdalinDevice, 1 );
                m_licenses.Add( licenseIxdalin );
            } else
                Logger.Log( Logger.LogType.Info, "No device licence for model \"{0}\", board \"{1} {2}\", product \"{3}\"", model, baseBoardManufacturer, baseBoardProduct, systemProductName );
        }

        /// <summary>
        /// Adds free MonitorWall, IPMatrix and MatrixKeyboard entries when a device entry from
        /// InitHardwareRelatedLicenses is present, sized by the configured VariantID.
        /// </summary>
        private void InitFreeLicenses()
        {
            bool hasMIVOTRA = false;
            bool hasMIVOTRAApproved = false;
            bool hasIxdalin = false;
            bool hasIxdalinApproved = false;
            // Only the presence of a device entry matters here, not its count.
            foreach ( License license in m_licenses )
            {
                if ( license.Type == LicenseType.MIVOTRADevice )
                    hasMIVOTRA = true;
                else if ( license.Type == LicenseType.IxdalinDevice )
                    hasIxdalin = true;
            }
            if ( hasMIVOTRA || hasIxdalin )
            {
                // use as many MonitorWall displays as possible for free
                UInt32 variantId = Config.GetUInt32( "VariantID", 0 );
                int monitorWallCount = 0;
                int ipMatrixCount = 0;
                int keyboardCount = 0;
                // Variants not listed keep all three counts at 0, so the entries below are still
                // added but grant nothing; e.g. VIDEOJET_DECODER_7523_11i3 yields 4 MonitorWall,
                // 32 IPMatrix and 1 keyboard.
                switch ( (VariantID)variantId )
                {
                case VariantID.VIDEOJET_DECODER_8000_5i3:
                    monitorWallCount = 2;
                    ipMatrixCount= 32;
                    keyboardCount = 1;
                    break;
                case VariantID.VIDEOJET_DECODER_7513_7i3:
                    monitorWallCount = 2;
                    ipMatrixCount = 32;
                    keyboardCount = 1;
                    break;
                case VariantID.VIDEOJET_DECODER_7523_11i3:
                    monitorWallCount = 4;
                    ipMatrixCount = 32;
                    keyboardCount = 1;
                    break;
                case VariantID.VIDEOJET_DECODER_7533_13i3:
                    monitorWallCount = 4;
                    ipMatrixCount = 32;
                    keyboardCount = 1;
                    break;
                case VariantID.VIDEOJET_DECODER_7543_14i5:
                    monitorWallCount = 4;
                    ipMatrixCount = 32;
                    keyboardCount = 1;
                    break;
                case VariantID.THIN_CLIENT:
                    monitorWallCount = 1;
                    ipMatrixCount = 16;
                    keyboardCount = 1;
                    break;
                }
                // for automated testing: use a VCTS license instead of intermediately:
                // disable one MonitorWall display
                if ( monitorWallCount > 1 )
                {
                    if ( GetLicenseCount( LicenseType.Vcts ) > 0 )
                        monitorWallCount = 1;
                }
                // A MIVOTRA entry wins when both device types are present, and the grants reuse
                // the device identifier, which GetLicenseInfoShort uses to list them as
                // hardware-bound.
                if ( hasMIVOTRA )
                {
                    License monitorWallLicense = new License( "MIVOTRADevice", LicenseType.MonitorWall, monitorWallCount );
                    m_licenses.Add( monitorWallLicense );
                    License ipMatrixLicense = new License( "MIVOTRADevice", LicenseType.IPMatrix, ipMatrixCount );
                    m_licenses.Add( ipMatrixLicense );
                    License keyboardLicense = new License( "MIVOTRADevice", LicenseType.MatrixKeyboard, keyboardCount );
                    m_licenses.Add( keyboardLicense );
                }
                else
                {
                    License monitorWallLicense = new License( "IxdalinDevice", LicenseType.MonitorWall, monitorWallCount );
                    m_licenses.Add( monitorWallLicense );
                    License ipMatrixLicense = new License( "IxdalinDevice", LicenseType.IPMatrix, ipMatrixCount );
                    m_licenses.Add( ipMatrixLicense );
                    License keyboardLicense = new License( "IxdalinDevice", LicenseType.MatrixKeyboard, keyboardCount );
                    m_licenses.Add( keyboardLicense );
                }
            }
            else if ( hasMIVOTRAApproved || hasIxdalinApproved )
            {
                // use as many MonitorWall displays as possible for free
                UInt32 variantId = Config.GetUInt32( "VariantID", 0 );
                int monitorWallCount = 0;
                int ipMatrixCount = 0;
                switch ( (VariantID)variantId )
                {
                case VariantID.THIN_CLIENT:
                    monitorWallCount = 1;
                    ipMatrixCount = 16;
                    break;
                }
                // for automated testing: use a VCTS license instead of intermediately:
                // disable one MonitorWall display
                if ( monitorWallCount > 1 )
                {
                    if ( GetLicenseCount( LicenseType.Vcts ) > 0 )
                        monitorWallCount = 1;
                }
                if ( hasMIVOTRAApproved )
                {
                    License monitorWallLicense = new License( "MIVOTRAApprovedDevice", LicenseType.MonitorWall, monitorWallCount );
                    m_licenses.Add( monitorWallLicense );
                    License ipMatrixLicense = new License( "MIVOTRAApprovedDevice", LicenseType.IPMatrix, ipMatrixCount );
                    m_licenses.Add( ipMatrixLicense );
                }
                else
                {
                    License monitorWallLicense = new License( "IxdalinApprovedDevice", LicenseType.MonitorWall, monitorWallCount );
                    m_licenses.Add( monitorWallLicense );
                    License ipMatrixLicense = new License( "IxdalinApprovedDevice", LicenseType.IPMatrix, ipMatrixCount );
                    m_licenses.Add( ipMatrixLicense );
                }
            }

        }

        /// <summary>
        /// Stores the native installation code in the settings, then decodes every *.lic file in
        /// the directory into License entries; any file that cannot be read, is empty or fails to
        /// decode is logged and skipped.
        /// </summary>
        private void InitLegacyLicenses( string licenseDirectory ) 
        {
            // Create installation code
            byte[] installationCode = new byte[ 4096 ];
            unsafe
            {
                fixed ( byte* pInstallationCode = &installationCode[ 0 ] )
                {
                    // The buffer is pinned with fixed so the native code can write into it; its
                    // 4096-byte length is passed as the maximum.
                    UInt64 sizeToCopy = getInstallationCode( Config.GetString( "UUID", "" ), Config.GetString( "SerialNumber", "" ), (IntPtr)pInstallationCode, (UInt64)installationCode.Length );
                    if ( sizeToCopy == 0 )
                        Logger.Log( Logger.LogType.Error, "Failed to get installation code" );
                    StringBuilder installationCodeString = new StringBuilder();
                    // Each byte becomes one char, so the code is treated as single-byte text; when
                    // the call fails the loop does not run and an empty code is stored.
                    for ( int i = 0; i < (int)sizeToCopy; ++i )
                        installationCodeString.Append( (char)installationCode[ i ] );
                    Config.SetString( "InstallationCode", installationCodeString.ToString(), true );
                }
            }
            // Get licence sections
            string[] files = null;
            try
            {
                // Only the top level of the directory is searched; if it cannot be read, legacy
                // licences are skipped entirely.
                files = Directory.GetFiles( licenseDirectory, "*.lic" );
            } catch ( Exception e )
            {
                Logger.Log( Logger.LogType.Error, "Failed to access license directory: {0}", e.Message );
                return;
            }
            if ( files != null )
                foreach ( string filename in files )
                {
                    string encrypedBase64LicenseData = "";
                    try
                    {
                        StreamReader streamReader = new StreamReader( filename );
                        encrypedBase64LicenseData = streamReader.ReadToEnd();
                        streamReader.Close();
                    }
                    catch ( Exception e )
                    {
                        Logger.Log( Logger.LogType.Error, "Failed to read legacy license data from {0}: {1}", filename, e.Message );
                        continue;
                    }
                    // An empty file is rejected here, before the section buffer is created.
                    if ( encrypedBase64LicenseData == "" )
                    {
                        Logger.Log( Logger.LogType.Error, "Legacy license data {0} is empty", filename );
                        continue;
                    }
                    // The Base64 text length is used as the output size, which is passed to the
                    // native call as the maximum it may write.
                    byte[] licenseSections = new byte[ encrypedBase64LicenseData.Length ];
                    unsafe
                    {
                        fixed ( byte* pLicenseSections = &licenseSections[ 0 ] )
                        {
                            UInt64 sizeToCopy = getLicenseSections( encrypedBase64LicenseData, Config.GetString( "UUID", "" ), Config.GetString( "SerialNumber", "" ), Config.GetString( "LockCode", "" ), (IntPtr)pLicenseSections, (UInt64)licenseSections.Length );
                            if ( sizeToCopy == 0 )
                            {
                                Logger.Log( Logger.LogType.Error, "Failed to get legacy license sections from license data {0}", filename );
                                continue;
                            }
                        }
                    }
                    // Read licence sections
                    const int LicenseSectionHeaderLength = 2 * sizeof( ushort ) + sizeof( byte ) + sizeof( byte ) + sizeof( ushort ) + sizeof( byte ) + sizeof( byte ) + sizeof( ushort );
                    // Header length 12 = count (2) + start year, month, day (4) + end year, month,
                    // day (4) + name length (2), i.e. every section byte after the licenseLength
                    // field except the name.
                    int sectionOffset = 0;
                    // The table starts with a section count; BitConverter reads in the machine
                    // byte order, little-endian on x86 hardware.
                    ushort licenseSectionCount = BitConverter.ToUInt16( licenseSections, sectionOffset );
                    sectionOffset += sizeof( ushort );
                    // Each section is length, count, start date, end date, name length and then
                    // name bytes, followed by any padding that the length field covers.
                    for ( int i = 0; i < licenseSectionCount; ++i )
                    {
                        ushort licenseLength = BitConverter.ToUInt16( licenseSections, sectionOffset );
                        sectionOffset += sizeof( ushort );
                        ushort licenseCount = BitConverter.ToUInt16( licenseSections, sectionOffset );
                        sectionOffset += sizeof( ushort );
                        ushort startDate = BitConverter.ToUInt16( licenseSections, sectionOffset );
                        sectionOffset += sizeof( ushort );
                        byte startMonth = licenseSections[ sectionOffset++ ];
                        byte startDay = licenseSections[ sectionOffset++ ];
                        ushort endDate = BitConverter.ToUInt16( licenseSections, sectionOffset );
                        sectionOffset += sizeof( ushort );
                        byte endMonth = licenseSections[ sectionOffset++ ];
                        byte endDay = licenseSections[ sectionOffset++ ];
                        // The name is read one byte per char and later mapped to a LicenseType
                        // through GetLicenseType.
                        int nameLength = BitConverter.ToUInt16( licenseSections, sectionOffset );
                        sectionOffset += sizeof( ushort );
                        StringBuilder name = new StringBuilder();
                        for ( int j = 0; j < nameLength; ++j )
                            name.Append( (char)licenseSections[ sectionOffset + j ] );
                        sectionOffset += nameLength;
                        // Skips trailing bytes so the next section starts on time: with
                        // licenseLength 20 and nameLength 6, 12 + 6 = 18 bytes were read after the
                        // length field, so 2 more are skipped.
                        sectionOffset += licenseLength - (LicenseSectionHeaderLength + nameLength);
                        // The identifier is the file name without folder or extension, e.g.
                        // C:\conf\abc.lic gives abc; every section of one file shares it.
                        License license = new License( filename.Substring( filename.LastIndexOf( @"\" ) + 1 ).Replace( ".lic", "" ), GetLicenseType( name.ToString() ), licenseCount );
                        // Year 0 and 65535 mean no bound; other values the DateTime constructor
                        // rejects (a year above 9999, a month 0 or a day past the month's end)
                        // also fall back to the unbounded default.
                        if ( 0 < startDate && startDate < 65535 )
                            try
                            {
                                license.StartDate = new DateTime( startDate, startMonth, startDay );
                            } catch
                            {
                                license.StartDate = DateTime.MinValue;
                            }
                        if ( 0 < endDate && endDate < 65535 )
                            try
                            {
                                license.EndDate = new DateTime( endDate, endMonth, endDay );
                            } catch
                            {
                                license.EndDate = DateTime.MaxValue;
                            }
                        Logger.Log( Logger.LogType.Info, "Adding legacy license from \"{0}\"", filename );
                        m_licenses.Add( license );
                    }
                }
        }

        /// <summary>
        /// Gives the InnerXml of the first element with the tag, so escaped characters and child
        /// markup stay as written; a missing tag or any exception yields false with an empty value.
        /// </summary>
        private bool GetFirst( XmlDocument document, string tagName, out string tagValue )
        {
            tagValue = "";
            try
            {
                XmlNodeList tagNodeList = document.GetElementsByTagName( tagName );
                if ( tagNodeList == null )
                    return false;
                if ( tagNodeList.Count == 0 )
                    return false;
                XmlNode node = tagNodeList[ 0 ];
                if ( node == null )
                    return false;
                tagValue = node.InnerXml;
            } catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the tag text as an int; a missing tag or non-numeric text returns false with
        /// tagValue left at 0.
        /// </summary>
        private bool GetFirst( XmlDocument document, string tagName, out int tagValue )
        {
            tagValue = 0;
            string sValue;
            if ( !GetFirst( document, tagName, out sValue ) )
                return false;
            if ( !int.TryParse( sValue, out tagValue ) )
                return false;
            return true;
        }

        /// <summary>
        /// Creates the Sentinel RMS attribute and context pair used by all queries and installs; on
        /// failure both outputs are disposed and null, and on success the caller must pass them to
        /// CloseSentinelRmsAppContext.
        /// </summary>
        private bool CreateSentinelRmsAppContext( out com.sntl.licensing.Attribute attrAppContext, out com.sntl.licensing.ApplicationContext appContext )
        {
            attrAppContext = null;
            appContext = null;
            Logger.Log( Logger.LogType.Info, "Creating Sentinel RMS application context" );
            try
            {
                attrAppContext = new com.sntl.licensing.Attribute();
                // The no-net setting keeps the context from contacting a licence server.
                attrAppContext.set( "appcontext_contact_server", "no-net" );
                appContext = new com.sntl.licensing.ApplicationContext( attrAppContext );
            } catch ( Exception e )
            {
                Logger.Log( Logger.LogType.Error, "Failed to create Sentinel RMS application context: {0}", e.Message );
                CloseSentinelRmsAppContext( ref attrAppContext, ref appContext );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disposes whichever objects are non-null and sets the caller's variables to null through
        /// ref, so repeating the call does nothing further.
        /// </summary>
        private void CloseSentinelRmsAppContext( ref com.sntl.licensing.Attribute attrAppContext, ref com.sntl.licensing.ApplicationContext appContext )
        {
            Logger.Log( Logger.LogType.Info, "Closing Sentinel RMS application context" );
            try
            {
                if ( attrAppContext != null )
                {
                    attrAppContext.Dispose();
                    attrAppContext = null;
                }
                if ( appContext != null )
                {
                    appContext.Dispose();
                    appContext = null;
                }
            }
            catch ( Exception e )
            {
                Logger.Log( Logger.LogType.Error, "Failed to close Sentinel RMS application context: {0}", e.Message );
            }
        }

        /// <summary>
        /// Lists the installed licences of every feature whose lock info contains the stored
        /// LockCode, keyed by entitlement ID and hash and mapping to the feature name and count;
        /// InitSentinelRmsLicenses must have stored the lock code first, otherwise the result is
        /// empty.
        /// </summary>
        private void GetInstalledSentinelRmsLicenses( com.sntl.licensing.ApplicationContext appContext, out Dictionary<string, KeyValuePair<string, int>> licenses )
        {
            licenses = new Dictionary<string, KeyValuePair<string, int>>();
            string codeFilter = Config.GetString( "LockCode", "" );
            if ( codeFilter == "" )
                // before the lock code was set, no Sentinel RMS feature was known
                return;
            // get feature infos from the licence server
            for ( int i = 0; ; ++i )
            {
                // Feature indices are probed from 0 upward, and the first getInfo exception ends
                // the scan; there is no other stop condition.
                string query = @"<?xml version=""1.0"" encoding=""UTF-8""?><sentinelQuery query=""featureInfo"" version=""1.1""/>";
                string queryWhereScope = @"<?xml version=""1.0"" encoding=""UTF-8""?><sentinelScope><feature index=""" + i.ToString() + @"""><name></name><version></version></feature></sentinelScope>";
                string result = "";
                try
                {
                    result = appContext.getInfo( queryWhereScope, query );
                }
                catch
                {
                    break;
                }
                XmlDocument resultDocument = new XmlDocument();
                resultDocument.LoadXml( result );
                {
                    string codeValue;
                    if ( GetFirst( resultDocument, "clLockInfo", out codeValue ) )
                    {
                        // Only features locked to this machine's lock code are taken, by substring
                        // match on the lock info.
                        if ( codeValue.IndexOf( codeFilter ) >= 0 )
                        {
                            string name;
                            if ( GetFirst( resultDocument, "featureName", out name ) )
                            {
                                // Strips the VJD and MVS prefixes so, e.g., VJD_MonitorWall maps
                                // to the MonitorWall type in GetLicenseType.
                                name = name.Replace( "VJD_", "" ).Replace( "VJD-", "" ).Replace( "MVS_", "" ).Replace( "MVS-", "" );
                                if ( !String.IsNullOrEmpty(name) )
                                {
                                    int numLicenses = 0;
                                    // Features with a missing or zero licence count are skipped
                                    // without enumerating their licences.
                                    if ( GetFirst( resultDocument, "numLicenses", out numLicenses ) )
                                    {
                                        if ( numLicenses > 0 )
                                        {
                                            // Licence indices within the feature are probed the
                                            // same way, until getInfo throws.
                                            for ( int j = 0; ; ++j )
                                            {
                                                string query2 = @"<?xml version=""1.0"" encoding=""UTF-8""?><sentinelQuery query=""licenseInfo"" version=""1.1""/>";
                                                string queryWhereScope2 = @"<?xml version=""1.0"" encoding=""UTF-8""?><sentinelScope><feature index=""" + i.ToString() + @"""><name></name><version></version></feature><license index=""" + j.ToString() + @"""><hash></hash></license></sentinelScope>";
                                                string result2 = "";
                                                try
                                                {
                                                    result2 = appContext.getInfo( queryWhereScope2, query2 );
                                                } catch
                                                {
                                                    break;
                                                }
                                                try
                                                {
                                                    XmlDocument resultDocument2 = new XmlDocument();
                                                    resultDocument2.LoadXml( result2 );
                                                    string hash = "";
                                                    // The results of these lookups are ignored; a
                                                    // missing tag leaves the empty or zero default,
                                                    // which the check below rejects.
                                                    GetFirst( resultDocument2, "licenseHash", out hash );
                                                    string eid = "";
                                                    GetFirst( resultDocument2, "eid", out eid );
                                                    int count = 0;
                                                    GetFirst(  resultDocument2, "numLicenses", out count );
                                                    Logger.Log( Logger.LogType.Debug, "Sentinel RMS contains license with hash \"{0}\", entitlement ID \"{1}\", type \"{2}\", count {3}", hash, eid, name, count );
                                                    if ( (hash != "") && (eid != "") && (count > 0) )
                                                    {
                                                        // The key drops dashes from the entitlement ID, e.g.
                                                        // ID ab-12 with hash h1 becomes ab12_h1; a repeated
                                                        // key overwrites the earlier entry.
                                                        string key = eid.Replace( "-", "" ) + "_" + hash;
                                                        licenses[ key ] = new KeyValuePair<string, int>( name, count );
                                                    }

                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Installs each non-empty line of licenseData as a separate Sentinel RMS licence and maps
        /// the key of the licence it added to that line; it returns false only when the context
        /// cannot be created.
        /// </summary>
        public bool GetSentinelRmsLicenses( string licenseData, out Dictionary<string, string> licenses )
        {
            licenses = new Dictionary<string, string>();
            com.sntl.licensing.Attribute attrAppContext;
            com.sntl.licensing.ApplicationContext appContext;
            if ( !CreateSentinelRmsAppContext( out attrAppContext, out appContext ) )
                return false;
            // Carriage returns are removed first so both CRLF and LF line endings split into clean
            // lines.
            string[] licenseLines = licenseData.Replace("\r", "" ).Split( '\n' );
            Logger.Log( Logger.LogType.Debug, "Received license data contains {0} lines.", licenseLines.Length );
            foreach ( string licenseLine in licenseLines )
            {
                string license = licenseLine.Trim();
                if ( license == "" )
                {
                    continue;
                }
                Dictionary<string, KeyValuePair<string, int>> licensesOld;
                // The installed set is read before and after each install so the newly added
                // licence can be found by comparing keys.
                GetInstalledSentinelRmsLicenses( appContext, out licensesOld );
                // install feature
                try
                {
                    // A line that fails to install is logged and skipped, and the rest are still
                    // tried.
                    appContext.install( license, null );
                } catch ( Exception e )
                {
                    Logger.Log( Logger.LogType.Error, "Failed to install Sentinel RMS license: {0}", e.Message );
                    continue;
                }
                Dictionary<string, KeyValuePair<string, int>> licensesNew;
                GetInstalledSentinelRmsLicenses( appContext, out licensesNew );
                // Only the first key absent from the earlier snapshot is recorded, so a line that
                // adds several licences maps to one key, and a line that adds none is not
                // recorded.
                foreach ( string key in licensesNew.Keys )
                {
                    if ( licensesOld.ContainsKey( key ) )
                        continue;
                    licenses[ key ] = license;
                    break;
                }
            }
            CloseSentinelRmsAppContext( ref attrAppContext, ref appContext );
            return true;
        }

        /// <summary>
        /// Fetches the machine lock code, stores it in the settings, installs every *.rms file in
        /// the directory and adds each installed licence locked to that code as an IsThales entry.
        /// </summary>
        private void InitSentinelRmsLicenses( string licenseDirectory )
        {
            // delete the license server file
            try
            {
                // The file is looked up relative to the working directory; failure to delete it is
                // ignored.
                if ( File.Exists( "lservrc" ) )
                    File.Delete( "lservrc" );
            }
            catch
            {
            }
            com.sntl.licensing.Attribute attrAppContext;
            com.sntl.licensing.ApplicationContext appContext;
            if ( !CreateSentinelRmsAppContext( out attrAppContext, out appContext ) )
                return;
            bool error = false;
            string lockCode = "";
            try
            {
                Logger.Log( Logger.LogType.Info, "Retrieving Sentinel RMS lock code" );
                string query = @"<?xml version=""1.0"" encoding=""UTF-8""?><sentinelQuery query=""lockCodeInfo"" version=""1.0""/>";
                string queryWhereScope = @"<?xml version=""1.0"" encoding=""UTF-8""?><sentinelScope><lockSelector>0x2010</lockSelector></sentinelScope>";
                string result = appContext.getInfo( queryWhereScope, query );
                XmlDocument resultDocument = new XmlDocument();
                resultDocument.LoadXml( result );
                // Both a missing value tag and an empty value count as errors, and either one
                // skips all installing below.
                if ( GetFirst( resultDocument, "value", out lockCode ) )
                {
                    if ( lockCode == "" )
                    {
                        Logger.Log( Logger.LogType.Error, "Sentinel RMS lock code is empty" );
                        error = true;
                    }
                }
                else
                {
                    Logger.Log( Logger.LogType.Error, "Sentinel RMS lock code not found in response \"{0}\"", resultDocument.InnerXml.Replace("\r", "").Replace("\n", "")  );
                    error = true;
                }
            } catch ( Exception e )
            {
                Logger.Log( Logger.LogType.Error, "Failed to query Sentinel RMS lock code: {0}", e.Message );
                error = true;
            }

            if ( !error )
            {
                Logger.Log( Logger.LogType.Info, "Sentinel RMS lock code is \"{0}\"", lockCode );
                // Stored before any query, because GetInstalledSentinelRmsLicenses filters
                // features by this setting and returns nothing while it is empty.
                Config.SetString( "LockCode", lockCode, true );


                // read Sentinel RMS license data
                string[] files = null;
                try
                {
                    files = Directory.GetFiles( licenseDirectory, "*.rms" );
                }
                catch ( Exception e )
                {
                    Logger.Log( Logger.LogType.Error, "Failed to get Sentinel RMS license filenames: {0}", e.Message );
                }
                // display already installed products with licences
                Dictionary<string, KeyValuePair<string, int>> loadedLicenses;
                // Any licence already present at this point is only logged as unexpected; it still
                // becomes a License through the final enumeration below.
                GetInstalledSentinelRmsLicenses( appContext, out loadedLicenses );
                if ( loadedLicenses.Count > 0 )
                {
                    Logger.Log( Logger.LogType.Warning, "Unexpected number of Sentinel RMS licenses at startup: {0}", loadedLicenses.Count );
                    foreach ( string featureKey in loadedLicenses.Keys )
                        Logger.Log( Logger.LogType.Info, "Unexpected Sentinel RMS license with key \"{0}\", type {1}, count {2}", featureKey, GetLicenseType(loadedLicenses[featureKey].Key).ToString(), loadedLicenses[featureKey].Value );
                }
                // add new license files
                if ( files != null )
                    foreach ( string filename in files )
                    {
                        string rmsLicenseData = "";
                        try
                        {
                            StreamReader streamReader = new StreamReader( filename );
                            rmsLicenseData = streamReader.ReadToEnd();
                            streamReader.Close();
                        }
                        catch ( Exception e )
                        {
                            Logger.Log( Logger.LogType.Error, "Failed to read Sentinel RMS license data from {0}: {1}", filename, e.Message );
                            continue;
                        }
                        Logger.Log( Logger.LogType.Info, "Adding Sentinel RMS license from \"{0}\"", filename );
                        try
                        {
                            // A file that fails to install is logged and does not stop the
                            // remaining files.
                            appContext.install( rmsLicenseData, null );
                        }
                        catch ( Exception e )
                        {
                            Logger.Log( Logger.LogType.Error, "Failed to add Sentinel RMS license from \"{0}\": {1}", filename, e.Message );
                        }
                    }
                // display all installed products incl. licences
                Dictionary<string, KeyValuePair<string, int>> newLoadedLicenses;
                // This final enumeration, not the list of files, decides which entries are added,
                // so only licences locked to this machine become License entries.
                GetInstalledSentinelRmsLicenses( appContext, out newLoadedLicenses );
                foreach ( string key in newLoadedLicenses.Keys )
                {
                    License license = new License( key, GetLicenseType(newLoadedLicenses[key].Key), newLoadedLicenses[key].Value, true );
                    Logger.Log( Logger.LogType.Info, "Adding Sentinel RMS license with key \"{0}\", type {1}, count {2}", key, license.Type.ToString(), license.Count );
                    m_licenses.Add( license );
                }
            }
            // Runs on both the success and the error path, so the context opened above is always
            // released.
            CloseSentinelRmsAppContext( ref attrAppContext, ref appContext );
        }

        // static methods

        public static LicenseManager GetInstance()
        {
            // The first call builds the instance and loads all licences; later calls return the
            // same instance without reloading.
            if ( s_licenseManager == null )
            {
                s_licenseManager = new LicenseManager();
                // Backed-up licence files are restored only for VariantID values of 4 and above,
                // and before loading, so restored files are read in the same pass.
                if ( (int)Config.GetUInt32( "VariantID", 0 ) >= 4 )
                    s_licenseManager.RestoreLicenses( Config.GetLicenseBackupDir(), Config.GetConfDir() );
                s_licenseManager.InitLicenses( Config.GetConfDir() );
            }
            return s_licenseManager;
        }

        /// <summary>
        /// Maps a line ID onto one of ten cached slots and answers whether MonitorWall covers that
        /// slot number, e.g. lineId 13 or -3 both use slot 3, which is true when the MonitorWall
        /// total is at least 3.
        /// </summary>
        public bool HasLicense( int lineId )
        {
            int index = Math.Abs( lineId ) % m_licenseChecked.Length;
            // The answer is cached for the instance's lifetime, which holds because the counts are
            // filled only once, during GetInstance.
            if ( m_licenseChecked[ index ] )
                return m_hasLicense[ index ];
            // Slot 0 compares against 0, so it is true whenever any MonitorWall entry exists, even
            // one with count 0.
            m_hasLicense[ index ] = HasLicense( LicenseType.MonitorWall, index );
            m_licenseChecked[ index ] = true;
            return m_hasLicense[ index ];
        }

        /// <summary>
        /// True when the summed count for the type reaches the index, e.g. a count of 4 gives true
        /// for index 4 and false for index 5; a type without any entry is false.
        /// </summary>
        public bool HasLicense( LicenseType licenseType, int oneBasedIndex )
        {
            int count;
            if ( m_licenseCount.TryGetValue( licenseType, out count ) )
                return count >= oneBasedIndex;
            return false;
        }

        /// <summary>
        /// Reads the summed count from InitLicenses, or 0 when the type has no entry.
        /// </summary>
        public int GetLicenseCount( LicenseType licenseType )
        {
            int count;
            if ( m_licenseCount.TryGetValue( licenseType, out count ) )
                return count;
            return 0;
        }

        /// <summary>
        /// Lists each licence type in enum order with all its entries and their dates, separated by
        /// semicolons, and adds a total only when a type has more than one entry.
        /// </summary>
        public string GetLicenseInfoLong()
        {
            SortedDictionary<LicenseType, SortedDictionary<string, List<License>>> sortedLicenses = GetSortedLicenses();
            StringBuilder licenseInfoString = new StringBuilder();
            bool first = true;
            foreach ( LicenseType licenseType in sortedLicenses.Keys )
            {
                if ( first )
                    first = false;
                else
                    licenseInfoString.Append( "; " );
                licenseInfoString.AppendFormat( "{0} license [", licenseType.ToString() );
                int count = 0;
                SortedDictionary<string, List<License>> licensesByIdentifier = sortedLicenses[ licenseType ];
                bool firstI = true;
                int licenseCount = 0;
                foreach ( List<License> licenses in licensesByIdentifier.Values )
                    foreach ( License license in licenses )
                    {
                        if ( firstI )
                            firstI = false;
                        else
                            licenseInfoString.Append( ", " );
                        // Each entry prints as "license identifier X (count N", with optional
                        // start and end dates in yyyy-MM-dd before the closing parenthesis.
                        licenseInfoString.AppendFormat( "license identifier {0} (count {1}", license.Identifier, license.Count );
                        if ( license.StartDate != DateTime.MinValue )
                            licenseInfoString.AppendFormat( ", start {0}", license.StartDate.ToString( "yyyy-MM-dd" ) );
                        if ( license.EndDate != DateTime.MaxValue )
                            licenseInfoString.AppendFormat( ", end {0}", license.EndDate.ToString( "yyyy-MM-dd" ) );
                        licenseInfoString.Append( ")" );
                        ++licenseCount;
                        count += license.Count;
                    }
                licenseInfoString.Append( "]" );
                // E.g. entries with counts 2 and 3 give "[...], total count 5", while a single
                // entry shows no total.
                if ( licenseCount > 1 )
                    licenseInfoString.AppendFormat( ", total count {0}", count );
            }
            return licenseInfoString.ToString();
        }

        /// <summary>
        /// Builds two groups, entries from the device identifiers first and all other entries
        /// second, each as "Nx Type" items joined by "; ", with the groups separated by "|".
        /// </summary>
        public string GetLicenseInfoShort()
        {
            SortedDictionary<LicenseType, SortedDictionary<string, List<License>>> sortedLicenses = GetSortedLicenses();
            StringBuilder licenseInfoString = new StringBuilder();
            bool first = true;
            foreach ( LicenseType licenseType in sortedLicenses.Keys )
            {
                // count hardware bound licenses, accept only one per type
                int count = 0;
                foreach ( string identifier in sortedLicenses[ licenseType ].Keys )
                {
                    if ( (identifier == "MIVOTRADevice") || (identifier == "IxdalinDevice") )
                    {
                        // found one hardware bound license, now count all other hardware bound licenses of this type
                        if ( first )
                        {
                            licenseInfoString.Append( "Hardware-bound licenses: " );
                            first = false;
                        }
                        else
                            licenseInfoString.Append( "; " );
                        List<License> licenses = sortedLicenses[ licenseType ][ identifier ];
                        foreach ( License license in licenses )
                            count += license.Count;
                        licenseInfoString.AppendFormat( "{0}x {1}", count, licenseType.ToString() );
                    }
                }
            }
            first = true;
            foreach ( LicenseType licenseType in sortedLicenses.Keys )
            {
                // count non-hardware bound licenses
                int count = 0;
                foreach ( string identifier in sortedLicenses[ licenseType ].Keys )
                {
                    if ( (identifier != "MIVOTRADevice") && (identifier != "IxdalinDevice") )
                    {
                        // found one non-hardware bound license
                        if ( first )
                        {
                            // The "|" separator is added only when the hardware group wrote
                            // something, so the output never starts with it.
                            if ( licenseInfoString.Length > 0 )
                                licenseInfoString.Append( "|" );
                            licenseInfoString.Append( "Installed licenses: " );
                            first = false;
                        }
                        else
                            licenseInfoString.Append( "; " );
                        List<License> licenses = sortedLicenses[ licenseType ][ identifier ];
                        foreach ( License license in licenses )
                            count += license.Count;
                        licenseInfoString.AppendFormat( "{0}x {1}", count, licenseType.ToString() );
                    }
                }
            }
            return licenseInfoString.ToString();
        }


        /// <summary>
        /// Builds a JSON-style object listing each IsThales entry's identifier, type name and
        /// count; with no such entry the array is empty but still present.
        /// </summary>
        public string GetSentinelRmsLicensesInfo()
        {
            StringBuilder licensesInfo = new StringBuilder("{ \"Thales_LMS_Installed_Features\": [ ");
            int count = 0;
            foreach ( License license in m_licenses )
            {
                if ( !license.IsThales )
                    continue;
                // The post-increment places the comma before every entry except the first.
                if ( count++ > 0 )
                    licensesInfo.Append(", ");
                // Doubled braces emit literal { and } in AppendFormat, and Type prints as its enum
                // name.
                licensesInfo.AppendFormat("{{ \"identifier\": \"{0}\", \"Type\": \"{1}\", \"Count\": {2} }}", license.Identifier, license.Type, license.Count);
            }
            licensesInfo.Append(" ] }");
            return licensesInfo.ToString();
        }

        /// <summary>
        /// Groups m_licenses by type in enum order, then by identifier in sorted string order,
        /// keeping the list order within each identifier.
        /// </summary>
        private SortedDictionary<LicenseType, SortedDictionary<string, List<License>>> GetSortedLicenses()
        {
            SortedDictionary<LicenseType, SortedDictionary<string, List<License>>> licensesByTypeAndIdentifier = new SortedDictionary<LicenseType, SortedDictionary<string, List<License>>>();
            foreach ( License license in m_licenses )
            {
                SortedDictionary<string, List<License>> licensesByIdentifier = null;
                if ( !licensesByTypeAndIdentifier.TryGetValue( license.Type, out licensesByIdentifier ) )
                {
                    licensesByIdentifier = new SortedDictionary<string, List<License>>();
                    licensesByTypeAndIdentifier[ license.Type ] = licensesByIdentifier;
                }
                List<License> licenses = null;
                if ( !licensesByIdentifier.TryGetValue( license.Identifier, out licenses ) )
                {
                    licenses = new List<License>();
                    licensesByIdentifier[ license.Identifier ] = licenses;
                }
                licenses.Add( license );
            }
            return licensesByTypeAndIdentifier;
        }

        /// <summary>
        /// Returns a property of the Win32_ComputerSystem WMI class as text, or an empty string
        /// when the query fails or the property is null.
        /// </summary>
        public static string GetBIOSValue( string key )
        {
            string value = "";
            try
            {
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher( "SELECT * FROM Win32_COMPUTERSYSTEM" );
                foreach ( System.Management.ManagementObject mo in searcher.Get() )
                {
                    // When several instances are returned, the last value wins.
                    value = mo[ key ].ToString();
                }
            } catch ( Exception ex )
            {
                Logger.Log( Logger.LogType.Error, "LicenseManager.GetBIOSValue: " + ex.Message );
                // Any failure, including a missing or null property, is logged and returns an
                // empty string, so callers can run string checks without null handling.
                return "";
            }
            return value;
        }

    }
}
