/*
 * Models a mutable RGBA colour with an optional name, where each component setter silently clamps
 * out-of-range input instead of rejecting it. Equality and hashing compare only the four numeric
 * components, so two colours that differ only by Name are equal. Clone rebuilds a fresh instance
 * through the public setters, and ToString prints the type name followed by the values.
 */
using System;

namespace WelneLix.PalettePicker.Model
{
    public class Colour : ICloneable
    {
        /// <summary>
        /// A new Colour is therefore opaque white (255,255,255, opacity 1) until its components are
        /// set.
        /// </summary>
        private const int DefaultRedValue = 255;
        private const int DefaultGreenValue = 255;
        private const int DefaultBlueValue = 255;
        private static readonly decimal DefaultOpacityValue = 1m;

        /// <summary>
        /// Gets or sets the name of the colour.
        /// </summary>
        public string Name { get; set; }

        private int _red = DefaultRedValue;
        /// <summary>
        /// Gets or sets the red component of the colour.
        /// </summary>
        public int Red
        {
            get { return _red; }
            set
            {
                // Clamping keeps the field within 0..255, so setting 300 stores 255 and setting -5
                // stores 0; the same rule applies to Green and Blue.
                if (value < 0) { value = 0; }
                if (value > 255) { value = 255; }
                _red = value;
            }
        }

        private int _green = DefaultGreenValue;
        /// <summary>
        /// Gets or sets the green component of the colour.
        /// </summary>
        public int Green
        {
            get { return _green; }
            set
            {
                if (value < 0) { value = 0; }
                if (value > 255) { value = 255; }
                _green = value;
            }
        }

        private int _blue = DefaultBlueValue;
        /// <summary>
        /// Gets or sets the blue component of the colour.
        /// </summary>
        public int Blue
        {
            get { return _blue; }
            set
            {
                if (value < 0) { value = 0; }
                if (value > 255) { value = 255; }
                _blue = value;
            }
        }

        private decimal _opacity = DefaultOpacityValue;
        /// <summary>
        /// Gets or sets the opacity of the colour.
        /// </summary>
        public decimal Opacity
        {
            get { return _opacity; }
            set
            {
                // Opacity is clamped to 0..1, so 1.5m stores 1.0m and -0.2m stores 0.0m.
                if (value < 0.0m) { value = 0.0m; }
                if (value > 1.0m) { value = 1.0m; }
                _opacity = value;
            }
        }

        public object Clone()
        {
            // The copied values are already in range, so passing them through the clamping setters
            // leaves them unchanged.
            return new Colour { Name = Name, Red = Red, Green = Green, Blue = Blue, Opacity = Opacity };
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact-type check makes an instance of a derived class unequal to a plain Colour
            // with the same components.
            if (obj.GetType() != GetType()) return false;
            return Equals((Colour) obj);
        }

        protected bool Equals(Colour other)
        {
            // Name is deliberately left out; the caller must pass a non-null other, which
            // Equals(object) guarantees.
            return _red == other._red && _green == other._green && _blue == other._blue && _opacity == other._opacity;
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply-and-xor steps wrap on overflow instead of throwing, and
            // Name is excluded to stay consistent with Equals.
            unchecked
            {
                var hashCode = _red;
                hashCode = (hashCode * 397) ^ _green;
                hashCode = (hashCode * 397) ^ _blue;
                hashCode = (hashCode * 397) ^ _opacity.GetHashCode();
                return hashCode;
            }
        }

        public override string ToString()
        {
            var details = string.Empty;
            // Name is skipped when null or empty, e.g.
            // "WelneLix.PalettePicker.Model.Colour(Sky,0,128,255,1)".
            if (!string.IsNullOrEmpty(Name)) { details += Name + ","; }
            details += Red.ToString() + ",";
            details += Green.ToString() + ",";
            details += Blue.ToString() + ",";
            details += Opacity.ToString();

            return $"{base.ToString()}({details})";
        }
    }
}
