namespace FreeForm.Core.Services
{
	public interface IStreamService
	{
		/// <summary>
		/// Writes the text to the file, replacing it; IOException and UnauthorizedAccessException
		/// reach the caller.
		/// </summary>
		void Save(string path, string text);
	}
}
