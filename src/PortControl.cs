/*
 * Serial-port settings panel for one driver, built on a base SIO port control. The constructor
 * adds an auto-baud checkbox, a client ID spinner and a seconds label, reuses the base "udStation"
 * spinner and "lbStation" label for a refresh cycle, drops 2400 and 4800 from the speed list and
 * disables unsupported radio options. DoDataExchange moves the three extra values to and from
 * "[sio],name" properties after the base exchange. A default reset and ControlInitialize both
 * disable the same options again.
 */
namespace BradeVel.Drivers.TALVATRO
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;

	/// <summary>
	/// Summary description for PortControl.
	/// </summary>
	public class PortControl : BradeVel.BaseClasses.EditDriver.PortSIOControl
	{
		// The setting of automatic baud rate.
		private System.Windows.Forms.CheckBox chkAutoBaud;

		// The label of the data refresh cycle.
		private System.Windows.Forms.Label lblStation;
		private System.Windows.Forms.Label lblSec;
		// Client ID
		private System.Windows.Forms.NumericUpDown nmClientID;
		private System.Windows.Forms.Label lblClientID;
		private System.Windows.Forms.NumericUpDown nmStation;

		private System.ComponentModel.IContainer components = null;

		const string keyAuto = "autobaud";
		const string keyRefCycle = "RefCycle";
		const string keyClientID = "ClientID";

		/// <summary>
		/// Constructor
		/// </summary>
		public PortControl()
		{
			//
			// The call required by the Windows.Forms Form Designer.
			//
			InitializeComponent();

			// Puts the checkbox right after the base speed combo "cbSpeed" in tab order.
			chkAutoBaud.TabIndex = ControlGet("cbSpeed").TabIndex + 1;
			// Originally set.
			InitializeSpecialSettings();

			//
			// Change title of UDStation
			//
			nmStation = (NumericUpDown)ControlGet("udStation");
			lblStation = (Label)ControlGet("lbStation");
			// Label text comes from the REFCYCLE driver property and falls back to a fixed English
			// title when that is null.
			string StationString = DriverProperty.GetString("REFCYCLE");
			if(StationString == null)
				StationString = "Data Refresh Cycle";
			lblStation.Text = StationString;
			// Widens the label by 5 pixels, so a width of 100 becomes 105.
			Size ss = lblStation.Size;
			ss.Width = ss.Width + 5;
			lblStation.Size = ss;

			// TitleTbl
			m_TitleTbl[string.Format("[sio],{0}",keyRefCycle)] = lblStation.Text;
			m_TitleTbl[string.Format("[sio],{0}",keyClientID)] = lblClientID.Text;
			
			// "sec" is Footer.
			m_FooterTbl[string.Format("[sio],{0}",keyRefCycle)] = lblSec.Text;

			// Minimum and Maximum are set before Value, because NumericUpDown throws if Value
			// falls outside the current range.
			nmStation.Minimum = DriverProperty.EDIT_SIO_REFCYCLE_MIN;
			nmStation.Maximum = DriverProperty.EDIT_SIO_REFCYCLE_MAX;
			nmStation.Value = DriverProperty.EDIT_SIO_REFCYCLE_DEF;

			// The speed list is trimmed after the base combo exists and has been filled.
			BaudrateInitialize();
		}

		/// <summary>
		/// Trash of resources is done.
		/// </summary>
		/// <param name="disposing">The resource should be abandoned.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer-Created-Code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortControl));
            this.chkAutoBaud = new System.Windows.Forms.CheckBox();
            this.lblSec = new System.Windows.Forms.Label();
            this.nmClientID = new System.Windows.Forms.NumericUpDown();
            this.lblClientID = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nmClientID)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAutoBaud
            // 
            this.chkAutoBaud.AccessibleDescription = resources.GetString("chkAutoBaud.AccessibleDescription");
            this.chkAutoBaud.AccessibleName = resources.GetString("chkAutoBaud.AccessibleName");
            this.chkAutoBaud.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAutoBaud.Anchor")));
            this.chkAutoBaud.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAutoBaud.Appearance")));
            this.chkAutoBaud.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoBaud.BackgroundImage")));
            this.chkAutoBaud.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoBaud.CheckAlign")));
            this.chkAutoBaud.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAutoBaud.Dock")));
            this.chkAutoBaud.Enabled = ((bool)(resources.GetObject("chkAutoBaud.Enabled")));
            this.chkAutoBaud.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAutoBaud.FlatStyle")));
            this.chkAutoBaud.Font = ((System.Drawing.Font)(resources.GetObject("chkAutoBaud.Font")));
            this.chkAutoBaud.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoBaud.Image")));
            this.chkAutoBaud.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoBaud.ImageAlign")));
            this.chkAutoBaud.ImageIndex = ((int)(resources.GetObject("chkAutoBaud.ImageIndex")));
            this.chkAutoBaud.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAutoBaud.ImeMode")));
            this.chkAutoBaud.Location = ((System.Drawing.Point)(resources.GetObject("chkAutoBaud.Location")));
            this.chkAutoBaud.Name = "chkAutoBaud";
            this.chkAutoBaud.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAutoBaud.RightToLeft")));
            this.chkAutoBaud.Size = ((System.Drawing.Size)(resources.GetObject("chkAutoBaud.Size")));
            this.chkAutoBaud.TabIndex = ((int)(resources.GetObject("chkAutoBaud.TabIndex")));
            this.chkAutoBaud.Text = resources.GetString("chkAutoBaud.Text");
            this.chkAutoBaud.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoBaud.TextAlign")));
            this.chkAutoBaud.Visible = ((bool)(resources.GetObject("chkAutoBaud.Visible")));
            this.chkAutoBaud.CheckedChanged += new System.EventHandler(this.chkAutoBaud_CheckedChanged);
            // 
            // lblSec
            // 
            this.lblSec.AccessibleDescription = resources.GetString("lblSec.AccessibleDescription");
            this.lblSec.AccessibleName = resources.GetString("lblSec.AccessibleName");
            this.lblSec.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSec.Anchor")));
            this.lblSec.AutoSize = ((bool)(resources.GetObject("lblSec.AutoSize")));
            this.lblSec.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSec.Dock")));
            this.lblSec.Enabled = ((bool)(resources.GetObject("lblSec.Enabled")));
            this.lblSec.Font = ((System.Drawing.Font)(resources.GetObject("lblSec.Font")));
            this.lblSec.Image = ((System.Drawing.Image)(resources.GetObject("lblSec.Image")));
            this.lblSec.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSec.ImageAlign")));
            this.lblSec.ImageIndex = ((int)(resources.GetObject("lblSec.ImageIndex")));
            this.lblSec.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSec.ImeMode")));
            this.lblSec.Location = ((System.Drawing.Point)(resources.GetObject("lblSec.Location")));
            this.lblSec.Name = "lblSec";
            this.lblSec.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSec.RightToLeft")));
            this.lblSec.Size = ((System.Drawing.Size)(resources.GetObject("lblSec.Size")));
            this.lblSec.TabIndex = ((int)(resources.GetObject("lblSec.TabIndex")));
            this.lblSec.Text = resources.GetString("lblSec.Text");
            this.lblSec.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSec.TextAlign")));
            this.lblSec.Visible = ((bool)(resources.GetObject("lblSec.Visible")));
            // 
            // nmClientID
            // 
            this.nmClientID.AccessibleDescription = resources.GetString("nmClientID.AccessibleDescription");
            this.nmClientID.AccessibleName = resources.GetString("nmClientID.AccessibleName");
            this.nmClientID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nmClientID.Anchor")));
            this.nmClientID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nmClientID.Dock")));
            this.nmClientID.Enabled = ((bool)(resources.GetObject("nmClientID.Enabled")));
            this.nmClientID.Font = ((System.Drawing.Font)(resources.GetObject("nmClientID.Font")));
            this.nmClientID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nmClientID.ImeMode")));
            this.nmClientID.Location = ((System.Drawing.Point)(resources.GetObject("nmClientID.Location")));
            this.nmClientID.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nmClientID.Name = "nmClientID";
            this.nmClientID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nmClientID.RightToLeft")));
            this.nmClientID.Size = ((System.Drawing.Size)(resources.GetObject("nmClientID.Size")));
            this.nmClientID.TabIndex = ((int)(resources.GetObject("nmClientID.TabIndex")));
            this.nmClientID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nmClientID.TextAlign")));
            this.nmClientID.ThousandsSeparator = ((bool)(resources.GetObject("nmClientID.ThousandsSeparator")));
            this.nmClientID.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nmClientID.UpDownAlign")));
            this.nmClientID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmClientID.Visible = ((bool)(resources.GetObject("nmClientID.Visible")));
            // 
            // lblClientID
            // 
            this.lblClientID.AccessibleDescription = resources.GetString("lblClientID.AccessibleDescription");
            this.lblClientID.AccessibleName = resources.GetString("lblClientID.AccessibleName");
            this.lblClientID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClientID.Anchor")));
            this.lblClientID.AutoSize = ((bool)(resources.GetObject("lblClientID.AutoSize")));
            this.lblClientID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblClientID.Dock")));
            this.lblClientID.Enabled = ((bool)(resources.GetObject("lblClientID.Enabled")));
            this.lblClientID.Font = ((System.Drawing.Font)(resources.GetObject("lblClientID.Font")));
            this.lblClientID.Image = ((System.Drawing.Image)(resources.GetObject("lblClientID.Image")));
            this.lblClientID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClientID.ImageAlign")));
            this.lblClientID.ImageIndex = ((int)(resources.GetObject("lblClientID.ImageIndex")));
            this.lblClientID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblClientID.ImeMode")));
            this.lblClientID.Location = ((System.Drawing.Point)(resources.GetObject("lblClientID.Location")));
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblClientID.RightToLeft")));
            this.lblClientID.Size = ((System.Drawing.Size)(resources.GetObject("lblClientID.Size")));
            this.lblClientID.TabIndex = ((int)(resources.GetObject("lblClientID.TabIndex")));
            this.lblClientID.Text = resources.GetString("lblClientID.Text");
            this.lblClientID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClientID.TextAlign")));
            this.lblClientID.Visible = ((bool)(resources.GetObject("lblClientID.Visible")));
            // 
            // PortControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblClientID);
            this.Controls.Add(this.nmClientID);
            this.Controls.Add(this.lblSec);
            this.Controls.Add(this.chkAutoBaud);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PortControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.chkAutoBaud, 0);
            this.Controls.SetChildIndex(this.lblSec, 0);
            this.Controls.SetChildIndex(this.nmClientID, 0);
            this.Controls.SetChildIndex(this.lblClientID, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nmClientID)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		///  Exchange of data is done.
		/// </summary>
		/// <param name="bSave">Direction of recover(true=Save, false=Recover)</param>
		/// <returns>0</returns>
		public override uint DoDataExchange(bool bSave)
		{
			// The base exchange runs first and the three driver-specific values follow. With bSave
			// true, control values are written to the properties; with false, they are read back.
			base.DoDataExchange(bSave);

			DDX_Check(bSave,chkAutoBaud,string.Format("[sio],{0}",keyAuto));
			DDX_Text(bSave,nmStation,string.Format("[sio],{0}",keyRefCycle));
			DDX_Text(bSave,nmClientID,string.Format("[sio],{0}",keyClientID));

			return 0;
		}

		/// <summary>
		/// Only 9600,19200,38400 can be made to 2400 and 4800 unavailable.
		/// </summary>
		private void BaudrateInitialize()
		{
			// Each speed is removed only if that exact string is in the list; a missing entry
			// gives index -1 and is skipped.
			string[] strSpeed = {"2400","4800"};	// It does not like 2400 and 4800.
			ComboBox cmb = (ComboBox)ControlGet("cbSpeed");

			foreach(string str in strSpeed) 
			{
				int ndx = cmb.Items.IndexOf(str);
				if(ndx >= 0)
					cmb.Items.RemoveAt(ndx);
			}
		}

		/// <summary>
		/// When the data from a sample controller are indicated, the initial
		/// value is indicated.
		/// </summary>
		public override void ControlInitialize()
		{
			base.ControlInitialize();

			// Runs after the base initialization so these options are disabled again once it has
			// finished.
			DisableControls();
		}

		/// <summary>
		/// The empty space of the combo box is made into a code.
		/// </summary>
		/// <param name="bSave">Direction of recover(true=Save, false=Recover)</param>
		/// <param name="ctl">The target control</param>
		/// <param name="strPropertyName">キープロパティ名</param>
		/// <param name="strVals">Correspondence cod of the combo box</param>
		public override void DDX_Combo(bool bSave,Control ctl,string strPropertyName,params string[] strVals)
		{
			// This is a reference comparison with the base speed combo. Only that combo gets this
			// fixed list of five codes; every other combo passes its own codes through.
			if(ctl == ControlGet("cbSpeed"))
				base.DDX_Combo(bSave,ctl,strPropertyName,"0096","0192","0384","0576","1152");
			else
				base.DDX_Combo(bSave,ctl,strPropertyName,strVals);
		}

		/// <summary>
		/// It sets so that it may become unavailable.
		/// </summary>
		private void DisableControls()
		{
			// Each option is disabled by its control name through the base ControlEnable.
			ControlEnable("rdFlowEr",false);	// No overrun error.
			ControlEnable("rdLength7",false);	// No data length 7 bits.
			ControlEnable("rdFlowXONXOFF",false);	// No XON/XOFF. 
			ControlEnable("rdStop2",false);		// No stop bits 2 T.
			ControlEnable("rdFlowStxParity",false);	// No Stx/Parity error code only.
			ControlEnable("rdParityOdd",false);	// No odd parities.
			ControlEnable("rdParityEven",false);	// No even parities.
			ControlEnable("rdRS422_4",false);	// Without RS-422(4-wires).
			ControlEnable("rdRS422_2",false);	// Without RS-422(2-wires).
		}

		/// <summary>
		/// The initial values exclusive of the communication driver are defined. 
		/// </summary>
		private void InitializeSpecialSettings()
		{
			// Setting Checked raises CheckedChanged only when the value actually changes, and that
			// handler enables or disables "cbSpeed".
			chkAutoBaud.Checked = DriverProperty.m_bAutoBaudDefault;
			DisableControls();
		}

		/// <summary>
		/// It resets it to the default values.
		/// </summary>
		/// <returns>0=Successor, it is based on other.</returns>
		public override uint EventDefault()
		{
			uint iResult = base.EventDefault();
			// Driver defaults are reapplied only when the base reset returns 0.
			if(iResult == 0)
			{
				InitializeSpecialSettings();
 			}
			return iResult;
		}

		/// <summary>
		/// The outline of the setting contents is returned by the character string. 
		/// </summary>
		/// <returns>The outline character string</returns>
		public override string GetSummaryInControl()
		{
			// No text is added here; the base summary is returned unchanged.
			return base.GetSummaryInControl();
		}

		/// <summary>
		/// It works when CheckBox of automatic baud rate is done.
		/// </summary>
		/// <param name="sender">Source</param>
		/// <param name="e">Event</param>
		private void chkAutoBaud_CheckedChanged(object sender, System.EventArgs e)
		{
			// Un-editable when automatic baud rate is selected.
			ControlEnable("cbSpeed",!chkAutoBaud.Checked);
		}
	}
}
