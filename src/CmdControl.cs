using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PCtool
{
	public class CmdControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Row is the first digit of the button name minus one and column is the second digit, so
		/// btn10 is [0,0] and btn37 is [2,7]; SetButton, SetButtonColor and GetButtonChecked use
		/// this layout.
		/// </summary>
		private System.Windows.Forms.Button[,] btnList;
		private System.Windows.Forms.Label[] lblList;
		private System.Windows.Forms.TextBox[] txbList;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Holds the texts from the last successful validation, not the live Text values, so text
		/// written by SetTextBoxText only shows in GetTextBox after some box raises Validated.
		/// </summary>
		private string[] txbTextList;
		
		/// <summary>
		/// Checked state is not stored anywhere else; GetButtonChecked compares against this exact
		/// color.
		/// </summary>
		readonly Color ButtonActiveColor = Color.LightGreen;
		readonly Color ButtonInactiveColor = Color.Red;
		
		//
		//キャレットを消すDLL
		//
		[DllImport("user32.dll")]
		static extern bool HideCaret(IntPtr hWnd);
	
		
		/// <summary>
		/// InitializeComponent must run first because the arrays below copy fields it creates;
		/// before it runs those fields are null.
		/// </summary>
		public CmdControl()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			//ButtonArray作成
			btnList = new Button[3,8];
			btnList[0,0] = btn10;
			btnList[0,1] = btn11;
			btnList[0,2] = btn12;
			btnList[0,3] = btn13;
			btnList[0,4] = btn14;
			btnList[0,5] = btn15;
			btnList[0,6] = btn16;
			btnList[0,7] = btn17;
			btnList[1,0] = btn20;
			btnList[1,1] = btn21;
			btnList[1,2] = btn22;
			btnList[1,3] = btn23;
			btnList[1,4] = btn24;
			btnList[1,5] = btn25;
			btnList[1,6] = btn26;
			btnList[1,7] = btn27;
			btnList[2,0] = btn30;
			btnList[2,1] = btn31;
			btnList[2,2] = btn32;
			btnList[2,3] = btn33;
			btnList[2,4] = btn34;
			btnList[2,5] = btn35;
			btnList[2,6] = btn36;
			btnList[2,7] = btn37;
			
			//ButtonArrayイベント作成
			foreach(Button btn in btnList)
			{
				btn.Click += new System.EventHandler(this.ButtonClick);
			}
			
			//Label
			lblList = new System.Windows.Forms.Label[20];
			lblList[0] = lbl01;
			lblList[1] = lbl02;
			lblList[2] = lbl03;
			lblList[3] = lbl04;
			lblList[4] = lbl05;
			lblList[5] = lbl06;
			lblList[6] = lbl07;
			lblList[7] = lbl08;
			lblList[8] = lbl09;
			lblList[9] = lbl10;
			lblList[10] = lbl11;
			lblList[11] = lbl12;
			lblList[12] = lbl13;
			lblList[13] = lbl14;
			lblList[14] = lbl15;
			lblList[15] = lbl16;
			lblList[16] = lbl17;
			lblList[17] = lbl18;
			lblList[18] = lbl19;
			lblList[19] = lbl20;
		
			//TextBox
			txbList = new System.Windows.Forms.TextBox[20];
			txbList[0] = txb01;
			txbList[1] = txb02;
			txbList[2] = txb03;
			txbList[3] = txb04;
			txbList[4] = txb05;
			txbList[5] = txb06;
			txbList[6] = txb07;
			txbList[7] = txb08;
			txbList[8] = txb09;
			txbList[9] = txb10;
			txbList[10] = txb11;
			txbList[11] = txb12;
			txbList[12] = txb13;
			txbList[13] = txb14;
			txbList[14] = txb15;
			txbList[15] = txb16;
			txbList[16] = txb17;
			txbList[17] = txb18;
			txbList[18] = txb19;
			txbList[19] = txb20;
		
			//テキストのチェックポイント
			txbTextList = new String[20];
			
			// Seeds every snapshot with "0", so GetTextBox returns "0" for any index until the
			// first Validated event, whatever the boxes display.
			for(int i = 0; i < 20; i++){
				txbTextList[i] = "0";
			}
			
			//TextBoxイベント作成
			foreach(TextBox txt in txbList)
			{
				txt.KeyDown += new KeyEventHandler(this.TextBoxKeyDown);
				txt.Validating += new CancelEventHandler(this.TextBoxValidating);
				txt.Validated += new EventHandler(this.TextBoxValidated);
			}
			
			//ツールヒント作成
			this.toolTip = new ToolTip();
	        // The three delays are in milliseconds: half a second before a hint appears or
	        // reappears, and fifteen seconds before it hides.
	        this.toolTip.InitialDelay = 500;
	        this.toolTip.ReshowDelay = 500;
	        this.toolTip.AutoPopDelay = 15000;
		}
		
		public string GroupName
		{ 
			set{this.grpBox.Text = value;}
			get{return this.grpBox.Text;}
		}
		
		/// <summary>
		/// Removing a handler with a new delegate works because delegates compare equal when target
		/// and method match. No shown method reattaches the handlers, so this switch is one-way.
		/// </summary>
		public void SetReadOnly()
		{
			foreach(Button btn in btnList)
			{
				btn.TabStop =false;
				btn.Click -= new System.EventHandler(this.ButtonClick);
			}
			foreach(TextBox txt in txbList)
			{
				txt.ReadOnly = true;
				txt.TabStop = false;
				txt.MouseDown += new MouseEventHandler(this.TextBoxMouseDown);
				
				txt.KeyDown -= new KeyEventHandler(this.TextBoxKeyDown);
				txt.Validating -= new CancelEventHandler(this.TextBoxValidating);
				txt.Validated -= new EventHandler(this.TextBoxValidated);
			}
		}
		
		/// <summary>
		/// Any color other than the active one, including a button's default color, counts as
		/// unchecked: a fresh button goes green on the first click, red on the second, then green
		/// again.
		/// </summary>
		void ButtonClick(object sender, System.EventArgs e)
		{
			if((sender as Button).BackColor != ButtonActiveColor)
			{
				(sender as Button).BackColor = ButtonActiveColor;
			}
			else
			{
				(sender as Button).BackColor = ButtonInactiveColor;
			}
		}
		
		/// <summary>
		/// Only upper bounds are checked; a row of 3 or more or a column of 8 or more is ignored
		/// with no error.
		/// </summary>
		public void SetButton(int Index,int subIndex,string Text,bool Checked)
		{
			if(Index < 3 && subIndex < 8)
			{
				btnList[Index,subIndex].Text = Text;
				if(Checked)
				{
					btnList[Index,subIndex].BackColor = ButtonActiveColor;
				}
				else
				{
					btnList[Index,subIndex].BackColor = ButtonInactiveColor;
				}
			}
		}
				public void SetButtonColor(int Index,int subIndex,bool Checked)
		{
			if(Index < 3 && subIndex < 8)
			{
				if(Checked)
				{
					btnList[Index,subIndex].BackColor = ButtonActiveColor;
				}
				else
				{
					btnList[Index,subIndex].BackColor = ButtonInactiveColor;
				}
			}
		}
		
		/// <summary>
		/// Returns false both for indexes at or above the limits and for a button that still has
		/// its default color.
		/// </summary>
		public bool GetButtonChecked(int Index,int subIndex)
		{
			if(Index < 3 && subIndex < 8)
			{
				if(btnList[Index,subIndex].BackColor == ButtonActiveColor)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Indexes 20 and above are ignored.
		/// </summary>
		public void SetLabel(int Index,string Text,bool Visible)
		{
			if(Index < 20)
			{
				lblList[Index].Text = Text;
				lblList[Index].Visible = Visible;
			}
		}
		
		void TextBoxValidating(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			TextBox txt = sender as TextBox;
			try
			{
				//数値に変換してみる
				Convert.ToDouble(txt.Text);
			}
			catch(Exception ex)
			{
				// 変換できない場合は、以下を実行する
				e.Cancel = true;
			    MessageBox.Show(ex.Message);
			}
			Console.WriteLine("Validating");
		}

		
		/// <summary>
		/// Refreshes all twenty entries, not only the sender, so text that was set in code in other
		/// boxes is captured at the same time.
		/// </summary>
		void TextBoxValidated(object sender, System.EventArgs e) 
		{
			for(int i = 0; i < 20; i++){
				txbTextList[i] = txbList[i].Text;
			}
			Console.WriteLine("Validated");
		}
		
		void TextBoxKeyDown(object sender, KeyEventArgs e)
		{
	    		if(e.KeyCode == Keys.Return)
			{
				// Moves forward from the focused box within this control through the parent's tab
				// order, wrapping at the end. Leaving the box raises its Validating event, so a
				// value that does not parse keeps focus where it is.
				this.Parent.SelectNextControl(this.ActiveControl,true, true, true, true);
				Console.WriteLine("KeyDown = Enter");
			
			}
		}

		/// <summary>
		/// Attached only by SetReadOnly; hiding the caret on each mouse press keeps read-only boxes
		/// from showing an insertion point.
		/// </summary>
		void TextBoxMouseDown(object sender, MouseEventArgs e)
		{
			//キャレットを消す
			HideCaret(((TextBox)sender).Handle);

		}
		
		/// <summary>
		/// A null HintText leaves any tooltip already set on that box unchanged.
		/// </summary>
		public void SetTextBox(int Index,string Text,string HintText,bool Visible)
		{
			if(Index < 20)
			{
				txbList[Index].Text = Text;
				txbList[Index].Visible = Visible;
				if(HintText != null)
				{
					toolTip.SetToolTip(txbList[Index], HintText); 
				}
			}
		}
		public void SetTextBoxText(int Index,string Text)
		{
			if(Index < 20)
			{
				txbList[Index].Text = Text;
			}
		}
		
		/// <summary>
		/// Returns the validated snapshot rather than the box's current Text, and null for an index
		/// of 20 or more.
		/// </summary>
		public string GetTextBox(int Index)
		{
			if(Index < 20)
			{
				return txbTextList[Index];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				// The tooltip is created in the constructor and is not added to components, so it
				// has to be disposed here.
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Its Text is the value that GroupName reads and writes.
		/// </summary>
		private System.Windows.Forms.GroupBox grpBox;
		private System.Windows.Forms.Label lbl20;
		private System.Windows.Forms.TextBox txb20;
		private System.Windows.Forms.TextBox txb19;
		private System.Windows.Forms.Label lbl19;
		private System.Windows.Forms.Label lbl18;
		private System.Windows.Forms.TextBox txb18;
		private System.Windows.Forms.TextBox txb17;
		private System.Windows.Forms.Label lbl17;
		private System.Windows.Forms.Label lbl16;
		private System.Windows.Forms.TextBox txb16;
		private System.Windows.Forms.TextBox txb15;
		private System.Windows.Forms.Label lbl15;
		private System.Windows.Forms.Label lbl14;
		private System.Windows.Forms.TextBox txb14;
		private System.Windows.Forms.TextBox txb13;
		private System.Windows.Forms.TextBox txb12;
		private System.Windows.Forms.Label lbl13;
		private System.Windows.Forms.Label lbl12;
		private System.Windows.Forms.Label lbl11;
		private System.Windows.Forms.TextBox txb11;
		private System.Windows.Forms.TextBox txb10;
		private System.Windows.Forms.TextBox txb09;
		private System.Windows.Forms.Label lbl10;
		private System.Windows.Forms.Label lbl09;
		private System.Windows.Forms.Label lbl08;
		private System.Windows.Forms.TextBox txb08;
		private System.Windows.Forms.TextBox txb07;
		private System.Windows.Forms.Label lbl07;
		private System.Windows.Forms.Label lbl06;
		private System.Windows.Forms.TextBox txb06;
		private System.Windows.Forms.TextBox txb05;
		private System.Windows.Forms.TextBox txb04;
		private System.Windows.Forms.Label lbl05;
		private System.Windows.Forms.Label lbl04;
		private System.Windows.Forms.Button btn37;
		private System.Windows.Forms.Button btn36;
		private System.Windows.Forms.Button btn35;
		private System.Windows.Forms.Button btn34;
		private System.Windows.Forms.Button btn33;
		private System.Windows.Forms.Button btn32;
		private System.Windows.Forms.Button btn31;
		private System.Windows.Forms.Button btn30;
		private System.Windows.Forms.Label lbl03;
		private System.Windows.Forms.TextBox txb03;
		private System.Windows.Forms.TextBox txb02;
		private System.Windows.Forms.TextBox txb01;
		private System.Windows.Forms.Label lbl02;
		private System.Windows.Forms.Label lbl01;
		private System.Windows.Forms.Button btn27;
		private System.Windows.Forms.Button btn26;
		private System.Windows.Forms.Button btn25;
		private System.Windows.Forms.Button btn24;
		private System.Windows.Forms.Button btn23;
		private System.Windows.Forms.Button btn22;
		private System.Windows.Forms.Button btn21;
		private System.Windows.Forms.Button btn20;
		private System.Windows.Forms.Button btn17;
		private System.Windows.Forms.Button btn16;
		private System.Windows.Forms.Button btn15;
		private System.Windows.Forms.Button btn14;
		private System.Windows.Forms.Button btn13;
		private System.Windows.Forms.Button btn12;
		private System.Windows.Forms.Button btn11;
		private System.Windows.Forms.Button btn10;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.lbl20 = new System.Windows.Forms.Label();
			this.txb20 = new System.Windows.Forms.TextBox();
			this.txb19 = new System.Windows.Forms.TextBox();
			this.lbl19 = new System.Windows.Forms.Label();
			this.lbl18 = new System.Windows.Forms.Label();
			this.txb18 = new System.Windows.Forms.TextBox();
			this.txb17 = new System.Windows.Forms.TextBox();
			this.lbl17 = new System.Windows.Forms.Label();
			this.lbl16 = new System.Windows.Forms.Label();
			this.txb16 = new System.Windows.Forms.TextBox();
			this.txb15 = new System.Windows.Forms.TextBox();
			this.lbl15 = new System.Windows.Forms.Label();
			this.lbl14 = new System.Windows.Forms.Label();
			this.txb14 = new System.Windows.Forms.TextBox();
			this.txb13 = new System.Windows.Forms.TextBox();
			this.txb12 = new System.Windows.Forms.TextBox();
			this.lbl13 = new System.Windows.Forms.Label();
			this.lbl12 = new System.Windows.Forms.Label();
			this.lbl11 = new System.Windows.Forms.Label();
			this.txb11 = new System.Windows.Forms.TextBox();
			this.txb10 = new System.Windows.Forms.TextBox();
			this.txb09 = new System.Windows.Forms.TextBox();
			this.lbl10 = new System.Windows.Forms.Label();
			this.lbl09 = new System.Windows.Forms.Label();
			this.lbl08 = new System.Windows.Forms.Label();
			this.txb08 = new System.Windows.Forms.TextBox();
			this.txb07 = new System.Windows.Forms.TextBox();
			this.lbl07 = new System.Windows.Forms.Label();
			this.lbl06 = new System.Windows.Forms.Label();
			this.txb06 = new System.Windows.Forms.TextBox();
			this.txb05 = new System.Windows.Forms.TextBox();
			this.txb04 = new System.Windows.Forms.TextBox();
			this.lbl05 = new System.Windows.Forms.Label();
			this.lbl04 = new System.Windows.Forms.Label();
			this.btn37 = new System.Windows.Forms.Button();
			this.btn36 = new System.Windows.Forms.Button();
			this.btn35 = new System.Windows.Forms.Button();
			this.btn34 = new System.Windows.Forms.Button();
			this.btn33 = new System.Windows.Forms.Button();
			this.btn32 = new System.Windows.Forms.Button();
			this.btn31 = new System.Windows.Forms.Button();
			this.btn30 = new System.Windows.Forms.Button();
			this.lbl03 = new System.Windows.Forms.Label();
			this.txb03 = new System.Windows.Forms.TextBox();
			this.txb02 = new System.Windows.Forms.TextBox();
			this.txb01 = new System.Windows.Forms.TextBox();
			this.lbl02 = new System.Windows.Forms.Label();
			this.lbl01 = new System.Windows.Forms.Label();
			this.btn27 = new System.Windows.Forms.Button();
			this.btn26 = new System.Windows.Forms.Button();
			this.btn25 = new System.Windows.Forms.Button();
			this.btn24 = new System.Windows.Forms.Button();
			this.btn23 = new System.Windows.Forms.Button();
			this.btn22 = new System.Windows.Forms.Button();
			this.btn21 = new System.Windows.Forms.Button();
			this.btn20 = new System.Windows.Forms.Button();
			this.btn17 = new System.Windows.Forms.Button();
			this.btn16 = new System.Windows.Forms.Button();
			this.btn15 = new System.Windows.Forms.Button();
			this.btn14 = new System.Windows.Forms.Button();
			this.btn13 = new System.Windows.Forms.Button();
			this.btn12 = new System.Windows.Forms.Button();
			this.btn11 = new System.Windows.Forms.Button();
			this.btn10 = new System.Windows.Forms.Button();
			this.grpBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBox
			// 
			this.grpBox.Controls.Add(this.lbl20);
			this.grpBox.Controls.Add(this.txb20);
			this.grpBox.Controls.Add(this.txb19);
			this.grpBox.Controls.Add(this.lbl19);
			this.grpBox.Controls.Add(this.lbl18);
			this.grpBox.Controls.Add(this.txb18);
			this.grpBox.Controls.Add(this.txb17);
			this.grpBox.Controls.Add(this.lbl17);
			this.grpBox.Controls.Add(this.lbl16);
			this.grpBox.Controls.Add(this.txb16);
			this.grpBox.Controls.Add(this.txb15);
			this.grpBox.Controls.Add(this.lbl15);
			this.grpBox.Controls.Add(this.lbl14);
			this.grpBox.Controls.Add(this.txb14);
			this.grpBox.Controls.Add(this.txb13);
			this.grpBox.Controls.Add(this.txb12);
			this.grpBox.Controls.Add(this.lbl13);
			this.grpBox.Controls.Add(this.lbl12);
			this.grpBox.Controls.Add(this.lbl11);
			this.grpBox.Controls.Add(this.txb11);
			this.grpBox.Controls.Add(this.txb10);
			this.grpBox.Controls.Add(this.txb09);
			this.grpBox.Controls.Add(this.lbl10);
			this.grpBox.Controls.Add(this.lbl09);
			this.grpBox.Controls.Add(this.lbl08);
			this.grpBox.Controls.Add(this.txb08);
			this.grpBox.Controls.Add(this.txb07);
			this.grpBox.Controls.Add(this.lbl07);
			this.grpBox.Controls.Add(this.lbl06);
			this.grpBox.Controls.Add(this.txb06);
			this.grpBox.Controls.Add(this.txb05);
			this.grpBox.Controls.Add(this.txb04);
			this.grpBox.Controls.Add(this.lbl05);
			this.grpBox.Controls.Add(this.lbl04);
			this.grpBox.Controls.Add(this.btn37);
			this.grpBox.Controls.Add(this.btn36);
			this.grpBox.Controls.Add(this.btn35);
			this.grpBox.Controls.Add(this.btn34);
			this.grpBox.Controls.Add(this.btn33);
			this.grpBox.Controls.Add(this.btn32);
			this.grpBox.Controls.Add(this.btn31);
			this.grpBox.Controls.Add(this.btn30);
			this.grpBox.Controls.Add(this.lbl03);
			this.grpBox.Controls.Add(this.txb03);
			this.grpBox.Controls.Add(this.txb02);
			this.grpBox.Controls.Add(this.txb01);
			this.grpBox.Controls.Add(this.lbl02);
			this.grpBox.Controls.Add(this.lbl01);
			this.grpBox.Controls.Add(this.btn27);
			this.grpBox.Controls.Add(this.btn26);
			this.grpBox.Controls.Add(this.btn25);
			this.grpBox.Controls.Add(this.btn24);
			this.grpBox.Controls.Add(this.btn23);
			this.grpBox.Controls.Add(this.btn22);
			this.grpBox.Controls.Add(this.btn21);
			this.grpBox.Controls.Add(this.btn20);
			this.grpBox.Controls.Add(this.btn17);
			this.grpBox.Controls.Add(this.btn16);
			this.grpBox.Controls.Add(this.btn15);
			this.grpBox.Controls.Add(this.btn14);
			this.grpBox.Controls.Add(this.btn13);
			this.grpBox.Controls.Add(this.btn12);
			this.grpBox.Controls.Add(this.btn11);
			this.grpBox.Controls.Add(this.btn10);
			this.grpBox.Location = new System.Drawing.Point(0, 0);
			this.grpBox.Name = "grpBox";
			this.grpBox.Size = new System.Drawing.Size(425, 314);
			this.grpBox.TabIndex = 1;
			this.grpBox.TabStop = false;
			this.grpBox.Text = "grpBox";
			// 
			// lbl20
			// 
			this.lbl20.AutoSize = true;
			this.lbl20.Location = new System.Drawing.Point(221, 286);
			this.lbl20.Name = "lbl20";
			this.lbl20.Size = new System.Drawing.Size(29, 12);
			this.lbl20.TabIndex = 87;
			this.lbl20.Text = "lbl20";
			// 
			// txb20
			// 
			this.txb20.BackColor = System.Drawing.Color.White;
			this.txb20.ForeColor = System.Drawing.Color.Black;
			this.txb20.Location = new System.Drawing.Point(349, 283);
			this.txb20.Name = "txb20";
			this.txb20.Size = new System.Drawing.Size(70, 19);
			this.txb20.TabIndex = 86;
			this.txb20.TabStop = false;
			this.txb20.Text = "txb20";
			// 
			// txb19
			// 
			this.txb19.BackColor = System.Drawing.Color.White;
			this.txb19.ForeColor = System.Drawing.Color.Black;
			this.txb19.Location = new System.Drawing.Point(349, 263);
			this.txb19.Name = "txb19";
			this.txb19.Size = new System.Drawing.Size(70, 19);
			this.txb19.TabIndex = 85;
			this.txb19.TabStop = false;
			this.txb19.Text = "txb19";
			// 
			// lbl19
			// 
			this.lbl19.AutoSize = true;
			this.lbl19.Location = new System.Drawing.Point(221, 266);
			this.lbl19.Name = "lbl19";
			this.lbl19.Size = new System.Drawing.Size(45, 12);
			this.lbl19.TabIndex = 84;
			this.lbl19.Text = "lbl19";
			// 
			// lbl18
			// 
			this.lbl18.AutoSize = true;
			this.lbl18.Location = new System.Drawing.Point(221, 246);
			this.lbl18.Name = "lbl18";
			this.lbl18.Size = new System.Drawing.Size(45, 12);
			this.lbl18.TabIndex = 83;
			this.lbl18.Text = "lbl18";
			// 
			// txb18
			// 
			this.txb18.BackColor = System.Drawing.Color.White;
			this.txb18.ForeColor = System.Drawing.Color.Black;
			this.txb18.Location = new System.Drawing.Point(349, 243);
			this.txb18.Name = "txb18";
			this.txb18.Size = new System.Drawing.Size(70, 19);
			this.txb18.TabIndex = 82;
			this.txb18.TabStop = false;
			this.txb18.Text = "txb18";
			// 
			// txb17
			// 
			this.txb17.BackColor = System.Drawing.Color.White;
			this.txb17.ForeColor = System.Drawing.Color.Black;
			this.txb17.Location = new System.Drawing.Point(349, 223);
			this.txb17.Name = "txb17";
			this.txb17.Size = new System.Drawing.Size(70, 19);
			this.txb17.TabIndex = 81;
			this.txb17.TabStop = false;
			this.txb17.Text = "txb17";
			// 
			// lbl17
			// 
			this.lbl17.AutoSize = true;
			this.lbl17.Location = new System.Drawing.Point(221, 226);
			this.lbl17.Name = "lbl17";
			this.lbl17.Size = new System.Drawing.Size(45, 12);
			this.lbl17.TabIndex = 80;
			this.lbl17.Text = "lbl17";
			// 
			// lbl16
			// 
			this.lbl16.AutoSize = true;
			this.lbl16.Location = new System.Drawing.Point(221, 206);
			this.lbl16.Name = "lbl16";
			this.lbl16.Size = new System.Drawing.Size(45, 12);
			this.lbl16.TabIndex = 79;
			this.lbl16.Text = "lbl16";
			// 
			// txb16
			// 
			this.txb16.BackColor = System.Drawing.Color.White;
			this.txb16.ForeColor = System.Drawing.Color.Black;
			this.txb16.Location = new System.Drawing.Point(349, 203);
			this.txb16.Name = "txb16";
			this.txb16.Size = new System.Drawing.Size(70, 19);
			this.txb16.TabIndex = 78;
			this.txb16.TabStop = false;
			this.txb16.Text = "txb16";
			// 
			// txb15
			// 
			this.txb15.BackColor = System.Drawing.Color.White;
			this.txb15.ForeColor = System.Drawing.Color.Black;
			this.txb15.Location = new System.Drawing.Point(349, 183);
			this.txb15.Name = "txb15";
			this.txb15.Size = new System.Drawing.Size(70, 19);
			this.txb15.TabIndex = 77;
			this.txb15.TabStop = false;
			this.txb15.Text = "txb15";
			// 
			// lbl15
			// 
			this.lbl15.AutoSize = true;
			this.lbl15.Location = new System.Drawing.Point(221, 186);
			this.lbl15.Name = "lbl15";
			this.lbl15.Size = new System.Drawing.Size(45, 12);
			this.lbl15.TabIndex = 76;
			this.lbl15.Text = "lbl15";
			// 
			// lbl14
			// 
			this.lbl14.AutoSize = true;
			this.lbl14.Location = new System.Drawing.Point(221, 166);
			this.lbl14.Name = "lbl14";
			this.lbl14.Size = new System.Drawing.Size(45, 12);
			this.lbl14.TabIndex = 75;
			this.lbl14.Text = "lbl14";
			// 
			// txb14
			// 
			this.txb14.BackColor = System.Drawing.Color.White;
			this.txb14.ForeColor = System.Drawing.Color.Black;
			this.txb14.Location = new System.Drawing.Point(349, 163);
			this.txb14.Name = "txb14";
			this.txb14.Size = new System.Drawing.Size(70, 19);
			this.txb14.TabIndex = 74;
			this.txb14.TabStop = false;
			this.txb14.Text = "txb14";
			// 
			// txb13
			// 
			this.txb13.BackColor = System.Drawing.Color.White;
			this.txb13.ForeColor = System.Drawing.Color.Black;
			this.txb13.Location = new System.Drawing.Point(349, 143);
			this.txb13.Name = "txb13";
			this.txb13.Size = new System.Drawing.Size(70, 19);
			this.txb13.TabIndex = 73;
			this.txb13.TabStop = false;
			this.txb13.Text = "txb13";
			// 
			// txb12
			// 
			this.txb12.BackColor = System.Drawing.Color.White;
			this.txb12.ForeColor = System.Drawing.Color.Black;
			this.txb12.Location = new System.Drawing.Point(349, 123);
			this.txb12.Name = "txb12";
			this.txb12.Size = new System.Drawing.Size(70, 19);
			this.txb12.TabIndex = 72;
			this.txb12.TabStop = false;
			this.txb12.Text = "txb12";
			// 
			// lbl13
			// 
			this.lbl13.AutoSize = true;
			this.lbl13.Location = new System.Drawing.Point(221, 146);
			this.lbl13.Name = "lbl13";
			this.lbl13.Size = new System.Drawing.Size(45, 12);
			this.lbl13.TabIndex = 71;
			this.lbl13.Text = "lbl13";
			// 
			// lbl12
			// 
			this.lbl12.AutoSize = true;
			this.lbl12.Location = new System.Drawing.Point(221, 126);
			this.lbl12.Name = "lbl12";
			this.lbl12.Size = new System.Drawing.Size(45, 12);
			this.lbl12.TabIndex = 70;
			this.lbl12.Text = "lbl12";
			// 
			// lbl11
			// 
			this.lbl11.AutoSize = true;
			this.lbl11.Location = new System.Drawing.Point(221, 106);
			this.lbl11.Name = "lbl11";
			this.lbl11.Size = new System.Drawing.Size(45, 12);
			this.lbl11.TabIndex = 69;
			this.lbl11.Text = "lbl11";
			// 
			// txb11
			// 
			this.txb11.BackColor = System.Drawing.Color.White;
			this.txb11.ForeColor = System.Drawing.Color.Black;
			this.txb11.Location = new System.Drawing.Point(349, 103);
			this.txb11.Name = "txb11";
			this.txb11.Size = new System.Drawing.Size(70, 19);
			this.txb11.TabIndex = 68;
			this.txb11.TabStop = false;
			this.txb11.Text = "txb11";
			// 
			// txb10
			// 
			this.txb10.BackColor = System.Drawing.Color.White;
			this.txb10.ForeColor = System.Drawing.Color.Black;
			this.txb10.Location = new System.Drawing.Point(137, 283);
			this.txb10.Name = "txb10";
			this.txb10.Size = new System.Drawing.Size(70, 19);
			this.txb10.TabIndex = 67;
			this.txb10.TabStop = false;
			this.txb10.Text = "txb10";
			// 
			// txb09
			// 
			this.txb09.BackColor = System.Drawing.Color.White;
			this.txb09.ForeColor = System.Drawing.Color.Black;
			this.txb09.Location = new System.Drawing.Point(137, 263);
			this.txb09.Name = "txb09";
			this.txb09.Size = new System.Drawing.Size(70, 19);
			this.txb09.TabIndex = 66;
			this.txb09.TabStop = false;
			this.txb09.Text = "txb09";
			// 
			// lbl10
			// 
			this.lbl10.AutoSize = true;
			this.lbl10.Location = new System.Drawing.Point(9, 286);
			this.lbl10.Name = "lbl10";
			this.lbl10.Size = new System.Drawing.Size(29, 12);
			this.lbl10.TabIndex = 65;
			this.lbl10.Text = "lbl10";
			// 
			// lbl09
			// 
			this.lbl09.AutoSize = true;
			this.lbl09.Location = new System.Drawing.Point(9, 266);
			this.lbl09.Name = "lbl09";
			this.lbl09.Size = new System.Drawing.Size(29, 12);
			this.lbl09.TabIndex = 64;
			this.lbl09.Text = "lbl09";
			// 
			// lbl08
			// 
			this.lbl08.AutoSize = true;
			this.lbl08.Location = new System.Drawing.Point(9, 246);
			this.lbl08.Name = "lbl08";
			this.lbl08.Size = new System.Drawing.Size(29, 12);
			this.lbl08.TabIndex = 63;
			this.lbl08.Text = "lbl08";
			// 
			// txb08
			// 
			this.txb08.BackColor = System.Drawing.Color.White;
			this.txb08.ForeColor = System.Drawing.Color.Black;
			this.txb08.Location = new System.Drawing.Point(137, 243);
			this.txb08.Name = "txb08";
			this.txb08.Size = new System.Drawing.Size(70, 19);
			this.txb08.TabIndex = 62;
			this.txb08.TabStop = false;
			this.txb08.Text = "txb08";
			// 
			// txb07
			// 
			this.txb07.BackColor = System.Drawing.Color.White;
			this.txb07.ForeColor = System.Drawing.Color.Black;
			this.txb07.Location = new System.Drawing.Point(137, 223);
			this.txb07.Name = "txb07";
			this.txb07.Size = new System.Drawing.Size(70, 19);
			this.txb07.TabIndex = 61;
			this.txb07.TabStop = false;
			this.txb07.Text = "txb07";
			// 
			// lbl07
			// 
			this.lbl07.AutoSize = true;
			this.lbl07.Location = new System.Drawing.Point(9, 226);
			this.lbl07.Name = "lbl07";
			this.lbl07.Size = new System.Drawing.Size(29, 12);
			this.lbl07.TabIndex = 60;
			this.lbl07.Text = "lbl07";
			// 
			// lbl06
			// 
			this.lbl06.AutoSize = true;
			this.lbl06.Location = new System.Drawing.Point(9, 206);
			this.lbl06.Name = "lbl06";
			this.lbl06.Size = new System.Drawing.Size(29, 12);
			this.lbl06.TabIndex = 59;
			this.lbl06.Text = "lbl06";
			// 
			// txb06
			// 
			this.txb06.BackColor = System.Drawing.Color.White;
			this.txb06.ForeColor = System.Drawing.Color.Black;
			this.txb06.Location = new System.Drawing.Point(137, 203);
			this.txb06.Name = "txb06";
			this.txb06.Size = new System.Drawing.Size(70, 19);
			this.txb06.TabIndex = 58;
			this.txb06.TabStop = false;
			this.txb06.Text = "txb06";
			// 
			// txb05
			// 
			this.txb05.BackColor = System.Drawing.Color.White;
			this.txb05.ForeColor = System.Drawing.Color.Black;
			this.txb05.Location = new System.Drawing.Point(137, 183);
			this.txb05.Name = "txb05";
			this.txb05.Size = new System.Drawing.Size(70, 19);
			this.txb05.TabIndex = 57;
			this.txb05.TabStop = false;
			this.txb05.Text = "txb05";
			// 
			// txb04
			// 
			this.txb04.BackColor = System.Drawing.Color.White;
			this.txb04.ForeColor = System.Drawing.Color.Black;
			this.txb04.Location = new System.Drawing.Point(137, 163);
			this.txb04.Name = "txb04";
			this.txb04.Size = new System.Drawing.Size(70, 19);
			this.txb04.TabIndex = 56;
			this.txb04.TabStop = false;
			this.txb04.Text = "txb04";
			// 
			// lbl05
			// 
			this.lbl05.AutoSize = true;
			this.lbl05.Location = new System.Drawing.Point(9, 186);
			this.lbl05.Name = "lbl05";
			this.lbl05.Size = new System.Drawing.Size(29, 12);
			this.lbl05.TabIndex = 55;
			this.lbl05.Text = "lbl05";
			// 
			// lbl04
			// 
			this.lbl04.AutoSize = true;
			this.lbl04.Location = new System.Drawing.Point(9, 166);
			this.lbl04.Name = "lbl04";
			this.lbl04.Size = new System.Drawing.Size(29, 12);
			this.lbl04.TabIndex = 54;
			this.lbl04.Text = "lbl04";
			// 
			// btn37
			// 
			this.btn37.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn37.Location = new System.Drawing.Point(361, 68);
			this.btn37.Name = "btn37";
			this.btn37.Size = new System.Drawing.Size(50, 23);
			this.btn37.TabIndex = 53;
			this.btn37.TabStop = false;
			this.btn37.Text = "btn37";
			this.btn37.UseVisualStyleBackColor = true;
			// 
			// btn36
			// 
			this.btn36.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn36.Location = new System.Drawing.Point(311, 68);
			this.btn36.Name = "btn36";
			this.btn36.Size = new System.Drawing.Size(50, 23);
			this.btn36.TabIndex = 52;
			this.btn36.TabStop = false;
			this.btn36.Text = "btn36";
			this.btn36.UseVisualStyleBackColor = true;
			// 
			// btn35
			// 
			this.btn35.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn35.Location = new System.Drawing.Point(261, 68);
			this.btn35.Name = "btn35";
			this.btn35.Size = new System.Drawing.Size(50, 23);
			this.btn35.TabIndex = 51;
			this.btn35.TabStop = false;
			this.btn35.Text = "btn35";
			this.btn35.UseVisualStyleBackColor = true;
			// 
			// btn34
			// 
			this.btn34.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn34.Location = new System.Drawing.Point(211, 68);
			this.btn34.Name = "btn34";
			this.btn34.Size = new System.Drawing.Size(50, 23);
			this.btn34.TabIndex = 50;
			this.btn34.TabStop = false;
			this.btn34.Text = "btn34";
			this.btn34.UseVisualStyleBackColor = true;
			// 
			// btn33
			// 
			this.btn33.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn33.Location = new System.Drawing.Point(161, 68);
			this.btn33.Name = "btn33";
			this.btn33.Size = new System.Drawing.Size(50, 23);
			this.btn33.TabIndex = 49;
			this.btn33.TabStop = false;
			this.btn33.Text = "btn33";
			this.btn33.UseVisualStyleBackColor = true;
			// 
			// btn32
			// 
			this.btn32.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn32.Location = new System.Drawing.Point(111, 68);
			this.btn32.Name = "btn32";
			this.btn32.Size = new System.Drawing.Size(50, 23);
			this.btn32.TabIndex = 48;
			this.btn32.TabStop = false;
			this.btn32.Text = "btn32";
			this.btn32.UseVisualStyleBackColor = true;
			// 
			// btn31
			// 
			this.btn31.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn31.Location = new System.Drawing.Point(61, 68);
			this.btn31.Name = "btn31";
			this.btn31.Size = new System.Drawing.Size(50, 23);
			this.btn31.TabIndex = 47;
			this.btn31.TabStop = false;
			this.btn31.Text = "btn31";
			this.btn31.UseVisualStyleBackColor = true;
			// 
			// btn30
			// 
			this.btn30.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn30.Location = new System.Drawing.Point(11, 68);
			this.btn30.Name = "btn30";
			this.btn30.Size = new System.Drawing.Size(50, 23);
			this.btn30.TabIndex = 46;
			this.btn30.TabStop = false;
			this.btn30.Text = "btn30";
			this.btn30.UseVisualStyleBackColor = true;
			// 
			// lbl03
			// 
			this.lbl03.AutoSize = true;
			this.lbl03.Location = new System.Drawing.Point(9, 146);
			this.lbl03.Name = "lbl03";
			this.lbl03.Size = new System.Drawing.Size(29, 12);
			this.lbl03.TabIndex = 45;
			this.lbl03.Text = "lbl03";
			// 
			// txb03
			// 
			this.txb03.BackColor = System.Drawing.Color.White;
			this.txb03.ForeColor = System.Drawing.Color.Black;
			this.txb03.Location = new System.Drawing.Point(137, 143);
			this.txb03.Name = "txb03";
			this.txb03.Size = new System.Drawing.Size(70, 19);
			this.txb03.TabIndex = 44;
			this.txb03.TabStop = false;
			this.txb03.Text = "txb03";
			// 
			// txb02
			// 
			this.txb02.BackColor = System.Drawing.Color.White;
			this.txb02.ForeColor = System.Drawing.Color.Black;
			this.txb02.Location = new System.Drawing.Point(137, 123);
			this.txb02.Name = "txb02";
			this.txb02.Size = new System.Drawing.Size(70, 19);
			this.txb02.TabIndex = 43;
			this.txb02.TabStop = false;
			this.txb02.Text = "txb02";
			// 
			// txb01
			// 
			this.txb01.BackColor = System.Drawing.Color.White;
			this.txb01.ForeColor = System.Drawing.Color.Black;
			this.txb01.Location = new System.Drawing.Point(137, 103);
			this.txb01.Name = "txb01";
			this.txb01.Size = new System.Drawing.Size(70, 19);
			this.txb01.TabIndex = 42;
			this.txb01.TabStop = false;
			this.txb01.Text = "txb01";
			// 
			// lbl02
			// 
			this.lbl02.AutoSize = true;
			this.lbl02.Location = new System.Drawing.Point(9, 126);
			this.lbl02.Name = "lbl02";
			this.lbl02.Size = new System.Drawing.Size(29, 12);
			this.lbl02.TabIndex = 41;
			this.lbl02.Text = "lbl02";
			// 
			// lbl01
			// 
			this.lbl01.AutoSize = true;
			this.lbl01.Location = new System.Drawing.Point(9, 106);
			this.lbl01.Name = "lbl01";
			this.lbl01.Size = new System.Drawing.Size(29, 12);
			this.lbl01.TabIndex = 40;
			this.lbl01.Text = "lbl01";
			// 
			// btn27
			// 
			this.btn27.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn27.Location = new System.Drawing.Point(361, 43);
			this.btn27.Name = "btn27";
			this.btn27.Size = new System.Drawing.Size(50, 23);
			this.btn27.TabIndex = 39;
			this.btn27.TabStop = false;
			this.btn27.Text = "btn27";
			this.btn27.UseVisualStyleBackColor = true;
			// 
			// btn26
			// 
			this.btn26.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn26.Location = new System.Drawing.Point(311, 43);
			this.btn26.Name = "btn26";
			this.btn26.Size = new System.Drawing.Size(50, 23);
			this.btn26.TabIndex = 38;
			this.btn26.TabStop = false;
			this.btn26.Text = "btn26";
			this.btn26.UseVisualStyleBackColor = true;
			// 
			// btn25
			// 
			this.btn25.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn25.Location = new System.Drawing.Point(261, 43);
			this.btn25.Name = "btn25";
			this.btn25.Size = new System.Drawing.Size(50, 23);
			this.btn25.TabIndex = 37;
			this.btn25.TabStop = false;
			this.btn25.Text = "btn25";
			this.btn25.UseVisualStyleBackColor = true;
			// 
			// btn24
			// 
			this.btn24.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn24.Location = new System.Drawing.Point(211, 43);
			this.btn24.Name = "btn24";
			this.btn24.Size = new System.Drawing.Size(50, 23);
			this.btn24.TabIndex = 36;
			this.btn24.TabStop = false;
			this.btn24.Text = "btn24";
			this.btn24.UseVisualStyleBackColor = true;
			// 
			// btn23
			// 
			this.btn23.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn23.Location = new System.Drawing.Point(161, 43);
			this.btn23.Name = "btn23";
			this.btn23.Size = new System.Drawing.Size(50, 23);
			this.btn23.TabIndex = 35;
			this.btn23.TabStop = false;
			this.btn23.Text = "btn23";
			this.btn23.UseVisualStyleBackColor = true;
			// 
			// btn22
			// 
			this.btn22.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn22.Location = new System.Drawing.Point(111, 43);
			this.btn22.Name = "btn22";
			this.btn22.Size = new System.Drawing.Size(50, 23);
			this.btn22.TabIndex = 34;
			this.btn22.TabStop = false;
			this.btn22.Text = "btn22";
			this.btn22.UseVisualStyleBackColor = true;
			// 
			// btn21
			// 
			this.btn21.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn21.Location = new System.Drawing.Point(61, 43);
			this.btn21.Name = "btn21";
			this.btn21.Size = new System.Drawing.Size(50, 23);
			this.btn21.TabIndex = 33;
			this.btn21.TabStop = false;
			this.btn21.Text = "btn21";
			this.btn21.UseVisualStyleBackColor = true;
			// 
			// btn20
			// 
			this.btn20.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn20.Location = new System.Drawing.Point(11, 43);
			this.btn20.Name = "btn20";
			this.btn20.Size = new System.Drawing.Size(50, 23);
			this.btn20.TabIndex = 32;
			this.btn20.TabStop = false;
			this.btn20.Text = "btn20";
			this.btn20.UseVisualStyleBackColor = true;
			// 
			// btn17
			// 
			this.btn17.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn17.Location = new System.Drawing.Point(361, 18);
			this.btn17.Name = "btn17";
			this.btn17.Size = new System.Drawing.Size(50, 23);
			this.btn17.TabIndex = 31;
			this.btn17.TabStop = false;
			this.btn17.Text = "btn17";
			this.btn17.UseVisualStyleBackColor = true;
			// 
			// btn16
			// 
			this.btn16.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn16.Location = new System.Drawing.Point(311, 18);
			this.btn16.Name = "btn16";
			this.btn16.Size = new System.Drawing.Size(50, 23);
			this.btn16.TabIndex = 30;
			this.btn16.TabStop = false;
			this.btn16.Text = "btn16";
			this.btn16.UseVisualStyleBackColor = true;
			// 
			// btn15
			// 
			this.btn15.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn15.Location = new System.Drawing.Point(261, 18);
			this.btn15.Name = "btn15";
			this.btn15.Size = new System.Drawing.Size(50, 23);
			this.btn15.TabIndex = 29;
			this.btn15.TabStop = false;
			this.btn15.Text = "btn15";
			this.btn15.UseVisualStyleBackColor = true;
			// 
			// btn14
			// 
			this.btn14.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn14.Location = new System.Drawing.Point(211, 18);
			this.btn14.Name = "btn14";
			this.btn14.Size = new System.Drawing.Size(50, 23);
			this.btn14.TabIndex = 28;
			this.btn14.TabStop = false;
			this.btn14.Text = "btn14";
			this.btn14.UseVisualStyleBackColor = true;
			// 
			// btn13
			// 
			this.btn13.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn13.Location = new System.Drawing.Point(161, 18);
			this.btn13.Name = "btn13";
			this.btn13.Size = new System.Drawing.Size(50, 23);
			this.btn13.TabIndex = 27;
			this.btn13.TabStop = false;
			this.btn13.Text = "btn13";
			this.btn13.UseVisualStyleBackColor = true;
			// 
			// btn12
			// 
			this.btn12.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn12.Location = new System.Drawing.Point(111, 18);
			this.btn12.Name = "btn12";
			this.btn12.Size = new System.Drawing.Size(50, 23);
			this.btn12.TabIndex = 26;
			this.btn12.TabStop = false;
			this.btn12.Text = "btn12";
			this.btn12.UseVisualStyleBackColor = true;
			// 
			// btn11
			// 
			this.btn11.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn11.Location = new System.Drawing.Point(61, 18);
			this.btn11.Name = "btn11";
			this.btn11.Size = new System.Drawing.Size(50, 23);
			this.btn11.TabIndex = 25;
			this.btn11.TabStop = false;
			this.btn11.Text = "btn11";
			this.btn11.UseVisualStyleBackColor = true;
			// 
			// btn10
			// 
			this.btn10.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btn10.Location = new System.Drawing.Point(11, 18);
			this.btn10.Name = "btn10";
			this.btn10.Size = new System.Drawing.Size(50, 23);
			this.btn10.TabIndex = 24;
			this.btn10.TabStop = false;
			this.btn10.Text = "btn10";
			this.btn10.UseVisualStyleBackColor = true;
			// 
			// CmdControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpBox);
			this.Name = "CmdControl";
			this.Size = new System.Drawing.Size(425, 313);
			this.grpBox.ResumeLayout(false);
			this.grpBox.PerformLayout();
			this.ResumeLayout(false);

		}
		
		#endregion
	}
}
