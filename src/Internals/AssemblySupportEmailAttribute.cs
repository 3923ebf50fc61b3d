/*
 * Assembly-level attribute storing the one string given to its constructor, returned by
 * SupportEmail.
 */
using System;

namespace FreeForm.Internals
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class AssemblySupportEmailAttribute : Attribute
	{
		private string _supportEmail;

		public AssemblySupportEmailAttribute(string email)
		{
			this._supportEmail = email;
		}

		public string SupportEmail
		{
			get { return this._supportEmail; }
		}
	}
}
