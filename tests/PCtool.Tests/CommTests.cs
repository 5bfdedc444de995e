/*
 * Tests Comm's request builders (the TXD classes) and reply decoders (the RXD classes) on frames
 * of Comm.RtxLength bytes. Each frame has STX at 0, the sender letter at 1, the mode word low byte
 * first at 2 and 3, data from RtxPointer.DATA, ETX at 48 and an XOR check byte at 49. Reply builds
 * an incoming frame from sender 'D' with chosen data bytes, and AssertFrame checks the frame
 * around an outgoing request from 'K'. The decoders write the static Comm.KENSA.KensaMode and
 * SetFrom changes the static sender, so tests set KensaMode themselves before relying on it.
 */
using System;
using System.Linq;
using Xunit;

namespace PCtool.Tests
{
    // Comm keeps the sender id and the unit mode in static fields, so all of its tests stay in
    // this one class and run one after another.
    public class CommTests
    {
        /// <summary>
        /// All data offsets in these tests are relative to D.
        /// </summary>
        const int D = (int)Comm.RtxPointer.DATA;

        /// <summary>
        /// Starts from a zero-filled frame, so every byte not named stays 0. Pairs are written in
        /// order, so a later pair at the same offset wins.
        /// </summary>
        internal static byte[] Reply(Comm.Mode mode, params (int offset, byte value)[] data)
        {
            var f = new byte[Comm.RtxLength];
            f[0] = 0x02;
            f[1] = (byte)'D';
            f[2] = (byte)((ushort)mode & 0xFF);
            f[3] = (byte)((ushort)mode >> 8);
            foreach (var (offset, value) in data) f[D + offset] = value;
            f[48] = 0x03;
            // The check byte is computed only after ETX is placed, so it covers bytes 0 through
            // 48.
            f[49] = Comm.CalcBCC(f);
            return f;
        }

        static void AssertFrame(byte[] f, Comm.Mode mode)
        {
            Assert.Equal(0x02, f[0]);
            Assert.Equal((byte)'K', f[1]);
            Assert.Equal((byte)((ushort)mode & 0xFF), f[2]);
            Assert.Equal((byte)((ushort)mode >> 8), f[3]);
            Assert.Equal(0x03, f[48]);
            // For example, a frame that is all zeros except STX 0x02, 'K' and ETX 0x03 has the
            // check byte 0x02 ^ 0x4B ^ 0x03 = 0x4A.
            Assert.Equal(f.Take(49).Aggregate(0, (a, b) => a ^ b), f[49]);
        }

        // ---- building frames ----

        [Fact]
        public void EveryRequestHasHeaderModeBytesLowFirstEtxAndBcc()
        {
            // One NML object builds all three normal modes; the mode argument selects the layout.
            var nml = new Comm.TXD.NML();
            foreach (var mode in new[] { Comm.Mode.NML, Comm.Mode.NML1, Comm.Mode.NML2 })
            {
                var f = new byte[Comm.RtxLength];
                nml.GetTxd(f, mode);
                AssertFrame(f, mode);
            }
            var requests = new (Comm.Mode mode, Action<byte[]> build)[]
            {
                (Comm.Mode.EX, new Comm.TXD.EX().GetTxd),
                (Comm.Mode.CB, new Comm.TXD.CB().GetTxd),
                (Comm.Mode.PR, new Comm.TXD.PR().GetTxd),
                (Comm.Mode.TS, new Comm.TXD.TS().GetTxd),
            };
            foreach (var (mode, build) in requests)
            {
                // Prefilling with 0x55 shows that the builders clear the whole data area, not only
                // the bytes they set.
                var f = Enumerable.Repeat((byte)0x55, Comm.RtxLength).ToArray();
                build(f);
                AssertFrame(f, mode);
                Assert.Equal(255, f[D]);
                // After the first data byte (255), every byte up to ETX must be 0.
                Assert.All(f.Skip(D + 1).Take(48 - D - 1), b => Assert.Equal(0, b));
            }
        }

        [Fact]
        public void NmlRequestCarriesFlagsAndWrapsTheMonitorPage()
        {
            var nml = new Comm.TXD.NML { df_write_request = true, password = true, monitor_page_index = 2 };
            var f = new byte[Comm.RtxLength];
            nml.GetTxd(f, Comm.Mode.NML);
            // Both flags together give 0xC0 at D+3, and 0x40 remains without df_write_request. So
            // password is bit 0x40 and df_write_request is bit 0x80.
            Assert.Equal(0xC0, f[D + 3]);
            // Page index 2 is sent as page 251. Index 3 is sent as 0, and GetTxd also resets the
            // object's own field to 0, so building a frame changes the request object.
            Assert.Equal(251, f[D + 5]);

            nml.df_write_request = false;
            nml.monitor_page_index = 3;
            nml.GetTxd(f, Comm.Mode.NML);
            Assert.Equal(0x40, f[D + 3]);
            Assert.Equal(0, f[D + 5]);
            Assert.Equal(0, nml.monitor_page_index);
        }

