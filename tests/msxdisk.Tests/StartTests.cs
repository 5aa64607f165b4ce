using Xunit;

namespace msxdisk.Tests
{
    public class StartTests
    {
        [Fact]
        public void WorkerAnswersDrivesFrameAndLogsIt()
        {
            using (var program = new Session())
            {
                program.Frame(1, 0);
                Assert.Equal(new byte[] { 2, 0 }, program.Recv(2));
                Session.Until(() => program.Ui(() => program.Control<System.Windows.Forms.ListView>("lstLog").Items.Count) == 1);
                Assert.Equal(new[] { "DISK", "DRIVES?", "", "", "", "" }, program.LastLog());

                // A sync phrase cut off after two bytes, whose next read starts with a byte that
                // does not fit: the frame that follows it in that read is still answered.
                program.Send(0x7A, 0xBB);
                System.Threading.Thread.Sleep(500);
                program.Send(0x00, 0x7A, 0xBB, 0x82, 0xDB, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0);
                Assert.Equal(new byte[] { 2, 0 }, program.Recv(2));
            }
        }

        [Fact]
        public void CancelOnThePortDialogClosesTheMainWindow()
        {
            using (var program = new Session(open: false))
            {
                var dlg = program.Find<PortForm>();
                program.Ui(() => dlg.CancelButton.PerformClick());
                Assert.True(program.Closed(10000));
            }
        }
    }
}
