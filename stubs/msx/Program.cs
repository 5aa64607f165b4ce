// Stand-in for the MSX computer at the other end of the serial cable: it sends the frames and data
// that the MSX's side of the link would send, and reads the answers.
//   mono msx.exe PORT STEP...
//   frame X Y [A F B C D E H L]  one frame: 7A BB 82 DB, then y x f a c b e d l h
//   send FILE                    the bytes of FILE
//   recv N [FILE]                exactly N bytes, printed in hex or saved to FILE
//   until BYTE [FILE]            bytes until BYTE arrives: their count printed, or saved to FILE
// Numbers are decimal or 0x-prefixed hex.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;

class Program
{
    static int Main(string[] args)
    {
        var port = new SerialPort(args[0], 57600);
        port.Open();
        for (int i = 1; i < args.Length; )
        {
            switch (args[i++])
            {
                case "frame":
                    var r = new byte[10];
                    for (int k = 0; k < 10 && i < args.Length && IsNumber(args[i]); k++)
                    {
                        r[k] = (byte)Number(args[i++]);
                    }
                    // r holds x y a f b c d e h l; each register pair goes low byte first.
                    var frame = new byte[] { 0x7A, 0xBB, 0x82, 0xDB, r[1], r[0], r[3], r[2], r[5], r[4], r[7], r[6], r[9], r[8] };
                    port.Write(frame, 0, frame.Length);
                    break;
                case "send":
                    var data = File.ReadAllBytes(args[i++]);
                    port.Write(data, 0, data.Length);
                    break;
                case "recv":
                    var got = new byte[Number(args[i++])];
                    for (int n = 0; n < got.Length; )
                    {
                        n += port.Read(got, n, got.Length - n);
                    }
                    Output(got, args, ref i, string.Join(" ", got.Select(b => b.ToString("X2"))));
                    break;
                case "until":
                    int stop = Number(args[i++]);
                    var before = new List<byte>();
                    for (int b; (b = port.ReadByte()) != stop; )
                    {
                        before.Add((byte)b);
                    }
                    Output(before.ToArray(), args, ref i, before.Count.ToString());
                    break;
                default:
                    Console.Error.WriteLine("unknown step " + args[i - 1]);
                    return 2;
            }
        }
        port.Close();
        return 0;
    }

    static void Output(byte[] bytes, string[] args, ref int i, string text)
    {
        if (i < args.Length && !IsStep(args[i]))
        {
            File.WriteAllBytes(args[i++], bytes);
        }
        else
        {
            Console.WriteLine(text);
        }
    }

    static bool IsStep(string arg)
    {
        return arg == "frame" || arg == "send" || arg == "recv" || arg == "until";
    }

    static bool IsNumber(string arg)
    {
        try
        {
            Number(arg);
            return true;
        }
        catch (FormatException)
        {
            return false;
        }
    }

    static int Number(string arg)
    {
        return arg.StartsWith("0x") ? Convert.ToInt32(arg.Substring(2), 16) : int.Parse(arg);
    }
}
