/*
 * Holds a tape image in memory, lets callers read it in 64-byte frames and splice recorded frames
 * back into the file. The constructor opens the file, falling back to read-only, and load copies
 * it into the cas buffer, rewriting each match of a patch's search bytes. Reading shares one
 * position that moves in 8-byte steps: tapion skips to just past the next header, then tapin fills
 * frames until the next header or the end. Writing needs tapoon, then tapout per frame, then
 * tapoof, which writes the temporary file over the image at the current position and reloads it.
 */
using System;

namespace msxdisk
{
    class Cassette
    {
        public const int frameSize = 64;
        // Z80 code patched while loading:
        //    in a,($A8)
        //    push af
        //    and 11111100b
        //    out ($A8),a
        //
        // header: 1f a6 de ba cc 13 7d 74

        private static byte[][][] patches = new byte[][][]{ 
                new byte[][]{ new byte[]{0xdb, 0xa8, 0xf5, 0xe6, 0xfc, 0xd3, 0xa8 },
                              new byte[]{0xdb, 0xa8, 0xf5, 0xe6, 0xfc, 0x00, 0x00 } }
        };
		
        private byte[] cas;
        private int pos;
        private System.IO.FileStream fsCAS;
        private System.IO.FileStream fsOut;
        private byte[] header = new byte[] { 0x1f, 0xa6, 0xde, 0xba, 0xcc, 0x13, 0x7d, 0x74 };
        private object lockOut = new object();

        public Cassette(string path)
        {
            try
            {
                // Read-write access is what lets tapoof commit recordings; after the read-only
                // fallback, tapoon returns false.
                fsCAS = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
            }
            catch (System.UnauthorizedAccessException)
            {
                fsCAS = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
            }
            load();
        }
        private void load()
        {
            cas = new byte[fsCAS.Length];
            fsCAS.Seek(0, System.IO.SeekOrigin.Begin);
            fsCAS.Read(cas, 0, cas.Length);
            for (var x = 0; x < cas.Length; x++)
            {
                for (var p = 0; p < patches.Length; p++)
                {
                    // A match that would run past the buffer end is not attempted, so a partial
                    // sequence at the tail stays unchanged.
                    if (x + patches[p][0].Length <= cas.Length)
                    {
                        for (var px = 0; px < patches[p][0].Length; px++)
                            if (cas[x + px] != patches[p][0][px])
                                goto nextpatch;
                        for (var px = 0; px < patches[p][0].Length; px++)
                            cas[x + px] = patches[p][1][px];
                    }
                nextpatch: ;
                }
            }
        }
        private bool advance()
        {
            if (pos >= cas.Length) return false;
            // The position moves in steps of 8, so at the end it can pass cas.Length by up to 7;
            // tapin clamps for this.
            pos += 8;
            return true;
        }
        private bool is_header()
        {
            if (pos + 7 >= cas.Length) return false;
            for (var i = 0; i < 8; i++)
                if (cas[pos + i] != header[i]) return false;
            return true;
        }
        public bool tapion()
        {
            do
            {
                if (is_header())
                {
                    advance();
                    return true;
                }
            } while (advance());
            return false;
        }
        public bool tapin(byte[] frame)
        {
            var start = pos;
            while (pos - start < frameSize)
            {
                if (is_header()) break;
                if (!advance()) break;
            }
            // With 20 bytes left, pos stops 4 past the end, so read is 20 and the other 44 bytes
            // of the frame are filled with 0x1a.
            var read = (pos > cas.Length ? cas.Length : pos) - start;
            if (read <= 0) return false; //<= starting at or past end of tape

            Array.Copy(cas, start, frame, 0, read);
            for (var i = read; i < frameSize; i++) frame[i] = 0x1a;
            return true;
        }
        public bool tapiof()
        {
            return true;
        }
        
        public bool tapoon()
        {
            try
            {
                if (!fsCAS.CanWrite) return false;
                if (fsOut != null) tapoof();
                // Recording goes to TAPOUT.TMP in the working directory and starts with the header
                // bytes, so each committed block begins with a header.
                fsOut = new System.IO.FileStream("TAPOUT.TMP", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                fsOut.Write(header, 0, header.Length);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool tapout_ok()
        {
            return fsOut != null;
        }

        public bool tapout(byte[] frame)
        {
            try
            {
                fsOut.Write(frame, 0, frameSize);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool tapoof()
        // used to "cut" a block if the format changes. after calling tapoof -> tapoon
        {
            try
            {
                var new_cas = new byte[fsOut.Length];
                fsOut.Seek(0, System.IO.SeekOrigin.Begin);
                fsOut.Read(new_cas, 0, new_cas.Length);
                lock (lockOut)
                {
                    fsOut.Close();
                    System.IO.File.Delete("TAPOUT.TMP");
                    fsOut = null;
                }
                // The recording overwrites the image from pos on, growing the file if it runs past
                // the end; pos then lands after it, and load rebuilds cas from the file with the
                // patches applied again.
                fsCAS.Seek(pos, System.IO.SeekOrigin.Begin);
                fsCAS.Write(new_cas, 0, new_cas.Length);
                pos += new_cas.Length;
                load();
            }
            catch
            {
                return false;
            }
            return true;
        }
        public void rewind()
        {
            pos = 0;
        }
        public void get_pos(out int pos, out int len)
        {
            // This takes the same lock as the teardown in tapoof, so fsOut is not read while it is
            // being closed and cleared; during a recording, the position includes the bytes
            // written so far.
            lock (lockOut) {
                if (fsOut != null)
                {
                    pos = this.pos + (int)fsOut.Length;
                    len = (int)Math.Max(fsCAS.Length, pos);
                    return;
                }
                pos = this.pos;
                len = cas.Length;
            }
        }
        public void close()
        {
            // A recording still open is committed to the image before it is closed.
            if (fsOut != null) tapoof();
            fsCAS.Close();

        }
    }
}
