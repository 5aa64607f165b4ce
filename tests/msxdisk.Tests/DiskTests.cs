/*
 * Plays the MSX side of the disk protocol against drives A: and B:, sending frames over the
 * session's serial link and reading the program's answers. Each test mounts a seeded random image
 * on a drive control. It then checks the four-byte status, any sector data that follows, the log
 * line and, for writes and formats, the image file once the drive is emptied. Frames 1 1, 1 2 and
 * 1 3 carry the read or write, the disk-change check and the format, logged as DSKIO and DSKFMT.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace msxdisk.Tests
{
    public class DiskTests
    {
        /// <summary>
        /// 1440 sectors of 512 bytes, 737280 bytes. The seed is the name's length, so a.dsk and
        /// b.dsk get the same bytes on every run.
        /// </summary>
        static byte[] Image(Session program, string name)
        {
            var image = new byte[1440 * 512];
            new Random(name.Length).NextBytes(image);
            File.WriteAllBytes(name, image);
            return image;
        }

        /// <summary>
        /// A null file empties the drive, which the tests do before reading an image back from
        /// disk.
        /// </summary>
        static void Mount(Session program, string drive, string file)
        {
            program.Ui(() => program.Control<DiskDrive>(drive).SetDisk(file));
        }

        [Fact]
        public void ReadsSectorsFromDriveA()
        {
            using (var program = new Session())
            {
                var image = Image(program, "a.dsk");
                Mount(program, "DiskDriveA", "a.dsk");
                // a 0 is drive A and b 2 asks for two sectors. d and e give 0x0120, sector 288,
                // which the log shows as 0120.
                program.Frame(1, 1, a: 0, b: 2, d: 0x01, e: 0x20);
                Assert.Equal(new byte[4], program.Recv(4));
                // Two sectors, 1024 bytes, from byte 288 × 512 of the image.
                Assert.Equal(image.Skip(288 * 512).Take(1024), program.Recv(1024));
                Assert.Equal(new[] { "DISK", "DSKIO", "A:", "READ", "02", "0120" }, program.LastLog());
            }
        }

        [Fact]
        public void WritesASectorToDriveB()
        {
            using (var program = new Session())
            {
                var image = Image(program, "b.dsk");
                Mount(program, "DiskDriveB", "b.dsk");
                var sector = Enumerable.Range(0, 512).Select(i => (byte)(i * 7)).ToArray();
                // f 1 marks a write of one sector, number 5, on drive B (a 1).
                program.Frame(1, 1, a: 1, f: 1, b: 1, e: 5);
                Assert.Equal(new byte[4], program.Recv(4));
                // The sector data follows the zero status and lands at byte 5 × 512 of the image.
                program.Send(sector);
                // The next answer comes once the sector is written.
                program.Frame(1, 0);
                program.Recv(2);
                // The drive is emptied before the file is read back.
                Mount(program, "DiskDriveB", null);
                Array.Copy(sector, 0, image, 5 * 512, 512);
                Assert.Equal(image, File.ReadAllBytes("b.dsk"));
            }
        }

        [Fact]
        public void DiskChangeIsReportedOnceAfterAMount()
        {
            using (var program = new Session())
            {
                Image(program, "a.dsk");
                Mount(program, "DiskDriveA", "a.dsk");
                program.Frame(1, 2, a: 0);
                // The first check after a mount ends in 0xFF; the next, with no mount between,
                // ends in 1.
                Assert.Equal(new byte[] { 0, 0, 0, 0xFF }, program.Recv(4));
                program.Frame(1, 2, a: 0);
                Assert.Equal(new byte[] { 0, 0, 0, 1 }, program.Recv(4));
            }
        }

        [Fact]
        public void FormatCopiesBlankDiskOverTheImage()
        {
            using (var program = new Session())
            {
                Image(program, "b.dsk");
                Mount(program, "DiskDriveB", "b.dsk");
                // For a format the drive is in d, so d 1 is B:.
                program.Frame(1, 3, d: 1);
                Assert.Equal(new byte[4], program.Recv(4));
                Assert.Equal(new[] { "DISK", "DSKFMT", "B:", "", "", "" }, program.LastLog());
                Mount(program, "DiskDriveB", null);
                Assert.Equal(File.ReadAllBytes("BLANK.DSK"), File.ReadAllBytes("b.dsk"));
            }
        }

        [Fact]
        public void EmptyDriveIsNotReadyAndReadOnlyImageIsWriteProtected()
        {
            using (var program = new Session())
            {
                // With no disk mounted, a read, a disk-change check and a format on B: each fail
                // with 1 first and 2 second.
                program.Frame(1, 1, a: 1, b: 2);
                Assert.Equal(new byte[] { 1, 2, 0, 2 }, program.Recv(4));
                program.Frame(1, 2, a: 1);
                Assert.Equal(new byte[] { 1, 2, 0, 0 }, program.Recv(4));
                program.Frame(1, 3, d: 1);
                Assert.Equal(new byte[] { 1, 2, 0, 0 }, program.Recv(4));

                var image = Image(program, "ro.dsk");
                // Made read-only, even for root, before the mount.
                program.ReadOnly("ro.dsk");
                Mount(program, "DiskDriveA", "ro.dsk");
                // A write of three sectors fails with second byte 0, and the last byte is 3, the b
                // that was sent.
                program.Frame(1, 1, a: 0, f: 1, b: 3);
                Assert.Equal(new byte[] { 1, 0, 0, 3 }, program.Recv(4));
                program.Frame(1, 3, d: 0);
                Assert.Equal(new byte[] { 1, 0, 0, 0 }, program.Recv(4));
                // Reads from the read-only image still succeed.
                program.Frame(1, 1, a: 0, b: 1, e: 2);
                Assert.Equal(new byte[4], program.Recv(4));
                Assert.Equal(image.Skip(2 * 512).Take(512), program.Recv(512));
            }
        }
    }
}
