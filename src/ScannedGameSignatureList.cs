/*
 * Carries a batch of scanned game signatures plus a flag for whether the scan had completed.
 * GameSignatureList is null unless it is set or read from XML.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixtelin.GameScannerCommon
{
    [DataContract(Name = "ScannedGameSignatureList", Namespace = "")]
    public class ScannedGameSignatureList
    {
        [DataMember(Name = "ScanCompleted")]
        public bool ScanCompleted { get; set; }

        [DataMember(Name = "GameSignatureList")]
        public List<GameSignature> GameSignatureList { get; set; }
    }
}
