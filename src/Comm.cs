/*
 * Builds and parses the fixed 50-byte serial frames exchanged with a unit. Each frame holds STX, a
 * sender byte, a two-byte mode, 44 data bytes, ETX and an XOR check byte. The TXD classes fill a
 * caller's buffer in place, take the sender byte from the static From chosen by SetFrom, and close
 * each frame by writing ETX and then BCC from CalcBCC. The RXD classes take a whole received frame
 * and ignore it unless its two mode bytes match one of their Mode values; otherwise they copy
 * little-endian fields into public members through GetUI16 and GetSI16. The NML branch of RXD.NML
 * and the other RXD handlers also store the unit's state byte in the shared static
 * KENSA.KensaMode, which GetKensaMode turns into a display label.
 */
using System;
using System.Linq;

namespace PCtool
{
    class Comm
    {
        /// <summary>
        /// A frame is 50 bytes, indices 0 to 49, and BCC at index 49 is the last byte. Builders
        /// write up to index 49 and parsers read up to DATA + 43, so any buffer passed in must hold
        /// at least this many bytes.
        /// </summary>
        public const int RtxLength = 50;
        public const byte KensaTimer = 255;

        /// <summary>
        /// Each value is split across two frame bytes: the low byte goes at MODE_L (index 2) and
        /// the high byte at MODE_H (index 3). For example, NML1 = 0x3031 puts 0x31 at index 2 and
        /// 0x30 at index 3. Receive handlers compare both bytes, and send builders write both.
        /// </summary>
        public enum Mode : ushort
        {
            NML = 0x3030,
            NML1 = 0x3031,
            NML2 = 0x3032,
            CBK = 0x3630,
            PRK = 0x3730,
            TST = 0x3830,
            EX = 0x4558,
            CB = 0x4342,
            PR = 0x5052,
            TS = 0x5453
         }

        /// <summary>
        /// Frame delimiters for index 0 and index 48, and the sender codes that can go at index 1.
        /// </summary>
        public static class RtxData
        {
            public const byte STX = 0x02;
            public const byte ETX = 0x03;
            public const byte FROM_D = (byte)'D';
            public const byte FROM_OP = (byte)'O';
            public const byte FROM_PC = (byte)'P';
            public const byte FROM_K = (byte)'K';
        }

        /// <summary>
        /// Static, so it is shared by every TXD builder in the process. It stays 'K' until SetFrom
        /// picks another code.
        /// </summary>
        static byte From = RtxData.FROM_K;

        /// <summary>
        /// Index 1 selects 'O' and 2 selects 'P'. Index 0 and every other value, including
        /// negatives, select 'K'. The method is an instance method but writes the static From, so
        /// the choice applies to all frames built afterwards by any builder.
        /// </summary>
        public void SetFrom(int from_index)
        {
            switch(from_index)
            {
                case 0:
                default: From = RtxData.FROM_K; break;
                case 1: From = RtxData.FROM_OP; break;
                case 2: From = RtxData.FROM_PC; break;
            }
        }

        //index
        public enum RtxPointer
        {
            /// <summary>
            /// Offsets are STX 0, FROM 1, MODE_L 2, MODE_H 3, data area 4 through 47 (44 bytes),
            /// ETX 48 and BCC 49. Handlers address payload bytes as DATA + n, so DATA + 43 is the
            /// last payload byte.
            /// </summary>
            STX = 0,
            FROM,
            MODE_L,
            MODE_H,
            DATA,
            ETX = 48,
            BCC,
        }

        // ----------------------------------------------------------------------------
        // 内部関数
        public static byte CalcBCC(byte[] Data)
        {
            // The loop bound is BCC - STX = 49, so bytes 0 through 48 are XORed together. STX,
            // FROM, both mode bytes, the data and ETX all count, and the BCC byte itself does not.
            // ETX must already be in place before the call. Example: a frame whose only nonzero
            // bytes are STX 0x02 and ETX 0x03 gives 0x01.
            int i;
            int sum = 0;

            for (i = 0; i < (int)(RtxPointer.BCC - RtxPointer.STX); i++)
            {
                sum ^= Data[i];
            }
            return (byte)(sum);
        }

        // ----------------------------------------------------------------------------
        // データ取得
        // ----------------------------------------------------------------------------
        // unsigned long型
        public static uint GetUI4(byte[] value)
        {
            // Reads a little-endian 32-bit value from the first four bytes, always at offset 0.
            // Example: {0x78, 0x56, 0x34, 0x12} gives 0x12345678.
            return ((uint)value[3] << 24) + ((uint)value[2] << 16) + ((uint)value[1] << 8) + ((uint)value[0]);
        }
        public static int GetSI4(byte[] value)
        {
            // Shifting value[3] by 24 lands in the sign bit of an int, so a top byte of 0x80 or
            // more gives a negative result. Example: four 0xFF bytes give -16777216 + 16777215 =
            // -1.
            return ((int)value[3] << 24) + ((int)value[2] << 16) + ((int)value[1] << 8) + ((int)value[0]);
        }

        // ----------------------------------------------------------------------------
        // 16ビット分取得
        // ----------------------------------------------------------------------------
        public static ushort GetUI16(byte[] value, int index)
        {
            // Little-endian: the byte at index is the low byte and index + 1 is the high byte.
            // Example: 0x34, 0x12 gives 0x1234. Both index and index + 1 must be inside the array.
            return (ushort)(((ushort)value[index + 1] << 8) + (ushort)value[index + 0]);
        }
        public static short GetSI16(byte[] value, int index)
        {
            // The operands are promoted to int, so the sum lies between 0 and 65535; the final
            // cast to short wraps it into the signed range. Example: 0x18, 0xFC gives 0xFC18,
            // which is -1000.
            return (short)(((short)value[index + 1] << 8) + (short)value[index + 0]);
        }

