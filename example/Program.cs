/*
 * Main runs one receipt cycle through SettingsManager. On the first run, when the settings file
 * does not exist yet, it saves settings taken from the first two arguments and a last receipt with
 * ID 0. It then reloads the settings and the last receipt and issues a new receipt with the next
 * ID. The new receipt is saved, archived, sent, logged, and finally the whole archive is printed.
 */
using System;
using System.IO;


namespace EETTestClient2
{
    // Příklad: dělá to, co kolem SettingsManager dělá volající program.
    // Argumenty: adresa serveru, DIČ, základ částky, poznámka
    class Program
    {
        static void Main(string[] args)
        {
            SettingsManager manager = new SettingsManager();

            // složku Data na Windows vytváří instalátor
            Directory.CreateDirectory("Data");
            manager.loadSmallSettings();

            // první spuštění: co udělá formulář Nastavení
            if (!File.Exists(manager.settingsFileName))
            {
                manager.settings.pathToPhpServerForShowReceipt = args[0];
                manager.settings.DIC = args[1];
                manager.saveSettings();
                // Storing ID 0 makes the first issued receipt get ID 1.
                manager.receipt.ID = 0;
                manager.saveLastReceiptToXML();
                manager.saveLastReceiptToTXT();
            }

            // start programu
            manager.loadSettings();
            manager.loadLastReceiptFromXML();

            // vydání jedné účtenky
            ReceiptStruct newReceipt = new ReceiptStruct();
            newReceipt.ID = manager.receipt.ID + 1;
            newReceipt.dateTime = DateTime.Now.ToString();
            // Convert.ToDecimal parses with the current culture. If fewer than four arguments are
            // given, the args indexing throws IndexOutOfRangeException.
            newReceipt.baseForAmountDPH_Standard = Convert.ToDecimal(args[2]);
            // For example, a base of 1000 at a rate of 21 gives 210.
            newReceipt.DPHstandard = newReceipt.baseForAmountDPH_Standard * manager.settings.DPHstandard_Sazba / 100;
            // Math.Round on a decimal rounds midpoints to even, so 1210.5 becomes 1210.
            newReceipt.wholeRoundedAmount = Math.Round(newReceipt.baseForAmountDPH_Standard + newReceipt.DPHstandard);
            newReceipt.note = args[3];
            newReceipt.FIK = "Offline"; // tento kód nevolá EET server
            manager.receipt = newReceipt;
            manager.saveLastReceiptToXML();
            manager.saveLastReceiptToTXT();
            manager.saveUctenkaToArchive();
            manager.sendReceiptToPhpServer("ID" + newReceipt.ID + "-celkem-" + newReceipt.wholeRoundedAmount);
            manager.saveTextToLogfile("Vydána účtenka " + newReceipt.ID);

            // výpis všech účtenek z archivu
            manager.loadAllReceipts();
            foreach (ReceiptStruct r in manager.allReceipts)
            {
                // The tax column adds all three rates, but this program sets only DPHstandard.
                Console.WriteLine(r.ID + " | " + r.dateTime.Trim() + " | " + r.wholeRoundedAmount + " | "
                    + (r.DPHlow + r.DPHlow2 + r.DPHstandard) + " | " + r.note.Trim() + " | " + r.FIK);
            }
        }
    }
}
