/*
 * Exercises the colour and palette model: colour defaults and clamping, cloning, value equality
 * and hashing, the text form, and the palette's change flag. Each test builds objects through
 * initialisers and compares tuples or sequences, so the property setters are what is under test.
 */
using WelneLix.PalettePicker.Model;
using Xunit;

namespace WelneLix.PalettePicker.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// This empty subclass shows that equality also requires the exact same runtime type.
        /// </summary>
        private class TintedColour : Colour
        {
        }

        [Fact]
        public void NewColourIsOpaqueWhiteAndLevelsAreClamped()
        {
            var colour = new Colour();
            Assert.Equal((255, 255, 255, 1m), (colour.Red, colour.Green, colour.Blue, colour.Opacity));

            // Out-of-range values are clamped rather than rejected: levels go to 0..255 and
            // opacity to 0..1, so -10 becomes 0 and 1.5 becomes 1.
            colour = new Colour { Red = -10, Green = 300, Blue = 256, Opacity = 1.5m };
            Assert.Equal((0, 255, 255, 1m), (colour.Red, colour.Green, colour.Blue, colour.Opacity));
            colour = new Colour { Red = 256, Green = -1, Blue = -10, Opacity = -0.2m };
            Assert.Equal((255, 0, 0, 0m), (colour.Red, colour.Green, colour.Blue, colour.Opacity));
        }

        [Fact]
        public void CloneEqualsSourceAndEqualityUsesLevelsAndOpacityOnly()
        {
            var colour = new Colour { Name = "Sky", Red = 0, Green = 128, Blue = 255, Opacity = 0.5m };
            var clone = (Colour)colour.Clone();
            Assert.NotSame(colour, clone);
            Assert.Equal(colour, clone);
            Assert.Equal(colour.GetHashCode(), clone.GetHashCode());

            // Only the name differs, and 0.50m equals 0.5m as a decimal, so this colour must
            // compare and hash equal.
            var renamed = new Colour { Name = "Ocean", Red = 0, Green = 128, Blue = 255, Opacity = 0.50m };
            Assert.True(colour.Equals(renamed));
            Assert.Equal(colour.GetHashCode(), renamed.GetHashCode());

            Assert.False(colour.Equals(new Colour { Red = 1, Green = 128, Blue = 255, Opacity = 0.5m }));
            Assert.False(colour.Equals(new Colour { Red = 0, Green = 129, Blue = 255, Opacity = 0.5m }));
            Assert.False(colour.Equals(new Colour { Red = 0, Green = 128, Blue = 254, Opacity = 0.5m }));
            Assert.False(colour.Equals(new Colour { Red = 0, Green = 128, Blue = 255, Opacity = 0.6m }));
            Assert.False(colour.Equals(new TintedColour { Red = 0, Green = 128, Blue = 255, Opacity = 0.5m }));
            Assert.False(colour.Equals(null));
        }

        [Fact]
        public void ToStringNamesTypeLevelsAndOpacityWithNameOnlyWhenSet()
        {
            var colour = new Colour { Name = "Sky", Red = 0, Green = 128, Blue = 255 };
            // Opacity was never set, so the default of 1 appears last.
            Assert.Equal("WelneLix.PalettePicker.Model.Colour(Sky,0,128,255,1)", colour.ToString());

            colour.Name = string.Empty;
            // An empty name is left out entirely rather than shown as an empty field.
            Assert.Equal("WelneLix.PalettePicker.Model.Colour(0,128,255,1)", colour.ToString());
        }

        [Fact]
        public void PaletteKeepsOrderAndNotesEveryEdit()
        {
            var red = new Colour { Red = 255, Green = 0, Blue = 0 };
            var blue = new Colour { Red = 0, Green = 0, Blue = 255 };
            var palette = new Palette();
            Assert.False(palette.IsChanged);

            palette.Add(red);
            palette.Add(blue);
            Assert.True(palette.IsChanged);
            Assert.Equal(new[] { red, blue }, palette);

            // NotChanged clears the flag, so each following edit can be checked on its own.
            palette.NotChanged();
            Assert.False(palette.IsChanged);
            palette.Remove(red);
            Assert.True(palette.IsChanged);

            palette.NotChanged();
            // After red is removed, blue sits at index 0, and replacing it through the indexer
            // must also set the flag.
            palette[0] = red;
            Assert.True(palette.IsChanged);

            palette.NotChanged();
            palette.Clear();
            Assert.True(palette.IsChanged);
        }
    }
}
