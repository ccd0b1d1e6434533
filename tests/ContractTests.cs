/*
 * Pins down the data contract of Common that both ends of the pipe rely on. Most facts send a
 * contract type through SerializeObject2Bytes and DeserializeBytes2Object, then compare it
 * property by property using the shared RoundTrip and AssertSame helpers. Other facts check that
 * bad input gives a placeholder object, how SourceEx is derived or parsed, and that a failing
 * writer throws. The rest fix the packet header offsets, the key enum values and the attributes a
 * property grid reads. The tests share no state; Signature makes fresh GUIDs on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using Ixtelin.GameScannerCommon;
using Xunit;
using static Ixtelin.GameScannerCommon.GameSignature;
using static Ixtelin.GameScannerCommon.GameExtendedInfo;

namespace Ixtelin.GameScannerCommon.Tests
{
    public class ContractTests
    {
        /// <summary>
        /// Assert.IsType fails the test when the deserializer returns anything but a T, such as the
        /// bare object seen in J6, and otherwise hands back the typed result.
        /// </summary>
        static T RoundTrip<T>(T obj)
        {
            byte[] bytes = Common.SerializeObject2Bytes(typeof(T), obj);
            return Assert.IsType<T>(Common.DeserializeBytes2Object(typeof(T), bytes));
        }

        /// <summary>
        /// Hand-written XML, encoded as UTF-8, tests how stored text is parsed independently of
        /// what the serializer itself writes.
        /// </summary>
        static object Read(Type type, string xml)
        {
            return Common.DeserializeBytes2Object(type, Encoding.UTF8.GetBytes(xml));
        }

        // Every public property but the icon must come back equal.
        static void AssertSame(object expected, object actual)
        {
            // Icons are left out here and checked by their Size instead, so an icon that comes
            // back with the same dimensions still counts as equal.
            foreach (var p in expected.GetType().GetProperties().Where(p => p.PropertyType != typeof(Icon)))
                Assert.Equal(p.GetValue(expected), p.GetValue(actual));
        }

        /// <summary>
        /// Every property gets a non-default value, so a property that serialization drops shows up
        /// as a mismatch. SourceEx (BATTLENET) deliberately disagrees with Source, so a SourceEx
        /// derived from Source would be caught.
        /// </summary>
        static GameSignature Signature(string name, GameSource source)
        {
            return new GameSignature
            {
                DisplayName = name,
                Source = source,
                SourceEx = GameSourceEx.BATTLENET,
                PlatForm = GamePlatform.LINUX,
                DetectingMethod = DetectMethod.STEAM_REGISTRY,
                BlackListOption = BlacklistOptions.IGNORED,
                OverlayDefault = OverlayDefaultSetting.FALSE,
                EntryGUID = Guid.NewGuid(),
                GameGUID = Guid.NewGuid(),
                MachineID = "machine-1",
                LaunchExe = @"C:\Games\" + name + ".exe",
                HWBoostEnabled = true,
                StartTime = new DateTime(2026, 12, 1, 20, 0, 0, DateTimeKind.Utc),
                LastInteractTime = new DateTime(2026, 12, 2, 8, 30, 0, DateTimeKind.Utc),
            };
        }

        [Fact]
        public void J1_GameSignatureWithIconComesBackEqual()
        {
            var sig = Signature("Quake", GameSource.STEAM);
            // A 16x16 bitmap gives an icon of known size; its Size is checked both on a lone
            // signature and inside a list.
            sig.GameIcon = Icon.FromHandle(new Bitmap(16, 16).GetHicon());

            var back = RoundTrip(sig);
            AssertSame(sig, back);
            // SourceEx stays BATTLENET even though Source is STEAM, so an explicitly set SourceEx
            // is kept rather than recomputed.
            Assert.Equal(GameSourceEx.BATTLENET, back.SourceEx);
            Assert.Equal(new Size(16, 16), back.GameIcon.Size);

            var list = RoundTrip(new ScannedGameSignatureList { GameSignatureList = new List<GameSignature> { sig } });
            Assert.Equal(new Size(16, 16), list.GameSignatureList[0].GameIcon.Size);

            // A write that fails every time reaches the caller instead of retrying forever.
            Assert.Throws<InvalidOperationException>(() => Common.SerializeObject2Bytes(typeof(NotReady), new NotReady()));
        }

        /// <summary>
        /// WriteXml throws on every call, which lets J1 see that a failing write reaches the caller
        /// as InvalidOperationException. ReadXml does nothing and GetSchema returns null.
        /// </summary>
        public class NotReady : System.Xml.Serialization.IXmlSerializable
        {
            public System.Xml.Schema.XmlSchema GetSchema() { return null; }
            public void ReadXml(System.Xml.XmlReader reader) { }
            public void WriteXml(System.Xml.XmlWriter writer) { throw new InvalidOperationException("not ready"); }
        }

        [Fact]
        public void J2_ScanResultKeepsGamesInOrder()
        {
            var scan = new ScannedGameSignatureList
            {
                ScanCompleted = true,
                GameSignatureList = new List<GameSignature>
                {
                    Signature("Doom", GameSource.DIRECT), Signature("Myst", GameSource.ORIGIN), Signature("Thief", GameSource.GAMEFLY),
                },
            };

            var back = RoundTrip(scan);
            Assert.True(back.ScanCompleted);
            // EntryGUIDs are unique per Signature call, so swapping two games fails here even if
            // the names happened to match.
            Assert.Equal(scan.GameSignatureList.Select(s => s.EntryGUID), back.GameSignatureList.Select(s => s.EntryGUID));
            Assert.Equal(new[] { "Doom", "Myst", "Thief" }, back.GameSignatureList.Select(s => s.DisplayName));
        }

        [Fact]
        public void J3_SettingsAndIdentityComeBackEqual()
        {
            // All INFO_ and ATT_ properties are set to non-default values so that AssertSame
            // covers each of them.
            var settings = new GameSettings
            {
                INFO_DisplayName = "Doom", INFO_EntryGUID = Guid.NewGuid(), INFO_GameID = "g1", INFO_LaunchExe = "doom.exe",
                ATT_DisplayAlias = "DOOM", ATT_IsFavorite = true, ATT_IsOverlayON = true, ATT_IsHidden = true, ATT_IsHWBoostON = true,
                ATT_WorkingDirectory = @"C:\Doom", ATT_UserTotalPlayedTime = 3600,
                ATT_UserLastInteractTime = new DateTime(2026, 12, 3, 0, 0, 0, DateTimeKind.Utc), ATT_UserLaunchParams = "-fast",
            };
            AssertSame(settings, RoundTrip(settings));

            var played = new GameLastPlayedInfo
            {
                GameInfo = new GameInfo { INFO_DisplayName = "Doom", INFO_EntryGUID = Guid.NewGuid(), INFO_GameID = "g1", INFO_LaunchExe = "doom.exe" },
                LastPlayedDateTime = new DateTime(2026, 12, 4, 0, 0, 0, DateTimeKind.Utc),
            };
            var back = RoundTrip(played);
            // The nested GameInfo is compared property by property, and the timestamp is compared
            // separately.
            AssertSame(played.GameInfo, back.GameInfo);
            Assert.Equal(played.LastPlayedDateTime, back.LastPlayedDateTime);
        }

        [Fact]
        public void J4_ProcessAndLaunchEventsCarryTheirValues()
        {
            var sig = Signature("Doom", GameSource.DIRECT);

            var withPid = RoundTrip(new GameSignatureWithPid { signature = sig, pid = 4242 });
            // The expected value is 4242u because pid is compared as an unsigned number.
            Assert.Equal(4242u, withPid.pid);
            AssertSame(sig, withPid.signature);

            var withPath = RoundTrip(new GameSignatureWithPath { signature = sig, path = @"C:\Doom\doom.exe" });
            Assert.Equal(@"C:\Doom\doom.exe", withPath.path);
            AssertSame(sig, withPath.signature);

            // AssertSame checks all four fields, so the child values and the game values must not
            // be mixed up.
            var child = new ChildStartPathPid { pid = 7, path = "child.exe", gamePid = 4242, gamePath = "doom.exe" };
            AssertSame(child, RoundTrip(child));
        }

        [Fact]
        public void J5_ExtendedInfoComesBackEqual()
        {
            var info = new GameExtendedInfo
            {
                _DisplayName = "Doom", _EntryGUID = Guid.NewGuid(), _GameID = "g1",
                Genre = GameGenre_T.STRATEGY, ExpansionOfGUID = Guid.NewGuid(), PaymentModel = PaymentModel_T.FREE_TO_PLAY,
                Rating_ESRB = RatingESRB_T.MATURE, Rating_PEGI_Age = RatingPEGIAge_T.EIGHTEEN, Rating_PEGI_Desc = RatingPEGIDesc_T.ONLINE,
                ReleaseDate = new DateTime(1993, 12, 10, 0, 0, 0, DateTimeKind.Utc),
                LangSupported = new List<string> { "en", "de" },
                SupportingDevices = new List<SupportingDevices_T> { SupportingDevices_T.X_INPUT, SupportingDevices_T.R_INPUT },
                SuggestingDevices = new List<ControlDevices_T> { ControlDevices_T.KEYBOARD_MOUSE },
                PreferDx = DirectX_T.DX11, PreferControlDevice = ControlDevices_T.GAMEPAD, PreferGameModeEnable = true,
                NumOfPlayers = 4, AllTimeSessionTime = 99,
            };

            byte[] bytes = Common.SerializeObject2Bytes(typeof(GameExtendedInfo), info);
            // The element is named PreferGameModeEnabled even though the property is
            // PreferGameModeEnable, so this pins the wire name that any other reader must match.
            Assert.Contains("<PreferGameModeEnabled>true</PreferGameModeEnabled>", Encoding.UTF8.GetString(bytes));
            AssertSame(info, Common.DeserializeBytes2Object(typeof(GameExtendedInfo), bytes));
        }

        [Fact]
        public void J6_WrongOrForeignBytesGiveThePlaceholder()
        {
            // Valid XML of another type, text that is not XML, and an empty array all yield a bare
            // object rather than null or an exception. Callers must therefore test the type, as
            // the example program does with as; only a null array throws.
            byte[] foreign = Common.SerializeObject2Bytes(typeof(GameInfo), new GameInfo { INFO_DisplayName = "Doom" });
            foreach (var bytes in new[] { foreign, Encoding.UTF8.GetBytes("not xml"), new byte[0] })
            {
                object result = Common.DeserializeBytes2Object(typeof(GameSettings), bytes);
                Assert.NotNull(result);
                Assert.Equal(typeof(object), result.GetType());
            }

            Assert.Throws<ArgumentNullException>(() => Common.DeserializeBytes2Object(typeof(GameSettings), null));
        }

        [Fact]
        public void J7_SourceExRules()
        {
            // When SourceEx is left unset, it comes back equal to the matching Source value,
            // GAMEFLY here.
            var unset = RoundTrip(new GameSignature { Source = GameSource.GAMEFLY });
            Assert.Equal(GameSourceEx.GAMEFLY, unset.SourceEx);

            // An undefined number such as 42 is kept as it is, and Source is not altered by it.
            var noMember = RoundTrip(new GameSignature { Source = GameSource.STEAM, SourceEx = (GameSourceEx)42 });
            Assert.Equal((GameSourceEx)42, noMember.SourceEx);
            Assert.Equal(GameSource.STEAM, noMember.Source);

            // From stored text, a member name parses and the number 7 gives NEXON. A lowercase
            // name falls back to UNKNOWN instead of throwing, so name matching is case-sensitive.
            var sources = new Dictionary<string, GameSourceEx>
            {
                { "GARENA", GameSourceEx.GARENA }, { "7", GameSourceEx.NEXON }, { "battlenet", GameSourceEx.UNKNOWN },
            };
            foreach (var stored in sources)
            {
                var sig = (GameSignature)Read(typeof(GameSignature), "<GameSignature><SourceEx>" + stored.Key + "</SourceEx></GameSignature>");
                Assert.Equal(stored.Value, sig.SourceEx);
            }
        }

        [Fact]
        public void J8_PacketFramingContract()
        {
            Assert.Equal("GameScannerPipe", Common.PipeName);
            // The type is one byte at offset 0, the command is two bytes at 1 and the length is
            // four bytes at 3. The data therefore starts at 7, which is also the header length.
            Assert.Equal(new[] { 0, 1, 3, 7, 7 },
                new[] { Common.PKT_TYPE_LOC, Common.PKT_CMDID_LOC, Common.PKT_LENGTH_LOC, Common.PKT_DATA_LOC, Common.PKT_HEADER_LENGTH });
            Assert.Equal(1, sizeof(Common.RzGSPacketType));
            Assert.Equal(2, sizeof(Common.RzGSPacketCmdID));
            // These numeric values are shared with the other end of the pipe, so renumbering any
            // of them breaks the exchange.
            Assert.Equal(0x1001, (int)Common.RzGSPacketCmdID.GS_START_SCAN);
            Assert.Equal(0x2001, (int)Common.RzGSPacketCmdID.GS_GET_UGL);
            Assert.Equal(0x4000, (int)Common.RzGSPacketCmdID.GS_SCAN_FINISH_EVENT);
            Assert.Equal(0x500D, (int)Common.RzGSPacketCmdID.GS_SCAN_FINISH_EVENT_EX);
            Assert.Equal(23, (int)Common.GameScannerErrorCode.GS_FAILED);
            Assert.Equal(255, (int)Common.AppName.Custom);
        }

        [Fact]
        public void J9_PropertyGridSeesTheAttributes()
        {
            // TypeDescriptor reads the Category, Browsable and Description attributes the same way
            // a property grid does, so this test checks what a user sees there.
            var signature = TypeDescriptor.GetProperties(typeof(GameSignature));
            Assert.Equal("1.Info", signature["DisplayName"].Category);
            Assert.Equal("3.Launch Info", signature["LaunchExe"].Category);
            // MachineID is marked not browsable, so it is hidden from the grid.
            Assert.False(signature["MachineID"].IsBrowsable);

            var extended = TypeDescriptor.GetProperties(typeof(GameExtendedInfo));
            Assert.Equal("Display name of the game", extended["_DisplayName"].Description);
            Assert.True(extended["PreferGameModeEnable"].IsBrowsable);
        }
    }
}
