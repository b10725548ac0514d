/*
 * Static helpers shared across the program: a logger that shows a message box or writes to Trace
 * depending on the static Notify flag, logging of the current Windows identity, grow-by-one array
 * appends, a file-name builder and XML dumps of any object to disk. AppName, Notify and LogSubDir
 * are process-wide settings read on every call, so set them before logging or dumping. Both public
 * Dump overloads only work out a target path; the private dump serializes and routes failures back
 * through Log.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Security.Principal;


using System.Windows;
using System.Windows.Forms;

using System.IO;


namespace TelnoLor {
   public static class Util {
      // General.
      public static string AppName = "Unknown";
      public static bool Notify = false;
      private static string m_sLogSubDir = "Log";
      /// <summary>
      /// The setter ignores null or empty values, so the dump folder name keeps its last non-empty
      /// value, "Log" by default.
      /// </summary>
      public static string LogSubDir {
         set { if (!string.IsNullOrEmpty(value)) m_sLogSubDir = value; }
         get { return m_sLogSubDir; }
      }
      public enum LogType { Error, Warning, Info };
      //------------------------------- Log ----------------------------------------
      public static void Log(LogType eType, string sMsg, MethodBase methodBase) {
         if (!string.IsNullOrEmpty(sMsg)) {
            string sCaption = AppName;
            if (methodBase != null) sCaption = methodBase.DeclaringType.FullName;

            // With Notify set, each message opens a modal box that blocks the calling thread until
            // dismissed.
            if (Notify) { // Notification.
               switch (eType) {
               case LogType.Error:
                  System.Windows.Forms.MessageBox.Show(sMsg, sCaption + "[Error]",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                  break;
               case LogType.Warning:
                  System.Windows.Forms.MessageBox.Show(sMsg, sCaption + "[Warning]",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  break;
               case LogType.Info:
                  System.Windows.Forms.MessageBox.Show(sMsg, sCaption + "[Information]",
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                  break;
               }
            } else { // Trace.
               // The type follows the caption with no separator, so AppName "Unknown", Error and
               // "disk full" give "UnknownError - disk full".
               Trace.WriteLine(sCaption + eType + " - " + sMsg);
            }
         }
      }// End_Log
      //------------------------------- Log ----------------------------------------
      public static void Log(LogType eType, string sMsg) { Log(eType, sMsg, null); }
      //------------------------- LogCredentials ------------------------------
      public static void LogCredentials(Boolean bThread) {
         // Any failure goes straight to Trace rather than through Log, so it never opens a message
         // box even when Notify is set.
         try {
            // With true this returns null unless the thread is impersonating, a case reported as
            // EMPTY; otherwise the line reads name, authentication type and True or False.
            WindowsIdentity cwiGetCur = WindowsIdentity.GetCurrent(bThread);
            StringBuilder strbCred = new StringBuilder();
            if (bThread) strbCred.Append(" ThreadCredentials - ");
            else strbCred.Append(" ProcessCredentials - ");
            if (cwiGetCur != null) {
               strbCred.Append(cwiGetCur.Name); strbCred.Append(" - ");
               strbCred.Append(cwiGetCur.AuthenticationType); strbCred.Append(" - ");
               strbCred.Append(cwiGetCur.IsAuthenticated.ToString());
            } else strbCred.Append(" EMPTY ");
            Log(LogType.Info, strbCred.ToString());
         } catch (Exception e) { System.Diagnostics.Trace.WriteLine(e.Message); }
      }// End_LogCredentials
      //------------------------------ AddStrToArray --------------------------
      public static Boolean AddStrToArray(string sItem, ref string[] sArray) {
         // Null or empty items are rejected with false and the array left untouched;
         // AppendStrToArray is the variant that accepts them.
         if (string.IsNullOrEmpty(sItem)) return false;

         // Each call allocates an array one slot longer and copies the old contents: a null array
         // becomes length 1 with the item at index 0, a length-2 array becomes length 3 with the
         // item at index 2.
         int nArrayNewIdx = 1;
         if (sArray == null) sArray = new string[nArrayNewIdx]; 
         else {
            nArrayNewIdx = sArray.Length + 1;
            Array.Resize(ref sArray, nArrayNewIdx);
         }
         sArray.SetValue(sItem, nArrayNewIdx - 1);

         return true;
      }// End_AddStrToArray
      //-------------------------------- FileName ----------------------------
      public static String FileName(String sPrefix, String sSuffix,
       String sExtension) {
         // Returns null if any part is null or empty. Only the suffix is cleaned and the extension
         // must carry its own dot: ("Contacts", "a=b/c", ".xml") yields "Contacts_a_b_c.xml".
         if (string.IsNullOrEmpty(sPrefix) || string.IsNullOrEmpty(sSuffix) ||
          string.IsNullOrEmpty(sExtension)) return null;
         sSuffix = sSuffix.Replace('=', '_');
         sSuffix = sSuffix.Replace('/', '_');
         return sPrefix + "_" + sSuffix + sExtension;
      }// End_FileName
      //-------------------------------- Dump --------------------------
      public static void Dump(Object Obj, string sSubDir, string sFileName) {
         FileInfo flifFile = null;
         String sFileSpec = null;

         if (!string.IsNullOrEmpty(sFileName)) {
            // The subdirectory is created beside the file, or reused if present, so "C:\out\a.xml"
            // with "Log" writes "C:\out\Log\a.xml". With no try block here, path and directory
            // errors reach the caller.
            flifFile = new FileInfo(sFileName);
            if (!string.IsNullOrEmpty(sSubDir)) {
               DirectoryInfo dirifForDump = new DirectoryInfo(
                flifFile.DirectoryName).CreateSubdirectory(sSubDir);
               sFileSpec = dirifForDump.FullName + "\\" + flifFile.Name;
            } else sFileSpec = flifFile.FullName;

            dump(Obj, sFileSpec);
         }
      }// End_Dump
      //------------------ Dump ----------------
      public static void Dump(Object Obj, string sFileName) {
         String sFileSpec = null;
         if (!string.IsNullOrEmpty(sFileName)) {
            try {
               // Any directory in sFileName is dropped; only its name is kept, and the file lands
               // in the LogSubDir folder under the executable's directory, created if missing.
               FileInfo flifApp = new FileInfo(
               System.Windows.Forms.Application.ExecutablePath);
               FileInfo flifFile = new FileInfo(sFileName);

               DirectoryInfo dirifForDump = new DirectoryInfo(
                flifApp.DirectoryName).CreateSubdirectory(m_sLogSubDir);

               sFileSpec = dirifForDump.FullName + "\\" + flifFile.Name;
               dump(Obj, sFileSpec);
            } catch (Exception e) { Log(LogType.Error, e.Message); }
         }
      }// End_Dump
      //-------------------------
      private static void dump(Object Obj, String sFileName) {
         try {
            // The file is created or truncated before serialization starts, so a failure partway
            // can leave a partial file; a null Obj throws at GetType and is logged like any other
            // error.
            using (StreamWriter strm = new StreamWriter(sFileName)) {
               System.Xml.Serialization.XmlSerializer sXml =
                new System.Xml.Serialization.XmlSerializer(Obj.GetType());
               sXml.Serialize(strm, Obj);
            }
         } catch (Exception e) { Log(LogType.Error, e.Message); }
      }// End_dump
      //------------------------------ AddIntToArray --------------------------
      public static Boolean AddIntToArray(int nItem, ref int[] nArray) {
         // Same grow-by-one append as AddStrToArray with no check on the value, so it always
         // returns true, as does AddDateTimeToArray.
         int nLen = 1;
         if (nArray == null) nArray = new int[nLen]; 
         else {
            nLen = nArray.Length + 1;
            Array.Resize(ref nArray, nLen);
         }
         nArray.SetValue(nItem, nLen - 1);

         return true;
      }// End_AddIntToArray
      //------------------------------ AddDateTimeToArray --------------------------
      public static Boolean AddDateTimeToArray(DateTime dtItem,
       ref DateTime[] dtArray) {
         int nLen = 1;
         if (dtArray == null) dtArray = new DateTime[nLen]; 
         else {
            nLen = dtArray.Length + 1;
            Array.Resize(ref dtArray, nLen);
         }
         dtArray.SetValue(dtItem, nLen - 1);

         return true;
      }// End_AddDateTimeToArray
      //------------------------------ AppendStrToArray --------------------------
      public static Boolean AppendStrToArray(string sItem, ref string[] sArray) {
         // Unlike AddStrToArray, this stores null or empty strings too and always returns true.
         int nArrayNewIdx = 1;
         if (sArray == null) sArray = new string[nArrayNewIdx]; 
         else {
            nArrayNewIdx = sArray.Length + 1;
            Array.Resize(ref sArray, nArrayNewIdx);
         }
         sArray.SetValue(sItem, nArrayNewIdx - 1);

         return true;
      }// End_AppendStrToArray
   }// End_Class Util
}// End_Namespace TelnoLor
