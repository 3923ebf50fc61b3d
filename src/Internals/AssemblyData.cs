/*
 * Singleton that gives metadata for the assembly containing this code, read by reflection, plus
 * the executable's file name and folder. The one instance is built during type initialization from
 * the static readonly field. Name and folder are fixed at that point, while each attribute-backed
 * property reads the custom attributes again on every call through AppAttribute. Culture is read
 * at each call from the calling thread, so it follows that thread's current UI culture.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using FreeForm.Core.ComponentModel;

namespace FreeForm.Internals
{
    public sealed class AssemblyData : IAssemblyData
    {
        Assembly asm;
        string _executableName;
        string _executablePath;

        private AssemblyData()
        {
            asm = Assembly.GetExecutingAssembly();

            // Splitting on backslash and taking the last token gives the file name. Removing that
            // name leaves the folder with its trailing separator, so "dir\sub\app.exe" becomes
            // "app.exe" and "dir\sub\".
            string[] tokens = Application.ExecutablePath.Split('\\');
            _executableName = tokens[tokens.Length - 1];
            _executablePath = Application.ExecutablePath.Replace(_executableName, string.Empty);
        }

        #region Public members

        // Assembly Information

        public string Product
        {
            get
            {
                return (AppAttribute(typeof(AssemblyProductAttribute)) as AssemblyProductAttribute).Product;
            }
        }

        public string Title
        {
            get
            {
                return (AppAttribute(typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute).Title;
            }
        }

        public string Description
        {
            get
            {
                return (AppAttribute(typeof(AssemblyDescriptionAttribute)) as AssemblyDescriptionAttribute).Description;
            }
        }

        public string Company
        {
            get
            {
                return (AppAttribute(typeof(AssemblyCompanyAttribute)) as AssemblyCompanyAttribute).Company;
            }
        }

        public string Copyright
        {
            get
            {
                return (AppAttribute(typeof(AssemblyCopyrightAttribute)) as AssemblyCopyrightAttribute).Copyright;
            }
        }

        public string Trademark
        {
            get
            {
                return (AppAttribute(typeof(AssemblyTrademarkAttribute)) as AssemblyTrademarkAttribute).Trademark;
            }
        }

        public string Culture
        {
            get
            {
                return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
        }

        public string SupportEmail
        {
            get
            {
                return (AppAttribute(typeof(AssemblySupportEmailAttribute)) as AssemblySupportEmailAttribute).SupportEmail;
            }
        }

        public string ResponseEmail
        {
            get
            {
                return (AppAttribute(typeof(AssemblyResponseEmailAttribute)) as AssemblyResponseEmailAttribute).ResponseEmail;
            }
        }

        public string Version
        {
            get
            {
                string fullname = asm.FullName;

                // FullName is comma-separated, as in "Name, Version=a.b.c.d, Culture=neutral,
                // PublicKeyToken=null". The token " Version=a.b.c.d" matches once trimmed and
                // lowercased, and removing "Version=" and trimming again returns "a.b.c.d".
                foreach (string token in fullname.Split(','))
                    if (token.Trim().ToLower().StartsWith("version"))
                        return token.Replace("Version=", string.Empty).Trim();

                // Reached only when no token starts with "version", giving an empty string rather
                // than null.
                return string.Empty;
            }
        }

        public string HomePage
        {
            get
            {
                return (AppAttribute(typeof(AssemblyHomePageAttribute)) as AssemblyHomePageAttribute).Url;
            }
        }

        public string ExecutableName
        {
            get
            {
                return _executableName;
            }
        }

        public string ExecutablePath
        {
            get
            {
                return _executablePath;
            }
        }

        #endregion

        #region Private members

        private object AppAttribute(Type type)
        {
            // Returns the first attribute of the requested type, inherited ones included. If the
            // assembly has none, indexing the empty array throws IndexOutOfRangeException, so the
            // properties above throw rather than return null.
            return asm.GetCustomAttributes(type, true)[0];
        }

        #endregion

        #region Singleton pattern

        public static AssemblyData Instance
        {
            get { return _instance; }
        }

        private static readonly AssemblyData _instance = new AssemblyData();

        #endregion
    }
}
