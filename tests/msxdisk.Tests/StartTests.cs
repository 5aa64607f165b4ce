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
