namespace Sellario
{
    /// <summary>
    /// Represents a color in terms of hue, saturation and light element. Values are from 0..1.
    /// </summary>
    public sealed class HueSaturationLight
    {
        private double _h;
        private double _s;
        private double _l;

        /// <summary>
        /// Creates a new Hue-Saturation-Light color structure.
        /// </summary>
        public HueSaturationLight()
        {
            // A new color starts with all three components at 0.
            _h = 0.0;
            _s = 0.0;
            _l = 0.0;
        }

        /// <summary>
        /// Gets or sets the hue value.
        /// </summary>
        public double H
        {
            get
            {
                return _h;
            }
            set
            {
                _h = value;
                // Clamps into 0..1, so 1.5 reads back as 1.0 and -0.2 as 0.0; out-of-range input
                // is never rejected.
                _h = (_h > 1.0 ? 1.0 : (_h < 0.0 ? 0.0 : _h));
            }
        }

        /// <summary>
        /// Gets or sets the saturation value.
        /// </summary>
        public double S
        {
            get
            {
                return _s;
            }
            set
            {
                _s = value;
                // Same clamp as hue: any value above 1 becomes 1 and any value below 0 becomes 0.
                _s = (_s > 1.0 ? 1.0 : (_s < 0.0 ? 0.0 : _s));
            }
        }

        /// <summary>
        /// Gets or sets the light value.
        /// </summary>
        public double L
        {
            get
            {
                return _l;
            }
            set
            {
                _l = value;
                // Same clamp as hue and saturation, keeping every component within 0..1.
                _l = (_l > 1.0 ? 1.0 : (_l < 0.0 ? 0.0 : _l));
            }
        }
    }
}