        [Fact]
        public void Nml1RequestPacksPageIndexFlagsAndLittleEndianValues()
        {
            var nml = new Comm.TXD.NML { prm_page = 5, prm_index = 1, prm_write_request = true, prm_set_request = true };
            nml.send_param[0] = 0x1234;
            nml.send_param[19] = -2;
            var f = new byte[Comm.RtxLength];
            nml.GetTxd(f, Comm.Mode.NML1);
            // Page 5 and index 1 share one byte as 0x51, page in the high nibble. The write
            // request is bit 0x01 and the set request 0x02; with both set this gives 0x03.
            Assert.Equal(0x51, f[D + 2]);
            Assert.Equal(0x03, f[D + 3]);
            // Twenty 16-bit values start at D+4, low byte first. send_param[19] lands at D+4+2*19
            // = D+42, and -2 is written as FE FF.
            Assert.Equal(new byte[] { 0x34, 0x12 }, f.Skip(D + 4).Take(2));
            Assert.Equal(new byte[] { 0xFE, 0xFF }, f.Skip(D + 42).Take(2));

            nml.prm_write_request = false;
            nml.GetTxd(f, Comm.Mode.NML1);
            Assert.Equal(0x02, f[D + 3]);
        }

        [Fact]
        public void Nml2RequestCarriesTheStartRow()
        {
            var f = Enumerable.Repeat((byte)0x55, Comm.RtxLength).ToArray();
            // alarm_no goes to D+1 and every later data byte is cleared.
            new Comm.TXD.NML { alarm_no = 6 }.GetTxd(f, Comm.Mode.NML2);
            AssertFrame(f, Comm.Mode.NML2);
            Assert.Equal(6, f[D + 1]);
            Assert.All(f.Skip(D + 2).Take(48 - D - 2), b => Assert.Equal(0, b));
        }

        [Fact]
        public void SetFromChangesTheSenderOfLaterFrames()
        {
            var comm = new Comm();
            var f = new byte[Comm.RtxLength];
            try
            {
                // Sender 1 gives 'O' and 2 gives 'P'. The finally block restores 0, which gives
                // the 'K' that the other tests expect.
                comm.SetFrom(1);
                new Comm.TXD.EX().GetTxd(f);
                Assert.Equal((byte)'O', f[1]);
                // The check byte is recomputed for the new sender letter.
                Assert.Equal(Comm.CalcBCC(f), f[49]);
                comm.SetFrom(2);
                new Comm.TXD.EX().GetTxd(f);
                Assert.Equal((byte)'P', f[1]);
                comm.SetFrom(7);
                new Comm.TXD.EX().GetTxd(f);
                Assert.Equal((byte)'K', f[1]);
            }
            finally
            {
                comm.SetFrom(0);
            }
        }

        // ---- decoding replies ----

        [Fact]
        public void NmlReplySetsModeModelAndStatusBits()
        {
            var rxd = new Comm.RXD.NML();
            // Data byte 0 = 2 selects COMMON; bytes 1 to 3 are model, current and prm_version;
            // byte 4 holds status bits. 0xC9 sets every flag checked here, including
            // err_log_init_req.
            rxd.Update(Reply(Comm.Mode.NML, (0, 2), (1, 3), (2, 4), (3, 5), (4, 0xC9)));
            Assert.Equal(Comm.KENSA.MODE.COMMON, Comm.KENSA.KensaMode);
            Assert.Equal(3, rxd.model);
            Assert.Equal(4, rxd.current);
            Assert.Equal(5, rxd.prm_version);
            Assert.True(rxd.drive && rxd.alarm && rxd.password_ok && rxd.data_flash_writing);
            Assert.True(rxd.err_log_init_req);

            // With only 0x40 in the status byte, password_ok stays set and the other three flags
            // clear.
            rxd.Update(Reply(Comm.Mode.NML, (0, 2), (4, 0x40)));
            Assert.False(rxd.drive || rxd.alarm || rxd.data_flash_writing);
            Assert.True(rxd.password_ok);
        }

