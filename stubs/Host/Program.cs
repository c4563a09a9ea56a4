// Stand-in for the editor host that loads the driver: creates its DriverProperty and shows one settings control.
using System;
using System.Drawing;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Host
{
	/// <summary>
	/// The host's start
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Shows the control of a settings group (guiportsio when none is given)
		/// </summary>
		[STAThread]
		static int Main(string[] args)
		{
			string strGroup = args.Length > 0 ? args[0] : "guiportsio";
			DriverProperty property = new BradeVel.Drivers.TALVATRO.DriverProperty();
			IDriverControl driverControl = property.NewGUI(1, strGroup);
			if (driverControl == null)
			{
				Console.WriteLine("No control for the group " + strGroup);
				return 1;
			}
			driverControl.ControlInitialize();
			driverControl.DoDataExchange(false);

			Control control = (Control)driverControl;
			Form form = new Form();
			form.Text = property.GetPropertyName(1) + " - " + property.GetPropertyMakerName(1);
			form.ClientSize = new Size(control.Width, control.Height + 40);
			Button bnOK = new Button();
			bnOK.Text = "OK";
			bnOK.DialogResult = DialogResult.OK;
			bnOK.Click += delegate { driverControl.DoDataExchange(true); };
			bnOK.SetBounds(control.Width - 170, control.Height + 8, 75, 24);
			Button bnCancel = new Button();
			bnCancel.Text = "Cancel";
			bnCancel.DialogResult = DialogResult.Cancel;
			bnCancel.SetBounds(control.Width - 85, control.Height + 8, 75, 24);
			form.Controls.AddRange(new Control[] { control, bnOK, bnCancel });
			form.AcceptButton = bnOK;
			form.CancelButton = bnCancel;
			if (form.ShowDialog() == DialogResult.OK)
				Console.WriteLine(driverControl.GetSummary());
			return 0;
		}
	}
}
