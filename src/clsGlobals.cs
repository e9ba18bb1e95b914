using System.Collections.Generic;
using System.Data;

namespace licm
{
    /// <summary>
    /// State shared by the views: the log, the imported connections, the CSV export table, the
    /// connection string and the current filter selection.
    /// </summary>
    public static class clsGlobals
    {
        public static List<clsLogItem> liLog = new List<clsLogItem>();
        public static List<clsLIConnection> liConnections = new List<clsLIConnection>();
        public static DataTable csvTable = new DataTable("CSVConnections");
        public static bool csvTableSet = false;
        public static string ConnectionString = "";
        public static string SelectedCSVEmail = "";

        public static string CurrReportSQL = "";
        public static string CurrReportFomatedSelection = "";
        public static string CurrSelectionTable = "";
        public static string CurrSelectionFields = "";
        public static string CurrSelectionCombos = "";
        public static string CurrSelectionLists = "";
        public static bool CurrFilterClose = false;
    }
}
