namespace FreeForm.Core.ApplicationModel
{
	/// <summary>
	/// Base of the services; derived services override Initialize and call it first.
	/// </summary>
	public abstract class Service : IService
	{
		public virtual void Initialize()
		{
		}
	}
}
