/*
 * Collects the outcome of deserialising a palette: the palette passed to SetPalette, which stays
 * null until then, and the error messages added through AddError.
 */
using System.Collections.Generic;
using WelneLix.PalettePicker.Model;

namespace WelneLix.PalettePicker.Serialisation.Results
{
    public class PaletteDeserialisationResult
    {
        private readonly List<string> _errors = new List<string>();

        public Palette Palette { get; private set; }

        /// <summary>
        /// Hands out the underlying list without copying, so errors added later still show through.
        /// </summary>
        public IEnumerable<string> Errors
            => _errors;

        public void AddError(string message)
        {
            _errors.Add(message);
        }

        public void SetPalette(Palette palette)
        {
            Palette = palette;
        }
    }
}
