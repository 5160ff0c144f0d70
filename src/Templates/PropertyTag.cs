namespace Sellario.Templates
{    
    /// <summary>
    /// Template property value tag.
    /// </summary>
    public sealed class PropertyTag : Tag
    {
        /// <summary>
        /// Tag value that the template renderer fills in for this property.
        /// </summary>
        object value;
        string name;

        /// <summary>
        /// Property value.
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
        
        /// <summary>
        /// Constructs a new instance of the <see cref="PropertyTag"/> class.
        /// </summary>
        public PropertyTag()
            :
            base("=")
        {
        }

        /// <summary>
        /// Reads the "Indent" option. A missing option gives false. A value that is not "true" or
        /// "false" makes bool.Parse throw FormatException.
        /// </summary>
        public bool Indent
        {
            get
            {
                string value;
                return this.Options.TryGetValue("Indent", out value) && bool.Parse(value);
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        /// <summary>
        /// Returns the tag's source text as it appears in the template.
        /// </summary>
        public override string ToString()
        {
            return OuterText;
        }
    }
}
