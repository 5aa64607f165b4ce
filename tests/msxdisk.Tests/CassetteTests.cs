/*
 * Each test but the last drives a running program through a Session: Frame and Send put frames and
 * bytes on the link, and the bytes from Recv, the last log line and the files left behind are
 * checked. CAS images are written to the working folder and mounted on the TapeDrive control. The
 * last test uses Cassette directly on a file in its own temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace msxdisk.Tests
{
    public class CassetteTests
    {
        static readonly byte[] header = { 0x1f, 0xa6, 0xde, 0xba, 0xcc, 0x13, 0x7d, 0x74 };
        static readonly byte[] z80 = { 0xdb, 0xa8, 0xf5, 0xe6, 0xfc, 0xd3, 0xa8 };

        /// <summary>A file header block (binary, named TEST) and a 100-byte data block.</summary>
        static byte[] TwoBlocks()
        {
            var data = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
            // Layout: header at 0, 16 file-header bytes at 8 to 23, a second header at 24, then
            // 100 data bytes and four zeros at 32 to 135. That makes 136 bytes in all, a multiple
            // of 8.
            return header.Concat(Enumerable.Repeat((byte)0xd0, 10)).Concat(new byte[] { 0x54, 0x45, 0x53, 0x54, 0x20, 0x20 })
                .Concat(header).Concat(data).Concat(new byte[4]).ToArray();
        }

        static void Mount(Session program, string file)
        {
            // SetCAS is called through program.Ui, the same way every other control access here is
            // made.
            program.Ui(() => program.Control<TapeDrive>("TapeDrive").SetCAS(file));
        }

        static byte[] Block(byte[] bytes, int from, int count)
        {
            // Expected 64-byte reply: count bytes from offset from, padded with 0x1a. Block(cas,
            // 8, 16) is the 16 file-header bytes followed by 48 bytes of 0x1a.
            return bytes.Skip(from).Take(count).Concat(Enumerable.Repeat((byte)0x1a, 64 - count)).ToArray();
        }

        [Fact]
        public void CasdevPatchesTheBiosWhileTheFormIsDisabled()
        {
            using (var program = new Session())
            {
                // A fixed seed gives the same BIOS bytes on every run.
                var bios = new byte[32768];
                new Random(1).NextBytes(bios);
                // The form has to turn disabled before the BIOS is sent; it is expected to be
                // enabled again afterwards.
                program.Frame(2, 0);
                Session.Until(() => !program.Ui(() => program.Form.Enabled));
                program.Send(bios);
                var patched = program.Recv(32768);

                var expected = (byte[])bios.Clone();
                var table = new byte[] { 0xDD, 0x19, 0xEC, 0x19, 0x1F, 0x1A, 0x2B, 0x1A, 0x3A, 0x1A, 0x80, 0x1A };
                // Six two-byte entries go at 0xE2, 0xE5 and so on up to 0xF1. The byte before each
                // entry is left as it was.
                for (int i = 0; i < 6; i++)
                {
                    expected[0xE2 + 3 * i] = table[2 * i];
                    expected[0xE3 + 3 * i] = table[2 * i + 1];
                }
                Properties.Resources.TAPEIO.CopyTo(expected, 0x19DD);
                Assert.Equal(expected, patched);
                Session.Until(() => program.Ui(() => program.Form.Enabled));
                Assert.Equal(new[] { "TAPE", "BIOS", "", "", "", "" }, program.LastLog());
            }
        }

        [Fact]
        public void TapionAndTapinReadTheBlocksInOrderThenFail()
        {
            using (var program = new Session())
            {
                var cas = TwoBlocks();
                File.WriteAllBytes("two.cas", cas);
                Mount(program, "two.cas");
                // Each array holds a block's start offset, then the size of each 64-byte piece.
                // The data block's 104 bytes come as 64 from offset 32 and then 40 from offset 96.
                foreach (var block in new[] { new[] { 8, 16 }, new[] { 32, 64, 40 } })
                {
                    program.Frame(2, 1);
                    Assert.Equal(new byte[] { 0, 0 }, program.Recv(2));
                    for (int i = 1; i < block.Length; i++)
                    {
                        program.Frame(2, 2);
                        Assert.Equal(new byte[] { 0, 0 }, program.Recv(2));
                        Assert.Equal(Block(cas, block[0] + 64 * (i - 1), block[i]), program.Recv(64));
                    }
                }
                // Past the last block, both 2,2 and 2,1 reply 1,0.
                program.Frame(2, 2);
                Assert.Equal(new byte[] { 1, 0 }, program.Recv(2));
                program.Frame(2, 1);
                Assert.Equal(new byte[] { 1, 0 }, program.Recv(2));
                Assert.Equal(new[] { "TAPE", "TAPION", "", "", "", "" }, program.LastLog());
                var position = program.Control<TapeDrive>("TapeDrive").txtPosition;
                Session.Until(() => program.Ui(() => position.Text) == "0:00:01 / 0:00:01");
            }
        }

        [Fact]
        public void RecordedBlockReadsBackAfterRewind()
        {
            using (var program = new Session())
            {
                // Recording starts from an empty image.
                File.WriteAllBytes("rec.cas", new byte[0]);
                Mount(program, "rec.cas");
                var frames = new[] { new byte[64], new byte[64] };
                new Random(2).NextBytes(frames[0]);
                new Random(3).NextBytes(frames[1]);
                // The second reply byte echoes a, 0x5A here, and 7 in the read-only test.
                program.Frame(2, 4, a: 0x5A);
                Assert.Equal(new byte[] { 0, 0x5A }, program.Recv(2));
                foreach (var frame in frames)
                {
                    program.Frame(2, 5);
                    Assert.Equal(new byte[] { 0, 0 }, program.Recv(2));
                    program.Send(frame);
                }
                program.Frame(2, 6);
                Assert.Equal(new byte[] { 0, 0 }, program.Recv(2));

                // After the rewind, the first recorded 64 bytes read back as one block.
                program.Ui(() => ((Button)program.Control<Control>("TapeDrive", "panel1", "btnRewind")).PerformClick());
                program.Frame(2, 1);
                Assert.Equal(new byte[] { 0, 0 }, program.Recv(2));
                program.Frame(2, 2);
                Assert.Equal(new byte[] { 0, 0 }, program.Recv(2));
                Assert.Equal(frames[0], program.Recv(64));
                // Mounting null comes before rec.cas is read, and by then it holds one header
                // followed by both frames with no header between them.
                Mount(program, null);
                Assert.Equal(header.Concat(frames[0]).Concat(frames[1]), File.ReadAllBytes("rec.cas"));
            }
        }

        [Fact]
        public void ReadOnlyCasRefusesRecording()
        {
            using (var program = new Session())
            {
                File.WriteAllBytes("ro.cas", TwoBlocks());
                program.ReadOnly("ro.cas");
                Mount(program, "ro.cas");
                program.Frame(2, 4, a: 7);
                Assert.Equal(new byte[] { 1, 7 }, program.Recv(2));
                program.Frame(2, 5);
                Assert.Equal(new byte[] { 1, 0 }, program.Recv(2));
            }
        }

        [Fact]
        public void BiosDumpIsSavedAsBiosRom()
        {
            using (var program = new Session())
            {
                var bios = new byte[32768];
                new Random(4).NextBytes(bios);
                program.Frame(255, 0);
                program.Send(bios);
                // BIOS.ROM must reach the full 32768 bytes before its content is compared.
                Session.Until(() => File.Exists("BIOS.ROM") && new FileInfo("BIOS.ROM").Length == 32768);
                Assert.Equal(bios, File.ReadAllBytes("BIOS.ROM"));
                Assert.Equal(new[] { "FF", "00", "", "", "", "" }, program.LastLog());
            }
        }

        [Fact]
        public void CassettePatchesInMemoryOnlyAndPadsAShortBlock()
        {
            // A unique folder keeps this file apart from the working-folder files the other tests
            // write.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, "z80.cas");
            // 8 header bytes, 7 z80 bytes and two more make 17.
            var file = header.Concat(z80).Concat(new byte[] { 0x42, 0x43 }).ToArray();
            File.WriteAllBytes(path, file);

            var cassette = new Cassette(path);
            var frame = new byte[64];
            Assert.True(cassette.tapion());
            Assert.True(cassette.tapin(frame));
            // The last two z80 bytes come back as zeros, then 0x42 0x43, then 55 bytes of 0x1a,
            // making 64 in all.
            Assert.Equal(new byte[] { 0xdb, 0xa8, 0xf5, 0xe6, 0xfc, 0x00, 0x00, 0x42, 0x43 }.Concat(Enumerable.Repeat((byte)0x1a, 55)), frame);
            // 17 bytes, not a multiple of 8: the read above left pos past the end of the image.
            Assert.False(cassette.tapin(frame));
            cassette.close();
            // The file on disk is unchanged, so the zeroed bytes exist only in what tapin
            // returned.
            Assert.Equal(file, File.ReadAllBytes(path));
            Directory.Delete(dir, true);
        }
    }
}
