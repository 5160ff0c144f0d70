using System;

namespace Sellario
{
    /// <summary>
    /// Attribute to provide class level support 
    /// for browsing rights
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    public class BrowseRightAttribute : Attribute 
    {
        private Type type;
        /// <summary>
        /// Specify the type of the 
        /// object to provide browsing rights
        /// </summary>
        public System.Type Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Several of these may be placed on one class, since AllowMultiple is true; each names one
        /// type.
        /// </summary>
        public BrowseRightAttribute(Type type)
        {
            this.type = type;
        }
    }
}
