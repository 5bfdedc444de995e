using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PCtool.Tests
{
    // FormMainbat's own paths, driven without its timers: the test takes the timers' place.
    [Collection("Windows")]
    public class FormMainbatTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        const int D = (int)Comm.RtxPointer.DATA;

        static object Field(FormMainbat form, string name)
        {
            return typeof(FormMainbat).GetField(name, Private).GetValue(form);
        }

        static void Set(FormMainbat form, string name, object value)
        {
            var field = typeof(FormMainbat).GetField(name, Private);
            field.SetValue(form, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, (string)value) : value);
        }

        static object Call(FormMainbat form, string name, params object[] args)
        {
            return typeof(FormMainbat).GetMethod(name, Private).Invoke(form, args);
        }

        static FormMainbat Open()
        {
            var form = new FormMainbat();
            ((Timer)Field(form, "timer250")).Enabled = false;
            ((Timer)Field(form, "timer100ms")).Enabled = false;
            form.Show();
            return form;
        }

        static byte[] NextRequest(FormMainbat form)
        {
            var request = new byte[Comm.RtxLength];
            for (int i = 0; i < 20 && !(bool)Call(form, "GetTxMessage", request); i++) { }
            return request;
        }

        [Fact]
        public void AClickOnTheMonitorLabelAsksForTheNextPageAndShowsTheReply()
        {
            using (var form = Open())
            {
                var label = (ToolStripStatusLabel)Field(form, "tsslblMon");
                label.PerformClick();
                Assert.Equal(250, NextRequest(form)[D + 5]);

                var reply = CommTests.Reply(Comm.Mode.NML, (5, 250), (6, 0xFF), (7, 0x0F));
                Call(form, "HandlerBackGroundWorker_ProgressChanged", 1, reply);
                Assert.StartsWith("[P250]:Iu=4095, ", label.Text);
            }
        }

        [Fact]
        public void TheWriteStepFirstReadsTheDriversOwnPn043AndPn410()
        {
            using (var form = Open())
            {
                var state = typeof(FormMainbat).GetField("Bat_status", Private);
                state.SetValue(form, Enum.Parse(state.FieldType, "_COM_WRITE"));
                Call(form, "timer250_Tick", null, EventArgs.Empty);
                Call(form, "UpdateTabPageNormalCommand");
                Call(form, "UpdateTabPageNormalCommand");

                var request = NextRequest(form);
                Assert.Equal(Comm.Mode.NML1, (Comm.Mode)Comm.GetUI16(request, (int)Comm.RtxPointer.MODE_L));
                Assert.Equal(0x02, request[D + 2]);
                Assert.Equal(0x00, request[D + 3]);
            }
        }

        [Fact]
        public void ALostParameterReplyIsResentOnTheWindowsThreadWithoutTheSkippedPn520To535()
        {
            using (var form = Open())
            {
                Set(form, "RtxStatus", 1);
                Set(form, "Tx100msFlg", true);
                Set(form, "param_rtx_flag", true);
                Set(form, "rtx_param_index_backup", "_500");
                var worker = new System.Threading.Thread(() => Call(form, "HandlerBackGroundWorker_DoWork"));
                worker.Start();
                Assert.False(worker.Join(500));
                Assert.Equal("_000", Field(form, "rtx_param_index_now").ToString());
                while (!worker.Join(10)) Application.DoEvents();

                Assert.Equal("_600", Field(form, "rtx_param_index_now").ToString());
                var request = NextRequest(form);
                Assert.Equal(Comm.Mode.NML1, (Comm.Mode)Comm.GetUI16(request, (int)Comm.RtxPointer.MODE_L));
                Assert.Equal(0x50, request[D + 2]);
            }
        }
    }
}
