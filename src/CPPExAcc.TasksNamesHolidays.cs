/*
 * Wraps Exchange Web Services calls made through the shared m_ExServBind binding: marking a task
 * complete or incomplete, resolving an ambiguous name into parallel result arrays with optional
 * contact XML, and running a find, update and add pass over holiday appointments. Failures are
 * reported through a return code and through the shared m_Result object. Each failing call
 * overwrites m_Result's Description and ResCode, and some paths also set nEWSErrorID, so callers
 * should read it right after the failed call. ResolveName relies on the private resolveName,
 * getMailboxTypeInt and createContactList helpers, and neither ResolveName nor resolveName queries
 * the server until m_bInitialized is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using TelnoLor.localhost;
using MWPP.Shared;
using MWPP.Shared.Utils;

namespace TelnoLor
{
    public partial class CPPExAcc
    {
        /// <summary>
        /// implements the CPPExAcc class methods.
        /// </summary>
        public partial class CPPExAccIfcImpl : IPPExAcc, IHoliday, IPPLightReminders
        {

            /// <summary>
            /// Sets a task's PercentComplete to 100 or 0 and, when completing, also its
            /// CompleteDate, all in one UpdateItem call. The int result shows where it stopped: 0
            /// for success, which includes a null response or one with no messages; 1 for a missing
            /// argument; 2 for an unknown time zone; 3 for a non-success response message; 4 for an
            /// exception from the call or from reading its response; and 5 for any other exception.
            /// On every nonzero result the text in m_Result.Description is also written to the
            /// console.
            /// </summary>
            public int updateOWATodayTaskFolderItemCompleteness(string sUserTimeZone, string sItemID, string sChangeKey, bool bComplete)
            {
                int nReturn = 0;

                try
                {
                    // All three strings are required. The time zone is checked even when bComplete
                    // is false, although only the completion branch uses it.
                    if (String.IsNullOrEmpty(sItemID) || String.IsNullOrEmpty(sChangeKey) || String.IsNullOrEmpty(sUserTimeZone))
                    {
                        var sbDesc = new StringBuilder(512);
                        // Each missing value is logged as a placeholder so the message shows which
                        // argument failed. For example, an empty sChangeKey logs sChangeKey=<null
                        // or empty> while the other two show their real values.
                        sbDesc.AppendFormat("updateOWATodayTaskFolderItemCompleteness Invalid params: sUserTimeZone={0} sItemID={1} sChangeKey={2}", String.IsNullOrEmpty(sUserTimeZone) ? "<null or empty>" : sUserTimeZone, String.IsNullOrEmpty(sItemID) ? "<null or empty>" : sItemID, String.IsNullOrEmpty(sChangeKey) ? "<null or empty>" : sChangeKey);
                        m_Result.Description = sbDesc.ToString();
                        m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
                        m_Result.nEWSErrorID = 1;
                        Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());
                        nReturn = 1;
                        Console.WriteLine(m_Result.Description);
                        return nReturn;
                    }

                    // The lookup happens before any request is built, so an unrecognised zone name
                    // returns 2 without contacting the server.
                    var tzInfo = TimeZoneManager.Instance.GetTimeZoneInfo(sUserTimeZone);
                    if (tzInfo == null)
                    {
                        m_Result.Description = "updateOWATodayTaskFolderItemCompleteness TimeZone information not available: " + sUserTimeZone;
                        m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                        m_Result.nEWSErrorID = 1;
                        Util.Log(Util.LogType.Error, m_Result.Description);
                        nReturn = 2;
                        Console.WriteLine(m_Result.Description);
                        return nReturn;
                    }

                    // Build the item ID instance of the item to change.
                    var itemId = new ItemIdType();
                    // Id and ChangeKey come straight from the caller and were checked above to be
                    // non-empty.
                    itemId.Id = sItemID;
                    itemId.ChangeKey = sChangeKey;

                    var percentPath = new PathToUnindexedFieldType();
                    // The field path tells the server which property the paired TaskType value
                    // applies to; each SetItemField needs both halves.
                    percentPath.FieldURI = UnindexedFieldURIType.taskPercentComplete;

                    // Set the percent complete -- PercentComplete is sent in both cases, and CompleteDate as well
                    // when the task is complete.
                    var percentTask = new TaskType();
                    // Completeness is all-or-nothing: true maps to 100 and false to 0, so a partly
                    // done task is reset to 0 when it is marked incomplete.
                    percentTask.PercentComplete = (bComplete ? 100.0D : 0.0);
                    // The Specified flag must be true, or the XML serializer leaves
                    // PercentComplete out of the request.
                    percentTask.PercentCompleteSpecified = true;

                    // Create the percent complete field.
                    var percentTaskField = new SetItemFieldType();
                    percentTaskField.Item = percentPath;
                    percentTaskField.Item1 = percentTask;

                    // Stays null when bComplete is false, and the update array below leaves it out
                    // in that case.
                    SetItemFieldType completeTaskField = null;

                    // Set CompleteDate only if PercentComplete = 100%
                    if (bComplete)
                    {
                        // CompleteDate is the start of today in the user's zone, expressed in UTC.
                        // The current UTC time is shifted into the zone, Date truncates it to
                        // 00:00, and the result is shifted back. A completion at 15:42 local time
                        // therefore records that local day's midnight, not the moment of
                        // completion.
                        DateTime userTimeZoneNow = MWPP.Shared.Utils.TimeZoneInfo.ConvertUtcToTimeZone(DateTime.UtcNow, tzInfo);
                        DateTime userTimeZoneMidnight = userTimeZoneNow.Date;
                        DateTime completeDateInUtcTimeZone = MWPP.Shared.Utils.TimeZoneInfo.ConvertTimeZoneToUtc(userTimeZoneMidnight, tzInfo);
                        
                        var completeDatePath = new PathToUnindexedFieldType();
                        completeDatePath.FieldURI = UnindexedFieldURIType.taskCompleteDate;

                        var completeTask = new TaskType();
                        completeTask.CompleteDate = completeDateInUtcTimeZone;
                        // Without CompleteDateSpecified the serializer would omit the date even
                        // though it was assigned.
                        completeTask.CompleteDateSpecified = true;

                        // Create the complete date field.
                        completeTaskField = new SetItemFieldType();
                        completeTaskField.Item = completeDatePath;
                        completeTaskField.Item1 = completeTask;
                    }

                    // Add the percent complete field.
                    ItemChangeDescriptionType[] arrItemDesc = null;
                    // The percent complete is always changed; a complete task also gets its date.
                    if (bComplete)
                        arrItemDesc = new ItemChangeDescriptionType[] { percentTaskField, completeTaskField };
                    else
                        arrItemDesc = new ItemChangeDescriptionType[] { percentTaskField };

                    // Package all the updates together in an ItemChange object array.
                    var update = new UpdateItemType();
                    // AlwaysOverwrite makes the server apply these values even if the item has
                    // changed since the given change key was read.
                    update.ConflictResolution = ConflictResolutionType.AlwaysOverwrite;
                    update.ItemChanges = new ItemChangeType[1]; // We're changing one item.
                    // A single ItemChange carries every field update for this item, so the percent
                    // and the date are applied together in one request.
                    update.ItemChanges[0] = new ItemChangeType();
                    update.ItemChanges[0].Item = itemId;
                    update.ItemChanges[0].Updates = arrItemDesc;

                    UpdateItemResponseType response = null;
                    try
                    {
                        // Call the Web service.
                        response = m_ExServBind.UpdateItem(update);
                        // A null response or an empty message list leaves nReturn at 0, so those
                        // cases count as success.
                        if (response != null && response.ResponseMessages.Items.Length > 0)
                        {
                            ResponseMessageType[] retResMsgs = response.ResponseMessages.Items;
                            foreach (ResponseMessageType resMsg in retResMsgs)
                            {
                                // The explicit cast throws if a message has another type. That
                                // exception is caught by the handler below and yields 4.
                                UpdateItemResponseMessageType rm = (UpdateItemResponseMessageType)resMsg;
                                // Only the first non-success message is reported: its details
                                // replace Description and the break ends the loop. Any class other
                                // than Success, including Warning, counts as failure here.
                                if (rm.ResponseClass != ResponseClassType.Success)
                                {
                                    // Log the response
                                    m_Result.Description = "updateOWATodayTaskFolderItemCompleteness ";

                                    using (StringWriter sw = new StringWriter())
                                    {
                                        // The whole response is serialized and appended, so the
                                        // log holds every message and not only the one that
                                        // triggered the failure.
                                        XmlSerializer mySerializer = new XmlSerializer(typeof(UpdateItemResponseType));
                                        mySerializer.Serialize(sw, response);

                                        m_Result.Description += " Response: ";
                                        m_Result.Description += sw.ToString();
                                    }

                                    // Log the response message
                                    if (rm.MessageText != null)
                                    {
                                        m_Result.Description += rm.MessageText;
                                    }

                                    m_Result.Description += " XML: ";
                                    // MessageText and MessageXml are optional and add nothing when
                                    // missing, but the " XML: " label is always written.
                                    if (rm.MessageXml != null)
                                    {
                                        m_Result.Description += rm.MessageXml.ToString();
                                    }

                                    m_Result.Description += " Response Code: ";
                                    m_Result.Description += rm.ResponseCode.ToString();

                                    m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                                    // On this path nEWSErrorID carries the numeric EWS response
                                    // code, whereas every other failure path in this method sets
                                    // it to 1.
                                    m_Result.nEWSErrorID = (int)(rm.ResponseCode);
                                    Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());
                                    nReturn = 3;

                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Covers transport failures from UpdateItem as well as errors while
                        // reading the response, such as the cast above. The serialized request is
                        // appended so the log shows exactly which changes were sent.
                        m_Result.Description = " updateOWATodayTaskFolderItemCompleteness ";
                        m_Result.Description += ex.Message;
                        m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                        m_Result.nEWSErrorID = 1;

                        m_Result.Description += " \nSource: ";
                        m_Result.Description += ex.Source;

                        if (update != null)
                        {
                            using (StringWriter sw = new StringWriter())
                            {
                                XmlSerializer mySerializer = new XmlSerializer(typeof(UpdateItemType));

                                mySerializer.Serialize(sw, update);

                                m_Result.Description += " \nRequest: ";
                                m_Result.Description += sw.ToString();
                            }
                        }

                        Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());
                        nReturn = 4;
                    }
                }
                catch (Exception exGlobal)
                {
                    // Reached by exceptions outside the service call, for example while building
                    // the request or converting times. The inner exception's message is added when
                    // one exists.
                    m_Result.Description = "updateOWATodayTaskFolderItemCompleteness Unexpected exception ";
                    m_Result.Description += exGlobal.Message;
                    if (exGlobal.InnerException != null)
                    {
                        m_Result.Description += " InnerExceptionexception ";
                        m_Result.Description += exGlobal.InnerException.Message;
                    }

                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                    m_Result.nEWSErrorID = 1;
                    Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());
                    nReturn = 5;
                }

                // The early returns for codes 1 and 2 print their own message, so this print
                // covers codes 3, 4 and 5.
                if (nReturn != 0)
                {
                    Console.WriteLine(m_Result.Description);
                }

                return nReturn;
            }
            
            /// <summary>
            /// Resolves inAmbigName against Active Directory and keeps only the results whose
            /// mailbox type is Mailbox. They are returned as parallel out arrays, where index i of
            /// every array describes the same match. Returns RC_NO_ERROR with all five arrays null
            /// when nothing matches.
            /// </summary>
            public MwResultCode ResolveName(out string[] outIDs, out int[] outMbxType, out string[] outMbxName, out string[] outSmtpAddress, out string[] outContactXml, string inAmbigName, MwResolveNameReturnName inMbxNameType, int inFullContactData)
            {
                MwResultCode retCode = MwResultCode.RC_NO_ERROR;
                // Every out parameter is nulled first, so each return path, including the early
                // error returns and the exception handlers, leaves them assigned.
                outIDs = null;
                outMbxType = null;
                outMbxName = null;
                outSmtpAddress = null;
                outContactXml = null;

                try
                {
                    // Without initialization no service call is attempted and RC_ERR_ARENA_TRASHED
                    // is returned.
                    if (!m_bInitialized)
                    {
                        Util.Log(Util.LogType.Error, "EWS not initialized", new StackFrame(true).GetMethod());
                        return MwResultCode.RC_ERR_ARENA_TRASHED;
                    }

                    // Null and empty names are rejected before any service call.
                    if (null == inAmbigName || 0 == inAmbigName.Length)
                    {
                        Util.Log(Util.LogType.Error, "Invalid parameters", new StackFrame(true).GetMethod());
                        return MwResultCode.RC_ERR_INVALID_PARAM;
                    }

                    try
                    {
                        bool fullContactData;
                        // Full contact data is requested when the caller asks for it or asks for
                        // display names, because the display name is read from the returned
                        // Contact. For example, inFullContactData 0 with RETURN_DISPLAYNAME still
                        // requests it, while 0 with any other name type does not.
                        if ((inFullContactData == 0) && (inMbxNameType != MwResolveNameReturnName.RETURN_DISPLAYNAME))
                        {
                            fullContactData = false;
                        }
                        else
                        {
                            fullContactData = true;
                        }

                        List<ResolutionType> resStruct = resolveName(inAmbigName, fullContactData, ResolveNamesSearchScopeType.ActiveDirectory);
                        // Results of any other mailbox type, such as contacts and distribution
                        // lists, are dropped here, so they never reach the out arrays.
                        List<ResolutionType> resMailboxes = resStruct.FindAll(delegate(ResolutionType mbx) { return (MailboxTypeType.Mailbox == (mbx.Mailbox.MailboxType)); });

                        // When no mailbox matched, the arrays stay null rather than becoming empty
                        // arrays.
                        if (resMailboxes.Count > 0)
                        {
                            int   Count = resMailboxes.Count;
                            outIDs        = new string[Count];
                            outMbxType    = new int[Count];
                            outMbxName    = new string[Count];
                            outSmtpAddress = new string[Count];
                            outContactXml = new string[Count];
                            
                            for (int i = 0; i < Count; i++)
                            {
                                // A result without an ItemId leaves its ID slot null.
                                outIDs[i] = resMailboxes[i].Mailbox.ItemId == null ? null : resMailboxes[i].Mailbox.ItemId.Id;
                                // Because of the filter above, every entry here has type Mailbox
                                // and so maps to MBXTYPE_MAILBOX.
                                outMbxType[i] = getMailboxTypeInt(resMailboxes[i].Mailbox.MailboxType);
                                outSmtpAddress[i] = resMailboxes[i].Mailbox.EmailAddress;
                                outMbxName[i] = resMailboxes[i].Mailbox.Name;
                                // Without a Contact, the slot keeps the mailbox Name and its
                                // contact XML entry stays null.
                                if (resMailboxes[i].Contact != null)
                                {
                                    // The display name replaces the mailbox Name only when a
                                    // Contact came back, so without one the Name is returned even
                                    // if display names were asked for.
                                    if (inMbxNameType == MwResolveNameReturnName.RETURN_DISPLAYNAME)
                                    {
                                        outMbxName[i] = resMailboxes[i].Contact.DisplayName;
                                    }

                                    if (inFullContactData != 0)
                                    {
                                        // The single contact is wrapped in a one-element array so
                                        // the bulk converter can be reused; list[0] then holds its
                                        // converted form.
                                        ContactItemType[] arrContacts = new ContactItemType[1];
                                        arrContacts[0] = resMailboxes[i].Contact;
                                        List<ContactItem> list = new List<ContactItem>(1);
                                        createContactList(list, arrContacts);

                                        using (StringWriter sw = new StringWriter())
                                        {
                                            // The converted ContactItem, not the raw EWS contact,
                                            // is what gets serialized into the XML string for this
                                            // index.
                                            XmlSerializer mySerializer = new XmlSerializer(typeof(ContactItem));                                        
                                            mySerializer.Serialize(sw, list[0]);
                                            outContactXml[i] = sw.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception part way through the loop leaves the out arrays partly
                        // filled. The method then returns RC_ERR_EXCEPTION with the message and
                        // source recorded in m_Result.
                        m_Result.Description = e.Message;
                        m_Result.Description += " \nSource: ";
                        m_Result.Description += e.Source;

                        m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;

                        Util.Log(Util.LogType.Error, e.Message, new StackFrame(true).GetMethod());
                        retCode = MwResultCode.RC_ERR_EXCEPTION;
                    }
                }
                catch (Exception exUnexpected)
                {
                    // Records the failure in m_Result, adding the inner exception's message when
                    // one exists.
                    m_Result.Description = " ResolveName Exception ";
                    m_Result.Description += exUnexpected.Message;
                    m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;

                    if (exUnexpected.InnerException != null)
                    {
                        m_Result.Description += " Inner Exp ";
                        m_Result.Description += exUnexpected.InnerException.Message;
                    }
                }

                return retCode;
            }

            /// <summary>
            /// method that calls the EWS repeatedly and encapsulates the resolveName(.)... 
            /// method.
            /// http://msdn2.microsoft.com/en-us/library/bb409286.aspx
            /// http://msdn2.microsoft.com/en-us/library/bb405343.aspx
            /// </summary>
            /// <param name="ambigName"></param>
            /// <param name="fullContactData"></param>
            /// <param name="searchScope"></param>
            /// <returns></returns>
            private List<ResolutionType> resolveName(string ambigName, Boolean fullContactData, ResolveNamesSearchScopeType searchScope)
            {
                // The list returned is never null. It is empty when the binding is not
                // initialized, when the name is empty, when the server reports an error, or when
                // the call throws before any resolution is copied. This lets ResolveName filter it
                // without a null check.
                List<ResolutionType> container = new List<ResolutionType>();

                if (m_bInitialized)
                {
                    if (!string.IsNullOrEmpty(ambigName))
                    {
                        ResolveNamesType request = new ResolveNamesType();
                        
                        // The flag controls whether each resolution carries a Contact, which
                        // ResolveName needs for display names and contact XML.
                        request.ReturnFullContactData = fullContactData;
                        request.UnresolvedEntry = ambigName;
                        request.SearchScope = searchScope;

                        try
                        {
                            ResolveNamesResponseType response = m_ExServBind.ResolveNames(request);
                            // Only the first response message is examined. Any class other than
                            // Error, such as Warning, is treated as usable and its resolutions are
                            // copied in server order.
                            if (ResponseClassType.Error != (response.ResponseMessages.Items[0].ResponseClass))
                            {
                                ResolveNamesResponseMessageType r = response.ResponseMessages.Items[0] as ResolveNamesResponseMessageType;
                                foreach (ResolutionType resolution in r.ResolutionSet.Resolution)
                                {
                                     container.Add(resolution);
                                }
                            }
                            else
                            {
                                // A server error is only logged; unlike the exception path below,
                                // it leaves m_Result unchanged.
                                Util.Log(Util.LogType.Error, response.ResponseMessages.Items[0].MessageText, new StackFrame(true).GetMethod());
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions are recorded in m_Result and swallowed, so the caller
                            // sees an empty or partial list rather than an exception.
                            m_Result.Description = "ResolveName ";
                            m_Result.Description += ex.Message;
                            m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;

                            Util.Log(Util.LogType.Error, ex.Message, new StackFrame(true).GetMethod());
                        }
                    }
                }

                return container;
            }

            /// <summary>
            /// Translates the EWS mailbox type into the integer constants returned to callers. An
            /// unlisted value throws ArgumentOutOfRangeException, which ResolveName catches and
            /// turns into RC_ERR_EXCEPTION.
            /// </summary>
            private static int getMailboxTypeInt(MailboxTypeType type)
            {
                switch (type)
                {
                    case MailboxTypeType.Contact:
                        return MBXTYPE_CONTACT;
                    case MailboxTypeType.Mailbox:
                        return MBXTYPE_MAILBOX;
                    case MailboxTypeType.PrivateDL:
                        return MBXTYPE_PRIVATEDL;
                    case MailboxTypeType.PublicDL:
                        return MBXTYPE_PUBLICDL;
                    case MailboxTypeType.PublicFolder:
                        return MBXTYPE_PUBLICFOLDER;
                    default:
                        throw new ArgumentOutOfRangeException("Unknown mailbox type");
                }
            }

            /// <summary>
            /// Converts each EWS contact into a ContactItem and appends it to ret, one entry per
            /// input element and in input order. ret is not cleared first, so results follow any
            /// entries it already holds. Birthday, ContactSource and WeddingAnniversary are set
            /// only when their Specified flags are true; otherwise they keep their defaults.
            /// </summary>
            private static void createContactList(List<ContactItem> ret, ContactItemType[] arrContacts)
            {
                // return immediately if there are no contacts
                if (null == arrContacts)
                {
                    return;
                }

                // enumerate through the array, packaging
                // them in a List of contacts
                foreach (ContactItemType it in arrContacts)
                {
                    ContactItem ci = new ContactItem();
                    ci.AssistantName = it.AssistantName;
                    if (it.BirthdaySpecified)
                    {
                        // The Specified check keeps an absent birthday from appearing as the
                        // DateTime default value.
                        ci.Birthday = new Nullable<DateTime>(it.Birthday);
                    }
                    ci.BusinessHomePage = it.BusinessHomePage;

                    int i;
                    // Serialize the Children array
                    if (null != it.Children)
                    { 
                        // Children and Companies are copied element by element into new arrays of
                        // the same length. A null source leaves the target property unset.
                        ci.Children = new string[it.Children.Length];
                        for (i = 0 ; i < it.Children.Length ; i++)
                        {
                            ci.Children[i] = it.Children[i];
                        }
                    }

                    // Serialize the Companies array
                    if (null != it.Companies)
                    {
                        ci.Companies = new string[it.Companies.Length];
                        for (i = 0 ; i < it.Companies.Length ; i++)
                        {
                            ci.Companies[i] = it.Companies[i];
                        }
                    }

                    ci.CompanyName = it.CompanyName;
                    if (it.ContactSourceSpecified)
                    { 
                        // ContactSource is stored as the integer value of its enum.
                        ci.ContactSource = new Nullable<int>((int)(it.ContactSource));
                    }
                    ci.Department = it.Department;
                    ci.DisplayName = it.DisplayName;

                    // Some contacts may not have email addresses
                    if (null != it.EmailAddresses)
                    {
                        // Entries are matched by key. If a key appears twice the later value wins,
                        // and keys other than the three handled are ignored.
                        foreach (EmailAddressDictionaryEntryType ea in it.EmailAddresses)
                        {
                            switch (ea.Key)
                            { 
                                case (EmailAddressKeyType.EmailAddress1):
                                    {
                                        ci.EmailAddress1 = ea.Value;
                                        break;
                                    }
                                case (EmailAddressKeyType.EmailAddress2):
                                    {
                                        ci.EmailAddress2 = ea.Value;
                                        break;
                                    }
                                case (EmailAddressKeyType.EmailAddress3):
                                    {
                                        ci.EmailAddress3 = ea.Value;
                                        break;
                                    }
                                default:
                                    {
                                        // There are no more keys in the O2007 schema
                                        break;
                                    }
                            }
                        }
                    }

                    ci.FileAs = it.FileAs;

                    if (it.FileAsMappingSpecified)
                    {
                        // FileAsMapping is copied as its integer value only when the server marked
                        // it as specified.
                        ci.FileAsMapping = (int) it.FileAsMapping;
                    }

                    // Serialize the complete name if it's specified
                    if (it.CompleteName != null)
                    {
                        // Name parts come only from CompleteName, so a contact without it gets no
                        // first, last or full name here, although Surname is still copied further
                        // down.
                        ci.FirstName = it.CompleteName.FirstName;
                        ci.FullName = it.CompleteName.FullName;
                        ci.Initials = it.CompleteName.Initials;
                        ci.LastName = it.CompleteName.LastName;
                        ci.MiddleName = it.CompleteName.MiddleName;
                        ci.NickName = it.CompleteName.Nickname;
                        ci.Suffix = it.CompleteName.Suffix;
                        ci.Title = it.CompleteName.Title;
                        ci.YomiFirstName = it.CompleteName.YomiFirstName;
                        ci.YomiLastName = it.CompleteName.YomiLastName;
                    }

                    ci.JobTitle = it.JobTitle;
                    ci.Manager = it.Manager;
                    ci.Mileage = it.Mileage;
                    ci.OfficeLocation = it.OfficeLocation;
                    // PhoneNumber is always allocated, even for a contact with no numbers, so code
                    // reading the result does not need a null check on it.
                    ci.PhoneNumber = new PhoneNumbers();
                    
                    // Serialize the phone numbers
                    // Not all contacts have phone numbers
                    if (it.PhoneNumbers != null)
                    {
                        foreach (PhoneNumberDictionaryEntryType pn in it.PhoneNumbers)
                        {
                            // A key with no case here is skipped. Repeated keys overwrite, so the
                            // last value for each key is kept.
                            switch (pn.Key)
                            {
                                case (PhoneNumberKeyType.AssistantPhone):
                                    {
                                        ci.PhoneNumber.AssistantPhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.BusinessFax):
                                    {
                                        ci.PhoneNumber.BusinessFax = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.BusinessPhone):
                                    {
                                        ci.PhoneNumber.BusinessPhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.BusinessPhone2):
                                    {
                                        ci.PhoneNumber.BusinessPhone2 = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.Callback):
                                    {
                                        ci.PhoneNumber.Callback = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.CarPhone):
                                    {
                                        ci.PhoneNumber.CarPhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.CompanyMainPhone):
                                    {
                                        ci.PhoneNumber.CompanyMainPhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.HomeFax):
                                    {
                                        ci.PhoneNumber.HomeFax = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.HomePhone):
                                    {
                                        ci.PhoneNumber.HomePhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.HomePhone2):
                                    {
                                        ci.PhoneNumber.HomePhone2 = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.Isdn):
                                    {
                                        ci.PhoneNumber.Isdn = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.MobilePhone):
                                    {
                                        ci.PhoneNumber.MobilePhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.OtherFax):
                                    {
                                        ci.PhoneNumber.OtherFax = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.OtherTelephone):
                                    {
                                        ci.PhoneNumber.OtherTelephone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.Pager):
                                    {
                                        ci.PhoneNumber.Pager = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.PrimaryPhone):
                                    {
                                        ci.PhoneNumber.PrimaryPhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.RadioPhone):
                                    {
                                        ci.PhoneNumber.RadioPhone = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.Telex):
                                    {
                                        ci.PhoneNumber.Telex = pn.Value;
                                        break;
                                    }
                                case (PhoneNumberKeyType.TtyTddPhone):
                                    {
                                        ci.PhoneNumber.TtyTddPhone = pn.Value;
                                        break;
                                    }
                            }
                        }
                    }

                    // Addresses are optional; when they are absent, none of the three address
                    // properties is assigned.
                    if (it.PhysicalAddresses != null)
                    {
                        foreach (PhysicalAddressDictionaryEntryType pa in it.PhysicalAddresses)
                        {
                            switch (pa.Key)
                            {
                                case (PhysicalAddressKeyType.Home):
                                    {
                                        // Each address key gets a fresh PhysicalAddress.
                                        // IsDefaultMailingAddress is set only when
                                        // PostalAddressIndex is specified and names the same kind.
                                        // For example, a contact with Home and Business addresses
                                        // and PostalAddressIndex Business marks only the business
                                        // address as the default.
                                        ci.PhysicalAddressesHome = new PhysicalAddress();
                                        
                                        if ((it.PostalAddressIndexSpecified) && (PhysicalAddressIndexType.Home == it.PostalAddressIndex))
                                        {
                                            ci.PhysicalAddressesHome.IsDefaultMailingAddress = true;
                                        }
                                        ci.PhysicalAddressesHome.City = pa.City;
                                        ci.PhysicalAddressesHome.CountryOrRegion = pa.CountryOrRegion;
                                        ci.PhysicalAddressesHome.PostalCode = pa.PostalCode;
                                        ci.PhysicalAddressesHome.State = pa.State;
                                        ci.PhysicalAddressesHome.Street = pa.Street;
                                        break;
                                    }
                                case (PhysicalAddressKeyType.Business):
                                    {
                                        // Same pattern as Home: a repeated Business entry replaces
                                        // the earlier one entirely rather than merging fields.
                                        ci.PhysicalAddressesBusiness = new PhysicalAddress();

                                        if ((it.PostalAddressIndexSpecified) && (PhysicalAddressIndexType.Business == it.PostalAddressIndex))
                                        {
                                            ci.PhysicalAddressesBusiness.IsDefaultMailingAddress = true;
                                        }
                                        ci.PhysicalAddressesBusiness.City = pa.City;
                                        ci.PhysicalAddressesBusiness.CountryOrRegion = pa.CountryOrRegion;
                                        ci.PhysicalAddressesBusiness.PostalCode = pa.PostalCode;
                                        ci.PhysicalAddressesBusiness.State = pa.State;
                                        ci.PhysicalAddressesBusiness.Street = pa.Street;
                                        break;
                                    }
                                case (PhysicalAddressKeyType.Other):
                                    {
                                        ci.PhysicalAddressesOther = new PhysicalAddress();
                                        if ((it.PostalAddressIndexSpecified) && (PhysicalAddressIndexType.Other == it.PostalAddressIndex))
                                        {
                                            ci.PhysicalAddressesOther.IsDefaultMailingAddress = true;
                                        }
                                        ci.PhysicalAddressesOther.City = pa.City;
                                        ci.PhysicalAddressesOther.CountryOrRegion = pa.CountryOrRegion;
                                        ci.PhysicalAddressesOther.PostalCode = pa.PostalCode;
                                        ci.PhysicalAddressesOther.State = pa.State;
                                        ci.PhysicalAddressesOther.Street = pa.Street;
                                        break;
                                    }
                                default:
                                    {
                                        // There's no other key.
                                        break;
                                    }
                            }
                        }
                    }

                    // These scalar fields are copied as-is, so a null in the EWS contact stays
                    // null in the ContactItem.
                    ci.Profession = it.Profession;
                    ci.SpouseName = it.SpouseName;
                    ci.Surname = it.Surname;
                    if (it.WeddingAnniversarySpecified)
                    {
                        ci.WeddingAnniversary = new Nullable<DateTime>(it.WeddingAnniversary);
                    }

                    ret.Add(ci);
                }
            }

            /// <summary>
            /// Synchronizes holiday appointments in three steps that must run in this order. First,
            /// FindAppointments in FindAdd mode fills the two lists passed by reference and can
            /// change bAddHolidays. Then existing items are updated, and then new ones are added.
            /// Each step runs only if the previous one returned RC_NO_ERROR, so a failed update
            /// means nothing is added.
            /// </summary>
            public MwResultCode AddMeetingItems( 
                DateTime[] arrDate, 
                String[] arrName,
                string sTimeZone)
            {
                // The initial RC_ERR_UNKNOWN is replaced by the find result before it can be
                // returned.
                MwResultCode retCode = MwResultCode.RC_ERR_UNKNOWN;

                List<HOLIDAY> arrUpdItem = new List<HOLIDAY>();
                List<HOLIDAY> arrAddItem = new List<HOLIDAY>();
                // Starts true so that additions happen unless FindAppointments sets it to false.
                Boolean bAddHolidays = true;

                retCode = FindAppointments(
                                arrDate,
                                arrName,
                        ref     bAddHolidays,
                        ref     arrAddItem,
                        ref     arrUpdItem,
                                eFindAction.FindAdd,
                                sTimeZone);

                if (retCode != MwResultCode.RC_NO_ERROR)
                    return retCode;

                // Update existing items
                if (0 < arrUpdItem.Count)
                {
                    retCode = UpdateAppointments(
                        ref    arrUpdItem,
                        sTimeZone);
                }

                if (retCode != MwResultCode.RC_NO_ERROR)
                    return retCode;

                // If allocation, add new items
                if (bAddHolidays)
                {
                    if (0 < arrAddItem.Count)
                    {
                        retCode = AddAppointments(
                            ref    arrAddItem,
                            sTimeZone);
                    }
                }

                return retCode;
            }


            /// <summary>
            ///     This static function converts a TimeSpan object to a string in xs:duration format <D>DTHMS, where D = days, 
            ///     H = hours, M = minutes, and S = seconds.
            /// </summary>
            /// <param name="timeSpan"></param>
            /// <returns></returns>
            public static string TimeSpanToXSDuration(TimeSpan timeSpan)
            {
                // The sign comes from the total, and each component is printed as an absolute
                // value, because the components of a negative TimeSpan are themselves negative.
                // Seconds and milliseconds are joined as a string with a three-digit fraction, and
                // no month or year parts are emitted. For example, 1 day 2 h 3 min 4.5 s gives
                // P1DT2H3M4.500S, and minus 90 minutes gives -P0DT1H30M0.000S.
                return (string.Format("{0}P{1}DT{2}H{3}M{4}S", 
                   (timeSpan.TotalSeconds < 0) ? "-" : "",
                   Math.Abs(timeSpan.Days), 
                   Math.Abs(timeSpan.Hours), 
                   Math.Abs(timeSpan.Minutes), 
                   Math.Abs(timeSpan.Seconds) 
                   + "." + Math.Abs(timeSpan.Milliseconds).ToString("000")));                
            }
        }
    }
}
