// Stand-in for the host's base library BradeVel.BaseClasses.EditDriver: only what the driver calls.
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Base of a serial port's settings control.
	/// </summary>
	public class PortSIOControl : DriverControl
	{
		/// <summary>
		/// The default radio button of each group
		/// </summary>
		private static readonly string[] m_strDefaults = { "rdLength8", "rdStop1", "rdParityNone", "rdFlowNone", "rdRS232C" };

		/// <summary>
		/// Constructor
		/// </summary>
		public PortSIOControl()
		{
			Label lbSpeed = new Label();
			lbSpeed.Text = "Speed";
			lbSpeed.SetBounds(8, 12, 110, 20);
			ComboBox cbSpeed = new ComboBox();
			cbSpeed.Name = "cbSpeed";
			cbSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
			cbSpeed.Items.AddRange(new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
			cbSpeed.SetBounds(120, 8, 90, 21);
			Label lbStation = new Label();
			lbStation.Name = "lbStation";
			lbStation.Text = "Station No.";
			lbStation.SetBounds(8, 40, 105, 20);
			NumericUpDown udStation = new NumericUpDown();
			udStation.Name = "udStation";
			udStation.SetBounds(120, 38, 60, 20);
			Button bnDefault = new Button();
			bnDefault.Name = "bnDefault";
			bnDefault.Text = "Default";
			bnDefault.SetBounds(8, 310, 90, 24);
			bnDefault.Click += delegate { EventDefault(); };
			Controls.AddRange(new Control[] { lbSpeed, cbSpeed, lbStation, udStation, bnDefault });
			AddGroup("Data Length", 70, "rdLength8", "8 bits", "rdLength7", "7 bits");
			AddGroup("Stop Bits", 118, "rdStop1", "1 bit", "rdStop2", "2 bits");
			AddGroup("Parity", 166, "rdParityNone", "None", "rdParityOdd", "Odd", "rdParityEven", "Even");
			AddGroup("Flow Control", 214, "rdFlowNone", "None", "rdFlowEr", "ER", "rdFlowXONXOFF", "XON/XOFF", "rdFlowStxParity", "STX/Parity");
			AddGroup("Interface", 262, "rdRS232C", "RS-232C", "rdRS422_2", "RS-422 (2 wires)", "rdRS422_4", "RS-422 (4 wires)");
			m_TitleTbl["[sio],speed"] = lbSpeed.Text;
			SetDefaults();
		}

		/// <summary>
		/// Adds a box of radio buttons, given as pairs of name and text
		/// </summary>
		private void AddGroup(string strTitle, int y, params string[] strRadios)
		{
			int nWidth = 430 / (strRadios.Length / 2);
			GroupBox box = new GroupBox();
			box.Text = strTitle;
			box.SetBounds(8, y, 440, 44);
			for (int i = 0; i < strRadios.Length; i += 2)
			{
				RadioButton rd = new RadioButton();
				rd.Name = strRadios[i];
				rd.Text = strRadios[i + 1];
				rd.SetBounds(10 + nWidth * (i / 2), 16, nWidth - 5, 20);
				box.Controls.Add(rd);
			}
			Controls.Add(box);
		}

		/// <summary>
		/// Sets 9600 and the default radio buttons
		/// </summary>
		private void SetDefaults()
		{
			((ComboBox)ControlGet("cbSpeed")).SelectedItem = "9600";
			foreach (string strName in m_strDefaults)
				((RadioButton)ControlGet(strName)).Checked = true;
		}

		/// <summary>
		/// Exchanges the speed as the code of its index
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			DDX_Combo(bSave, ControlGet("cbSpeed"), "[sio],speed", "0024", "0048", "0096", "0192", "0384", "0576", "1152");
			return 0;
		}

		/// <summary>
		/// Sets the initial values
		/// </summary>
		public override void ControlInitialize()
		{
			SetDefaults();
		}

		/// <summary>
		/// Resets the default values
		/// </summary>
		public override uint EventDefault()
		{
			SetDefaults();
			return 0;
		}
	}
}
