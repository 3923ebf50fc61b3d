namespace FreeForm.Core.Services
{
	public interface IRecoverService
	{
		/// <summary>
		/// Rewrites the service map; false when it could not be written.
		/// </summary>
		bool Recover();
	}
}
