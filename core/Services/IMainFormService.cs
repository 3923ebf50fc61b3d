using System.Windows.Forms;

namespace FreeForm.Core.Services
{
	public interface IMainFormService
	{
		/// <summary>
		/// The form that the execution context shows; closing it ends the program.
		/// </summary>
		Form MainForm { get; }
	}
}