        // ----------------------------------------------------------------------------
        // 8ビット分取得
        // ----------------------------------------------------------------------------
        private static byte GetLL(uint value)
        {
            // The four extractors shift the value right by 0, 8, 16 or 24 bits and keep the low 8
            // bits. Builders and handlers use them to split Mode values and 16-bit parameters into
            // frame bytes.
            return (byte)value;
        }
        private static byte GetLH(uint value)
        {
            return (byte)(value >> 8);
        }
        private static byte GetHL(uint value)
        {
            return (byte)(value >> 16);
        }
        private static byte GetHH(uint value)
        {
            return (byte)(value >> 24);
        }

        // ----------------------------------------------------------------------------
        // ユニットの状態
        public static class KENSA
        {
            /// <summary>
            /// Members are numbered 0 to 6 in declaration order. A received DATA+0 byte is cast
            /// directly to this type, so a byte of 2 becomes COMMON.
            /// </summary>
            public enum MODE
            {
                NONE,//0 //未受信
                INITIAL,     //初期化
                COMMON,      //通常
                WAIT,        //待機
                CBK,         //基板検査
                PRK,         //製品検査
                TST          //評価モード
            }

            /// <summary>
            /// Static and shared. Every RXD handler that stores a state byte writes it here, so the
            /// most recent matching frame wins. It stays NONE until the first such frame arrives.
            /// </summary>
            public static MODE KensaMode = MODE.NONE;
            /// <summary>
            /// Labels follow the MODE declaration order, so a mode's numeric value is its index in
            /// this table.
            /// </summary>
            private static String[] KensaModeTbl =
            {"未受信","初期化", "通常", "待機", "基板検査", "製品検査", "評価モード" };

            public static String GetKensaMode()
            {
                int mode_index = (int)KensaMode;
                // A state byte of 7 or more has no label. The enum's ToString is used instead, and
                // for an undefined value it returns the number, for example "9".
                if (mode_index < 0 || mode_index >= KensaModeTbl.Length) return KensaMode.ToString();
                return KensaModeTbl[mode_index];
            }
        }

        // ----------------------------------------------------------------------------
        // 受信データ
        public class RXD
        {
            // ----------------------------------------------------------------------------
            // 受信NML
            public class NML
            {
                /// <summary>
                /// Each frame type refreshes only its own fields. Fields that belong to other NML
                /// variants keep the values from earlier frames.
                /// </summary>
                public byte model;
                public byte current;
                public byte prm_version;
                public byte soft_version_L;
                public byte soft_version_H;
                public bool data_flash_writing;
                public bool drive;
                public bool alarm;
                public bool password_ok;
                public byte prm_page;
                public byte prm_index;
                /// <summary>
                /// This class only ever sets the three flags err_log_init_req, param_ack_receive
                /// and alarm_ack_receive to true. A reader that wants to notice the next reply has
                /// to clear them itself.
                /// </summary>
                public bool err_log_init_req;
                public bool param_ack_receive;
                public bool param_ack_checked;
                public bool alarm_ack_receive;

                /// <summary>
                /// Slots of the page-0 text table; COUNT is 13, which matches the new string[13] in
                /// MakeMonitor. The DI through DO_FCT slots are skipped by byte count and never
                /// filled.
                /// </summary>
                private enum MON_P0_IDX//モニタ変数読み出しP0用インデックス
                {
                    SPEED = 0,
                    SPD_TGT,
                    TRQ,
                    OVL,
                    VDC,
                    DI,
                    DI_FCT,
                    DO,
                    DO_FCT,
                    VER,
                    TRQ_TGT,
                    IMT,
                    MTK,
                    COUNT
                }
                /// <summary>
                /// Slots for pages 250 and 251. The declaration order is also the order in which
                /// the texts are concatenated.
                /// </summary>
                private enum MON_P250_IDX//モニタ変数読み出しP250用インデックス
                {
                    AD_IU = 0,
                    AD_IV,
                    AD_IW,
                    AD_HS,
                    AD_VDC,
                    AD_15V,
                    AD_AIN,
                    AD_CB,
                    AD_VR1,
                    AD_VR2,
                    AD_VR3,
                    AD_VR4,
                    WARN,
                    ERR,
                    CHECKSUM,
                    COUNT
                }

                /// <summary>
                /// recv_param holds 20 entries, which exactly fill DATA+4 through DATA+43 of an
                /// NML1 frame. recv_err_log is 10 rows by 5 columns, and one NML2 frame writes five
                /// consecutive rows.
                /// </summary>
                public short[] recv_param = new short[20];      //パラメータ読出し応答
                public short[,] recv_err_log = new short[10, 5];    //警報履歴読出し応答値
                /// <summary>
                /// Replaced as a whole on each NML frame by MakeMonitor.
                /// </summary>
                public String debug_monitor = "";               //モニタ変数表示文字列

