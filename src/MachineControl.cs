namespace BradeVel.Drivers.TALVATRO
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Settings of the node: its station number.
	/// </summary>
	public class MachineControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		// The station number of the node.
		private System.Windows.Forms.Label lblStation;
		private System.Windows.Forms.NumericUpDown nmStation;

		const string keyStation = "[node],station";

		/// <summary>
		/// Constructor
		/// </summary>
		public MachineControl()
		{
			InitializeComponent();

			// TitleTbl
			m_TitleTbl[keyStation] = lblStation.Text;
		}

		#region Designer-Created-Code
		private void InitializeComponent()
		{
			this.lblStation = new System.Windows.Forms.Label();
			this.nmStation = new System.Windows.Forms.NumericUpDown();
			// 
			// lblStation
			// 
			this.lblStation.Location = new System.Drawing.Point(8, 12);
			this.lblStation.Name = "lblStation";
			this.lblStation.Size = new System.Drawing.Size(100, 20);
			this.lblStation.Text = "Station No.";
			// 
			// nmStation
			// 
			this.nmStation.Location = new System.Drawing.Point(110, 10);
			this.nmStation.Maximum = 255;
			this.nmStation.Name = "nmStation";
			this.nmStation.Size = new System.Drawing.Size(60, 20);
			this.nmStation.Value = 1;
			// 
			// MachineControl
			// 
			this.Controls.Add(this.lblStation);
			this.Controls.Add(this.nmStation);
			this.Name = "MachineControl";
			this.Size = new System.Drawing.Size(200, 40);
		}
		#endregion

		/// <summary>
		///  Exchange of data is done.
		/// </summary>
		/// <param name="bSave">Direction of recover(true=Save, false=Recover)</param>
		/// <returns>0</returns>
		public override uint DoDataExchange(bool bSave)
		{
			base.DoDataExchange(bSave);

			DDX_Text(bSave, nmStation, keyStation);

			return 0;
		}
	}
}
