/*
 * Wraps one Exchange Web Services SOAP binding for COM callers. InitConnection must run first: it
 * sets process-wide HTTP settings, builds the binding with credentials or cookies for the chosen
 * connection type, and stamps the requested server version on it. getFolderItems then runs a
 * sorted, optionally prefix-filtered FindItem on the contacts folder, the public root or a given
 * folder. It flattens contacts and distribution lists into five parallel ref arrays, expanding
 * list members through GetDistListMembers for public folders. retrieveCalendarFolders lists
 * appointment-class folders below the message root. Failures are written into the shared m_Result,
 * which GetResult returns, and the integer-returning methods give 0, or 1 after a caught
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

namespace TelnoLor
{
    public partial class CPPExAcc
    {
        //mailbox type constants
        public const int MBXTYPE_CONTACT = 1;
        public const int MBXTYPE_MAILBOX = 2;
        public const int MBXTYPE_PRIVATEDL = 3;
        public const int MBXTYPE_PUBLICDL = 4;
        public const int MBXTYPE_PUBLICFOLDER = 5;

        static private char[] CookieSeparators = new char[] { ';', ' ' };

        #region constructor
        public CPPExAcc()
        {
        }
        #endregion

        [ComVisible(true)]
        public struct MwResult
        {
            /// <summary>
            /// The constructor sets this to 0. Failure paths below set it to the numeric EWS
            /// response code of a non-success FindItem message, or to 1 after a caught exception.
            /// </summary>
            public int nEWSErrorID;
            public MwResultCode ResCode;
            public string Description;

            /// <summary>
            /// Builds a result with no EWS error ID and replaces a null or empty description with a
            /// fixed text, so Description is never empty when set through this constructor. A
            /// default-initialized MwResult, such as m_Result before any failure, instead keeps the
            /// zero value of MwResultCode and a null Description.
            /// </summary>
            public MwResult(MwResultCode resCode, string description)
            {
                this.nEWSErrorID = 0;
                this.ResCode = resCode;
                if (!String.IsNullOrEmpty(description))
                {
                    this.Description = description;
                }
                else
                {
                    this.Description = "No error";
                }
            }
        }
        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("64D8A120-7DC2-4a3f-948D-E945B7FBF2E1")]
        public partial class CPPExAccIfcImpl : IPPExAcc, IHoliday, IPPLightReminders
        {
            /// <summary>
            /// The single SOAP binding that InitConnection creates and every request method reuses;
            /// it stays null until InitConnection runs.
            /// </summary>
            TelnoLor.localhost.ExchangeServiceBinding m_ExServBind;
            /// <summary>
            /// Holds the target URL, the credentials and the optional other-mailbox SMTP address.
            /// getFolderItems and retrieveCalendarFolders read openSomebodyElseMailbox and SMTP
            /// from it to point distinguished folders at that mailbox.
            /// </summary>
            ConnectionInformation m_ConnectInfo;
            /// <summary>
            /// Set to true by the logon, RSA and impersonate branches of InitConnection; an unknown
            /// connection type leaves it unchanged.
            /// </summary>
            bool m_bInitialized;
            /// <summary>
            /// Read by SetVersion to choose the server version sent with every request.
            /// </summary>
            VersionType m_VersionType;

            /// <summary>
            /// Shared error record. Each failing method overwrites Description and ResCode, and
            /// sometimes nEWSErrorID. None of the shown methods clears it on success, so it holds
            /// the most recent recorded failure.
            /// </summary>
            MwResult m_Result;
            #region IPPExAccIfc Members

            /// <summary>
            /// Returns a copy of the struct, so changes the caller makes to it do not reach
            /// m_Result.
            /// </summary>
            public MwResult GetResult()
            {
                return m_Result;
            }

            /// <summary>
            /// Configures the shared binding in a fixed order: version field, global HTTP settings,
            /// logging defaults, connection info, certificate callback, binding, server version,
            /// then per-type credentials and finally the URL. SetVersion has to follow the
            /// binding's creation because it writes onto m_ExServBind. Caught exceptions go into
            /// m_Result while hr keeps its earlier value, so callers should check GetResult as well
            /// as the returned code.
            /// </summary>
            public MwResultCode InitConnection(VersionType   inVersionType,
                                           ConnectionType   inConnectType, 
                                           string           inUrl, 
                                           string           inSMTP,
                                           string           inUserName, 
                                           string           inPassword,
                                           string           inDomain)
            {
                MwResultCode hr = MwResultCode.RC_NO_ERROR;
                try
                {
                    m_VersionType = inVersionType;
                    // ServicePointManager settings are process-wide, so turning off the Expect:
                    // 100-continue handshake here also affects every other HTTP request the
                    // process makes.
                    System.Net.ServicePointManager.Expect100Continue = false;

                    // Sets Util.AppName and Util.LogSubDir before the Util.Log calls in the switch
                    // below.
                    setDefaultParams();

                    m_ConnectInfo = new ConnectionInformation(inConnectType);

                    //validate the server certificate
                    System.Net.ServicePointManager.ServerCertificateValidationCallback =
                        new System.Net.Security.RemoteCertificateValidationCallback
                        (
                            delegate(
                                object obj, 
                                System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                                System.Security.Cryptography.X509Certificates.X509Chain chain,
                                System.Net.Security.SslPolicyErrors errors)
                            {
                                // Accepts a server certificate only when the TLS layer reported no
                                // policy errors, such as a name mismatch, an untrusted chain or a
                                // missing certificate. The callback is process-wide, so it
                                // replaces any callback set elsewhere and applies to every
                                // connection.
                                return errors == System.Net.Security.SslPolicyErrors.None;
                            }
                        );

                    //instanciate an exchange service web service binding
                    m_ExServBind = new TelnoLor.localhost.ExchangeServiceBinding();

                    //we don't want no pre-authentication
                    m_ExServBind.PreAuthenticate = false;
                    //no redirect, userredirect
                    m_ExServBind.AllowAutoRedirect = false;

                    //set exchange version
                    SetVersion();

                    // Stored before the switch so that the RSA branch, which copies
                    // m_ConnectInfo.Url onto the binding inside its own try, already sees it.
                    m_ConnectInfo.Url = inUrl;
                    // An address containing '@' switches later folder lookups to that mailbox. A
                    // null string, or one without '@', leaves both fields untouched here.
                    if (inSMTP != null && inSMTP.IndexOf("@") != -1)
                    {
                        m_ConnectInfo.openSomebodyElseMailbox = true;
                        m_ConnectInfo.SMTP = inSMTP;
                    }

                    switch (inConnectType)
                    {
                        case ConnectionType.CT_LOGON:
                            Util.Log(Util.LogType.Info, "Connection type - Logon!", new System.Diagnostics.StackFrame(true).GetMethod());
                            // Only the logon path passes the full set of caller values to
                            // m_ConnectInfo before reading credentials back from it; the
                            // impersonate path reads credentials without this update.
                            m_ConnectInfo.Update(inConnectType, inUrl, inSMTP, inUserName, inPassword, inDomain);
                            m_ExServBind.Credentials = m_ConnectInfo.GetCredentials();
                            m_bInitialized = true;
                            break;
                        case ConnectionType.CT_RSA:
                            Util.Log(Util.LogType.Info, "Connection type - RSA!", new System.Diagnostics.StackFrame(true).GetMethod());
                            try
                            {
                                // The RSA path authenticates with the cookie container from
                                // m_ConnectInfo together with its credentials.
                                m_ExServBind.CookieContainer = m_ConnectInfo.GetCookieContainer();
                                m_ExServBind.Credentials = m_ConnectInfo.GetCredentials();
                                m_ExServBind.Url = m_ConnectInfo.Url;
                                m_bInitialized = true;
                            }
                            catch (Exception exp)
                            {
                                // A failure here is recorded but not rethrown, so execution goes
                                // on to the URL assignment after the switch.
                                m_Result.Description = "InitConnection ";
                                m_Result.Description += exp.Message;
                                m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                                m_Result.Description += " \nSource: ";
                                m_Result.Description += exp.Source;
                                Util.Log(Util.LogType.Error, exp.Message, new System.Diagnostics.StackFrame(true).GetMethod());
                            }
                            m_bInitialized = true;
                            break;
                        case ConnectionType.CT_IMPERSONATE:
                            Util.Log(Util.LogType.Info, "Connection type - Impersonate!", new System.Diagnostics.StackFrame(true).GetMethod());
                            m_ExServBind.Credentials = m_ConnectInfo.GetCredentials();
                            m_bInitialized = true;

                            break;

                        default:
                            // Any other connection type leaves the binding without credentials and
                            // m_bInitialized unchanged. This is the only path on which the method
                            // returns a code other than RC_NO_ERROR.
                            hr = MwResultCode.RC_ERR_UNKNOWN;
                            break;
                    }

                    // Runs for every branch, so the logon and impersonate paths, which do not set
                    // the URL themselves, get it here.
                    if (m_ExServBind != null)
                    {
                        m_ExServBind.Url = m_ConnectInfo.Url;
                    }

                }
                catch (Exception exp)
                {
                    // Catches failures from any earlier step, including the binding constructor
                    // and SetVersion. The inner exception's message is added when there is one,
                    // and nothing is logged on this path.
                    m_Result.Description = " InitConnection Exception ";
                    m_Result.Description += exp.Message;
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    if (exp.InnerException != null)
                    {
                        m_Result.Description += " Inner Exp ";
                        m_Result.Description += exp.InnerException.Message;
                    }
                }

                return hr;
            }

            /// <summary>
            /// Derives the log application name from the running executable. For Client.exe, Name
            /// is "Client.exe", Extension is ".exe" and AppName becomes "Client".
            /// </summary>
            void setDefaultParams()
            {
                {
                    FileInfo info = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
                    Util.AppName = info.Name.Replace(info.Extension, "");
                    Util.LogSubDir = "XmlLog";
                }
            }

            #endregion
            #region private methods
            /// <summary>
            /// Maps VersionType to the request header version: SP1 gives Exchange2007_SP1, while
            /// RTM and any unlisted value give Exchange2007. It dereferences m_ExServBind, so it
            /// must run after the binding exists. retrieveCalendarFolders calls it again to restore
            /// the header it overrides.
            /// </summary>
            void SetVersion()
            {
                TelnoLor.localhost.RequestServerVersion vers = new TelnoLor.localhost.RequestServerVersion();
                switch (m_VersionType)
                {
                    case VersionType.RTM:
                        vers.Version = TelnoLor.localhost.ExchangeVersionType.Exchange2007;
                        break;
                    case VersionType.SP1:
                        vers.Version = TelnoLor.localhost.ExchangeVersionType.Exchange2007_SP1;
                        break;
                    default:
                        vers.Version = TelnoLor.localhost.ExchangeVersionType.Exchange2007;
                        break;
                }
                m_ExServBind.RequestServerVersionValue = vers;
            }

            #endregion
            #region IPPExAccIfc Members

            #region contact/email address methods
            /// <summary>
            /// Returns 0 unless an exception is caught, and 1 in that case. Rows go into the
            /// caller's ref arrays through the Util append helpers, with each row touching all five
            /// arrays so their indexes stay aligned.
            /// </summary>
            public int getFolderItems(
                string folderId,
                bool bPublicFolder,
                string strToFind,
                int nMaxListItems,
                ref string[] arrIdList,
                ref string[] arrDisplayNames,
                ref string[] arrEmails,
                ref int[] arrnItemType,
                ref string[] arrDistMembers
                )
            {
                int bError = 0;
                try
                {
                    // Uses the shared binding. If InitConnection never ran, this is null and
                    // FindItem throws inside the inner try, so the method returns 1.
                    TelnoLor.localhost.ExchangeServiceBinding esb = m_ExServBind;
                    TelnoLor.localhost.FindItemType findItem = new TelnoLor.localhost.FindItemType();

                    // Requests a single page from the start of the folder, so at most
                    // nMaxListItems items come back and later items are not fetched.
                    TelnoLor.localhost.IndexedPageViewType indVType = new TelnoLor.localhost.IndexedPageViewType();
                    indVType.BasePoint = TelnoLor.localhost.IndexBasePointType.Beginning;
                    indVType.MaxEntriesReturned = nMaxListItems;
                    indVType.MaxEntriesReturnedSpecified = true;
                    indVType.Offset = 0;
                    findItem.Item = indVType;
                    findItem.Traversal = TelnoLor.localhost.ItemQueryTraversalType.Shallow;

                    // The default shape plus FileAs, Subject and EmailAddresses, which are the
                    // three fields the loop below reads for contacts and distribution lists.
                    TelnoLor.localhost.ItemResponseShapeType respShape = new TelnoLor.localhost.ItemResponseShapeType();
                    respShape.BaseShape = TelnoLor.localhost.DefaultShapeNamesType.Default;
                    TelnoLor.localhost.PathToUnindexedFieldType unIndexField1 = new TelnoLor.localhost.PathToUnindexedFieldType();
                    TelnoLor.localhost.PathToUnindexedFieldType unIndexField2 = new TelnoLor.localhost.PathToUnindexedFieldType();
                    TelnoLor.localhost.PathToUnindexedFieldType unIndexField3 = new TelnoLor.localhost.PathToUnindexedFieldType();
                    unIndexField1.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.contactsFileAs;
                    unIndexField2.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.itemSubject;
                    unIndexField3.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.contactsEmailAddresses;
                    respShape.AdditionalProperties = new TelnoLor.localhost.PathToUnindexedFieldType[3];
                    respShape.AdditionalProperties[0] = unIndexField1;
                    respShape.AdditionalProperties[1] = unIndexField2;
                    respShape.AdditionalProperties[2] = unIndexField3;
                    findItem.ItemShape = respShape;

                    //restriction
                    if (strToFind.Length != 0)
                    {
                        // Server-side filter: FileAs must start with strToFind, ignoring case. A
                        // null strToFind throws at the length test above and lands in the outer
                        // catch.
                        TelnoLor.localhost.PathToUnindexedFieldType pathToUnId =
                            new TelnoLor.localhost.PathToUnindexedFieldType();
                        pathToUnId.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.contactsFileAs;
                        TelnoLor.localhost.ConstantValueType constValueFileAs =
                            new TelnoLor.localhost.ConstantValueType();
                        constValueFileAs.Value = strToFind;
                        TelnoLor.localhost.ContainsExpressionType containsExpType =
                            new TelnoLor.localhost.ContainsExpressionType();
                        containsExpType.ContainmentModeSpecified = true;
                        containsExpType.ContainmentMode = TelnoLor.localhost.ContainmentModeType.Prefixed;
                        containsExpType.ContainmentComparisonSpecified = true;
                        containsExpType.ContainmentComparison = TelnoLor.localhost.ContainmentComparisonType.IgnoreCase;
                        containsExpType.Constant = constValueFileAs;
                        containsExpType.Item = pathToUnId;   
                    
                        TelnoLor.localhost.RestrictionType restriction =
                            new TelnoLor.localhost.RestrictionType();
                        restriction.Item = containsExpType;
                        findItem.Restriction = restriction;
                    }
                    //define contacts parent folder id
                    TelnoLor.localhost.BaseFolderIdType[] parentFolders = new TelnoLor.localhost.FolderIdType[1];
                    string strOWAFolderID = "";

                    // This is an exact, case-sensitive comparison. "contacts" and
                    // "publicfoldersroot" select distinguished folders, and any other string is
                    // passed through as a folder ID.
                    if (folderId == "contacts")
                    {
                        // Each branch allocates an array of its own element type because arrays
                        // are covariant. Storing a DistinguishedFolderIdType into the
                        // FolderIdType[] created above would throw ArrayTypeMismatchException.
                        parentFolders = new TelnoLor.localhost.DistinguishedFolderIdType[1];
                        parentFolders[0] = new TelnoLor.localhost.DistinguishedFolderIdType();
                        
                        ((TelnoLor.localhost.DistinguishedFolderIdType)parentFolders[0]).Id = TelnoLor.localhost.DistinguishedFolderIdNameType.contacts;
                        // Only the contacts branch targets the other mailbox; the public root and
                        // explicit folder IDs ignore the SMTP setting.
                        if (m_ConnectInfo.openSomebodyElseMailbox)
                        {
                            ((TelnoLor.localhost.DistinguishedFolderIdType)parentFolders[0]).Mailbox = new TelnoLor.localhost.EmailAddressType();
                            ((TelnoLor.localhost.DistinguishedFolderIdType)parentFolders[0]).Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                        }
                    }
                    else if (folderId == "publicfoldersroot")
                    {
                        parentFolders = new TelnoLor.localhost.DistinguishedFolderIdType[1];
                        parentFolders[0] = new TelnoLor.localhost.DistinguishedFolderIdType();
                        ((TelnoLor.localhost.DistinguishedFolderIdType)parentFolders[0]).Id = TelnoLor.localhost.DistinguishedFolderIdNameType.publicfoldersroot;
                    }
                    else
                    {
                        parentFolders = new TelnoLor.localhost.FolderIdType[1];
                        parentFolders[0] = new TelnoLor.localhost.FolderIdType();

                        ((TelnoLor.localhost.FolderIdType)parentFolders[0]).Id = folderId;

                        // The OWA folder ID is built only for public folders. For any other
                        // folder, or when the conversion fails, strOWAFolderID is empty when
                        // passed to ConvertEWSContactID2OWAID.
                        if (bPublicFolder)
                        {
                            if (!BuildPublicFolderOWAIDFromEWSID(folderId, out strOWAFolderID))
                                strOWAFolderID = "";
                        }
                    }
                    findItem.ParentFolderIds = parentFolders;

                    //define a sorting order ascending
                    TelnoLor.localhost.FieldOrderType[] orderType = new TelnoLor.localhost.FieldOrderType[1];
                    // Sorts ascending by FileAs, the same field the restriction tests.
                    orderType[0] = new TelnoLor.localhost.FieldOrderType();
                    TelnoLor.localhost.PathToUnindexedFieldType fileAsFieldType = new TelnoLor.localhost.PathToUnindexedFieldType();
                    fileAsFieldType.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.contactsFileAs;
                    orderType[0].Item = fileAsFieldType;
                    orderType[0].Order = TelnoLor.localhost.SortDirectionType.Ascending;
                    findItem.SortOrder = orderType;

                    //execute the find
                    TelnoLor.localhost.FindItemResponseType respType = null;
                    string strFileAs, strEMail;
                    TelnoLor.localhost.EmailAddressDictionaryEntryType[] emailAddDictTypeArr = null;
                    // 0 marks a contact and 1 a distribution list; the value is written into
                    // arrnItemType for every row.
                    int bContact = 0;
                    try
                    {
                        respType = esb.FindItem(findItem);
                        //process results
                        if (respType != null)
                        {
                            // A null ResponseMessages or Items array throws here and is handled by
                            // the inner catch.
                            if (respType.ResponseMessages.Items.Length > 0)
                            {
                                foreach (TelnoLor.localhost.ResponseMessageType message in respType.ResponseMessages.Items)
                                {
                                    // The cast expects every message to be a FindItem message; any
                                    // other type throws InvalidCastException into the inner catch.
                                    TelnoLor.localhost.FindItemResponseMessageType ritem = (TelnoLor.localhost.FindItemResponseMessageType)message;
                                    if (ritem.ResponseClass == TelnoLor.localhost.ResponseClassType.Success)
                                    {
                                        // The request sets no grouping, so RootFolder.Item is read
                                        // as a plain item array; its Items can still be null when
                                        // nothing matched.
                                        TelnoLor.localhost.ArrayOfRealItemsType arrRealItemType =
                                            (TelnoLor.localhost.ArrayOfRealItemsType)ritem.RootFolder.Item;
                                        //Match Timeline query fails as arrRealItemType.Items is null; 
                                        if (arrRealItemType != null && arrRealItemType.Items != null)
                                        {
                                            foreach (TelnoLor.localhost.ItemType item in arrRealItemType.Items)
                                            {
                                                if (item != null)
                                                {
                                                    bContact = 0;
                                                    // Only contacts and distribution lists produce rows;
                                                    // any other item type is skipped. The DisplayName
                                                    // fallback below casts to ContactItemType without a
                                                    // check. It is reached only for contacts, because
                                                    // the list branch always assigns a non-null name.
                                                    if (item is TelnoLor.localhost.ContactItemType)
                                                    {
                                                        //the item is a contact
                                                        emailAddDictTypeArr = ((TelnoLor.localhost.ContactItemType)item).EmailAddresses;
                                                        strFileAs = ((TelnoLor.localhost.ContactItemType)item).FileAs;
                                                        bContact = 0;
                                                    }
                                                    else if (item is TelnoLor.localhost.DistributionListType)
                                                    {
                                                        //the item is distribution list
                                                        if (item.Subject != null)
                                                            strFileAs = item.Subject;
                                                        else
                                                            strFileAs = "Untitled Distribution List";
                                                        bContact = 1;
                                                    }
                                                    else
                                                        //something we haven't dealt with, skip this one
                                                        continue;

                                                    //no FileAs, take DisplayName
                                                    if (strFileAs == null)
                                                        strFileAs = ((TelnoLor.localhost.ContactItemType)item).DisplayName;
                                                    //sigh..null check again
                                                    if (strFileAs == null)
                                                        strFileAs = "";

                                                    // Local prefix check on the final name, ignoring
                                                    // case. With strToFind "sm", "Smith" passes and
                                                    // "Adams" is dropped. For distribution lists the
                                                    // name tested is the Subject or the untitled text,
                                                    // not the FileAs the server matched, so a list can
                                                    // pass the server filter and still be dropped here.
                                                    if (strToFind.Length <= 0 || strFileAs.ToLower().IndexOf(strToFind.ToLower()) == 0)
                                                    {
                                                        // Computed once per item and reused for every row
                                                        // that item adds. The boolean tells the converter
                                                        // whether the item is a distribution list.
                                                        string strOWAContactID = ConvertEWSContactID2OWAID(folderId, bPublicFolder, strOWAFolderID, bContact == 1, item.ItemId.Id);

                                                        int nCount = 0;
                                                        int nArrLen = 0;
                                                        int nMailboxCount = 0;

                                                        // Counts non-null addresses only when exactly three
                                                        // entries arrive. For any other length nMailboxCount
                                                        // stays 0, so every row of that contact shows its
                                                        // address. Example: three entries with one non-null
                                                        // value give 1 and a plain name. Two non-null values
                                                        // give 2 rows, each showing the name followed by its
                                                        // address in parentheses.
                                                        if (emailAddDictTypeArr != null)
                                                            if (emailAddDictTypeArr.Length == 3)//sometimes we get NULL
                                                                nMailboxCount = (emailAddDictTypeArr[0].Value == null ? 0 : 1) +
                                                                    (emailAddDictTypeArr[1].Value == null ? 0 : 1) +
                                                                    (emailAddDictTypeArr[2].Value == null ? 0 : 1);

                                                        // A contact produces one row in each parallel array
                                                        // per non-null address, so one contact can add zero
                                                        // to three rows. A contact with no addresses adds
                                                        // nothing to any array, although strOWAContactID was
                                                        // already computed for it.
                                                        if (item is TelnoLor.localhost.ContactItemType)
                                                        {
                                                            strEMail = "";
                                                            if (emailAddDictTypeArr != null)
                                                            {
                                                                nArrLen = emailAddDictTypeArr.Length;
                                                                for (nCount = 0; nCount < nArrLen; nCount++)
                                                                {
                                                                    if (emailAddDictTypeArr[nCount].Value != null)
                                                                    {
                                                                        strEMail = emailAddDictTypeArr[nCount].Value;
                                                                        // A contact with no name takes its first non-null
                                                                        // address as its name, and its later rows keep that
                                                                        // name.
                                                                        if (strFileAs.Length == 0)
                                                                            strFileAs = strEMail;
                                                                        Util.AppendStrToArray(strEMail, ref arrEmails);
                                                                        Util.AddIntToArray(bContact, ref arrnItemType);
                                                                        Util.AppendStrToArray(strOWAContactID, ref arrIdList);
                                                                        if (nMailboxCount == 1)
                                                                            Util.AppendStrToArray(strFileAs, ref arrDisplayNames);
                                                                        else
                                                                            Util.AppendStrToArray(strFileAs + " (" + strEMail + ")", ref arrDisplayNames);
                                                                        // An empty member entry keeps arrDistMembers the
                                                                        // same length as the other arrays for contact rows.
                                                                        Util.AppendStrToArray("", ref arrDistMembers);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                            Util.AppendStrToArray("", ref arrEmails);

                                                        //the distribution list does not have email address, so has to create entry at here
                                                        if (!(item is TelnoLor.localhost.ContactItemType))
                                                        {
                                                            // A distribution list adds exactly one row. Its
                                                            // empty address comes from the else branch above,
                                                            // its type, ID and name are added here, and one
                                                            // member entry follows below, since bContact is 1 on
                                                            // this path.
                                                            Util.AddIntToArray(bContact, ref arrnItemType);
                                                            Util.AppendStrToArray(strOWAContactID, ref arrIdList);
                                                            Util.AppendStrToArray(strFileAs, ref arrDisplayNames);
                                                        }

                                                        //go get the distlist member list for public folder only
                                                        if (1 == bContact && bPublicFolder != false)
                                                        {
                                                            string strMembers = "";
                                                            //this is the distribution list
                                                            if (GetDistListMembers(esb, item.ItemId.Id, ref strMembers) == 0)
                                                            {
                                                                Util.AppendStrToArray(strMembers, ref arrDistMembers);
                                                            }
                                                            else
                                                                Util.AppendStrToArray("", ref arrDistMembers);
                                                        }
                                                        else if (1 == bContact)
                                                            Util.AppendStrToArray("", ref arrDistMembers);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A non-success message is recorded with the serialized
                                        // response, the message text, the message XML and the
                                        // response code, and its numeric code goes into
                                        // nEWSErrorID. bError stays 0 on this path. Later messages
                                        // are still processed, and any later failure overwrites
                                        // this record.
                                        m_Result.Description = "GetFolderItems ";
                                        using (StringWriter swriter = new StringWriter())
                                        {
                                            System.Xml.Serialization.XmlSerializer xsrlzr =
                                                new System.Xml.Serialization.XmlSerializer
                                                (typeof(TelnoLor.localhost.FindItemResponseType));
                                            xsrlzr.Serialize(swriter, respType);
                                            m_Result.Description += " Response: ";
                                            m_Result.Description += swriter.ToString();
                                        }
                                        m_Result.Description += ritem.MessageText;
                                        m_Result.Description += " XML: ";
                                        m_Result.Description += ritem.MessageXml;
                                        m_Result.Description += " Response Code: ";
                                        m_Result.Description += ritem.ResponseCode.ToString();
                                        m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                                        m_Result.nEWSErrorID = (int)ritem.ResponseCode;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // Inner catch for sending the request and handling the response. It adds
                        // the serialized request to the description, logs the message and returns
                        // 1 at once.
                        m_Result.Description = " GetFolderItems ";
                        m_Result.Description += exp.Message;
                        m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                        m_Result.nEWSErrorID = 1;
                        m_Result.Description += " \nSource: ";
                        m_Result.Description += exp.Source;

                        if (findItem != null)
                        {
                            using (StringWriter swriter = new StringWriter())
                            {
                                System.Xml.Serialization.XmlSerializer xsrlzr =
                                    new System.Xml.Serialization.XmlSerializer
                                    (typeof(TelnoLor.localhost.FindItemType));
                                xsrlzr.Serialize(swriter, findItem);
                                m_Result.Description += " \nRequest: ";
                                m_Result.Description += swriter.ToString();
                            }
                        }
                        bError = 1;
                        Util.Log(Util.LogType.Error, exp.Message, new System.Diagnostics.StackFrame(true).GetMethod());
                        return bError;
                    }
                }
                catch (Exception exp)
                {
                    // Outer catch for failures while building the request, such as a null
                    // strToFind, or a null m_ConnectInfo on the contacts path. It adds the inner
                    // exception's message but does not log.
                    m_Result.Description = "GetFolderItems Unexpected exception ";
                    m_Result.Description += exp.Message;
                    if (exp.InnerException != null)
                    {
                        m_Result.Description += " InnerExceptionexception ";
                        m_Result.Description += exp.InnerException.Message;
                    }
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    m_Result.nEWSErrorID = 1;
                    bError = 1;
                }

                return bError;
            }

            /// <summary>
            /// Expands one distribution list by item ID and appends each member's name and then its
            /// address, each followed by a carriage return: two members give "N1\rA1\rN2\rA2\r".
            /// strMembers is appended to rather than reset. Returns 1 after recording a caught
            /// exception in m_Result, otherwise 0, including when the first message is not a
            /// success and nothing is appended.
            /// </summary>
            int GetDistListMembers(TelnoLor.localhost.ExchangeServiceBinding esb,
                                    string strDistId, 
                                    ref string strMembers)
            {
                int nRetVal = 0;
                try
                {
                    TelnoLor.localhost.ExpandDLType expType = new TelnoLor.localhost.ExpandDLType();
                    expType.Mailbox = new TelnoLor.localhost.EmailAddressType();
                    expType.Mailbox.ItemId = new TelnoLor.localhost.ItemIdType();
                    expType.Mailbox.ItemId.Id = strDistId;

                    TelnoLor.localhost.ExpandDLResponseType expRespType = esb.ExpandDL(expType);
                    // Only the first response message is examined. A null Items array, a message
                    // of another type (which makes the as-cast null), or a null Mailbox array
                    // throws into the catch below.
                    if (expRespType.ResponseMessages.Items.Length>0 &&
                        expRespType.ResponseMessages.Items[0].ResponseClass ==
                        localhost.ResponseClassType.Success)
                    {
                        TelnoLor.localhost.ExpandDLResponseMessageType expRespMessage =
                            (expRespType.ResponseMessages.Items[0] as
                            TelnoLor.localhost.ExpandDLResponseMessageType);

                        TelnoLor.localhost.ArrayOfDLExpansionType aDLExpType = expRespMessage.DLExpansion;
                        foreach (TelnoLor.localhost.EmailAddressType addressType in aDLExpType.Mailbox)
                        {
                            strMembers += addressType.Name + "\r";
                            strMembers += addressType.EmailAddress + "\r";
                        }
                    }
                }
                catch (Exception exp)
                {
                    m_Result.Description = "GetDistListMembers ";
                    m_Result.Description += exp.Message;
                    m_Result.Description += " \nSource: ";
                    m_Result.Description += exp.Source;
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    m_Result.nEWSErrorID = 1;
                    nRetVal = 1;
                    Util.Log(Util.LogType.Error, exp.Message, new System.Diagnostics.StackFrame(true).GetMethod());
                }
                return nRetVal;
            }

            #endregion

            #region calendar methods
            /// <summary>
            /// Finds calendar folders below the message folder root of the connected mailbox, or of
            /// the other mailbox when one was set. It appends each folder's display name and ID to
            /// the two ref arrays. Returns 0 unless an exception is caught, and 1 in that case;
            /// non-success response messages are skipped without recording anything.
            /// </summary>
            public int retrieveCalendarFolders(
                ref string[] strFolderNames,
                ref string[] strFolderIDs
                )
            {
                int nRetVal = 0;
                // m_ExServBind must already exist. Without a prior InitConnection, esb is null and
                // the assignment below throws outside the try, so neither the error record nor the
                // version restore happens; m_ConnectInfo is also read before the try.
                TelnoLor.localhost.ExchangeServiceBinding esb = m_ExServBind;

                // This overwrites the version chosen by SetVersion on the shared binding for this
                // request; SetVersion puts it back before the method returns.
                TelnoLor.localhost.RequestServerVersion vers = new TelnoLor.localhost.RequestServerVersion();
                vers.Version = TelnoLor.localhost.ExchangeVersionType.Exchange2007_SP1;
                esb.RequestServerVersionValue = vers;

                TelnoLor.localhost.FindFolderType findFolder = new TelnoLor.localhost.FindFolderType();
                // Deep traversal returns matching folders at any depth, not only the root's direct
                // children.
                findFolder.Traversal = TelnoLor.localhost.FolderQueryTraversalType.Deep;

                TelnoLor.localhost.FolderResponseShapeType respShapeTyp = new TelnoLor.localhost.FolderResponseShapeType();
                // Only the folder ID plus the display name and folder class are requested, the
                // fields used below.
                respShapeTyp.BaseShape = TelnoLor.localhost.DefaultShapeNamesType.IdOnly;

                TelnoLor.localhost.PathToUnindexedFieldType field1 = new TelnoLor.localhost.PathToUnindexedFieldType();
                field1.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.folderDisplayName;
                TelnoLor.localhost.PathToUnindexedFieldType field2 = new TelnoLor.localhost.PathToUnindexedFieldType();
                field2.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.folderFolderClass;
                respShapeTyp.AdditionalProperties = new TelnoLor.localhost.PathToUnindexedFieldType[2];
                respShapeTyp.AdditionalProperties[0] = field1;
                respShapeTyp.AdditionalProperties[1] = field2;

                findFolder.FolderShape = respShapeTyp;

                TelnoLor.localhost.BaseFolderIdType[] parIDs = new TelnoLor.localhost.DistinguishedFolderIdType[1];
                parIDs[0] = new TelnoLor.localhost.DistinguishedFolderIdType();
                ((TelnoLor.localhost.DistinguishedFolderIdType)parIDs[0]).Id = TelnoLor.localhost.DistinguishedFolderIdNameType.msgfolderroot;

                if (m_ConnectInfo.openSomebodyElseMailbox)
                {
                    ((TelnoLor.localhost.DistinguishedFolderIdType)parIDs[0]).Mailbox = new TelnoLor.localhost.EmailAddressType();
                    ((TelnoLor.localhost.DistinguishedFolderIdType)parIDs[0]).Mailbox.EmailAddress = m_ConnectInfo.SMTP;
                }
                findFolder.ParentFolderIds = parIDs;

                TelnoLor.localhost.PathToUnindexedFieldType folderClassType = new TelnoLor.localhost.PathToUnindexedFieldType();
                folderClassType.FieldURI = TelnoLor.localhost.UnindexedFieldURIType.folderFolderClass;
                TelnoLor.localhost.ConstantValueType folderClassConst = new TelnoLor.localhost.ConstantValueType();
                // With FullString and IgnoreCase, a folder matches only when its whole class
                // equals this text apart from letter case. A class that merely starts with it is
                // not returned.
                folderClassConst.Value = "IPF.Appointment";                
                TelnoLor.localhost.ContainsExpressionType folderClassContainsExpType = new TelnoLor.localhost.ContainsExpressionType();
                folderClassContainsExpType.ContainmentModeSpecified = true;
                folderClassContainsExpType.ContainmentMode = TelnoLor.localhost.ContainmentModeType.FullString;
                folderClassContainsExpType.ContainmentComparisonSpecified = true;
                folderClassContainsExpType.ContainmentComparison = TelnoLor.localhost.ContainmentComparisonType.IgnoreCase;
                folderClassContainsExpType.Constant = folderClassConst;
                folderClassContainsExpType.Item = folderClassType;   
                TelnoLor.localhost.RestrictionType restriction = new TelnoLor.localhost.RestrictionType();
                restriction.Item = folderClassContainsExpType;
                findFolder.Restriction = restriction;

                try
                {
                    TelnoLor.localhost.FindFolderResponseType findFolderResp = esb.FindFolder(findFolder);
                    if (findFolderResp.ResponseMessages.Items.Length > 0)
                    {
                        foreach (TelnoLor.localhost.ResponseMessageType message in findFolderResp.ResponseMessages.Items)
                        {
                            TelnoLor.localhost.FindFolderResponseMessageType ritem = (TelnoLor.localhost.FindFolderResponseMessageType)message;
                            if (ritem.ResponseClass == TelnoLor.localhost.ResponseClassType.Success)
                            {
                                // Each returned folder adds one entry to both arrays in the same
                                // order, so index i of the names matches index i of the IDs. A
                                // null Folders array throws into the catch.
                                TelnoLor.localhost.BaseFolderType[] brArr = ritem.RootFolder.Folders;
                                foreach (TelnoLor.localhost.BaseFolderType br in brArr)
                                {
                                    Util.AppendStrToArray(br.DisplayName, ref strFolderNames);
                                    Util.AppendStrToArray(br.FolderId.Id, ref strFolderIDs);
                                }                                
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    m_Result.Description = "retrieveCalendarFolders ";
                    m_Result.Description += exp.Message;
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    m_Result.nEWSErrorID = 1;
                    // Unlike the other handlers, this one logs the built description rather than
                    // the bare exception message. It also falls through to the version restore
                    // below instead of returning early.
                    Util.Log(Util.LogType.Error, m_Result.Description, new System.Diagnostics.StackFrame(true).GetMethod());
                    nRetVal = 1;
                }
                // This sits after the catch, so the version restore also runs after a caught
                // failure.
                SetVersion();
                return nRetVal;
            }
            #endregion


            #endregion //IPPExAccIfc Members
        }
    }
}