                /// <summary>
                /// Branches on the two mode bytes to NML, NML1 or NML2. A frame of any other mode
                /// changes nothing.
                /// </summary>
                public void  Update(byte[] Rxd)
                {
                    /*受信NML(モードNML)・・・現在パラメータ番号のみ順送り監視*/
                    if ((Rxd[(int)RtxPointer.MODE_L] == (GetLL((ushort)Mode.NML))
                    && (Rxd[(int)RtxPointer.MODE_H] == (GetLH((ushort)Mode.NML))
                       )))
                    {
                        //unit動作モード
                        KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                        // system
                        model = Rxd[(int)RtxPointer.DATA + 1];
                        current = Rxd[(int)RtxPointer.DATA + 2];
                        prm_version = Rxd[(int)RtxPointer.DATA + 3];
                        // DATA+5 is the monitor page byte. The software version is refreshed only
                        // when that page is 0; on pages 250 and 251 the previous version is kept.
                        if (Rxd[(int)RtxPointer.DATA + 5] == 0)
                        {
                            soft_version_L = Rxd[(int)RtxPointer.DATA + 21];
                            soft_version_H = Rxd[(int)RtxPointer.DATA + 22];
                        }
                        //status
                        drive = ((Rxd[(int)RtxPointer.DATA + 4]) & 0x01) != 0 ? true : (false);
                        // Status byte DATA+4 is decoded by bit: bit 0 drive, bit 3 alarm, bit 6
                        // password_ok, bit 7 data_flash_writing. Example: 0x41 sets drive and
                        // password_ok and clears the other two.
                        alarm = ((Rxd[(int)RtxPointer.DATA + 4]) & 0x08) != 0 ? true : (false);
                        password_ok = ((Rxd[(int)RtxPointer.DATA + 4]) & 0x40) != 0 ? true : (false);
                        data_flash_writing = ((Rxd[(int)RtxPointer.DATA + 4]) & 0x80) != 0 ? true : (false);
                        // Set on every NML frame, with no condition attached.
                        err_log_init_req = true;

                        // Passes the index of the page byte. MakeMonitor reads the page number
                        // there and decodes the bytes that follow it.
                        MakeMonitor(Rxd, (int)RtxPointer.DATA + 5);
                    }
                    /*受信NML1・・・全パラメータ*/
                    else if ((Rxd[(int)RtxPointer.MODE_L] == (GetLL((ushort)Mode.NML1))
                           && (Rxd[(int)RtxPointer.MODE_H] == (GetLH((ushort)Mode.NML1))
                       )))
                    {
                        // The page is the high nibble and the index is the low nibble. Example:
                        // 0x25 gives page 2, index 5. TXD.NML packs the two values the same way.
                        prm_page = (byte)((Rxd[(int)RtxPointer.DATA + 2] >> 4) & 0x0F);
                        prm_index = (byte)((Rxd[(int)RtxPointer.DATA + 2] >> 0) & 0x0F);
                        // Reads 20 signed little-endian words starting at DATA+4. The last one, i
                        // = 19, is at DATA+42 and DATA+43, just before ETX.
                        for (int i = 0; i < recv_param.Length; i++)
                        {
                            recv_param[i] = GetSI16(Rxd, (int)RtxPointer.DATA + 4 + (i * 2));
                        }
                        // In NML1 the flash-writing flag is bit 0 of DATA+3, not bit 7 of DATA+4
                        // as in NML, yet both write the same field.
                        data_flash_writing = (Rxd[(int)RtxPointer.DATA + 3] & 0x01) != 0 ? true : (false);

                        // Set only after all parameters have been copied, so a reader seeing true
                        // finds the array complete.
                        param_ack_receive = true;
                    }
                    /*受信NML2・・・警報履歴データ*/
                    else if ((Rxd[(int)RtxPointer.MODE_L] == (GetLL((ushort)Mode.NML2))
                         && (Rxd[(int)RtxPointer.MODE_H] == (GetLH((ushort)Mode.NML2))
                     )))
                    {
                        // The log position is 1-based. A value of 0 returns at once, and
                        // alarm_ack_receive is then left untouched.
                        int log_index = Rxd[(int)RtxPointer.DATA + 1];
                        if (log_index == 0) return;
                        log_index--;
                        // After the decrement, all five rows must fit in 10, so received values 1
                        // through 6 are accepted. For example, 6 writes rows 5 to 9; 7 would need
                        // rows 6 to 10, since 6 + 5 = 11 > 10, so the frame is dropped.
                        if (log_index + 5 > recv_err_log.GetLength(0)) return;
                        // Entries start at DATA+2 and are 8 bytes apart; the last, i = 4, starts
                        // at DATA+34. Only the first six bytes of each entry are read. Entry byte
                        // 0 goes to column 0, byte 1 to column 3, byte 2 to column 4, byte 3 to
                        // column 1, and bytes 4 and 5 as a signed word to column 2.
                        for (int i = 0; i < 5; i++)
                        {
                            recv_err_log[log_index+i, 0] = Rxd[(int)RtxPointer.DATA + 2 + (i * 8)];
                            recv_err_log[log_index + i, 3] = Rxd[(int)RtxPointer.DATA + 3 + (i * 8)];
                            recv_err_log[log_index + i, 4] = Rxd[(int)RtxPointer.DATA + 4 + (i * 8)];
                            recv_err_log[log_index + i, 1] = Rxd[(int)RtxPointer.DATA + 5 + (i * 8)];
                            recv_err_log[log_index + i, 2] = GetSI16(Rxd, (int)RtxPointer.DATA + 6 + (i * 8));
                        }
                        // Set only after all five rows have been written.
                        alarm_ack_receive = true;
                    }
                }

