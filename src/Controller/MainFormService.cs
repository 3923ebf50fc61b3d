using System.Windows.Forms;

using FreeForm.Core.ApplicationModel;
using FreeForm.Core.Services;

namespace FreeForm.Controller
{
	/// <summary>
	/// Holds the main form; it is created when ServiceProvider initializes the services.
	/// </summary>
	public class MainFormService : Service, IMainFormService, IService
	{
		private Form _mainForm;

		public override void Initialize()
		{
			base.Initialize();

			_mainForm = new MainForm();
		}

		public Form MainForm
		{
			get { return _mainForm; }
		}
	}
}
