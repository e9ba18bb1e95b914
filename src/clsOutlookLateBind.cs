/*
 * Reaches Outlook only through late-bound COM calls made with reflection, not through typed
 * interop calls. GetFolderItems connects to Outlook and walks a slash-separated folder path down
 * from the MAPI namespace, calling GetFolderByName at each level, then reads every item in the
 * last folder. Items whose subject holds a connection phrase get names and keys parsed from their
 * HTML body into a clsSubConnection, which is saved to the database. Progress goes to the caller's
 * text box and outcomes go to clsGlobals.liLog. GetSubFoldersList lists a folder's direct
 * subfolders with the same GetFirst/GetNext enumeration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace licm
{
    public class clsOutlookLateBind
    {

        /// <summary>
        /// Holds the message of the last failed Outlook connection; GetFolderItems sets it only
        /// when Outlook cannot be created, and nothing here clears it between calls.
        /// </summary>
        private string _errMsg = "";
        public clsOutlookLateBind()
        {

        }

        public string ErrorMsg
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }

        /// <summary>
        /// Imports sub-connections from the Outlook folder at strFolderPath, written like
        /// "Inbox/LinkedIn" with '/' between levels and the first level looked up under the MAPI
        /// namespace. If Outlook cannot be created or an intermediate folder is missing, the method
        /// returns early without writing to txtProgress, and only the log records why.
        /// </summary>
        public void GetFolderItems(string strFolderPath, TextBox txtProgress) 
        {
            Type objOutlookType = null;
            object objOutlookApp = null;

            //check if Outlook is running or if not run it
            try
            {
                // An unregistered ProgID yields a null type, so CreateInstance throws and the
                // catch below handles it like any other connection failure.
                objOutlookType = Type.GetTypeFromProgID("Outlook.Application");
                objOutlookApp = Activator.CreateInstance(objOutlookType);
            }
            catch (Exception objErr )
            {
                _errMsg = objErr.Message;
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "Could not connect to Outlook. Reason: " + objErr.Message, "clsOutlookLateBinding"));
                return;
            }

            // The MAPI namespace is the root of the folder tree; objFolder then moves down one
            // level per path segment.
            object objFolder = objOutlookApp.GetType().InvokeMember(
                "GetNamespace",
                BindingFlags.GetProperty,
                null,
                objOutlookApp,
                new object[] { "MAPI" });
            

            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "Searcing for folder path: " + strFolderPath, "clsOutlookLateBinding"));


            // Each pass splits off one leading segment: for "Inbox/LinkedIn/Sub" the passes
            // descend into "Inbox" and then "LinkedIn", which leaves "Sub" in strFolderPath for
            // the lookup after the loop. The test is > 0, so a path that starts with '/' skips the
            // loop and is looked up whole.
            int iSlash = strFolderPath.IndexOf("/");
            // This value is logged below only when the path has no slash; otherwise each pass
            // overwrites it.
            string strFolder = strFolderPath.Trim();
            while (iSlash > 0)
            {
                strFolder = strFolderPath.Substring(0, iSlash);
                strFolderPath = strFolderPath.Substring(iSlash + 1);

                objFolder = GetFolderByName(objFolder, strFolder);
                // A missing intermediate folder ends the import at once, before any item is read
                // and before any final progress text is written.
                if (objFolder == null)
                {
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "Folder was not found: " + strFolder, "clsOutlookLateBinding"));
                    return;
                }

                iSlash = strFolderPath.IndexOf("/");
            }

            // Logs the last intermediate folder entered, not the final folder that is looked up
            // next.
            clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "Bottom folder: " + strFolder, "clsOutlookLateBinding"));

            // The text after the last slash, untrimmed, names the folder whose items are imported;
            // strFolder also feeds the not-found log entry below.
            strFolder = strFolderPath;
            object objDestinationFolder = GetFolderByName(objFolder, strFolder);

            int iConnectionsAdded = 0;
            bool bThereWasAnError = false;

            if (objDestinationFolder != null)
            {

                object objOutlookItems = objDestinationFolder.GetType().InvokeMember(
                    "Items",
                    BindingFlags.GetProperty,
                    null,
                    objDestinationFolder,
                    null);

                // Count fixes how many GetNext calls the loop makes.
                int iCount = Convert.ToInt32(objOutlookItems.GetType().InvokeMember(
                    "Count",
                     BindingFlags.GetProperty,
                     null,
                     objOutlookItems,
                     null));

                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "Folder found. There are " + iCount + " items.", "clsOutlookLateBinding"));

                // i only counts passes for the progress text. The items come from GetNext, so each
                // pass takes the next item of the collection rather than indexing by i.
                for (int i = 1; i <= iCount; i++)
                {
                    object OutlookItem = objOutlookItems.GetType().InvokeMember(
                    "GetNext",
                    BindingFlags.GetProperty,
                    null,
                    objOutlookItems,
                    null);

                    // A null from GetNext skips the pass, but i still advances toward iCount.
                    if (OutlookItem != null)
                    {

                        string strTitle = OutlookItem.GetType().InvokeMember(
                            "Subject",
                            BindingFlags.GetProperty,
                            null,
                            OutlookItem,
                            null).ToString();
                          
                        {
                            txtProgress.Text = "At: " + i + " of: " + iCount;
                            txtProgress.Refresh();
                            // Only subjects holding the phrase after their first character are
                            // parsed; other items just update the counter.
                            if (strTitle.IndexOf("is now connected to") > 0)
                            {

                                string strBody = OutlookItem.GetType().InvokeMember(
                                    "HTMLBody",
                                    BindingFlags.GetProperty,
                                    null,
                                    OutlookItem,
                                    null).ToString();

                                if (strBody == null)
                                    strBody = "";

                                clsSubConnection newConnection = new clsSubConnection();
                                // These two fields are parsed from the full body, before it is cut
                                // below, so their markers are searched from the start of the HTML.
                                newConnection.NameConnection = clsUtils.ParseWord(strBody, "rss_conn/\">", "<");
                                newConnection.KeyConnection = clsUtils.ParseWord(strBody, "pvc/", "/");

                                // A body without the phrase is not read, and its item is logged as
                                // not added.
                                int iSearchIndex = strBody.IndexOf("is now connected to");
                                // The sub-connection fields are parsed only from the phrase
                                // onward, so the same markers found earlier in the body are
                                // skipped; Math.Max keeps the Substring start from being -1.
                                strBody = strBody.Substring(Math.Max(iSearchIndex, 0));
                                newConnection.NameSubConnection = clsUtils.ParseWord(strBody, "rss_conn/\">", "<");
                                newConnection.KeySubConnection = clsUtils.ParseWord(strBody, "rsn/", "/");

                                // Because of &&, AddSubConnection2DB runs only when the phrase was
                                // found, so a body without it is never written and falls into the
                                // error branch.
                                if (iSearchIndex >= 0 && newConnection.AddSubConnection2DB())
                                {
                                    txtProgress.Text = "At: " + i + " of: " + iCount +
                                        "Added new sub relation. From: " + newConnection.NameConnection +
                                        " to: " + newConnection.NameSubConnection;
                                    txtProgress.Refresh();
                                    iConnectionsAdded++;
                                }
                                else
                                {
                                    // One failed item marks the whole run as having errors, but
                                    // the loop still goes on to the remaining items.
                                    bThereWasAnError = true;
                                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                                        "Faile to add RSS: " + strTitle + " ,Reson: " + newConnection.ErrorMsg, "LIRSSFeedURL"));
                                }
                            }
                        }
                    }
                }
                
            }
            else
            {
                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "Last Folder was not found: " + strFolder, "clsOutlookLateBinding"));
                bThereWasAnError = true;
            }

            // Both closing messages report iConnectionsAdded, the number of items saved in this
            // run.
            if (bThereWasAnError == true)
            {
                txtProgress.Text = "Finished with errors. Check the log." + iConnectionsAdded + " connection updates.";
                txtProgress.Refresh();
            }
            else
            {
                txtProgress.Text = "Finished importing RSS. Added: " + iConnectionsAdded + " connection updates.";
                txtProgress.Refresh();
            }


        }

        /// <summary>
        /// Returns the first direct subfolder of parentFolder whose Name equals fldrName by
        /// ordinal, case-sensitive comparison, or null when none matches. It walks the Folders
        /// collection with GetFirst and then GetNext, Count times, and logs every name checked.
        /// </summary>
        private object GetFolderByName( object parentFolder, string fldrName)
        {
            object objSubFolders = parentFolder.GetType().InvokeMember(
                "Folders",
                BindingFlags.GetProperty,
                null,
                parentFolder,
                null);

            int iFlrCount = Convert.ToInt32(objSubFolders.GetType().InvokeMember(
                    "Count",
                     BindingFlags.GetProperty,
                     null,
                     objSubFolders,
                     null));

            object objOutlookItem = objSubFolders.GetType().InvokeMember(
                    "GetFirst",
                     BindingFlags.GetProperty,
                     null,
                     objSubFolders,
                     null);

            
            // When Count is zero the loop is skipped and null is returned.
            for (int i = 1; i <= iFlrCount; i++)
            {
                string strName = objOutlookItem.GetType().InvokeMember(
                    "Name",
                     BindingFlags.GetProperty,
                     null,
                     objOutlookItem,
                     null).ToString();

                clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                "Checking Intree folder: " + strName, "clsOutlookLateBinding"));
        
                if (strName == fldrName)
                {
                    clsGlobals.liLog.Add(new clsLogItem(DateTime.Now,
                    "This is the one.", "clsOutlookLateBinding"));
                    return objOutlookItem;
                }
                objOutlookItem = objSubFolders.GetType().InvokeMember(
                        "GetNext",
                         BindingFlags.GetProperty,
                         null,
                         objSubFolders,
                         null);
            }
            return null;
        }

        /// <summary>
        /// Collects the direct subfolders of parentFolder in enumeration order, using the same walk
        /// as GetFolderByName. The list is empty when there are none, and a null from the
        /// enumerator ends the walk early instead of being added.
        /// </summary>
        public List<Object>  GetSubFoldersList(Object parentFolder)
        {
            List<Object> FolderList = new List<Object>();

            object objSubFolders = parentFolder.GetType().InvokeMember(
                "Folders",
                BindingFlags.GetProperty,
                null,
                parentFolder,
                null);

            int iFlrCount = Convert.ToInt32(objSubFolders.GetType().InvokeMember(
                    "Count",
                     BindingFlags.GetProperty,
                     null,
                     objSubFolders,
                     null));

            object objOutlookItem = objSubFolders.GetType().InvokeMember(
                    "GetFirst",
                     BindingFlags.GetProperty,
                     null,
                     objSubFolders,
                     null);


            for (int i = 1; i <= iFlrCount; i++)
            {
                if (objOutlookItem == null)
                {
                    break;
                }
                FolderList.Add(objOutlookItem);
                objOutlookItem = objSubFolders.GetType().InvokeMember(
                        "GetNext",
                         BindingFlags.GetProperty,
                         null,
                         objSubFolders,
                         null);
            }
            
            return FolderList;
        }
    }

}
