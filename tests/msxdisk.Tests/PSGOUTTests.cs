/*
 * Opens the PSGOUT dialog with frame 4. It checks the one-byte commands sent while LOOPBACK.WAV
 * plays, the F0 sent on closing, and the settings kept in PSGOUT.TXT. The first test decodes each
 * command with the dialog's private scale table to rebuild the output level, then compares tone
 * against silence. The second changes the volume and the speed box, closes, and reopens to see
 * them read back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace msxdisk.Tests
{
    public class PSGOUTTests
    {
        static PSGOUTForm Open(Session program)
        {
            // Frame 4 asks for the PSGOUT dialog, and the test then waits for it to show.
            program.Frame(4, 0);
            return program.Find<PSGOUTForm>();
        }

        static T Get<T>(Session program, PSGOUTForm form, string name) where T : Control
        {
            return program.Ui(() => Session.Child<T>(form, name));
        }

        [Fact]
        public void CommandsFollowTheSoundAndClosingSendsF0()
        {
            using (var program = new Session())
            {
                // What the PC plays: a 1 kHz tone for 1 s, then 1 s of silence.
                using (var wav = new WaveFileWriter("LOOPBACK.WAV", WaveFormat.CreateIeeeFloatWaveFormat(48000, 2)))
                {
                    // 96000 stereo frames at 48000 Hz make two seconds; the first 48000 carry the
                    // tone.
                    for (int i = 0; i < 96000; i++)
                    {
                        float v = i < 48000 ? 0.8f * (float)Math.Sin(2 * Math.PI * 1000 * i / 48000) : 0;
                        wav.WriteSample(v);
                        wav.WriteSample(v);
                    }
                }
                var form = Open(program);
                // 15 blocks of 576 commands, 8640 bytes.
                var bytes = program.Recv(576 * 15);
                program.Ui(() => form.Close());
                // Commands may still arrive after Close, so bytes are skipped until the F0.
                Session.Until(() => program.Recv(1)[0] == 0xF0);
                program.Frame(1, 0);
                // After the F0 the program answers frames again: frame 1 0 gets 2 0.
                Assert.Equal(new byte[] { 2, 0 }, program.Recv(2));

                // Every command has its top two bits set.
                Assert.All(bytes, b => Assert.InRange(b, 0xC0, 0xFF));
                // Each command sets one channel's volume; the three volumes sum to the sample.
                var scale = (byte[])typeof(PSGOUTForm).GetField("scale", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // inv4 gives each 4-bit value with its bits reversed, for example 1 → 8 and 3 →
                // 12, and the low nibble is read this way as a volume.
                byte[] inv4 = { 0, 8, 4, 12, 2, 10, 6, 14, 1, 9, 5, 13, 3, 11, 7, 15 };
                var state = new int[3];
                var level = bytes.Select(b =>
                {
                    // Bits 4 and 5 pick the channel, also bit-reversed (1 → 2, 2 → 1), and a
                    // channel keeps its volume until its next command.
                    state[new[] { 0, 2, 1, 3 }[(b >> 4) & 3]] = inv4[b & 15];
                    return state.Sum(s => scale[s]);
                }).ToArray();
                // Blocks 1 to 4 fall in the tone and blocks 13 and 14 in the silence; block 0 is
                // skipped.
                var tone = level.Skip(576).Take(576 * 4).ToArray();
                var silence = level.Skip(576 * 13).ToArray();
                Assert.True(tone.Max() - tone.Min() > 100, "the tone swings");
                // In the silence the summed level stays between 120 and 136.
                Assert.All(silence, l => Assert.InRange(l, 120, 136));
            }
        }

        [Fact]
        public void SettingsAreSavedOnCloseAndReadByTheNextDialog()
        {
            using (var program = new Session())
            {
                var form = Open(program);
                var volume = Get<TrackBar>(program, form, "trbVolume");
                program.Ui(() =>
                {
                    volume.Value = 150;
                    // Setting Value does not raise Scroll, so OnScroll is called by reflection to
                    // run the dialog's handler.
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(volume, new object[] { EventArgs.Empty });
                    Get<CheckBox>(program, form, "chkSpeedAuto").Checked = false;
                    form.Close();
                });
                // Without LOOPBACK.WAV nothing plays, so nothing comes before F0.
                Assert.Equal(new byte[] { 0xF0 }, program.Recv(1));
                // Volume 150 is saved as 2.25, the speed stays 1, and the auto box is saved as
                // False.
                Assert.Equal(new[] { "2.25", "1", "False" }, File.ReadAllLines("PSGOUT.TXT"));

                form = Open(program);
                Assert.Equal("225%", program.Ui(() => Get<Label>(program, form, "lblVolume").Text));
                Assert.Equal("1.000X", program.Ui(() => Get<Label>(program, form, "lblSpeed").Text));
                Assert.False(program.Ui(() => Get<CheckBox>(program, form, "chkSpeedAuto").Checked));
            }
        }
    }
}
