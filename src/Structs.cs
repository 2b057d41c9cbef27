/*
 * Plain value types that hold the program's side flag, its main settings and one issued receipt.
 * The tests show SettingsManager writing and reading them as XML, and reading receipts back from a
 * one-line text archive. Being structs, they are copied on assignment, so a test can compare two
 * of them field by field with Assert.Equal.
 */
namespace EETTestClient2
{
    //---------------------------------------------------------------------------------------
    // Vedlejší nastavení, zda se používá jen testovací režim (Data\SmallSettings.xml)
    public struct SmallSettingsStruct
    {
        public bool useTestConfig;
    }

    //---------------------------------------------------------------------------------------
    // Hlavní nastavení programu (Data\Settings.xml)
    public struct SettingsStruct
    {
        public bool pouziteZbozi;
        public bool DPHfree;
        public bool DPHlow;
        public bool DPHlow2;
        public bool DPHstandard;
        public bool platceDPH;
        /// <summary>
        /// When an older settings file has no value here, the tests expect a default of 150.
        /// </summary>
        public int maxWidthOfPrintedString;
        /// <summary>
        /// The tests expect an older file's value of 4 to be raised to 6 on load.
        /// </summary>
        public int printFontSize;
        public int leftMargin;
        public int SMTPport;
        /// <summary>
        /// These are whole percentages. When they are absent, the tests expect defaults of 15, 10
        /// and 21.
        /// </summary>
        public int DPHlow_Sazba;
        public int DPHlow2_Sazba;
        public int DPHstandard_Sazba;
        public string eetUrl;
        public string pathToPhpServerForShowReceipt;
        public string windowsCaption;
        public string DIC;
    }

    //---------------------------------------------------------------------------------------
    // Vydaná účtenka (Data\LastReceipt.xml a archiv účtenek)
    public struct ReceiptStruct
    {
        public int ID;
        public string dateTime;
        public string note;
        public string FIK;
        public string BKP;
        public string PKP;
        public decimal wholeRoundedAmount;
        public decimal baseForAmountDPH_Free;
        public decimal baseForAmountDPH_Low;
        public decimal baseForAmountDPH_Low2;
        public decimal baseForAmountDPH_Standard;
        public decimal usedWareAmountDPH_Standard;
        /// <summary>
        /// These three fields hold VAT amounts, not rates. An archive line that has only a rate
        /// gets base × rate / 100; for example 200 × 15 / 100 = 30.
        /// </summary>
        public decimal DPHlow;
        public decimal DPHlow2;
        public decimal DPHstandard;
    }
}
