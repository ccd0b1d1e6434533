/*
 * Minimal identity of a game: display name, entry GUID, game ID and launch exe, using the same
 * element names GameSettings uses for those four members.
 */
using System;
using System.Runtime.Serialization;

namespace Ixtelin.GameScannerCommon
{
    [DataContract(Name = "GameInfo", Namespace = "")]
    public class GameInfo
    {
        [DataMember(Name = "INFO_DisplayName")]
        public string INFO_DisplayName { get; set; }

        [DataMember(Name = "INFO_EntryGUID")]
        public Guid INFO_EntryGUID { get; set; }

        [DataMember(Name = "INFO_GameID")]
        public string INFO_GameID { get; set; }

        [DataMember(Name = "INFO_LaunchExe")]
        public string INFO_LaunchExe { get; set; }
    }
}
