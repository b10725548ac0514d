/*
 * Reads folder lists from an Exchange mailbox over EWS SOAP and turns EWS item and folder IDs into
 * OWA IDs. retrieveFolders and retrieveMailboxFolderTree both overwrite the request version on the
 * shared m_ExServBind with Exchange2007_SP1 and send one FindFolder request. Each then calls
 * SetVersion afterwards when the binding exists, and the tree method also works out each folder's
 * nesting depth from parent IDs. ConvertEWSContactID2OWAID first builds the OWA ID locally by
 * decompressing and re-slicing the base64 EWS ID through BuildOWAIDFromEWSID, and falls back to a
 * ConvertId round trip in EwsOwaIDConvert only when that fails. Failures are reported by filling
 * the shared m_Result fields and logging through Util.Log, with the method returning a nonzero
 * code, false or an empty string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web;
using System.IO;
using System.IO.Compression;
using System.Timers;
using System.Xml.Serialization; // need that for serialization of object
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Web.Services.Description;
using TelnoLor.localhost;
using System.Collections.Generic;
using TelnoLor;
using System.IO.Ports;
using System.CodeDom.Compiler;


namespace TelnoLor
{
   public partial class CPPExAcc
   {
      public partial class CPPExAccIfcImpl : IPPExAcc,  IHoliday, IPPLightReminders
      {
        #region Retrieve Folders Functions
        /// <summary>
        /// retrieveFolders
        /// </summary>
        /// <param name="strFolderID"> if empty string, retrieve all folders in the mailbox else retrieve folders under strFolderId</param>
        /// <param name="enmFolderType">type of folder, -1 means retrieve any folder type</param>
        /// <param name="strFolderNames">returned folder names</param>
        /// <param name="strFolderIDs">returned folder IDs in EWS id format </param>
        /// <param name="nFolderTypes">returned folder Types</param>
        public int retrieveFolders(
 string strFolderID
 , MwFolderId enmFolderType, bool bRecursive
, ref string[] strFolderNames
, ref string[] strFolderIDs
, ref int[] nFolderTypes
, int nTraversalType
)
        {

           // Returns 0 on success, 1 when a response message is not Success, 2 when the FindFolder
           // call or its processing throws, and 3 when building the request throws, for example
           // when m_ExServBind is null. A later code overwrites an earlier one, and m_Result holds
           // the details of the last failure. For each matching folder, its name, ID and type are
           // passed to the Util helpers in the same order, so entries at the same index describe
           // the same folder.
           int res = 0;

  
   
            try
            {

               // The shared binding itself is modified, so its version stays SP1 until SetVersion
               // runs after the catch blocks.
               ExchangeServiceBinding esb = m_ExServBind;

               RequestServerVersion requestServerVersionValue = new RequestServerVersion();
               requestServerVersionValue.Version = ExchangeVersionType.Exchange2007_SP1;
               esb.RequestServerVersionValue = requestServerVersionValue;
               FindFolderType findFolder = new FindFolderType();

              // 0 selects a deep search of all descendants, 1 only direct children and 2
              // soft-deleted folders; any other value falls back to shallow, so 5 behaves like 1.
              switch (nTraversalType)
              {
              case 0:
                 findFolder.Traversal = FolderQueryTraversalType.Deep;
                  break;             
              case 1:
                 findFolder.Traversal = FolderQueryTraversalType.Shallow;
                  break;
              case 2:
                 findFolder.Traversal = FolderQueryTraversalType.SoftDeleted;
                  break;
              default:                
                 findFolder.Traversal = FolderQueryTraversalType.Shallow;
                  break;
              }

               FolderResponseShapeType folderShape = new FolderResponseShapeType();
               // AllProperties is requested so that DisplayName and FolderId are filled on each
               // returned folder.
               folderShape.BaseShape = DefaultShapeNamesType.AllProperties;
               findFolder.FolderShape = folderShape;

               BaseFolderIdType[] folderId;

               // The keyword "contacts" does not name a contacts folder: it starts the search at
               // the message folder root, in the other user's mailbox when openSomebodyElseMailbox
               // is set, and only the type filter below narrows the result to contacts folders.
               // "publicfoldersroot" starts at the public folder root, and any other string is
               // sent as an EWS folder ID.
               if (strFolderID == "contacts")
               {

                  folderId = new DistinguishedFolderIdType[1];
                  folderId[0] = new DistinguishedFolderIdType();
                  ((DistinguishedFolderIdType)folderId[0]).Id = DistinguishedFolderIdNameType.msgfolderroot;
                  if (m_ConnectInfo.openSomebodyElseMailbox)
                  {
                     ((DistinguishedFolderIdType)folderId[0]).Mailbox = new EmailAddressType();
                     ((DistinguishedFolderIdType)folderId[0]).Mailbox.EmailAddress = m_ConnectInfo.SMTP;

                  }
               }
               else if (strFolderID == "publicfoldersroot")
               {

                  folderId = new DistinguishedFolderIdType[1];
                  folderId[0] = new DistinguishedFolderIdType();
                  ((DistinguishedFolderIdType)folderId[0]).Id = DistinguishedFolderIdNameType.publicfoldersroot;
               }

               else
               {
                  folderId = new FolderIdType[1];
                  folderId[0] = new FolderIdType();
                  ((FolderIdType)folderId[0]).Id = strFolderID;
               }

               findFolder.ParentFolderIds = folderId;
               


               try
               {

                  FindFolderResponseType findFolderResponse = esb.FindFolder(findFolder);

                   // Every response message is examined; a failed one sets res to 1 and the loop
                   // continues, so folders from later successful messages are still appended.
                   if (findFolderResponse.ResponseMessages.Items.Length > 0)
                   {
                       ResponseMessageType[] messages = findFolderResponse.ResponseMessages.Items;
                       foreach (ResponseMessageType message in messages)
                       {
                           FindFolderResponseMessageType fRes = (FindFolderResponseMessageType)message;

                           if (fRes.ResponseClass == ResponseClassType.Success)
                           {
                               BaseFolderType[] folders = fRes.RootFolder.Folders;

                               foreach (BaseFolderType folder in folders)
                               {
                                  // A cast -1 accepts every folder, and FID_CONTACTS accepts only
                                  // folders whose runtime type name contains ContactsFolderType;
                                  // any other enmFolderType value matches nothing and leaves the
                                  // arrays unchanged.
                                  if ((MwFolderId)(-1) == enmFolderType
                                    || (folder.GetType().FullName.IndexOf("ContactsFolderType", 0) != -1 && MwFolderId.FID_CONTACTS == enmFolderType))
                                  {
                                      Util.AppendStrToArray(folder.DisplayName, ref strFolderNames);

                                      Util.AppendStrToArray(folder.FolderId.Id, ref strFolderIDs);
                                      // Type code 2 marks a contacts folder and 0 any other
                                      // folder, so with enmFolderType -1, a root holding an Inbox
                                      // and a Contacts folder yields types 0 and 2.
                                      if (folder.GetType().FullName.IndexOf("ContactsFolderType", 0) != -1)
                                      {
                                          Util.AddIntToArray(2, ref nFolderTypes);
                                      }
                                      else
                                      {
                                          Util.AddIntToArray(0, ref nFolderTypes);
                                      }


                                  }
                              }
                          

                           }
                           else
                           {

                               // The whole response is serialized to XML and appended, followed by
                               // the message text, message XML and response code, so the logged
                               // description can be long.
                               m_Result.Description = " Retrieve Folders ";
                               using (StringWriter writer = new StringWriter())
                               {
                                   XmlSerializer ser =
                                          new XmlSerializer(typeof(FindFolderResponseType));
                                   ser.Serialize(writer, findFolderResponse);
                                   m_Result.Description += " Response: ";
                                   m_Result.Description += writer.ToString();
                               }
                               m_Result.Description += fRes.MessageText;
                               m_Result.Description += "XML Response: ";
                               m_Result.Description += fRes.MessageXml;
                               m_Result.Description += "Response Code: ";
                               m_Result.Description += fRes.ResponseCode;

                               m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                               // The EWS response code enum is stored as its integer value for
                               // callers that read nEWSErrorID.
                               m_Result.nEWSErrorID = (int)fRes.ResponseCode;
                               Util.Log(Util.LogType.Error, m_Result.Description, new System.Diagnostics.StackFrame(true).GetMethod());
                               res = 1;

                           }

                       }

                  }



               }
               catch (System.Exception e)
               {
                   // nEWSErrorID 1 marks an exception here rather than a server response code.
                   m_Result.Description = "RetrieveFolders ";
                   m_Result.Description += e.Message;
                   m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                   m_Result.nEWSErrorID = 1;
                   Util.Log(Util.LogType.Error, m_Result.Description,
                       new System.Diagnostics.StackFrame(true).GetMethod());

                   res = 2;
               }




            }
            catch (System.Exception e)
            {
               m_Result.Description = " retrieveFolders Exception ";
               m_Result.Description += e.Message;
               m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;

               // When an inner exception is present, its message is appended so that the wrapped
               // cause also reaches the log.
               if (e.InnerException != null)
               {
                   m_Result.Description += " Inner Exp ";
                   m_Result.Description += e.InnerException.Message;

               }
               Util.Log(Util.LogType.Error, m_Result.Description,
                  new System.Diagnostics.StackFrame(true).GetMethod());

               res = 3;
            }
            // The SP1 set above was for this request only; the caller's version is put back.
            if (m_ExServBind != null)
                SetVersion();
            if (res != 0)
            {
                Console.WriteLine(m_Result.Description);
            }
            return res;

        }
        #endregion // Retrieve Folders Functions
        #region folders and contacts OWAID, EWSID convert funcitons
        /// <summary>
        /// Prefers a local conversion and calls the server only as a fallback. For a public folder
        /// contact, the local result is placed after PSI. and the folder's OWA ID; if
        /// sPublicFolderOWAID is empty, no local attempt is made. For a mailbox contact, the local
        /// result is used as is. folderId is used only by the ConvertId fallback.
        /// </summary>
        private string ConvertEWSContactID2OWAID(string folderId,
                                                bool bPublicFolder, string sPublicFolderOWAID,
                                                bool bDistList, string sContactEWSID)
        {
            string sContactOWAId = "";
            bool bConverted = false;
            if (bPublicFolder)
            {
              if (sPublicFolderOWAID.Length > 0)
              { // direct conversino via local public folder owa folder id 
                        string sItemPart;
                 bConverted = BuildContactOWAIDFromEWSID(sContactEWSID, bDistList, out sItemPart);
                 if (bConverted)
                 {
                      // sItemPart is the complete base64 OWA ID built from the contact's EWS ID,
                      // placed after the folder's OWA ID.
                      sContactOWAId = "PSI." + sPublicFolderOWAID + "." + sItemPart;
                 }
              }
            }
            else
            {
               bConverted = BuildContactOWAIDFromEWSID(sContactEWSID, bDistList, out sContactOWAId);
            }

            // The server path runs when the local build failed or produced no text; its EWS-to-OWA
            // ConvertId result, or an empty string on failure, is returned.
            if (!bConverted||sContactOWAId.Length==0)
            {

                sContactOWAId = EwsOwaIDConvert(
                                    m_ExServBind,
                                    sContactEWSID,
                                   "",
                                   folderId, bPublicFolder,
                                   IdFormatType.EwsId,
                                   IdFormatType.OwaId
                                   );
            }
            return sContactOWAId;
        }
        /// <summary>
        /// Constructs public folder OWA ID unavle to use EWS because of permissions.
        /// Format of a contact public folder OWA item ID is
        /// PSI.{PublicFolderOWAId}.{contact public folder object OWA Id}.
        /// Format of a contact public folder item OWA item ID is the same as private contact OWA item ID.
        /// </summary>
        private bool BuildContactOWAIDFromEWSID(string sEWSID, bool bDistList, out string sOWAID)
        {
            // 17 contact, 18 distlist
            return BuildOWAIDFromEWSID(sEWSID,bDistList?StoreObjectType.DistributionList 
                                      :StoreObjectType.Contact, out sOWAID);
        }
        /// <summary>
        /// Uses the same slicing as for contacts, but the trailing object-type byte is
        /// StoreObjectType.Folder, so a public folder's own EWS ID can be turned into its OWA ID.
        /// </summary>
        private bool BuildPublicFolderOWAIDFromEWSID(string sEWSID, out string sOWAID)
        {
            return BuildOWAIDFromEWSID(sEWSID,  StoreObjectType.Folder, out sOWAID);
        }

       /// <summary>
       /// Undoes a run-length coding. Byte 0 is a flag: zero, or an empty input, means
       /// uncompressed, and the same array is returned. Otherwise byte 0 becomes 0 in the output,
       /// and a byte that differs from its successor is copied once. Two equal bytes followed by a
       /// count byte n expand to n + 2 copies. Example: 01 41 41 03 42 becomes 00 41 41 41 41 41
       /// 42, seven bytes. maxLength only bounds the output; exceeding it throws.
       /// </summary>
       private byte[] DecodedEWSIDDecompress(byte[] input, int maxLength)
       {

           var isCompressed = input.Length >= 1 && input[0] != 0;
           if (!isCompressed)
           {
               return input;
           }
           var output = new MemoryStream(Math.Min(input.Length, maxLength));
           var writer = new BinaryWriter(output);

           writer.Write((byte)0);          // skip the compress flag
           for (var i = 1; i < input.Length; i++)
           {
               if (i == input.Length - 1 || input[i] != input[i + 1])  // if we are at the last byte or this is the only byte in the sequence 
               {
                   writer.Write(input[i]); // write it down
               }
               else
               {
                   if (i == input.Length - 2)    // this is repeated byte but the length byte is missing
                       throw new Exception("DecodedEWSIDDecompress : invalid input length");

                   var count = input[i + 2];
                   for (var j = 0; j < count + 2; j++) // write the byte (count + 2)-times
                   {
                       writer.Write(input[i]);
                   }
                   // skip additional 2 bytes (our byte and the byte with length)
                   i += 2;
               }
               // This is checked after each input step, so an overlong expansion stops as soon as
               // it passes the limit; the caller passes 1025.
               if (output.Length > maxLength)
                   throw new Exception("DecodedEWSIDDecompress : output too long");
           }
           writer.Flush();

           output.Position = 0;
           return output.ToArray();
        }


       
        /// <summary>
        /// Builds an OWA ID locally from an EWS ID without a server call. After decompression, byte
        /// 1 selects the layout. For 0 or 3, the length sits at offset byte[2] + 5 and the copied
        /// bytes start at byte[2] + 7. For 2, the length is at 3 and the data at 5; for 1, the
        /// length is at 2 and the data at 4. Any other value leaves the length 0 and fails. The
        /// result is one length byte, those bytes and one object-type byte, base64 encoded, so a
        /// length of 70 gives a 72-byte array.
        /// </summary>
        private bool BuildOWAIDFromEWSID(string sEWSID, StoreObjectType nObjType, out string sOWAID)
        {
           bool bConverted = false;
           sOWAID = "";
           try
           {

              // Bad base64, a malformed compressed ID or an output over 1025 bytes throws here and
              // ends in the catch below, which returns false with sOWAID still empty.
              byte [] rawEWSId = DecodedEWSIDDecompress(System.Convert.FromBase64String(sEWSID), 1025);
              // An ID shorter than two bytes throws an index exception here, which the catch also
              // turns into false.
              byte version = rawEWSId[1];
              bool bVer0or3 = version == 0 || version == 3;
              bool bVer2 = version == 2;
              bool bVer1 = version == 1;

              int dbLen = 0;
              int dbLenIdx = -1;
              if (bVer0or3)
              {
                 int dnLen = rawEWSId[2];
                 dbLen  = rawEWSId[dnLen+5];
                 dbLenIdx = dnLen + 7;
              }
              else if (bVer2)
              {
                 dbLen = rawEWSId[3];
                 dbLenIdx = 5;


              }
              else if (bVer1)
              {
                 dbLen = rawEWSId[2];
                 dbLenIdx = 4;



              }
              // Every test must hold: a length over 4, a known layout, the slice inside the array,
              // and zero bytes at indexes dbLen to dbLen + 3. The bounds test runs first, and
              // because the data start is at least 4, passing it also keeps the reads up to dbLen
              // + 3 inside the array.
              bConverted = (dbLen > 4)&& dbLenIdx >= 0 && dbLenIdx+dbLen <= rawEWSId.Length &&
                     rawEWSId[dbLen] == 0 && rawEWSId[dbLen + 1] == 0 &&
                     rawEWSId[dbLen + 2] == 0 && rawEWSId[dbLen + 3] == 0;
              if (bConverted)
              {
                 byte[] rawOWAId = new byte[1 + dbLen+1];

                 // dbLen was read from a single byte, so ToByte cannot overflow.
                 rawOWAId[0] = System.Convert.ToByte(dbLen);
                 Array.Copy(rawEWSId, dbLenIdx, rawOWAId, 1, dbLen);
                 rawOWAId[1 + dbLen] = System.Convert.ToByte(nObjType);

                 sOWAID = System.Convert.ToBase64String(rawOWAId);

              }






           }
           catch (System.Exception e)
           {
              m_Result.Description = "BuildOWAIDFromEWSID ";
              m_Result.Description += e.Message;
              m_Result.Description += " \nSource: ";
              m_Result.Description += e.Source;
              // A malformed EWS ID is reported as RC_ERR_INVALID_PARAM, and the caller sees false.
              m_Result.ResCode = MwResultCode.RC_ERR_INVALID_PARAM;
              Util.Log(Util.LogType.Error, e.Message,
                 new System.Diagnostics.StackFrame(true).GetMethod());
           }


           return bConverted;
        }


        /// <summary>
        /// Asks the server to convert one ID between formats with a single ConvertId request. For a
        /// public folder with an empty strSrcId, strFolderID is the folder ID to convert, and the
        /// converted FolderId is returned. For a public folder item, strSrcId and strFolderID are
        /// sent together, and the converted ItemId is returned. Otherwise the item ID is sent with
        /// a fixed mailbox address, and the converted Id is returned. An exception sets m_Result
        /// and returns an empty string; an empty response list returns an empty string without
        /// setting it.
        /// </summary>
        private string EwsOwaIDConvert(
                 ExchangeServiceBinding esb, string strSrcId, string strEmail, string strFolderID, 
                 bool bPublicFolder,
                  IdFormatType enmFormatFrom,
                  IdFormatType enmFormatTo
              )
        {


            try
            {
                ConvertIdType request = new ConvertIdType();

                AlternateIdBaseType[] items;

                if (bPublicFolder)
                {
                   if (strSrcId.Length == 0)
                   {// convert folder OWAId into EWS Id, need folderOWAID in strFolderId parameter
                      items = new AlternatePublicFolderIdType[1];
                      items[0] = new AlternatePublicFolderIdType();
                      ((AlternatePublicFolderIdType)items[0]).FolderId = strFolderID;
                   }
                   else
                   {// convert publoc folder item OWAID into EWS Id, need folder EWSID id in strFolderId parameter
                      items = new AlternatePublicFolderItemIdType[1];
                      items[0] = new AlternatePublicFolderItemIdType();
                      ((AlternatePublicFolderItemIdType)items[0]).ItemId = strSrcId;
                      ((AlternatePublicFolderItemIdType)items[0]).FolderId = strFolderID; 
                   }
                   
                }
                else
                {
                   items = new AlternateIdType[1];
                   items[0] = new AlternateIdType();
                   ((AlternateIdType)items[0]).Id = strSrcId;
                   ((AlternateIdType)items[0]).Mailbox = "t@mailbox.example";
                }
                // The source format is set after the branch because it applies to whichever
                // alternate-ID type was built.
                items[0].Format = enmFormatFrom;

                request.SourceIds = items;
                request.DestinationFormat = enmFormatTo;

                ConvertIdResponseType resp = esb.ConvertId(request);
                ResponseMessageType[] respMessages = resp.ResponseMessages.Items;
                // The loop body returns on its first pass, so at most one message is read, and the
                // AlternateId cast must match the request type chosen above or the catch returns
                // an empty string.
                foreach (ResponseMessageType respMessage in respMessages)
                {
                    ConvertIdResponseMessageType cvIdRespMsg = (ConvertIdResponseMessageType)respMessage;

                    if (bPublicFolder)
                    {
                       if (strSrcId.Length == 0)
                       {// converted folder OWAId into EWS Id, need folderEWSId which is in convert result item ItemId
                          return ((AlternatePublicFolderIdType)cvIdRespMsg.AlternateId).FolderId;
                       }
                       else
                       { // converted  public folder item OWAID into EWS Id, need ItemId 
                          return ((AlternatePublicFolderItemIdType)cvIdRespMsg.AlternateId).ItemId;
                       }
                    }
                    else
                    {
                       return ((AlternateIdType)cvIdRespMsg.AlternateId).Id;
                    }
                }
            }
            catch (System.Exception e)
            {

                m_Result.Description = "EWsOWAIDConvert ";
                m_Result.Description += e.Message;
                m_Result.Description += " \nSource: ";
                m_Result.Description += e.Source;
                m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                Util.Log(Util.LogType.Error, e.Message,
                    new System.Diagnostics.StackFrame(true).GetMethod());
            }

            return "";
        }

      #endregion //folders and contacts OWAID, EWSID convert funcitons
      #region Retrieve Mailbox Folder Tree Functions


       /// <summary>
       /// Maps the runtime EWS folder class to an MwFolderType using is tests, so subclasses map
       /// like their base; any other class maps to FTY_FOLDER.
       /// </summary>
       protected MwFolderType getFolderType(BaseFolderType folder)
       {
          MwFolderType mwFolderType = MwFolderType.FTY_FOLDER;

          if (folder is CalendarFolderType)
          {
             mwFolderType = MwFolderType.FTY_CALENDAR;
          }
          else if (folder is ContactsFolderType)
          {
             mwFolderType = MwFolderType.FTY_CONTACTS;
          }
          else if (folder is SearchFolderType)
          {
             mwFolderType = MwFolderType.FTY_SEARCH;
          }
          else if (folder is TasksFolderType)
          {
             mwFolderType = MwFolderType.FTY_TASKS;
          }
          else
          {
             mwFolderType = MwFolderType.FTY_FOLDER;
          }
          return mwFolderType;
       }


       /// <summary>
       /// Lists every folder under strFolderID, or under the message folder root when it is null or
       /// empty, in one deep FindFolder call. It returns parallel arrays of names, IDs, types and
       /// depths, with depths counted from 0 at the first returned folder's level. Returns 0 on
       /// success, 2 when a response message fails, 3 when the call throws, 4 on other exceptions,
       /// and 5 when the parent IDs cannot be matched to a nesting. On 2, 3 or 4 the ref arrays
       /// keep their incoming contents.
       /// </summary>
       public int retrieveMailboxFolderTree(string strFolderID
                        , ref string[] arrFolderNames
                        , ref string[] arrFolderIDs
                        , ref int[] arrFolderDepths
                        , ref int[] arrFolderTypes
          )
       {
          int res = 0;
          // Results go into lists first, so nothing is copied into the ref arrays until the whole
          // response has been read without error; lsParentFolderIDs is kept only for the depth
          // pass.
          List<string> lsParentFolderIDs = new List<string>(32);
          List<string> lsFolderNames = new List<string>(32);
          List<string> lsFolderIDs = new List<string>(32);
          List<int> lnFolderTypes = new List<int>(32);

          try
          {
             ExchangeServiceBinding esb = m_ExServBind;

             RequestServerVersion requestServerVersionValue = new RequestServerVersion();
             requestServerVersionValue.Version = ExchangeVersionType.Exchange2007_SP1;
             esb.RequestServerVersionValue = requestServerVersionValue;
             FindFolderType findFolder = new FindFolderType();

             findFolder.Traversal = FolderQueryTraversalType.Deep;

             FolderResponseShapeType folderShape = new FolderResponseShapeType();
             // IdOnly returns just the folder ID, so the four fields below are requested
             // explicitly; the parent folder ID is the one the depth calculation depends on.
             folderShape.BaseShape = DefaultShapeNamesType.IdOnly;

             PathToUnindexedFieldType displayNameField = new PathToUnindexedFieldType();
             PathToUnindexedFieldType folderClassField = new PathToUnindexedFieldType();
             PathToUnindexedFieldType childFolderCountField = new PathToUnindexedFieldType();
             PathToUnindexedFieldType parentFolderIdField = new PathToUnindexedFieldType();
             displayNameField.FieldURI = UnindexedFieldURIType.folderDisplayName;
             folderClassField.FieldURI = UnindexedFieldURIType.folderFolderClass;
             childFolderCountField.FieldURI = UnindexedFieldURIType.folderChildFolderCount;
             parentFolderIdField.FieldURI = UnindexedFieldURIType.folderParentFolderId;

             folderShape.AdditionalProperties = new PathToUnindexedFieldType[] { displayNameField, folderClassField,
                                                                               childFolderCountField, parentFolderIdField };
             findFolder.FolderShape = folderShape;

             BaseFolderIdType[] folderId;

             // Unlike retrieveFolders, an empty ID starts at the message folder root, honouring
             // openSomebodyElseMailbox, and any other value is sent as an EWS folder ID.
             if (String.IsNullOrEmpty(strFolderID))
             {

                folderId = new DistinguishedFolderIdType[1];
                folderId[0] = new DistinguishedFolderIdType();
                ((DistinguishedFolderIdType)folderId[0]).Id = DistinguishedFolderIdNameType.msgfolderroot;
                if (m_ConnectInfo.openSomebodyElseMailbox)
                {
                   ((DistinguishedFolderIdType)folderId[0]).Mailbox = new EmailAddressType();
                   ((DistinguishedFolderIdType)folderId[0]).Mailbox.EmailAddress = m_ConnectInfo.SMTP;

                }
             }
             else
             {
                folderId = new FolderIdType[1];
                folderId[0] = new FolderIdType();
                ((FolderIdType)folderId[0]).Id = strFolderID;
             }

             findFolder.ParentFolderIds = folderId;



             try
             {

                FindFolderResponseType findFolderResponse = esb.FindFolder(findFolder);

                if (findFolderResponse.ResponseMessages.Items.Length > 0)
                {
                   ResponseMessageType[] messages = findFolderResponse.ResponseMessages.Items;
                   foreach (ResponseMessageType message in messages)
                   {
                      FindFolderResponseMessageType fRes = (FindFolderResponseMessageType)message;

                      if (fRes.ResponseClass == ResponseClassType.Success)
                      {
                         BaseFolderType[] folders = fRes.RootFolder.Folders;

                         foreach (BaseFolderType folder in folders)
                         {
                            // All four lists gain one entry per folder in response order, so index
                            // i in each refers to the same folder, and the depth pass relies on
                            // that order.
                            lsParentFolderIDs.Add(folder.ParentFolderId.Id);
                            lsFolderNames.Add(folder.DisplayName);
                            lsFolderIDs.Add(folder.FolderId.Id);
                            lnFolderTypes.Add((int)getFolderType(folder));

                         }

                      }
                      else
                      {

                         m_Result.Description = "retrieveMailboxFolderTree ";
                         using (StringWriter writer = new StringWriter())
                         {
                            XmlSerializer ser =
                                   new XmlSerializer(typeof(FindFolderResponseType));
                            ser.Serialize(writer, findFolderResponse);
                            m_Result.Description += " Response: ";
                            m_Result.Description += writer.ToString();
                         }
                         m_Result.Description += fRes.MessageText;
                         m_Result.Description += "XML Response: ";
                         m_Result.Description += fRes.MessageXml;
                         m_Result.Description += "Response Code: ";
                         m_Result.Description += fRes.ResponseCode;

                         m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
                         m_Result.nEWSErrorID = (int)fRes.ResponseCode;
                         Util.Log(Util.LogType.Error, m_Result.Description, new System.Diagnostics.StackFrame(true).GetMethod());
                         res = 2;
                         // The first failed message stops the reading of further messages and,
                         // with res 2, prevents any copying into the output arrays.
                         break;
                      }

                   }

                }

             }
             catch (System.Exception e)
             {
                m_Result.Description = " retrieveMailboxFolderTree ";
                m_Result.Description += e.Message;
                m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
                m_Result.nEWSErrorID = 1;
                m_Result.Description += " \nSource: ";
                m_Result.Description += e.Source;
                // The request is also serialized into the description, so the log shows what was
                // sent alongside the error.
                if (findFolder != null)
                {

                   using (StringWriter writer = new StringWriter())
                   {
                      XmlSerializer ser =
                             new XmlSerializer(typeof(FindFolderType));
                      ser.Serialize(writer, findFolder);
                      m_Result.Description += " \nRequest: ";
                      m_Result.Description += writer.ToString();
                   }
                }
                Util.Log(Util.LogType.Error, m_Result.Description,
                    new System.Diagnostics.StackFrame(true).GetMethod());

                res = 3;
             }

             if (res == 0)
             {
                //copy the collected folder items into output arrays
                Array.Resize(ref arrFolderNames, lsFolderNames.Count);
                lsFolderNames.CopyTo(arrFolderNames);
                Array.Resize(ref arrFolderIDs, lsFolderIDs.Count);
                lsFolderIDs.CopyTo(arrFolderIDs);
                Array.Resize(ref arrFolderTypes, lnFolderTypes.Count);
                lnFolderTypes.CopyTo(arrFolderTypes);
                // Depth entries are assigned in the loop below; any index the loop does not reach
                // keeps whatever value Array.Resize left there.
                Array.Resize(ref arrFolderDepths, lsFolderIDs.Count);

                if (lsParentFolderIDs.Count > 0)
                {
                   // The stack holds the ancestor IDs of the current folder, with the first
                   // folder's parent at the bottom, so Count - 1 is the depth. This needs
                   // depth-first order, with every subtree listed right after its parent. Example:
                   // A under R, B under A, C under A and D under R. The stack starts as R, giving
                   // A depth 0. B's parent is the previous folder A, so A is pushed (depth 1). C
                   // matches the top (depth 1). D pops A to reach R (depth 0).
                   Stack<string> parentIdStack = new Stack<string>();

                   parentIdStack.Push(lsParentFolderIDs[0]);
                   arrFolderDepths[0] = 0; //root
                   for (int idx = 1; (idx < lsParentFolderIDs.Count)&&(parentIdStack.Count > 0); idx++)
                   {
                      // This is the previous folder's ID; a folder whose parent is that ID is its
                      // first child, one level deeper.
                      string sChildId = arrFolderIDs[idx-1];
                      string sParentId = lsParentFolderIDs[idx];

                      if (sParentId == parentIdStack.Peek())
                      { // same parent, same depth
                         arrFolderDepths[idx] = parentIdStack.Count-1;
                      }
                      else if (sParentId == sChildId)
                      {  //Push(child), then goto next folder
                         parentIdStack.Push(sParentId);
                         arrFolderDepths[idx] = parentIdStack.Count - 1;
                      }
                      else 
                      { // pop(), while peek != parentID, pop(), then goto next folder
                         // The top cannot be the parent here, so it is dropped before searching
                         // further down. If the parent is never found, the stack empties, this
                         // folder gets depth 0, and the loop stops, leaving later depths
                         // unassigned.
                         parentIdStack.Pop();
                         while ((parentIdStack.Count > 0) && (parentIdStack.Peek() != sParentId)
                                 )
                         {
                            parentIdStack.Pop();
                         }
                         if ((parentIdStack.Count > 0))
                         {
                            arrFolderDepths[idx] = parentIdStack.Count - 1;
                         }
                         else
                         {
                            arrFolderDepths[idx] = 0;
                         }
                      }
                  }
                   // An emptied stack means some folder's parent was not among its ancestors in
                   // the listed order, so the depths are unreliable; the name, ID and type arrays
                   // are already filled when 5 is returned.
                   if (parentIdStack.Count == 0)
                   {
                      m_Result.Description = "retrieveMailboxFolderTree Invalid parent folder IDs";
                      m_Result.ResCode = MwResultCode.RC_ERR_UNKNOWN;
                      m_Result.nEWSErrorID = 1; 

                      Util.Log(Util.LogType.Error, m_Result.Description,
                          new System.Diagnostics.StackFrame(true).GetMethod());

                      res = 5;
                   }
                }
             }
          }
          catch (System.Exception e)
          {
             // Catches failures outside the FindFolder call, such as a null m_ExServBind or an
             // error while copying results or computing depths.
             m_Result.Description = "retrieveMailboxFolderTree Unexpected exception ";
             m_Result.Description += e.Message;
             if (e.InnerException != null)
             {
                m_Result.Description += " InnerExceptionexception ";
                m_Result.Description += e.InnerException.Message;
             }
             m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
             m_Result.nEWSErrorID = 1;
             Util.Log(Util.LogType.Error, m_Result.Description,
                 new System.Diagnostics.StackFrame(true).GetMethod());

             res = 4;
          }
          // The SP1 set above was for this request only; the caller's version is put back.
          if (m_ExServBind != null)
             SetVersion();
          if (res != 0)
          {
              Console.WriteLine(m_Result.Description);
          }
          return res;

       }

      #endregion

      } //end class CPPExAccIfcImpl
   } // end class CPPExAcc
} // end namespace TelnoLor
