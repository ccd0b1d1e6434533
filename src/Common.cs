/*
 * Defines the contract that both ends of the scanner pipe share: the pipe name, the byte offsets
 * of a packet header, the packet type, command, list, attribute and error enums, and two helpers
 * that turn a data-contract object into XML bytes and back. The offsets describe a fixed header of
 * packet type, command ID and length, followed by the data. The two helpers convert that data
 * part, and both sides must use the same Type for a given payload.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Ixtelin.GameScannerCommon
{
    public class Common
    {
        /// <summary>
        /// Members Emily to Rig are numbered 0 to 9 by order. Custom is pinned at 255, so it keeps
        /// its value when members are added before it.
        /// </summary>
        public enum AppName
        {
            Emily = 0,
            Heidi,
            IxtelinComms,
            Mel,
            Kel,
            RzCloudInstaller,
            SBApps,
            Kel2,
            GameScanner,
            Rig,
            Custom = 0xFF
        };

        /// <summary>
        /// This is static readonly rather than const, so assemblies compiled against it read the
        /// value at run time instead of copying it into their own code.
        /// </summary>
        public static readonly string PipeName = "GameScannerPipe";

        #region Emily packet

        /// <summary>
        /// Header layout by byte offset. The type takes byte 0, one byte, matching RzGSPacketType.
        /// The command ID takes bytes 1-2, two bytes, matching the ushort RzGSPacketCmdID. The
        /// length takes bytes 3-6, four bytes. Data begins at byte 7, which is why PKT_DATA_LOC
        /// equals PKT_HEADER_LENGTH; a packet with n data bytes is therefore 7 + n bytes long.
        /// </summary>
        public const int PKT_TYPE_LOC = 0;
        public const int PKT_CMDID_LOC = 1;
        public const int PKT_LENGTH_LOC = 3;
        public const int PKT_DATA_LOC = 7;
        public const int PKT_HEADER_LENGTH = 7;

        #endregion //Emily packet

        /// <summary>
        /// Values are implicit: MASTER_LIST is 0 through HISTORY_LIST at 4.
        /// </summary>
        public enum GameListType
        {
            MASTER_LIST = 0,
            LOCAL_LIST,
            USER_LIST,
            SETTINGS_LIST,
            HISTORY_LIST,
        };

        public enum RzGSPacketType : byte
        {
            GS_TYPE_REQUEST = 0,
            GS_TYPE_RESPONSE,
            GS_TYPE_EVENT,
        };

        /// <summary>
        /// Each group starts at a fixed base and counts up by one, so GS_START_SCAN is 0x1001 and
        /// GS_GET_UGL is 0x2001. Inserting a member inside a group renumbers the rest of that group
        /// and changes codes that must match on both ends of the pipe.
        /// </summary>
        public enum RzGSPacketCmdID : ushort
        {
            //Request
            GS_CONFIG = 0x1000,
            GS_START_SCAN,
            GS_STOP_SCAN,
            GS_DISABLE_UPDATE,
            GS_ENABLE_UPDATE,
            GS_CONFIG_SET_USER,
            GS_START_EXT_SCAN,

            GS_GET_LGL = 0x2000,
            GS_GET_UGL,
            GS_ADD_GAME_TO_UGL,
            GS_ADD_GAME_TO_UGL_EX,
            GS_REMOVE_GAME_IN_UGL,
            GS_REMOVE_GAME_IN_UGL_EX,
            GS_CLEAR_UGL,
            GS_CLEAR_UGL_EX,
            GS_REMOVE_GAME_IN_LGL,
            GS_CLEAR_LGL,
            GS_ADD_DETECTED_GAME,
            GS_LOAD_LGL,
            GS_SAVE_LGL,
            GS_MERGE_UGL,
            GS_MERGE_GSL,
            GS_ADD_STEAM_URL_TO_UGL,

            GS_SET_FAVORITE_STATE = 0x3000,
            GS_GET_FAVORITE_STATE,
            GS_SET_OVERLAY_STATE,
            GS_SET_OVERLAY_STATE_EX,
            GS_GET_OVERLAY_STATE,
            GS_SET_HWBOOST_STATE,
            GS_GET_HWBOOST_STATE,
            GS_SET_ALIAS,
            GS_GET_ALIAS,
            GS_GET_GETGAMEEXTINFO,
            GS_SET_HIDDEN_STATE,
            GS_GET_HIDDEN_STATE,
            GS_SET_INTERACT_TIME,
            GS_GET_INTERACT_TIME,
            GS_SET_LASTPLAYEDGAME,
            GS_GET_LASTPLAYEDGAME,
            GS_SET_LAUNCHPARAMETERS,
            GS_SET_WORKINGDIRECTORY,
            GS_GET_WORKINGDIRECTORY,
            GS_GETGAMESIGNATURE,
            GS_GETMASTERGAMELISTVERSION,
            GS_GETMASTERGAMELISTEXTVERSION,
            GS_GET_USERLASTINTERACT_TIME,
            GS_SET_USERLASTINTERACT_TIME,
            GS_GET_USERLAUNCHPARAMETERS,
            GS_SET_USERLAUNCHPARAMETERS,
            GS_GET_USERTOTALPLAYEDTIME,
            GS_SET_USERTOTALPLAYEDTIME,
            GS_SETTINGS_CLEARGAMESETTINGS,
            GS_SETTINGS_GETGAMESETTINGS,
            GS_SETTINGS_REMOVEGAMESETTINGS,
            GS_UPDATE_GAMEPARAMETERS,

            //Event
            GS_SCAN_FINISH_EVENT = 0x4000,
            GS_GAME_STARTED_EVENT,
            GS_GAME_STOPPED_EVENT,
            GS_LGL_UPDATED_EVENT,
            GS_LGL_XML_UPDATED_EVENT,
            GS_UGL_XML_UPDATED_EVENT,
            GS_MGL_XML_UPDATED_EVENT,
            GS_FILE_DOWNLOAD_COMPLETE_EVENT,
            GS_UPDATE_CHECKING_COMPLETE_EVENT,
            GS_SETTINGS_LIST_UPDATE_EVENT,
            GS_LOL_START_EVENT,
            GS_LOL_STOP_EVENT,
            GS_GAME_FOUND_EVENT,
            GS_GAME_STARTED_WITH_PID_EVENT,
            GS_GAME_STOPPED_WITH_PID_EVENT,
            GS_GAME_CHILD_START_EVENT,

            //Request, ver 2.x
            GS_GET_XML_FOLDER = 0x5000,
            GS_GET_XML_FILENAME,
            GS_UTIL_GETEXPANDEDPATH,
            GS_UTIL_GETOVERLAYSUPPORTOPTION,
            GS_UTIL_GETVERSION,
            GS_UTIL_GETSERVICEVERSION,
            GS_UTIL_GETXMLFILENAME,
            GS_UTIL_GETXMLFOLDER,
            GS_GET_RUNNINGGAME,
            GS_GET_RUNNINGGAMESYNC,

            //Event, ver 2.x
            GS_GETGAME_FINISH_EVENT,
            /// <summary>
            /// The 2.x events have no base of their own and continue from the 2.x requests.
            /// GS_GET_RUNNINGGAMESYNC is 0x5009, so GS_GETGAME_FINISH_EVENT is 0x500A, this one is
            /// 0x500B and GS_SCAN_FINISH_EVENT_EX is 0x500D, all outside the 0x4000 event block.
            /// </summary>
            GS_LAUNCHER_STARTED_EVENT,
            GS_LAUNCHER_STOPPED_EVENT,
            GS_SCAN_FINISH_EVENT_EX,
        };

        /// <summary>
        /// Holds the same three values as GameAttributeOption, so a value casts between the two
        /// unchanged, with NOT_FOUND (2) as the third state beside FALSE and TRUE.
        /// </summary>
        public enum GameAttributeState
        {
            FALSE               = 0,
            TRUE,
            NOT_FOUND,
        }

        public enum GameAttributeOption
        {
            FALSE = 0,
            TRUE,
            NOT_FOUND,
        }
        
        /// <summary>
        /// GS_SUCCESS is 0 and every later code follows implicitly; for example GS_FAILED is 23.
        /// New codes therefore go at the end to keep existing numbers.
        /// </summary>
        public enum GameScannerErrorCode
        {
            GS_SUCCESS = 0,
            GS_NOT_CONFIGURED,
            GS_MASTER_LIST_NOT_FOUND,
            GS_MASTER_LIST_EXT_NOT_FOUND,
            GS_MASTER_LIST_EMPTY,
            GS_MASTER_LIST_EXT_EMPTY,
            GS_LOCAL_LIST_NOT_FOUND,
            GS_LOCAL_LIST_EMPTY,
            GS_LOCAL_LIST_ITEM_FOUND,
            GS_LOCAL_LIST_ITEM_NOT_FOUND,
            GS_LOCAL_LIST_ITEM_ADDED,
            GS_USER_LIST_NOT_FOUND,
            GS_USER_LIST_ITEM_FOUND,
            GS_USER_LIST_ITEM_NOT_FOUND,
            GS_FAV_LIST_ITEM_NOT_FOUND,
            GS_FAV_LIST_ITEM_FOUND,
            GS_SCAN_IN_PROGRESS,
            GS_SCAN_IDLE,
            GS_GAME_NOT_FOUND,
            GS_UPDATE_ENABLED,
            GS_UPDATE_DISABLED,
            GS_ATT_LIST_NOT_ENOUGH_INFO,
            GS_BAD_INFO,
            GS_FAILED,
            GS_UNKNOWN,
            GSC_IPC_SERVICE_NOT_AVAILABLE,
            GSC_IPC_IO_ERROR,
            GS_GETGAME_IN_PROGRESS,
            GSC_IPC_SERVICE_NOT_INSTALLED,
            GSC_REQUEST_TIMEOUT,
            GSC_NOT_IMPLEMENTED,
        };

        /// <summary>
        /// Writes obj into a fresh MemoryStream with a DataContractSerializer built for objType and
        /// returns the stream's contents as XML bytes. objType should be the same type later passed
        /// to DeserializeBytes2Object for these bytes. An InvalidOperationException is retried once
        /// (retryOnBusy); a second one reaches the caller.
        /// </summary>
        public static byte[] SerializeObject2Bytes(Type objType, object obj, bool retryOnBusy = true)
        {
            try
            {
                byte[] result;
                using (MemoryStream memStream = new MemoryStream())
                {
                    // A new serializer is built on every call, so no serializer instance is shared
                    // between callers.
                    var reqSerializer = new DataContractSerializer(objType);
                    reqSerializer.WriteObject(memStream, obj);

                    // ToArray copies every written byte whatever the stream position is, and it
                    // runs before the using block disposes the stream.
                    result = memStream.ToArray();
                }

                return result;
            }
            catch (InvalidOperationException) when (retryOnBusy)
            {
                // re-try once just in case any program is accessing serialization
                return Common.SerializeObject2Bytes(objType, obj, false);
            }
        }

        /// <summary>
        /// Reads one objType instance from bytes made by SerializeObject2Bytes. If the bytes don't
        /// read as that contract, the exception is swallowed and the placeholder new object() comes
        /// back instead of null. Callers should therefore test the result's type, for example with
        /// as or is, rather than compare it with null.
        /// </summary>
        public static object DeserializeBytes2Object(Type objType, byte[] source)
        {
            var reqDeSerializer = new DataContractSerializer(objType);

            object retObj = new object();
            // A null source throws ArgumentNullException here, outside the try, so that case still
            // reaches the caller.
            using (MemoryStream memStream = new MemoryStream(source))
            {
                try
                {
                    retObj = reqDeSerializer.ReadObject(memStream);
                }
                catch (Exception)
                {
                }
            }
            return retObj;
        }

    }
}
