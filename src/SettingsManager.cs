using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Management;
using EETLibrary;


namespace EETTestClient2
{
    public class SettingsManager
    {

        // Nějaké názvy souborů
        public string settingsFileName = "Data\\Settings.xml";
        public string receiptsArchiveFileName = "Data\\ReceiptsArchive.txt";
        public string offlineReceiptsArchiveFileName = "Data\\OfflineReceiptsArchive.txt";
        public string lastReceiptFileName = "Data\\LastReceipt.xml";
        public string lastReceiptTXTFileName = "Data\\LastReceiptID.txt";
        public string reipsTableFileName = "Data\\ReceiptsTable.csv";


        //---------------------------------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------------------------------
        // Třídy pro XML serializace
        private XmlSerializer myXMLSerializer = new XmlSerializer(typeof(SettingsStruct));
        private XmlSerializer myXMLSerializer_Small = new XmlSerializer(typeof(SmallSettingsStruct));
        private XmlSerializer myXMLSerializer_Receipt = new XmlSerializer(typeof(ReceiptStruct));

        public SettingsStruct settings;
        public ReceiptStruct receipt;
        public List<ReceiptStruct> allReceipts = new List<ReceiptStruct>();
        public string[] receiptsStrings = null;

        public SmallSettingsStruct smallSettings;


