using System.IO;
using WelneLix.PalettePicker.Serialisation.Results;

namespace WelneLix.PalettePicker.Serialisation
{
    public interface IPaletteDeserialiser
    {
        /// <summary>
        /// Deserialises a palette from the given input stream
        /// </summary>
        /// <param name="input">Stream from which to read serialised palette</param>
        /// <returns>Deserialised palette and any errors encountered</returns>
        PaletteDeserialisationResult Deserialise(Stream input);
    }
}
