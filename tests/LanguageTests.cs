/*
 * Initialises Chinese, then checks that a known key returns its LanguageInfo text and that an
 * unknown key comes back unchanged as its own value.
 */
using Modules.Communal.MultiLanguage;
using Xunit;

namespace Solnoria.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void DisplayNameKeyReadsItsLanguageInfoText()
        {
            LanguageOption.Init(LanguageType.Chinese);
            Assert.Equal(LanguageType.Chinese, LanguageOption.CurrentLanguage);
            Assert.Equal(LanguageInfo.Menu_File_NewProject, LanguageOption.GetValueBykey("Menu_File_NewProject"));
            Assert.Equal("NoSuchText", LanguageOption.GetValueBykey("NoSuchText"));
        }
    }
}
