/*
 * Tests how the last receipt number is kept: an XML round trip, and a fallback to the TXT file in
 * test mode. When both files are unreadable, the number resets to zero and both files are
 * rewritten. An unwritable TXT file gets its path named in the log.
 */
using System.IO;
using Xunit;

namespace EETTestClient2.Tests
{
    public class LastReceiptTests : TestBase
    {
        [Fact]
        public void SavedNumberIsReadBackFromXml()
        {
            manager.receipt.ID = 7;
            manager.saveLastReceiptToXML();

            var loaded = new SettingsManager();
            loaded.loadLastReceiptFromXML();

            Assert.Equal(7, loaded.receipt.ID);
        }

        [Fact]
        public void MissingXmlInTestModeFallsBackToTxtAndRewritesXml()
        {
            File.WriteAllText(manager.lastReceiptTXTFileName, "5");
            manager.smallSettings.useTestConfig = true;

            // In test mode, a missing XML file with a readable TXT file shows no dialog. The
            // second manager below proves that the XML file was rewritten with 5.
            Assert.Empty(Dialogs(manager.loadLastReceiptFromXML));

            Assert.Equal(5, manager.receipt.ID);
            var loaded = new SettingsManager();
            loaded.loadLastReceiptFromXML();
            Assert.Equal(5, loaded.receipt.ID);
        }

        [Fact]
        public void UnreadableXmlAndTxtRestartAtZero()
        {
            // The XML is truncated and the TXT file is not a number. The test expects both dialogs
            // in this order, then 0 written to both files.
            File.WriteAllText(manager.lastReceiptFileName, "<ReceiptStruct><ID>9");
            File.WriteAllText(manager.lastReceiptTXTFileName, "devět");

            var captions = Dialogs(manager.loadLastReceiptFromXML);

            Assert.Equal(new[] { "Chyba načítání čísla posl. účtenky", "Chyba načítání čísla účtenky" }, captions);
            Assert.Equal(0, manager.receipt.ID);
            Assert.Equal("0", File.ReadAllText(manager.lastReceiptTXTFileName));
            Assert.Contains("<ID>0</ID>", File.ReadAllText(manager.lastReceiptFileName));
        }

        [Fact]
        public void UnwritableTxtNamesTheFileInTheLog()
        {
            // A directory in place of the file makes the write fail. The log is expected to quote
            // the relative path.
            Directory.CreateDirectory(manager.lastReceiptTXTFileName);

            var captions = Dialogs(manager.saveLastReceiptToTXT);

            Assert.Equal(new[] { "Chyba ukládání čísla účtenky" }, captions);
            Assert.Contains("'Data\\LastReceiptID.txt'", Log());
        }
    }
}
