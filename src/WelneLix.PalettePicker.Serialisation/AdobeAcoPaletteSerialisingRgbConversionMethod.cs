/*
 * Defines two selectable RGB conversion options for ACO palette serialisation.
 */
namespace WelneLix.PalettePicker.Serialisation
{
    public enum AdobeAcoPaletteSerialisingRgbConversionMethod
    {
        MultiplyBy256,
        WriteByteTwice
    }
}
