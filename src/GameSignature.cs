/*
 * Describes one game as the scanner sees it: where to find it (default exes and folders, registry
 * keys, Steam ID, detect method), how to launch it, its display and overlay options, and its run
 * times. Each public property wraps a private field and carries a DataMember name, so
 * DataContractSerializer reads and writes the properties rather than the fields. The
 * ComponentModel attributes only shape how a property grid groups and shows those properties. The
 * game source is the one value kept twice: as the GameSource field, and as a private string member
 * that SourceEx parses on read and formats on write. The nested enums supply the value sets these
 * properties use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;

namespace Ixtelin.GameScannerCommon
{
    /// <summary>
    /// The empty Namespace leaves serialized elements without an XML namespace. No member sets
    /// Order, so DataContractSerializer writes the data members in alphabetical order of their Name
    /// values. It also runs no constructor when reading, so any member absent from the XML keeps
    /// its type's default: a null string, Guid.Empty, DateTime.MinValue, or the enum member valued
    /// 0.
    /// </summary>
    [DataContract(Name = "GameSignature", Namespace = "")]
    [KnownType(typeof(Size))]
    public class GameSignature
    {
        #region Variables
        // Exe related
        private string _defaultExe;
        /// <summary>
        /// These backing fields carry no DataMember, so renaming one leaves the XML unchanged,
        /// while changing a property's DataMember Name changes the element it is written under.
        /// </summary>
        private string _alternativeExe;

        private string _defaultExe32;
        private string _defaultExe64;
        
        private string _defaultFolder;
        private string _defaultFolder32;

        private string _defaultFolderExe;
        private string _defaultFolderExe32;

        private string _defaultInfo01;
        private string _defaultInfo02;

        private string _defaultSteamID;

        private string _displayName;

        private string _manufacturer;

        // Game source - DIRECT/ORIGIN/UPLAY/BATTLE/ETC
        private GameSource _source;
        /// <summary>
        /// A private auto-property holding the extended source as text, either an enum member name
        /// or a number. DataContractSerializer includes private members marked DataMember, so this
        /// string is what travels as SourceEx; the public SourceEx property is not serialized
        /// itself. Null or empty means no extended source has been set.
        /// </summary>
        [DataMember(Name = "SourceEx")]
        private string _sourceEx { get; set; }

        private string _version;

        private Icon _gameIcon;
        private string _displayIconPath;

        private Guid _entryGUID;
        private Guid _gameGUID;
        private string _gameID;
        private GamePlatform _platform;

        // Unique machine ID
        private string _machineID;

        // Launch related attribute
        private string _launchParams;
        private string _launchExe;
        private string _launchUrl;
        private string _launchHelper;
        private string _launchHelperExcludables;

        private string _runningExe;

        // Reg related attribute
        private string _registryKey;
        private string _registryPathKeyName;

        // Detection method
        private DetectMethod _detectMethod;

        private DateTime _startTime;
        private DateTime _stopTime;
        private DateTime _lastInteractTime;

        private string _processName;

        private bool _overlayEnabled;
        private string _overlayTrackingOption01;

        private bool _hwBoostEnabled;

        private string _gameInfo;
        private string _gameInfoRIG;
        private string _renderOptionDx9;

        private BlacklistOptions _blackListOption;

        private OverlayDefaultSetting _overlayDefault;
        #endregion Variables

        #region Properties

        #region Info
        /// <summary>
        /// Category names begin with a digit because a property grid sorts categories
        /// alphabetically; the prefixes put Info, Identification, Launch Info and Detect Info in
        /// that order.
        /// </summary>
        [Category("1.Info")]
        [Description("Display name of the game")]
        [DataMember(Name = "DisplayName")]
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Reads as WINDOWS, the zero member of GamePlatform, when never set or absent from the
        /// XML.
        /// </summary>
        [Category("1.Info")]
        [DataMember(Name = "PlatForm")]
        public GamePlatform PlatForm
        {
            get { return _platform; }
            set { _platform = value; }
        }

        [Category("1.Info")]
        [Description("Publisher of the game")]
        [DataMember(Name = "Manufacturer")]
        public string Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        /// <summary>
        /// Only the original five sources. SourceEx falls back to this value, cast by number, while
        /// no extended source string is stored.
        /// </summary>
        [Category("1.Info")]
        [Description("How the game is acquired - Direct/Origin/Steam/Gamefly/Unknown")]
        [DataMember(Name = "Source")]
        public GameSource Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// No DataMember here: the value crosses the wire through the _sourceEx string. Source and
        /// SourceEx are two separately stored values, and setting one never changes the other.
        /// </summary>
        [Category("1.Info")]
        [Description("How the game is acquired - Direct/Origin/Steam/Gamefly/Unknown")]
        public GameSourceEx SourceEx
        {
            get
            {
                GameSourceEx retVal;
                // Nothing is stored yet, so Source is reused by casting. This works only because
                // GameSourceEx repeats GameSource's first five members with the same numbers; for
                // example, Source = STEAM (2) reads as GameSourceEx.STEAM.
                if (String.IsNullOrEmpty(_sourceEx))
                {
                    retVal = (GameSourceEx)_source;
                }
                else
                {
                    // This TryParse overload is case-sensitive and also accepts digits.
                    // "BATTLENET" gives BATTLENET and "7" gives NEXON, while "battlenet" or an old
                    // name of a renamed member fails and yields UNKNOWN.
                    var success = Enum.TryParse(_sourceEx, out retVal);
                    if (!success)
                        retVal = GameSourceEx.UNKNOWN;
                }

                return retVal;

            }
            set
            {
                // ToString gives the member name, or the number for a value with no named member.
                // For example, (GameSourceEx)42 is stored as "42", and the getter reads it back as
                // 42 because TryParse accepts digits.
                string str = value.ToString();

                if (_sourceEx != str)
                {
                    _sourceEx = str;
                }
            }
        }

        [Category("1.Info")]
        [Description("Current version of the game")]
        [DataMember(Name = "Version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        [Category("1.Info")]
        [Description("Hardware Boosting is enabled or not")]
        [DataMember(Name = "HWBoostEnabled")]
        public bool HWBoostEnabled
        {
            get { return _hwBoostEnabled; }
            set { _hwBoostEnabled = value; }
        }

        [Category("1.Info")]
        [Description("Overlay is enabled or not")]
        [DataMember(Name = "OverlayEnabled")]
        public bool OverlayEnabled
        {
            get { return _overlayEnabled; }
            set { _overlayEnabled = value; }
        }

        [Category("1.Info")]
        [Description("Option for tracking")]
        [DataMember(Name = "OverlayTrackingOption01")]
        public string OverlayTrackingOption01
        {
            get { return _overlayTrackingOption01; }
            set { _overlayTrackingOption01 = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until something sets it.
        /// </summary>
        [Category("1.Info")]
        [Description("Time when the item interact with user")]
        [DataMember(Name = "LastInteractTime")]
        public DateTime LastInteractTime
        {
            get { return _lastInteractTime; }
            set { _lastInteractTime = value; }
        }

        /// <summary>
        /// A string, not the GameInfo model class. Inside this class the bare name GameInfo
        /// resolves to this property, so the model class would need its namespace to be named here.
        /// </summary>
        [Category("1.Info")]
        [Description("GameInfo - Xtrap or Direct Input")]
        [DataMember(Name = "GameInfo")]
        public string GameInfo
        {
            get { return _gameInfo; }
            set { _gameInfo = value; }
        }

        [Category("1.Info")]
        [Description("GameInfoRIG - Xtrap or Direct Input for RIG")]
        [DataMember(Name = "GameInfoRIG")]
        public string GameInfoRIG
        {
            get { return _gameInfoRIG; }
            set { _gameInfoRIG = value; }
        }

        [Category("1.Info")]
        [Description("Dx9 option")]
        [DataMember(Name = "RenderOptionDx9")]
        public string RenderOptionDx9
        {
            get { return _renderOptionDx9; }
            set { _renderOptionDx9 = value; }
        }

        [Category("1.Info")]
        [Description("Blacklist Option")]
        [DataMember(Name = "BlackListOption")]
        public BlacklistOptions BlackListOption
        {
            get { return _blackListOption; }
            set { _blackListOption = value; }
        }

        [Category("1.Info")]
        [Description("Default overlay setting")]
        [DataMember(Name = "OverlayDefault")]
        public OverlayDefaultSetting OverlayDefault
        {
            get { return _overlayDefault; }
            set { _overlayDefault = value; }
        }
        
        #endregion Info

        #region Identification

        /// <summary>
        /// Both identifiers default to Guid.Empty, and nothing in this class generates either one.
        /// </summary>
        [Category("2.Identification")]
        [DataMember(Name = "EntryGUID")]
        public Guid EntryGUID
        {
            get { return _entryGUID; }
            set { _entryGUID = value; }
        }

        [Category("2.Identification")]
        [DataMember(Name = "GameGUID")]
        public Guid GameGUID
        {
            get { return _gameGUID; }
            set { _gameGUID = value; }
        }


        [Category("2.Identification")]
        [DataMember(Name = "GameID")]
        public string GameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }

        /// <summary>
        /// Browsable(false) only hides this from a property grid; it is still serialized like every
        /// other DataMember.
        /// </summary>
        [Category("2.Identification")]
        [DataMember(Name = "MachineID")]
        [Browsable(false)]
        public string MachineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }
        
        #endregion Identification

        #region Launch Info

        [Category("3.Launch Info")]
        [Description("Optional parameters for launching the game")]
        [DataMember(Name = "LaunchParams")]
        public string LaunchParams
        {
            get { return _launchParams; }
            set { _launchParams = value; }
        }

        /// <summary>
        /// Browsable(true) is the ComponentModel default, so the explicit attribute here and on the
        /// other launch members changes nothing in the grid.
        /// </summary>
        [Category("3.Launch Info")]
        [Description("Verified exe path of the game")]
        [DataMember(Name = "LaunchExe")]
        [Browsable(true)]
        public string LaunchExe
        {
            get { return _launchExe; }
            set { _launchExe = value; }
        }

        [Category("3.Launch Info")]
        [Description("Verified URL of the steam game")]
        [DataMember(Name = "LaunchUrl")]
        [Browsable(true)]
        public string LaunchUrl
        {
            get { return _launchUrl; }
            set { _launchUrl = value; }
        }

        [Category("3.Launch Info")]
        [Description("Launch Helper for the game")]
        [DataMember(Name = "LaunchHelper")]
        [Browsable(true)]
        public string LaunchHelper
        {
            get { return _launchHelper; }
            set { _launchHelper = value; }
        }

        [Category("3.Launch Info")]
        [Description("Exclude these exes from Launch Helper's match criteria when manually adding games")]
        [DataMember(Name = "LaunchHelperExcludables")]
        [Browsable(true)]
        public string LaunchHelperExcludables
        {
            get { return _launchHelperExcludables; }
            set { _launchHelperExcludables = value; }
        }
        
        #endregion Launch Info

        #region Detect Info

        [Category("4.Detect Info")]
        [Description("Alternative exe of the game")]
        [DataMember(Name = "AlternativeExe")]
        public string AlternativeExe
        {
            get { return _alternativeExe; }
            set { _alternativeExe = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default exe of the game")]
        [DataMember(Name = "DefaultExe")]
        public string DefaultExe
        {
            get { return _defaultExe; }
            set { _defaultExe = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default 32bit exe of the game")]
        [DataMember(Name = "DefaultExe32")]
        public string DefaultExe32
        {
            get { return _defaultExe32; }
            set { _defaultExe32 = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default 64bit exe of the game")]
        [DataMember(Name = "DefaultExe64")]
        public string DefaultExe64
        {
            get { return _defaultExe64; }
            set { _defaultExe64 = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default folder where the game can be found")]
        [DataMember(Name = "DefaultFolder")]
        public string DefaultFolder
        {
            get { return _defaultFolder; }
            set { _defaultFolder = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default folder where the game can be found")]
        [DataMember(Name = "DefaultFolder32")]
        public string DefaultFolder32
        {
            get { return _defaultFolder32; }
            set { _defaultFolder32 = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default Parent Folder + Exe")]
        [DataMember(Name = "DefaultFolderExe")]
        public string DefaultFolderExe
        {
            get { return _defaultFolderExe; }
            set { _defaultFolderExe = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default Parent Folder + Exe")]
        [DataMember(Name = "DefaultFolderExe32")]
        public string DefaultFolderExe32
        {
            get { return _defaultFolderExe32; }
            set { _defaultFolderExe32 = value; }
        }

        [Category("4.Detect Info")]
        [Description("File description")]
        [DataMember(Name = "DefaultInfo01")]
        public string DefaultInfo01
        {
            get { return _defaultInfo01; }
            set { _defaultInfo01 = value; }
        }

        [Category("4.Detect Info")]
        [Description("File description")]
        [DataMember(Name = "DefaultInfo02")]
        public string DefaultInfo02
        {
            get { return _defaultInfo02; }
            set { _defaultInfo02 = value; }
        }

        [Category("4.Detect Info")]
        [Description("Default Steam ID where the game can be found")]
        [DataMember(Name = "DefaultSteamID")]
        public string DefaultSteamID
        {
            get { return _defaultSteamID; }
            set { _defaultSteamID = value; }
        }

        [Category("4.Detect Info")]
        [Description("Running exeutable of the game")]
        [DataMember(Name = "RunningExe")]
        public string RunningExe
        {
            get { return _runningExe; }
            set { _runningExe = value; }
        }

        [Category("4.Detect Info")]
        [Description("Registry where the exe path of the game could be found")]
        [DataMember(Name = "RegistryKey")]
        public string RegistryKey
        {
            get { return _registryKey; }
            set { _registryKey = value; }
        }

        [Category("4.Detect Info")]
        [Description("Registry key name where the exe path of the game could be found")]
        [DataMember(Name = "RegistryPathKeyName")]
        public string RegistryPathKeyName
        {
            get { return _registryPathKeyName; }
            set { _registryPathKeyName = value; }
        }

        /// <summary>
        /// This and the properties after it set no Category, so a property grid lists them under
        /// its default Misc group rather than 4.Detect Info.
        /// </summary>
        [Browsable(true)]
        [DataMember(Name = "DetectingMethod")]
        public DetectMethod DetectingMethod
        {
            get { return _detectMethod; }
            set { _detectMethod = value; }
        }

        /// <summary>
        /// StartTime and StopTime remain DateTime.MinValue until set.
        /// </summary>
        [Browsable(true)]
        [DataMember(Name = "StartTime")]
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [Browsable(true)]
        [DataMember(Name = "StopTime")]
        public DateTime StopTime
        {
            get { return _stopTime; }
            set { _stopTime = value; }
        }

        [Browsable(true)]
        [DataMember(Name = "ProcessName")]
        public string ProcessName
        {
            get { return _processName; }
            set { _processName = value; }
        }

        [Browsable(true)]
        [DataMember(Name = "GameIcon")]
        public Icon GameIcon
        {
            get { return _gameIcon; }
            set { _gameIcon = value; }
        }

        [Browsable(true)]
        [DataMember(Name = "DisplayIconPath")]
        public string DisplayIconPath
        {
            get { return _displayIconPath; }
            set { _displayIconPath = value; }
        }

        #endregion Detect Info

        #endregion Properties

        #region Enum

        /// <summary>
        /// The explicit zero on WINDOWS makes it the platform of any signature whose platform was
        /// never set.
        /// </summary>
        public enum GamePlatform
        {
            WINDOWS = 0,    //Default
            OSX,
            LINUX,
            OTHER,
        };

        /// <summary>
        /// Member numbers must stay aligned with the first five of GameSourceEx, because the
        /// SourceEx getter casts between the two by number.
        /// </summary>
        public enum GameSource
        {
            DIRECT = 0,
            ORIGIN,
            STEAM,
            GAMEFLY,
            UNKNOWN,
        }

        /// <summary>
        /// New sources belong after GARENA. The first five must keep matching GameSource, and
        /// renaming or reordering members changes what stored _sourceEx names and numbers parse to.
        /// </summary>
        public enum GameSourceEx
        {
            DIRECT = 0,
            ORIGIN,
            STEAM,
            GAMEFLY,
            UNKNOWN,
            BATTLENET,
            UPLAY,
            NEXON,
            GOGGALAXY,
            GARENA,
        }
        
        /// <summary>
        /// Values are implicit and blank lines don't affect them: NONE is 0, EXE_PATH 5, MANUAL 7
        /// and STEAM_REGISTRY 11. DataContractSerializer writes enum values by member name, so
        /// renaming a member changes the XML, and inserting one shifts every later number.
        /// </summary>
        public enum DetectMethod
        {
            NONE = 0,
            REGISTRY,
            REGISTRY_GAMEUX,
            REGISTRY_UNINSTALL,
            REGISTRY_DEFAULT,

            EXE_PATH,
            EXE_PATH_AUTODETECT,


            MANUAL,
            DEEP_SEARCH,
            STEAM_ID,
            STEAM_EXE,
            STEAM_REGISTRY,
        }

        /// <summary>
        /// ALIAS through ENTRY_GUID are 0 to 9, and ALL follows them as 10.
        /// </summary>
        public enum GameAttribute
        {
            ALIAS = 0,
            HIDDEN_STATE,
            FAVORITE_STATE,
            OVERLAY_STATE,
            HWBOOST_STATE,
            WORKING_DIR,
            TOTAL_PLAYED_TIME,
            LAST_INTERACT_TIME,
            LAUNCH_PARAMS,
            ENTRY_GUID,
            ALL,
        }
        
        /// <summary>
        /// The values are fixed explicitly, and NONE (0) is what an unset signature carries.
        /// </summary>
        public enum BlacklistOptions
        {
            NONE = 0,
            IGNORED = 1,
        }

        /// <summary>
        /// TRUE is 0 and FALSE is 1, the reverse of a bool-to-int conversion. A signature that
        /// never set OverlayDefault therefore reads as TRUE, and casting a 0/1 flag into this enum
        /// inverts it.
        /// </summary>
        public enum OverlayDefaultSetting
        {
            TRUE = 0,
            FALSE = 1,
        }
        #endregion Enum
    }
}
