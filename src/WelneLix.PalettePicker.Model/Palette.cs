using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace WelneLix.PalettePicker.Model
{
    /// <summary>
    /// An ordered collection of colours that notes whether it has been edited.
    /// </summary>
    public class Palette : ObservableCollection<Colour>
    {
        /// <summary>
        /// Gets whether colours have been added, removed, replaced or cleared since the palette
        /// was made or last marked unchanged.
        /// </summary>
        public bool IsChanged { get; private set; }

        /// <summary>
        /// Marks the palette as unchanged, e.g. once it has been loaded or saved.
        /// </summary>
        public void NotChanged()
        {
            IsChanged = false;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            IsChanged = true;
            base.OnCollectionChanged(e);
        }
    }
}
