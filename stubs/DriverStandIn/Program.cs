// Stand-in for the motor driver, not part of PCtool: the device is not here. It answers PCtool's
// frames as Comm.RXD reads them, from the request and its own state: a parameter table (all 0 at
// start) that NML1 writes fill, and an alarm history given on the command line.
//
//   mono DriverStandIn.exe --port PATH [--model 1] [--current 2] [--version 8065]
//                          [--prm-version 1] [--alarms 5,12,3]
//
// It starts socat with a pseudo-terminal whose end for PCtool is linked at PATH and whose other
// end is this program's standard input and output. When this program ends, socat sees its input
// close and ends too.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace PCtool
{
    static class DriverStandIn
    {
        const int D = (int)Comm.RtxPointer.DATA;

        static byte model = 1;          // MODEL: 1 12 V, 2 24 V, 3 48 V
        static byte current = 2;        // CURRENT: 1 4 A, 2 8 A, 3 16 A, 4 30 A
        static ushort version = 8065;
        static byte prmVersion = 1;
        static byte[] alarms = new byte[10];
        static readonly Dictionary<int, short> parameters = new Dictionary<int, short>();

        static int Main(string[] args)
        {
            string port = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = args[i + 1]; break;
                    case "--model": model = byte.Parse(args[i + 1]); break;
                    case "--current": current = byte.Parse(args[i + 1]); break;
                    case "--version": version = ushort.Parse(args[i + 1]); break;
                    case "--prm-version": prmVersion = byte.Parse(args[i + 1]); break;
                    case "--alarms":
                        var codes = args[i + 1].Split(',').Select(byte.Parse).ToArray();
                        Array.Copy(codes, alarms, Math.Min(codes.Length, alarms.Length));
                        break;
                    default: port = null; i = args.Length; break;
                }
            }
            if (port == null)
            {
                Console.Error.WriteLine("usage: DriverStandIn --port PATH [--model N] [--current N] [--version N] [--prm-version N] [--alarms a,b,...]");
                return 2;
            }

            var socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Path.GetFullPath(port) + " STDIO")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            Stream input = socat.StandardOutput.BaseStream;
            Stream output = socat.StandardInput.BaseStream;
            var pending = new List<byte>();
            var buffer = new byte[256];
            int length;
            while ((length = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                pending.AddRange(buffer.Take(length));
                byte[] request;
                while ((request = TakeFrame(pending)) != null)
                {
                    byte[] answer = Answer(request);
                    output.Write(answer, 0, answer.Length);
                    output.Flush();
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes the first well-formed frame (STX, ETX and BCC right) off the front of pending,
        /// dropping bytes that start no such frame. Returns null while no whole frame is there.
        /// </summary>
        static byte[] TakeFrame(List<byte> pending)
        {
            while (pending.Count > 0)
            {
                if (pending[0] != Comm.RtxData.STX)
                {
                    pending.RemoveAt(0);
                    continue;
                }
                if (pending.Count < Comm.RtxLength)
                {
                    return null;
                }
                byte[] frame = pending.Take(Comm.RtxLength).ToArray();
                if (frame[(int)Comm.RtxPointer.ETX] == Comm.RtxData.ETX && frame[(int)Comm.RtxPointer.BCC] == Comm.CalcBCC(frame))
                {
                    pending.RemoveRange(0, Comm.RtxLength);
                    return frame;
                }
                pending.RemoveAt(0);
            }
            return null;
        }

        static byte[] Answer(byte[] request)
        {
            var answer = new byte[Comm.RtxLength];
            answer[(int)Comm.RtxPointer.STX] = Comm.RtxData.STX;
            answer[(int)Comm.RtxPointer.FROM] = Comm.RtxData.FROM_D;
            answer[(int)Comm.RtxPointer.MODE_L] = request[(int)Comm.RtxPointer.MODE_L];
            answer[(int)Comm.RtxPointer.MODE_H] = request[(int)Comm.RtxPointer.MODE_H];
            answer[D + 0] = (byte)Comm.KENSA.MODE.COMMON;

            switch ((Comm.Mode)Comm.GetUI16(request, (int)Comm.RtxPointer.MODE_L))
            {
                case Comm.Mode.NML:
                    answer[D + 1] = model;
                    answer[D + 2] = current;
                    answer[D + 3] = prmVersion;
                    answer[D + 4] = (byte)(request[D + 3] & 0x40);
                    // The monitor page asked for, then its values: a motor at rest, so only the
                    // bus voltage (Q8) is not 0.
                    answer[D + 5] = request[D + 5];
                    if (request[D + 5] == 0)
                    {
                        PutUI16(answer, D + 13, (ushort)(Volts() * 256));
                        PutUI16(answer, D + 21, version);
                    }
                    break;
                case Comm.Mode.NML1:
                    // Parameter number = page x 100 + index x 20 + slot.
                    int first = (request[D + 2] >> 4) * 100 + (request[D + 2] & 0x0F) * 20;
                    bool write = (request[D + 3] & 0x01) != 0;
                    answer[D + 2] = request[D + 2];
                    for (int i = 0; i < 20; i++)
                    {
                        if (write)
                        {
                            parameters[first + i] = Comm.GetSI16(request, D + 4 + i * 2);
                        }
                        short value;
                        parameters.TryGetValue(first + i, out value);
                        PutUI16(answer, D + 4 + i * 2, (ushort)value);
                    }
                    break;
                case Comm.Mode.NML2:
                    // Rows start to start + 4 (1-based), eight bytes a row, the alarm code first.
                    answer[D + 1] = request[D + 1];
                    for (int i = 0; i < 5; i++)
                    {
                        int row = request[D + 1] - 1 + i;
                        if (row >= 0 && row < alarms.Length)
                        {
                            answer[D + 2 + i * 8] = alarms[row];
                        }
                    }
                    break;
            }

            answer[(int)Comm.RtxPointer.ETX] = Comm.RtxData.ETX;
            answer[(int)Comm.RtxPointer.BCC] = Comm.CalcBCC(answer);
            return answer;
        }

        static int Volts()
        {
            switch (model)
            {
                case 1: return 12;
                case 2: return 24;
                case 3: return 48;
                default: return 0;
            }
        }

        static void PutUI16(byte[] frame, int index, ushort value)
        {
            frame[index] = (byte)value;
            frame[index + 1] = (byte)(value >> 8);
        }
    }
}