        //---------------------------------------------------------------------------------------
        // Uložení malého nastavení do XML souboru
        public void saveSmallSettings()
        {
            string tFileName = "Data\\SmallSettings.xml";
            try
            {
                System.IO.TextWriter tWriter = new System.IO.StreamWriter(tFileName);
                myXMLSerializer_Small.Serialize(tWriter, smallSettings);
                tWriter.Close();
            }
            catch (Exception e)
            {
                String strMessage = "Nepodařilo se uložit soubor s nastavením, zda se používá jen testovací režim: " + tFileName + ".  Cybové hlášení: " + e.Message;
                MessageBox.Show(strMessage, "Chyba ukládání vedlejšího nastavení", MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveTextToLogfile(strMessage);
            }
        }

        //---------------------------------------------------------------------------------------
        // Načtení vedlejšího nastavení do proměnné SmallSettingsStruct z XML souboru
        public void loadSmallSettings()
        {
            string tFileName = "Data\\SmallSettings.xml";
            try
            {
                // na začátku se nastaví, že se nepoužívá testovací režim
                smallSettings.useTestConfig = false;

                // pokud existuje soubor, tak se pokusím o jeho načtení do datové struktury smallSettings
                if (File.Exists(tFileName))
                {
                    using (FileStream tReader = new FileStream(tFileName, FileMode.Open))
                    {
                        smallSettings = (SmallSettingsStruct)myXMLSerializer_Small.Deserialize(tReader);
                    }
                }
            }
            catch (Exception e)
            {
                String strMessage = "Nepodařilo se načíst soubor s vedlejším nastavením, zda se používá jen testovací režim: " + tFileName + ".  Cybové hlášení: " + e.Message;
                MessageBox.Show(strMessage, "Chyba načítání vedlejšího nastavení", MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveTextToLogfile(strMessage);
            }
        }


        //---------------------------------------------------------------------------------------
        // Uložení nastavení do XML souboru
        public void saveSettings()
        {

            // Used-goods sales need the VAT-free amount, so that flag is forced on whenever
            // pouziteZbozi is set.
            if (settings.pouziteZbozi) // pokud se používá použité zboží, nastaví se i částka nepodléhající DPH
            {
                settings.DPHfree = true;
            }

            // Unlike the other save methods, this one has no try/catch, so I/O errors go to the
            // caller. That includes calls made from loadSettings, whose catch then reports them as
            // a load failure.
            System.IO.TextWriter tWriter = new System.IO.StreamWriter(settingsFileName);
            myXMLSerializer.Serialize(tWriter, settings);
            tWriter.Close();
            return;
        }


        //---------------------------------------------------------------------------------------
        // Načtení nastavení do proměnné SettingsStruct z XML souboru
        public void loadSettings()
        {
            try
            {
                if (File.Exists(settingsFileName))
                {
                    using (FileStream tReader = new FileStream(settingsFileName, FileMode.Open))
                    {
                        settings = (SettingsStruct)myXMLSerializer.Deserialize(tReader);
                    }

                    // volání funkce, která při načtení nastavení z XML souboru, který je z předešlé verze EET kasy
                    // nastaví nové proměnné, které ve starším XML souboru nejsou
                    checkSettingsFromOlderVersion();

                    // kontrola, jestli nejsou proměnné nulové a nastavení jejich výchozích hodnot 
                    if (settings.maxWidthOfPrintedString < 150)
                    {
                        settings.maxWidthOfPrintedString = 150;
                    }
                    if (settings.printFontSize == 0)
                    {
                        settings.printFontSize = 9;
                    }
                    if (settings.printFontSize < 6)
                    {
                        settings.printFontSize = 6;
                    }
                    if (settings.leftMargin < 0)
                    {
                        settings.leftMargin = 0;
                    }
                    if (settings.eetUrl == null)
                    {
                        settings.eetUrl = "https://prod.eet.cz:443/eet/services/EETServiceSOAP/v3";
                    }
                    if (settings.SMTPport <= 0)
                    {
                        settings.SMTPport = 25;
                    }
                    if (settings.pathToPhpServerForShowReceipt == null)
                    {
                        settings.pathToPhpServerForShowReceipt = "http://receipts.example/save_receipt.php";
                    }
                    // A stored rate of 0 is treated as unset and is replaced, so a rate of 0
                    // cannot be kept in the settings.
                    if (settings.DPHlow_Sazba == 0)
                    {
                        settings.DPHlow_Sazba = 15;
                    }
                    if (settings.DPHlow2_Sazba == 0)
                    {
                        settings.DPHlow2_Sazba = 10;
                    }
                    if (settings.DPHstandard_Sazba == 0)
                    {
                        settings.DPHstandard_Sazba = 21;
                    }
                    if (settings.windowsCaption == null || settings.windowsCaption == "")
                    {
                        settings.windowsCaption = "SyveZa - EET klient";
                    }
                    // nastavení se hned uloží, aby XML soubor obsahoval i nově doplněné hodnoty
                    saveSettings();

                    // Pokud jsou z nějakého důvodu malé nastavení prázdné, tak se uloží do XML
                    saveSmallSettings();
                }
                else
                {
                    // pokud soubor s pro hlavní nastavení programu neexistuje, pak se zobrazí chybové hlášení
                    String strMessage = "Soubor s hlavním nastavením: " + settingsFileName + " neexistuje.  Cybové hlášení: ";
                    MessageBox.Show(strMessage, "Chyba načítání hlavního nastavení", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    saveTextToLogfile(strMessage);
                }
            }
            catch (Exception e)
            {
                String strMessage = "Nepodařilo se načíst hlavní soubor s nastavením: " + settingsFileName + ".  Cybové hlášení: " + e.Message;
                MessageBox.Show(strMessage, "Chyba načítání hlavního nastavení", MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveTextToLogfile(strMessage);
            }
            return;
        }



        //---------------------------------------------------------------------------------------
        // Načtení pořadového čísla účtenky do proměnné receiptStruct z TXT souboru
        public void loadLastReceiptFromTXT()
        {
            try
            {
                string tStr = System.IO.File.ReadAllText(lastReceiptTXTFileName);
                receipt.ID = Convert.ToInt32(tStr);
            }
            catch (Exception e)
            {
                // In test mode the error dialog and log entry are skipped, but the counter is
                // still reset and saved.
                if (!smallSettings.useTestConfig) // Pokud se nepoužívá testovací mód, 
                {
                    String strMessage = "Nepodařilo se načíst záložní textový soubor s číslem poslední účtenky: '" + lastReceiptTXTFileName + "'.Číslování začne od 1.Pokud chcete začít od jiného čísla, nastavte číslo poslední účtenky ve formuláři Nastavení(záložka Archiv). .  Cybové hlášení: " + e.Message;
                    MessageBox.Show(strMessage, "Chyba načítání čísla účtenky", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    saveTextToLogfile(strMessage);
                }

                // When the backup text file cannot be read, numbering restarts from 0, and that
                // value is written back so the next start reads it without error.
                receipt.ID = 0;
                saveLastReceiptToTXT();
            }
        }


        //---------------------------------------------------------------------------------------
        // Načtení posledního čísla účtenky receiptStruct z XML souboru
        public void loadLastReceiptFromXML()
        {
            FileStream tReader = null;
            try
            {
                tReader = new FileStream(lastReceiptFileName, FileMode.Open);
                receipt = (ReceiptStruct)myXMLSerializer_Receipt.Deserialize(tReader);
                tReader.Close();
            }
            catch (Exception e)
            {

                if (!smallSettings.useTestConfig) // Pokud se nepoužívá testovací mód, 
                {
                    String strMessage = "Nepodařilo se načíst soubor s číslem poslední účtenky: '" + lastReceiptFileName + "'. Program se pokusí načíst pořadové číslo ze záložního textového souboru '" + lastReceiptTXTFileName + "'. Pro jistou překontrolujte zda načtené pořadové číslo souhlasí a popřípadě ho upravte ve formuláři Nastavení (záložka Archiv). " + e.Message;
                    MessageBox.Show(strMessage, "Chyba načítání čísla posl. účtenky", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    saveTextToLogfile(strMessage);
                }


                // The stream is closed here because an exception during Deserialize skips the
                // Close in the try block.
                if (tReader != null)
                    tReader.Close();

                // The ID is reset before the fallback, so a failed XML read never leaves a
                // half-loaded number. The text file is then the source, and the XML file is
                // rewritten from it.
                receipt.ID = 0;
                loadLastReceiptFromTXT();
                saveLastReceiptToXML();
            }
        }

        //---------------------------------------------------------------------------------------
        // Uložení posledního čísla účtenky z proměnné receiptStruct do textového souboru
        public void saveLastReceiptToTXT()
        {
            try
            {
                System.IO.File.WriteAllText(lastReceiptTXTFileName, receipt.ID.ToString());
            }
            catch (Exception e)
            {
                String strMessage = "Nepodařilo se uložit soubor s číslem poslední účtenky do TXT souboru: '" + lastReceiptTXTFileName + "'. " + e.Message;
                MessageBox.Show(strMessage, "Chyba ukládání čísla účtenky", MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveTextToLogfile(strMessage);
            }
        }

        //---------------------------------------------------------------------------------------
        // Uložení posledního čísla účtenky z proměnné receiptStruct do souboru XML
        public void saveLastReceiptToXML()
        {
            try
            {
                System.IO.TextWriter tWriter = new System.IO.StreamWriter(lastReceiptFileName);
                myXMLSerializer_Receipt.Serialize(tWriter, receipt);
                tWriter.Close();
            }
            catch (Exception e)
            {
                String strMessage = "Nepodařilo se uložit soubor s číslem poslední účtenky do XML souboru: '" + lastReceiptFileName + "'.  " + e.Message;
                MessageBox.Show(strMessage, "Chyba ukládání čísla účtenky", MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveTextToLogfile(strMessage);
            }
        }


        //---------------------------------------------------------------------------------------
        // Uložení informací o vydaných účtenkách z proměnné receiptStruct do souboru s archivem účtenek
        public void saveUctenkaToArchive()
        {
            // Receipt fields are separated by ';' and loadAllReceipts splits each line on ';', so
            // line breaks become '^' and semicolons become ',' to keep one receipt on one line
            // with no stray field breaks.
            String tStr = "Poznámka: " + receipt.note.Replace('\n', '^').Replace('\r', '^').Replace(';', ',') + " ; ";
            // A CRLF note gives "^^" and a lone CR or LF gives "^". Collapsing "^^^" first and
            // then "^^" turns one line break into a single '^'. For example "a\r\nb" becomes
            // "a^^b" and then "a^b".
            tStr = tStr.Replace("^^^", "^").Replace("^^", "^"); // převedu trojité i dvojité ^ na jednoduché, pokud je poznámka víceřádková, tak toto jsou záznamy o přechodu na nový řádek

            String strToSave;
            // Each field is a "label: value" pair, and loadAllReceipts finds the values by these
            // label texts. A label changed here is no longer found when the archive is read back.
            // The dateTime and note values are kept with their spaces, and the other values lose
            // all spaces on reading.
            strToSave = "ID účtenky: " + receipt.ID +
                 " ; Datum a čas: " + receipt.dateTime +
                 " ; Celková zaokrouhlená tržba: " + receipt.wholeRoundedAmount +
                 " ; čáskta nepodl. DPH: " + receipt.baseForAmountDPH_Free +
                 " ; Základ snížené DPH: " + receipt.baseForAmountDPH_Low +
                 " ; Základ druhé snížené DPH: " + receipt.baseForAmountDPH_Low2 +
                 " ; Základ zakladní DPH: " + receipt.baseForAmountDPH_Standard +
                 " ; Cena použitého zboží zakladní DPH: " + receipt.usedWareAmountDPH_Standard +
                 " ; Snížená DPH: " + receipt.DPHlow +
                 " ; Druhá snížená DPH: " + receipt.DPHlow2 +
                 " ; Základní DPH: " + receipt.DPHstandard + " ; " +
                 tStr + "FIK: " + receipt.FIK + " ; " +
                 "BKP: " + receipt.BKP + " ; " +
                 "PKP: " + receipt.PKP +
                 System.Environment.NewLine;

            // příjmy do ReceiptsArchive.txt
            File.AppendAllText(receiptsArchiveFileName, strToSave, Encoding.UTF8);


            // uložení účtenek, které byly vydány offline
            if (receipt.FIK == "Offline")
                File.AppendAllText(offlineReceiptsArchiveFileName, strToSave);


            // tisk do ReceiptsTable.csv
            strToSave = receipt.ID.ToString() + ";" +
                receipt.dateTime + ";" +
                receipt.wholeRoundedAmount + ";" +
                receipt.baseForAmountDPH_Free + " ; " +
                receipt.baseForAmountDPH_Low + " ; " +
                receipt.baseForAmountDPH_Low2 + " ; " +
                receipt.baseForAmountDPH_Standard + " ; " +
                receipt.DPHlow + " ; " +
                receipt.DPHlow2 + " ; " +
                receipt.DPHstandard + " ; " +
                receipt.note.Replace('\n', '^').Replace('\r', '^').Replace("^^^", "^").Replace("^^", "^").Replace(";", ",") + " ; " +
                receipt.FIK + " ; " +
                receipt.BKP + " ; " +
                receipt.PKP + " ; " +
                receipt.usedWareAmountDPH_Standard +
                System.Environment.NewLine;

            File.AppendAllText(reipsTableFileName, strToSave, Encoding.UTF8);
            return;

        }

        //---------------------------------------------------------------------------------------
        // Odeslání účtenky na PHP server
        public void sendReceiptToPhpServer(string receiptText)
        {
            try
            {

                // The DIC and the receipt text go URL-encoded into the query string, and the POST
                // body is empty.
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(settings.pathToPhpServerForShowReceipt + "?DIC=" + System.Net.WebUtility.UrlEncode(settings.DIC) + "&receipt=" + System.Net.WebUtility.UrlEncode(receiptText)); //  Základ

                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.ContentLength = 0;
                // The timeout is in milliseconds: 15000 = 15 s.
                webRequest.Timeout = 15000;  // Timeout 15 sec
                string webString;
                using (System.Net.WebResponse webResponse = webRequest.GetResponse())
                {
                    System.IO.Stream webStream = webResponse.GetResponseStream();
                    System.IO.StreamReader webReader = new System.IO.StreamReader(webStream);
                    webString = webReader.ReadToEnd();
                    webReader.Close();
                    webStream.Close();
                }
                // Only an exact "OK" body counts as success. Any other reply, including "OK"
                // followed by a newline, shows an error.
                if (webString != "OK")
                {
                    string webInfo = "Nepodařilo se uložit účtenku na www server, který shromažďuje účtenky pro jejich prohlížení zákazníky." +
                    "Zkontrolujte připojení k internetu a spusťte program znovu. ";
                    MessageBox.Show(webInfo, "Chyba ukládání účtenky na www server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    saveTextToLogfile(webInfo);
                }
            }
            catch (Exception e)
            {
                String strMessage = "Selhalo připojení k serveru, který shromažďuje účtenky pro jejich prohlížení zákazníky. Zkontrolujte připojení k internetu a spusťte program znovu. " + e.Message;
                MessageBox.Show(strMessage, "Chyba ukládání účtenky na www server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveTextToLogfile(strMessage);
            }
        }

        //---------------------------------------------------------------------------------------
        // Funkce, která provede načtení účtenek z archivu do listu Účtenky
        public void loadAllReceipts()
        {
            // The list and the raw lines are reset before any early return, so callers see empty
            // data rather than stale data when the archive is missing or unreadable.
            allReceipts.Clear();
            receiptsStrings = null;

            // kontrola, jestli soubor s účtenkami existuje, pokud ne pak se vypíše chybové hlášení a nic se už nepovede vypsat
            if (!System.IO.File.Exists(receiptsArchiveFileName))
            {
                MessageBox.Show("Souboru s uloženými účtenkami '" + receiptsArchiveFileName + "' nenalezen. Pokud soubor ReceiptsArchive.txt neexistuje, můžete ho vytvořit vydáním účtenky.", "Chyba načítání uložených účtenek.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            try
            {
                receiptsStrings = System.IO.File.ReadAllLines(receiptsArchiveFileName); // načítá všechny řádky do pole stringů
            }
            catch (Exception e)
            {
                String strMessage = "Přístup k souboru s uloženými účtenkami '" + receiptsArchiveFileName + "' odepřen. Pokud soubor ReceiptsArchive.txt neexistuje, můžete ho vytvořit vydáním účtenky." + e.Message;
                MessageBox.Show(strMessage, "Chyba načítání účtenek z archivu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                saveTextToLogfile(strMessage);
                return;
            }



            //****************************************************
            // hledání účtenek ve stringu
            for (int i = 0; i < receiptsStrings.Count(); i++)
            {
                // A line that fails to parse is logged and skipped, and the other lines still
                // load. Only the log records how many were lost.
                try
                {


                    String[] splitedStr = receiptsStrings[i].Split(';'); // rozdělím string podle všech ";" do v pole
                    ReceiptStruct newReceipt = new ReceiptStruct();

                    // řádek zkopírují do proměnné struktury receiptStruct.
                    // použiju funkci getParamsValue, která vrátí hodnotu parametru z příslušné sekce řádku
                    newReceipt.ID = Convert.ToInt32(getParamsValue("ID účtenky:", splitedStr, "0"));

                    newReceipt.dateTime = getParamsValue("Datum a čas:", splitedStr, "1.3.2018 12:00:00", false);
                    newReceipt.baseForAmountDPH_Free = Convert.ToDecimal(getParamsValue("čáskta nepodl. DPH:", splitedStr, "0"));
                    newReceipt.baseForAmountDPH_Low = Convert.ToDecimal(getParamsValue("Základ snížené DPH:", splitedStr, "0"));
                    newReceipt.baseForAmountDPH_Low2 = Convert.ToDecimal(getParamsValue("Základ druhé snížené DPH:", splitedStr, "0"));
                    newReceipt.baseForAmountDPH_Standard = Convert.ToDecimal(getParamsValue("Základ zakladní DPH:", splitedStr, "0"));

                    string tStr = getParamsValue("Cena použitého zboží zakladní DPH:", splitedStr, "0");
                    // The fallback "0" covers a missing label. This check covers a label that is
                    // present but holds only spaces.
                    if(tStr == "")
                        newReceipt.usedWareAmountDPH_Standard = 0;
                    else
                        newReceipt.usedWareAmountDPH_Standard = Convert.ToDecimal(tStr);

                    // The fallback here is "", not "0", so that a missing label can be told apart
                    // from a stored value.
                    tStr = getParamsValue("Snížená DPH:", splitedStr, "");
                    // A missing "Snížená DPH:" label means an archive line in the older layout,
                    // which had no tax amount. The tax is then rebuilt from the base and the
                    // stored percent rate. For example, a base of 200 at rate 15 gives 200 * 15 /
                    // 100 = 30. Without a rate label the rate is 0, so the tax comes out 0.
                    if(tStr == "") // Pokud se našlo prázdné místo, to znamená, že se jedná o verzi 2.1.9 a staří, kde se výše DPH neukládala, nutno tedy přepočítat ze Základu a procentní sazby DPH
                    {
                        decimal tPercentSazbaDPH = Convert.ToDecimal(getParamsValue("Snížená procentní sazba DPH:", splitedStr, "0"));
                        newReceipt.DPHlow = tPercentSazbaDPH * newReceipt.baseForAmountDPH_Low / 100;
                    }
                    else
                    {
                        newReceipt.DPHlow = Convert.ToDecimal(tStr);
                    }


                    tStr = getParamsValue("Druhá snížená DPH:", splitedStr, "0");
                    newReceipt.DPHlow2 = Convert.ToDecimal(tStr);

                    tStr = getParamsValue("Základní DPH:", splitedStr, "");
                    if (tStr == "") // Pokud se našlo prázdné místo, to znamená, že se jedná o verzi 2.1.9 a staří, kde se výše DPH neukládala, nutno tedy přepočítat ze Základu a procentní sazby DPH
                    {
                        decimal tPercentSazbaDPH = Convert.ToDecimal(getParamsValue("Základní procentní sazba DPH:", splitedStr, "0"));
                        newReceipt.DPHstandard = tPercentSazbaDPH * newReceipt.baseForAmountDPH_Standard / 100;
                    }
                    else
                    {
                        newReceipt.DPHstandard = Convert.ToDecimal(tStr);
                    }

                 

                    newReceipt.wholeRoundedAmount = Convert.ToDecimal(getParamsValue("Celková zaokrouhlená tržba:", splitedStr, "0"));
                    newReceipt.FIK = getParamsValue("FIK:", splitedStr, "0");
                    newReceipt.BKP = getParamsValue("BKP:", splitedStr, "0");
                    newReceipt.PKP = getParamsValue("PKP:", splitedStr, "0");
                    newReceipt.note = getParamsValue("Poznámka:", splitedStr, "", false);

                    allReceipts.Add(newReceipt);
                }
                catch (Exception e)
                {
                    String strMessage = "Chyba při vypisování hodnot účtenek načtených z archivu." + e.Message;
                    saveTextToLogfile(strMessage);
                }

            }

        }

        //---------------------------------------------------------------------------------------
        // Funkce, která vrací ze stringu pole hodnot podle parametru paramName,
        public string getParamsValue(string paramName, string[] allParamsAndValues, string retValIfParamNotFound, bool removeSpaces = true)
        {
            // Returns the fallback on an empty array or when no field matches. The value of a
            // label that is present but empty comes back as "".
            for (int i = 0; i < allParamsAndValues.Count(); i++)
            {
                // This is a substring match. The first field that contains paramName wins, so the
                // scan order decides which label a field belongs to. "Snížená DPH:" also occurs in
                // "Druhá snížená DPH:" only with a different case, and Contains is case-sensitive,
                // so the two stay apart.
                if (allParamsAndValues[i].Contains(paramName))
                {
                    int paramIndex = allParamsAndValues[i].IndexOf(paramName);
                    // Only the first occurrence of the label is removed. Any text before it in the
                    // field stays in the returned value.
                    string tStr = allParamsAndValues[i].Remove(paramIndex, paramName.Length); // vymaže "název proměnné"
                    tStr = tStr.Replace(";", ""); // vymaže všechna ; v řetězci
                    if (removeSpaces)
                    {
                        // This default strips every space, so the callers that need inner spaces
                        // (dateTime and note) pass false.
                        tStr = tStr.Replace(" ", ""); // vymaže všechny mezery v řetězci
                    }

                    return tStr;
                }
            }
            return retValIfParamNotFound; // pokud parametr nenajdu, tak funkce vrátí zadanou výchozí hodnotu
        }



        // checkSettingsFromOlderVersion() kontroluje, zda se načítají proměnné které se vyskytly až v novější verzi programu
        public void checkSettingsFromOlderVersion()
        {
            // detekce, zda se načítá nastavení ze starší verze programu, která neobsahovala informaci, zda se kasa používá pro plátce DPH
            if (System.IO.File.Exists(settingsFileName) && !System.IO.File.ReadAllText(settingsFileName).Contains("<platceDPH>")) // v nové verzi je přidán do XML souboru <platceDPH> => detekce je-li starý nastavovací soubor
            {
                if (settings.DPHlow || settings.DPHlow2 || settings.DPHstandard)
                    settings.platceDPH = true;
            }
        }



        //---------------------------------------------------------------------------------------
        // Metoda pro logování událostí
        //**************************************************

        public void saveTextToLogfile(String str)
        {
            try
            {
                // The log path is relative, so it resolves against the current working directory,
                // like the Data\ files.
                System.IO.File.AppendAllText("Logfile.txt", DateTime.Now.ToShortDateString() + " "
                                        + DateTime.Now.ToLongTimeString() + "  " + str + System.Environment.NewLine);
            }
            catch (Exception e)
            {
                // A failed log write is only shown on screen. It does not call this method again,
                // which avoids recursion.
                String strMessage = "Nepodařilo se zapsat text do logovacího soubor" + e.Message;
                MessageBox.Show(strMessage, "Chyba zápisu do logovacího souboru.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }


}
