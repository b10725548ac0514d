/*
 * Declares the COM-visible contract of the mailbox accessor: three interfaces (IPPExAcc, IHoliday,
 * IPPLightReminders), the enums they take or return, and two value types that carry connection
 * settings. ConnectionInformation starts from a fixed local endpoint and the strings in
 * MwCredential.DefaultCredentials. Update then overwrites only the parts given as non-empty
 * strings, except the SMTP address, which it recomputes on every call. GetCredentials compares the
 * stored credential with DefaultCredentials field by field to choose between the process's own
 * credentials and a NetworkCredential. Every interface method is marked PreserveSig, so COM
 * callers receive the MwResultCode or int as the plain return value. The enums count their members
 * up from zero, so the order of members is part of the contract.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.Win32;
using TelnoLor.localhost;

namespace TelnoLor
{
    public partial class CPPExAcc
    {
        public partial class CPPExAccIfcImpl : IPPExAcc, IHoliday, IPPLightReminders
        {
            /// <summary>
            /// Members take implicit values counting up from ANYTIME = 0, so TODAY is 2 and
            /// NEXT_MONTH is 11; inserting or reordering a member shifts every later number.
            /// </summary>
            public enum CALENDAR_DATE_TYPE
            {
                ANYTIME = 0,
                YESTERDAY,
                TODAY,
                TOMORROW,
                LAST_7DAYS,
                NEXT_7DAYS,
                LAST_WEEK,
                THIS_WEEK,
                NEXT_WEEK,
                LAST_MONTH,
                THIS_MONTH,
                NEXT_MONTH
            }

            /// <summary>
            /// SUBJECT is 0 and SUBJECT_AND_BODY is 1; the values follow declaration order.
            /// </summary>
            public enum CALENDAR_SUBJECT_BODY_SEARCH_TYPE
            {
                SUBJECT = 0,
                SUBJECT_AND_BODY
            }

            /// <summary>
            /// Private value type pairing a holiday's name and date with two string identifiers;
            /// being a struct, each copy is independent.
            /// </summary>
            private struct HOLIDAY
            {
                public string sName;
                public DateTime Date;
                public string sID;
                public string sChangeKey;
            }

            /// <summary>
            /// Values follow declaration order from Unknown = 0, e.g. Message is 9, CalendarItem is
            /// 15 and MeetingForwardNotification is 24, so appending is the only change that keeps
            /// existing numbers.
            /// </summary>
            private enum StoreObjectType
            {
                Unknown = 0,
                Folder,
                CalendarFolder,
                ContactsFolder,
                TasksFolder,
                NotesFolder,
                JournalFolder,
                SearchFolder,
                OutlookSearchFolder,
                Message,
                MeetingMessage,
                MeetingRequest,
                MeetingResponse,
                MeetingCancellation,
                ConflictMessage,
                CalendarItem,
                CalendarItemOccurrence,
                Contact,
                DistributionList,
                Task,
                TaskRequest,
                Note,
                Post,
                Report,
                MeetingForwardNotification
            }

            /// <summary>
            /// FindAdd is 0 and FindDelete is 1.
            /// </summary>
            private enum eFindAction
            {
                FindAdd = 0,
                FindDelete
            }
        }

        /// <summary>
        /// This struct will hold user credential
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MwCredential
        {
            /// <summary>
            /// Sequential layout with CharSet.Unicode means these strings are marshaled as
            /// wide-character strings, in this field order, whenever the struct crosses to native
            /// code.
            /// </summary>
            public string UserName;
            public string Password;
            public string Domain;

            /// <summary>
            /// Starts from DefaultCredentials and replaces only the parts given as non-null,
            /// non-empty strings.
            /// </summary>
            public MwCredential(string userName, string password, string domain)
            {
                // While the static DefaultCredentials is still being initialized this line reads
                // the field before it has been assigned, so it copies a struct whose three strings
                // are null, and the literal arguments then fill all three.
                this = DefaultCredentials;

                // Null or empty arguments keep the copied value; e.g. new MwCredential("", "pw",
                // null) keeps the default UserName and Domain and sets only Password to "pw".
                if (!String.IsNullOrEmpty(userName))
                {
                    UserName = userName;
                }
                if (!String.IsNullOrEmpty(password))
                {
                    Password = password;
                }
                if (!String.IsNullOrEmpty(domain))
                {
                    Domain = domain;
                }
            }

            /// <summary>
            /// Default credential
            /// </summary>
            public static MwCredential DefaultCredentials = new MwCredential("userName", "password", "root");
        }

        /// <summary>
        /// Help us to gather all our connection setting for connection to url.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ConnectionInformation
        {
            /// <summary>
            /// Stored on every constructor path and on every Update call, so it always holds the
            /// latest connection type passed in.
            /// </summary>
            public ConnectionType ConnectType;

            /// <summary>
            /// Starts as a fixed local EWS address; Update replaces it only with a non-empty
            /// string, so once set it is never emptied through Update.
            /// </summary>
            public string Url;
            /// <summary>
            /// Either null or a string containing "@" when set through the constructors or Update.
            /// </summary>
            public string SMTP;
            /// <summary>
            /// Credential is a field, not a property, so Update can assign Credential.UserName and
            /// the others in place on this struct's own copy.
            /// </summary>
            public MwCredential Credential;
            // We use SMTP only if it contains @ symbol e.g. "xxx.xxx@****.net"
            public bool openSomebodyElseMailbox;

            /// <summary>
            /// Copies the three DefaultCredentials strings into a new MwCredential; because the
            /// copy equals DefaultCredentials field by field, GetCredentials returns the process's
            /// default credentials until Update stores a differing user, password or domain.
            /// </summary>
            public ConnectionInformation(ConnectionType connType)
            {
                ConnectType = connType;
                Url = "http://localhost/ews/exchange.asmx";
                SMTP = null;
                Credential = new MwCredential(MwCredential.DefaultCredentials.UserName,
                    MwCredential.DefaultCredentials.Password,
                    MwCredential.DefaultCredentials.Domain);
                // No other mailbox is opened until Update receives an address that contains "@".
                openSomebodyElseMailbox = false;
            }

            public ConnectionInformation(ConnectionType connType, string sUrl, string sSMTP,
                string sUserName, string sPassword, string sDomain)
            {
                // A struct constructor must assign every field before it may call an instance
                // method, so the chained constructor fills the defaults first and Update then
                // overwrites them.
                this = new ConnectionInformation(connType);
                // sSMTP is passed into the SMTP parameter of Update, so it drives the other-mailbox
                // logic.
                Update(connType, sUrl, sSMTP, sUserName, sPassword, sDomain);
            }

            /// <summary>
            /// ConnectionInformation is a struct, so Update changes only the variable it is called
            /// on; calling it on a copy, such as a value returned by a property, leaves the
            /// original untouched.
            /// </summary>
            public void Update(ConnectionType connType, string sUrl, string sSMTP,
                string sUserName, string sPassword, string sDomain)
            {
                ConnectType = connType;
                // An empty or null URL keeps the previous value instead of clearing it.
                if (!String.IsNullOrEmpty(sUrl))
                {
                    Url = sUrl;
                }
                // Unlike the other settings, SMTP is recomputed on each call: "user@host" sets it
                // and openSomebodyElseMailbox to true, while "user", "" or null clears it to null
                // and the flag to false, even if an earlier call had set an address.
                if (!String.IsNullOrEmpty(sSMTP))
                {
                    if (sSMTP.IndexOf("@") != -1)
                    {
                        openSomebodyElseMailbox = true;
                        SMTP = sSMTP;
                    }
                    else
                    {
                        openSomebodyElseMailbox = false;
                        SMTP = null;
                    }
                }
                else
                {
                    openSomebodyElseMailbox = false;
                    SMTP = null;
                }
                // Each credential part follows the same rule as Url: empty or null leaves the
                // current value, so a call with only a new password keeps the existing user name
                // and domain.
                if (!String.IsNullOrEmpty(sUserName))
                {
                    Credential.UserName = sUserName;
                }
                if (!String.IsNullOrEmpty(sPassword))
                {
                    Credential.Password = sPassword;
                }
                if (!String.IsNullOrEmpty(sDomain))
                {
                    Credential.Domain = sDomain;
                }
            }

            /// <summary>
            /// Get the url
            /// </summary>
            /// <returns>returns an Uri object if the url is not empty, otherwise null</returns>
            public Uri GetUri()
            {
                // The Uri constructor throws UriFormatException for a non-empty string it cannot
                // parse. Null comes back only when Url is empty, which Update never produces, so
                // it arises only when the public field is assigned directly.
                return (!String.IsNullOrEmpty(Url)) ? new Uri(Url) : null;
            }

            public string GetSMTP()
            {
                // Maps an empty string assigned directly to the public field to null, so callers
                // only need to test for null.
                return (!String.IsNullOrEmpty(SMTP)) ? SMTP : null;
            }

            /// <summary>
            /// Get the credentials
            /// If the credential is the default one we use the default credentials of the process
            /// </summary>
            /// <returns>return the ICredentials</returns>
            public ICredentials GetCredentials()
            {
                // Chooses the process identity or an explicit NetworkCredential from the values in
                // Credential.
                ICredentials returnVal;
                // Struct Equals compares each field, and strings compare by content, so a
                // credential built separately with the same three strings as DefaultCredentials
                // also counts as the default and selects CredentialCache.DefaultCredentials.
                if (Credential.Equals(CPPExAcc.MwCredential.DefaultCredentials))
                {
                    Util.Log(Util.LogType.Info, "GetCredentials - DefaultCredentials");
                    returnVal = CredentialCache.DefaultCredentials;
                }
                else
                {
                    Util.Log(Util.LogType.Info, "GetCredentials - NetworkCredential");
                    // Passes the stored user name, password and domain unchanged; any of them that
                    // the default carried over stays in place.
                    returnVal = new NetworkCredential(Credential.UserName, Credential.Password, Credential.Domain);
                }
                return returnVal;
            }

            /// <summary>
            /// Get a new cookie container.
            /// </summary>
            /// <returns>return an empty CookieContainer</returns>
            public CookieContainer GetCookieContainer()
            {
                // Each call returns a new, empty container, so cookies gathered under one
                // container are not seen through another.
                return new CookieContainer();
            }
        }

        /// <summary>
        /// COM callers see CT_LOGON as 0, CT_RSA as 1 and CT_IMPERSONATE as 2.
        /// </summary>
        [ComVisible(true)]
        public enum ConnectionType
        {
            CT_LOGON = 0,
            CT_RSA,
            CT_IMPERSONATE
        }

        /// <summary>
        /// The Guid fixes the interface identity that COM clients bind to, so changing it breaks
        /// existing callers. PreserveSig makes each MwResultCode the literal return value instead
        /// of an HRESULT that would be turned into an exception.
        /// </summary>
        [ComVisible(true), Guid("10959F60-FB2B-492b-9732-31A51AD741AB")]
        public interface IHoliday
        {
            /// <summary>
            /// Add a new holiday meeting
            /// </summary>
            /// <param name="arrDate">[in] SafeArray with holiday dates</param>
            /// <param name="arrName">[in] SafeArray with holiday names</param>
            /// <param name="sTimeZone">[in] Timezone of PC running the call</param>
            [PreserveSig]
            MwResultCode AddMeetingItems(
                [In, MarshalAs(UnmanagedType.SafeArray)] DateTime[] arrDate,
                [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] arrName,
                [In, MarshalAs(UnmanagedType.BStr)] string sTimeZone);

            /// <summary>
            /// Delete multiple holidays
            /// </summary>
            /// <param name="arrDate">[in] SafeArray with holiday dates</param>
            /// <param name="arrName">[in] SafeArray with holiday names</param>
            /// <param name="sTimeZone">[in] Timezone of PC running the call</param>
            [PreserveSig]
            MwResultCode DeleteHolidays(
                [In, MarshalAs(UnmanagedType.SafeArray)] DateTime[] arrDate,
                [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] arrName,
                [In, MarshalAs(UnmanagedType.BStr)] string sTimeZone);
        }

        /// <summary>
        /// Most methods return data through ref or out SafeArray parameters, and PreserveSig hands
        /// back their int or MwResultCode status unchanged. Bool inputs are marshaled as one-byte
        /// U1 here, except in getOWATodayTasksFolderItems and
        /// updateOWATodayTaskFolderItemCompleteness, which use the four-byte UnmanagedType.Bool, so
        /// callers must pass the size each method declares.
        /// </summary>
        [ComVisible(true), Guid("91952477-570E-417a-BE5C-B9FB5BBB0178")]
        public interface IPPExAcc
        {
            /// <summary>
            /// Establishes a connection to EWS and an user mailbox.
            /// <param name="inVersionType">[in] Exchange Client Version type enum (RTM, SP1, ...)</param>
            /// <param name="inConnectType">[in] Specific connection type enum (Impersonation, RSA, ...)</param>
            /// <param name="inUrl">[in] Input string as URL</param>
            /// <param name="inSMTP">[in] Input string as SMTP address to open a special mailbox (optional)</param>
            /// <param name="inUserName">[in] Input string as username for a network credentials</param>
            /// <param name="inPassword">[in] Input string as password for a network credentials</param>
            /// <param name="inDomain">[in] Input string as domain for a network credentials</param>
            /// </summary>
            /// <returns> Error code: 
            /// RC_NO_ERROR 
            /// RC_ERR_INVALID_PARAM (When calling it from JS, you might have issues passing a string to this argument)
            /// RC_ERR_EXCEPTION
            /// RC_ERR_FAILED_RETRIEVE_INFO
            /// </returns>
            [PreserveSig]
            MwResultCode InitConnection(
                VersionType inVersionType,
                ConnectionType inConnectType,
                [MarshalAs(UnmanagedType.BStr)] string inUrl,
                [MarshalAs(UnmanagedType.BStr)] string inSMTP,
                [MarshalAs(UnmanagedType.BStr)] string inUserName,
                [MarshalAs(UnmanagedType.BStr)] string inPassword,
                [MarshalAs(UnmanagedType.BStr)] string inDomain);

            [PreserveSig]
            MwResult GetResult();

            /// <summary>
            /// The string arrays are SafeArrays of BSTR and the int arrays SafeArrays of integers,
            /// passed by ref so the callee can replace them on return.
            /// </summary>
            [PreserveSig]
            int getFolderItems(
                [In, MarshalAs(UnmanagedType.BStr)] string folderId,
                [In, MarshalAs(UnmanagedType.U1)] bool bPublicFolder,
                [In, MarshalAs(UnmanagedType.BStr)] string strToFind,
                [In, MarshalAs(UnmanagedType.U4)] int nMaxListItems,
                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] arrIdList,
                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] arrDisplayNames,
                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] arrEmails,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrnItemType,
                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] arrDistMembers);

            /// <summary>
            /// The MwFolderId argument crosses as an unsigned four-byte value holding the enum's
            /// number, so the numbering of MwFolderId is what the caller actually sends.
            /// </summary>
            [PreserveSig]
            int retrieveFolders(
                [In, MarshalAs(UnmanagedType.BStr)] string strFolderID,
                [In, MarshalAs(UnmanagedType.U4)] MwFolderId enmFolderType,
                [In, MarshalAs(UnmanagedType.U1)] bool bRecursive,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] strFolderNames,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] strFolderIDs,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] nFolderTypes,
                [In, MarshalAs(UnmanagedType.U4)] int nTraversalType);

            [PreserveSig]
            int retrieveCalendarFolders(
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] strFolderNames,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] strFolderIDs);

            /// <summary>
            /// The date and search selectors arrive as plain four-byte ints rather than as enum
            /// types, so callers pass raw numbers.
            /// </summary>
            [PreserveSig]
            int getCalendarItems(
                [In, MarshalAs(UnmanagedType.BStr)] string sUserTimeZone,
                [In, MarshalAs(UnmanagedType.BStr)] string sFolderId,
                [In, MarshalAs(UnmanagedType.U4)] int nCalendarSubjBodySearch,
                [In, MarshalAs(UnmanagedType.BStr)] string strFindSubjectBody,
                [In, MarshalAs(UnmanagedType.BStr)] string strFindOrganizer,
                [In, MarshalAs(UnmanagedType.U1)] bool bSkipRecurringMasters,
                [In, MarshalAs(UnmanagedType.U1)] bool bAllDayOnly,
                [In, MarshalAs(UnmanagedType.U1)] bool bPrivateOnly,
                [In, MarshalAs(UnmanagedType.U4)] int nCalendarDateSearch,
                [In, MarshalAs(UnmanagedType.U4)] int nCalendarDate,
                [In, MarshalAs(UnmanagedType.U4)] int nMaxListItems,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrId,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrSubject,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrLocation,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrStartTime,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrEndTime,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrIsRecurring);

            [PreserveSig]
            int getCalendarViewItems(
                [In, MarshalAs(UnmanagedType.BStr)] string sUserTimeZone,
                [In, MarshalAs(UnmanagedType.BStr)] string sFolderId,
                [In, MarshalAs(UnmanagedType.U4)] int nCalendarSubjBodySearch,
                [In, MarshalAs(UnmanagedType.BStr)] string strFindSubjectBody,
                [In, MarshalAs(UnmanagedType.BStr)] string strFindOrganizerDisplayNames,
                [In, MarshalAs(UnmanagedType.U1)] bool bAllDayOnly,
                [In, MarshalAs(UnmanagedType.U1)] bool bPrivateOnly,
                [In, MarshalAs(UnmanagedType.U4)] int nCalendarDateSearch,
                [In, MarshalAs(UnmanagedType.U4)] int nCalendarDate,
                [In, MarshalAs(UnmanagedType.U4)] int nMaxListItems,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrId,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrSubject,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrLocation,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrStartTime,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrEndTime,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrIsRecurring);

            [PreserveSig]
            int AttachEmails(
                [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] ids,
                [MarshalAs(UnmanagedType.BStr)] ref string owaId,
                [In, MarshalAs(UnmanagedType.BStr)] string unkString);

            [PreserveSig]
            int retrieveMailboxFolderTree(
                [In, MarshalAs(UnmanagedType.BStr)] string strFolderID,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrFolderNames,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrFolderIDs,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrFolderDepths,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrFolderTypes);

            [PreserveSig]
            int getOWATodayMailboxFoldersInfo(
                [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] arrInFolderIDs,
                [In, MarshalAs(UnmanagedType.BStr)] string strDraftFolderID,
                [In, MarshalAs(UnmanagedType.BStr)] string strOutboxFolderID,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrFolderNames,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrFolderIDs,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrFolderTypes,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrFolderDisplayCounts);

            [PreserveSig]
            int getOWATodayCalendarFolderItems(
                [In, MarshalAs(UnmanagedType.BStr)] string sUserTimeZone,
                [In] int nCultureLCID,
                [In, MarshalAs(UnmanagedType.BStr)] string sTimeFormat,
                [In] int nNumOfDays,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrItemIDs,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrSubjects,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrLocations,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrStartTimes,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrEndTimes,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrStrStartTimes,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrStrEndTimes,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrIsAllDay,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrIsRecurring,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrDaysOfWeek,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrDaysAfterToday);

            /// <summary>
            /// The two sort selectors and their direction flags are passed as separate pairs of
            /// arguments (nSortProp1/bSortAsc1, nSortProp2/bSortAsc2).
            /// </summary>
            [PreserveSig]
            int getOWATodayTasksFolderItems(
                [In, MarshalAs(UnmanagedType.BStr)] string sUserTimeZone,
                [In] int nCultureLCID,
                [In, MarshalAs(UnmanagedType.BStr)] string sDateFormat,
                [In] int nShowTasks,
                [In] int nSortProp1,
                [In, MarshalAs(UnmanagedType.Bool)] bool bSortAsc1,
                [In] int nSortProp2,
                [In, MarshalAs(UnmanagedType.Bool)] bool bSortAsc2,
                [In] int nMaxListItems,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrItemIDs,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrChangeKeys,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrSubjects,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrDueDates,
                [MarshalAs(UnmanagedType.SafeArray)] ref DateTime[] arrStartDates,
                [MarshalAs(UnmanagedType.SafeArray)] ref string[] arrStrDueDates,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrOverdueFlags,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrCompleteFlags,
                [MarshalAs(UnmanagedType.SafeArray)] ref int[] arrRecurringFlags);

            [PreserveSig]
            int getOWATodayTodayDate(
                [In, MarshalAs(UnmanagedType.BStr)] string sUserTimeZone,
                [In] int nCultureLCID,
                [In, MarshalAs(UnmanagedType.BStr)] string sDateFormat,
                [MarshalAs(UnmanagedType.BStr)] ref string sTodayDate,
                [MarshalAs(UnmanagedType.Struct)] ref DateTime dtTodayDate);

            [PreserveSig]
            int updateOWATodayTaskFolderItemCompleteness(
                [In, MarshalAs(UnmanagedType.BStr)] string sUserTimeZone,
                [In, MarshalAs(UnmanagedType.BStr)] string sItemID,
                [In, MarshalAs(UnmanagedType.BStr)] string sChangeKey,
                [In, MarshalAs(UnmanagedType.Bool)] bool bComplete);

            /// <summary>
            /// The five result arrays are out-only, so nothing flows into the callee through them
            /// and it must assign each before returning; the status comes back as an MwResultCode.
            /// </summary>
            [PreserveSig]
            MwResultCode ResolveName(
                [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] outIDs,
                [Out, MarshalAs(UnmanagedType.SafeArray)] out int[] outMbxType,
                [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] outMbxName,
                [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] outSmtpAddress,
                [Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] outContactXml,
                [In, MarshalAs(UnmanagedType.BStr)] string inAmbigName,
                MwResolveNameReturnName inMbxNameType,
                [In, MarshalAs(UnmanagedType.U4)] int inFullContactData);
        }

        /// <summary>
        /// Its InitConnection has the same signature as IPPExAcc.InitConnection, so one public
        /// method of the implementing class can satisfy both interfaces.
        /// </summary>
        [ComVisible(true), Guid("6039387C-6831-4dc8-ABE8-A1146EF81AA9")]
        public interface IPPLightReminders
        {
            /// <summary>
            /// Establishes a connection to an Exchange server and user's mailbox.
            /// </summary>
            /// <param name="inVersionType">[in] Exchange Client Version type enum (RTM, ...)</param>
            /// <param name="inConnectType">[in] Specific connection type enum (Impersonation, RSA, ...)</param>
            /// <param name="inUrl">[in] Input as an EWS URL</param>
            /// <param name="inSMTP">[in] Input as an SMTP address of a specific mailbox</param>
            /// <param name="inUserName">[in] Input as a username for credentials</param>
            /// <param name="inPassword">[in] Input as a password for credentials</param>
            /// <param name="inDomain">[in] Input as a domain for credentials</param>
            [PreserveSig]
            MwResultCode InitConnection(
                VersionType inVersionType,
                ConnectionType inConnectType,
                [MarshalAs(UnmanagedType.BStr)] string inUrl,
                [MarshalAs(UnmanagedType.BStr)] string inSMTP,
                [MarshalAs(UnmanagedType.BStr)] string inUserName,
                [MarshalAs(UnmanagedType.BStr)] string inPassword,
                [MarshalAs(UnmanagedType.BStr)] string inDomain);

            /// <summary>
            /// ReminderMinutesBeforeStart comes back as a string, matching the string-typed
            /// ReminderMinutesBeforeStart property on ItemType.
            /// </summary>
            [PreserveSig]
            int GetMeetingReminderItem(
                [In, MarshalAs(UnmanagedType.BStr)] string AppointmentID,
                [Out, MarshalAs(UnmanagedType.Bool)] out bool ReminderIsSet,
                [Out, MarshalAs(UnmanagedType.BStr)] out string ReminderMinutesBeforeStart,
                [Out, MarshalAs(UnmanagedType.BStr)] out string ChangeKey);

            /// <summary>
            /// Takes an AppointmentID and ChangeKey of the same kind GetMeetingReminderItem returns
            /// through its out parameters.
            /// </summary>
            [PreserveSig]
            int UpdateMeetingReminderItem(
                [In, MarshalAs(UnmanagedType.BStr)] string AppointmentID,
                [In, MarshalAs(UnmanagedType.BStr)] string ChangeKey,
                [In, MarshalAs(UnmanagedType.U1)] bool reminderIsSet,
                [In, MarshalAs(UnmanagedType.BStr)] string reminderMinutesBeforeStart);
        }

        /// <summary>
        /// Values run from FID_MSG_FLD_ROOT = 0 to FID_ROOT = 14, and the order differs from
        /// DistinguishedFolderIdNameType: FID_CALENDAR is 1 while calendar there is 0, so
        /// converting between the two by casting would pick the wrong folder.
        /// </summary>
        [ComVisible(true)]
        public enum MwFolderId
        {
            FID_MSG_FLD_ROOT = 0,
            FID_CALENDAR,
            FID_CONTACTS,
            FID_DELETED_ITEMS,
            FID_DRAFTS,
            FID_INBOX,
            FID_JOURNAL,
            FID_NOTES,
            FID_OUTBOX,
            FID_SENT_ITEMS,
            FID_TASKS,
            FID_JUNK_EMAIL,
            FID_UNKNOWN,
            FID_PUBLIC_FLD_ROOT,
            FID_ROOT
        }

        /// <summary>
        /// Not marked ComVisible; values run FTY_CALENDAR = 0 through FTY_TASKS = 4.
        /// </summary>
        public enum MwFolderType
        {
            FTY_CALENDAR = 0,
            FTY_CONTACTS,
            FTY_FOLDER,
            FTY_SEARCH,
            FTY_TASKS
        }

        /// <summary>
        /// RETURN_DISPLAYNAME is 0 and Name is 1.
        /// </summary>
        [ComVisible(true)]
        public enum MwResolveNameReturnName
        {
            RETURN_DISPLAYNAME = 0,
            Name
        }

        /// <summary>
        /// RC_NO_ERROR is 0, so a zero return means success; the error codes follow as 1 through 8,
        /// ending with RC_ERR_ARENA_TRASHED = 8.
        /// </summary>
        [ComVisible(true)]
        public enum MwResultCode
        {
            RC_NO_ERROR = 0,
            RC_ERR_MAX_SIZE,
            RC_ERR_ZERO_SIZE,
            RC_ERR_ALREADY_EXISTS,
            RC_ERR_INVALID_PARAM,
            RC_ERR_EXCEPTION,
            RC_ERR_FAILED_RETRIEVE_INFO,
            RC_ERR_UNKNOWN,
            RC_ERR_ARENA_TRASHED
        }

        /// <summary>
        /// Not marked ComVisible; ALL_TASKS is 0 and TODAY_TASKS_NOT_COMPLETED is 3.
        /// </summary>
        public enum OWA_TODAY_SHOW_TASKS
        {
            ALL_TASKS = 0,
            TODAY_TASKS,
            TODAY_TASKS_WITH_DUE_DATE,
            TODAY_TASKS_NOT_COMPLETED
        }

        /// <summary>
        /// NONE is 0, then IMPORTANCE 1, DUE_DATE 2, CREATION_TIME 3 and START_DATE 4.
        /// </summary>
        public enum OWA_TODAY_SORT_PROP
        {
            NONE = 0,
            IMPORTANCE,
            DUE_DATE,
            CREATION_TIME,
            START_DATE
        }

        /// <summary>
        /// RTM is 0 and SP1 is 1; both InitConnection methods take this as their first argument.
        /// </summary>
        [ComVisible(true)]
        public enum VersionType
        {
            RTM = 0,
            SP1
        }
    }
}
