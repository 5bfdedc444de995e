using System;
using System.Windows.Forms;
using Xunit;

namespace PCtool.Tests
{
    // Needs a display (xvfb-run): the control is hosted in a shown form, as a click and
    // validation only happen on visible controls.
    [Collection("Windows")]
    public sealed class CmdControlTests : IDisposable
    {
        readonly Form form = new Form();
        readonly CmdControl cmd = new CmdControl();

        public CmdControlTests()
        {
            // A field that holds no number opens a modal MessageBox when it is validated,
            // which closing the form also does: every field gets a number first.
            for (int i = 0; i < 20; i++)
            {
                cmd.SetTextBox(i, i.ToString(), null, true);
            }
            form.Controls.Add(cmd);
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void SetButtonSetsTheStateThatGetButtonCheckedReads()
        {
            cmd.SetButton(1, 3, "運転", true);
            Assert.True(cmd.GetButtonChecked(1, 3));
            Assert.Equal("運転", ((Button)cmd.Controls.Find("btn23", true)[0]).Text);
            cmd.SetButton(1, 3, "運転", false);
            Assert.False(cmd.GetButtonChecked(1, 3));
            cmd.SetButton(3, 0, "x", true);
            Assert.False(cmd.GetButtonChecked(3, 0));
        }

        [Fact]
        public void AClickTurnsAButtonsStateOver()
        {
            var btn = (Button)cmd.Controls.Find("btn37", true)[0];
            Assert.False(cmd.GetButtonChecked(2, 7));
            btn.PerformClick();
            Assert.True(cmd.GetButtonChecked(2, 7));
            btn.PerformClick();
            Assert.False(cmd.GetButtonChecked(2, 7));
        }

        [Fact]
        public void TextSetInAFieldIsReadBackOnlyAfterValidation()
        {
            cmd.SetTextBoxText(4, "12.5");
            Assert.Equal("0", cmd.GetTextBox(4));
            Assert.True(form.ValidateChildren());
            Assert.Equal("12.5", cmd.GetTextBox(4));
            Assert.Equal("19", cmd.GetTextBox(19));
            Assert.Null(cmd.GetTextBox(20));
        }
    }
}
