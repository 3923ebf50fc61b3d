using System;
using System.IO;
using System.Windows.Forms;

using FreeForm.Core.ComponentModel;
using FreeForm.Core.Services;

namespace FreeForm.Controller
{
	/// <summary>
	/// The editor window: one text box that shows the file named on the command line.
	/// </summary>
	public class MainForm : Form
	{
		private TextBox _editor;
		private IStartupData _startupData;

		public MainForm()
		{
			IEnvironmentService environment =
				(IEnvironmentService)ServiceProvider.GetService(typeof(IEnvironmentService));
			_startupData = environment.StartupData;

			_editor = new TextBox();
			_editor.Name = "editor";
			_editor.Multiline = true;
			_editor.ScrollBars = ScrollBars.Both;
			_editor.WordWrap = false;
			_editor.Dock = DockStyle.Fill;

			Controls.Add(_editor);
			ClientSize = new System.Drawing.Size(640, 480);
			Text = environment.AssemblyData.Title;
			Load += new EventHandler(MainForm_Load);
		}

		/// <summary>
		/// A file that cannot be read throws here, so it reaches Application.ThreadException.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			if (!_startupData.LoadFile)
				return;

			using (StreamReader reader = File.OpenText(_startupData.FileName))
			{
				_editor.Text = reader.ReadToEnd();
			}
		}
	}
}
