/*
 * Checks ROM sending: the Send ROM menu turns on when the MSX asks with frame 3. A chosen ROM then
 * goes out as a two-byte length, low byte first, followed by its bytes. The ROM can come from the
 * menu or from a Chest mount, and a missing file leaves the menu on and the link answering.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace msxdisk.Tests
{
    public class SendROMTests
    {
        static ToolStripDropDownButton Menu(Session program)
        {
            return (ToolStripDropDownButton)program.Control<ToolStrip>("toolbar").Items["mnuSendROM"];
        }

        static void WaitForRom(Session program)
        {
            // The menu starts off; frame 3 turns it on.
            Assert.False(program.Ui(() => Menu(program).Enabled));
            program.Frame(3, 0);
            Session.Until(() => program.Ui(() => Menu(program).Enabled));
        }

        [Fact]
        public void DiskRomIsSentAfterTheMsxAsksAndTheMenuGoesOff()
        {
            using (var program = new Session())
            {
                WaitForRom(program);
                program.Post(() => Menu(program).DropDownItems["mnuSendDiskROM"].PerformClick());
                // 16384 is 0x4000, sent low byte first, and matches DISK.ROM's length.
                Assert.Equal(new byte[] { 0x00, 0x40 }, program.Recv(2));
                Assert.Equal(File.ReadAllBytes("DISK.ROM"), program.Recv(16384));
                // Once the ROM is sent, the menu turns off.
                Session.Until(() => !program.Ui(() => Menu(program).Enabled));
                Assert.Equal(new[] { "ROM", "", "", "", "", "" }, program.LastLog());
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RomMountedFromTheChestIsSentWhileTheMsxWaits(bool closedFirst)
        {
            using (var program = new Session())
            {
                var chest = ChestTests.Open(program);
                // Both orders are checked: frame 3 arrives while the Chest is open, or after it
                // was closed.
                if (closedFirst)
                {
                    // As Escape in the list does: the MSX then asks while the Chest is hidden.
                    program.Ui(() => chest.Close());
                    Session.Until(() => !program.Ui(() => program.Form.UseWaitCursor));
                }
                var rom = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
                // 300 bytes replace the seeded image, so the length is 0x012C, sent as 2C 01.
                File.WriteAllBytes(Path.Combine("CHEST", "game.rom"), rom);
                WaitForRom(program);
                // Frame 3 or the user closed the Chest; its button's handler ends, clearing the
                // wait cursor, before a user could press it again.
                Session.Until(() => !program.Ui(() => program.Form.UseWaitCursor));
                // Reopens the same Chest without reseeding, which keeps the 300-byte game.rom.
                ChestTests.Open(program, again: true);
                ChestTests.Search(program, chest, "cmbSearchTitle", "Space");
                ChestTests.Select(program, chest, "Space Game");
                // Posted, so the test can read the length and data while the click is still being
                // handled.
                program.Post(() => Session.Child<Button>(chest, "btnMount").PerformClick());
                Assert.Equal(new byte[] { 0x2C, 0x01 }, program.Recv(2));
                Assert.Equal(rom, program.Recv(300));
                Session.Until(() => !program.Ui(() => Menu(program).Enabled));
            }
        }

        [Fact]
        public void MissingRomSendsNothingAndLeavesTheMenuOn()
        {
            using (var program = new Session())
            {
                File.Delete("DISK.ROM");
                WaitForRom(program);
                program.Post(() => Menu(program).DropDownItems["mnuSendDiskROM"].PerformClick());
                Assert.Equal("Unable to read ROM DISK.ROM", program.Answer("OK"));
                Session.Until(() => !program.Ui(() => Application.OpenForms.OfType<SendROMForm>().Any()));
                // The menu stays on after the failure.
                Assert.True(program.Ui(() => Menu(program).Enabled));
                // Frame 1 0 still gets its 2 0 answer, so the link keeps working.
                program.Frame(1, 0);
                Assert.Equal(new byte[] { 2, 0 }, program.Recv(2));
            }
        }
    }
}
