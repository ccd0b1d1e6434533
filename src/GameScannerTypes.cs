/*
 * Defines serializable data contracts that carry game detection results and game metadata. Every
 * contract sets Namespace to an empty string, so XML elements carry no namespace. Each DataMember
 * Name fixes the wire name separately from the C# property name. GameSignatureWithPid and
 * GameSignatureWithPath attach a GameSignature to a process id or to a file path.
 * ChildStartPathPid links one process to a second one, and GameExtendedInfo holds descriptive and
 * usage data. The nested enums have no DataContract attribute, so the serializer writes their
 * member names. The Browsable and Description attributes let a property grid show and label each
 * member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace Ixtelin.GameScannerCommon {
  /// <summary>
  /// Pairs a signature with the numeric id of a process. The pid is unsigned, like a Windows
  /// process id, and it reads as zero when the member is missing from the input.
  /// </summary>
  [DataContract(Name = "GameSignatureWithPid", Namespace = "")]
  public class GameSignatureWithPid {
    /// <summary>
    /// The wire name is the lowercase "signature", the same as in GameSignatureWithPath. Renaming
    /// the property is harmless while Name stays, but changing Name stops data already written from
    /// being read back.
    /// </summary>
    [DataMember(Name = "signature")]
    public GameSignature signature { get; set; }
    [DataMember(Name = "pid")]
    public uint pid { get; set; }
  }

  /// <summary>
  /// Has the same shape as GameSignatureWithPid but holds a path string instead of a process id. A
  /// missing path deserializes as null, so callers must check it before use.
  /// </summary>
  [DataContract(Name = "GameSignatureWithPath", Namespace = "")]
  public class GameSignatureWithPath {
    [DataMember(Name = "signature")]
    public GameSignature signature { get; set; }
    [DataMember(Name = "path")]
    public string path { get; set; }    
  }

  /// <summary>
  /// Carries two pid and path pairs, pid/path and gamePid/gamePath. They are independent members,
  /// and nothing here checks that a pid matches its path or that the two processes are related.
  /// </summary>
  [DataContract(Name = "ChildStartPathPid", Namespace = "")]
  public class ChildStartPathPid {
    [DataMember(Name = "pid")]
    public uint pid { get; set; }
    [DataMember(Name = "path")]
    public string path { get; set; }
    [DataMember(Name = "gamePid")]
    public uint gamePid { get; set; }
    [DataMember(Name = "gamePath")]
    public string gamePath { get; set; }
  }

  /// <summary>
  /// A flat property bag describing one game, with every member optional on the wire. A member
  /// missing from the input keeps its type default. That is null for strings and lists, false for
  /// flags, zero for ints, the zero-valued member for enums, and DateTime.MinValue for ReleaseDate.
  /// Code outside the class names the nested enums as GameExtendedInfo.GameGenre_T and so on.
  /// </summary>
  [DataContract(Name = "GameExtendedInfo", Namespace = "")]
  public class GameExtendedInfo {

    // Game Info - Required by System

    [DataMember(Name = "_DisplayName")]
    [Browsable(true)]
    [Description("Display name of the game")]
    public string _DisplayName { get; set; }

    /// <summary>
    /// _EntryGUID and _GameID are separate identifiers, and nothing in this class derives one from
    /// the other.
    /// </summary>
    [DataMember(Name = "_EntryGUID")]
    [Browsable(true)]
    [Description("Entry GUID of the game")]
    public Guid _EntryGUID { get; set; }

    [DataMember(Name = "_GameID")]
    [Browsable(true)]
    [Description("Game ID of the game")]
    public string _GameID { get; set; }

    /// <summary>
    /// Serialized by member name, so renaming a member changes the wire text. ACTION has value
    /// zero, so an unset Genre reads as ACTION, not OTHER. New members are best added at the end so
    /// existing numeric values stay the same.
    /// </summary>
    public enum GameGenre_T {
      ACTION,
      ACTION_ADVENTURE,
      ADVENTURE,
      ROLE_PLAYING,
      SIMULATION,
      STRATEGY,
      MMO_ROLE_PLAYING,
      OTHER,
    }

    /// <summary>
    /// Only one genre can be stored per game, since this is a single enum value rather than a list.
    /// </summary>
    [DataMember(Name = "Genre")]
    [Browsable(true)]
    [Description("Genre of the game")]
    public GameGenre_T Genre { get; set; }

    [DataMember(Name = "Expansion")]
    [Browsable(true)]
    [Description("Expansion pack – is the game an expansion of another title")]
    public bool Expansion { get; set; }

    /// <summary>
    /// Each flag and its GUID, Expansion with ExpansionOfGUID and SpecialEdition with
    /// SpecialEditionOfGuid, are set separately. A false flag does not clear its GUID, and nothing
    /// here keeps them in step.
    /// </summary>
    [DataMember(Name = "ExpansionOfGUID")]
    [Browsable(true)]
    [Description("Expansion game signature – GUID to the game for which this game is an expansion")]
    public Guid ExpansionOfGUID { get; set; }

    [DataMember(Name = "SpecialEdition")]
    [Browsable(true)]
    [Description("Special edition – is the game a special edition of another title")]
    public bool SpecialEdition { get; set; }

    [DataMember(Name = "SpecialEditionOfGuid")]
    [Browsable(true)]
    [Description("Special edition – GUID to the game of which this game is a special edition)")]
    public Guid SpecialEditionOfGuid { get; set; }

    // In-Game Transaction
    [DataMember(Name = "PurchaseRequired")]
    [Browsable(true)]
    [Description("Purchase required flag (must the user pay an up-front cost to license the title))")]
    public bool PurchaseRequired { get; set; }

    /// <summary>
    /// PurchaseRequired and SubscriptionRequired are not computed from PaymentModel. A record can
    /// set both of them, or contradict PaymentModel, without any check here.
    /// </summary>
    [DataMember(Name = "SubscriptionRequired")]
    [Browsable(true)]
    [Description("Subscription required flag (must the user pay a recurring subscription to play the title)")]
    public bool SubscriptionRequired { get; set; }

    // Flag for In Game Transaction	
    [DataMember(Name = "InGameTransaction")]
    [Browsable(true)]
    [Description("In-game transactions flag (does the game support in-game transactions)")]
    public bool InGameTransaction { get; set; }

    /// <summary>
    /// Stored apart from InGameTransaction, so either flag can be true while the other is false.
    /// </summary>
    [DataMember(Name = "InGameVirtualCurrency")]
    [Browsable(true)]
    [Description("In-game virtual currency flag (does the game support in-game virtual currency)")]
    public bool InGameVirtualCurrency { get; set; }

    // Only URL
    [DataMember(Name = "URLSignUp")]
    [Browsable(true)]
    [Description("URL to sign up for and manage a game account")]
    public string URLSignUp { get; set; }

    /// <summary>
    /// The URL members are plain strings. Nothing here checks that they are valid URIs, and null or
    /// malformed text serializes without error.
    /// </summary>
    [DataMember(Name = "URLGameTime")]
    [Browsable(true)]
    [Description("URL to add game time")]
    public string URLGameTime { get; set; }

    [DataMember(Name = "URLAddVirtualCurrency")]
    [Browsable(true)]
    [Description("URL to add virtual currency")]
    public string URLAddVirtualCurrency { get; set; }

    /// <summary>
    /// PURCHASE_REQUIRED has value zero. An unset PaymentModel therefore reads as
    /// purchase-required, even when PurchaseRequired is false.
    /// </summary>
    public enum PaymentModel_T {
      PURCHASE_REQUIRED,
      FREE_TO_PLAY,
      SUBSCRIPTION_REQUIRED,
    }

    /// <summary>
    /// Holds one of three models. The Description text lists them in a different order than the
    /// enum, but only the member names go on the wire.
    /// </summary>
    [DataMember(Name = "PaymentModel")]
    [Browsable(true)]
    [Description("Payment model including “Free to play”, “Subscription-based”, and “Purchase”")]
    public PaymentModel_T PaymentModel { get; set; }

    // Achievements : Internal and External Server	
    [DataMember(Name = "AchievementsSupported")]
    [Browsable(true)]
    [Description("Achievements support")]
    public bool AchievementsSupported { get; set; }

    // External Server Achievements Only	
    [DataMember(Name = "AchievementsType")]
    [Browsable(true)]
    [Description("Type of achievements supported (by 3rd party service) ")]
    public string AchievementsType { get; set; }

    /// <summary>
    /// UNKNOWN has value zero and is the default. It is a separate value from RATING_PENDING, so an
    /// unrated record and a pending one stay distinct.
    /// </summary>
    public enum RatingESRB_T {
      UNKNOWN,
      EARLY_CHILDHOOD,
      EVERYONE,
      EVERYONE_10,
      TEEN,
      MATURE,
      ADULTS_ONLY,
      RATING_PENDING,
    }

    // Display ESRB Rating	
    [DataMember(Name = "Rating_ESRB")]
    [Browsable(true)]
    [Description("ESRB Rating")]
    public RatingESRB_T Rating_ESRB { get; set; }

    // ESRB Rating Reason	
    [DataMember(Name = "Rating_ESRB_Reason")]
    [Browsable(true)]
    [Description("ESRB Rating reason")]
    public string Rating_ESRB_Reason { get; set; }

    /// <summary>
    /// Holds a single age band, with UNKNOWN as the default. Its members run in ascending age
    /// order, so numeric comparisons between them follow age.
    /// </summary>
    public enum RatingPEGIAge_T {
      UNKNOWN,
      THREE,
      SEVEN,
      TWELVE,
      SIXTEEN,
      EIGHTEEN,
    }

    // Display PEGI rating - Min Age
    [DataMember(Name = "Rating_PEGI_Age")]
    [Browsable(true)]
    [Description("PEGI Rating Age")]
    public RatingPEGIAge_T Rating_PEGI_Age { get; set; }

    /// <summary>
    /// Rating_PEGI_Desc holds one value of this enum, and the enum has no Flags attribute, so only
    /// one descriptor fits per game. OR-ing values does not combine them. VIOLENCE (1) OR
    /// BAD_LANGUAGE (2) gives 3, which is FEAR.
    /// </summary>
    public enum RatingPEGIDesc_T {
      UNKNOWN,
      VIOLENCE,
      BAD_LANGUAGE,
      FEAR,
      SEX,
      DRUGS,
      GAMBLING,
      DISCRIMINATION,
      ONLINE,
    }

    // Display PEGI rating
    [DataMember(Name = "Rating_PEGI_Desc")]
    [Browsable(true)]
    [Description("PEGI Rating ")]
    public RatingPEGIDesc_T Rating_PEGI_Desc { get; set; }

    // PEGI Rating Reason	
    [DataMember(Name = "Rating_PEGI_Reason")]
    [Browsable(true)]
    [Description("PEGI Rating reason")]
    public string Rating_PEGI_Reason { get; set; }

    // Release Date
    [DataMember(Name = "ReleaseDate")]
    [Browsable(true)]
    [Description("Release date")]
    public DateTime ReleaseDate { get; set; }

    // Languages Supported
    [DataMember(Name = "LangSupported")]
    [Browsable(true)]
    [Description("Languages supported")]
    public List<string> LangSupported { get; set; }

    // Languages Supported with Full Audio / Sub
    [DataMember(Name = "LanguagesSupportedWithFullAudio")]
    [Browsable(true)]
    [Description("Languages supported with full audio support")]
    public List<string> LanguagesSupportedWithFullAudio { get; set; }

    // File System
    [DataMember(Name = "URLHelpFiles")]
    [Browsable(true)]
    [Description("Storage of the electronic documentation such as game manuals and help files")]
    public string URLHelpFiles { get; set; }

    /// <summary>
    /// This and URLHelpFiles are independent strings, and neither is filled in from the other.
    /// </summary>
    [DataMember(Name = "URLDocuments")]
    [Browsable(true)]
    [Description("Links to a web-based location for all electronic documentation if the electronic documentation is not directly stored within the database")]
    public string URLDocuments { get; set; }

    [DataMember(Name = "URLGameInstaller")]
    [Browsable(true)]
    [Description("Link to a location for downloading the game installer")]
    public string URLGameInstaller { get; set; }

    // Number of Players
    [DataMember(Name = "NumOfPlayers")]
    [Browsable(true)]
    [Description("Number of players")]
    public int NumOfPlayers { get; set; }

    // Online Multi-Player
    [DataMember(Name = "OnLineMultiplayer")]
    [Browsable(true)]
    [Description("Online multiplayer")]
    public bool OnLineMultiplayer { get; set; }

    // Offline Multi-Player
    [DataMember(Name = "OfflineMultiplayer")]
    [Browsable(true)]
    [Description("Offline multiplayer (mode requiring no internet connection for multi-player gaming)")]
    public bool OfflineMultiplayer { get; set; }

    /// <summary>
    /// SupportingDevices_T and ControlDevices_T are distinct types, even though STEERING_WHEEL and
    /// FLIGHT_STICK are 3 and 4 in both. A numeric cast between them maps those two correctly but
    /// turns X_INPUT (1) into GAMEPAD, so converting by name keeps the meaning.
    /// </summary>
    public enum SupportingDevices_T {
      UNKNOWN,
      X_INPUT,
      DIRECT_INPUT,
      STEERING_WHEEL,
      FLIGHT_STICK,
      R_INPUT,
    }

    // Devices
    [DataMember(Name = "SupportingDevices")]
    [Browsable(true)]
    [Description("Devices that are supported")]
    public List<SupportingDevices_T> SupportingDevices { get; set; }

    // Devices
    public enum ControlDevices_T {
      UNKNOWN,
      GAMEPAD,
      KEYBOARD_MOUSE,
      STEERING_WHEEL,
      FLIGHT_STICK,
      TOUCH_SCREEN,
    }

    /// <summary>
    /// SuggestingDevices and PreferControlDevice both use ControlDevices_T, but nothing checks that
    /// the preferred device appears in the list. The lists keep order, may hold duplicates and are
    /// null, not empty, when absent.
    /// </summary>
    [DataMember(Name = "SuggestingDevices")]
    [Browsable(true)]
    [Description("Suggesting Devices")]
    public List<ControlDevices_T> SuggestingDevices { get; set; }

    // Ixtelin Core Overlay
    [DataMember(Name = "IxtelinCoreSupported")]
    [Browsable(true)]
    [Description("Ixtelin Core in-game overlay supported")]
    public bool IxtelinCoreSupported { get; set; }

    // Ixtelin Virtual Keyboard
    [DataMember(Name = "IxtelinVirtualKeyboardSupported")]
    [Browsable(true)]
    [Description("Ixtelin virtual keyboard supported")]
    public bool IxtelinVirtualKeyboardSupported { get; set; }

    // Virtual Gamepad
    [DataMember(Name = "IxtelinVirtualGamepadSupported")]
    [Browsable(true)]
    [Description("Ixtelin virtual gamepad supported")]
    public bool IxtelinVirtualGamepadSupported { get; set; }

    //////////////////////////////////////////
    //	 Game Personalization Settings		//
    /////////////////////////////////////////

    // Game Settings : Prefer Game Mode
    [DataMember(Name = "PreferGameModeEnabled")]
    [Browsable(true)]
    [Description("Game Mode enabled")]
    public bool PreferGameModeEnable { get; set; }

    /// <summary>
    /// DirectX_T is used by PreferDx, where an unset value is UNKNOWN. The session members that
    /// follow are plain ints filled by whoever builds the record: start, stop, last duration, and
    /// the 30-day, 90-day, one-year and all-time totals. No code here derives one from another or
    /// fixes their unit, so LastSessionDuration is not kept equal to StopTime minus StartTime.
    /// </summary>
    public enum DirectX_T {
      UNKNOWN,
      DX9,
      DX10,
      DX11,
    }

    // Game Settings : Prefer Dx Mode
    [DataMember(Name = "PreferDx")]
    [Browsable(true)]
    [Description("Prefer Dx")]
    public DirectX_T PreferDx { get; set; }

    // Prefer Game Control
    [DataMember(Name = "PreferControlDevice")]
    [Browsable(true)]
    [Description("Prefer Control Device")]
    public ControlDevices_T PreferControlDevice { get; set; }

    // Start Time Of Session
    [DataMember(Name = "StartTime")]
    [Browsable(true)]
    [Description("Start Time")]
    public int StartTime { get; set; }

    // Stop Time Of Session
    [DataMember(Name = "StopTime")]
    [Browsable(true)]
    [Description("StopTime")]
    public int StopTime { get; set; }

    // Session Duration
    [DataMember(Name = "LastSessionDuration")]
    [Browsable(true)]
    [Description("Last Session Duration")]
    public int LastSessionDuration { get; set; }

    // Last 30 days Session Total
    [DataMember(Name = "Last30DaysSessionTime")]
    [Browsable(true)]
    [Description("Last 30 days session time total")]
    public int Last30DaysSessionTime { get; set; }

    // Last 90 days Session Total
    [DataMember(Name = "Last90DaysSessionTime")]
    [Browsable(true)]
    [Description("Last 90 days session time total")]
    public int Last90DaysSessionTime { get; set; }

    // Last 1 year Session Total
    [DataMember(Name = "Last1YearSessionTime")]
    [Browsable(true)]
    [Description("Last 1 year session time total")]
    public int Last1YearSessionTime { get; set; }

    // Total time of session
    [DataMember(Name = "AllTimeSessionTime")]
    [Browsable(true)]
    [Description("All time session time total")]
    public int AllTimeSessionTime { get; set; }
  }
}
