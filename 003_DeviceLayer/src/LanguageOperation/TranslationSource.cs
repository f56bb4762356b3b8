/*
 * Singleton source of localized strings. The indexer looks up a key in the project resources for
 * CurrentCulture, and changing CurrentCulture tells listeners to read every value again.
 */
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using ConfigAp.Properties;
using System.Globalization;

namespace LanguageOperation
{
    public class TranslationSource : INotifyPropertyChanged
    {
        public static TranslationSource Instance { get; } = new TranslationSource();

        private readonly ResourceManager _resManager = Resources.ResourceManager;

        public string this[string key] => _resManager.GetString(key, _currentCulture);

        private CultureInfo _currentCulture;
        public CultureInfo CurrentCulture
        {
            get { return _currentCulture; }
            set
            {
                if (_currentCulture != value)
                {
                    _currentCulture = value;
                    var @event = PropertyChanged;
                    if (@event != null)
                    {
                        // An empty property name signals that all properties changed, indexer
                        // included, so every bound key is looked up again.
                        @event.Invoke(this, new PropertyChangedEventArgs(""));
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
    }
}
