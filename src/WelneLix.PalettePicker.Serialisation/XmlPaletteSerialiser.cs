/*
 * Converts palettes to and from indented UTF-8 XML under one fixed namespace. Each colour becomes
 * a colour element holding name, r, g, b and opacity children, with opacity stored as a
 * whole-number percentage. Deserialise reads back exactly these names, so the two methods must
 * change together. Deserialise records no errors.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using WelneLix.PalettePicker.Model;
using WelneLix.PalettePicker.Serialisation.Results;

namespace WelneLix.PalettePicker.Serialisation
{
    public class XmlPaletteSerialiser : IPaletteSerialiser, IPaletteDeserialiser
    {
        private readonly XNamespace _ns = "http://palettepicker.example/xmlschema/colourchooser/palette/1";

        public void Serialise(Palette palette, Stream output)
        {
            XDocument document = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement(_ns + "palette",
                    from x in palette
                    select new XElement(_ns + "colour",
                        new XElement(_ns + "name", x.Name),
                        new XElement(_ns + "r", x.Red),
                        new XElement(_ns + "g", x.Green),
                        new XElement(_ns + "b", x.Blue),
                        new XElement(_ns + "opacity", Convert.ToInt32(x.Opacity * 100))
                    )
                )
            );

            // The writer is flushed but not disposed, so the caller's stream stays open.
            XmlTextWriter textWriter = new XmlTextWriter(output, Encoding.UTF8);
            textWriter.Formatting = Formatting.Indented;
            document.WriteTo(textWriter);
            textWriter.Flush();
        }

        public PaletteDeserialisationResult Deserialise(Stream input)
        {
            var document = XDocument.Load(XmlReader.Create(input));
            var palette = new Palette();

            // Only colour elements in the namespace directly under the root are read. Any others
            // are skipped.
            foreach (XElement current in document.Root.Elements(_ns + "colour"))
            {
                // A missing child makes Element return null and this line throw, so malformed
                // input ends in an exception, not a result error.
                string name = current.Element(_ns + "name").Value;
                int r = int.Parse(current.Element(_ns + "r").Value);
                int g = int.Parse(current.Element(_ns + "g").Value);
                int b = int.Parse(current.Element(_ns + "b").Value);
                // Reverses the percentage scaling: 50 becomes 0.5.
                decimal opacity = decimal.Parse(current.Element(_ns + "opacity").Value) / 100M;
                palette.Add(new Colour { Red = r, Green = g, Blue = b, Opacity = opacity, Name = name});
            }

            palette.NotChanged();

            var result = new PaletteDeserialisationResult();
            result.SetPalette(palette);
            return result;
        }
    }
}
