/*
 * Tests the XML palette serialiser in both directions, along with the result object it returns.
 * Output is parsed back with LINQ to XML and reduced to name=value strings for each colour. Input
 * is built by wrapping colour fragments in a namespaced palette root.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using WelneLix.PalettePicker.Model;
using WelneLix.PalettePicker.Serialisation;
using WelneLix.PalettePicker.Serialisation.Results;
using Xunit;

namespace WelneLix.PalettePicker.Tests
{
    public class SerialisationTests
    {
        private const string Ns = "http://palettepicker.example/xmlschema/colourchooser/palette/1";

        /// <summary>
        /// Wraps the given colour elements in a palette root whose default namespace is Ns, so
        /// unprefixed children inherit it.
        /// </summary>
        private static Stream Xml(string colours)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes($"<palette xmlns=\"{Ns}\">{colours}</palette>"));
        }

        [Fact]
        public void SerialiseWritesOneNamespacedColourElementEachAndLeavesStreamOpen()
        {
            var palette = new Palette
            {
                new Colour { Name = "Sky", Red = 0, Green = 128, Blue = 255, Opacity = 0.75m },
                new Colour { Name = "Ink", Red = 10, Green = 20, Blue = 30 }
            };
            var output = new MemoryStream();

            new XmlPaletteSerialiser().Serialise(palette, output);

            // The stream still being readable means the serialiser did not dispose the caller's
            // stream.
            Assert.True(output.CanRead);
            output.Position = 0;
            XNamespace ns = Ns;
            var colours = XDocument.Load(output).Root.Elements(ns + "colour")
                .Select(c => string.Join(",", c.Elements().Select(e => e.Name.LocalName + "=" + e.Value)));
            // Opacity is written as a whole percentage: 0.75m becomes 75, and the default of 1
            // becomes 100.
            Assert.Equal(new[] { "name=Sky,r=0,g=128,b=255,opacity=75", "name=Ink,r=10,g=20,b=30,opacity=100" }, colours);
        }

        [Fact]
        public void DeserialiseReadsNamespacedColoursIntoAnUnchangedPaletteOfItsOwnResult()
        {
            var serialiser = new XmlPaletteSerialiser();
            // The second colour resets its namespace to none, so it must be skipped rather than
            // read as Stray.
            var first = serialiser.Deserialise(Xml(
                "<colour><name>Sky</name><r>0</r><g>128</g><b>255</b><opacity>75</opacity></colour>" +
                "<colour xmlns=\"\"><name>Stray</name><r>1</r><g>2</g><b>3</b><opacity>4</opacity></colour>"));
            first.AddError("first only");
            var second = serialiser.Deserialise(Xml(
                "<colour><name>Ink</name><r>10</r><g>20</g><b>30</b><opacity>100</opacity></colour>"));

            var sky = Assert.Single(first.Palette);
            Assert.Equal("Sky", sky.Name);
            Assert.Equal(new Colour { Red = 0, Green = 128, Blue = 255, Opacity = 0.75m }, sky);
            // Loading adds colours, yet the returned palette reports no changes.
            Assert.False(first.Palette.IsChanged);
            Assert.Equal("Ink", Assert.Single(second.Palette).Name);
            // The error added to the first result must not leak into this separate call's result.
            Assert.Empty(second.Errors);
        }

        [Fact]
        public void ResultKeepsErrorsInOrderAndHoldsThePaletteSet()
        {
            var result = new PaletteDeserialisationResult();
            var palette = new Palette();
            result.AddError("first");
            result.AddError("second");
            result.SetPalette(palette);

            Assert.Equal(new[] { "first", "second" }, result.Errors);
            Assert.Same(palette, result.Palette);
        }
    }
}
