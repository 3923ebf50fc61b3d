/*
 * Assembly-level attribute that holds a home page URL exactly as given, unchecked;
 * AssemblyData.HomePage reads it back through Url.
 */
using System;

namespace FreeForm.Internals
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyHomePageAttribute : Attribute
    {
        private string _url;

        public AssemblyHomePageAttribute(string url)
        {
            _url = url;
        }

        public string Url
        {
            get { return _url; }
        }
    }
}
