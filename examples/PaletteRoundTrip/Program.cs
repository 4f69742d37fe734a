using System;
using System.IO;
using WelneLix.PalettePicker.Serialisation;
using WelneLix.PalettePicker.Serialisation.Results;

namespace PaletteRoundTrip
{
    /// <summary>
    /// Reads an XML palette file, prints its colours and errors, then writes it back as XML to
    /// standard output.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var serialiser = new XmlPaletteSerialiser();
            PaletteDeserialisationResult result;
            using (var input = File.OpenRead(args[0]))
            {
                result = serialiser.Deserialise(input);
            }

            foreach (var colour in result.Palette) { Console.WriteLine(colour); }
            foreach (var error in result.Errors) { Console.WriteLine(error); }

            using (var output = Console.OpenStandardOutput())
            {
                serialiser.Serialise(result.Palette, output);
            }
        }
    }
}
