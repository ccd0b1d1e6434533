// Does a caller's part: sends a scan result as one packet and reads it back as the other end would.
using System;
using System.Collections.Generic;
using Ixtelin.GameScannerCommon;

class Program
{
    /// <summary>
    /// Returns 1 when no game names are given or the data cannot be read back as a scan list, and 0
    /// after printing every game.
    /// </summary>
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: mono Example.exe <game name> [<game name> ...]");
            return 1;
        }

        // Each argument becomes one signature with a fresh EntryGUID and source DIRECT, in
        // argument order, and the list is marked as a completed scan.
        var scan = new ScannedGameSignatureList { ScanCompleted = true, GameSignatureList = new List<GameSignature>() };
        foreach (string name in args)
            scan.GameSignatureList.Add(new GameSignature { DisplayName = name, EntryGUID = Guid.NewGuid(), Source = GameSignature.GameSource.DIRECT });

        // Sending end: header, then the serialized list as data.
        byte[] data = Common.SerializeObject2Bytes(typeof(ScannedGameSignatureList), scan);
        // The packet is the fixed header plus the data, so 40 bytes of data give a 47-byte packet
        // with the 7-byte header.
        byte[] packet = new byte[Common.PKT_HEADER_LENGTH + data.Length];
        packet[Common.PKT_TYPE_LOC] = (byte)Common.RzGSPacketType.GS_TYPE_EVENT;
        // The command ID is cast to ushort so it fills exactly the two bytes between the type byte
        // and the length field.
        BitConverter.GetBytes((ushort)Common.RzGSPacketCmdID.GS_SCAN_FINISH_EVENT_EX).CopyTo(packet, Common.PKT_CMDID_LOC);
        // The length counts only the data and not the header, written as a four-byte Int32.
        BitConverter.GetBytes(data.Length).CopyTo(packet, Common.PKT_LENGTH_LOC);
        data.CopyTo(packet, Common.PKT_DATA_LOC);

        // Receiving end: read the header, then the data it announces.
        var type = (Common.RzGSPacketType)packet[Common.PKT_TYPE_LOC];
        // BitConverter uses the machine's byte order, so both ends must share it for the command
        // and length to read back the same.
        var cmd = (Common.RzGSPacketCmdID)BitConverter.ToUInt16(packet, Common.PKT_CMDID_LOC);
        int length = BitConverter.ToInt32(packet, Common.PKT_LENGTH_LOC);
        // The announced length decides how much is copied, and Array.Copy throws if it runs past
        // the end of the packet.
        byte[] received = new byte[length];
        Array.Copy(packet, Common.PKT_DATA_LOC, received, 0, length);

        // Unreadable data comes back as a bare object rather than null (see J6 in the tests), and
        // the as-cast turns that into null here.
        var list = Common.DeserializeBytes2Object(typeof(ScannedGameSignatureList), received) as ScannedGameSignatureList;
        if (list == null)
        {
            Console.WriteLine("the data is not a ScannedGameSignatureList");
            return 1;
        }

        Console.WriteLine("type {0}, command {1}, length {2}", type, cmd, length);
        foreach (GameSignature game in list.GameSignatureList)
            Console.WriteLine("{0} ({1})", game.DisplayName, game.Source);
        return 0;
    }
}
