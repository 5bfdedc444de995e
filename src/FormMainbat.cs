/*
 * Runs an unattended parameter write to a drive over a serial port. It reads a batch ini file,
 * loads a checksummed parameter file, connects, writes the values, reads them back to verify,
 * reads the alarm history, writes one result line to output.txt and exits. timer250_Tick steps the
 * batch states and only raises request flags. timer100ms_Tick turns those flags into parameter and
 * alarm request sequences, watches the link and sets Tx100msFlg. The BackgroundWorker loop sends
 * at most one frame per tick and assembles replies; ProgressChanged hands each frame to the UI
 * thread, which fills dtRxPrm and the acknowledgement flags that advance the sequences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic.FileIO;
using System.Linq;
using System.Threading;
using System.Globalization;

namespace PCtool
{
    /// <summary>
    /// One form holds the whole batch run: the grids, the serial port, both timers and every state
    /// flag. Almost all members run on the UI thread. The exceptions are
    /// HandlerBackGroundWorker_DoWork and the methods it calls directly (GetTxMessage,
    /// GetRxMessage, TransferMessage, ReceiveMessage), which run on the worker thread and read and
    /// write the same fields without locking.
    /// </summary>
    public class FormMainbat : Form
    {
        /// <summary>
        /// Appended to the window title in InitializeComponentUser.
        /// </summary>
        public readonly string SysVersion = "Ver 2.2";//← 1A.3013
        /// <summary>
        /// Lower edge of the rejected driver software version range. A version v is refused when
        /// CheckOfficialVersion &lt; v &lt; CheckDevelopmentVersion. So with 10 and 8065, version
        /// 10 and version 8065 are accepted and 11 through 8064 are refused. New_SetModel2,
        /// Check_Comm_Connect, UpdateTabPageNormalMonitor and Inport_BIN all apply this same strict
        /// test.
        /// </summary>
        public readonly int CheckOfficialVersion = 10;
        public readonly int CheckDevelopmentVersion = 8065;

        /// <summary>
        /// Culture name used for the UI culture and for picking the language of the parameter CSV
        /// resource. Only "ja-JP", "en-US", "ko-KR" and "zh-CN" select a resource; any other value
        /// leaves csvParamResource2 as it was. ResizeParam_Us and InitializeParameterDataGridView2
        /// apply extra column sizing only for "en-US".
        /// </summary>
        public string Menu_culture;                                                         //← 1A.4400

        /// <summary>
        /// Header1 to Header16 each hold one header text in four languages, always in the order
        /// Japanese, English, Korean, Chinese. Inport_BIN finds the language index by matching the
        /// title line against Header1, then requires every later header (Header2 to Header16) to
        /// match at that same index. A file must therefore use one language throughout.
        /// </summary>
        private static readonly ReadOnlyCollection<string> Header1 =
    Array.AsReadOnly<string>(new string[]{
                "定数一覧","Parameter list","파라미터 일람","参数一览"
    });
        private static readonly ReadOnlyCollection<string> Header2 =
            Array.AsReadOnly<string>(new string[]{
               "No","No","No","No"
            });
        private static readonly ReadOnlyCollection<string> Header3 =
            Array.AsReadOnly<string>(new string[]{
                "定数名","Parameter name","파라미터 명","参数名"
            });
        private static readonly ReadOnlyCollection<string> Header4 =
            Array.AsReadOnly<string>(new string[]{
                "単位","Unit","단위","单位"
            });
        private static readonly ReadOnlyCollection<string> Header5 =
            Array.AsReadOnly<string>(new string[] {
                "設定値","Setting value","설정값","设定值"
            });
        private static readonly ReadOnlyCollection<string> Header6 =
            Array.AsReadOnly<string>(new string[]{
                "最小値","Minimum value","최소값","最小值"
            });
        private static readonly ReadOnlyCollection<string> Header7 =
            Array.AsReadOnly<string>(new string[] {
                "最大値","Maximum value","최대값","最大值"
            });
        private static readonly ReadOnlyCollection<string> Header8 =
            Array.AsReadOnly<string>(new string[]{
                "アラーム履歴","Alarm history","알람 이력","报警履历"
            });
        private static readonly ReadOnlyCollection<string> Header9 =
            Array.AsReadOnly<string>(new string[] {
                "アラーム名","Alarm name","알람명","报警名"
            });
        private static readonly ReadOnlyCollection<string> Header10 =
            Array.AsReadOnly<string>(new string[]{
                "入力端子状態","Input terminal state","입력 단자 상태","输入端子状态"
            });
        private static readonly ReadOnlyCollection<string> Header11 =
            Array.AsReadOnly<string>(new string[]{
                "出力端子状態","Output terminal state","출력 단자 상태","输出端子状态"
            });
        private static readonly ReadOnlyCollection<string> Header12 =
            Array.AsReadOnly<string>(new string[]{
                "ドライバソフトウェアバージョン","Driver software version","드라이버 소프트웨어 버전","驱动器软件版本"
            });
        private static readonly ReadOnlyCollection<string> Header13 =
            Array.AsReadOnly<string>(new string[]{
                "ドライバ型式","Driver name","드라이버명","驱动器名"
            });
        private static readonly ReadOnlyCollection<string> Header14 =
            Array.AsReadOnly<string>(new string[]{
                "ドライバ容量・入力電圧","Driver capacity / Input voltage","드라이버 용량・입력 전압","驱动器容量・输入电压"
            });
        private static readonly ReadOnlyCollection<string> Header15 =
            Array.AsReadOnly<string>(new string[]{
                "コメント","Comment","코멘트","注释"
            });
        private static readonly ReadOnlyCollection<string> Header16 =
            Array.AsReadOnly<string>(new string[]{
                "出力日時","Output date/hour","출력 일시","输出时间"
            });
        /// <summary>
        /// Wattage for each of the ten drive variants, indexed by the code Export_CSV_BIN derives
        /// from Model and Current. For example, 12 V with 16 A gives code 2 and "100W". driver_volt
        /// uses the same index, so the two tables must keep the same length and order.
        /// </summary>
        private static readonly ReadOnlyCollection<string> driver_watt =
            Array.AsReadOnly<string>(new string[] {
                "50W","50W","100W","100W","100W","200W","200W","400W","400W","750W"
            });
        /// <summary>
        /// Voltage for the same ten codes as driver_watt. For example, code 9 gives "48V" here and
        /// "750W" there.
        /// </summary>
        private static readonly ReadOnlyCollection<string> driver_volt =
            Array.AsReadOnly<string>(new string[]{
                "12V","24V","12V","24V","48V","24V","48V","24V","48V","48V"
            });


        #region MyLibrary等へ移動できるもの
        /// <summary>
        /// Access levels kept in Controll_Mode. CTL_USER shows only rows whose TYPE is "U" and,
        /// when writing, sends only rows before _400 in PRM_CHECK and skips the _500 to _606 block
        /// in PRM_TX. The batch run switches to CTL_ADMINI in _IN_FILE_CHECK.
        /// </summary>
        public class CONTROLL_MODE
        {
            public const int CTL_USER = 0;
            public const int CTL_ADMINI = 1;
            public CONTROLL_MODE()
            {

            }
        }
        /// <summary>
        /// Each member name with its leading underscore removed spells a parameter number, the same
        /// convention NEW_PARAM_IDX uses with GetPrmNo2.
        /// </summary>
        public enum PARAM_IDX
        {
            _000, _001, _002, _003, _004, _005, _006, _007,
            _008, _020, _021, _022, _023, _024, _025, _030, _031, _032,
            _033, _034, _040, _041, _050,
            _051, _052, _053, _060, _061,
            _062, _100, _101, _102, _103, _104,
            _105, _106, _107, _110,
            _111, _112, _113, _114, _115,
            _116, _117, _120, _121, _122,
            _123, _125, _126, _127, _128,
            _150, _151, _160, _161, _165,
            _170, _171, _172, _173, _175,
            _200, _201, _202, _203, _204,
            _205, _210, _250,
            _300, _301, _400, _401, _402, _403,
            _404,
            _500, _501, _502, _503, _504,
            _505, _506, _507, _508, _509,
            _510,
            _600, _601, _602, _603, _604,
            _605, _606,
            _700, _701,
            _9999,
        }
        /// <summary>
        /// The position of each member is the row index in dtPrm and dtRxPrm, and GetPrmNo2 turns
        /// the name into the parameter number; for example, _043 is row 23 and number 43. Members
        /// must stay in ascending number order, because GetPrmIdx2 stops at the first larger number
        /// and PRM_TX groups consecutive members into 20-number pages. Adding a member shifts every
        /// later row, so the CSV resources must change with it. _9999 marks the end.
        /// </summary>
        public enum NEW_PARAM_IDX
        {
            _000, _001, _002, _003, _004, _005, _006, _007,
            _008, _020, _021, _022, _023, _024, _025, _030, _031, _032,
            _033, _034, _040, _041, _042, _043, _050,
            _051, _052, _060, _061,
            _062, _100, _101, _102, _103, _104,
            _105, _106, _107, _110,
            _111, _112, _113, _114, _115,
            _116, _117, _120, _121, _122,
            _123, _125, _126, _127, _128,
            _150, _151, _160, _161, _165,
            _170, _171, _172, _173, _175,
            _180,
            _200, _201, _202, _203, _204,
            _205, _210, _250,
            _300, _400, _401, _402, _403,
            _404, _410,
            _500, _501, _502, _503, _504,
            _505, _506, _507, _508, _509,
            _510,
            _520, _521, _522, _523, _524,
            _525, _526, _527, _528, _529,
            _530, _531, _532, _533, _534,
            _535,
            _600, _601, _602, _603, _604,
            _605, _606,
            _700, _701,
            _9999,
        }
        /// <summary>
        /// Current rating reported by the drive, cast straight from the received byte. Check_model
        /// relies on the order NONE &lt; _4A &lt; _8A &lt; _16A &lt; _30A for its range tests.
        /// </summary>
        private enum CURRENT
        {
            NONE, _4A, _8A, _16A, _30A
        }
        /// <summary>
        /// Supply voltage class reported by the drive. Count (4) is the bound New_SetModel2 uses to
        /// reject a model byte of 4 or more before casting it.
        /// </summary>
        private enum MODEL
        {
            NONE, _12V, _24V, _48V, Count
        }
        /// <summary>
        /// Steps shared by ParamRtxSequence and ParamBackupRtxSequence. PRM_CHECK validates and
        /// starts; PRM_TX builds one page frame; PRM_RX_WAIT resends that frame each tick until the
        /// reply is acknowledged; PRM_TX_END waits for the acknowledgement of the last page.
        /// </summary>
        private enum E_PRM_RTX
        {
            PRM_CHECK,
            PRM_TX,
            PRM_RX_WAIT,
            PRM_TX_END
        }

        /// <summary>
        /// Batch steps run in order by timer250_Tick: ini check, file load, port open, write, wait,
        /// read-back verify, alarm read, then _COMPLETE_BAT, which writes output.txt and exits.
        /// _COM_READ is reached only after a successful verify.
        /// </summary>
        private enum BAT_STATE
        {
            _INI,
            _IN_FILE_CHECK,
            _FILE_OPEN,
            _COM_OPEN,
            _COM_READ,
            _COM_WRITE,
            _COM_VERIFY,
            _COM_VERIFY_WAIT,
            _COMPLETE_BAT,
            Count,
        }

        /// <summary>
        /// Outcome of the batch. It stays _EXE while running. Any other value makes the next
        /// timer250 tick jump to _COMPLETE_BAT, so setting an error anywhere (including the
        /// watchdog in Check_Comm_Connect) ends the run. _COMPLETE writes the success line; each
        /// error value maps to a fixed error text.
        /// </summary>
        private enum BAT_RESULT
        {
            _EXE,
            _ERR_IN_FILE,
            _ERR_ACDPSTOOL_1,
            _ERR_ACDPSTOOL_2,
            _ERR_SOFT,
            _ERR_CONST_FILE,
            _ERR_COM,
            _ERR_WRITE_DRV,
            _ERR_WRITE_FILE,
            _ERR_DATA1,
            _ERR_DATA2,
            _ERR_PARAM,
            _COMPLETE,
            Count
        }
        /// <summary>
        /// Column positions in dtPrm, in the order of the CSV header row. Columns NO to MAX are
        /// shown in the grid; TYPE and later are hidden. VALUE holds the value loaded from a file,
        /// and RECV_VALUE holds the value read back from the drive.
        /// </summary>
        private class eDG
        {
            public const int NO = 0;
            public const int NAME = 1;
            public const int UNIT = 2;
            public const int DISP_VALUE = 3;
            public const int MIN = 4;
            public const int MAX = 5;
            public const int TYPE = 6;
            public const int MAG = 7;
            public const int UNSIGN = 8;
            public const int FORMAT = 9;
            public const int EDIT = 10;
            public const int UI = 11;
            public const int LIST = 12;
            public const int VALUE = 13;
            public const int RECV_VALUE = 14;
            public eDG()
            {

            }


        }

        #endregion
        #region 変数

        #region 公開変数
        /// <summary>
        /// Driver software version as text, taken from the loaded parameter file. Null means no
        /// file data is current: a completed driver read sets it back to null, and
        /// UpdateParamVisible2 uses null to pick Param_type instead of File_Param_type.
        /// </summary>
        public string Read_Driver_Version;

        /// <summary>
        /// Driver name, wattage and voltage strings from the loaded file. Inport_BIN accepts a file
        /// only if these three form one of the ten known combinations, and it restores the previous
        /// values when it rejects a file.
        /// </summary>
        public string Read_Driver_Name;
        public string Read_Driver_Watt;
        public string Read_Driver_Voltage;
        /// <summary>
        /// Voltage string from before the latest Inport_BIN. Check_Mode_for_resourcefile compares
        /// it with Read_Driver_Voltage to decide whether the grid needs a different CSV resource.
        /// </summary>
        public string old_Read_Driver_Voltage;
        /// <summary>
        /// True when the grid holds values read from the drive and false after Inport_BIN has
        /// loaded a file. Many branches use it to decide whether the file's driver info or the
        /// connected driver's info applies.
        /// </summary>
        public bool datafile_savemode;

        /// <summary>
        /// True once the grid shows values, either from a file (Inport_BIN) or from a driver read.
        /// It also decides whether ResizeParam_Us reserves scroll bar width.
        /// </summary>
        public bool disp_value;
        /// <summary>
        /// Connection watchdog. start_com is set while waiting for the drive to answer after the
        /// port opens, and counts down from start_com_count (50 ticks). regular_com is set after
        /// each received frame, with regular_com_count reloaded to 30, so about 3 s of silence ends
        /// the link.
        /// </summary>
        private bool regular_com;
        private bool start_com;
        private int regular_com_count;
        private int start_com_count;
        /// <summary>
        /// Link-up flag. AlarmRtxSequence sets it during start_com once the drive reports
        /// err_log_init_req; every disconnect path clears it. The batch waits for it in _COM_OPEN.
        /// </summary>
        public bool com_status; //← 1A.3014
        /// <summary>
        /// Value of com_status at the previous Disp_Com_Status call, used to detect rising and
        /// falling edges.
        /// </summary>
        private bool old_com_status;
        /// <summary>
        /// Set by _COM_VERIFY_WAIT before the read-back. It makes the completed read only copy
        /// values into RECV_VALUE (UpdateDGVforVerify), leaving the written values in DISP_VALUE
        /// for Verify to compare against.
        /// </summary>
        private bool verifying;                                                             //← 1A.4400
        /// <summary>
        /// Set by ParamRtxSequence and ParamBackupRtxSequence on timeout. The read-completion
        /// branch in UpdateTabPageNormalCommand then clears it and returns without touching the
        /// grid.
        /// </summary>
        private bool read_write_timeout;                                                    //← 1A.4400
        /// <summary>
        /// Raised when the verify read has finished. _COM_VERIFY polls it and clears it after each
        /// look.
        /// </summary>
        public bool verifyresult_close_req;                                                 //← 1A.4400
        /// <summary>
        /// True once the parameter grid has been built from the CSV resource. It gates
        /// ResizeParam_Us and the one-time grid setup on the first parameter acknowledgement.
        /// </summary>
        private bool initial_param;                                                         //← 1A.4400
        /// <summary>
        /// One-shot request: the next timer100ms tick calls UpdateDGV_retry to fill rows that still
        /// show "-" after a read.
        /// </summary>
        private bool Req_retry_updateDGV;                                                   //← 1A.4400
        /// <summary>
        /// One-shot request for _COM_VERIFY to run UpdateDGVforVerify_retry once before Verify.
        /// </summary>
        private bool request_verifying_retry;                                               //← 1A.4400

        /// <summary>
        /// Display value of the parameter row the user last entered, captured by dgNI1_CellEnter.
        /// </summary>
        private string old_value;                                                           //← 1A.4400
        /// <summary>
        /// Set to "OK" in the constructor. FormMainbat_Load closes the form only if it is still
        /// null.
        /// </summary>
        private string Closing_check;
        /// <summary>
        /// CONTROLL_MODE value. It decides which rows are shown, written, exported and compared.
        /// </summary>
        public int Controll_Mode;
        /// <summary>
        /// Parameter layout code (0 to 4) of the connected drive, derived from nml_rxd.prm_version
        /// in UpdateTabPageNormalMonitor (prm_version 2 to 5 give 1 to 4, anything else 0). Layout
        /// 0 lacks _180. Only layouts 2 and 4 have _520 to _535, and those two lack _501 to _504.
        /// Only layouts 3 and 4 have _043 and _410.
        /// </summary>
        public int Param_type;                                                              //← 1A.4400
        /// <summary>
        /// Layout code saved before Param_type changes. The disconnect paths in Check_Comm_Connect
        /// restore Param_type from it.
        /// </summary>
        public int Param_type_old;                                                          //← 1A.4400
        /// <summary>
        /// Layout code of the loaded file, detected by Inport_BIN from where particular parameter
        /// rows appear. PRM_TX, Verify and UpdateParamVisible2 use it when a file is loaded.
        /// </summary>
        public int File_Param_type;                                                         //← 1A.4400
        /// <summary>
        /// True when the driver name in the file does not match the model and current the drive
        /// reports. It is recomputed in Check_Comm_Connect and Inport_BIN and cleared on every
        /// disconnect.
        /// </summary>
        private bool Model_diff;
        /// <summary>
        /// Current batch step and result; see BAT_STATE and BAT_RESULT.
        /// </summary>
        private BAT_STATE Bat_status;
        private BAT_RESULT Bat_result;
        /// <summary>
        /// Parameter file path and serial port name, taken from the "Open file=" and "Port=" lines
        /// of the ini file. Only the text before the first "=" is the key, and only the text
        /// between the first and second "=" becomes the value.
        /// </summary>
        private string String_filepath;
        private string String_Com_port;
        /// <summary>
        /// The two lines of the [Control] section. check_batfile accepts only "Write" then "Read",
        /// so Control_cmd1 is always "Write" in a run that gets past the ini check.
        /// </summary>
        private string Control_cmd1;
        private string Control_cmd2;
        /// <summary>
        /// Number of nonzero entries among the ten alarm log slots, counted in
        /// UpdateTabPageNormalMonitor. It is reported as "Alarm=N" in the success line.
        /// </summary>
        private int alarm_count; //← 1A.3002
        /// <summary>
        /// Alarm read request. _COM_READ sets it together with Old_Get_alarm_req, and
        /// AlarmRtxSequence clears only Get_alarm_req when the read ends. The batch detects
        /// completion from the pair false/true.
        /// </summary>
        private bool Get_alarm_req; //← 1A.3002
        /// <summary>
        /// Second half of the Get_alarm_req handshake pair.
        /// </summary>
        private bool Old_Get_alarm_req; //← 1A.3002
        /// <summary>
        /// Set when the port opens. The first status frame afterwards makes New_SetModel2 decide
        /// whether the CSV resource must change for the reported model, and then clears it.
        /// </summary>
        private bool Request_model_check;
        /// <summary>
        /// Handshake partner of write_request, used like Old_Get_alarm_req: the pair false/true
        /// tells _COM_WRITE the write sequence has ended.
        /// </summary>
        private bool Old_write_request; //← 1A.3002
        /// <summary>
        /// Success line written to output.txt, built in _COM_READ as "YYYY-MM-DD hh:mm:ss Alarm=N".
        /// </summary>
        private string String_save_date1; //← 1A.3002
        /// <summary>
        /// Ticks counted in _COM_VERIFY_WAIT after the drive was asked to store the written values.
        /// </summary>
        private int verify_wait_count; //← 1A.3002

        /// <summary>
        /// Model and current last accepted from the drive by New_SetModel2. Model starts as NONE.
        /// </summary>
        private MODEL Model;
        private CURRENT Current;

        #endregion

        #region 共有変数
        /// <summary>
        /// Backing field for the static Form1Instance, assigned in FormMainbat_Load.
        /// </summary>
        private static FormMainbat _form1Instance;
        #endregion
        #endregion

        #region グローバル変数
        /// <summary>
        /// Text of the parameter definition CSV that InitializeParameterDataGridView2 parses. It
        /// starts as the 12 V Japanese resource and is replaced by voltage and culture in
        /// Disp_Com_Status, New_SetModel2 and Check_Mode_for_resourcefile. A change only affects
        /// the grid when the grid is rebuilt.
        /// </summary>
        private string csvParamResource2 = Properties.Resources.Param12V_utf8;
        /// <summary>
        /// Outgoing frame builder. Its request fields (prm_page, send_param, alarm_no,
        /// df_write_request and others) are set on the UI thread and serialised by GetTxd on the
        /// worker thread.
        /// </summary>
        private Comm.TXD.NML nml_txd = new Comm.TXD.NML();
        /// <summary>
        /// Decoders for incoming frames. UpdateReceiveData passes every frame to all four, and
        /// nml_rxd carries the acknowledgement flags the sequences poll.
        /// </summary>
        private Comm.RXD.NML nml_rxd = new Comm.RXD.NML();
        private Comm.RXD.CBK cbk_rxd = new Comm.RXD.CBK();
        private Comm.RXD.PRK prk_rxd = new Comm.RXD.PRK();
        private Comm.RXD.TST tst_rxd = new Comm.RXD.TST();
        #endregion

        #region 一般グローバル変数
        /// <summary>
        /// Assembly buffer for one incoming frame, indexed by RxdPointer. It persists across
        /// ReceiveMessage calls, so a frame can arrive over several reads.
        /// </summary>
        private byte[] RxdBuffer = new byte[Comm.RtxLength];
        /// <summary>
        /// Set on every timer100ms tick and consumed by the worker. It paces transmission to one
        /// frame per tick, and it also serves as the reply timeout: if the flag comes back while a
        /// reply is still pending, the frame counts as lost.
        /// </summary>
        private bool Tx100msFlg;
        /// <summary>
        /// Number of serial ports seen on the previous tick. UpdateComList treats a drop from a
        /// nonzero count to zero as a lost connection.
        /// </summary>
        private int com_count = 0;
        /// <summary>
        /// 1 while a sent frame awaits its reply, otherwise 0.
        /// </summary>
        private int RtxStatus;
        /// <summary>
        /// Consecutive unanswered frames. It is reset by a good reply and capped at 3 by
        /// GetTxMessage, which then slows normal polling.
        /// </summary>
        private int TxRetryCount;
        /// <summary>
        /// Position in RxdBuffer where the next received byte goes.
        /// </summary>
        private Comm.RtxPointer RxdPointer;
        /// <summary>
        /// Pending-frame flags read by GetTxMessage: parameter (TxEventPrm), alarm (TxEventAlarm)
        /// and periodic status (TxEventNML).
        /// </summary>
        private bool TxEventNML;
        private bool TxEventPrm;
        private bool TxEventAlarm;
        /// <summary>
        /// Ticks since the last periodic status frame. TxEventNML is raised when it reaches 10, or
        /// 20 after repeated misses.
        /// </summary>
        private int TxEventNMLCount;
        /// <summary>
        /// Countdown that keeps df_write_request set for a limited number of status frames; see
        /// GetTxMessage.
        /// </summary>
        private int DfWriteTxCount = 0;
        /// <summary>
        /// Driver software version from the status frames, (high &lt;&lt; 8) + low. The start value
        /// of 999 lies inside the rejected range.
        /// </summary>
        private int Driver_version = 999;
        /// <summary>
        /// Optional traffic log opened by StartLog. WriteLog does nothing while it is null.
        /// </summary>
        private StreamWriter sw;

        /// <summary>
        /// Password state at the previous status frame. Row visibility is refreshed only when the
        /// state changes.
        /// </summary>
        private bool bPasswordOld;
        /// <summary>
        /// Step of ParamRtxSequence.
        /// </summary>
        private E_PRM_RTX param_rtx_cc;
        /// <summary>
        /// Next parameter row to put into a frame.
        /// </summary>
        private NEW_PARAM_IDX rtx_param_index_now;
        private NEW_PARAM_IDX rtx_param_index_old;
        /// <summary>
        /// First row of the frame most recently handed to the worker, saved in ProgressChanged as
        /// the restart point for a resend.
        /// </summary>
        private NEW_PARAM_IDX rtx_param_index_backup;
        /// <summary>
        /// Ticks without progress in a parameter sequence. It is shared by ParamRtxSequence and
        /// ParamBackupRtxSequence, and 50 means timeout.
        /// </summary>
        private int param_rtx_timeout;
        /// <summary>
        /// True while a parameter frame is outstanding or a read still awaits its last page. While
        /// it is set, GetTxMessage sends no alarm or status frames.
        /// </summary>
        private bool param_rtx_flag = false;
        /// <summary>
        /// Set after a successful write. The next periodic status frame consumes it to start the
        /// df_write_request countdown, and _COM_VERIFY_WAIT counts only after that.
        /// </summary>
        private bool write_req_edge = false;

        /// <summary>
        /// Step of AlarmRtxSequence: 0 at start, 1 idle after a completed read, 2 and 3 waiting for
        /// the two acknowledgements.
        /// </summary>
        private int alarm_rtx_cc;
        private int alarm_rtx_timeout;
        private bool alarm_rtx_flag = false;

        /// <summary>
        /// Step, outstanding flag and request of the pre-write read of Pn040 to Pn059 and Pn400 to
        /// Pn419 (ParamBackupRtxSequence).
        /// </summary>
        private E_PRM_RTX param_backup_rtx_cc;
        private bool ParamBackupRtx;
        /// <summary>
        /// Blocks alarm and status frames in GetTxMessage while a backup page is outstanding. The
        /// acknowledgement of page 400 clears it.
        /// </summary>
        private bool param_backup_rtx_flag = false;
        /// <summary>
        /// Set by _COM_WRITE together with write_request. UpdateTabPageNormalCommand checks it
        /// first, so the backup read finishes before the write starts.
        /// </summary>
        private bool param_backup_req = false;
        /// <summary>
        /// Which backup page to request next: 0 gives page 40, anything else page 400.
        /// </summary>
        private int param_select = 0;
        /// <summary>
        /// Drive values captured by the backup read. PRM_TX sends Pn043 and Pn410 from here when
        /// the file layout lacks them, and in user mode uses Pn400 to Pn403 as limits.
        /// </summary>
        private Int16 Backup_Pn43, Backup_Pn410;
        private Int16 Backup_Pn400, Backup_Pn401, Backup_Pn402, Backup_Pn403;
        /// <summary>
        /// First field of the first line of the CSV resource, stored on each grid build.
        /// </summary>
        private static string PrmVersionMe;

        /// <summary>
        /// Parameter version reported by the drive, as decimal text.
        /// </summary>
        private string PrmVersion;
        /// <summary>
        /// Read request raised by _COM_VERIFY_WAIT and cleared by UpdateTabPageNormalCommand when
        /// ParamRtxSequence(false) ends.
        /// </summary>
        public bool read_request = false;
        public bool write_request = false;
        /// <summary>
        /// Table behind the parameter grid, one row per NEW_PARAM_IDX member, with the columns
        /// named in eDG.
        /// </summary>
        private DataTable dtPrm = new DataTable();
        /// <summary>
        /// Copy of dtPrm made at grid build. SetParamDGV2 writes received values into it, and the
        /// UpdateDGV methods copy them across to dtPrm.
        /// </summary>
        private DataTable dtRxPrm;
        private BindingSource bindingPrm = new BindingSource();
        /// <summary>
        /// Alarm history table behind dgNI2: ten rows with four columns.
        /// </summary>
        private DataTable dtAlarm = new DataTable();
        private BindingSource bindingAlarm = new BindingSource();
        /// <summary>
        /// Set when the alarm table has been filled. The falling edge in Disp_Com_Status clears it.
        /// </summary>
        private bool alarm_ini = false;


        /// <summary>
        /// Result form instance, created with the main form.
        /// </summary>
        VerifyResult verifyform = new VerifyResult();                                       //← 1A.4400
        #endregion

        #region コントロール
        private IContainer components;
        private SerialPort serialPort1;
        private BackgroundWorker bgWork1;
        private ListBox listBox1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslblMode;
        /// <summary>
        /// Timer with the designer's default Interval (100 ms for Windows Forms timers). The
        /// timeouts counted in ticks here (50, 30, 13) are multiples of that period.
        /// </summary>
        private System.Windows.Forms.Timer timer100ms;
        private ToolStripStatusLabel tsslblMon;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmitemCom;
        private Label label1;
        private DataGridView dgNI1;
        private DataGridView dgNI2;
        private Label label2;
        private Label label3;
        private TextBox txbNI1;
        private Label label6;
        private Label label7;
        private TextBox txtBoxFilename;
        private ToolStripMenuItem tsmitemPort;
        private ToolStripMenuItem tsmitemConnect;
        private ToolStripComboBox tscmbPortName2;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private SplitContainer splitContainer1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private Label label8;
        /// <summary>
        /// Ticks every 25 ms (Interval set in InitializeComponent) and steps the batch state
        /// machine. It is disabled in _COMPLETE_BAT.
        /// </summary>
        private System.Windows.Forms.Timer timer250;
        private NotifyIcon notifyIcon1;
        #endregion

        #region プロパティ
        /// <summary>
        /// Static access to the one running form, set in FormMainbat_Load.
        /// </summary>
        public static FormMainbat Form1Instance
        {
            get { return _form1Instance; }
            set { _form1Instance = value; }
        }

        /// <summary>
        /// Plain accessors for com_status, read_request and write_request; no extra logic.
        /// </summary>
        public bool communicate
        {
            set
            {
                com_status = value;
            }
            get
            {
                return com_status;
            }
        }
        public bool com_reading
        {
            set
            {
                read_request = value;
            }
            get
            {
                return read_request;
            }
        }
        public bool com_writting
        {
            set
            {
                write_request = value;
            }
            get
            {
                return write_request;
            }
        }
        #endregion

        #region メソッド

        #region コンストラクタ
        /// <summary>
        /// The UI culture is set before InitializeComponent so that ApplyResources loads the
        /// localised control texts for it. The cell handlers are attached after the columns exist.
        /// </summary>
        public FormMainbat()
        {
            Menu_culture = "ja-JP";
            SetUICulture();
            Closing_check = "OK";
            // Designer setup first; InitializeComponentUser then adjusts columns of the
            // designer-built grids, so the order matters.
            InitializeComponent();
            InitializeComponentUser();
            dgNI1.CellValueChanged += new DataGridViewCellEventHandler(dgNI1_CellValueChanged);
            dgNI1.CellEnter += new DataGridViewCellEventHandler(dgNI1_CellEnter);
            dgNI1.CellValidated += new DataGridViewCellEventHandler(dgNI1_CellValidated);
        }

        /// <summary>
        /// Shows the traffic list box.
        /// </summary>
        private void DebugSetting()
        {
            listBox1.Visible = true;
        }

        /// <summary>
        /// An unknown culture name shows the exception text and leaves the thread culture
        /// unchanged.
        /// </summary>
        private void SetUICulture()
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Menu_culture);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Centers the designer's six parameter columns and four alarm columns, sets the title,
        /// fills the port list and sets the file label. InitializeParameterDataGridView2 later
        /// replaces these columns with the CSV columns.
        /// </summary>
        private void InitializeComponentUser()
        {
            // 列ヘッダーの表示位置を指定
            dgNI1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int i = 0; i < 6; i++)
            {
                dgNI1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            dgNI2.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int i = 0; i < 4; i++)
            {
                dgNI2.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            this.Text = "BRIDATO-PSTool  " + SysVersion;
            InitializeToolStrip();
            label7.Text = MessageBoxResource.H_FileInfo;
        }
        #endregion

        #region Formイベントハンドラ
        /// <summary>
        /// Publishes the instance for Form1Instance. Closing_check is set in the constructor, so
        /// the close branch runs only if it was nulled first.
        /// </summary>
        private void FormMainbat_Load(object sender, EventArgs e)
        {
            Form1Instance = this;

            if (Closing_check == null)
            {
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Closes the port if open, then disposes it, so the driver's port handle is released when
        /// the application exits.
        /// </summary>
        private void FormMainbat_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }
            if (serialPort1 != null)
            {
                serialPort1.Dispose();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It repeats HandlerBackGroundWorker_DoWork until
        /// StopBackGroundWorker calls CancelAsync, which is checked only between passes.
        /// </summary>
        private void bgWork1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            while (!worker.CancellationPending)
            {
                HandlerBackGroundWorker_DoWork();
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Called on the UI thread. Progress 0 carries a sent frame and 1 a received frame, both
        /// passed as the byte array in UserState.
        /// </summary>
        private void bgWork1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            HandlerBackGroundWorker_ProgressChanged(e.ProgressPercentage, e.UserState as byte[]);
        }

        /// <summary>
        /// The order within one tick matters. UpdateTabPageNormalCommand may raise com_status
        /// (through AlarmRtxSequence), Check_Comm_Connect then validates the new link, and
        /// Disp_Com_Status reacts to the edge last. Tx100msFlg is set after the command step, so a
        /// frame requested this tick can go out in the worker's next pass.
        /// </summary>
        private void timer100ms_Tick(object sender, EventArgs e)
        {
            // Runs the fill-in step a full tick after the read that requested it.
            if (Req_retry_updateDGV)
            {
                Req_retry_updateDGV = false;
                UpdateDGV_retry();
            }
            UpdateTabPageNormalCommand();
            UpdateComList();
            Check_Comm_Connect();
            Tx100msFlg = true;
            Disp_Com_Status();
        }
        #endregion

        #region 通信状態
        /// <summary>
        /// Reacts to changes of com_status. On connect it checks that the reported model and
        /// current form an accepted pair. On disconnect it clears or keeps the grids depending on
        /// where their values came from, and re-selects the CSV resource when the file's voltage
        /// differs from the drive's. old_com_status is updated only when the method reaches its
        /// end.
        /// </summary>
        private void Disp_Com_Status()
        {
            bool model_error = false;
            // Accepted pairs: 12 V with 8 A or 16 A; 24 V or 48 V with any of 4, 8, 16 or 30 A.
            // For example, 12 V with 4 A is refused. Model NONE is always refused.
            if (com_status && !old_com_status)
            {
                tsslblMode.Text = MessageBoxResource.Status_Connecting;
                if (Model == MODEL._12V)
                {
                    if (Current != CURRENT._8A && Current != CURRENT._16A)
                    {
                        model_error = true;
                    }
                }
                else if (Model == MODEL._24V)
                {
                    if (Current != CURRENT._4A && Current != CURRENT._8A && Current != CURRENT._16A && Current != CURRENT._30A)
                    {
                        model_error = true;
                    }
                }
                else if (Model == MODEL._48V)
                {
                    if (Current != CURRENT._4A && Current != CURRENT._8A && Current != CURRENT._16A && Current != CURRENT._30A)
                    {
                        model_error = true;
                    }
                }
                else
                {
                    model_error = true;
                }
                // On a refused model the port is closed and the run ends with _ERR_ACDPSTOOL_2.
                // The early return leaves old_com_status false, but com_status is also false, so
                // no falling edge follows.
                if (model_error)
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }
                    StopBackGroundWorker();
                    alarm_rtx_cc = 0;
                    nml_rxd.err_log_init_req = false;
                    com_status = false;
                    start_com = false;
                    regular_com = false;
                    Bat_result = BAT_RESULT._ERR_ACDPSTOOL_2;
                    Model_diff = false;
                    return;
                }
            }
            else if (!com_status && old_com_status)
            {
                // Hides all rows of both grids while binding is suspended, except when the grid
                // shows a loaded file that has not yet received driver values.
                if ((!disp_value && alarm_ini) || (disp_value && datafile_savemode))
                {
                    StopBindingAlarm();
                    for (int i = 0; i < dgNI2.Rows.Count; i++)
                    {
                        dgNI2.Rows[i].Visible = false;
                    }
                    StartBindingAlarm();
                    StopBindingPrm();
                    for (int i = 0; i < dgNI1.Rows.Count; i++)
                    {
                        dgNI1.Rows[i].Visible = false;
                    }
                    StartBindingPrm();
                    // ResizeParam_Us reserves scroll bar width only when disp_value is true. It is
                    // forced false for this one call because every row is now hidden.
                    bool disp_backup = disp_value;
                    disp_value = false;
                    ResizeParam_Us();
                    disp_value = disp_backup;
                }
                // Values read from the drive (datafile_savemode) are discarded. File values stay,
                // with their highlight reset and the alarm table emptied.
                if (disp_value)
                {
                    // RemoveAt(0) repeated Count times empties the table one row at a time.
                    if (datafile_savemode)
                    {
                        disp_value = false;
                        StopBindingAlarm();
                        int row_count = dtAlarm.Rows.Count;
                        for (int i = 0; i < row_count; i++)
                        {
                            dtAlarm.Rows.RemoveAt(0);
                        }
                        StartBindingAlarm();
                        alarm_ini = false;
                    }
                    else
                    {
                        for (int i = 0; i < dtPrm.Rows.Count; i++)
                        {
                            dgNI1[(int)eDG.DISP_VALUE, i].Style.BackColor = Color.White;
                        }
                        StopBindingAlarm();
                        for (int i = 0; i < dgNI2.Rows.Count; i++)
                        {
                            dgNI2.Rows[i].Visible = false;
                        }
                        int row_count = dtAlarm.Rows.Count;
                        for (int i = 0; i < row_count; i++)
                        {
                            dtAlarm.Rows.RemoveAt(0);
                        }
                        StartBindingAlarm();
                        alarm_ini = false;
                        // When the file's voltage disagrees with the model last reported, both the
                        // resource and the upper limit of rows _505 and _507 follow the file's
                        // voltage.
                        if ((Model == MODEL._12V && Read_Driver_Voltage != "12V")
                            || (Model == MODEL._24V && Read_Driver_Voltage != "24V")
                            || (Model == MODEL._48V && Read_Driver_Voltage != "48V"))
                        {
                            switch (Read_Driver_Voltage)
                            {
                                case "12V":
                                    if (Menu_culture == "ja-JP")
                                    {
                                        csvParamResource2 = Properties.Resources.Param12V_utf8;
                                    }
                                    else if (Menu_culture == "en-US")
                                    {
                                        csvParamResource2 = Properties.Resources.Param12V_utf8_en;
                                    }
                                    else if (Menu_culture == "ko-KR")
                                    {
                                        csvParamResource2 = Properties.Resources.Param12V_utf8_ko;
                                    }
                                    else if (Menu_culture == "zh-CN")
                                    {
                                        csvParamResource2 = Properties.Resources.Param12V_utf8_zn;
                                    }
                                    // Upper limit for rows _505 and _507: "15.6" for 12 V, "31.2"
                                    // for 24 V and "62.4" for 48 V, the same pairs used in
                                    // Check_Comm_Connect, New_SetModel2 and Inport_BIN.
                                    dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "15.6";
                                    dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "15.6";
                                    break;
                                case "24V":
                                    if (Menu_culture == "ja-JP")
                                    {
                                        csvParamResource2 = Properties.Resources.Param24V_utf8;
                                    }
                                    else if (Menu_culture == "en-US")
                                    {
                                        csvParamResource2 = Properties.Resources.Param24V_utf8_en;
                                    }
                                    else if (Menu_culture == "ko-KR")
                                    {
                                        csvParamResource2 = Properties.Resources.Param24V_utf8_ko;
                                    }
                                    else if (Menu_culture == "zh-CN")
                                    {
                                        csvParamResource2 = Properties.Resources.Param24V_utf8_zn;
                                    }
                                    dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "31.2";
                                    dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "31.2";
                                    break;
                                case "48V":
                                    if (Menu_culture == "ja-JP")
                                    {
                                        csvParamResource2 = Properties.Resources.Param48V_utf8;
                                    }
                                    else if (Menu_culture == "en-US")
                                    {
                                        csvParamResource2 = Properties.Resources.Param48V_utf8_en;
                                    }
                                    else if (Menu_culture == "ko-KR")
                                    {
                                        csvParamResource2 = Properties.Resources.Param48V_utf8_ko;
                                    }
                                    else if (Menu_culture == "zh-CN")
                                    {
                                        csvParamResource2 = Properties.Resources.Param48V_utf8_zn;
                                    }
                                    dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "62.4";
                                    dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "62.4";
                                    break;
                            }
                        }
                        // The minimum of row _250 is "2" for the one driver name that
                        // Check_Comm_Connect pairs with 48 V and 30 A, and "1" for all others.
                        if (Read_Driver_Name == "A-SDNB080L4")
                        {
                            dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "2";
                        }
                        else
                        {
                            dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "1";
                        }
                    }
                }
            }
            old_com_status = com_status;
        }

        private void Read_Write_Verify_button()
        {
        }

        /// <summary>
        /// Returns true when the stored Model and Current are not an accepted pair. 12 V needs 8 A
        /// or 16 A; 24 V and 48 V accept 4 A to 30 A. The range tests use enum order, so any byte
        /// cast above _30A is refused too. Used by UpdateTabPageNormalMonitor to save
        /// Param_type_old.
        /// </summary>
        private bool Check_model()
        {
            bool model_error = false;
            if (Model == MODEL._12V)
            {
                if (Current != CURRENT._8A && Current != CURRENT._16A)
                {
                    model_error = true;
                }
            }
            else if (Model == MODEL._24V)
            {
                // NONE (0) or anything above _30A fails, so 24 V accepts _4A through _30A.
                if (Current == CURRENT.NONE || Current > CURRENT._30A)
                {
                    model_error = true;
                }
            }
            else if (Model == MODEL._48V)
            {
                if (Current < CURRENT._4A || Current > CURRENT._30A)
                {
                    model_error = true;
                }
            }
            else
            {
                model_error = true;
            }
            return model_error;
        }
        #endregion

        #region シリアル通信
        /// <summary>
        /// Lists the ports currently present and preselects the first one, if any.
        /// </summary>
        private void InitializeToolStrip()
        {
            string[] ports = SerialPort.GetPortNames();
            tscmbPortName2.Items.Clear();
            foreach (string port in ports)
            {
                tscmbPortName2.Items.Add(port);
            }
            // With no ports, nothing is selected.
            if (tscmbPortName2.Items.Count > 0)
            {
                tscmbPortName2.SelectedIndex = 0;
            }
            // Shows the mode text returned by Comm.KENSA in the status bar.
            UpdateKensaMode();
        }

        private void UpdateKensaMode()
        {
            tsslblMode.Text = Comm.KENSA.GetKensaMode();
        }

        /// <summary>
        /// Always writes exactly Comm.RtxLength bytes. A write error is only logged; the caller
        /// still marks the frame as sent, so the failure appears as a missing reply and is retried
        /// on the next tick.
        /// </summary>
        private void TransferMessage(byte[] Buffer)
        {
            if (!serialPort1.IsOpen)
            {
                return;
            }
            try
            {
                serialPort1.Write(Buffer, 0, Comm.RtxLength);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Discards whatever bytes are waiting before a new frame is sent, so leftovers of an
        /// earlier reply are not parsed as the answer.
        /// </summary>
        private void ReceiveMessageClear()
        {
            if (!serialPort1.IsOpen)
            {
                return;
            }
            int length = serialPort1.BytesToRead;
            byte[] dummy = new byte[length];
            if (length > 0) serialPort1.Read(dummy, 0, length);
        }

        /// <summary>
        /// Returns the number of bytes copied into Buffer. It returns 0 when the port is closed,
        /// nothing has arrived or a read fails. When more than one frame's worth is waiting it
        /// reads nothing and returns Comm.RtxLength + 1, which the worker treats as a failed
        /// exchange.
        /// </summary>
        private int ReceiveMessage(byte[] Buffer)
        {
            if (!serialPort1.IsOpen)
            {
                return 0;
            }
            try
            {
                int length = serialPort1.BytesToRead;
                // Buffer is Comm.RtxLength long, so at most that many bytes are read.
                if (length <= Comm.RtxLength && length > 0)
                {
                    serialPort1.Read(Buffer, 0, length);
                }
                else if (length > Comm.RtxLength)
                {
                    // Signals overflow without reading; ReceiveMessageClear discards the bytes
                    // before the next send.
                    length = Comm.RtxLength + 1;
                }
                return length;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Detects the case where every serial port has disappeared since the last tick. The run
        /// then ends with _ERR_WRITE_DRV if it was writing, otherwise with _ERR_COM.
        /// </summary>
        private void UpdateComList()
        {
            int port_count = 0;
            foreach (string port in SerialPort.GetPortNames())
            {
                port_count++;
            }
            // A change from, say, 2 ports to 1 is ignored; only a change to 0 counts.
            if (com_count != 0 && port_count == 0)
            {
                // The error code depends on the batch step at the moment of loss.
                if (Bat_status == BAT_STATE._COM_WRITE)
                {
                    Bat_result = BAT_RESULT._ERR_WRITE_DRV;
                }
                else
                {
                    Bat_result = BAT_RESULT._ERR_COM;
                }
                serialPort1.Close();
                StopBackGroundWorker();
                alarm_rtx_cc = 0;
                nml_rxd.err_log_init_req = false;
                ChangeReadOnly_DGV();
                com_status = false;
                start_com = false;
                regular_com = false;
            }
            com_count = port_count;
        }

        /// <summary>
        /// Connection watchdog, called once per 100 ms tick. During start_com it accepts or rejects
        /// the newly answering drive, or gives up after start_com_count ticks (50, about 5 s) with
        /// _ERR_COM. During regular_com it ends the link when regular_com_count, reloaded to 30 by
        /// each received frame, reaches 0.
        /// </summary>
        private void Check_Comm_Connect()
        {
            if (start_com)
            {
                // com_status was raised this tick or earlier by AlarmRtxSequence, so the drive has
                // answered.
                if (com_status)
                {
                    MODEL model_temp = (MODEL)nml_rxd.model;
                    CURRENT current_temp = (CURRENT)nml_rxd.current;
                    // A reported version strictly between 10 and 8065 ends the run with
                    // _ERR_ACDPSTOOL_2. For example, 12 is refused and 8065 is accepted.
                    if (Driver_version > CheckOfficialVersion && Driver_version < CheckDevelopmentVersion)
                    {
                        if (serialPort1.IsOpen)
                        {
                            serialPort1.Close();
                        }
                        StopBackGroundWorker();
                        alarm_rtx_cc = 0;
                        nml_rxd.err_log_init_req = false;
                        com_status = false;
                        start_com = false;
                        regular_com = false;
                        Request_model_check = false;
                        Bat_result = BAT_RESULT._ERR_ACDPSTOOL_2;
                        Param_type = Param_type_old;
                        Model_diff = false;
                        return;
                    }
                    // When a file is loaded, its version text must equal the drive's version
                    // exactly. For example, file "12" against drive 12 passes, and file "012"
                    // fails with _ERR_SOFT.
                    if (Read_Driver_Version != null && !datafile_savemode)
                    {
                        // The string compare also fails when the file holds a number written
                        // differently, since Driver_version.ToString() has no leading zeros.
                        if (Read_Driver_Version != Driver_version.ToString())
                        {
                            if (serialPort1.IsOpen)
                            {
                                serialPort1.Close();
                            }
                            StopBackGroundWorker();
                            alarm_rtx_cc = 0;
                            nml_rxd.err_log_init_req = false;
                            com_status = false;
                            start_com = false;
                            regular_com = false;
                            Request_model_check = false;
                            Bat_result = BAT_RESULT._ERR_SOFT;
                            Param_type = Param_type_old;
                            Model_diff = false;
                            return;
                        }
                        // Model_diff starts true and is cleared only when the file's driver name
                        // matches the reported model and current in one of ten fixed triples. The
                        // same table appears in Inport_BIN.
                        Model_diff = true;
                        if (Read_Driver_Name == "A-BLCD005L1" && model_temp == MODEL._12V
                            && current_temp == CURRENT._8A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD005L2" && model_temp == MODEL._24V
                             && current_temp == CURRENT._4A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD010L1" && model_temp == MODEL._12V
                             && current_temp == CURRENT._16A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD010L2" && model_temp == MODEL._24V
                             && current_temp == CURRENT._8A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD010L4" && model_temp == MODEL._48V
                             && current_temp == CURRENT._4A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD020L2" && model_temp == MODEL._24V
                             && current_temp == CURRENT._16A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD020L4" && model_temp == MODEL._48V
                             && current_temp == CURRENT._8A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD040L2" && model_temp == MODEL._24V
                             && current_temp == CURRENT._30A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-BLCD040L4" && model_temp == MODEL._48V
                             && current_temp == CURRENT._16A) { Model_diff = false; }
                        else if (Read_Driver_Name == "A-SDNB080L4" && model_temp == MODEL._48V
                             && current_temp == CURRENT._30A) { Model_diff = false; }
                    }
                    // The limits of rows _505 and _507 (and the minimum of _250 for 48 V) follow
                    // the drive that answered, whatever the file said.
                    if (model_temp == MODEL._12V)
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "15.6";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "15.6";
                    }
                    else if (model_temp == MODEL._24V)
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "31.2";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "31.2";
                    }
                    else if (model_temp == MODEL._48V)
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "62.4";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "62.4";
                        // 48 V with 30 A raises the minimum of row _250 to "2"; every other 48 V
                        // drive gets "1".
                        if (model_temp == MODEL._48V && current_temp == CURRENT._30A)
                        {
                            dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "2";
                        }
                        else
                        {
                            dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "1";
                        }
                    }
                    // Switches from the start phase to regular supervision with a 30-tick budget.
                    start_com = false;
                    regular_com_count = 30;
                    return;
                }
                // Counts down only while the drive has not answered.
                start_com_count--;
                if (start_com_count == 0)
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }
                    StopBackGroundWorker();
                    alarm_rtx_cc = 0;
                    nml_rxd.err_log_init_req = false;
                    com_status = false;
                    start_com = false;
                    regular_com = false;
                    Request_model_check = false;
                    Bat_result = BAT_RESULT._ERR_COM;
                    Model_diff = false;
                    return;
                }
            }
            else if (regular_com)
            {
                // Reloaded to 30 by HandlerBackGroundWorker_ProgressChanged on every received
                // frame, and set to 13 by the worker after a lost frame.
                regular_com_count--;
                if (regular_com_count == 0)
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }
                    StopBackGroundWorker();
                    alarm_rtx_cc = 0;
                    nml_rxd.err_log_init_req = false;
                    ChangeReadOnly_DGV();
                    com_status = false;
                    start_com = false;
                    regular_com = false;
                    Request_model_check = false;
                    Model_diff = false;
                    // A link lost while writing is reported as a drive write error rather than a
                    // communication error.
                    if (Bat_status == BAT_STATE._COM_WRITE)
                    {
                        Bat_result = BAT_RESULT._ERR_WRITE_DRV;
                        return;
                    }
                    Bat_result = BAT_RESULT._ERR_COM;
                }
            }
        }

        /// <summary>
        /// Starts the worker loop on a thread pool thread.
        /// </summary>
        private void StartBackGroundWorker()
        {
            bgWork1.RunWorkerAsync();
        }

        /// <summary>
        /// Only requests cancellation. The loop ends after its current pass, so a frame being sent
        /// may still complete.
        /// </summary>
        private void StopBackGroundWorker()
        {
            bgWork1.CancelAsync();
        }

        /// <summary>
        /// One pass of the worker loop. When idle, it waits for the tick flag, clears the input,
        /// asks GetTxMessage for a frame, sends it, marks it pending and reports it. When a frame
        /// is pending, the next tick flag means the reply was lost; otherwise it reads the bytes
        /// that have arrived and feeds them to the frame parser.
        /// </summary>
        private void HandlerBackGroundWorker_DoWork()
        {
            // A fresh buffer each pass, used first for the frame to send and then for received
            // bytes.
            byte[] buffer = new byte[Comm.RtxLength];
            // Idle: no frame is awaiting a reply.
            if (RtxStatus != 1)
            {
                if (Tx100msFlg)
                {
                    Tx100msFlg = false;
                    // Stale input is dropped just before the send, so the pending reply is parsed
                    // from clean data.
                    ReceiveMessageClear();
                    if (GetTxMessage(buffer))
                    {
                        TransferMessage(buffer);
                        // Marks the frame pending before reporting it. ProgressChanged records the
                        // restart index for a later resend.
                        RtxStatus = 1;
                        bgWork1.ReportProgress(0, buffer);
                    }
                }
                // Polls about every 30 ms, so a tick flag is noticed within one sleep.
                Thread.Sleep(30);
                return;
            }
            // A full tick passed without a complete reply, so the exchange counts as lost.
            if (Tx100msFlg)
            {
                Console.WriteLine("TxExit : " + RxdPointer.ToString());
                TxRetryCount++;
                RtxStatus = 0;
                RxdPointer = Comm.RtxPointer.STX;
                // Set while fewer than three consecutive frames are lost, so the watchdog ends the
                // link about 1.3 s later unless a reply reloads it to 30. Further misses leave the
                // countdown running.
                if (TxRetryCount < 3)
                {
                    regular_com_count = 13;
                    Console.WriteLine("retry  regular_com_count = 13");
                }
                AddItemListBox("Retry1");
                // A lost parameter frame is resent from the first index of that frame, which
                // ProgressChanged saved in rtx_param_index_backup. The resend is built on the UI
                // thread, which runs the parameter sequence and owns its index and send buffer.
                Invoke((MethodInvoker)delegate
                {
                    if (param_rtx_flag)
                    {
                        rtx_param_index_now = rtx_param_index_backup;
                        Retry_Send_ParamRtxSequence(write_request);
                    }
                });
            }
            else
            {
                // Still waiting within the tick: read whatever has arrived.
                int length = ReceiveMessage(buffer);
                // Too many bytes waiting is handled like a lost reply, with the same resend of the
                // current parameter page.
                if (length > Comm.RtxLength)
                {
                    Console.WriteLine("TxExit : Length Over.");
                    TxRetryCount++;
                    RtxStatus = 0;
                    RxdPointer = Comm.RtxPointer.STX;
                    AddItemListBox("Retry2");
                    Invoke((MethodInvoker)delegate
                    {
                        if (param_rtx_flag)
                        {
                            rtx_param_index_now = rtx_param_index_backup;
                            Retry_Send_ParamRtxSequence(write_request);
                        }
                    });
                }
                else
                {
                    // Short pause before parsing.
                    Thread.Sleep(3);
                    // A complete frame with a matching check byte ends the exchange and resets the
                    // retry count. A partial frame leaves RtxStatus at 1, and the next pass keeps
                    // reading.
                    if (GetRxMessage(buffer, length))
                    {
                        bgWork1.ReportProgress(1, buffer);
                        TxRetryCount = 0;
                        RtxStatus = 0;
                    }
                }
            }
        }

        /// <summary>
        /// UI-thread half of the worker. It logs each frame as comma-separated hex. For a sent
        /// frame, it records which parameter row the frame started from. For a received frame, it
        /// decodes it, updates the model and parameter state, and restarts the 30-tick watchdog.
        /// </summary>
        private void HandlerBackGroundWorker_ProgressChanged(int mode, byte[] Data)
        {
            // For example, bytes 0x02, 0xA0 become "02,A0".
            string text = BitConverter.ToString(Data).Replace("-", ",");
            WriteLog(text);
            if (mode == 0)
            {
                AddItemListBox(text + ",Tx");
                // rtx_param_index_old is the first row of the frame just built, so a resend after
                // a loss restarts from it.
                if (param_rtx_flag)
                {
                    rtx_param_index_backup = rtx_param_index_old;
                }
            }
            else
            {
                AddItemListBox(text + ",Rx");
                // Decoding must come before UpdateTabPageNormalMonitor, which reads the freshly
                // decoded values.
                UpdateReceiveData(Data);
                UpdateTabPageNormalMonitor();
                // The first received frame after connecting also arms the regular watchdog.
                regular_com = true;
                regular_com_count = 30;
            }
        }

        /// <summary>
        /// Byte-by-byte frame parser whose position (RxdPointer) survives between calls. It waits
        /// for STX, requires the sender byte FROM_D next (otherwise restarts), takes data bytes by
        /// position, waits at ETX until an ETX byte arrives, and finally compares the check byte
        /// with Comm.CalcBCC over RxdBuffer. On a match, the frame is copied into Buffer and true
        /// is returned; bytes after it in this chunk are dropped.
        /// </summary>
        private bool GetRxMessage(byte[] Buffer, int ReceiveLength)
        {
            // ReceiveLength may be 0, in which case nothing changes and false is returned.
            for (int i = 0; i < ReceiveLength; i++)
            {
                // Each byte is stored before it is checked. A rejected byte at the STX or ETX
                // position is therefore overwritten by the next one.
                RxdBuffer[(int)RxdPointer] = Buffer[i];
                switch (RxdPointer)
                {
                    case Comm.RtxPointer.STX:
                        if (Buffer[i] == Comm.RtxData.STX)
                        {
                            RxdPointer++;
                        }
                        break;
                    // Only frames from the expected sender are kept; anything else restarts the
                    // search for STX.
                    case Comm.RtxPointer.FROM:
                        if (Buffer[i] == Comm.RtxData.FROM_D)
                        {
                            RxdPointer++;
                        }
                        else
                        {
                            RxdPointer = Comm.RtxPointer.STX;
                        }
                        break;
                    // The pointer stays at ETX until an ETX byte arrives. Other bytes keep
                    // overwriting that slot.
                    case Comm.RtxPointer.ETX:
                        if (Buffer[i] == Comm.RtxData.ETX)
                        {
                            RxdPointer++;
                        }
                        break;
                    // The pointer returns to STX whether or not the check byte matches. A bad
                    // frame is simply dropped.
                    case Comm.RtxPointer.BCC:
                        RxdPointer = Comm.RtxPointer.STX;
                        if (Buffer[i] == Comm.CalcBCC(RxdBuffer))
                        {
                            RxdBuffer.CopyTo(Buffer, 0);
                            return true;
                        }
                        break;
                    // Data positions and any position not named above just advance.
                    case Comm.RtxPointer.DATA:
                    default:
                        RxdPointer++;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the single frame to send this tick, in priority order: a parameter frame
        /// (TxEventPrm), then nothing at all while a backup or parameter exchange is outstanding,
        /// then an alarm frame, then a periodic status frame every 10 calls (every 20 after
        /// repeated misses). Returns false when nothing is due, and the worker then sends nothing.
        /// </summary>
        private bool GetTxMessage(byte[] Txd)
        {
            int interval;
            // After three straight misses the status poll interval doubles, from about 1 s to
            // about 2 s at one call per tick.
            if (TxRetryCount < 3)
            {
                interval = 10;
            }
            else
            {
                TxRetryCount = 3;
                interval = 20;
            }
            // Counts on every call, even when a parameter or alarm frame wins. A status frame due
            // during such a frame waits in TxEventNML.
            TxEventNMLCount++;
            if (TxEventNMLCount >= interval)
            {
                TxEventNMLCount = 0;
                TxEventNML = true;
            }
            // Parameter frames come first so the page sequences advance one page per tick.
            if (TxEventPrm)
            {
                TxEventPrm = false;
                nml_txd.GetTxd(Txd, Comm.Mode.NML1);
                return true;
            }
            // While a page is outstanding, no alarm or status frame is sent between it and its
            // reply.
            if (param_backup_rtx_flag)
            {
                return false;
            }
            if (param_rtx_flag)
            {
                return false;
            }
            // Alarm frames go out only when no parameter exchange is active.
            if (TxEventAlarm)
            {
                TxEventAlarm = false;
                nml_txd.GetTxd(Txd, Comm.Mode.NML2);
                return true;
            }
            // Status frame, carrying the df_write_request countdown.
            if (TxEventNML)
            {
                TxEventNML = false;
                // After a successful write, the first status frame sets the countdown to 3. The
                // next frame decrements it to 2 and keeps the flag; the one after decrements it to
                // 1 and clears the flag. So the flag travels in two status frames, and the
                // countdown returns to 0 one frame later.
                if (DfWriteTxCount == 0)
                {
                    if (write_req_edge)
                    {
                        write_req_edge = false;
                        nml_txd.df_write_request = true;
                        DfWriteTxCount = 3;
                    }
                }
                else
                {
                    // Once the countdown is running, a new write_req_edge waits until it reaches
                    // 0.
                    DfWriteTxCount--;
                    if (DfWriteTxCount == 1)
                    {
                        nml_txd.df_write_request = false;
                    }
                }
                // Built after the flag update, so this frame carries the new df_write_request
                // value.
                nml_txd.GetTxd(Txd, Comm.Mode.NML);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every received frame goes to all four decoders.
        /// </summary>
        private void UpdateReceiveData(byte[] Rxd)
        {
            nml_rxd.Update(Rxd);
            cbk_rxd.Update(Rxd);
            prk_rxd.Update(Rxd);
            tst_rxd.Update(Rxd);
        }

        private void AddItemListBox(string value)
        {
        }

        /// <summary>
        /// Opens the traffic log once. The name is "log-&lt;short date without
        /// separators&gt;-&lt;n&gt;.csv" in the working directory, where n is the first number for
        /// which no file exists yet, starting at 0. The short date format depends on the current
        /// culture.
        /// </summary>
        private void StartLog()
        {
            Console.WriteLine("");
            if (sw == null)
            {
                // Only "/" is removed from the short date.
                string path = Environment.CurrentDirectory + "\\log-" + DateTime.Now.ToShortDateString().Replace("/", string.Empty) + "-";
                int i = 0;
                while (true)
                {
                    if (!File.Exists(path + i.ToString() + ".csv"))
                    {
                        path = path + i.ToString() + ".csv";
                        break;
                    }
                    i++;
                }
                // Overwrites nothing, because the loop above chose a name that did not exist yet.
                sw = new StreamWriter(path, false, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Prefixes each line with the local long time string and a comma.
        /// </summary>
        private void WriteLog(string Text)
        {
            if (sw != null)
            {
                sw.WriteLine(DateTime.Now.ToLongTimeString() + "," + Text);
            }
        }

        /// <summary>
        /// Closes and forgets the writer, so StartLog can open a new file later.
        /// </summary>
        private void StopLog()
        {
            if (sw != null)
            {
                sw.Close();
                sw = null;
            }
        }

        private void UpdateTabPageCommon()
        {
        }

        private void InitializeTabPageNormal()
        {
        }

        /// <summary>
        /// Called for every received frame. It takes over the model and version, derives Param_type
        /// from the drive's parameter version, handles acknowledgements of backup pages and
        /// parameter pages, counts alarms, and refreshes row visibility when the password state
        /// changes.
        /// </summary>
        private void UpdateTabPageNormalMonitor()
        {
            int version = 0;
            tsslblMon.Text = nml_rxd.debug_monitor;
            // Must run before the Param_type logic, which reads the Model and Current stored here.
            New_SetModel2(nml_rxd.model, nml_rxd.current, nml_rxd.soft_version_L, nml_rxd.soft_version_H);
            SetPrmVersion2(nml_rxd.prm_version);
            // For example, high byte 0x01 and low byte 0x02 give 258.
            version = (nml_rxd.soft_version_H << 8) + nml_rxd.soft_version_L;
            // Param_type_old keeps the current layout whenever the drive is about to be refused,
            // so the disconnect path can restore it.
            if (Check_model())
            {
                Param_type_old = Param_type;
            }
            // A refused version leaves Param_type unchanged.
            if (version > CheckOfficialVersion && version < CheckDevelopmentVersion)
            {
                Param_type_old = Param_type;
            }
            else
            {
                // Saves the old layout only when the reported version disagrees with it. Then
                // prm_version 2, 3, 4 and 5 map to layouts 1, 2, 3 and 4, and any other value maps
                // to 0.
                if ((Param_type == 1 && nml_rxd.prm_version != 2)
                    || (Param_type == 0 && nml_rxd.prm_version != 1)
                    || (Param_type == 2 && nml_rxd.prm_version != 3)
                    || (Param_type == 3 && nml_rxd.prm_version != 4)
                    || (Param_type == 4 && nml_rxd.prm_version != 5))
                {
                    Param_type_old = Param_type;
                }
                if (nml_rxd.prm_version == 2)
                {
                    Param_type = 1;
                }
                else if (nml_rxd.prm_version == 3)
                {
                    Param_type = 2;
                }
                else if (nml_rxd.prm_version == 4)
                {
                    Param_type = 3;
                }
                else if (nml_rxd.prm_version == 5)
                {
                    Param_type = 4;
                }
                else
                {
                    Param_type = 0;
                }
            }
            // Page number from the reply: prm_page * 100 + prm_index * 20. For example, page 0
            // index 2 gives 40, where slot 3 holds Pn043; page 4 index 0 gives 400, where slots 0
            // to 3 and 10 hold Pn400 to Pn403 and Pn410. Setting param_ack_checked tells
            // ParamBackupRtxSequence the page arrived.
            if (param_backup_rtx_flag && nml_rxd.param_ack_receive)
            {
                nml_rxd.param_ack_receive = false;
                nml_rxd.param_ack_checked = true;
                // The same numbering as PRM_TX: a page covers numbers prm_no to prm_no + 19.
                int prm_no = nml_rxd.prm_page * 100 + nml_rxd.prm_index * 20;
                // Page 40 does not clear param_backup_rtx_flag, so GetTxMessage stays blocked
                // until page 400 arrives.
                if (prm_no == 40)
                {
                    Backup_Pn43 = nml_rxd.recv_param[3];
                }
                else if (prm_no == 400)
                {
                    Backup_Pn400 = nml_rxd.recv_param[0];
                    Backup_Pn401 = nml_rxd.recv_param[1];
                    Backup_Pn402 = nml_rxd.recv_param[2];
                    Backup_Pn403 = nml_rxd.recv_param[3];
                    Backup_Pn410 = nml_rxd.recv_param[10];
                    param_backup_rtx_flag = false;
                }
                else
                {
                    param_backup_rtx_flag = false;
                }
            }
            // A read or write page was acknowledged. Its 20 received values go into dtRxPrm
            // through SetParamDGV2.
            if (param_rtx_flag && nml_rxd.param_ack_receive)
            {
                nml_rxd.param_ack_receive = false;
                nml_rxd.param_ack_checked = true;
                NEW_PARAM_IDX index = NEW_PARAM_IDX._000;
                int prm_no = nml_rxd.prm_page * 100 + nml_rxd.prm_index * 20;
                // Pn700 to Pn719 is the last page, so a read stops expecting replies here, which
                // lets PRM_TX_END finish.
                if (ChkLastPagePrmIdx(prm_no))
                {
                    param_rtx_flag = false;
                }
                // The grid is built on the first acknowledgement if no file had built it, so
                // dtRxPrm exists before SetParamDGV2 writes to it.
                if (!initial_param)
                {
                    initial_param = true;
                    InitializeParameterDataGridView2(dgNI1);
                    dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = true;
                }
                AddItemListBox(prm_no.ToString());
                // Slot i holds parameter prm_no + i. Numbers without an enum member (for example 9
                // in page 0) are skipped by GetPrmIdx2.
                for (int i = 0; i < 20; i++)
                {
                    if (GetPrmIdx2(prm_no + i, ref index))
                    {
                        SetParamDGV2(index, nml_rxd.recv_param[i]);
                        Console.WriteLine("Pn" + (prm_no + i).ToString() + " : " + nml_rxd.recv_param[i].ToString());
                    }
                }
            }
            // Counts entries 0 to 9 whose first field is nonzero.
            if (alarm_rtx_flag)
            {
                alarm_count = 0;
                for (short i = 0; i < 10; i++)
                {
                    if (nml_rxd.recv_err_log[i, 0] != 0)
                    {
                        alarm_count++;
                    }
                }
            }
            // Row visibility is rebuilt only when the password state reported by the drive
            // changes.
            bool password = nml_rxd.password_ok;
            if (password != bPasswordOld)
            {
                UpdateParamVisible2(password);
            }
            bPasswordOld = password;
        }

        /// <summary>
        /// Runs one step of at most one request per tick, in priority order: backup read, parameter
        /// read, parameter write, and otherwise the alarm sequence. Because _COM_WRITE raises
        /// param_backup_req and write_request together, the backup pages are always read before the
        /// write begins.
        /// </summary>
        private void UpdateTabPageNormalCommand()
        {
            // param_backup_req stays set until ParamBackupRtxSequence returns true (finished or
            // timed out).
            if (param_backup_req)
            {
                if (ParamBackupRtxSequence())
                {
                    param_backup_req = false;
                }
            }
            else if (read_request)
            {
                // ParamRtxSequence returns true both on completion and on timeout;
                // read_write_timeout tells them apart.
                if (ParamRtxSequence(false))
                {
                    read_request = false;
                    // On timeout the grid is left as it was. Bat_result was already set by the
                    // sequence.
                    if (read_write_timeout)
                    {
                        read_write_timeout = false;
                        return;
                    }
                    // During the batch verify only RECV_VALUE is refreshed. _COM_VERIFY then
                    // compares and runs the retry fill once.
                    if (verifying)
                    {
                        UpdateDGVforVerify();
                        request_verifying_retry = true;
                        verifyresult_close_req = true;
                        verifying = false;
                        return;
                    }
                    // Normal read completion: build the grid if needed and take over all received
                    // values.
                    if (!initial_param)
                    {
                        initial_param = true;
                        InitializeParameterDataGridView2(dgNI1);
                    }
                    // Editing is allowed again once the values are in.
                    dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;
                    UpdateDGV2();
                    // The grid now holds driver values, so the file's driver info no longer
                    // applies.
                    Read_Driver_Version = null;
                    if (!disp_value)
                    {
                        ResizeParam_Us();
                    }
                    if (Controll_Mode == CONTROLL_MODE.CTL_USER)
                    {
                        UpdateParamVisible2(false);
                    }
                    else
                    {
                        UpdateParamVisible2(true);
                    }
                    txbNI1.Text = null;
                    // disp_value and datafile_savemode both true mark the grid as holding driver
                    // values.
                    disp_value = true;
                    datafile_savemode = true;
                    txtBoxFilename.Text = null;
                    label7.Text = MessageBoxResource.H_FileInfo;
                    // Rows that were still "-" are filled a tick later by UpdateDGV_retry.
                    Req_retry_updateDGV = true;
                    Model_diff = false;
                }
            }
            else if (write_request)
            {
                // write_request is cleared only when the sequence ends, which is what _COM_WRITE
                // waits for.
                if (ParamRtxSequence(true))
                {
                    write_request = false;
                }
            }
            else
            {
                // The alarm sequence runs only while no parameter request is pending. This is also
                // where com_status is first raised after connecting.
                AlarmRtxSequence();
            }
        }

        /// <summary>
        /// One step per tick of the parameter read or write exchange. An acknowledged page moves
        /// RX_WAIT back to TX for the next page. PRM_CHECK validates every value before a write;
        /// PRM_TX fills a 20-slot frame for one page; RX_WAIT resends it each tick; TX_END waits
        /// for the last acknowledgement. Returns true when finished, failed or timed out, and false
        /// while still running. The argument write_request shadows the field of the same name.
        /// </summary>
        private bool ParamRtxSequence(bool write_request)
        {
            bool result = false;
            // param_ack_checked is set by UpdateTabPageNormalMonitor when the reply to the
            // outstanding page has been stored.
            if (param_rtx_cc == E_PRM_RTX.PRM_RX_WAIT && nml_rxd.param_ack_checked)
            {
                nml_rxd.param_ack_checked = false;
                param_rtx_cc = E_PRM_RTX.PRM_TX;
                param_rtx_timeout = 0;
            }
            param_rtx_timeout++;
            // 50 ticks (about 5 s) without progress aborts the whole read or write and ends the
            // batch run with an error. The next call starts again from PRM_CHECK.
            if (param_rtx_timeout >= 50)
            {
                param_rtx_timeout = 0;
                param_rtx_cc = E_PRM_RTX.PRM_CHECK;
                rtx_param_index_now = NEW_PARAM_IDX._000;
                rtx_param_index_old = NEW_PARAM_IDX._000;
                param_rtx_flag = false;
                read_write_timeout = true;
                if (write_request)
                {
                    ChangeReadOnly_DGV();
                    ModelessMessageBox("Write Failure. Timeout.");
                    Bat_result = BAT_RESULT._ERR_WRITE_DRV;
                }
                else
                {
                    ModelessMessageBox("Read Failure. Timeout.");
                    ChangeReadOnly_DGV();
                    Console.WriteLine("TimeOut");
                    Bat_result = BAT_RESULT._ERR_COM;
                }
                return true;
            }
            switch (param_rtx_cc)
            {
                // Before a write, every value that will be sent must parse and lie within its MIN
                // and MAX. A failure ends the run with _ERR_DATA1, or with _ERR_DATA2 for the one
                // case where row _250 shows 1 on a 48 V 30 A drive. Reads skip the checks.
                case E_PRM_RTX.PRM_CHECK:
                    {
                        param_rtx_timeout = 0;
                        // The check is skipped entirely when Pn701 holds 3 or 5, or Pn300 holds 5;
                        // GetParamDGV2 returns "" only when it filled check_value.
                        if (write_request)
                        {
                            Int16 check_value = 0;
                            bool skip_check = false;
                            // GetParamDGV2 returns "" on success, so the comparison with
                            // check_value is made only for a valid value.
                            if (GetParamDGV2(NEW_PARAM_IDX._701, ref check_value) == "" && (check_value == 3 || check_value == 5))
                            {
                                skip_check = true;
                            }
                            else if (GetParamDGV2(NEW_PARAM_IDX._300, ref check_value) == "" && check_value == 5)
                            {
                                skip_check = true;
                            }
                            if (!skip_check)
                            {
                                int param_type;
                                // A loaded file is checked with its own layout, driver values with
                                // the drive's.
                                if (disp_value && !datafile_savemode)
                                {
                                    param_type = File_Param_type;
                                }
                                else
                                {
                                    param_type = Param_type;
                                }
                                bool model_48v_30a = false;
                                if (Model == MODEL._48V && Current == CURRENT._30A)
                                {
                                    model_48v_30a = true;
                                }
                                int end_index;
                                // In user mode only rows before _400 are checked; in admin mode
                                // every row up to _9999 is.
                                if (Controll_Mode == CONTROLL_MODE.CTL_USER)
                                {
                                    end_index = (int)NEW_PARAM_IDX._400;
                                }
                                else
                                {
                                    end_index = (int)NEW_PARAM_IDX._9999;
                                }
                                for (rtx_param_index_now = NEW_PARAM_IDX._000; (int)rtx_param_index_now < end_index; rtx_param_index_now++)
                                {
                                    Int16 value = 0;
                                    // Rows absent from the layout are skipped. They hold "-" and
                                    // would fail the parse.
                                    if (param_type == 0 && rtx_param_index_now == NEW_PARAM_IDX._180)
                                        continue;
                                    if (param_type != 2 && param_type != 4
                                        && rtx_param_index_now >= NEW_PARAM_IDX._520 && rtx_param_index_now <= NEW_PARAM_IDX._535)
                                        continue;
                                    if ((param_type == 2 || param_type == 4)
                                        && rtx_param_index_now >= NEW_PARAM_IDX._501 && rtx_param_index_now <= NEW_PARAM_IDX._504)
                                        continue;
                                    if (param_type != 3 && param_type != 4
                                        && (rtx_param_index_now == NEW_PARAM_IDX._043 || rtx_param_index_now == NEW_PARAM_IDX._410))
                                        continue;
                                    // A non-empty result is an error text naming the failure.
                                    string error = GetParamDGV2(rtx_param_index_now, ref value);
                                    if (error != "")
                                    {
                                        int prm_no = GetPrmNo2(rtx_param_index_now);
                                        ModelessMessageBox("Write Failure. Parameter NG. : PrmNo." + prm_no.ToString("000") + "\n" + error);
                                        decimal disp;
                                        if (decimal.TryParse(dtPrm.Rows[(int)rtx_param_index_now][(int)eDG.DISP_VALUE].ToString(), out disp))
                                        {
                                            // 48 V with 30 A raises the minimum of _250 to 2, so a
                                            // value of 1 lands here with its own error code.
                                            if (model_48v_30a && rtx_param_index_now == NEW_PARAM_IDX._250 && disp == decimal.One)
                                            {
                                                Bat_result = BAT_RESULT._ERR_DATA2;
                                                dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;
                                                return true;
                                            }
                                        }
                                        Bat_result = BAT_RESULT._ERR_DATA1;
                                        dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;
                                        return true;
                                    }
                                }
                            }
                        }
                        // Checks passed, or this is a read: start sending from the first row.
                        rtx_param_index_now = NEW_PARAM_IDX._000;
                        rtx_param_index_old = NEW_PARAM_IDX._000;
                        param_rtx_cc = E_PRM_RTX.PRM_TX;
                    }
                    break;
                // Builds one frame for the 20-number page containing rtx_param_index_now, then
                // advances the index past every row placed in it. The next step is RX_WAIT when
                // rows remain and TX_END after the last page.
                case E_PRM_RTX.PRM_TX:
                    {
                        int param_type;
                        bool use_backup;
                        // A file from layout 0 or 1 lacks Pn043 and Pn410. When the drive uses
                        // layout 3 or 4, the values from the backup read are sent for those two
                        // rows instead.
                        if (disp_value && !datafile_savemode)
                        {
                            param_type = File_Param_type;
                            // For example, File_Param_type 1 with Param_type 3 sets use_backup.
                            if (File_Param_type <= 1 && Param_type >= 3)
                            {
                                use_backup = true;
                            }
                            else
                            {
                                use_backup = false;
                            }
                        }
                        else
                        {
                            param_type = Param_type;
                            use_backup = false;
                        }
                        // A read always follows the drive's layout.
                        if (!write_request)
                        {
                            param_type = Param_type;
                            use_backup = false;
                        }
                        // Every slot starts at 0, so numbers without a row are sent as 0.
                        for (int i = 0; i < nml_txd.send_param.Length; i++)
                        {
                            nml_txd.send_param[i] = 0;
                        }
                        // Remembered as the restart point for a resend; ProgressChanged copies it
                        // to rtx_param_index_backup.
                        rtx_param_index_old = rtx_param_index_now;
                        param_rtx_flag = true;
                        nml_txd.prm_set_request = write_request;
                        nml_txd.prm_write_request = write_request;
                        // For example, row _125 gives prm_no 125, page 1 and index (125 - 100) /
                        // 20 = 1. The frame then covers 120 to 139, and page_no is 125 / 20 = 6.
                        int prm_no = GetPrmNo2(rtx_param_index_now);
                        Console.WriteLine("Index : " + prm_no.ToString());
                        // The byte casts hold because numbers stay below 800, giving at most page
                        // 7 and index 4.
                        nml_txd.prm_page = (byte)(prm_no / 100);
                        nml_txd.prm_index = (byte)((prm_no - 100 * nml_txd.prm_page) / 20);
                        // Rows belong to this frame while number / 20 equals page_no.
                        int page_no = prm_no / 20;
                        int send_index = 0;
                        // Slot number is parameter number % 20. For page 120 to 139, rows _120 to
                        // _123 and _125 to _128 fill slots 0 to 3 and 5 to 8, and slot 4 stays 0.
                        while (rtx_param_index_now < NEW_PARAM_IDX._9999)
                        {
                            int now_no = GetPrmNo2(rtx_param_index_now);
                            // The first row of the next page ends the frame, and the remaining
                            // slots are zeroed.
                            if (now_no / 20 != page_no)
                            {
                                for (; send_index < 20; send_index++)
                                {
                                    nml_txd.send_param[send_index] = 0;
                                }
                                break;
                            }
                            // Zero-fills any gap up to this row's slot.
                            for (; send_index < now_no % 20; send_index++)
                            {
                                nml_txd.send_param[send_index] = 0;
                            }
                            Int16 value = 0;
                            // Backup values take the place of the file's missing Pn043 and Pn410.
                            if (use_backup && rtx_param_index_now == NEW_PARAM_IDX._043)
                            {
                                nml_txd.send_param[now_no % 20] = Backup_Pn43;
                            }
                            else if (use_backup && rtx_param_index_now == NEW_PARAM_IDX._410)
                            {
                                nml_txd.send_param[now_no % 20] = Backup_Pn410;
                            }
                            else if (Controll_Mode == CONTROLL_MODE.CTL_USER)
                            {
                                // In user mode Pn001 to Pn008 are clamped to the drive's Pn400 to
                                // Pn401. For example, a value of 50 with Pn400 = 100 is sent as
                                // 100.
                                if (rtx_param_index_now >= NEW_PARAM_IDX._001 && rtx_param_index_now <= NEW_PARAM_IDX._008)
                                {
                                    GetParamDGV2(rtx_param_index_now, ref value);
                                    nml_txd.send_param[now_no % 20] = value;
                                    if (value < Backup_Pn400)
                                    {
                                        nml_txd.send_param[now_no % 20] = Backup_Pn400;
                                    }
                                    else if (value > Backup_Pn401)
                                    {
                                        nml_txd.send_param[now_no % 20] = Backup_Pn401;
                                    }
                                }
                                else if (rtx_param_index_now >= NEW_PARAM_IDX._031 && rtx_param_index_now <= NEW_PARAM_IDX._034)
                                {
                                    // Pn031 to Pn034 are clamped to the drive's Pn402 to Pn403 in
                                    // the same way.
                                    GetParamDGV2(rtx_param_index_now, ref value);
                                    nml_txd.send_param[now_no % 20] = value;
                                    if (value < Backup_Pn402)
                                    {
                                        nml_txd.send_param[now_no % 20] = Backup_Pn402;
                                    }
                                    else if (value > Backup_Pn403)
                                    {
                                        nml_txd.send_param[now_no % 20] = Backup_Pn403;
                                    }
                                }
                                else if (rtx_param_index_now == NEW_PARAM_IDX._400)
                                {
                                    // Pn400 to Pn403 always carry the drive's own values in user
                                    // mode, so these limits cannot be changed from the grid.
                                    nml_txd.send_param[now_no % 20] = Backup_Pn400;
                                }
                                else if (rtx_param_index_now == NEW_PARAM_IDX._401)
                                {
                                    nml_txd.send_param[now_no % 20] = Backup_Pn401;
                                }
                                else if (rtx_param_index_now == NEW_PARAM_IDX._402)
                                {
                                    nml_txd.send_param[now_no % 20] = Backup_Pn402;
                                }
                                else if (rtx_param_index_now == NEW_PARAM_IDX._403)
                                {
                                    nml_txd.send_param[now_no % 20] = Backup_Pn403;
                                }
                                else
                                {
                                    GetParamDGV2(rtx_param_index_now, ref value);
                                    nml_txd.send_param[now_no % 20] = value;
                                }
                            }
                            else
                            {
                                // Admin mode sends the grid value of every row as shown.
                                GetParamDGV2(rtx_param_index_now, ref value);
                                nml_txd.send_param[now_no % 20] = value;
                            }
                            send_index++;
                            // After each row the index skips rows the layout lacks, so they are
                            // neither sent nor counted.
                            rtx_param_index_now++;
                            if (param_type == 0 && rtx_param_index_now == NEW_PARAM_IDX._180)
                            {
                                rtx_param_index_now++;
                            }
                            // Jumping 16 from _520 lands on _600, past _520 to _535.
                            if (param_type != 2 && param_type != 4 && rtx_param_index_now == NEW_PARAM_IDX._520)
                            {
                                rtx_param_index_now += 16;
                            }
                            // Jumping 4 from _501 lands on _505.
                            if ((param_type == 2 || param_type == 4) && rtx_param_index_now == NEW_PARAM_IDX._501)
                            {
                                rtx_param_index_now += 4;
                            }
                            // Reached only by a single step, so each of _043 and _410 is skipped
                            // on its own.
                            if (param_type != 3 && param_type != 4 && !use_backup)
                            {
                                if (rtx_param_index_now == NEW_PARAM_IDX._043 || rtx_param_index_now == NEW_PARAM_IDX._410)
                                {
                                    rtx_param_index_now++;
                                }
                            }
                            // User-mode writes jump 34 rows from _500 to _700, skipping the _500
                            // to _606 block.
                            if (write_request && Controll_Mode == CONTROLL_MODE.CTL_USER && rtx_param_index_now == NEW_PARAM_IDX._500)
                            {
                                rtx_param_index_now += 34;
                            }
                            // A full 20-slot frame ends early.
                            if (send_index >= 20)
                            {
                                break;
                            }
                        }
                        // Rows remain: wait for the acknowledgement, then build the next page.
                        if (rtx_param_index_now < NEW_PARAM_IDX._9999)
                        {
                            param_rtx_cc = E_PRM_RTX.PRM_RX_WAIT;
                        }
                        else
                        {
                            rtx_param_index_now = NEW_PARAM_IDX._000;
                            rtx_param_index_old = NEW_PARAM_IDX._000;
                            param_rtx_cc = E_PRM_RTX.PRM_TX_END;
                        }
                        // The worker sends the frame on its next tick and reports it.
                        TxEventPrm = true;
                        param_rtx_timeout = 0;
                    }
                    break;
                // The same frame (nml_txd is unchanged) is offered again every tick until the
                // acknowledgement arrives or the 50-tick timeout hits.
                case E_PRM_RTX.PRM_RX_WAIT:
                    TxEventPrm = true;
                    break;
                // After the last page, wait for its acknowledgement. A read also waits until
                // UpdateTabPageNormalMonitor clears param_rtx_flag on the Pn700 page.
                case E_PRM_RTX.PRM_TX_END:
                    if (nml_rxd.param_ack_checked)
                    {
                        // Keeps the acknowledgement pending and the timeout reset until the last
                        // page of the read has been stored.
                        if (param_rtx_flag && !write_request)
                        {
                            result = false;
                            param_rtx_cc = E_PRM_RTX.PRM_TX_END;
                            param_rtx_timeout = 0;
                        }
                        else
                        {
                            // Resets everything so the next request starts again at PRM_CHECK.
                            nml_rxd.param_ack_checked = false;
                            rtx_param_index_now = NEW_PARAM_IDX._000;
                            rtx_param_index_old = NEW_PARAM_IDX._000;
                            param_rtx_timeout = 0;
                            param_rtx_cc = E_PRM_RTX.PRM_CHECK;
                            result = true;
                            if (write_request)
                            {
                                // Asks the drive to store the written values: the flag goes out in
                                // the next frames, and write_req_edge starts the countdown in
                                // GetTxMessage.
                                nml_txd.df_write_request = true;
                                write_req_edge = true;
                                dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;
                                // RECV_VALUE of row 0 is set to "-". _COM_VERIFY proceeds only
                                // after the verify read has replaced it.
                                dtPrm.Rows[0][(int)eDG.RECV_VALUE] = "-";
                                ModelessMessageBox("Write Success.");
                            }
                        }
                    }
                    else
                    {
                        TxEventPrm = true;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the frame starting at rtx_param_index_now after a lost reply, on the UI thread
        /// through Invoke from the worker. It always uses Param_type and the grid value for every
        /// slot; the user-mode clamps and backup substitution of PRM_TX are not applied here. The
        /// next step is set as in PRM_TX.
        /// </summary>
        private void Retry_Send_ParamRtxSequence(bool write_request)
        {
            for (int i = 0; i < nml_txd.send_param.Length; i++)
            {
                nml_txd.send_param[i] = 0;
            }
            // Becomes the restart point again if this resend is lost too.
            rtx_param_index_old = rtx_param_index_now;
            param_rtx_flag = true;
            nml_txd.prm_set_request = write_request;
            nml_txd.prm_write_request = write_request;
            int prm_no = GetPrmNo2(rtx_param_index_now);
            Console.WriteLine("Index : " + prm_no.ToString());
            nml_txd.prm_page = (byte)(prm_no / 100);
            nml_txd.prm_index = (byte)((prm_no - 100 * nml_txd.prm_page) / 20);
            int page_no = prm_no / 20;
            int send_index = 0;
            while (rtx_param_index_now < NEW_PARAM_IDX._9999)
            {
                int now_no = GetPrmNo2(rtx_param_index_now);
                if (now_no / 20 != page_no)
                {
                    for (; send_index < 20; send_index++)
                    {
                        nml_txd.send_param[send_index] = 0;
                    }
                    break;
                }
                for (; send_index < now_no % 20; send_index++)
                {
                    nml_txd.send_param[send_index] = 0;
                }
                Int16 value = 0;
                // An invalid grid value leaves value at 0, which is sent.
                GetParamDGV2(rtx_param_index_now, ref value);
                nml_txd.send_param[now_no % 20] = value;
                send_index++;
                rtx_param_index_now++;
                if (Param_type == 0 && rtx_param_index_now == NEW_PARAM_IDX._180)
                {
                    rtx_param_index_now++;
                }
                // Loops rather than jumps, so the skip also works if the index is already inside
                // _520 to _535.
                while (Param_type != 2 && Param_type != 4
                    && rtx_param_index_now >= NEW_PARAM_IDX._520 && rtx_param_index_now <= NEW_PARAM_IDX._535)
                {
                    rtx_param_index_now++;
                }
                // Steps through _501 to _504 one at a time for layouts 2 and 4.
                if (Param_type == 2 || Param_type == 4)
                {
                    while (rtx_param_index_now >= NEW_PARAM_IDX._501 && rtx_param_index_now <= NEW_PARAM_IDX._504)
                    {
                        rtx_param_index_now++;
                    }
                }
                if (Param_type != 3 && Param_type != 4)
                {
                    if (rtx_param_index_now == NEW_PARAM_IDX._043 || rtx_param_index_now == NEW_PARAM_IDX._410)
                    {
                        rtx_param_index_now++;
                    }
                }
                if (send_index >= 20)
                {
                    break;
                }
            }
            // Same step choice as in PRM_TX.
            if (rtx_param_index_now < NEW_PARAM_IDX._9999)
            {
                param_rtx_cc = E_PRM_RTX.PRM_RX_WAIT;
            }
            else
            {
                rtx_param_index_now = NEW_PARAM_IDX._000;
                rtx_param_index_old = NEW_PARAM_IDX._000;
                param_rtx_cc = E_PRM_RTX.PRM_TX_END;
            }
            TxEventPrm = true;
            param_rtx_timeout = 0;
        }

        /// <summary>
        /// Reads the alarm history in two exchanges: alarm_no 1, then alarm_no 6. Each is resent
        /// every two ticks until its acknowledgement arrives, and after the second one
        /// Get_alarm_req is cleared. State 0 also completes the connection handshake.
        /// </summary>
        private void AlarmRtxSequence()
        {
            // There is no timeout; the request is repeated until the drive answers or the watchdog
            // drops the link.
            switch (alarm_rtx_cc)
            {
                // Initial state right after connecting (alarm_rtx_cc is reset to 0 on every
                // disconnect).
                case 0:
                    // The link counts as up when the drive reports err_log_init_req during the
                    // start phase. Check_Comm_Connect then validates it in the same tick.
                    if (start_com && nml_rxd.err_log_init_req)
                    {
                        com_status = true;
                    }
                    // The same request start as state 1.
                    if (Get_alarm_req)
                    {
                        nml_txd.alarm_no = 1;
                        alarm_rtx_flag = true;
                        TxEventAlarm = true;
                        alarm_rtx_timeout = 0;
                        alarm_rtx_cc = 2;
                    }
                    break;
                // Idle after a completed read; a new Get_alarm_req starts another.
                case 1:
                    if (Get_alarm_req)
                    {
                        nml_txd.alarm_no = 1;
                        alarm_rtx_flag = true;
                        TxEventAlarm = true;
                        alarm_rtx_timeout = 0;
                        alarm_rtx_cc = 2;
                    }
                    break;
                // Waiting for the first acknowledgement.
                case 2:
                    if (nml_rxd.alarm_ack_receive)
                    {
                        nml_rxd.alarm_ack_receive = false;
                        nml_txd.alarm_no = 6;
                        TxEventAlarm = true;
                        alarm_rtx_timeout = 0;
                        alarm_rtx_cc = 3;
                    }
                    else
                    {
                        alarm_rtx_timeout++;
                        // For example, no acknowledgement on two consecutive ticks resends
                        // alarm_no 1.
                        if (alarm_rtx_timeout >= 2)
                        {
                            nml_txd.alarm_no = 1;
                            TxEventAlarm = true;
                            alarm_rtx_timeout = 0;
                            alarm_rtx_cc = 2;
                        }
                    }
                    break;
                // Waiting for the second acknowledgement. It ends the read and releases
                // GetTxMessage for status frames.
                case 3:
                    if (nml_rxd.alarm_ack_receive)
                    {
                        nml_rxd.alarm_ack_receive = false;
                        // Clearing Get_alarm_req alone is what _COM_READ sees as completion.
                        alarm_rtx_flag = false;
                        alarm_rtx_cc = 1;
                        if (Get_alarm_req)
                        {
                            Get_alarm_req = false;
                        }
                    }
                    else
                    {
                        alarm_rtx_timeout++;
                        if (alarm_rtx_timeout >= 2)
                        {
                            nml_txd.alarm_no = 6;
                            TxEventAlarm = true;
                            alarm_rtx_timeout = 0;
                            alarm_rtx_cc = 3;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads two parameter pages from the drive before a write: Pn040 to Pn059, then Pn400 to
        /// Pn419. UpdateTabPageNormalMonitor stores Pn043, Pn400 to Pn403 and Pn410 from the
        /// replies. The 50-tick timeout counter is shared with ParamRtxSequence, and a timeout ends
        /// the run with _ERR_WRITE_DRV. Returns true when done or timed out.
        /// </summary>
        private bool ParamBackupRtxSequence()
        {
            bool result = false;
            if (param_backup_rtx_cc == E_PRM_RTX.PRM_RX_WAIT && nml_rxd.param_ack_checked)
            {
                nml_rxd.param_ack_checked = false;
                param_backup_rtx_cc = E_PRM_RTX.PRM_TX;
                param_rtx_timeout = 0;
            }
            // Counts ticks without progress; the reset happens in the acknowledgement branch
            // above.
            param_rtx_timeout++;
            if (param_rtx_timeout >= 50)
            {
                param_rtx_timeout = 0;
                param_backup_rtx_cc = E_PRM_RTX.PRM_CHECK;
                rtx_param_index_now = NEW_PARAM_IDX._000;
                rtx_param_index_old = NEW_PARAM_IDX._000;
                param_backup_rtx_flag = false;
                read_write_timeout = true;
                ModelessMessageBox("Read Failure. Timeout.");
                ChangeReadOnly_DGV();
                Console.WriteLine("TimeOut");
                // Only the batch write raises this request, so a failure here counts as a write
                // failure.
                Bat_result = BAT_RESULT._ERR_WRITE_DRV;
                return true;
            }
            switch (param_backup_rtx_cc)
            {
                // Starts with page 40.
                case E_PRM_RTX.PRM_CHECK:
                    param_rtx_timeout = 0;
                    param_select = 0;
                    param_backup_rtx_cc = E_PRM_RTX.PRM_TX;
                    break;
                // Read frames only: both set and write requests are off and all slots are zero.
                case E_PRM_RTX.PRM_TX:
                    {
                        for (int i = 0; i < nml_txd.send_param.Length; i++)
                        {
                            nml_txd.send_param[i] = 0;
                        }
                        param_backup_rtx_flag = true;
                        nml_txd.prm_set_request = false;
                        nml_txd.prm_write_request = false;
                        int prm_no;
                        // page 40 has prm_page 0 and prm_index 2; page 400 has prm_page 4 and
                        // prm_index 0.
                        if (param_select == 0)
                        {
                            prm_no = 40;
                        }
                        else
                        {
                            prm_no = 400;
                        }
                        param_select++;
                        Console.WriteLine("Index : " + prm_no.ToString());
                        nml_txd.prm_page = (byte)(prm_no / 100);
                        nml_txd.prm_index = (byte)((prm_no - 100 * nml_txd.prm_page) / 20);
                        for (int i = 0; i < 20; i++)
                        {
                            nml_txd.send_param[i] = 0;
                        }
                        // After the first page, wait for its acknowledgement; after the second, go
                        // straight to waiting for the final one.
                        if (param_select == 1)
                        {
                            param_backup_rtx_cc = E_PRM_RTX.PRM_RX_WAIT;
                        }
                        else
                        {
                            rtx_param_index_now = NEW_PARAM_IDX._000;
                            rtx_param_index_old = NEW_PARAM_IDX._000;
                            param_backup_rtx_cc = E_PRM_RTX.PRM_TX_END;
                        }
                        TxEventPrm = true;
                        ParamBackupRtx = true;
                        param_rtx_timeout = 0;
                    }
                    break;
                // Resends the page-40 request every tick until it is acknowledged.
                case E_PRM_RTX.PRM_RX_WAIT:
                    TxEventPrm = true;
                    break;
                // Page 400's acknowledgement has also cleared param_backup_rtx_flag, unblocking
                // other frames.
                case E_PRM_RTX.PRM_TX_END:
                    if (nml_rxd.param_ack_checked)
                    {
                        nml_rxd.param_ack_checked = false;
                        param_rtx_timeout = 0;
                        param_backup_rtx_cc = E_PRM_RTX.PRM_CHECK;
                        ParamBackupRtx = false;
                        // Cleared here as well as by the caller.
                        param_backup_req = false;
                        result = true;
                    }
                    else
                    {
                        TxEventPrm = true;
                    }
                    break;
            }
            return result;
        }
        #endregion

        #region FindControl
        /// <summary>
        /// Returns the value of a field declared directly on the form's runtime class, public or
        /// not, or null when no such field exists. DeclaredOnly means fields inherited from Form
        /// are never found.
        /// </summary>
        public static object FindControlByFieldName(Form frm, string name)
        {
            // Reflection on the concrete type, so a field of a derived form would be looked up on
            // that class.
            FieldInfo fi = frm.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (fi == null) return null;
            return fi.GetValue(frm);
        }
        #endregion
        #region テキスト⇒数値変換
        /// <summary>
        /// Parses text as a double in the current culture, scales it by mag and truncates toward
        /// zero. For example, "1.5" with mag 10 gives 15, and "1.59" with mag 10 gives 15. A parse
        /// failure shows the message and returns false, leaving value unchanged.
        /// </summary>
        private bool ConvertTextToUInt32WithMag(string text, double mag, ref UInt32 value)
        {
            try
            {
                double dValue;

                dValue = Convert.ToDouble(text);        //← 1A.3013
                dValue *= mag;

                // The cast drops the fractional part.
                value = (UInt32)dValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same parse and scale, truncated into a byte.
        /// </summary>
        public bool ConvertTextToUbyteWithMag(string text, double mag, ref byte value)
        {
            try
            {
                double dValue;
                dValue = Convert.ToDouble(text);                        //← 1A.3013
                dValue *= mag;

                value = (byte)dValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same parse and scale, truncated into a signed byte.
        /// </summary>
        public bool ConvertTextToSbyteWithMag(string text, double mag, ref sbyte value)
        {
            try
            {
                double dValue;
                dValue = Convert.ToDouble(text);    //← 1A.3013
                dValue *= mag;

                value = (sbyte)dValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        #endregion

        private void ModelessMessageBox(string msg)
        {
        }

        /// <summary>
        /// Each click on the status monitor label advances the monitor page index sent in later
        /// status frames.
        /// </summary>
        private void tsslblMon_Click(object sender, EventArgs e)
        {
            nml_txd.monitor_page_index++;
        }

        #region SetModel SetPrmVersion

        /// <summary>
        /// Called for every received status frame. It records model, current and version, and
        /// decides once per connection (while Request_model_check is set) whether the CSV resource
        /// must change. If a file is loaded and matches the drive's voltage, or the model did not
        /// change, nothing is reloaded. Otherwise the resource for the reported voltage and culture
        /// is chosen and the limits of rows _505, _507 and _250 are updated.
        /// </summary>
        public void New_SetModel2(byte model,byte current,byte soft_version_L,byte soft_version_H)
        {
            int tmp_version;

            // A model byte of 4 or more is rejected without storing anything.
            if (model >= (int)MODEL.Count)
            {
                System.Console.WriteLine("Modelの受信値がおかしい");
                Request_model_check = false;        //← 1A.3013
                return;
            }
            // For example, high 0x00 and low 0x0B give 11.
            tmp_version = (soft_version_H << 8) + soft_version_L;

            // A refused version is still stored, so Check_Comm_Connect can reject the drive with
            // it.
            if (tmp_version > CheckOfficialVersion && tmp_version < CheckDevelopmentVersion)//← 1A.3013
            {
                Model = (MODEL)model;
                Current = (CURRENT)current;
                Driver_version = tmp_version;
                Request_model_check = false;        //← 1A.3013
                return;
            }

            // Outside the first frame after connecting, the reported values are just stored.
            if (!Request_model_check)
            {
                Model = (MODEL)model;
                Current = (CURRENT)current;
                Driver_version = tmp_version;
            }
            else
            {
                // Cleared first, so this decision runs once per connection.
                Request_model_check = false;        //← 1A.3013
                // The early returns apply only when a grid exists (from a file or a driver read).
                if (disp_value || initial_param)
                {
                    // A file is loaded: keep its resource when its voltage matches.
                    if (disp_value && datafile_savemode == false)
                    {
                        // If the file's version is larger than the drive's, the values are stored
                        // without changing the resource. int.Parse runs only when the strings
                        // differ and needs integer text.
                        if(Read_Driver_Version != tmp_version.ToString() && int.Parse(Read_Driver_Version) > tmp_version)
                        {
                            //ファイルからの情報のドライバソフトウェアバージョンよりドライバからの情報の方が大きいとき
                            Model = (MODEL)model;
                            Current = (CURRENT)current;
                            Driver_version = tmp_version;
                            return;
                        }

                        // True unless the file names one of the three voltages and the model
                        // disagrees with it. For example, file "24V" with model _24V returns here,
                        // while file "24V" with model _48V falls through to reload.
                        if ((Read_Driver_Voltage != "12V" || model == (int)MODEL._12V)
                            && (Read_Driver_Voltage != "24V" || model == (int)MODEL._24V)
                            && (Read_Driver_Voltage != "48V" || model == (int)MODEL._48V))
                        {
                            //一致しているから返す。
                            Model = (MODEL)model;
                            Current = (CURRENT)current;
                            Driver_version = (soft_version_H << 8) + soft_version_L;
                            return;
                        }
                    }
                    else
                    {
                        // Values came from the drive: a reload is needed only when the model
                        // changed.
                        if (Model == (MODEL)model)
                        {
                            Model = (MODEL)model;
                            Current = (CURRENT)current;
                            Driver_version = (soft_version_H << 8) + soft_version_L;
                            return;
                        }
                    }
                }
                // A model byte of 0 (NONE) matches no case and keeps the current resource.
                switch ((MODEL)model)
                {
                    case MODEL._12V:
                        if (Menu_culture == "ja-JP")
                        {
                            csvParamResource2 = Properties.Resources.Param12V_utf8;
                        }
                        else if (Menu_culture == "en-US")
                        {
                            csvParamResource2 = Properties.Resources.Param12V_utf8_en;
                        }
                        else if (Menu_culture == "ko-KR")
                        {
                            csvParamResource2 = Properties.Resources.Param12V_utf8_ko;
                        }
                        else if (Menu_culture == "zh-CN")
                        {
                            csvParamResource2 = Properties.Resources.Param12V_utf8_zn;
                        }
                        break;
                    case MODEL._24V:
                        if (Menu_culture == "ja-JP")
                        {
                            csvParamResource2 = Properties.Resources.Param24V_utf8;
                        }
                        else if (Menu_culture == "en-US")
                        {
                            csvParamResource2 = Properties.Resources.Param24V_utf8_en;
                        }
                        else if (Menu_culture == "ko-KR")
                        {
                            csvParamResource2 = Properties.Resources.Param24V_utf8_ko;
                        }
                        else if (Menu_culture == "zh-CN")
                        {
                            csvParamResource2 = Properties.Resources.Param24V_utf8_zn;
                        }
                        break;
                    case MODEL._48V:
                        if (Menu_culture == "ja-JP")
                        {
                            csvParamResource2 = Properties.Resources.Param48V_utf8;
                        }
                        else if (Menu_culture == "en-US")
                        {
                            csvParamResource2 = Properties.Resources.Param48V_utf8_en;
                        }
                        else if (Menu_culture == "ko-KR")
                        {
                            csvParamResource2 = Properties.Resources.Param48V_utf8_ko;
                        }
                        else if (Menu_culture == "zh-CN")
                        {
                            csvParamResource2 = Properties.Resources.Param48V_utf8_zn;
                        }
                        break;
                }
                // The grid's limits follow the new model right away; the rows themselves are
                // rebuilt only when the grid is rebuilt.
                if (disp_value || initial_param)
                {
                    if (model == (int)MODEL._12V)
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "15.6";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "15.6";
                    }
                    else if (model == (int)MODEL._24V)
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "31.2";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "31.2";
                    }
                    else if (model == (int)MODEL._48V)
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "62.4";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "62.4";
                    }
                    
                    // Written whenever a grid exists: "2" for 48 V with 30 A, "1" otherwise.
                    if(model == (int)MODEL._48V && current == (int)CURRENT._30A)
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "2";
                    }
                    else
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "1";
                    }

                }
                // Stored last, after the comparisons above used the old Model.
                Model = (MODEL)model;
                Current = (CURRENT)current;
                Driver_version = tmp_version; 
            }
        }
        /// <summary>
        /// Keeps the drive's parameter version as decimal text.
        /// </summary>
        public void SetPrmVersion2(byte value)
        {
            PrmVersion = value.ToString();
        }
        #endregion



        #region パラメータ番号取得
        /// <summary>
        /// Turns a member name into its parameter number by dropping underscores and parsing. For
        /// example, _043 gives 43 and _9999 gives 9999. It looks up the enum name on every call.
        /// </summary>
        public static int GetPrmNo2(NEW_PARAM_IDX index)
        {
            return int.Parse(Enum.GetName(typeof(NEW_PARAM_IDX), index).Replace("_", ""));
        }
        /// <summary>
        /// Finds the row for a parameter number by walking members in order. It stops with false as
        /// soon as a member's number exceeds prm_no. For example, 124 passes _123, meets _125 and
        /// returns false. Relies on NEW_PARAM_IDX being sorted ascending; prm_index is left
        /// unchanged when false.
        /// </summary>
        public static bool GetPrmIdx2(int prm_no, ref NEW_PARAM_IDX prm_index)
        {
            for (NEW_PARAM_IDX index = NEW_PARAM_IDX._000; NEW_PARAM_IDX._9999 > index; index++)
            {
                int index_no = GetPrmNo2(index);
                if (prm_no == index_no)
                {
                    prm_index = index;
                    return true;
                }
                // Members are ascending, so no later member can match.
                if (prm_no < index_no)
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// True when prm_no lies in the same 20-number page as Pn701. 701 / 20 = 35, so pages
        /// starting 700 match, while 600 (page 30) does not.
        /// </summary>
        public static bool ChkLastPagePrmIdx(int prm_no)
        {
            int end_prm_no = GetPrmNo2(NEW_PARAM_IDX._701);
            // Integer division puts any number from 700 to 719 into page 35.
            if (prm_no / 20 == end_prm_no / 20)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 初期化

        /// <summary>
        /// Resume and suspend wrap the binding sources so grids stop reacting while their tables
        /// change. Each suspend is followed by a resume in the same method, except in
        /// SetCSVValueAlarmDataGridView.
        /// </summary>
        public void StartBindingPrm()
        {
            bindingPrm.ResumeBinding();
        }
        public void StopBindingPrm()
        {
            bindingPrm.SuspendBinding();
        }

        public void StartBindingAlarm()
        {
            bindingAlarm.ResumeBinding();
        }
        public void StopBindingAlarm()
        {
            bindingAlarm.SuspendBinding();
        }

        private void InitializeParameterDataGridView2(DataGridView dg)
        {
            // Clears the columns and rows of both the grid and the table before refilling.
            dg.Columns.Clear();
            dtPrm.Columns.Clear();
            dtPrm.Rows.Clear();
            
            // Lines split on CRLF, and empty lines are dropped, so blank lines do not count as
            // rows.
            var lines = csvParamResource2.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int columncount = 0;

            foreach (var l in lines.Select((v, i) => new { v, i }))
            {
                // Each line gets its own parser, so quoted fields containing commas stay whole.
                using (var stream = new MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(l.v)))
                using (var parser = new TextFieldParser(stream, Encoding.GetEncoding("utf-8")))
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");
                    try
                    {
                        string[] buffer = parser.ReadFields();
                        // l.i is the line number after empty lines were removed.
                        switch (l.i)
                        {
                            case 0: 
                                // Stored in the static PrmVersionMe.
                                PrmVersionMe = buffer[0];
                                break;
                            case 1:
                                // The header's field count fixes the column count for every row.
                                columncount = buffer.Length;
                                for (int i = 0; i < buffer.Length; i++)
                                {
                                    dtPrm.Columns.Add(buffer[i]);
                                }
                                break;

                            default:
                                // Shorter rows leave their missing columns null. Longer rows have
                                // their extra fields merged into the last column, joined with
                                // commas. For example, with 15 columns and 17 fields, fields 14,
                                // 15 and 16 form column 14.
                                string[] buf2 = new string[columncount];

                                // Array.Copy of buffer.Length items fits because buffer.Length is
                                // at most columncount here.
                                if (buffer.Length <= columncount)
                                {
                                    Array.Copy(buffer, buf2, buffer.Length);
                                }
                                else
                                {
                                    // Copies the first columncount - 1 fields and builds the last
                                    // one below.
                                    Array.Copy(buffer, buf2, columncount-1);
                                    string buf1 = buffer[columncount - 1];
                                    for (int i = columncount; i < buffer.Length; i++)
                                    {
                                        buf1 = buf1 + "," + buffer[i];
                                    }
                                    buf2[columncount - 1] = buf1;
                                }
                                dtPrm.NewRow();
                                // The format is stored with quotes, which are trimmed. For
                                // example, "0.0" turns MIN "5" into "5.0".
                                string format = buf2[(int)eDG.FORMAT].Trim('"');
                                // Convert.ToDecimal uses the current culture and throws on
                                // non-numeric text. The catch below then drops this row.
                                buf2[(int)eDG.MIN] = (Convert.ToDecimal(buf2[(int)eDG.MIN])).ToString(format);
                                buf2[(int)eDG.MAX] = (Convert.ToDecimal(buf2[(int)eDG.MAX])).ToString(format);
                                // The string array becomes the row's values in column order.
                                dtPrm.Rows.Add((object[])buf2);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing line is only logged, and its row is missing from the table.
                        System.Console.WriteLine(ex.Message);
                    }
                }
            }
            // The grid shows the table through bindingPrm.
            bindingPrm.DataSource = dtPrm;
            dg.DataSource = bindingPrm;
            // dtRxPrm starts with the same schema and values; received data is written there.
            dtRxPrm = dtPrm.Copy();
            // Binding is suspended while columns are configured and resumed at the end.
            StopBindingPrm();

            dg.RowHeadersVisible = false;

            dg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dg.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dg.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dg.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // With English texts, columns 3 to 5 are sized by ResizeParam_Us instead of by
            // content.
            if (Menu_culture == "en-US")
            {
                dg.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;  //← 1A.4400
                dg.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;  //← 1A.4400
                dg.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;  //← 1A.4400
            }
            dg.Columns[1].MinimumWidth = 140;
            dg.Columns[3].MinimumWidth = 70;
            dg.Columns[4].MinimumWidth = 70;
            dg.Columns[5].MinimumWidth = 70;


            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;

            foreach (DataGridViewColumn crm in dg.Columns)
            {
                crm.SortMode = DataGridViewColumnSortMode.NotSortable;
            }            
            // Columns from TYPE onward are helpers and are hidden.
            for (int i = (int)eDG.TYPE; i < dg.Columns.Count; i++)
            {
                dg.Columns[i].Visible = false;
            }
            // Only DISP_VALUE is editable among the visible columns.
            for (int i = 0; i <= (int)eDG.MAX; i++)
            {
                if (i == (int)eDG.DISP_VALUE)
                    continue;
                dg.Columns[i].ReadOnly = true;
            }
            // Shows every row type in admin mode and only "U" rows in user mode.
            if (Controll_Mode == CONTROLL_MODE.CTL_USER)
            {
                UpdateParamVisible2(false);
            }
            else
            {
                UpdateParamVisible2(true);
            }

            // 新しい行の追加を禁止する
            dg.AllowUserToAddRows = false;
            // 列ヘッダーの表示位置を指定
            dg.ColumnHeadersDefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;

            for (int i = 0; i <= (int)eDG.MAX; i++)
            {
                dg.Columns[i].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
            }

            dg.MultiSelect = false;

            // Binding resumes after all layout changes are applied.
            StartBindingPrm();
        }
        /// <summary>
        /// Copies field 1 of each list entry into VALUE of the row whose column 0 equals field 0.
        /// List and table must be in the same order: an entry that matches no row blocks every
        /// later entry, and rows without an entry are skipped.
        /// </summary>
        private void SetCSVValueParameterDataGridView(ArrayList list)
        {
            int valueindex = 0;
            for (int i = 0; i < dtPrm.Rows.Count; i++)
            {
                if (valueindex >= list.Count)
                    break;
                string[] buffer = (string[])list[valueindex];
                // For example, list entries "Pn001" and "Pn003" fill rows Pn001 and Pn003, and
                // Pn002 is left alone.
                if (dtPrm.Rows[i][0].ToString() == buffer[0])
                {
                    dtPrm.Rows[i][(int)eDG.VALUE] = buffer[1];

                    valueindex++;
                }
            }
        }
        /// <summary>
        /// Merges parameter file rows into dtPrm. For each row whose NO matches the next file
        /// entry, file fields 3, 4 and 5 become the display value (also stored in VALUE), MIN and
        /// MAX. File rows must appear in table order; rows the file lacks keep the "-" that
        /// Inport_BIN wrote beforehand.
        /// </summary>
        private void SetCSVValueParameterDataGridView2(ArrayList list)
        {
            int valueindex = 0;
            for (int i = 0; i < dtPrm.Rows.Count; i++)
            {
                // The highlight is reset before the loop stops once the list runs out.
                dgNI1[(int)eDG.DISP_VALUE, i].Style.BackColor = Color.White;

                if (valueindex >= list.Count)
                    break;

                string[] buffer = (string[])list[valueindex];

                // Rows absent from the file do not advance valueindex, so the next entry is tried
                // against the following row.
                if (dtPrm.Rows[i][(int)eDG.NO].ToString() == buffer[0])
                {
                    dtPrm.Rows[i][(int)eDG.DISP_VALUE] = buffer[3];
                    dtPrm.Rows[i][(int)eDG.VALUE] = buffer[3];
                    dtPrm.Rows[i][(int)eDG.MIN] = buffer[4];
                    dtPrm.Rows[i][(int)eDG.MAX] = buffer[5];
                    valueindex++;
                }
            }

        }

        /// <summary>
        /// Builds the alarm table with four localised columns and ten rows numbered 1 to 10, the
        /// other cells showing "―", binds it to dgNI2 and sets it to fixed, read-only, centered
        /// columns.
        /// </summary>
        private void InitializeAlarmLogDataGridView2(DataGridView dg)
        {
            dg.Columns.Clear();
            dtAlarm.Columns.Clear();
            dtAlarm.Rows.Clear();
            //ヘッダの行を解析して、DataTableのカラムを作成。
            dtAlarm.Columns.Add(MessageBoxResource.TableAlarm_No);
            dtAlarm.Columns.Add(MessageBoxResource.TableAlarm_name);
            dtAlarm.Columns.Add(MessageBoxResource.TableAlarm_InputTerminal);
            dtAlarm.Columns.Add(MessageBoxResource.TableAlarm_OutputTerminal);

            // One row buffer reused for all ten rows; Rows.Add copies its values into each new
            // row.
            string[] buf = new string[dtAlarm.Columns.Count];

            for (int f = 0; f < dtAlarm.Columns.Count; f++)
                buf[f] = "―";
            // Always exactly ten rows, matching the ten alarm log entries.
            for (int i = 0; i < 10; i++)
            {
                dtAlarm.NewRow();
                buf[0] = (i + 1).ToString();
                //NO以外。
                dtAlarm.Rows.Add((object[])buf);
            }
            // The grid shows the table through bindingAlarm.
            bindingAlarm.DataSource = dtAlarm;
            dg.DataSource = bindingAlarm;

            // Suspended while columns are configured and resumed at the end.
            StopBindingAlarm();

            dg.RowHeadersVisible = false;

            dg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The number column is fixed at 30 pixels.
            dg.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dg.Columns[0].Width = 30;
            dg.Columns[1].MinimumWidth = 80;
            dg.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;

            foreach (DataGridViewColumn crm in dg.Columns)
            {
                crm.SortMode = DataGridViewColumnSortMode.NotSortable;
                crm.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }

            for (int i = 0; i < dg.Columns.Count; i++)
            {
                dg.Columns[i].ReadOnly = true;
            }

            // 新しい行の追加を禁止する
            dg.AllowUserToAddRows = false;
            // 列ヘッダーの表示位置を指定
            dg.ColumnHeadersDefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;

            for (int i = 0; i < 4; i++)
            {
                dg.Columns[i].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
            }

            dg.MultiSelect = false;

            StartBindingAlarm(); 
        }
        /// <summary>
        /// Writes list entry i into row i, ignoring fields beyond the column count, and blanks rows
        /// without an entry. It leaves bindingAlarm suspended; a caller must call StartBindingAlarm
        /// afterwards.
        /// </summary>
        private void SetCSVValueAlarmDataGridView(ArrayList list)                                                   //← 1A.4400
        {
            StopBindingAlarm();
            for (int i = 0; i < dtAlarm.Rows.Count; i++)
            {
                // At most ten entries are used, one per row; extra entries are ignored.
                if (i < list.Count)
                {
                    string[] buffer = (string[])list[i];

                    for (int k = 0; k < buffer.Length; k++)
                    {
                        if (k < dtAlarm.Columns.Count)
                        {
                            dtAlarm.Rows[i][k] = buffer[k];
                        }
                    }
                }
                else
                {
                    // Blank rather than "―" for rows past the end of the list.
                    for (int j = 0; j < dtAlarm.Columns.Count; j++)
                    {
                        dtAlarm.Rows[i][j] = "";
                    }
                }
            }
        }
        /// <summary>
        /// Same fill as SetCSVValueAlarmDataGridView, but resumes the binding at the end.
        /// </summary>
        private void SetCSVValueAlarmDataGridView2(ArrayList list)
        {
            StopBindingAlarm();
            for (int i = 0; i < dtAlarm.Rows.Count; i++)
            {
                if (i < list.Count)
                {
                    string[] buffer = (string[])list[i];

                    for (int k = 0; k < buffer.Length; k++)
                    {
                        if (k < dtAlarm.Columns.Count)
                        {
                            dtAlarm.Rows[i][k] = buffer[k];
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < dtAlarm.Columns.Count; j++)
                    {
                        dtAlarm.Rows[i][j] = "";
                    }
                }
            }
            // Binding resumes here, so the grid shows the new values.
            StartBindingAlarm();
        }

        /// <summary>
        /// DISP_VALUE becomes editable exactly when the grid holds values.
        /// </summary>
        private void ChangeReadOnly_DGV()
        {
            if (disp_value)
                dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false; //← 1A.3014
            else
                dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = true;  //← 1A.3014

        }
        #endregion

        #region パラメータファイル取得
        /// <summary>
        /// Picks the CSV resource for the loaded file's voltage and rebuilds the grid, unless
        /// nothing needs to change. In the batch flow the file loads before the port opens, with no
        /// grid yet, so the first branch always runs. Later branches skip the rebuild while
        /// connected, when the voltage is unchanged, or when it already matches the drive's model.
        /// </summary>
        private void Check_Mode_for_resourcefile()
        {
            // The default when the voltage text is none of "12V", "24V" or "48V" in the paths that
            // fall through.
            MODEL model_mode = MODEL._12V;
             //←↓ 1A.4400
            if(disp_value==false && initial_param==false)
            {
                // No grid and no values yet: take the file's voltage directly.
                switch (Read_Driver_Voltage)
                {
                    case "12V":
                        model_mode = MODEL._12V;
                        break;
                    case "24V":
                        model_mode = MODEL._24V;
                        break;
                    case "48V":
                        model_mode = MODEL._48V;
                        break;
                }
            }
            else
            {
                // While a drive is connected the grid is left alone.
                if (com_status == true)
                {
                    return;				//ドライバ情報読込時は特に何もしない。									
                }
                else
                {
                    // A file was loaded before; rebuild only if its voltage differs from the
                    // previous file's.
                    if (datafile_savemode == false)
                    {
                        if (old_Read_Driver_Voltage != Read_Driver_Voltage)
                        {
                            switch (Read_Driver_Voltage)
                            {
                                case "12V":
                                    model_mode = MODEL._12V;
                                    break;
                                case "24V":
                                    model_mode = MODEL._24V;
                                    break;
                                case "48V":
                                    model_mode = MODEL._48V;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            return;
                        }

                    }
                    else if (disp_value == false)
                    {
                        // No values shown: take the file's voltage.
                        if (Read_Driver_Voltage == "12V")
                        {
                            model_mode = MODEL._12V;
                        }
                        else if (Read_Driver_Voltage == "24V")
                        {
                            model_mode = MODEL._24V;
                        }
                        else if (Read_Driver_Voltage == "48V")
                        {
                            model_mode = MODEL._48V;
                        }
                    }
                    else
                    {
                        // Driver values are shown: rebuild only if the file's voltage differs from
                        // the drive's model.
                        if (Read_Driver_Voltage == "12V" && Model == MODEL._12V)
                        {
                            //処理不要     1:12V
                            return;
                        }
                        else if (Read_Driver_Voltage == "24V" && Model == MODEL._24V)
                        { //処理不要     2:24V
                            return;
                        }
                        else if (Read_Driver_Voltage == "48V" && Model == MODEL._48V)
                        {
                            //処理不要     3:48V
                            return;
                        }
                        else
                        {	//パラメータ情報の変更箇所     1:12V⇒3:48V 1:12V⇒2:24V 2:24V⇒1:12V 2:24V⇒3:48V  3:48V⇒1:12V 3:48V⇒2:24V
                            if (Read_Driver_Voltage == "12V")
                            {
                                model_mode = MODEL._12V;
                            }
                            else if (Read_Driver_Voltage == "24V")
                            {
                                model_mode = MODEL._24V;
                            }
                            else if (Read_Driver_Voltage == "48V")
                            {
                                model_mode = MODEL._48V;
                            }
                        }
                    }
                    //←↑ 1A.4400
                }
            }
            // Same resource choice by voltage and culture as in New_SetModel2.
            switch(model_mode)
            {
                case MODEL._12V:
                    if (Menu_culture == "ja-JP")
                    {
                        csvParamResource2 = Properties.Resources.Param12V_utf8;
                    }
                    else if(Menu_culture == "en-US")
                    {
                        csvParamResource2 = Properties.Resources.Param12V_utf8_en;
                    }
                    else if (Menu_culture == "ko-KR")
                    {
                        csvParamResource2 = Properties.Resources.Param12V_utf8_ko;
                    }
                    else if (Menu_culture == "zh-CN")
                    {
                        csvParamResource2 = Properties.Resources.Param12V_utf8_zn;
                    }
                    break;
                case MODEL._24V:
                    if (Menu_culture == "ja-JP")
                    {
                        csvParamResource2 = Properties.Resources.Param24V_utf8;
                    }
                    else if (Menu_culture == "en-US")
                    {
                        csvParamResource2 = Properties.Resources.Param24V_utf8_en;
                    }
                    else if (Menu_culture == "ko-KR")
                    {
                        csvParamResource2 = Properties.Resources.Param24V_utf8_ko;
                    }
                    else if (Menu_culture == "zh-CN")
                    {
                        csvParamResource2 = Properties.Resources.Param24V_utf8_zn;
                    }
                    break;
                case MODEL._48V:
                    if (Menu_culture == "ja-JP")
                    {
                        csvParamResource2 = Properties.Resources.Param48V_utf8;
                    }
                    else if (Menu_culture == "en-US")
                    {
                        csvParamResource2 = Properties.Resources.Param48V_utf8_en;
                    }
                    else if (Menu_culture == "ko-KR")
                    {
                        csvParamResource2 = Properties.Resources.Param48V_utf8_ko;
                    }
                    else if (Menu_culture == "zh-CN")
                    {
                        csvParamResource2 = Properties.Resources.Param48V_utf8_zn;
                    }
                    break;
            }
            // Marked before the rebuild so later logic treats the grid as built.
            initial_param = true;
            InitializeParameterDataGridView2(dgNI1);                                    //← 1A.4400

        }
        #region ヘッダ情報を確認するソースコード
        private void New_Inport_CSV()
        {

        }



        /// <summary>
        /// Subtracts 2 from every byte in place, so the caller's array is changed and then written
        /// as changed. Returns the sum of the shifted bytes. For example, {0x42, 0x43} becomes
        /// {0x40, 0x41} and returns 129. Inport_BIN reverses this by adding 2 to every byte.
        /// </summary>
        private int calc_check_sum(ref byte[] data)
        {
            int buf = 0;
            for (int i = 0; i < data.Length; i++)
            {
                // The byte cast wraps, so 0x00 and 0x01 become 0xFE and 0xFF.
                data[i] = (byte)(data[i] - 0x02);
                buf = data[i] + buf;
            }
            return buf;
        }


        /// <summary>
        /// Saves the grid, alarm table, driver info, comment and a timestamp through a save dialog.
        /// As .csv it writes plain UTF-8 lines with blank separators. As .bin it writes the same
        /// content without blank lines, with each byte lowered by 2, each line ended by bytes 11
        /// and 8, and a four-byte sum of all preceding bytes at the end, which is the format
        /// Inport_BIN reads.
        /// </summary>
        private void Export_CSV_BIN()
        {
            int token;
            // DISP_VALUE is locked while saving and unlocked on every exit path.
            dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = true; //← 1A.3014
            string file_name;
            bool binflag = false;
            int value = 0;


            //保存ダイアログを開く
            SaveFileDialog sfd1 = new SaveFileDialog();

            //上のほうに表示される「ファイルを保存」ダイアログボックスのタイトルを指定する
            sfd1.Title = MessageBoxResource.SaveFileDialog_TITLE;

            System.DateTime dtLocalTime = DateTime.Now;
            string buffer;
            // A 14-digit local timestamp, year through second, used as the default file name and
            // as the date field.
            buffer = dtLocalTime.Year.ToString("D4") + dtLocalTime.Month.ToString("D2") + dtLocalTime.Day.ToString("D2") + dtLocalTime.Hour.ToString("D2") + dtLocalTime.Minute.ToString("D2") + dtLocalTime.Second.ToString("D2");

            sfd1.FileName = buffer;

            sfd1.InitialDirectory = System.Environment.CurrentDirectory;

            //[ファイルの種類] ボックスに表示される選択肢を指定する
            sfd1.AddExtension = true;                                                       //← 1A.4400
            // The extension of the chosen name decides the format; only .bin, .BIN, .csv and .CSV
            // are accepted.
            sfd1.Filter = "BIN files(*.bin)|*.bin|CSV files(*.csv)|*.csv";
            //ダイアログを表示する
            sfd1.ShowDialog();
            //保存先のファイル名;
            file_name = sfd1.FileName;
            //「ファイルの種類」で選択された種類の拡張子を取得
            string extension = System.IO.Path.GetExtension(sfd1.FileName);

            //.binである。

            if (extension == ".bin")
            {
                binflag = true;

            }
            else if (extension == ".BIN")
            {
                binflag = true;

            }
            sfd1.Dispose();
            //キャンセルされた。
            if (extension != ".bin" && extension != ".BIN" && extension != ".csv" && extension != ".CSV")
            {
                // A cancelled dialog gives an empty name and extension, so it returns here.
                dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;//← 1A.3014
                return;
            }
            System.Console.WriteLine(file_name);
            //キャンセルされた。
            if (file_name == "")
            {
                dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;//← 1A.3014
                return;
            }
            // File-based values without driver info are not exported.
            if (datafile_savemode == false && Read_Driver_Version == null)
            {
                dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;//← 1A.3014
                return;
            }

            int param_type;
            // File values are filtered by the file's layout, driver values by the drive's.
            if (datafile_savemode == false)
            {
                param_type = File_Param_type;
            }
            else
            {
                param_type = Param_type;
            }
            //CSVの場合処理

            if (binflag == false)
            {
                // CSV branch: fields are quoted only where NeedEncloseDoubleQuotes says so.
                Encoding utf8 = Encoding.GetEncoding("utf-8");
                StreamWriter sw = new StreamWriter(file_name, false, utf8);

                string StrOut = "BRIDATO-PSTool";
                sw.WriteLine("BRIDATO-PSTool");
                sw.WriteLine();
                // "定数一覧";
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_TITLE);                             //← 1A.4400
                sw.WriteLine(StrOut);
                // "No"+"," + 項目"+"," + "値"+ "," +"最小値"+ "," + "最大値"+",";
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_No) + "," ;                         //← 1A.4400
                StrOut += (EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_DataName) + "," );                //← 1A.4400
                StrOut += (EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_Unit) + ",");                     //← 1A.4400
                StrOut += (EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_SettingValue) + ",");             //← 1A.4400
                StrOut += (EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_MIN) + ",");                      //← 1A.4400           
                StrOut += (EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_MAX));                            //← 1A.4400
                sw.WriteLine(StrOut);

                for (int i = 0; i < dtPrm.Rows.Count; i++)
                {
                    // In user mode only "U" rows are written; admin mode writes all rows not
                    // excluded by the layout.
                    if (Controll_Mode == CONTROLL_MODE.CTL_ADMINI || (Controll_Mode == CONTROLL_MODE.CTL_USER && dtPrm.Rows[i][(int)eDG.TYPE].ToString() == "U"))
                    {
                        //npvを書き込まないようにする処理　ここから
                        if (param_type == 0 && i == (int)NEW_PARAM_IDX._180)
                            continue;
                        // Layout filters: no _180 for layout 0; _520 to _535 only for layouts 2
                        // and 4; no _501 to _504 for layouts 2 and 4; _043 and _410 only for
                        // layouts 3 and 4. Inport_BIN detects the layout from the row positions
                        // this produces.
                        if (param_type != 2 && param_type != 4 && i >= (int)NEW_PARAM_IDX._520 && i <= (int)NEW_PARAM_IDX._535)
                            continue;
                        if ((param_type == 2 || param_type == 4) && i >= (int)NEW_PARAM_IDX._501 && i <= (int)NEW_PARAM_IDX._504)
                            continue;
                        if (param_type != 3 && param_type != 4)
                        {
                            if (i == (int)NEW_PARAM_IDX._043 || i == (int)NEW_PARAM_IDX._410)
                                continue;
                        }
                        //npvを書き込まないようにする処理 ここまで
                        StrOut = EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.NO].ToString());                                  //← 1A.4400
                        StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.NAME].ToString()); 
                        StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.UNIT].ToString());
                        StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.DISP_VALUE].ToString());
                        StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.MIN].ToString());
                        StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.MAX].ToString());


                        sw.WriteLine(StrOut);
                    }
                }
                sw.WriteLine();
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_TITLE_Alarm);
                sw.WriteLine(StrOut);
                //状態
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_No) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_name) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_InputTerminal) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_OutputTerminal);
                sw.WriteLine(StrOut);
                for (int i = 0; i < dtAlarm.Rows.Count; i++)
                {
                    StrOut = EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][0].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][1].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][2].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][3].ToString());
                    sw.WriteLine(StrOut);
                }


                ////駆動器の情報
                sw.WriteLine();
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_SoftVersion);//"ドライバソフトウェアバージョン";
                sw.WriteLine(StrOut);
                // File info is exported as loaded; driver values use the drive's version, and a
                // name derived from Model and Current.
                if (datafile_savemode == false)
                {

                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Version);
                }
                else
                {
                    StrOut = EncloseDoubleQuotesIfNeed(Driver_version.ToString());
                }
                sw.WriteLine(StrOut);
                sw.WriteLine();
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_UnitName);//"ドライバ型式";
                sw.WriteLine(StrOut);
                if (datafile_savemode == false)
                {
                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Name);
                }
                else
                {
                    // The ten Model and Current pairs map to codes 0 to 9, which index driver_watt
                    // and driver_volt. Any other pair writes "Undefined" and code 0.
                    StrOut = "Undefined";
                    if (Model == MODEL._12V)
                    {
                        if (Current == CURRENT._8A)
                        {
                            StrOut = "A-BLCD005L1";
                            value = 0;
                        }
                        else if (Current == CURRENT._16A)
                        {
                            StrOut = "A-BLCD010L1";
                            value = 2;
                        }
                    }
                    else if (Model == MODEL._24V)
                    {
                        if (Current == CURRENT._4A)
                        {
                            StrOut = "A-BLCD005L2";
                            value = 1;
                        }
                        else if (Current == CURRENT._8A)
                        {
                            StrOut = "A-BLCD010L2";
                            value = 3;
                        }
                        else if (Current == CURRENT._16A)
                        {
                            StrOut = "A-BLCD020L2";
                            value = 5;
                        }
                        else if (Current == CURRENT._30A)
                        {
                            StrOut = "A-BLCD040L2";
                            value = 7;
                        }
                    }
                    else if (Model == MODEL._48V)
                    {
                        if (Current == CURRENT._4A)
                        {
                            StrOut = "A-BLCD010L4";
                            value = 4;
                        }
                        else if (Current == CURRENT._8A)
                        {
                            StrOut = "A-BLCD020L4";
                            value = 6;
                        }
                        else if (Current == CURRENT._16A)
                        {
                            StrOut = "A-BLCD040L4";
                            value = 8;
                        }
                        else if (Current == CURRENT._30A)
                        {
                            StrOut = "A-SDNB080L4";
                            value = 9;
                        }
                    }
                }
                sw.WriteLine(StrOut);

                sw.WriteLine();
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_Spec);//"ドライバ容量・入力電圧";
                sw.WriteLine(StrOut);
                if (datafile_savemode == false)
                {
                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Watt);
                    sw.WriteLine(StrOut);
                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Voltage);
                    sw.WriteLine(StrOut);
                }
                else
                {
                    // value stays 0 when no pair matched, so the first table entries are written.
                    StrOut = EncloseDoubleQuotesIfNeed(driver_watt[value]);
                    sw.WriteLine(StrOut);
                    StrOut = EncloseDoubleQuotesIfNeed(driver_volt[value]);
                    sw.WriteLine(StrOut);
                }

                sw.WriteLine();
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_Comment);//"コメント";
                sw.WriteLine(StrOut);
                sw.WriteLine(txbNI1.Text);

                sw.WriteLine();
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_DateTime);
                sw.WriteLine(StrOut);
                // Written as ="<digits>" so a spreadsheet keeps the 14-digit timestamp as text.
                StrOut = "=\"" + buffer + "\"";
                sw.WriteLine(StrOut);

                //ストリームを閉じる
                sw.Close();
            }
            else
            {
                // The line terminator bytes 11 and 8 become 13 and 10 (CR and LF) when Inport_BIN
                // adds 2, which is what lets it split the lines on "\r\n".
                token = 11;
                int check_sum = 0;
                // BIN branch: every line is encoded to UTF-8, shifted by calc_check_sum, written,
                // and followed by 11 and 8.
                BinaryWriter bw = new BinaryWriter(new FileStream(file_name, FileMode.Create));
                string StrOut = "BRIDATO-PSTool";
                byte[] writestr = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                // The checksum covers the shifted bytes plus both terminator bytes of each line.
                check_sum = calc_check_sum(ref writestr);
                // For example, a line of 14 bytes adds their shifted sum plus 19.
                check_sum += token + 8;
                bw.Write(writestr);                                                         //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);

                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_TITLE);//"定数一覧";
                byte[] writestr2 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writestr2) + (token) + (8);
                bw.Write(writestr2);                                                        //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);

                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_No) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_DataName) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_Unit) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_SettingValue) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_MIN) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_MAX);
                byte[] writestr3 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writestr3) + (token) + (8);
                bw.Write(writestr3);                                                        //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);

                // Unlike the CSV branch, every row is written regardless of Controll_Mode; only
                // rows the layout lacks are skipped.
                for (int i = 0; i < dtPrm.Rows.Count; i++)
                {
                    //npvを書き込まないようにする処理　ここから
                    if (param_type == 0 && i == (int)NEW_PARAM_IDX._180)
                        continue;
                    if (param_type != 2 && param_type != 4 && i >= (int)NEW_PARAM_IDX._520 && i <= (int)NEW_PARAM_IDX._535)
                        continue;
                    if ((param_type == 2 || param_type == 4) && i >= (int)NEW_PARAM_IDX._501 && i <= (int)NEW_PARAM_IDX._504)
                        continue;
                    if (param_type != 3 && param_type != 4)
                    {
                        if (i == (int)NEW_PARAM_IDX._043 || i == (int)NEW_PARAM_IDX._410)
                            continue;
                    }
                    //npvを書き込まないようにする処理 ここまで
                    StrOut = EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.NO].ToString());                                  //← 1A.4400
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.NAME].ToString()); //← 1A.4400
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.UNIT].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.DISP_VALUE].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.MIN].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtPrm.Rows[i][(int)eDG.MAX].ToString());

                    // Every parameter row goes through the same shift, sum and terminator steps.
                    byte[] writebuffer = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                    check_sum += calc_check_sum(ref writebuffer) + (token) + (8);
                    bw.Write(writebuffer);                                                  //← 1A.3009
                    bw.Write((byte)token);
                    bw.Write((byte)8);
                }

                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_TITLE_Alarm);
                byte[] writealarm1 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writealarm1) + (token) + (8);
                bw.Write(writealarm1);
                bw.Write((byte)token);
                bw.Write((byte)8);
                //状態
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_No) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_name) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_InputTerminal) + ",";
                StrOut = StrOut + EncloseDoubleQuotesIfNeed(MessageBoxResource.TableAlarm_OutputTerminal);
                byte[] writealarm2 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writealarm2) + (token) + (8);
                bw.Write(writealarm2);
                bw.Write((byte)token);
                bw.Write((byte)8);
                for (int i = 0; i < dtAlarm.Rows.Count; i++)
                {
                    StrOut = EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][0].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][1].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][2].ToString());
                    StrOut = StrOut + "," + EncloseDoubleQuotesIfNeed(dtAlarm.Rows[i][3].ToString());

                    byte[] writealarm3 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                    check_sum += calc_check_sum(ref writealarm3) + (token) + (8);
                    bw.Write(writealarm3);
                    bw.Write((byte)token);
                    bw.Write((byte)8);
                }

                //駆動器の情報
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_SoftVersion);//"ドライバソフトウェアバージョン";
                byte[] writedriver1 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writedriver1) + (token) + (8);
                bw.Write(writedriver1);                                                     //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);
                if (datafile_savemode == false)
                {
                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Version);
                }
                else
                {
                    StrOut = EncloseDoubleQuotesIfNeed(Driver_version.ToString());
                }
                byte[] writedriver2 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writedriver2) + (token) + (8);
                bw.Write(writedriver2);                                                     //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);

                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_UnitName);//"ドライバ型式";
                byte[] writedriver3 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writedriver3) + (token) + (8);
                bw.Write(writedriver3);                                                     //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);
                if (datafile_savemode == false)
                {
                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Name);
                }
                else
                {
                    StrOut = "Undefined";
                    if (Model == MODEL._12V)
                    {
                        if (Current == CURRENT._8A)
                        {
                            StrOut = "A-BLCD005L1";
                            value = 0;
                        }
                        else if (Current == CURRENT._16A)
                        {
                            StrOut = "A-BLCD010L1";
                            value = 2;
                        }
                    }
                    else if (Model == MODEL._24V)
                    {
                        if (Current == CURRENT._4A)
                        {
                            StrOut = "A-BLCD005L2";
                            value = 1;
                        }
                        else if (Current == CURRENT._8A)
                        {
                            StrOut = "A-BLCD010L2";
                            value = 3;
                        }
                        else if (Current == CURRENT._16A)
                        {
                            StrOut = "A-BLCD020L2";
                            value = 5;
                        }
                        else if (Current == CURRENT._30A)
                        {
                            StrOut = "A-BLCD040L2";
                            value = 7;
                        }
                    }
                    else if (Model == MODEL._48V)
                    {
                        if (Current == CURRENT._4A)
                        {
                            StrOut = "A-BLCD010L4";
                            value = 4;
                        }
                        else if (Current == CURRENT._8A)
                        {
                            StrOut = "A-BLCD020L4";
                            value = 6;
                        }
                        else if (Current == CURRENT._16A)
                        {
                            StrOut = "A-BLCD040L4";
                            value = 8;
                        }
                        else if (Current == CURRENT._30A)
                        {
                            StrOut = "A-SDNB080L4";
                            value = 9;
                        }

                    }
                }

                byte[] writedriver4 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writedriver4) + (token) + (8);
                bw.Write(writedriver4);                                                     //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);
                StrOut = EncloseDoubleQuotesIfNeed(MessageBoxResource.TableParm_Spec);//"ドライバ容量・入力電圧";
                byte[] writedriver5 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writedriver5) + (token) + (8);
                bw.Write(writedriver5);                                                     //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);

                if (datafile_savemode == false)
                {
                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Watt);
                    byte[] writedriver6 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                    check_sum += calc_check_sum(ref writedriver6) + (token) + (8);
                    bw.Write(writedriver6);                                                 //← 1A.3009
                    bw.Write((byte)token);
                    bw.Write((byte)8);

                    StrOut = EncloseDoubleQuotesIfNeed(Read_Driver_Voltage);
                    byte[] writedriver7 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                    check_sum += calc_check_sum(ref writedriver7) + (token) + (8);
                    bw.Write(writedriver7);                                                 //← 1A.3009
                    bw.Write((byte)token);
                    bw.Write((byte)8);
                }
                else
                {
                    StrOut = EncloseDoubleQuotesIfNeed(driver_watt[value]);
                    byte[] writedriver6 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                    check_sum += calc_check_sum(ref writedriver6) + (token) + (8);
                    bw.Write(writedriver6);                                                 //← 1A.3009
                    bw.Write((byte)token);
                    bw.Write((byte)8);

                    StrOut = EncloseDoubleQuotesIfNeed(driver_volt[value]);
                    byte[] writedriver7 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                    check_sum += calc_check_sum(ref writedriver7) + (token) + (8);
                    bw.Write(writedriver7);                                                 //← 1A.3009
                    bw.Write((byte)token);
                    bw.Write((byte)8);
                }

                byte[] writecomment1 = Encoding.GetEncoding("utf-8").GetBytes(MessageBoxResource.TableParm_Comment);
                check_sum += calc_check_sum(ref writecomment1) + (token) + (8);
                bw.Write(writecomment1);                                                    //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);
                byte[] writecomment2 = Encoding.GetEncoding("utf-8").GetBytes(txbNI1.Text);
                check_sum += calc_check_sum(ref writecomment2) + (token) + (8);
                bw.Write(writecomment2);                                                    //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);
        
                byte[] writedate1 = Encoding.GetEncoding("utf-8").GetBytes(MessageBoxResource.TableParm_DateTime);
                check_sum += calc_check_sum(ref writedate1) + (token) + (8);
                bw.Write(writedate1);                                                       //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);

                StrOut = EncloseDoubleQuotesIfNeed(buffer);
                byte[] writedate2 = Encoding.GetEncoding("utf-8").GetBytes(StrOut);
                check_sum += calc_check_sum(ref writedate2) + (token) + (8);
                bw.Write(writedate2);                                                       //← 1A.3009
                bw.Write((byte)token);
                bw.Write((byte)8);

                // BinaryWriter writes the int as four little-endian bytes, which Inport_BIN
                // reassembles as b0 + b1<<8 + b2<<16 + b3<<24.
                bw.Write(check_sum);


                //閉じる
                bw.Close();
            }

            dgNI1.Columns[(int)eDG.DISP_VALUE].ReadOnly = false;//← 1A.3014
            return;
        }

        /// <summary>
        /// field 内容によらずフィールド全体を " で囲み、
        /// " を "" に置き換える。
        /// </summary>
        private string EncloseDoubleQuotes(string field)
        {
            // For example, a"b becomes "a""b".
            if (field.IndexOf('"') > -1)
            {
                // " が含まれている場合は "" に置き換える
                field = field.Replace("\"", "\"\"");
            }
            // Always quotes, even when the field has no special characters.
            return "\"" + field + "\"";
        }
        /// <summary>
        /// field が , " \r \n スペースで始まる/終わる の場合、
        /// " を "" に置き換え、最後に全体を " で囲む。
        /// </summary>  
        private string EncloseDoubleQuotesIfNeed(string field)
        {
            // For example, "1,5" becomes "\"1,5\"", while "abc" is returned unchanged.
            if (NeedEncloseDoubleQuotes(field))
            {
                return EncloseDoubleQuotes(field);
            }
            return field;
        }
        /// <summary>
        /// field が , " \r \n スペースで始まる/終わる かどうかを調べます。
        /// </summary>
        private bool NeedEncloseDoubleQuotes(string field)
        {
            // Leading or trailing tabs also trigger quoting, although the summary mentions only
            // spaces.
            return field.IndexOf('"') > -1 ||
                field.IndexOf(',') > -1 ||
                field.IndexOf('\r') > -1 ||
                field.IndexOf('\n') > -1 ||
                field.StartsWith(" ") ||
                field.StartsWith("\t") ||
                field.EndsWith(" ") ||
                field.EndsWith("\t");
        }
        /// <summary>
        /// Builds one fixed-width comparison line: the title, 15 spaces, the first value
        /// right-aligned in 5 characters, " | ", then the second value right-aligned in 5. A null
        /// value, or one longer than 5 characters, is shown as 5 spaces. For example, ("Pn001",
        /// "100", "90") gives "Pn001", 15 spaces, "  100 |    90".
        /// </summary>
        private string Make_string(string title, string internal_value, string pctool_value)
        {
            string string_buffer = null;
            int internal_len;
            int pctool_len;
            // A length over 5 is treated like a missing value, so the column width never grows.
            if (internal_value == null)
                internal_len = 0;
            else
            {
                internal_len = internal_value.Length;
                if (internal_len > 5)
                    internal_len = 0;
            }
            if (pctool_value == null)
                pctool_len = 0;
            else
            {
                pctool_len = pctool_value.Length;
                if (pctool_len > 5)
                    pctool_len = 0;
            }

            // Right alignment: 5 minus the value length spaces go in front.
            int num_space1 = 5 - internal_len;
            int num_space2 = 5 - pctool_len;
            string_buffer = title;
            // Fixed gap after the title, whatever its length.
            for (int i = 0; i < 15; i++)
                string_buffer = string_buffer + " ";
            for (int i = 0; i < num_space1; i++)
                string_buffer = string_buffer + " ";
            if (internal_len != 0)
                string_buffer = string_buffer + internal_value;
            string_buffer = string_buffer + " | ";
            for (int i = 0; i < num_space2; i++)
                string_buffer = string_buffer + " ";
            if (pctool_len != 0)
                string_buffer = string_buffer + pctool_value;
            return string_buffer;
        }

        #endregion

        /// <summary>
        /// Compares each written value (DISP_VALUE) with the value read back (RECV_VALUE) as
        /// decimals. Rows of type "U", plus "N" rows in admin mode, are compared, while rows absent
        /// from both layouts and Pn700 are skipped. Returns false at the first row where either
        /// side does not parse or the numbers differ, so "1.0" and "1" count as equal.
        /// </summary>
        private bool Verify()
        {
            decimal DataCheck1;
            decimal DataCheck2;
            bool result = true;
            bool chkprm1, chkprm2, chkprm3, chkprm4;

            // With a file loaded, a row is compared when the file layout or the drive layout has
            // it. Rows the drive's layout lacks get "-" in RECV_VALUE first, so any such row still
            // present in the file fails the comparison.
            if (datafile_savemode == false )//npv
            {
                // chkprm1: _180 is skipped only when both layouts are 0.
                if (File_Param_type == 0 && Param_type == 0)
                { chkprm1 = false; }
                else { chkprm1 = true; }
                if (File_Param_type == 3 || File_Param_type == 4 || Param_type == 3 || Param_type == 4)
                { chkprm2 = true; }
                else { chkprm2 = false; }
                if ((File_Param_type == 2 || File_Param_type == 4) && (Param_type == 2 || Param_type == 4))
                { chkprm3 = false; }
                else { chkprm3 = true; }
                if (File_Param_type == 2 || File_Param_type == 4 || Param_type == 2 || Param_type == 4)
                { chkprm4 = true; }
                else { chkprm4 = false; }
                // Marks the rows the drive's layout lacks as not received.
                switch (Param_type)
                {
                    case 0:
                        dtPrm.Rows[(int)NEW_PARAM_IDX._180][(int)eDG.RECV_VALUE] = "-";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._043][(int)eDG.RECV_VALUE] = "-";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._410][(int)eDG.RECV_VALUE] = "-";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._520][(int)eDG.RECV_VALUE] = "-";
                        break;
                    case 1:
                        dtPrm.Rows[(int)NEW_PARAM_IDX._043][(int)eDG.RECV_VALUE] = "-";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._410][(int)eDG.RECV_VALUE] = "-";
                        for (int i = (int)NEW_PARAM_IDX._520; i <= (int)NEW_PARAM_IDX._535; i++)
                        {
                            dtPrm.Rows[i][(int)eDG.RECV_VALUE] = "-";
                        }
                        break;
                    case 2:
                        dtPrm.Rows[(int)NEW_PARAM_IDX._043][(int)eDG.RECV_VALUE] = "-";
                        dtPrm.Rows[(int)NEW_PARAM_IDX._410][(int)eDG.RECV_VALUE] = "-";
                        for (int i = (int)NEW_PARAM_IDX._501; i <= (int)NEW_PARAM_IDX._504; i++)
                        {
                            dtPrm.Rows[i][(int)eDG.RECV_VALUE] = "-";
                        }
                        break;
                    case 3:
                        for (int i = (int)NEW_PARAM_IDX._520; i <= (int)NEW_PARAM_IDX._535; i++)
                        {
                            dtPrm.Rows[i][(int)eDG.RECV_VALUE] = "-";
                        }
                        break;
                    case 4:
                        for (int i = (int)NEW_PARAM_IDX._501; i <= (int)NEW_PARAM_IDX._504; i++)
                        {
                            dtPrm.Rows[i][(int)eDG.RECV_VALUE] = "-";
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {

                // Driver values only: each row follows the drive's layout alone.
                if (Param_type != 0)
                { chkprm1 = true; }
                else { chkprm1 = false; }
                if (Param_type == 3 || Param_type == 4)
                { chkprm2 = true; }
                else { chkprm2 = false; }
                if (Param_type != 2 && Param_type != 4)
                { chkprm3 = true; }
                else { chkprm3 = false; }
                if (Param_type == 2 || Param_type == 4)
                { chkprm4 = true; }
                else { chkprm4 = false; }
            }
            // Stops at the first mismatch.
            for (int i = 0; i < dtPrm.Rows.Count; i++)
            {
                // Type "N" rows take part only in admin mode.
                if (dtPrm.Rows[i][(int)eDG.TYPE].ToString() == "U" ||
                    (dtPrm.Rows[i][(int)eDG.TYPE].ToString() == "N" && Controll_Mode == CONTROLL_MODE.CTL_ADMINI))
                {
                    if (dtPrm.Rows[i][(int)eDG.TYPE].ToString() != "-")                        //← 1A.3014
                    {
                        //NPVを読み込みの場合
                        if (chkprm1 == false && i == (int)NEW_PARAM_IDX._180)
                            continue;
                        if (chkprm4 == false && i >= (int)NEW_PARAM_IDX._520 && i <= (int)NEW_PARAM_IDX._535)
                            continue;
                        if (chkprm3 == false && i >= (int)NEW_PARAM_IDX._501 && i <= (int)NEW_PARAM_IDX._504)
                            continue;
                        if (chkprm2 == false)
                        {
                            if (i == (int)NEW_PARAM_IDX._043 || i == (int)NEW_PARAM_IDX._410)
                                continue;
                        }
                        // Pn700 is never compared.
                        if (i == (int)NEW_PARAM_IDX._700)
                            continue;

                        // For example, DISP "12.5" and RECV "12.50" are equal; DISP "12.5" and
                        // RECV "-" is a mismatch.
                        if (decimal.TryParse(dtPrm.Rows[i][(int)eDG.DISP_VALUE].ToString(), out DataCheck1))
                        {
                            if (decimal.TryParse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString(), out DataCheck2))
                            {
                                if (DataCheck1 != DataCheck2)
                                {
                                    result = false;
                                    break;
                                }
                            }
                            else
                            {
                                result = false;
                                break;
                            }
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            // True only when every compared row matched.
            return result;
        }

        #region パラメータ受信処理

        /// <summary>
        /// Converts one raw 16-bit value from the drive into display text and stores it in
        /// RECV_VALUE and DISP_VALUE of dtRxPrm. The value is read as signed, or as unsigned when
        /// UNSIGN is not "0", then scaled by MAG and formatted with FORMAT. Returns false when the
        /// row is out of range or MAG is invalid or negative.
        /// </summary>
        public bool SetParamDGV2(NEW_PARAM_IDX index, Int16 value)
        {
            int idx = (int)index;
            // Rows past the end of dtRxPrm are ignored.
            if (idx >= dtRxPrm.Rows.Count)
            {
                return false;
            }

            decimal mag;
            // MAG must parse as a non-negative decimal; otherwise the value is dropped.
            if (!decimal.TryParse(dtRxPrm.Rows[idx][(int)eDG.MAG].ToString(), out mag))
            {
                System.Console.WriteLine("Magの設定がおかしい: L" + ((NEW_PARAM_IDX)idx).ToString());
                return false;
            }
            else if (mag < decimal.Zero)
            {
                System.Console.WriteLine("Magの設定がおかしい: L" + ((NEW_PARAM_IDX)idx).ToString());
                return false;
            }

            decimal Din;
            // For example, raw -1 with UNSIGN "1" and MAG 0.1 gives 6553.5, and with UNSIGN "0" it
            // gives -0.1.
            if (dtRxPrm.Rows[idx][(int)eDG.UNSIGN].ToString() == "0")
            {
                Din = value * mag;
            }
            else
            {
                Din = (UInt16)value * mag;
            }

            // Pn043 ignores MAG. Values of 16384 and above are decoded as (value - 16384) * 10,
            // the inverse of GetParamDGV2's encoding; for example, 16584 gives 2000 and 500 stays
            // 500.
            if(index == NEW_PARAM_IDX._043)
            {
                if (value >= 16384)
                {
                    Din = (value - 16384) * 10;
                }
                else
                {
                    Din = value;
                }
            }

            string s_int;
            // The same FORMAT string as in the grid, for example "0.0" gives "12.5".
            string format = dtRxPrm.Rows[idx][(int)eDG.FORMAT].ToString().Trim('"');
            s_int = Din.ToString(format);
            dtRxPrm.Rows[idx][(int)eDG.RECV_VALUE] = s_int;
            dtRxPrm.Rows[idx][(int)eDG.DISP_VALUE] = s_int;
            return true;
        }

        /// <summary>
        /// Copies received values into the grid, then clamps Pn001 to Pn008 to the driver's
        /// Pn400..Pn401 and Pn031 to Pn034 to Pn402..Pn403.
        /// </summary>
        public void UpdateDGV2()
        {
            string s_min;
            ushort in_min;
            string s_max;
            ushort in_max;

            // When row 0 still shows "-", VALUE is overwritten as well; otherwise VALUE keeps its
            // earlier content.
            if (dtPrm.Rows[(int)NEW_PARAM_IDX._000][(int)eDG.DISP_VALUE].ToString() == "-")
            {
                for (int i = 0; i < dtPrm.Rows.Count; i++)
                {
                    dtPrm.Rows[i][(int)eDG.DISP_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                    dtPrm.Rows[i][(int)eDG.VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                    dgNI1[(int)eDG.DISP_VALUE, i].Style.BackColor = Color.White;
                }
            }
            else
            {
                // Every row's display and received value is replaced by the read, and highlights
                // are reset.
                for (int i = 0; i < dtPrm.Rows.Count; i++)
                {
                    dtPrm.Rows[i][(int)eDG.DISP_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                    dgNI1[(int)eDG.DISP_VALUE, i].Style.BackColor = Color.White;
                }
            }

            //速度の上下限を取得。
            s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._400][(int)eDG.RECV_VALUE].ToString();
            // Pn400 to Pn403 must hold unsigned integer text. "-" or a decimal such as "1.5"
            // throws FormatException here.
            in_min = UInt16.Parse(s_min);
            s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._401][(int)eDG.RECV_VALUE].ToString();
            in_max = UInt16.Parse(s_max);
            //速度制限値が下限値を下回る場合は下限値に、上限値を上回る場合は上限値にする
            for (int i = (int)NEW_PARAM_IDX._001; i <= (int)NEW_PARAM_IDX._008; i++)
            {
                // For example, with Pn400 = 100 and Pn401 = 3000, a Pn001 of 50 becomes "100" and
                // a Pn002 of 4000 becomes "3000". MIN and MAX of these rows become "100" and
                // "3000".
                UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                if(target < in_min)
                {
                    //min
                    dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_min;
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                }

                if(target > in_max)
                {
                    //max
                    dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_max;
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                }
                // The rows' limits are replaced by the drive's, so later checks in PRM_CHECK use
                // them.
                dtPrm.Rows[i][(int)eDG.MIN] = s_min;
                dtPrm.Rows[i][(int)eDG.MAX] = s_max;
            }
            //加速度の上下限を取得
            s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._402][(int)eDG.RECV_VALUE].ToString();
            in_min = UInt16.Parse(s_min);
            s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._403][(int)eDG.RECV_VALUE].ToString();
            in_max = UInt16.Parse(s_max);
            // Pn031 to Pn034 follow Pn402 to Pn403 in the same way.
            for (int i = (int)NEW_PARAM_IDX._031; i <= (int)NEW_PARAM_IDX._034; i++)
            {
                UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                if (target < in_min)
                {
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                    dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_min;
                }

                if (target > in_max)
                {
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                    dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_max;
                }
                dtPrm.Rows[i][(int)eDG.MIN] = s_min;
                dtPrm.Rows[i][(int)eDG.MAX] = s_max;
            }
        }
        /// <summary>
        /// Run one tick after a read. It fills only rows whose display still shows "-" from
        /// dtRxPrm, then applies the same Pn400 to Pn403 clamping and limits as UpdateDGV2.
        /// </summary>
        public void UpdateDGV_retry()
        {
            string s_min;
            ushort in_min;
            string s_max;
            ushort in_max;
                // Rows already showing a value are left as they are.
                for (int i = 0; i < dtPrm.Rows.Count; i++)
                {
                    if (dtPrm.Rows[i][(int)eDG.DISP_VALUE].ToString() == "-")
                    {
                        dtPrm.Rows[i][(int)eDG.DISP_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                        dtPrm.Rows[i][(int)eDG.VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                        dgNI1[(int)eDG.DISP_VALUE, i].Style.BackColor = Color.White;
                    }
                }

                //速度の上下限を取得。
                s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._400][(int)eDG.RECV_VALUE].ToString();
                // The same parse rule as in UpdateDGV2: the limit rows must hold unsigned integer
                // text.
                in_min = UInt16.Parse(s_min);
                s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._401][(int)eDG.RECV_VALUE].ToString();
                in_max = UInt16.Parse(s_max);
                //速度制限値が下限値を下回る場合は下限値に、上限値を上回る場合は上限値にする
                for (int i = (int)NEW_PARAM_IDX._001; i <= (int)NEW_PARAM_IDX._008; i++)
                {
                    UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                    if (target < in_min)
                    {
                        //min
                        dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_min;
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                    }

                    if (target > in_max)
                    {
                        //max
                        dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_max;
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                    }
                    dtPrm.Rows[i][(int)eDG.MIN] = s_min;
                    dtPrm.Rows[i][(int)eDG.MAX] = s_max;
                }
                //加速度の上下限を取得
                s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._402][(int)eDG.RECV_VALUE].ToString();
                in_min = UInt16.Parse(s_min);
                s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._403][(int)eDG.RECV_VALUE].ToString();
                in_max = UInt16.Parse(s_max);
                for (int i = (int)NEW_PARAM_IDX._031; i <= (int)NEW_PARAM_IDX._034; i++)
                {
                    UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                    if (target < in_min)
                    {
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                        dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_min;
                    }

                    if (target > in_max)
                    {
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                        dtPrm.Rows[i][(int)eDG.DISP_VALUE] = s_max;
                    }
                    dtPrm.Rows[i][(int)eDG.MIN] = s_min;
                    dtPrm.Rows[i][(int)eDG.MAX] = s_max;
                }
        } 

        /// <summary>
        /// Refreshes only RECV_VALUE from dtRxPrm after the verify read, keeping DISP_VALUE (what
        /// was written) for Verify. Speed and acceleration rows are clamped to the drive's Pn400 to
        /// Pn403 before the comparison, but MIN and MAX are left unchanged.
        /// </summary>
        public void UpdateDGVforVerify()
        {
            string s_min;
            ushort in_min;
            string s_max;
            ushort in_max;
            // Every row's received value is replaced, including rows later marked "-" by Verify.
            for (int i = 0; i < dtPrm.Rows.Count; i++)
            {
                dtPrm.Rows[i][(int)eDG.RECV_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
            }

            //速度の上下限を取得。
            s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._400][(int)eDG.RECV_VALUE].ToString();
            in_min = UInt16.Parse(s_min);
            s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._401][(int)eDG.RECV_VALUE].ToString();
            in_max = UInt16.Parse(s_max);
            //速度制限値が下限値を下回る場合は下限値に、上限値を上回る場合は上限値にする
            for (int i = (int)NEW_PARAM_IDX._001; i <= (int)NEW_PARAM_IDX._008; i++)
            {
                // For example, with Pn400 = 100, a received Pn001 of 50 is compared as 100.
                UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                if (target < in_min)
                {
                    //min
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                }

                if (target > in_max)
                {
                    //max
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                }

            }

            //加速度の上下限を取得
            s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._402][(int)eDG.RECV_VALUE].ToString();
            in_min = UInt16.Parse(s_min);
            s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._403][(int)eDG.RECV_VALUE].ToString();
            in_max = UInt16.Parse(s_max);
            for (int i = (int)NEW_PARAM_IDX._031; i <= (int)NEW_PARAM_IDX._034; i++)
            {
                UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                if (target < in_min)
                {
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                }

                if (target > in_max)
                {
                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                }
            }

        }
        /// <summary>
        /// Fills only RECV_VALUE cells still showing "-" from dtRxPrm, then clamps as in
        /// UpdateDGVforVerify. _COM_VERIFY runs it once before Verify.
        /// </summary>
        public void UpdateDGVforVerify_retry()
        {
            string s_min;
            ushort in_min;
            string s_max;
            ushort in_max;
   
            // Cells already holding a received value are kept.
            for (int i = 0; i < dtPrm.Rows.Count; i++)
            {
                if (dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString() == "-")
                {

                    dtPrm.Rows[i][(int)eDG.RECV_VALUE] = dtRxPrm.Rows[i][(int)eDG.RECV_VALUE];
                }
            }

                //速度の上下限を取得。
                s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._400][(int)eDG.RECV_VALUE].ToString();
                in_min = UInt16.Parse(s_min);
                s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._401][(int)eDG.RECV_VALUE].ToString();
                in_max = UInt16.Parse(s_max);
                //速度制限値が下限値を下回る場合は下限値に、上限値を上回る場合は上限値にする
                for (int i = (int)NEW_PARAM_IDX._001; i <= (int)NEW_PARAM_IDX._008; i++)
                {
                    UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                    if (target < in_min)
                    {
                        //min
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                    }

                    if (target > in_max)
                    {
                        //max
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                    }

                }

                //加速度の上下限を取得
                s_min = dtPrm.Rows[(int)NEW_PARAM_IDX._402][(int)eDG.RECV_VALUE].ToString();
                in_min = UInt16.Parse(s_min);
                s_max = dtPrm.Rows[(int)NEW_PARAM_IDX._403][(int)eDG.RECV_VALUE].ToString();
                in_max = UInt16.Parse(s_max);
                for (int i = (int)NEW_PARAM_IDX._031; i <= (int)NEW_PARAM_IDX._034; i++)
                {
                    UInt16 target = UInt16.Parse(dtPrm.Rows[i][(int)eDG.RECV_VALUE].ToString());
                    if (target < in_min)
                    {
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_min;
                    }

                    if (target > in_max)
                    {
                        dtPrm.Rows[i][(int)eDG.RECV_VALUE] = s_max;
                    }
                }
        }
        #endregion

        /// <summary>
        /// Sets the visibility of every parameter row. The layout used is the drive's when no file
        /// info is current and the file's otherwise. With bPassword, all rows except type "-" and
        /// layout-absent rows are shown. Without it, only "U" rows are shown, minus _180 for layout
        /// 0 and _043 for layouts other than 3 and 4. Binding is suspended during the changes.
        /// </summary>
        public void UpdateParamVisible2(bool bPassword)
        {
            int param_type;
            // Read_Driver_Version is null after a driver read, so the drive's layout applies.
            if(Read_Driver_Version == null)
            {
                param_type = Param_type;
            }
            else
            {
                param_type = File_Param_type;
            }
            // Suspended so that hiding rows does not move the current cell through bound rows.
            StopBindingPrm();      
            // With the password, every non-"-" row is considered.
            if (bPassword)
            {
                for (int i = 0; i < dgNI1.Rows.Count; i++)
                {
                    // Type "-" rows are always hidden and logged.
                    if( dgNI1[(int)eDG.TYPE,i].Value.ToString() != "-")                   //← 1A.3014
                    {
                        if (param_type == 0 && i == (int)NEW_PARAM_IDX._180)
                        {
                            dgNI1.Rows[i].Visible = false;
                        }
                        else
                        {
                            if (param_type != 2 && param_type != 4)
                            {
                                if (i >= (int)NEW_PARAM_IDX._520 && i <= (int)NEW_PARAM_IDX._535)
                                {
                                    dgNI1.Rows[i].Visible = false;
                                    continue;
                                }
                            }
                            if (param_type == 2 || param_type == 4)
                            {
                                if (i >= (int)NEW_PARAM_IDX._501 && i <= (int)NEW_PARAM_IDX._504)
                                {
                                    dgNI1.Rows[i].Visible = false;
                                    continue;
                                }
                            }

                            if (param_type != 3 && param_type != 4)
                            {
                                if (i == (int)NEW_PARAM_IDX._043 || i == (int)NEW_PARAM_IDX._410)
                                {
                                    dgNI1.Rows[i].Visible = false;
                                    continue;
                                }
                            }
                            dgNI1.Rows[i].Visible = true;
                        }
                    }
                    else
                    {
                        dgNI1.Rows[i].Visible = false;
                        System.Diagnostics.Debug.WriteLine(dgNI1[(int)eDG.NO, i].Value.ToString() + ":" + dgNI1[(int)eDG.NAME, i].Value.ToString());
                    }
                }
            }
            else
            {
                // Without the password, only "U" rows can be visible.
                for (int i = 0; i < dgNI1.Rows.Count; i++)
                {
                    if (dgNI1[(int)eDG.TYPE,i].Value.ToString() != "U")                   //← 1A.3014
                    {
                        dgNI1.Rows[i].Visible = false;
                        System.Diagnostics.Debug.WriteLine(dgNI1[(int)eDG.NO, i].Value.ToString() + ":" + dgNI1[(int)eDG.NAME, i].Value.ToString());
                    }
                    else
                    {
                        // The user-mode view hides only _180 and _043 by layout; other optional
                        // rows stay visible if they are of type "U".
                        if (param_type == 0 && i == (int)NEW_PARAM_IDX._180)
                        {
                            dgNI1.Rows[i].Visible = false;
                        }
                        else if (param_type != 3 && param_type != 4 && i == (int)NEW_PARAM_IDX._043)
                        {
                            dgNI1.Rows[i].Visible = false;
                        }
                        else
                        {
                            dgNI1.Rows[i].Visible = true;
                        }
                    }
                }
            }
            StartBindingPrm();
        }

        #region GetParam

        /// <summary>
        /// Validates the displayed value of a row and converts it to the raw 16-bit value to send.
        /// The display must parse and lie within MIN and MAX. It is divided by MAG, rounded half
        /// away from zero to the number of decimals in FORMAT, and wrapped into Int16. Returns ""
        /// on success, with value set; otherwise an error text is returned and value is unchanged.
        /// When MAG does not parse, null is returned.
        /// </summary>
        public string GetParamDGV2(NEW_PARAM_IDX index, ref Int16 value)
        {
            string error_text = "";

            int idx = (int)index;
            // The row index must exist in the grid.
            if (idx >= dgNI1.Rows.Count)
            {
                error_text = "paramXX.csvとDGVの数が合わない";
                System.Console.WriteLine(error_text);
                return error_text;
            }
            decimal value_;
            // A display of "-" fails here with an error text.
            if (decimal.TryParse(dtPrm.Rows[idx][(int)eDG.DISP_VALUE].ToString(), out value_))
            {
                decimal min;
                if (decimal.TryParse(dtPrm.Rows[idx][(int)eDG.MIN].ToString(), out min))
                {
                    decimal max;
                    if (decimal.TryParse(dtPrm.Rows[idx][(int)eDG.MAX].ToString(), out max))
                    {
                        // The limits are inclusive. For example, 5 is accepted for MIN 5 and MAX
                        // 10, and 10.01 is refused.
                        if (value_ < min || max < value_)
                        {
                            error_text = "設定範囲外 :" + value_.ToString() + "(" + min.ToString() + "～" + max.ToString() + ")";
                            System.Console.WriteLine(error_text);
                            return error_text;
                        }
                    }
                    else
                    {
                        error_text = "MAX値の設定ががおかしい : " + dtPrm.Rows[idx][(int)eDG.MAX].ToString();
                        System.Console.WriteLine(error_text);
                        return error_text;
                    }
                }
                else
                {
                    error_text = "MIN値の設定ががおかしい : " + dtPrm.Rows[idx][(int)eDG.MIN].ToString();
                    System.Console.WriteLine(error_text);
                    return error_text;
                }
            }
            else
            {
                error_text = "送信値がおかしい : " + dtPrm.Rows[idx][(int)eDG.DISP_VALUE].ToString();
                System.Console.WriteLine(error_text);
                return error_text;

            }
            // MAG must parse and be non-negative; a MAG of 0 makes the division below throw
            // DivideByZeroException.
            decimal mag;
            if (decimal.TryParse(dtPrm.Rows[idx][(int)eDG.MAG].ToString(), out mag))
            {
            }
            else
            {
                error_text = "Magの設定がおかしい : " + dtPrm.Rows[idx][(int)eDG.MAG].ToString();
                System.Console.WriteLine(error_text);
                return null;
            }
            if (mag < decimal.Zero)
            {
                error_text = "Magの設定がおかしい : " + dtPrm.Rows[idx][(int)eDG.MAG].ToString();
                System.Console.WriteLine(error_text);
                return error_text;
            }
            else
            {
                // For example, a display of 12.5 with MAG 0.1 gives 125.
                value_ = value_ / mag;
            }
            string str;
            int digit;
            str = dtPrm.Rows[idx][(int)eDG.FORMAT].ToString().Trim('"');
            // Only the five plain formats "0" to "0.0000" are recognised; any other format rounds
            // to whole numbers.
            if (str == "0")
            {
                digit = 0;
            }
            else if (str == "0.0")
            {
                digit = 1;
            }
            else if (str == "0.00")
            {
                digit = 2;
            }
            else if (str == "0.000")
            {
                digit = 3;
            }
            else if (str == "0.0000")
            {
                digit = 4;
            }
            else
            {
                digit = 0;
            }
            // For example, 12.345 with format "0.00" becomes 12.35.
            value_ = Math.Round(value_, digit, MidpointRounding.AwayFromZero);
            //負の値になると飽和するので16384を超える部分を不感帯に挿入する。
            if (index == NEW_PARAM_IDX._043 && (Param_type == 3 || Param_type == 4))
            {
                // Pn043 in layouts 3 and 4 is encoded as value / 10 + 16384 above 1000; for
                // example, 2000 becomes 16584 and 1000 stays 1000. SetParamDGV2 decodes it back.
                if (value_ > 1000)
                {
                    value_ = (value_ / 10) + 16384;
                }
                value = Convert.ToInt16(value_);
            }
            else
            {
                // Values above 32767 are sent as their 16-bit two's-complement pattern; for
                // example, 40000 becomes -25536 and 65535 becomes -1.
                if (value_ > 32767)
                {
                    value_ = value_ - 65536;
                }
                // Convert.ToInt16 rounds any remaining fraction to the nearest integer and throws
                // OverflowException outside -32768 to 32767.
                value = Convert.ToInt16(value_);
            }
            // "" tells every caller the value is valid and was written to value.
            return error_text;
        }
        #endregion
        #region EventHandler group
        /// <summary>
        /// Reformats a number typed into DISP_VALUE with the row's FORMAT before it is stored; for
        /// example, "3" with "0.0" becomes "3.0". Non-numeric input is left to the grid's default
        /// parsing.
        /// </summary>
        private void dgNI1_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            decimal value;
            if (e.ColumnIndex == (int)eDG.DISP_VALUE                  //← 1A.3014
                && decimal.TryParse(e.Value.ToString(), out value))        //← 1A.3014
            {
                // The format is taken from the hidden FORMAT column of the edited row.
                string format = ((DataGridView)sender)[(int)eDG.FORMAT, e.RowIndex].Value.ToString().Trim('"');
                e.Value = (value).ToString(format);
                e.ParsingApplied = true;
            }
        }


        /// <summary>
        /// Records the display value of the entered row in old_value, ignoring header cells and
        /// indices outside the table.
        /// </summary>
        private void dgNI1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            //要素の場所取得
            //COL-1,ROW-1の場所に要素がない場合は、処理を行わず終了する。
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }
            // Header positions are -1, and anything beyond the table's counts is ignored.
            if (e.ColumnIndex < 0 || e.ColumnIndex > dtPrm.Columns.Count)
            {
                return;
            }
            if (e.RowIndex < 0 || e.RowIndex > dtPrm.Rows.Count)
            {
                return;
            }
            // Taken from the table, not the grid cell, so the stored text is used.
            old_value = dtPrm.Rows[e.RowIndex][(int)eDG.DISP_VALUE].ToString();
        }

        private void dgNI1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgNI1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        #region SerialPortの設定処理

        private void tsmitemConnect_Click_1(object sender, EventArgs e)
        {
        }
        #endregion
        #region Windowsイベントメソッドゾーン
        /// <summary>
        /// Attached to dgNI1.SizeChanged in InitializeComponent, so it runs on every size change of
        /// the grid.
        /// </summary>
        private void main_ResizeEnd(object sender, EventArgs e)             //← 1A.4400
        {
            ResizeParam_Us();
        }

        /// <summary>
        /// With English texts and a built grid, it spreads the grid's spare width (or shortfall)
        /// evenly over columns 3 to 5. Shrinking never goes below each column's MinimumWidth (70).
        /// </summary>
        private void ResizeParam_Us()
        {
            // The other cultures keep the Fill sizing set in InitializeParameterDataGridView2.
            if (Menu_culture == "en-US")                                    //← 1A.4400
            {
                if( initial_param == true )                                 //← 1A.4400
                { 
                    int scrollwidth,dgvcolumnsummary,whitespace,colwidth;
                    dgvcolumnsummary = 0;
                    // Sum of the six visible column widths.
                    for (int i = 0; i < 6; i++)
                    {
                        dgvcolumnsummary += dgNI1.Columns[i].Width;
                    }
                    // Scroll bar width is reserved when rows are shown; the extra 3 pixels go to
                    // borders.
                    if (disp_value == true || (initial_param == true && com_status == true))
                    {
                        scrollwidth = SystemInformation.VerticalScrollBarWidth + dgvcolumnsummary + 3;
                    }
                    else
                    {
                        scrollwidth = dgvcolumnsummary + 3;
                    }
                    // For example, columns summing to 500 without a scroll bar in a 620-pixel grid
                    // give 620 - 503 = 117 spare pixels.
                    whitespace = dgNI1.Width - scrollwidth;
                    if(whitespace >= 0)
                    {
                        // 117 / 3 = 39 goes to each of columns 3 to 5. With 118, (118 % 3) / 2 is
                        // 0, so the odd pixel is not used.
                        colwidth = whitespace / 3;
                        dgNI1.Columns[3].Width = dgNI1.Columns[3].Width + colwidth;
                        // Columns 4 and 5 also get half the remainder, rounded down.
                        dgNI1.Columns[4].Width = dgNI1.Columns[4].Width + colwidth + (whitespace % 3) / 2;
                        dgNI1.Columns[5].Width = dgNI1.Columns[5].Width + colwidth + (whitespace % 3) / 2;
                    }
                    else
                    {
                        int widthnow;
                        // Shortfall case: for example, 30 pixels too wide takes 10 from each
                        // column, stopping at MinimumWidth.
                        whitespace = scrollwidth - dgNI1.Width;
                        colwidth = whitespace / 3;
                        widthnow = dgNI1.Columns[3].Width - colwidth;
                        // Column 3 also absorbs the remainder in its minimum check.
                        if ((widthnow - whitespace % 3) < dgNI1.Columns[3].MinimumWidth)
                        {
                            dgNI1.Columns[3].Width = dgNI1.Columns[3].MinimumWidth;

                        }
                        else
                        {
                            dgNI1.Columns[3].Width = widthnow;
                        }

                        widthnow = dgNI1.Columns[4].Width - colwidth;
                        if (widthnow < dgNI1.Columns[4].MinimumWidth)
                        {
                            dgNI1.Columns[4].Width = dgNI1.Columns[4].MinimumWidth;

                        }
                        else
                        {
                            dgNI1.Columns[4].Width = widthnow;
                        }


                        widthnow = dgNI1.Columns[5].Width - colwidth;
                        if (widthnow < dgNI1.Columns[5].MinimumWidth)
                        {
                            dgNI1.Columns[5].Width = dgNI1.Columns[5].MinimumWidth;
                        }
                        else
                        {
                            dgNI1.Columns[5].Width = widthnow;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Steps the batch run every 25 ms. Each state either advances at once or raises a request
        /// flag and waits for the 100 ms tick logic to clear it. Any Bat_result other than _EXE,
        /// set here or by the communication code, forces _COMPLETE_BAT on this same tick.
        /// </summary>
        private void timer250_Tick(object sender, EventArgs e)
        {
            DateTime System_now = DateTime.Now;
            // Errors set asynchronously (for example by the watchdog) end the run here.
            if (Bat_result != BAT_RESULT._EXE)
            {
                Bat_status = BAT_STATE._COMPLETE_BAT;
            }
            switch (Bat_status)
            {
                // Start of a run: mark it as executing.
                case BAT_STATE._INI:
                    Bat_result = BAT_RESULT._EXE;
                    Bat_status = BAT_STATE._IN_FILE_CHECK;
                    break;

                // Validates the ini file. Success switches to admin mode and sets the password
                // flag in outgoing frames, so every parameter row is written and compared.
                case BAT_STATE._IN_FILE_CHECK:
                    // check_batfile sets Bat_result itself on failure.
                    if (check_batfile() == true)
                    {
                        Bat_status = BAT_STATE._FILE_OPEN;
                        Controll_Mode = CONTROLL_MODE.CTL_ADMINI;           //バッチ処理だから、管理者にしてパラメータ情報が欲しい。
                        nml_txd.password = true;
                    }
                    else
                    {
                        Bat_status = BAT_STATE._COMPLETE_BAT;
                    }
                    break;

                // Loads and checks the parameter file and fills the grid with its values.
                case BAT_STATE._FILE_OPEN:
                    if (Inport_BIN() == true)
                    {
                        Bat_status = BAT_STATE._COM_OPEN;
                    }
                    else
                    {
                        Bat_status = BAT_STATE._COMPLETE_BAT;
                    }
                    break;

                // Opens the port once, then waits for the drive. start_com_count gives it 50 ticks
                // of 100 ms; Check_Comm_Connect turns a timeout into _ERR_COM.
                case BAT_STATE._COM_OPEN:
                    // Runs only while neither a start nor a link is active, so the port is opened
                    // once.
                    if (start_com == false && com_status == false)
                    {
                        // An open failure is reported as an input file error, since the port name
                        // comes from the ini file.
                        if (ConnectSerialPort_bat(String_Com_port) == true)
                        {
                            start_com = true;
                            start_com_count = 50;
                            Request_model_check = true;
                            StartBackGroundWorker();
                        }
                        else
                        {
                            Bat_result = BAT_RESULT._ERR_IN_FILE;
                            Bat_status = BAT_STATE._COMPLETE_BAT;
                        }
                    }
                    else
                    {
                        // Link is up: reset the handshake pairs before the next step.
                        if (com_status == true)
                        {
                            alarm_count = 0;
                            Get_alarm_req = false;
                            Old_Get_alarm_req = false;
                            write_request = false;
                            Old_write_request = false;
                            // Control_cmd1 is always "Write" after check_batfile, so this leads to
                            // _COM_WRITE.
                            if (Control_cmd1 == "Read")
                            {
                                Bat_status = BAT_STATE._COM_READ;
                            }
                            else
                                Bat_status = BAT_STATE._COM_WRITE;
                        }
                    }
                    break;

                // Alarm read through the Get_alarm_req and Old_Get_alarm_req pair. It is reached
                // after a successful verify.
                case BAT_STATE._COM_READ:
                    // false/false: start the request.
                    if (Get_alarm_req == false && Old_Get_alarm_req == false)
                    {
                        Get_alarm_req = true;
                        Old_Get_alarm_req = true;
                    }
                    // false/true: AlarmRtxSequence finished; build the success line.
                    if (Get_alarm_req == false && Old_Get_alarm_req == true)
                    {
                        Old_Get_alarm_req = false;
                        // For example, a run finding two alarms gives "YYYY-MM-DD hh:mm:ss
                        // Alarm=2".
                        String_save_date1 = System_now.Year.ToString("D4") + "-" + System_now.Month.ToString("D2") + "-" + System_now.Day.ToString("D2") + " " + System_now.Hour.ToString("D2") + ":" + System_now.Minute.ToString("D2") + ":" + System_now.Second.ToString("D2") + " Alarm=" + alarm_count.ToString();
                        Bat_result = BAT_RESULT._COMPLETE;
                        Bat_status = BAT_STATE._COMPLETE_BAT;
                    }
                    break;

                // Raises the write together with the backup read; UpdateTabPageNormalCommand runs
                // the backup first.
                case BAT_STATE._COM_WRITE:
                    // false/false: start once.
                    if (write_request == false && Old_write_request == false)
                    {
                        Old_write_request = true;
                        write_request = true;
                        param_backup_req = true;                                                //書込み前にドライバのPn043,Pn410等を読む
                    }
                    // false/true: the write sequence ended. An error, if any, was already set in
                    // Bat_result and ends the run on the next tick.
                    if (write_request == false && Old_write_request == true)
                    {
                        Old_write_request = false;
                        verify_wait_count = 0;                                                  //書込み遅れ待ち用///← 1A.3003
                        Bat_status = BAT_STATE._COM_VERIFY_WAIT;
                    }
                    break;

                // Waits before reading back. Counting starts only after GetTxMessage has consumed
                // write_req_edge, and reading starts after 21 counted ticks (about 0.5 s at 25
                // ms).
                case BAT_STATE._COM_VERIFY_WAIT:
                    // write_req_edge is cleared when the first status frame after the write
                    // carries the store request.
                    if(write_req_edge == false)
                    {
                        verify_wait_count = verify_wait_count + 1;
                    }
                    // verify_wait_count > 20 means 21 counted ticks.
                    if (verify_wait_count > 20)
                    {
                        verifyresult_close_req = false;                                         //← 1A.4400
                        request_verifying_retry = false;                                        //← 1A.4400
                        verifying = true;                                                       //← 1A.4400
                        read_request = true;
                        Bat_status = BAT_STATE._COM_VERIFY;
                    }
                    break;

                // Waits for the verify read to finish, then compares. A match moves on to the
                // alarm read; a mismatch ends with _ERR_PARAM.
                case BAT_STATE._COM_VERIFY:
                    // Raised by the read-completion branch of UpdateTabPageNormalCommand while
                    // verifying.
                    if (verifyresult_close_req == true)                                         //← 1A.4400
                    {
                        // Row 0's received value is "-" from the write until the read-back
                        // replaces it.
                        if (dtPrm.Rows[0][(int)eDG.RECV_VALUE].ToString() != "-")              //← エラーが発生しない条件にしてます
                        {// data receive
                            // Fills any received values still "-" once before comparing.
                            if( request_verifying_retry == true )
                            {
                                UpdateDGVforVerify_retry();
                                request_verifying_retry = false;
                            }

                            // Verify compares the file values still shown in DISP_VALUE with the
                            // read-back values.
                            if (Verify() == true)
                            {
                                Get_alarm_req = false;
                                Old_Get_alarm_req = false;
                                Bat_status = BAT_STATE._COM_READ;
                            }
                            else
                            {//data not match
                                Bat_result = BAT_RESULT._ERR_PARAM;
                                Bat_status = BAT_STATE._COMPLETE_BAT;
                            }
                        }
                        verifyresult_close_req = false;
                    }
                    break;

                // Writes output.txt (an error text, or the success line), closes the port, stops
                // both timers and exits the application.
                case BAT_STATE._COMPLETE_BAT:
                    string err_content = "";

                    // If output.txt could not be written, no second attempt is made.
                    if (Bat_result != BAT_RESULT._ERR_WRITE_FILE)
                    {
                        switch (Bat_result)
                        {
                            case BAT_RESULT._ERR_IN_FILE:
                                err_content = "入力ファイルフォーマットエラー";
                                break;

                            case BAT_RESULT._ERR_ACDPSTOOL_1:
                                err_content = "ACDPSToolバージョンエラー1";
                                break;

                            case BAT_RESULT._ERR_ACDPSTOOL_2:
                                err_content = "ACDPSToolバージョンエラー2";
                                break;

                            case BAT_RESULT._ERR_SOFT:
                                err_content = "ソフトウェアバージョンエラー";
                                break;

                            case BAT_RESULT._ERR_CONST_FILE:
                                err_content = "BatchControlエラー";
                                break;

                            case BAT_RESULT._ERR_COM:
                                err_content = "通信エラー";
                                break;

                            case BAT_RESULT._ERR_WRITE_DRV:
                                err_content = "ドライバ書き込みエラー";
                                break;

                            case BAT_RESULT._ERR_DATA1:
                                err_content = "設定値エラー1";
                                break;

                            case BAT_RESULT._ERR_DATA2:
                                err_content = "設定値エラー2";
                                break;

                            case BAT_RESULT._ERR_PARAM:
                                err_content = "パラメータ不一致";
                                break;

                            case BAT_RESULT._EXE:
                                break;

                            case BAT_RESULT._COMPLETE:
                                break;
                        }
                        // Any error text wins over the success line.
                        if (err_content != "")
                        {
                            if (Out_file_TXT(err_content) == false)
                            {
                                Bat_result = BAT_RESULT._ERR_WRITE_FILE;
                            }
                        }
                        else
                        {
                            // With no error text, the success line from _COM_READ is written.
                            err_content = String_save_date1;
                            if (Out_file_TXT(err_content) == false)
                            {
                                Bat_result = BAT_RESULT._ERR_WRITE_FILE;
                            }
                        }
                    }
                    // Closing the port also resets the link state and stops the worker.
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                        start_com = false;
                        regular_com = false;
                        com_status = false;
                        StopBackGroundWorker();
                        alarm_rtx_cc = 0;                                                        //エラーログの取得要求が連続要求になるため、Init
                        nml_rxd.err_log_init_req = false;                                        //エラーログの取得要求が連続要求になるため、Init
                    }

                    // Stopping both timers keeps any further tick from running after exit begins.
                    timer250.Enabled = false;
                    timer100ms.Enabled = false;//← 1A.4400


                    if (Bat_result == BAT_RESULT._ERR_WRITE_FILE)
                    {
                        MessageBox.Show("ファイル保存エラー", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Hides the tray icon before the application exits.
                    notifyIcon1.Visible = false;
                    Application.Exit();
                    break;

                case BAT_STATE.Count:
                    break;
            }
        }
        /// <summary>
        /// Validates the batch ini file in the working directory line by line and takes the
        /// parameter file path, port name and control commands from it. Lines are split on CRLF.
        /// Sections must appear in a fixed order: a header line, an enable line, [Tool] with one
        /// fixed line, [File] with "Open file=&lt;path&gt;", [Communication] with
        /// "Port=&lt;name&gt;", [Control] with "Write" then "Read". Blank lines are allowed only
        /// before section headers and once at the very end. Afterwards, the path must exist and the
        /// port must open.
        /// </summary>
        private bool check_batfile()
        {

            bool result = true;
            int state = 0;//前行のstateチェック用
            bool error = false;
            // The commands are cleared first, so a failed check leaves them empty.
            Control_cmd1 = "";
            Control_cmd2 = "";
            int comment_only = 0;

            //実行ファイルのカレントディレクトリを取る
            string path = System.IO.Directory.GetCurrentDirectory();
            // The file name is fixed and looked up in the current directory.
            if (File.Exists(path + @"\ACD_PSTool_BatchControl.ini"))
            {
                FileStream stream;
                try
                {
                    stream = new System.IO.FileStream(path + @"\ACD_PSTool_BatchControl.ini", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    Bat_result = BAT_RESULT._ERR_IN_FILE;
                    return false;
                }
                // The whole file is read into memory and decoded as UTF-8. A byte-order mark is
                // kept as a leading character, so the first line would not match its expected
                // text.
                byte[] bs = new byte[(int)stream.Length];

                stream.Read(bs, 0, bs.Length);

                stream.Close();

                //改行で区切る
                string[] lines2 = (System.Text.Encoding.UTF8.GetString(bs)).Split(new string[] { "\r\n" }, StringSplitOptions.None);



                // state counts the lines accepted so far; the first unexpected line sets error and
                // stops the loop.
                for (int i = 0; i < lines2.Length; i++)
                {
                    switch (state)
                    {
                        // The first line must be exactly the section header, with no spaces.
                        case 0:
                            if (lines2[i] != "[BatchControl]")
                            {
                                error = true;
                            }
                            else { state = 1; }
                            break;

                        case 1:
                            if (lines2[i] != "Enable")
                            {
                                error = true;
                            }
                            else { state = 2; }
                            break;

                        // Empty lines are skipped while a section header is expected.
                        case 2:
                            if (lines2[i] != "")
                            {
                                if (lines2[i] != "[Tool]")
                                {
                                    error = true;
                                }
                                else { state = 3; }
                            }
                            break;

                        // The [Tool] section accepts exactly one fixed literal line.
                        case 3:
                            if (lines2[i] != "For management=8362")
                            {
                                error = true;
                            }
                            else { state = 4; }
                            break;

                        case 4:
                            if (lines2[i] != "")
                            {
                                if (lines2[i] != "[File]")
                                {
                                    error = true;
                                }
                                else { state = 5; }
                            }
                            break;

                        // Only the text before the first "=" is the key; for example, "Open
                        // file=C:\data.bin" gives the path C:\data.bin.
                        case 5:
                            // A path containing "=" keeps only its part before the second "=".
                            string[] buffer1 = lines2[i].Split('=');
                            if (buffer1[0] == @"Open file")
                            {
                                String_filepath = buffer1[1];
                                state = 6;
                            }
                            else { error = true; }
                            break;

                        case 6:
                            if (lines2[i] != "")
                            {
                                if (lines2[i] != "[Communication]")
                                {
                                    error = true;
                                }
                                else { state = 7; }
                            }
                            break;

                        case 7:
                            // For example, "Port=COM3" gives COM3.
                            string[] buffer2 = lines2[i].Split('=');
                            if (buffer2[0] == "Port")
                            {
                                String_Com_port = buffer2[1];
                                state = 8;
                            }
                            else { error = true; }
                            break;

                        case 8:
                            if (lines2[i] != "")
                            {
                                if (lines2[i] != "[Control]")
                                {
                                    error = true;
                                }
                                else { state = 9; }
                            }
                            break;

                        // The two control lines must be "Write" then "Read", in that order.
                        case 9:
                            if (lines2[i] != "Write")
                            {
                                error = true;
                            }
                            else
                            {
                                state = 10;
                                Control_cmd1 = lines2[i];
                            }
                            break;

                        // Control_cmd2 stores "Read".
                        case 10:
                            if (lines2[i] != "Read")
                            {
                                error = true;
                            }
                            else
                            {
                                state = 11;
                                Control_cmd2 = lines2[i];
                            }
                            break;

                        // Accepts only the empty string after the final CRLF. Any further line is
                        // an error.
                        case 11:
                            if (lines2[i] == "" && lines2.Length == i + 1) { state = 11; }
                            else { error = true; }
                            break;

                        // Not reachable with states 0 to 11.
                        default:
                            if (lines2[i] != "") { error = true; }
                            else
                            {
                                comment_only++;
                                if (comment_only > 1) { error = true; }
                            }
                            break;

                    }
                    // The first error stops parsing, and the result is an input file error.
                    if (error == true)
                    {
                        Bat_result = BAT_RESULT._ERR_IN_FILE;
                        result = false;
                        break;
                    }
                }

                // Stopping before "Read" (for example, a file missing [Control]) is an error too.
                if (state != 11)
                {
                    Bat_result = BAT_RESULT._ERR_IN_FILE;
                    result = false;
                }
                // Content checks only after the format passed.
                if (result == true)
                {
                    if (File.Exists(String_filepath) == false)
                    {
                        Bat_result = BAT_RESULT._ERR_IN_FILE;
                        result = false;
                    }
                    else if (CheckSerialPort(String_Com_port) == false)
                    {
                        Bat_result = BAT_RESULT._ERR_IN_FILE;
                        result = false;
                    }
                }
            }
            else
            {
                Bat_result = BAT_RESULT._ERR_IN_FILE;
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Applies the fixed settings of 19200 baud, 8 data bits, even parity and 1 stop bit
        /// without handshake, then tests the port by opening and closing it. Returns false when the
        /// open fails.
        /// </summary>
        private bool CheckSerialPort(string PortName)
        {
            this.serialPort1.PortName = PortName;
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.DataBits = 8;
            this.serialPort1.Parity = System.IO.Ports.Parity.Even;
            this.serialPort1.StopBits = System.IO.Ports.StopBits.One;
            this.serialPort1.Handshake = System.IO.Ports.Handshake.None;
            // Encoding affects only string reads and writes; frames here are sent as byte arrays.
            this.serialPort1.Encoding = System.Text.Encoding.Unicode;

            try
            {
                this.serialPort1.Open();
            }
            catch (Exception)
            {
                return false;
            }
            // Closed again; ConnectSerialPort_bat opens it for real later.
            this.serialPort1.Close();
            return true;
        }
        /// <summary>
        /// Opens the port with the same settings as CheckSerialPort. If the port is already open,
        /// it is closed and false is returned, so the caller reports an error instead of reusing
        /// it.
        /// </summary>
        private bool ConnectSerialPort_bat(string PortName)
        {
            // An already open port is treated as a failure.
            if (this.serialPort1.IsOpen)
            {
                this.serialPort1.Close();
                return false;
            }
            this.serialPort1.PortName = PortName;
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.DataBits = 8;
            this.serialPort1.Parity = System.IO.Ports.Parity.Even;
            this.serialPort1.StopBits = System.IO.Ports.StopBits.One;
            this.serialPort1.Handshake = System.IO.Ports.Handshake.None;
            this.serialPort1.Encoding = System.Text.Encoding.Unicode;

            try
            {
                this.serialPort1.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the binary parameter file named in the ini file. It checks the four-byte sum at
        /// the end, adds 2 to every byte, splits the text into lines and walks a fixed line
        /// grammar. It then rejects refused or mismatching versions and unknown drivers, sets
        /// Param_type and File_Param_type, rebuilds the grid for the file's voltage and merges the
        /// file's values and comment into it. Any failure sets _ERR_CONST_FILE (or a version
        /// error), restores the previous driver info and returns false.
        /// </summary>
        private bool Inport_BIN()
        {
            string bk_driver_version=null;
            string bk_driver_name=null;
            string bk_driver_watt=null;
            string bk_driver_voltage=null;

            Console.WriteLine(String_filepath);
            // An empty path from the ini file is refused at once.
            if (String_filepath == "")
            {
                ChangeReadOnly_DGV();
                Bat_result = BAT_RESULT._ERR_CONST_FILE;
                return false;
            }
            System.IO.FileStream stream;
            try
            {
                stream = new System.IO.FileStream(String_filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Bat_result = BAT_RESULT._ERR_CONST_FILE;
                return false;
            }
            // The whole file is read at once; a read returning fewer bytes is not repeated.
            byte[] bs = new byte[(int)stream.Length];

            stream.Read(bs, 0, bs.Length);

            stream.Close();

            // A file shorter than the four checksum bytes is refused.
            if (bs.Length < 4)
            {
                ChangeReadOnly_DGV();
                Bat_result = BAT_RESULT._ERR_CONST_FILE;
                return false;
            }

            // Sum of every byte before the last four. For example, content bytes summing to 1000
            // require the trailing bytes E8 03 00 00.
            int sumedit = 0;
            for (int i = 0; i < (bs.Length - 4); i++)
            {
                sumedit = sumedit + (bs[i]);
            }
            // Reassembles the little-endian int written by BinaryWriter in Export_CSV_BIN.
            if (bs[(bs.Length - 4)] + (bs[(bs.Length - 3)] << 8) + (bs[(bs.Length - 2)] << 16) + (bs[(bs.Length - 1)] << 24) != sumedit)
            {
                ChangeReadOnly_DGV();
                Bat_result = BAT_RESULT._ERR_CONST_FILE;
                return false;
            }

            // The previous driver info is backed up only when a file was already loaded; otherwise
            // the restore on failure sets the fields to null.
            if (disp_value == true && (datafile_savemode == false))
            {
                bk_driver_version = Read_Driver_Version;
                bk_driver_name = Read_Driver_Name;
                bk_driver_watt = Read_Driver_Watt;
                bk_driver_voltage = Read_Driver_Voltage;
            }

            // Undoes the minus-2 shift of calc_check_sum, which also turns the 11 and 8
            // terminators into CR and LF.
            for (int i = 0; i < bs.Length; i++)
            {
                bs[i] = (byte)(bs[i] + 0x02);
            }

            //１行目「BRIDATO-PSTool」、２行目以降ヘッダ
            string[] lines2 = (System.Text.Encoding.UTF8.GetString(bs)).Split(new string[] { "\r\n" }, StringSplitOptions.None);

            // File parameter rows and alarm rows, each split on commas.
            ArrayList buffer_lines = new ArrayList();
            ArrayList alarm_lines = new ArrayList();
            string comment_buffer = "";
            // Each state expects one kind of line. Splitting on plain commas means a field
            // containing a comma changes the field count, and the line is refused.
            int state = 0;//前行のstateチェック用
            int count = 0;
            int param_row_count = 0;
            // The layout code, mapped to Param_type at the end.
            int file_param_type = 0;
            bool filereaderror = false;

            // The first failing line stops the loop.
            for (int i = 0; i < lines2.Length; i++)
            {
                // Quotes are not removed, so quoted fields in the file would not match the
                // headers.
                string[] buffer = lines2[i].Split(',');

                switch (state)
                {
                    // The first line must be exactly the tool-name line written by Export_CSV_BIN.
                    case 0:
                        if (buffer.Length == 1 && buffer[0] == "BRIDATO-PSTool")
                        {
                            state = 1;
                        }
                        if (state != 1)
                        {
                            filereaderror = true;
                        }
                        break;

                    // The title's match in Header1 fixes count, the language index used for every
                    // later header.
                    case 1:
                        if (buffer.Length == 1)
                        {
                            // count stays at the matching index because the loop breaks there.
                            for (count = 0; count < 4; count++)
                            {
                                if (buffer[0] == Header1[count])
                                {
                                    state = 2;
                                    break;
                                }
                            }
                        }
                        if (state != 2)
                        {
                            filereaderror = true;
                        }
                        break;
                    // The six parameter column headers must be in the same language.
                    case 2:
                        if (buffer.Length == 6
                            && buffer[0] == Header2[count]
                            && buffer[1] == Header3[count]
                            && buffer[2] == Header4[count]
                            && buffer[3] == Header5[count]
                            && buffer[4] == Header6[count]
                            && buffer[5] == Header7[count])
                        {
                            state = 3;
                            param_row_count = 0;
                        }
                        if (state != 3)
                        {
                            filereaderror = true;
                        }
                        break;
                    // Collects six-field rows until the alarm title line.
                    case 3:
                        if (buffer.Length == 1 && buffer[0] == Header8[count])
                        {
                            state = 4;
                        }
                        if (state != 4)
                        {
                            if (buffer.Length == 6)
                            {
                                buffer_lines.Add(buffer);
                                param_row_count++;
                                // Row positions show the file's layout, counted from 1. Pn043 as
                                // row 24 means layout 3, since rows 0 to 22 precede it. Otherwise
                                // Pn180 as row 64 means layout 1, and anything else there means 0.
                                // Pn520 as row 88 means layout 4 (91 rows before it minus _501 to
                                // _504), and as row 86 means layout 2 (also minus _043 and _410).
                                if (param_row_count == 24 && buffer[0] == "Pn043")
                                {
                                    file_param_type = 3;
                                }
                                // Checked only if the file has not been identified as layout 3.
                                if (file_param_type != 3 && param_row_count == 64)
                                {
                                    if (buffer[0] == "Pn180")
                                    {
                                        file_param_type = 1;
                                    }
                                    else
                                    {
                                        file_param_type = 0;
                                    }
                                }
                                // Checked after the row-24 and row-64 tests, so a later match
                                // overrides their result.
                                if (param_row_count == 88 && buffer[0] == "Pn520")
                                {
                                    file_param_type = 4;
                                }
                                if (param_row_count == 86 && buffer[0] == "Pn520")
                                {
                                    file_param_type = 2;
                                }
                            }
                            else
                            {
                                filereaderror = true;
                            }
                        }
                        break;
                    // The four alarm column headers in the same language.
                    case 4:
                        if (buffer.Length == 4
                            && buffer[0] == Header2[count]
                            && buffer[1] == Header9[count]
                            && buffer[2] == Header10[count]
                            && buffer[3] == Header11[count])
                        {
                            state = 5;
                        }
                        if (state != 5)
                        {
                            filereaderror = true;
                        }
                        break;
                    // Four-field alarm rows up to the software version header.
                    case 5:
                        if (buffer.Length == 1 && buffer[0] == Header12[count])
                        {
                            state = 6;
                        }
                        if (state != 6)
                        {
                            if (buffer.Length == 4)
                            {
                                alarm_lines.Add(buffer);
                            }
                            else
                            {
                                filereaderror = true;
                            }
                        }
                        break;
                    // One-field lines follow for version, name, wattage and voltage, each after
                    // its header.
                    case 6:
                        if (buffer.Length == 1)
                        {
                            Read_Driver_Version = buffer[0];
                            state = 7;
                        }
                        if (state != 7)
                        {
                            filereaderror = true;
                        }
                        break;
                    // The driver name header in the same language.
                    case 7:
                        if (buffer.Length == 1 && buffer[0] == Header13[count])
                        {
                            state = 8;
                        }
                        if (state != 8)
                        {
                            filereaderror = true;
                        }
                        break;
                    case 8:
                        if (buffer.Length == 1)
                        {
                            Read_Driver_Name = buffer[0];
                            state = 9;
                        }
                        else { filereaderror = true; }
                        break;
                    case 9:
                        if (buffer.Length == 1 && buffer[0] == Header14[count])
                        {
                            state = 10;
                        }
                        if (state != 10)
                        {
                            filereaderror = true;
                        }
                        break;
                    case 10:
                        if (buffer.Length == 1)
                        {
                            Read_Driver_Watt = buffer[0];
                            state = 11;
                        }
                        else { filereaderror = true; }
                        break;
                    // The voltage comes right after the wattage, with no header of its own.
                    case 11:
                        if (buffer.Length == 1)
                        {
                            // The previous voltage is kept for Check_Mode_for_resourcefile.
                            old_Read_Driver_Voltage = Read_Driver_Voltage;
                            Read_Driver_Voltage = buffer[0];
                            state = 12;
                        }
                        else { filereaderror = true; }
                        break;
                    case 12:
                        if (buffer.Length == 1 && buffer[0] == Header15[count])
                        {
                            state = 13;
                        }
                        if (state != 13)
                        {
                            filereaderror = true;
                        }
                        break;
                    // Every one-field line before the date header is appended to the comment, each
                    // followed by CRLF.
                    case 13:
                        if (buffer.Length == 1 && buffer[0] == Header16[count])
                        {
                            state = 14;
                        }
                        if (state != 14)
                        {
                            if (buffer.Length == 1)
                            {
                                // A multi-line comment keeps its line breaks.
                                comment_buffer += buffer[0] + "\r\n";
                            }
                        }
                        break;
                    // Lines after the date header are ignored.
                    case 14:

                        break;

                }
                if (filereaderror == true)
                {
                    break;
                }
            }
            // A grammar error restores the backed-up info and refuses the file.
            if (filereaderror == true)
            {
                buffer_lines.Clear();
                alarm_lines.Clear();
                ChangeReadOnly_DGV();
                Read_Driver_Version = bk_driver_version;
                Read_Driver_Name = bk_driver_name;
                Read_Driver_Watt = bk_driver_watt;
                Read_Driver_Voltage = bk_driver_voltage;
                Bat_result = BAT_RESULT._ERR_CONST_FILE;
                return false;
            }
            // The version must be integer text (int.Parse throws otherwise) and outside the
            // refused range; for example, "12" is refused with _ERR_ACDPSTOOL_1.
            if ((int.Parse(Read_Driver_Version) > CheckOfficialVersion && int.Parse(Read_Driver_Version) < CheckDevelopmentVersion))//← 1A.3013
            {
                buffer_lines.Clear();
                alarm_lines.Clear();
                ChangeReadOnly_DGV();
                Read_Driver_Version = bk_driver_version;
                Read_Driver_Name = bk_driver_name;
                Read_Driver_Watt = bk_driver_watt;
                Read_Driver_Voltage = bk_driver_voltage;
                Bat_result = BAT_RESULT._ERR_ACDPSTOOL_1;
                return false;
            }
            // With a drive already connected, its version must equal the file's.
            if (com_status == true)
            {
                if (Read_Driver_Version != Driver_version.ToString())
                {
                    buffer_lines.Clear();
                    alarm_lines.Clear();
                    ChangeReadOnly_DGV();
                    Read_Driver_Version = bk_driver_version;
                    Read_Driver_Name = bk_driver_name;
                    Read_Driver_Watt = bk_driver_watt;
                    Read_Driver_Voltage = bk_driver_voltage;
                    Bat_result = BAT_RESULT._ERR_SOFT;
                    return false;
                }
            }
            // Accepts only the ten name, wattage and voltage combinations that driver_watt and
            // driver_volt also list.
            bool unknown_driver = true;
            if (Read_Driver_Name == "A-BLCD005L1" && Read_Driver_Watt == "50W"
                && Read_Driver_Voltage == "12V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD005L2" && Read_Driver_Watt == "50W"
                 && Read_Driver_Voltage == "24V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD010L1" && Read_Driver_Watt == "100W"
                 && Read_Driver_Voltage == "12V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD010L2" && Read_Driver_Watt == "100W"
                 && Read_Driver_Voltage == "24V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD010L4" && Read_Driver_Watt == "100W"
                 && Read_Driver_Voltage == "48V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD020L2" && Read_Driver_Watt == "200W"
                 && Read_Driver_Voltage == "24V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD020L4" && Read_Driver_Watt == "200W"
                 && Read_Driver_Voltage == "48V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD040L2" && Read_Driver_Watt == "400W"
                 && Read_Driver_Voltage == "24V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-BLCD040L4" && Read_Driver_Watt == "400W"
                 && Read_Driver_Voltage == "48V") { unknown_driver = false; }
            else if (Read_Driver_Name == "A-SDNB080L4" && Read_Driver_Watt == "750W"
                 && Read_Driver_Voltage == "48V") { unknown_driver = false; }
            if (unknown_driver == true)
            {
                buffer_lines.Clear();
                alarm_lines.Clear();
                ChangeReadOnly_DGV();
                Read_Driver_Version = bk_driver_version;
                Read_Driver_Name = bk_driver_name;
                Read_Driver_Watt = bk_driver_watt;
                Read_Driver_Voltage = bk_driver_voltage;
                Bat_result = BAT_RESULT._ERR_CONST_FILE;
                return false;
            }

            // Both the drive's layout and the file's layout are set from the file. Code 3 is also
            // used for any unexpected value.
            if (file_param_type == 0)
            {
                Param_type = 0;
                File_Param_type = 0;//file
            }
            else if (file_param_type == 1)
            {
                Param_type = 1;
                File_Param_type = 1;//file
            }
            else if (file_param_type == 2)
            {
                Param_type = 2;
                File_Param_type = 2;//file
            }
            else if (file_param_type == 4)
            {
                Param_type = 4;
                File_Param_type = 4;//file
            }
            else
            {
                Param_type = 3;
                File_Param_type = 3;//file
            }
            // The last model and current reported by the drive, used only when it is connected.
            MODEL model_temp = (MODEL)nml_rxd.model;
            CURRENT current_temp = (CURRENT)nml_rxd.current;

            // Same ten-entry name table as Check_Comm_Connect; Model_diff is set true when none
            // matches.
            if (com_status == true)
            {
                if (Read_Driver_Name == "A-BLCD005L1" && model_temp == MODEL._12V
                    && current_temp == CURRENT._8A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD005L2" && model_temp == MODEL._24V
                     && current_temp == CURRENT._4A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD010L1" && model_temp == MODEL._12V
                     && current_temp == CURRENT._16A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD010L2" && model_temp == MODEL._24V
                     && current_temp == CURRENT._8A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD010L4" && model_temp == MODEL._48V
                     && current_temp == CURRENT._4A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD020L2" && model_temp == MODEL._24V
                     && current_temp == CURRENT._16A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD020L4" && model_temp == MODEL._48V
                     && current_temp == CURRENT._8A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD040L2" && model_temp == MODEL._24V
                     && current_temp == CURRENT._30A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-BLCD040L4" && model_temp == MODEL._48V
                     && current_temp == CURRENT._16A) { Model_diff = false; }
                else if (Read_Driver_Name == "A-SDNB080L4" && model_temp == MODEL._48V
                     && current_temp == CURRENT._30A) { Model_diff = false; }
                else { Model_diff = true; }
            }
            // Rebuilds the grid from the resource matching the file's voltage, so the rows below
            // exist.
            Check_Mode_for_resourcefile();

            //事前に無効にしておく
            dtPrm.Rows[(int)NEW_PARAM_IDX._043][(int)eDG.DISP_VALUE] = "-";
            // Rows that only some layouts have are set to "-" first, so rows absent from the file
            // keep "-" after the merge.
            dtPrm.Rows[(int)NEW_PARAM_IDX._180][(int)eDG.DISP_VALUE] = "-";
            dtPrm.Rows[(int)NEW_PARAM_IDX._410][(int)eDG.DISP_VALUE] = "-";
            for (int i = (int)NEW_PARAM_IDX._501; i <= (int)NEW_PARAM_IDX._504; i++)
            {
                dtPrm.Rows[i][(int)eDG.DISP_VALUE] = "-";
            }
            for (int i = (int)NEW_PARAM_IDX._520; i <= (int)NEW_PARAM_IDX._535; i++)
            {
                dtPrm.Rows[i][(int)eDG.DISP_VALUE] = "-";
            }

            // File rows must appear in table order for the merge to match them.
            SetCSVValueParameterDataGridView2(buffer_lines);

            // With a drive connected, its model's limits override the file's MAX for rows _505 and
            // _507, and the MIN for row _250.
            if (com_status == true)
            {
                if (Model == MODEL._12V)
                {
                    dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "15.6";
                    dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "15.6";
                }
                else if (Model == MODEL._24V)
                {
                    dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "31.2";
                    dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "31.2";

                }
                else if (Model == MODEL._48V)
                {
                    dtPrm.Rows[(int)NEW_PARAM_IDX._505][(int)eDG.MAX] = "62.4";
                    dtPrm.Rows[(int)NEW_PARAM_IDX._507][(int)eDG.MAX] = "62.4";
                    if( Current == CURRENT._30A )
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "2";
                    }
                    else
                    {
                        dtPrm.Rows[(int)NEW_PARAM_IDX._250][(int)eDG.MIN] = "1";
                    }
                }
            }

            // The comment from the file replaces the comment box text.
            txbNI1.Text = comment_buffer;
            buffer_lines.Clear();
            alarm_lines.Clear();

            txtBoxFilename.Text = String_filepath;
            // The info label shows name, wattage, voltage and version from the file.
            label7.Text = MessageBoxResource.H_FileInfo + Read_Driver_Name + "(" + Read_Driver_Watt + Read_Driver_Voltage + ")" + "  " + MessageBoxResource.FileInfoDriverSoftwer + Read_Driver_Version;

            // datafile_savemode false and disp_value true mark the grid as holding file values.
            datafile_savemode = false;
            disp_value = true;
            ChangeReadOnly_DGV();

            return true;

        }

        /// <summary>
        /// Replaces output.txt in the working directory with one line of text. Returns false when
        /// the old file cannot be deleted or the line cannot be written.
        /// </summary>
        private bool Out_file_TXT(string comment)
        {
            string path = System.IO.Directory.GetCurrentDirectory();

            // An existing file is deleted first, so the result always holds exactly this run's
            // line.
            if (File.Exists(path + @"\output.txt"))
            {
                try
                {
                    File.Delete(path + @"\output.txt");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return false;
                }
            }

            Encoding utf8 = Encoding.GetEncoding("UTF-8");
            // Creating the writer is outside the try, so an error opening the file is not turned
            // into false.
            StreamWriter sw = new StreamWriter(path + @"\output.txt", false, utf8);
            try
            {
                sw.WriteLine(comment);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

            //ストリームを閉じる
            sw.Close();
            return true;

        }
        #endregion
        #endregion

        #region デザイナ
        /// <summary>
        /// Disposes the designer-owned components (port, timers, tray icon) along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, applying localised resources for the current UI
        /// culture. It enables both timers (timer100ms at the default interval and timer250 at 25
        /// ms), so the batch run starts as soon as the message loop runs. It also wires the worker
        /// events and attaches main_ResizeEnd to dgNI1.SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainbat));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgNI1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dgNI2 = new System.Windows.Forms.DataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.txbNI1 = new System.Windows.Forms.TextBox();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.bgWork1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslblMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslblMon = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer100ms = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmitemCom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmitemPort = new System.Windows.Forms.ToolStripMenuItem();
            this.tscmbPortName2 = new System.Windows.Forms.ToolStripComboBox();
            this.tsmitemConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBoxFilename = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.timer250 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgNI1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNI2)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgNI1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listBox1);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.dgNI2);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.txbNI1);
            // 
            // dgNI1
            // 
            this.dgNI1.AllowUserToAddRows = false;
            this.dgNI1.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgNI1, "dgNI1");
            this.dgNI1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgNI1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.dgNI1.Name = "dgNI1";
            this.dgNI1.RowHeadersVisible = false;
            this.dgNI1.RowTemplate.Height = 21;
            this.dgNI1.SizeChanged += new System.EventHandler(this.main_ResizeEnd);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.Frozen = true;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column2.Frozen = true;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column3.Frozen = true;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dgNI2
            // 
            this.dgNI2.AllowUserToAddRows = false;
            this.dgNI2.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgNI2, "dgNI2");
            this.dgNI2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgNI2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10});
            this.dgNI2.Name = "dgNI2";
            this.dgNI2.RowHeadersVisible = false;
            this.dgNI2.RowTemplate.Height = 21;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txbNI1
            // 
            resources.ApplyResources(this.txbNI1, "txbNI1");
            this.txbNI1.Name = "txbNI1";
            // 
            // bgWork1
            // 
            this.bgWork1.WorkerReportsProgress = true;
            this.bgWork1.WorkerSupportsCancellation = true;
            this.bgWork1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWork1_DoWork);
            this.bgWork1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWork1_ProgressChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslblMode,
            this.tsslblMon});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // tsslblMode
            // 
            this.tsslblMode.Name = "tsslblMode";
            resources.ApplyResources(this.tsslblMode, "tsslblMode");
            // 
            // tsslblMon
            // 
            this.tsslblMon.Name = "tsslblMon";
            resources.ApplyResources(this.tsslblMon, "tsslblMon");
            this.tsslblMon.Click += new System.EventHandler(this.tsslblMon_Click);
            // 
            // timer100ms
            // 
            this.timer100ms.Enabled = true;
            this.timer100ms.Tick += new System.EventHandler(this.timer100ms_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmitemCom});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmitemCom
            // 
            this.tsmitemCom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmitemPort,
            this.tsmitemConnect});
            this.tsmitemCom.Name = "tsmitemCom";
            resources.ApplyResources(this.tsmitemCom, "tsmitemCom");
            // 
            // tsmitemPort
            // 
            this.tsmitemPort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscmbPortName2});
            this.tsmitemPort.Name = "tsmitemPort";
            resources.ApplyResources(this.tsmitemPort, "tsmitemPort");
            // 
            // tscmbPortName2
            // 
            this.tscmbPortName2.BackColor = System.Drawing.SystemColors.Menu;
            this.tscmbPortName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbPortName2.Name = "tscmbPortName2";
            resources.ApplyResources(this.tscmbPortName2, "tscmbPortName2");
            // 
            // tsmitemConnect
            // 
            resources.ApplyResources(this.tsmitemConnect, "tsmitemConnect");
            this.tsmitemConnect.Name = "tsmitemConnect";
            this.tsmitemConnect.Click += new System.EventHandler(this.tsmitemConnect_Click_1);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtBoxFilename
            // 
            resources.ApplyResources(this.txtBoxFilename, "txtBoxFilename");
            this.txtBoxFilename.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtBoxFilename.Name = "txtBoxFilename";
            this.txtBoxFilename.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // timer250
            // 
            this.timer250.Enabled = true;
            this.timer250.Interval = 25;
            this.timer250.Tick += new System.EventHandler(this.timer250_Tick);
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            // 
            // FormMainbat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.txtBoxFilename);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMainbat";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainbat_FormClosing);
            this.Load += new System.EventHandler(this.FormMainbat_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgNI1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNI2)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
