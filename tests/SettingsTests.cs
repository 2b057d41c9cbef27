/*
 * Tests the small settings and the main settings. It covers the test-mode flag round trip and a
 * broken small-settings file. An older main file is expected to be upgraded with defaults and
 * written back. An explicit platceDPH false must be kept, and a missing file gives a dialog and
 * names the file in the log.
 */
using System.IO;
using Xunit;

namespace EETTestClient2.Tests
{
    public class SettingsTests : TestBase
    {
        [Fact]
        public void SmallSettingsKeepTestModeFlag()
        {
            manager.smallSettings.useTestConfig = true;
            manager.saveSmallSettings();

            var loaded = new SettingsManager();
            loaded.loadSmallSettings();

            Assert.True(loaded.smallSettings.useTestConfig);
        }

        [Fact]
        public void BrokenSmallSettingsShowErrorAndLeaveFlagFalse()
        {
            // The XML is truncated, so loading fails with one dialog and the flag keeps its
            // default of false.
            File.WriteAllText("Data\\SmallSettings.xml", "<SmallSettingsStruct><useTestConfig>true");

            var captions = Dialogs(manager.loadSmallSettings);

            Assert.Equal(new[] { "Chyba načítání vedlejšího nastavení" }, captions);
            Assert.False(manager.smallSettings.useTestConfig);
        }

        [Fact]
        public void OlderSettingsFileGetsDefaultsAndIsRewritten()
        {
            // This older file has no rate elements and no platceDPH element. It also has a font
            // size below the expected minimum.
            File.WriteAllText(manager.settingsFileName,
                "<SettingsStruct><pouziteZbozi>true</pouziteZbozi><DPHlow>true</DPHlow>" +
                "<printFontSize>4</printFontSize><DIC>CZ12345678</DIC></SettingsStruct>");

            Assert.Empty(Dialogs(manager.loadSettings));

            var s = manager.settings;
            Assert.Equal(new[] { 15, 10, 21 }, new[] { s.DPHlow_Sazba, s.DPHlow2_Sazba, s.DPHstandard_Sazba });
            Assert.True(s.platceDPH);
            Assert.True(s.DPHfree);
            Assert.Equal(6, s.printFontSize);
            Assert.Equal(150, s.maxWidthOfPrintedString);
            Assert.False(string.IsNullOrEmpty(s.windowsCaption));
            Assert.NotNull(s.eetUrl);
            Assert.NotNull(s.pathToPhpServerForShowReceipt);

            // A fresh manager reads back an equal struct. That shows the defaults were saved, and
            // that the small settings file was created too.
            var reloaded = new SettingsManager();
            reloaded.loadSettings();
            Assert.Equal(manager.settings, reloaded.settings);
            Assert.Equal("CZ12345678", reloaded.settings.DIC);
            Assert.True(File.Exists("Data\\SmallSettings.xml"));
        }

        [Fact]
        public void NewerSettingsFileKeepsPlatceDPHFalse()
        {
            // platceDPH is present here, so the default of true applies only when the element is
            // absent.
            File.WriteAllText(manager.settingsFileName,
                "<SettingsStruct><DPHlow>true</DPHlow><platceDPH>false</platceDPH></SettingsStruct>");

            manager.loadSettings();

            Assert.False(manager.settings.platceDPH);
        }

        [Fact]
        public void MissingSettingsFileShowsErrorAndLogs()
        {
            // The fresh temp folder has no settings file.
            var captions = Dialogs(manager.loadSettings);

            Assert.Equal(new[] { "Chyba načítání hlavního nastavení" }, captions);
            Assert.Contains(manager.settingsFileName, Log());
        }
    }
}
