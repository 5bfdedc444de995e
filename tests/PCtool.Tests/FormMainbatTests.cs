/*
 * Drives FormMainbat's private members by reflection, with timer250 and timer100ms disabled so the
 * test decides when ticks, sends and replies happen. NextRequest plays the sender by calling
 * GetTxMessage until it yields a frame. Replies go back in through
 * HandlerBackGroundWorker_ProgressChanged, the way the worker's progress reports would arrive. The
 * Windows collection keeps these tests from running in parallel with the other tests in that
 * collection.
 */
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
            // Enum fields take the member name as a string, so tests set Bat_status and similar
            // fields without naming the private enum types.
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
            // GetTxMessage returns false while there is nothing to send. After 20 tries the buffer
            // is returned anyway, possibly still all zeros.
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
                // The click changes the requested monitor page to 250, sent at D+5.
                Assert.Equal(250, NextRequest(form)[D + 5]);

                var reply = CommTests.Reply(Comm.Mode.NML, (5, 250), (6, 0xFF), (7, 0x0F));
                // Progress value 1 with the reply frame as its state routes the frame to the
                // normal-reply decoding.
                Call(form, "HandlerBackGroundWorker_ProgressChanged", 1, reply);
                Assert.StartsWith("[P250]:Iu=4095, ", label.Text);
            }
        }

        [Fact]
        public void TheWriteStepFirstReadsTheDriversOwnPn043AndPn410()
        {
            using (var form = Open())
            {
                Set(form, "Bat_status", "_COM_WRITE");
                // One tick enters the write step, and two command updates are needed before the
                // next frame is the first parameter read.
                Call(form, "timer250_Tick", null, EventArgs.Empty);
                Call(form, "UpdateTabPageNormalCommand");
                Call(form, "UpdateTabPageNormalCommand");

                var request = NextRequest(form);
                Assert.Equal(Comm.Mode.NML1, (Comm.Mode)Comm.GetUI16(request, (int)Comm.RtxPointer.MODE_L));
                // Page 0, index 2 with no write or set bit: a plain read comes before anything is
                // written.
                Assert.Equal(0x02, request[D + 2]);
                Assert.Equal(0x00, request[D + 3]);
            }
        }

        // The driver stops acknowledging parameter frames while the link stays up: the backup
        // read and the write end the run with a write error, the read-back with a link error.
        [Theory]
        [InlineData("_COM_WRITE", 0, "_ERR_WRITE_DRV")]
        [InlineData("_COM_WRITE", 2, "_ERR_WRITE_DRV")]
        [InlineData("_COM_VERIFY_WAIT", 0, "_ERR_COM")]
        public void AParameterExchangeThatIsNeverAcknowledgedEndsTheRun(string step, int answered, string result)
        {
            string bin = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(bin, BinFile.Build("A-BLCD005L1", "50W", "12V", "8065", 0));
            using (var form = Open())
            {
                Set(form, "String_filepath", bin);
                // The file must load before a parameter step can run.
                Assert.True((bool)Call(form, "Inport_BIN"));
                Set(form, "Bat_status", step);
                // Twenty-five timer250 ticks are given, as the disabled timer would deliver them.
                for (int i = 0; i < 25; i++) Call(form, "timer250_Tick", null, EventArgs.Empty);
                for (int i = 0; i < answered; i++)
                {
                    Call(form, "UpdateTabPageNormalCommand");
                    Call(form, "UpdateTabPageNormalCommand");
                    var page = NextRequest(form)[D + 2];
                    // Echoing the requested page byte acknowledges that frame; answered sets how
                    // many frames are acknowledged before the replies stop.
                    Call(form, "HandlerBackGroundWorker_ProgressChanged", 1, CommTests.Reply(Comm.Mode.NML1, (2, page)));
                }
                // Sixty more updates with no reply let the form's own wait expire and set
                // Bat_result.
                for (int i = 0; i < 60; i++) Call(form, "UpdateTabPageNormalCommand");
                Assert.Equal(result, Field(form, "Bat_result").ToString());
            }
            System.IO.File.Delete(bin);
        }

        [Fact]
        public void ALostParameterReplyIsResentOnTheWindowsThreadWithoutTheSkippedPn520To535()
        {
            using (var form = Open())
            {
                Set(form, "RtxStatus", 1);
                Set(form, "Tx100msFlg", true);
                Set(form, "param_rtx_flag", true);
                // These fields put DoWork on its parameter resend path, starting from the backup
                // index _500.
                Set(form, "rtx_param_index_backup", "_500");
                var worker = new System.Threading.Thread(() => Call(form, "HandlerBackGroundWorker_DoWork"));
                worker.Start();
                // The worker stays blocked while this thread pumps no messages, and the index is
                // still _000; the resend runs only when the loop below lets the Windows thread
                // run.
                Assert.False(worker.Join(500));
                Assert.Equal("_000", Field(form, "rtx_param_index_now").ToString());
                while (!worker.Join(10)) Application.DoEvents();

                // The index moves to _600, past the Pn520 to Pn535 group, and the resent request
                // asks for page 5, index 0, as 0x50.
                Assert.Equal("_600", Field(form, "rtx_param_index_now").ToString());
                var request = NextRequest(form);
                Assert.Equal(Comm.Mode.NML1, (Comm.Mode)Comm.GetUI16(request, (int)Comm.RtxPointer.MODE_L));
                Assert.Equal(0x50, request[D + 2]);
            }
        }
    }
}
