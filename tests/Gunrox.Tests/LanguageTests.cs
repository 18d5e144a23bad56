/*
 * Tests translation through Program after loading the game data. Switching languages changes what
 * Translate returns, a lowercase name still matches, and an unknown language resets to the first.
 */
using Xunit;

namespace Gunrox.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void TranslatesIntoTheChosenLanguage()
        {
            Stub.Load();
            Program.SetLang("English");
            Assert.Equal("Colt", Program.Translate("stuff.weapon.colt"));

            // Lowercase "russian" is matched, and GetLang returns the stored spelling.
            Program.SetLang("russian");
            Assert.Equal("Russian", Program.GetLang());
            Assert.Equal(Program.ACTIVELANG, Program.Config.LANGUAGE);
            Assert.Equal("Кольт", Program.Translate("stuff.weapon.colt"));
            // A key with no entry comes back unchanged.
            Assert.Equal("stuff.weapon.laser", Program.Translate("stuff.weapon.laser"));
        }

        [Fact]
        public void UnknownLanguageFallsBackToTheFirst()
        {
            Stub.Load();
            Program.SetLang("Russian");
            Program.SetLang("Klingon");
            Assert.Equal(0, Program.Config.LANGUAGE);
            Assert.Equal(Program.Language[0].description, Program.GetLang());
        }
    }
}