                /// <summary>
                /// idx points at the page byte. The page is read first and then idx advances
                /// through the fields. The only output is debug_monitor.
                /// </summary>
                private void MakeMonitor(byte[] Rxd, int idx)
                {
                    string[] str_tbl;
                    decimal val;
                    string msg = "";
                    byte page_no = Rxd[idx];
                    idx++;
                    switch (page_no)
                    {
                        // default shares the page-0 layout, so any page number other than 250 or
                        // 251 is decoded as page 0.
                        case 0:
                        default:
                            str_tbl = new string[13];
                            // Page 0 uses 21 bytes after the page byte: speed at DATA+6, target
                            // speed at +8, torque at +10, overload at +12, Vdc at +13, version at
                            // +19, torque target at +21, current at +23 and K at +25.
                            val = GetUI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P0_IDX.SPEED] = "N=" + val.ToString() + "[r/min], ";
                            val = GetSI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P0_IDX.SPD_TGT] = "N*=" + val.ToString() + "[r/min], ";
                            val = GetSI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P0_IDX.TRQ] = "T=" + val.ToString() + "[%], ";
                            val = Rxd[idx]; idx++;
                            str_tbl[(int)MON_P0_IDX.OVL] = "過負荷積算値=" + val.ToString() + "[%], ";
                            // Vdc is Q8, meaning raw divided by 256; decimal division keeps the
                            // fraction. Example: raw 0x6400 = 25600 gives "100.00".
                            val = (decimal)GetUI16(Rxd, idx) / 256; idx += 2;
                            str_tbl[(int)MON_P0_IDX.VDC] = "Vdc=" + val.ToString("0.00") + "[V], ";
                            // DO_FCT (8) - DI (5) + 1 = 4 bytes are skipped, one byte each for the
                            // DI, DI_FCT, DO and DO_FCT slots. Those slots stay null and are not
                            // added to the message.
                            idx += (int)MON_P0_IDX.DO_FCT - (int)MON_P0_IDX.DI + 1;/*DIを飛ばしている*/
                            val = GetUI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P0_IDX.VER] = "V." + val.ToString() + ", ";
                            val = GetSI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P0_IDX.TRQ_TGT] = "T*=" + val.ToString() + "[%], ";
                            // A signed Q8 value. Example: 0xFF00 reads as -256, which shows as
                            // "-1.00".
                            val = (decimal)GetSI16(Rxd, idx) / 256; idx += 2;
                            str_tbl[(int)MON_P0_IDX.IMT] = "Imt(rms)=" + val.ToString("0.00") + "[A], ";
                            val = GetUI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P0_IDX.MTK] = "K=" + val.ToString() + ", ";
                            // The output order differs from the read order: speed, target, torque,
                            // torque target, Vdc, current, version, overload, K. Each piece ends
                            // in ", ", and page 0 has no prefix.
                            msg += str_tbl[(int)MON_P0_IDX.SPEED];
                            msg += str_tbl[(int)MON_P0_IDX.SPD_TGT];
                            msg += str_tbl[(int)MON_P0_IDX.TRQ];
                            msg += str_tbl[(int)MON_P0_IDX.TRQ_TGT];
                            msg += str_tbl[(int)MON_P0_IDX.VDC];
                            msg += str_tbl[(int)MON_P0_IDX.IMT];
                            msg += str_tbl[(int)MON_P0_IDX.VER];
                            msg += str_tbl[(int)MON_P0_IDX.OVL];
                            msg += str_tbl[(int)MON_P0_IDX.MTK];
                          break;
                        case 250:
                        case 251:
                            str_tbl = new string[(int)MON_P250_IDX.COUNT];
                            decimal gain;
                            decimal gain_v;
                            string disp_format;
                            // Page 250 shows raw counts with a gain of 1 and default formatting.
                            // Page 251 scales them and prints two decimals.
                            if (page_no == 250)
                            {
                                msg = "[P250]:";
                                gain = 1;
                                gain_v = 1;
                                disp_format = "";
                            }
                            else//P251
                            {
                                msg = "[P251]:";
                                // Page 251 examples: a raw 2048 on a current channel gives 2048 ×
                                // 5/4095 ≈ 2.5006, printed as "2.50". The VR channels use 1023 as
                                // full scale, so a raw 1023 gives "5.00".
                                gain = 5m / 4095m;
                                gain_v = 5m / 1023m;
                                disp_format = "0.00";
                            }
                            // Twelve unsigned ADC words are followed by the warning, error and
                            // checksum words, 30 bytes in all, from DATA+6 to DATA+35.
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_IU] = "Iu=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_IV] = "Iv=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_IW] = "Iw=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_HS] = "HS=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_VDC] = "VDC=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_15V] = "15V=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_AIN] = "Ain=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_CB] = "空き=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain_v; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_VR1] = "VR1=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain_v; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_VR2] = "VR2=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain_v; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_VR3] = "VR3=" + val.ToString(disp_format) + ", ";
                            val = GetUI16(Rxd, idx) * gain_v; idx += 2;
                            str_tbl[(int)MON_P250_IDX.AD_VR4] = "VR4=" + val.ToString(disp_format) + ", ";
                            // Both flag words are decoded with PRK's enums, not TST's, whose bit
                            // layouts differ. ToString on a [Flags] value lists the set names, for
                            // example 0x0009 gives "OV, OC". A value with unnamed bits, such as -1
                            // from the signed read, prints as a number.
                            PRK.WARNING warning = (PRK.WARNING)GetSI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P250_IDX.WARN] = "Warn=" + warning.ToString() + ", ";
                            PRK.ERROR error = (PRK.ERROR)GetSI16(Rxd, idx); idx += 2;
                            str_tbl[(int)MON_P250_IDX.ERR] = "Err=" + error.ToString() + ", ";
                            val = GetUI16(Rxd, idx);
                            // The decimal is cast to int and printed as four uppercase hex digits.
                            // Example: 4660 gives "1234".
                            str_tbl[(int)MON_P250_IDX.CHECKSUM] = "Checksum=" + ((int)val).ToString("X4") + ", ";
                            idx += 2;
                            // All 15 slots are appended after the "[P250]:" or "[P251]:" prefix in
                            // enum order.
                            for (int i = 0; i < str_tbl.Length; i++)
                            {
                                msg +=  str_tbl[i];
                            }
                            break;
                    }
                    debug_monitor = msg;
                }

            }

            // ----------------------------------------------------------------------------
            // 受信CBK
            public class CBK
            {
                /// <summary>
                /// Only CBK frames fill these fields. The three output_request bytes and the three
                /// input_status bytes come from DATA+1 through DATA+6.
                /// </summary>
                public byte output_request1_recv;
                public byte output_request2_recv;
                public byte output_request3_recv;
                public byte input_status1;
                public byte input_status2;
                public byte input_status3;
                public ushort pls_frq_0d01kHz;   // パルス周波数[0.01kHz]
                public ushort pls_duty_q12;      // パルスDUTY[Q12]
                public ushort ucur_ad;
                public ushort vcur_ad;
                public ushort wcur_ad;
                public ushort hs_ad;
                public ushort vdc_ad;
                public ushort dc15v_ad;
                public ushort ain_ad;
                public ushort reserve_ad;        // 未定義
                public ushort trm1_ad;
                public ushort trm2_ad;
                public ushort trm3_ad;
                public ushort trm4_ad;

                public void Update(byte[] Rxd)
                {
                    // Both mode bytes must equal those of Mode.CBK; any other frame leaves every
                    // field unchanged.
                    if ((Rxd[(int)RtxPointer.MODE_L] != (GetLL((ushort)Mode.CBK))) || (Rxd[(int)RtxPointer.MODE_H] != (GetLH((ushort)Mode.CBK)))) return;

                    KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                    output_request1_recv = Rxd[(int)RtxPointer.DATA + 1];
                    output_request2_recv = Rxd[(int)RtxPointer.DATA + 2];
                    output_request3_recv = Rxd[(int)RtxPointer.DATA + 3];
                    input_status1 = Rxd[(int)RtxPointer.DATA + 4];
                    input_status2 = Rxd[(int)RtxPointer.DATA + 5];
                    input_status3 = Rxd[(int)RtxPointer.DATA + 6];
                    // Frequency is in 0.01 kHz units, so 1500 means 15.00 kHz. Duty is Q12, so
                    // 2048 means 0.5 of 4096.
                    pls_frq_0d01kHz = GetUI16(Rxd, (int)RtxPointer.DATA + 7);
                    pls_duty_q12 = GetUI16(Rxd, (int)RtxPointer.DATA + 9);
                    // Twelve ADC words follow each other without gaps, from ucur_ad at DATA+11 to
                    // trm4_ad at DATA+33 and DATA+34.
                    ucur_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 11);
                    vcur_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 13);
                    wcur_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 15);
                    hs_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 17);
                    vdc_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 19);
                    dc15v_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 21);
                    ain_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 23);
                    reserve_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 25);
                    trm1_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 27);
                    trm2_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 29);
                    trm3_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 31);
                    trm4_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 33);
                }
            }

            // ----------------------------------------------------------------------------
            // 受信PRK
            public class PRK
            {
                /// <summary>
                /// Only PRK frames fill these fields; bytes DATA+2 through DATA+5 are not read.
                /// </summary>
                public byte ctrl_status1;
                public ushort speed_rpm;      // 速度 [r/min]
                public ushort vdc_q8;         // 直流母線電圧 [Q8]
                public ushort motor_current_q8;  // モータ電流 [Q8]
                public byte voltage_select;
                public byte current_select;
                public short hs_temp;    // 素子温度(-40～+100) [℃]
                public ushort v15_ad;         // 15V電源ADC値

                //受信エラーフラグ;1以上でエラー                
                [Flags]
                public enum WARNING
                {
                    /// <summary>
                    /// PRK.Update does not read these flag enums. RXD.NML.MakeMonitor casts its
                    /// page 250 and 251 warning and error words to them for display.
                    /// </summary>
                    OV = 0x001,      //過電圧
                    LV = 0x002,      //低電圧
                    OVS = 0x004,      //過速度
                    OC = 0x008,      //過電流
                    OC_HW = 0x010,      //過電流(HW)
                    OVL = 0x020,      //過負荷
                    HS = 0x040,      //素子温度
                    COM = 0x080,      //通信断
                }

                //受信警報フラグ;1以上で警報
                [Flags]
                public enum ERROR
                {
                    /// <summary>
                    /// The bit layout differs from TST.ERROR, which shares the name but is a
                    /// separate type.
                    /// </summary>
                    CS = 0x0001,      //外部電流センサ断
                    OV15 = 0x0002,      //15V電源過電圧
                    HS = 0x0004,      //素子温度異常
                    CT = 0x0008,      //外部CT異常
                    CPU = 0x0010,        //RX610異常
                    DF = 0x0020,      //データフラッシュ関連異常
                    MODEL = 0x0040,       //機種設定関連エラー
                }

                public void Update(byte[] Rxd)
                {
                    // Both mode bytes must equal those of Mode.PRK; any other frame leaves every
                    // field unchanged.
                    if ((Rxd[(int)RtxPointer.MODE_L] != (GetLL((ushort)Mode.PRK))) || (Rxd[(int)RtxPointer.MODE_H] != (GetLH((ushort)Mode.PRK)))) return;

                    //unit動作モード
                    KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                    ctrl_status1 = Rxd[(int)RtxPointer.DATA + 1];
                    voltage_select = Rxd[(int)RtxPointer.DATA + 6];
                    current_select = Rxd[(int)RtxPointer.DATA + 7];
                    // vdc_q8 and motor_current_q8 are stored raw in Q8; dividing by 256 gives the
                    // value, for example 0x0C80 = 3200 gives 12.5.
                    speed_rpm = GetUI16(Rxd, (int)RtxPointer.DATA + 8);
                    vdc_q8 = GetUI16(Rxd, (int)RtxPointer.DATA + 10);
                    motor_current_q8 = GetUI16(Rxd, (int)RtxPointer.DATA + 12);
                    // Here the temperature is a full signed 16-bit word, unlike TST, which derives
                    // it from one byte plus 50.
                    hs_temp = GetSI16(Rxd, (int)RtxPointer.DATA + 14);
                    v15_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 16);
                }
            }
        
            // ----------------------------------------------------------------------------
            // 受信TST
            public class TST
            {
                /// <summary>
                /// Only TST frames fill these fields. Units in the field comments apply after the
                /// conversions done in Update.
                /// </summary>
                public byte ctrl_status1;
                public byte ctrl_status2;
                public byte input_status1;
                public ushort speed_rpm;      // 速度 [r/min]
                public ushort vdc_q8;         // 直流母線電圧 [Q8]
                public ushort motor_current_q8;  // モータ電流 [Q8]
                public byte voltage_select;
                public byte current_select;
                public byte motor_select;
                public short hs_temp;    // 素子温度(-40～+100) [℃]
                public short cb_temp;    // 基板温度(-40～+100) [℃]
                public ushort load_rate;       // 負荷率(過負荷演算) [%]
                public byte v15_voltage;        // 15V電源 [V]
                public short iq_mon;          // iqの実測値 [Q8]
                public short id_mon;          // idの実測値 [Q8]

                public WARNING warning; // 警告フラグ
                public ERROR error;   // 警報フラグ

                public ushort voltage_utilization_rate_0d1par;	//電圧利用率[0.1%]
                public ushort pls_frq_0d01kHz;   // パルス周波数[0.01kHz]
                public ushort pls_duty_q10;      // PWM指令[Q10]
                public ushort ain_ad;            // 外部制御信号
                public ushort trm1_ad;
                public ushort trm2_ad;
                public ushort trm3_ad;
                public ushort trm4_ad;

                //受信警報フラグ;1以上で異常
                [Flags]
                public enum ERROR
                {
                    /// <summary>
                    /// These bit values belong to TST only; PRK.ERROR assigns different meanings to
                    /// the same bits.
                    /// </summary>
                    HS = 0x0001,
                    CB = 0x0002,
                    MODEL = 0x0080,
                }

                //受信警告フラグ;1以上で異常
                [Flags]
                public enum WARNING
                {
                    /// <summary>
                    /// The TST warning word has nine named bits, from 0x0001 up to 0x0100, laid out
                    /// differently from PRK.WARNING.
                    /// </summary>
                    HS = 0x0001,      //素子温度Trip
                    CB = 0x0002,      //基板温度Trip
                    OC = 0x0004,      //過電流
                    OV = 0x0008,      //過電圧
                    LV = 0x0010,      //低電圧
                    OVS = 0x0020,     //過速度
                    OV15 = 0x0040,     //15V電源
                    CS = 0x0080,      //外部電流センサ断
                    HW = 0x0100,      //過電流(HW)
                }

                public void Update(byte[] Rxd)
                {
                    // Both mode bytes must equal those of Mode.TST; any other frame leaves every
                    // field unchanged.
                    if ((Rxd[(int)RtxPointer.MODE_L] != (GetLL((ushort)Mode.TST))) || (Rxd[(int)RtxPointer.MODE_H] != (GetLH((ushort)Mode.TST)))) return;

                    KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                    ctrl_status1 = Rxd[(int)RtxPointer.DATA + 1];
                    ctrl_status2 = Rxd[(int)RtxPointer.DATA + 2];
                    input_status1 = Rxd[(int)RtxPointer.DATA + 3];
                    speed_rpm = GetUI16(Rxd, (int)RtxPointer.DATA + 4);
                    vdc_q8 = GetUI16(Rxd, (int)RtxPointer.DATA + 6);
                    motor_current_q8 = GetUI16(Rxd, (int)RtxPointer.DATA + 8);
                    voltage_select = Rxd[(int)RtxPointer.DATA + 10];       // 直流母線電圧
                    current_select = Rxd[(int)RtxPointer.DATA + 11];       // モータ電流
                    motor_select = Rxd[(int)RtxPointer.DATA + 12];       // モータ仕様
                    // The byte is read as signed, and 50 is added to it. Example: 0xF6 (-10) gives
                    // 40.
                    hs_temp = (short)((sbyte)Rxd[(int)RtxPointer.DATA + 13] + 50);  // 仕様に従い温度へ変換
                    // Uses the same signed-byte-plus-50 conversion as hs_temp, read from DATA+14.
                    cb_temp = (short)((sbyte)Rxd[(int)RtxPointer.DATA + 14] + 50);
                    // A single byte, so load_rate can only hold 0 to 255.
                    load_rate = Rxd[(int)RtxPointer.DATA + 15];    // 負荷率
                    // The product is a double, and the cast to byte truncates it. Examples: 255
                    // gives 196.88, stored as 196; 130 gives about 100.37, stored as 100.
                    v15_voltage = (byte)(Rxd[(int)RtxPointer.DATA + 16] * (196.88 / 255.0));// 15V電源(IC電源)[V(判定基準)] 判定値から電源値に戻してます
                    // Both words are read unsigned and cast to the flag enums. Bits with no name
                    // are kept in the value.
                    warning = (WARNING)GetUI16(Rxd, (int)RtxPointer.DATA + 17);
                    error = (ERROR)GetUI16(Rxd, (int)RtxPointer.DATA + 19);
                    // The word fields run through DATA+36. DATA+37 to DATA+39 are not read before
                    // the current monitors.
                    pls_frq_0d01kHz = GetUI16(Rxd, (int)RtxPointer.DATA + 21);
                    pls_duty_q10 = GetUI16(Rxd, (int)RtxPointer.DATA + 23);
                    voltage_utilization_rate_0d1par = GetUI16(Rxd, (int)RtxPointer.DATA + 25);  //電圧利用率
                    ain_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 27);
                    trm1_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 29);
                    trm2_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 31);
                    trm3_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 33);
                    trm4_ad = GetUI16(Rxd, (int)RtxPointer.DATA + 35);

                    // iq and id are signed Q8. Example: 0x0180 = 384 means 1.5.
                    iq_mon = GetSI16(Rxd, (int)RtxPointer.DATA + 40);
                    id_mon = GetSI16(Rxd, (int)RtxPointer.DATA + 42);
                }
            }

            // ----------------------------------------------------------------------------
            // 受信EX
            public class EX
            {
                public void Update(byte[] Rxd)
                {
                    // Only the unit state byte is taken from an EX frame; the rest of the payload
                    // is not read.
                    if ((Rxd[(int)RtxPointer.MODE_L] != (GetLL((ushort)Mode.EX))) || (Rxd[(int)RtxPointer.MODE_H] != (GetLH((ushort)Mode.EX)))) return;
                    //unit動作モード
                    KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                }
            }

            // ----------------------------------------------------------------------------
            // 受信CB
            public class CB
            {
                public void Update(byte[] Rxd)
                {
                    // Like EX, a CB frame updates only KENSA.KensaMode.
                    if ((Rxd[(int)RtxPointer.MODE_L] != (GetLL((ushort)Mode.CB))) || (Rxd[(int)RtxPointer.MODE_H] != (GetLH((ushort)Mode.CB)))) return;
                    //unit動作モード
                    KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                }
            }

            // ----------------------------------------------------------------------------
            // 受信PR
            public class PR
            {
                public void Update(byte[] Rxd)
                {
                    // Like EX, a PR frame updates only KENSA.KensaMode.
                    if ((Rxd[(int)RtxPointer.MODE_L] != (GetLL((ushort)Mode.PR))) || (Rxd[(int)RtxPointer.MODE_H] != (GetLH((ushort)Mode.PR)))) return;
                    //unit動作モード
                    KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                }
            }
        
            // ----------------------------------------------------------------------------
            // 受信TS
            public class TS
            {
                public void Update(byte[] Rxd)
                {
                    // Like EX, a TS frame updates only KENSA.KensaMode.
                    if ((Rxd[(int)RtxPointer.MODE_L] != (GetLL((ushort)Mode.TS))) || (Rxd[(int)RtxPointer.MODE_H] != (GetLH((ushort)Mode.TS)))) return;
                    //unit動作モード
                    KENSA.KensaMode = (KENSA.MODE)(Rxd[(int)RtxPointer.DATA + 0] << 0);
                }
            }
        }

        // ----------------------------------------------------------------------------
        // 送信TXD

        public class TXD
        {
            // ----------------------------------------------------------------------------
            // 送信NML
            public class NML
            {
                /// <summary>
                /// The caller sets these fields before calling GetTxd; the builder only reads them,
                /// except that it may reset monitor_page_index.
                /// </summary>
                public byte prm_page;
                public byte prm_index;
                public bool prm_set_request;
                public bool prm_write_request;
                public bool df_write_request;
                /// <summary>
                /// The selectable monitor pages, chosen by monitor_page_index. They match the 0 and
                /// 250/251 branches in RXD.NML.MakeMonitor.
                /// </summary>
                private byte[] monitor_page_tbl = {0,250,251};
                public bool password;
                public byte alarm_no;
                public byte monitor_page_index;
                public short[] send_param = new short[20];      //パラメータ

                /// <summary>
                /// Fills Txd in place, so the buffer needs at least 50 bytes. The header goes
                /// first, then the body for the chosen mode, and finally ETX and BCC.
                /// </summary>
                public void GetTxd(byte[] Txd, Mode mode)
                {
                    Txd[(int)RtxPointer.STX] = RtxData.STX;
                    Txd[(int)RtxPointer.FROM] = From;

                    switch (mode)
                    {
                        // An undefined mode only logs to the console. The mode and data bytes keep
                        // whatever the buffer held, but ETX and BCC are still written.
                        default:
                            Console.WriteLine("NML:未定義のモード");
                            break;
                        case Mode.NML://NML仕様
                            Txd[(int)RtxPointer.MODE_L] = GetLL((ushort)Mode.NML);
                            Txd[(int)RtxPointer.MODE_H] = GetLH((ushort)Mode.NML);
                            Txd[(int)RtxPointer.DATA+0] = 0;
                            Txd[(int)RtxPointer.DATA + 1] = 0;
                            Txd[(int)RtxPointer.DATA + 2] = 0;
                            // Bit 7 carries df_write_request and bit 6 carries password; both true
                            // gives 0xC0.
                            Txd[(int)RtxPointer.DATA + 3] = (byte)((df_write_request == true ? 0x80 : 0x00) | (password == true ? (0x40) : (0x00)));
                            Txd[(int)RtxPointer.DATA + 4] = 0;
                            // An index of 3 or more is reset to 0 and the reset stays in the
                            // field. Example: index 1 sends page 250, and index 3 becomes 0 and
                            // sends page 0.
                            if (monitor_page_index >= monitor_page_tbl.Count()) monitor_page_index = 0;
                            Txd[(int)RtxPointer.DATA + 5] = monitor_page_tbl[monitor_page_index];
                            // Clears DATA+6 through DATA+47 so that bytes left from an earlier
                            // frame in a reused buffer do not enter the frame or its BCC.
                            for (int i = (int)RtxPointer.DATA + 6; i < (int)RtxPointer.ETX; i++)
                            {
                                Txd[i] = 0;
                            }
                        break;
                        case Mode.NML1://NML1仕様
                            Txd[(int)RtxPointer.MODE_L] = GetLL((ushort)Mode.NML1);
                            Txd[(int)RtxPointer.MODE_H] = GetLH((ushort)Mode.NML1);
                            Txd[(int)RtxPointer.DATA+0] = 0;
                            Txd[(int)RtxPointer.DATA + 1] = 0;
                            // Page and index must each be 0 to 15 to keep their nibbles apart.
                            // Example: page 2, index 5 gives 0x25, while an index of 16 would set
                            // bit 4 and change the page that RXD.NML decodes.
                            Txd[(int)RtxPointer.DATA + 2] = (byte)((prm_page << 4) | prm_index);
                            // Bit 0 carries prm_write_request and bit 1 carries prm_set_request.
                            Txd[(int)RtxPointer.DATA + 3] = (byte)(((prm_write_request == true) ? 0x01 : 0x00) | ((prm_set_request == true) ? 0x02 : 0x00));
                            // The 20 parameters are written little-endian into DATA+4 through
                            // DATA+43, so every NML1 data byte is written and no clearing loop is
                            // needed. Example: -1000 gives 0x18, 0xFC.
                            for(int i = 0; i < send_param.Length; i++)
                            {
                                Txd[(int)RtxPointer.DATA + 4 + (i * 2)] = GetLL((ushort)send_param[i]);
                                Txd[(int)RtxPointer.DATA + 5 + (i * 2)] = GetLH((ushort)send_param[i]);
                            }
                        break;
                        case Mode.NML2://NML2仕様
                            Txd[(int)RtxPointer.MODE_L] = GetLL((ushort)Mode.NML2);
                            Txd[(int)RtxPointer.MODE_H] = GetLH((ushort)Mode.NML2);
                            Txd[(int)RtxPointer.DATA + 0] = 0;
                            // Sits at DATA+1, the byte RXD.NML reads as the 1-based start row of
                            // an NML2 reply.
                            Txd[(int)RtxPointer.DATA + 1] = alarm_no;
                            for(int i = (int)RtxPointer.DATA + 2; i < (int)RtxPointer.ETX; i++)
                            {
                                Txd[i] = 0;
                            }
                        break;
                    }

                    // ETX has to be written before CalcBCC runs, because the XOR covers index 48.
                    Txd[(int)RtxPointer.ETX] = RtxData.ETX;
                    Txd[(int)RtxPointer.BCC] = CalcBCC(Txd);
                }
            }

            // ----------------------------------------------------------------------------
            // 送信EX
            public class EX
            {
                /// <summary>
                /// Builds a fixed frame with 255 at DATA+0 and zeros up to ETX. Only the FROM byte
                /// varies, through SetFrom, and the zeroing clears any old buffer contents.
                /// </summary>
                public void GetTxd(byte[] Txd)
                {
                    Txd[(int)RtxPointer.STX] = RtxData.STX;
                    Txd[(int)RtxPointer.FROM] = From;
                    Txd[(int)RtxPointer.MODE_L] = GetLL((ushort)Mode.EX);
                    Txd[(int)RtxPointer.MODE_H] = GetLH((ushort)Mode.EX);
                    Txd[(int)RtxPointer.DATA + 0] = 255;
                    for (int i = (int)RtxPointer.DATA + 1; i < (int)RtxPointer.ETX; i++)
                    {
                        Txd[i] = 0;
                    }

                    Txd[(int)RtxPointer.ETX] = RtxData.ETX;
                    Txd[(int)RtxPointer.BCC] = CalcBCC(Txd);
                }
            }

            // ----------------------------------------------------------------------------
            // 送信CB
            public class CB
            {
                /// <summary>
                /// Same fixed layout as the EX frame, with Mode.CB in the mode bytes.
                /// </summary>
                public void GetTxd(byte[] Txd)
                {
                    Txd[(int)RtxPointer.STX] = RtxData.STX;
                    Txd[(int)RtxPointer.FROM] = From;
                    Txd[(int)RtxPointer.MODE_L] = GetLL((ushort)Mode.CB);
                    Txd[(int)RtxPointer.MODE_H] = GetLH((ushort)Mode.CB);
                    Txd[(int)RtxPointer.DATA + 0] = 255;
                    for (int i = (int)RtxPointer.DATA + 1; i < (int)RtxPointer.ETX; i++)
                    {
                        Txd[i] = 0;
                    }

                    Txd[(int)RtxPointer.ETX] = RtxData.ETX;
                    Txd[(int)RtxPointer.BCC] = CalcBCC(Txd);
                }
            }

            // ----------------------------------------------------------------------------
            // 送信PR
            public class PR
            {
                /// <summary>
                /// Same fixed layout as the EX frame, with Mode.PR in the mode bytes.
                /// </summary>
                public void GetTxd(byte[] Txd)
                {
                    Txd[(int)RtxPointer.STX] = RtxData.STX;
                    Txd[(int)RtxPointer.FROM] = From;
                    Txd[(int)RtxPointer.MODE_L] = GetLL((ushort)Mode.PR);
                    Txd[(int)RtxPointer.MODE_H] = GetLH((ushort)Mode.PR);
                    Txd[(int)RtxPointer.DATA + 0] = 255;
                    for (int i = (int)RtxPointer.DATA + 1; i < (int)RtxPointer.ETX; i++)
                    {
                        Txd[i] = 0;
                    }

                    Txd[(int)RtxPointer.ETX] = RtxData.ETX;
                    Txd[(int)RtxPointer.BCC] = CalcBCC(Txd);
                }
            }
        
            // ----------------------------------------------------------------------------
            // 送信TS
            public class TS
            {
                /// <summary>
                /// Same fixed layout as the EX frame, with Mode.TS in the mode bytes.
                /// </summary>
                public void GetTxd(byte[] Txd)
                {
                    Txd[(int)RtxPointer.STX] = RtxData.STX;
                    Txd[(int)RtxPointer.FROM] = From;
                    Txd[(int)RtxPointer.MODE_L] = GetLL((ushort)Mode.TS);
                    Txd[(int)RtxPointer.MODE_H] = GetLH((ushort)Mode.TS);
                    Txd[(int)RtxPointer.DATA + 0] = 255;
                    for (int i = (int)RtxPointer.DATA + 1; i < (int)RtxPointer.ETX; i++)
                    {
                        Txd[i] = 0;
                    }

                    Txd[(int)RtxPointer.ETX] = RtxData.ETX;
                    Txd[(int)RtxPointer.BCC] = CalcBCC(Txd);
                }
            }

        }
    }
}