        [Fact]
        public void NmlReplyTakesTheSoftwareVersionOnlyOnPage0()
        {
            var rxd = new Comm.RXD.NML();
            // The version bytes at D+21 (low) and D+22 (high) are read only when the page at D+5
            // is 0. On page 250 the earlier 0x1F81 is kept.
            rxd.Update(Reply(Comm.Mode.NML, (5, 0), (21, 0x81), (22, 0x1F)));
            Assert.Equal(0x1F81, (rxd.soft_version_H << 8) + rxd.soft_version_L);

            rxd.Update(Reply(Comm.Mode.NML, (5, 250), (21, 0x01), (22, 0x01)));
            Assert.Equal(0x81, rxd.soft_version_L);
            Assert.Equal(0x1F, rxd.soft_version_H);
        }

        [Fact]
        public void NmlReplyBuildsTheMonitorTextOfPages0And250And251()
        {
            var rxd = new Comm.RXD.NML();
            // page 0: N=1500, N*=-10, T=5, overload 7, Vdc 24.00 (Q8), DI..DO skipped,
            // V.3, T*=-1, Imt -1.00 (Q8), K=9
            rxd.Update(Reply(Comm.Mode.NML, (5, 0), (6, 0xDC), (7, 0x05), (8, 0xF6), (9, 0xFF), (10, 5),
                (12, 7), (13, 0x00), (14, 0x18), (15, 0xAA), (16, 0xAA), (17, 0xAA), (18, 0xAA),
                (19, 3), (21, 0xFF), (22, 0xFF), (23, 0x00), (24, 0xFF), (25, 9)));
            // Fields appear in a fixed order that differs from their byte order, and each field
            // ends with ", ".
            Assert.Equal("N=1500[r/min], N*=-10[r/min], T=5[%], T*=-1[%], Vdc=24.00[V], Imt(rms)=-1.00[A], " +
                "V.3, 過負荷積算値=7[%], K=9, ", rxd.debug_monitor);

            // pages 250 and 251: twelve AD words, then Warn, Err and the checksum
            var ad = new (int, byte)[] { (5, 250), (6, 0xFF), (7, 0x0F), (22, 0xFF), (23, 0x03),
                (30, 0x03), (32, 0x40), (34, 0xAB), (35, 0x01) };
            rxd.Update(Reply(Comm.Mode.NML, ad));
            // On page 250 the AD words print raw: 0x0FFF is 4095 for Iu and 0x03FF at D+22 is 1023
            // for VR1. Warn 0x03 at D+30 names OV and LV, Err 0x40 at D+32 names MODEL, and the
            // checksum at D+34 prints in hex as 01AB.
            Assert.StartsWith("[P250]:Iu=4095, Iv=0, ", rxd.debug_monitor);
            Assert.Contains("VR1=1023, ", rxd.debug_monitor);
            Assert.EndsWith("Warn=OV, LV, Err=MODEL, Checksum=01AB, ", rxd.debug_monitor);

            ad[0] = (5, 251);
            rxd.Update(Reply(Comm.Mode.NML, ad));
            // On page 251 the same words print scaled. 4095 for Iu and 1023 for VR1 both become
            // 5.00, so each word has its own full scale.
            Assert.StartsWith("[P251]:Iu=5.00, Iv=0.00, ", rxd.debug_monitor);
            Assert.Contains("VR1=5.00, ", rxd.debug_monitor);
        }

        [Fact]
        public void Nml1ReplyGivesPageIndexTwentyValuesAndTheAck()
        {
            var rxd = new Comm.RXD.NML();
            // 0x35 at D+2 splits into page 3 in the high nibble and index 5 in the low one. Bit 0
            // of D+3 sets data_flash_writing. An NML1 reply sets only the parameter
            // acknowledgement.
            rxd.Update(Reply(Comm.Mode.NML1, (2, 0x35), (3, 0x01), (4, 0x34), (5, 0x12), (42, 0xFE), (43, 0xFF)));
            Assert.Equal(3, rxd.prm_page);
            Assert.Equal(5, rxd.prm_index);
            Assert.Equal(0x1234, rxd.recv_param[0]);
            Assert.Equal(-2, rxd.recv_param[19]);
            Assert.True(rxd.data_flash_writing);
            Assert.True(rxd.param_ack_receive);
            Assert.False(rxd.alarm_ack_receive);
        }

