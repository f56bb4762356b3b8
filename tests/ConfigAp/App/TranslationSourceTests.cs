using System.Collections.Generic;
using System.Globalization;
using LanguageOperation;
using Xunit;

namespace Tests.ConfigAp.App
{
    public class TranslationSourceTests
    {
        /// <summary>
        /// MainWindow.Translate reads its texts here; the language switch sets CurrentCulture, which
        /// makes every binding to the source read again, and a culture with no texts of its own
        /// falls back to the neutral ones.
        /// </summary>
        [Fact]
        public void LanguageSwitchRefreshesAndKeepsTheTexts()
        {
            var source = TranslationSource.Instance;
            var changed = new List<string>();
            source.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            var german = new CultureInfo("de-DE");
            source.CurrentCulture = german;
            source.CurrentCulture = german;
            Assert.Equal(new List<string> { "" }, changed);
            Assert.Equal("No mouse is connected.", source["Message_NoDev"]);
            Assert.Null(source["Message_Unknown"]);
        }
    }
}
