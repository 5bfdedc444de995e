using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PCtool.Tests
{
    [Collection("Windows")]
    public class MonitorTests
    {
        static object Member(FormMainbat form, string name, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            if (args.Length == 0) return typeof(FormMainbat).GetField(name, flags).GetValue(form);
            return typeof(FormMainbat).GetMethod(name, flags).Invoke(form, args);
        }

        [Fact]
        public void AClickOnTheMonitorLabelAsksForTheNextPageAndShowsTheReply()
        {
            using (var form = new FormMainbat())
            {
                // No batch run here: only the monitor's own path.
                ((Timer)Member(form, "timer250")).Enabled = false;
                ((Timer)Member(form, "timer100ms")).Enabled = false;
                form.Show();
                var label = (ToolStripStatusLabel)Member(form, "tsslblMon");

                label.PerformClick();
                var request = new byte[Comm.RtxLength];
                for (int i = 0; i < 20 && !(bool)Member(form, "GetTxMessage", request); i++) { }
                Assert.Equal(250, request[(int)Comm.RtxPointer.DATA + 5]);

                var reply = CommTests.Reply(Comm.Mode.NML, (5, 250), (6, 0xFF), (7, 0x0F));
                Member(form, "HandlerBackGroundWorker_ProgressChanged", 1, reply);
                Assert.StartsWith("[P250]:Iu=4095, ", label.Text);
            }
        }
    }
}
