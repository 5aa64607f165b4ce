/*
 * Checks the conversion of .CAS files to sound at 43200 samples a second, and the Play menu that
 * plays a bundled cassette into WAVEOUT.WAV. Bit, Lead and Byte build the expected samples here so
 * Encode's output can be compared as a whole. The other tests run the program through its menu and
 * check the file it writes or the error it gives.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace msxdisk.Tests
{
    public class PlayCASTests
    {
        /// <summary>
        /// Marks each block in a .CAS file; Encode leaves it out of the sound.
        /// </summary>
        static readonly byte[] header = { 0x1f, 0xa6, 0xde, 0xba, 0xcc, 0x13, 0x7d, 0x74 };

        static void Play(Session program, string item)
        {
            program.Post(() => ((ToolStripDropDownButton)program.Control<ToolStrip>("toolbar").Items["mnuPlay"]).DropDownItems[item].PerformClick());
        }

        /// <summary>One bit at 43200 Hz: a 0 is one 1200 Hz cycle, a 1 two 2400 Hz cycles.</summary>
        static IEnumerable<byte> Bit(int bit)
        {
            // Both bits take 36 samples: a 0 is 18 high then 18 low, and a 1 repeats a 9-high,
            // 9-low pattern twice.
            int half = bit == 0 ? 18 : 9;
            return Enumerable.Repeat(Enumerable.Repeat((byte)0xff, half).Concat(Enumerable.Repeat((byte)0x00, half)), bit + 1).SelectMany(x => x);
        }

        static IEnumerable<byte> Lead(int seconds, int ones)
        {
            // 0x80 is the midpoint, so the lead starts with silence before its run of 1 bits.
            return Enumerable.Repeat((byte)0x80, seconds * 43200).Concat(Enumerable.Range(0, ones).SelectMany(i => Bit(1)));
        }

        static IEnumerable<byte> Byte(byte value)
        {
            // A start bit 0, the eight data bits lowest first, then two stop bits 1: 11 bits, or
            // 396 samples, a byte. 0x01 gives 0 1 0 0 0 0 0 0 0 1 1.
            return new[] { 0 }.Concat(Enumerable.Range(0, 8).Select(i => (value >> i) & 1)).Concat(new[] { 1, 1 }).SelectMany(Bit);
        }

        [Fact]
        public void RomLoaderPlaysRomldrCasToItsEnd()
        {
            using (var program = new Session())
            {
                Play(program, "mnuPlayROMLDR");
                program.Find<PlayCASForm>();
                // The dialog closes by itself once the cassette has played.
                Session.Until(() => !program.Ui(() => Application.OpenForms.OfType<PlayCASForm>().Any()));
                // The count sums the two leads and 11 bits of 36 samples per byte: 86400 + 288000
                // + 6336 + 43200 + 72000 + 3168 = 499104.
                using (var wave = new WaveFileReader("WAVEOUT.WAV"))
                {
                    // ROMLDR.CAS: a 16-byte file header block and an 8-byte data block.
                    Assert.Equal(2 * 43200 + 8000 * 36 + 16 * 11 * 36 + 43200 + 2000 * 36 + 8 * 11 * 36, wave.SampleCount);
                }
            }
        }

        [Fact]
        public void EncodingGivesLeadInsAndFramedBytesButNotTheHeaders()
        {
            var name = new byte[] { 0x41, 0x42, 0x43, 0x44, 0x45, 0x46 };
            var cas = header.Concat(Enumerable.Repeat((byte)0xea, 10)).Concat(name).Concat(header).Concat(new byte[] { 0x01, 0x80, 0x55, 0xea, 0xea, 0, 0, 0 }).ToArray();
            // The first block gets the long lead, 2 s and 8000 ones; the next block gets 1 s and
            // 2000 ones.
            var expected = Lead(2, 8000).Concat(Enumerable.Repeat((byte)0xea, 10).Concat(name).SelectMany(Byte))
                .Concat(Lead(1, 2000)).Concat(new byte[] { 0x01, 0x80, 0x55, 0xea, 0xea, 0, 0, 0 }.SelectMany(Byte));
            Assert.Equal(expected.ToArray(), PlayCASForm.Encode(cas));
        }

        [Fact]
        public void MissingCasGivesAnErrorAndNoSound()
        {
            using (var program = new Session())
            {
                File.Delete("PSGOUT.CAS");
                Play(program, "mnuPlayPSGOUT");
                Assert.Equal("Unable to open cassette PSGOUT.CAS", program.Answer("OK"));
                Session.Until(() => !program.Ui(() => Application.OpenForms.OfType<PlayCASForm>().Any()));
                // No sound file is written when the cassette cannot be opened.
                Assert.False(File.Exists("WAVEOUT.WAV"));
            }
        }
    }
}
