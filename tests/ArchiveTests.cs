/*
 * Tests the receipt archive round trip. Issue fills manager.receipt with amounts derived from the
 * ID and appends it with saveUctenkaToArchive. loadAllReceipts then parses the archive back into
 * allReceipts and receiptsStrings. Other tests cover the offline and table side files, VAT derived
 * from rates on older lines, skipped broken lines and a missing archive.
 */
using System.IO;
using Xunit;

namespace EETTestClient2.Tests
{
    public class ArchiveTests : TestBase
    {
        private void Issue(int id, decimal baseStandard, string note, string fik)
        {
            // For id 2 with base 200.5, the low base is 20 and the low VAT is 3. The standard VAT
            // is 200.5 × 21 / 100 = 42.105. The total is 20 + 3 + 242.605 = 265.605.
            manager.receipt = new ReceiptStruct
            {
                ID = id,
                dateTime = "14.12.2026 10:0" + id + ":00",
                baseForAmountDPH_Low = 10m * id,
                DPHlow = 1.5m * id,
                baseForAmountDPH_Standard = baseStandard,
                DPHstandard = baseStandard * 21 / 100,
                wholeRoundedAmount = 10m * id + 1.5m * id + baseStandard * 121 / 100,
                note = note,
                FIK = fik,
                BKP = "bkp-" + id,
                PKP = "pkp-" + id
            };
            manager.saveUctenkaToArchive();
        }

        [Fact]
        public void ArchivedReceiptsComeBack()
        {
            Issue(1, 100m, "první", "fik-1");
            // The note holds a line break and a semicolon, and is expected back as "dva^řádky,
            // druhý". Each record stays on one semicolon-separated line. FIK "Offline" also sends
            // this receipt to the offline archive.
            Issue(2, 200.5m, "dva\r\nřádky; druhý", "Offline");
            Issue(3, 0m, "tři", "fik-3");

            manager.loadAllReceipts();

            Assert.Equal(3, manager.allReceipts.Count);
            Assert.Equal(3, manager.receiptsStrings.Length);
            var second = manager.allReceipts[1];
            Assert.Equal(2, second.ID);
            // Trim is used because parsed values may keep spaces from around the separators.
            Assert.Equal("14.12.2026 10:02:00", second.dateTime.Trim());
            Assert.Equal(20m, second.baseForAmountDPH_Low);
            Assert.Equal(3m, second.DPHlow);
            Assert.Equal(200.5m, second.baseForAmountDPH_Standard);
            Assert.Equal(42.105m, second.DPHstandard);
            Assert.Equal(265.605m, second.wholeRoundedAmount);
            Assert.Equal("dva^řádky, druhý", second.note.Trim());
            Assert.Equal(new[] { "Offline", "bkp-2", "pkp-2" }, new[] { second.FIK, second.BKP, second.PKP });

            var offline = File.ReadAllLines(manager.offlineReceiptsArchiveFileName);
            Assert.Single(offline);
            Assert.StartsWith("ID účtenky: 2 ;", offline[0]);
            // The receipts table gets one line per issued receipt, so three lines here.
            Assert.Equal(3, File.ReadAllLines(manager.reipsTableFileName).Length);
        }

        [Fact]
        public void OlderLineGetsVatFromRateAndBrokenLineIsSkipped()
        {
            // The first line is the older format, with VAT rates but no VAT amounts. The second
            // line has a non-numeric ID and is expected to be logged and skipped.
            File.WriteAllLines(manager.receiptsArchiveFileName, new[]
            {
                "ID účtenky: 9 ; Datum a čas: 1.3.2018 12:00:00 ; Celková zaokrouhlená tržba: 351 ; " +
                "Základ snížené DPH: 200 ; Snížená procentní sazba DPH: 15 ; Základ zakladní DPH: 100 ; " +
                "Základní procentní sazba DPH: 21 ; Poznámka: stará ; FIK: f ; BKP: b ; PKP: p",
                "ID účtenky: deset ; Poznámka: rozbitá"
            });

            manager.loadAllReceipts();

            var old = Assert.Single(manager.allReceipts);
            // 200 × 15 / 100 = 30 and 100 × 21 / 100 = 21.
            Assert.Equal(30m, old.DPHlow);
            Assert.Equal(21m, old.DPHstandard);
            Assert.Contains("Chyba při vypisování hodnot účtenek", Log());
        }

        [Fact]
        public void MissingArchiveShowsErrorAndEmptyList()
        {
            // This stale entry proves the list is cleared even when loading fails.
            manager.allReceipts.Add(new ReceiptStruct());

            var captions = Dialogs(manager.loadAllReceipts);

            Assert.Equal(new[] { "Chyba načítání uložených účtenek." }, captions);
            Assert.Empty(manager.allReceipts);
        }
    }
}
