using System.IO;
using WelneLix.PalettePicker.Model;

namespace WelneLix.PalettePicker.Serialisation
{
    /// <summary>
    /// Serialises colour palettes
    /// </summary>
    public interface IPaletteSerialiser
    {
        /// <summary>
        /// Serialises a colour palette to a given output stream
        /// </summary>
        /// <param name="palette">Palette to serialise</param>
        /// <param name="output">Output stream to which to serialise</param>
        void Serialise(Palette palette, Stream output);
    }
}