        [Fact]
        public void Nml2ReplyMapsRowsAndColumnsAndDropsBadStarts()
        {
            var rxd = new Comm.RXD.NML();
            // D+1 is a 1-based start row, so start 1 fills row 0. Each row takes 8 bytes from D+2:
            // column 0 is D+2, column 3 is D+3, column 4 is D+4, column 1 is D+5 and column 2 is
            // the word at D+6. Row 1 therefore begins at D+10 with 12.
            rxd.Update(Reply(Comm.Mode.NML2, (1, 1), (2, 5), (3, 6), (4, 7), (5, 8), (6, 0xFE), (7, 0xFF), (10, 12)));
            Assert.Equal(new short[] { 5, 8, -2, 6, 7 }, Enumerable.Range(0, 5).Select(c => rxd.recv_err_log[0, c]));
            Assert.Equal(12, rxd.recv_err_log[1, 0]);
            Assert.True(rxd.alarm_ack_receive);

            // Start 6 fills rows 5 to 9; the row at D+2+4*8 = D+34 becomes row 9, and row 5 gets
            // the zero at D+2.
            rxd.Update(Reply(Comm.Mode.NML2, (1, 6), (34, 3)));
            Assert.Equal(3, rxd.recv_err_log[9, 0]);
            Assert.Equal(0, rxd.recv_err_log[5, 0]);

            rxd.alarm_ack_receive = false;
            // Starts 0 and 7 fall outside 1 to 6. Those frames change no rows and leave
            // alarm_ack_receive false.
            rxd.Update(Reply(Comm.Mode.NML2, (1, 0), (2, 9)));
            rxd.Update(Reply(Comm.Mode.NML2, (1, 7), (2, 9)));
            Assert.False(rxd.alarm_ack_receive);
            Assert.Equal(5, rxd.recv_err_log[0, 0]);
            Assert.Equal(3, rxd.recv_err_log[9, 0]);
            Assert.Equal(0, rxd.recv_err_log[6, 0]);
        }

        [Fact]
        public void CbkPrkAndTstIgnoreFramesOfOtherModes()
        {
            Comm.KENSA.KensaMode = Comm.KENSA.MODE.WAIT;
            // The NML1 frame carries values at the offsets these decoders read; all three must
            // leave KensaMode and their fields untouched.
            var other = Reply(Comm.Mode.NML1, (0, 6), (1, 9), (4, 9), (8, 9));
            var cbk = new Comm.RXD.CBK();
            var prk = new Comm.RXD.PRK();
            var tst = new Comm.RXD.TST();
            cbk.Update(other);
            prk.Update(other);
            tst.Update(other);
            Assert.Equal(Comm.KENSA.MODE.WAIT, Comm.KENSA.KensaMode);
            Assert.Equal(0, cbk.output_request1_recv);
            Assert.Equal(0, prk.ctrl_status1);
            Assert.Equal(0, tst.ctrl_status1);

            // Frames of their own mode, with data byte 0 of 4 and 5, set KensaMode to CBK and PRK
            // and take their first field from D+1.
            cbk.Update(Reply(Comm.Mode.CBK, (0, 4), (1, 9)));
            Assert.Equal(Comm.KENSA.MODE.CBK, Comm.KENSA.KensaMode);
            Assert.Equal(9, cbk.output_request1_recv);
            prk.Update(Reply(Comm.Mode.PRK, (0, 5), (1, 9)));
            Assert.Equal(Comm.KENSA.MODE.PRK, Comm.KENSA.KensaMode);
            Assert.Equal(9, prk.ctrl_status1);
        }

        [Fact]
        public void TstReplyOffsetsTemperaturesAndScalesThe15VSupply()
        {
            var tst = new Comm.RXD.TST();
            // Temperatures at D+13 and D+14 are signed bytes plus 50: 0xF6 (-10) gives 40 and 0x0A
            // gives 60. The supply byte at D+16 is scaled, so 255 gives 196 and 128 gives 98.
            tst.Update(Reply(Comm.Mode.TST, (0, 6), (13, 0xF6), (14, 0x0A), (16, 255)));
            Assert.Equal(Comm.KENSA.MODE.TST, Comm.KENSA.KensaMode);
            Assert.Equal(40, tst.hs_temp);
            Assert.Equal(60, tst.cb_temp);
            Assert.Equal(196, tst.v15_voltage);

            tst.Update(Reply(Comm.Mode.TST, (0, 6), (16, 128)));
            Assert.Equal(98, tst.v15_voltage);
        }

        [Fact]
        public void KensaModeNamesKnownModesAndNumbersUnknownOnes()
        {
            Comm.KENSA.KensaMode = Comm.KENSA.MODE.COMMON;
            Assert.Equal("通常", Comm.KENSA.GetKensaMode());
            // A value with no enum name is printed as its number.
            Comm.KENSA.KensaMode = (Comm.KENSA.MODE)9;
            Assert.Equal("9", Comm.KENSA.GetKensaMode());
        }
    }
}
