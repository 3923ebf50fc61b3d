/*
 * Assembly-level attribute that stores one email string exactly as passed to its constructor;
 * AssemblyData.ResponseEmail returns it through the ResponseEmail property.
 */
using System;

namespace FreeForm.Internals
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyResponseEmailAttribute : Attribute
    {
        private string _responseEmail;

        public AssemblyResponseEmailAttribute(string email)
        {
            _responseEmail = email;
        }

        public string ResponseEmail
        {
            get { return _responseEmail; }
        }
    }
}
