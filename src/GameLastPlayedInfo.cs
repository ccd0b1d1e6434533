/*
 * Pairs a game's identity with when it was last played. The constructor fills both members, but
 * DataContractSerializer runs no constructor when reading, so a missing GameInfo element
 * deserializes as null.
 */
using System;
using System.Runtime.Serialization;

namespace Ixtelin.GameScannerCommon
{
    [DataContract(Name = "GameLastPlayedInfo", Namespace = "")]
    public class GameLastPlayedInfo
    {
        public GameLastPlayedInfo()
        {
            GameInfo = new GameInfo();
            LastPlayedDateTime = new DateTime();
        }

        [DataMember(Name = "GameInfo")]
        public GameInfo GameInfo { get; set; }

        [DataMember(Name = "LastPlayedDateTime")]
        public DateTime LastPlayedDateTime { get; set; }
    }
}
