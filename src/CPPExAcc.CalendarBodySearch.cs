/*
 * Filters calendar view items by requiring every search word to appear in an item's subject or
 * body text. One GetItem request goes to the m_ExServBind service for the items flagged as needing
 * a body check. Each returned calendar item's subject and body text are joined, HTML bodies are
 * reduced to their text, and TextContainsAllWords decides a match. The matched ids and the view
 * list are then sorted with their comparers and walked together by ordinal Id to set m_bItemOK on
 * each view item. Errors go into the shared m_Result and the log and make the method return 1,
 * otherwise it returns 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using System.Xml.Serialization;


using TelnoLor.localhost;
using DayOfWeek = TelnoLor.localhost.DayOfWeek;

namespace TelnoLor
{
	using System.Collections.Generic;
	using System.Web;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;
	using System.Security.Authentication;

	public partial class CPPExAcc
	{
		public partial class CPPExAccIfcImpl : IPPExAcc, IHoliday, IPPLightReminders
		{
			/// <summary>
			/// nGetItemCallNeededCount sizes the request's id array and also caps how many flagged
			/// items are added to it.
			/// </summary>
			protected int searchCalendarViewItemsSubjectBody(String[] vFindSubjectBodyWords, ArrayList
				arrCalendarViewItems, int nGetItemCallNeededCount)
			{
				int nRes = 0;
				// If any input is null, empty or the count is not positive, nothing is fetched, no
				// m_bItemOK is changed and 0 is returned.
				if (vFindSubjectBodyWords != null && vFindSubjectBodyWords.Length != 0 && arrCalendarViewItems
					 != null && arrCalendarViewItems.Count != 0 && nGetItemCallNeededCount > 0)
				{
					try
					{
						// Prepare service in GetItem request message
						GetItemType gi = new GetItemType();
						gi.ItemShape = new ItemResponseShapeType();
						// IdOnly plus the two extra fields returns just the id, body and subject
						// needed here, keeping the response small.
						gi.ItemShape.BaseShape = DefaultShapeNamesType.IdOnly;
						PathToUnindexedFieldType plFieldBody = new PathToUnindexedFieldType();
						plFieldBody.FieldURI = UnindexedFieldURIType.itemBody;
						PathToUnindexedFieldType plFieldSubject = new PathToUnindexedFieldType();
						plFieldSubject.FieldURI = UnindexedFieldURIType.itemSubject;
						gi.ItemShape.AdditionalProperties = new PathToUnindexedFieldType[] { plFieldBody, plFieldSubject
							 };
						gi.ItemIds = new ItemIdType[nGetItemCallNeededCount];
						// j counts the flagged ids written so far and is the next free slot in
						// gi.ItemIds.
						int j = 0;
						foreach (CalendarViewItem calendarViewItem in arrCalendarViewItems)
						{
							if (calendarViewItem.m_bNeedToCheckItemBody)
							{
								gi.ItemIds[j++] = calendarViewItem.m_itemId;
							}
							// Stops the scan once the array is full so no write goes past
							// nGetItemCallNeededCount slots.
							if (j >= nGetItemCallNeededCount)
							{
								break;
							}
						}

						try
						{
							// Send GetItem request message
							GetItemResponseType gi_response = m_ExServBind.GetItem(gi);
							// A null response or one with no messages skips both matching and the
							// merge, leaving nRes at 0 and every m_bItemOK unchanged.
							if (gi_response != null && gi_response.ResponseMessages.Items.Length > 0)
							{
								ResponseMessageType[] rmta = gi_response.ResponseMessages.Items;
								ArrayList arrCalendarItems = new ArrayList(nGetItemCallNeededCount);
								foreach (ResponseMessageType rmt in rmta)
								{
									ItemInfoResponseMessageType itemInfoResponse = rmt as ItemInfoResponseMessageType;
									// Each response message is cast with as and must report
									// Success for its items to be searched.
									if (itemInfoResponse.ResponseClass == ResponseClassType.Success)
									{
										ArrayOfRealItemsType itemList = itemInfoResponse.Items;
										if (itemList != null && itemList.Items != null)
										{
											foreach (ItemType itemReal in itemList.Items)
											{
												// Only calendar items are searched; other item types
												// in the response are ignored.
												if (itemReal != null && itemReal is CalendarItemType)
												{
													CalendarItemType ci = (CalendarItemType)itemReal;
													SrchCalendarItem calItem = new SrchCalendarItem();
													calItem.m_itemId = ci.ItemId;
													StringBuilder body = new StringBuilder();
													// Subject and body go into one string, separated by
													// a space, so each word may be found in either part.
													if (!String.IsNullOrEmpty(ci.Subject))
													{
														body.Append(ci.Subject);
													}
													if (ci.Body != null && !String.IsNullOrEmpty(ci.Body.Value))
													{
														// Exchange Server can add body tag by itself (if absent)
														if (ci.Body.BodyType1 == BodyTypeType.HTML)
														{
															String strBodyVal = ci.Body.Value;
															// want to cut off what is inside body tag
															// find body open tag first
															Match regMatch = Regex.Match(strBodyVal, "<body[^>]*>", RegexOptions.IgnoreCase);
															if (regMatch.Success)
															{
																// check if body tag properly closed, if not let it be
																strBodyVal = strBodyVal.Substring(regMatch.Index + regMatch.Length);
															}
															regMatch = Regex.Match(strBodyVal, "</body[^>]*>", RegexOptions.IgnoreCase);
															if (regMatch.Success)
															{
																strBodyVal = strBodyVal.Substring(0, regMatch.Index);
															}
															// cut off html/head tags since they definitely should not have anything to search on
															strBodyVal = Regex.Replace(strBodyVal, "<[^>]*>", "", RegexOptions.IgnoreCase);
															// Runs of two or more whitespace characters become
															// one space, so line breaks and indentation left by
															// removed markup do not split the text oddly.
															strBodyVal = Regex.Replace(strBodyVal, "[\\s]{2,}", " ", RegexOptions.IgnoreCase);
															// Entities are decoded only after tags are stripped,
															// so an encoded "&lt;b&gt;" survives as literal text
															// rather than being removed as a tag.
															strBodyVal = HttpUtility.HtmlDecode(strBodyVal);
															if (strBodyVal.Length > 0)
															{
																body.Append(" ").Append(strBodyVal);
															}
														}
														else
														{
															// Non-HTML bodies are searched as returned, with no
															// cleanup.
															body.Append(" ").Append(ci.Body.Value);
														}
													}
													// now search for words
													if (TextContainsAllWords(body.ToString(), vFindSubjectBodyWords))
													{
														arrCalendarItems.Add(calItem);
													}
												}
											}
										}
									}
									else
									{
										// The first failed message records the whole serialized
										// response, its text, XML and code in m_Result, then the
										// break stops handling later messages and nRes = 1 skips
										// the merge.
										m_Result.Description = "searchCalendarViewItemsBody ";
										// serialize whole response for easier troubleshooting
										using (StringWriter stringWriter = new StringWriter())
										{
											XmlSerializer serializer = new XmlSerializer(typeof(GetItemResponseType));
											serializer.Serialize(stringWriter, gi_response);
											m_Result.Description += " Response: ";
											m_Result.Description += stringWriter.ToString();
										}
										if (itemInfoResponse.MessageText != null)
										{
											m_Result.Description += itemInfoResponse.MessageText;
										}
										m_Result.Description += " XML: ";
										if (itemInfoResponse.MessageXml != null)
										{
											m_Result.Description += itemInfoResponse.MessageXml.ToString();
										}
										m_Result.Description += " Response Code: ";
										m_Result.Description += itemInfoResponse.ResponseCode.ToString();
										m_Result.ResCode = MwResultCode.RC_ERR_FAILED_RETRIEVE_INFO;
										m_Result.nEWSErrorID = (int)itemInfoResponse.ResponseCode;
										Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod
											());
										nRes = 1;
										break;
									}
								}
								if (nRes == 0)
								{
									// now sort items in case when both arrays are not empty
									arrCalendarItems.Sort(new SrchCalendarItem.Comparer());
									// The merge below compares Id strings ordinally, so it relies
									// on both comparers ordering items in that same way.
									arrCalendarViewItems.Sort(new CalendarViewItem.Comparer());
									int iViewItem = 0;
									int iSubjectBody = 0;
									// Two-pointer walk: for view ids A, B, C with matches B only,
									// A is below B and is judged by its flag, B equals B and
									// passes, then C is left for the trailing loop.
									while (iViewItem < arrCalendarViewItems.Count && iSubjectBody < arrCalendarItems
										.Count)
									{
										CalendarViewItem viewItem = arrCalendarViewItems[iViewItem] as CalendarViewItem;
										SrchCalendarItem the_item = arrCalendarItems[iSubjectBody] as SrchCalendarItem;
										int id_comp_res = String.Compare(viewItem.m_itemId.Id, the_item.m_itemId.Id, StringComparison
											.Ordinal);
										// A view id below the current match was not matched, so a
										// flagged item fails while an unflagged item, never
										// searched, passes.
										if (id_comp_res < 0)
										{
											// did not get to the searched item - skipping viewItem
											if (viewItem.m_bNeedToCheckItemBody)
											{
												viewItem.m_bItemOK = false;
											}
											else
											{
												viewItem.m_bItemOK = true;
											}
											iViewItem++;
										}
										else if (id_comp_res == 0)
										{
											// The item was fetched and contained all the words.
											viewItem.m_bItemOK = true;
											iViewItem++;
											iSubjectBody++;
										}
										else
										{
											// Cannot happen - need to ignore searched item
											iSubjectBody++;
										}
									}
									// if view items left all are OK
									while (iViewItem < arrCalendarViewItems.Count)
									{
										// View items left after all matches are used are judged
										// the same way as unmatched ones: flagged fails, unflagged
										// passes.
										CalendarViewItem viewItem = arrCalendarViewItems[iViewItem] as CalendarViewItem;
										if (viewItem.m_bNeedToCheckItemBody)
										{
											viewItem.m_bItemOK = false;
										}
										else
										{
											viewItem.m_bItemOK = true;
										}
										iViewItem++;
									}
								}
							}
						}
						catch (Exception ex)
						{
							// A failure in the call or while processing the response is recorded
							// with the serialized request to help locate the cause.
							m_Result.Description = " searchCalendarViewItemsBody ";
							m_Result.Description += ex.Message;
							m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
							m_Result.nEWSErrorID = 1;
							m_Result.Description += " \nSource: ";
							m_Result.Description += ex.Source;
							if (gi != null)
							{
								using (StringWriter stringWriter = new StringWriter())
								{
									XmlSerializer serializer = new XmlSerializer(typeof(GetItemType));
									serializer.Serialize(stringWriter, gi);
									m_Result.Description += " \nRequest: ";
									m_Result.Description += stringWriter.ToString();
								}
							}
							Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());
							nRes = 1;
						}
					}
					catch (Exception ex)
					{
						// Catches errors raised while building the request, before the inner try
						// starts.
						m_Result.Description = "searchCalendarViewItemsBody Unexpected exception ";
						m_Result.Description += ex.Message;
						if (ex.InnerException != null)
						{
							m_Result.Description += " InnerExceptionexception ";
							m_Result.Description += ex.InnerException.Message;
						}
						m_Result.ResCode = MwResultCode.RC_ERR_EXCEPTION;
						m_Result.nEWSErrorID = 1;
						Util.Log(Util.LogType.Error, m_Result.Description, new StackFrame(true).GetMethod());
						nRes = 1;
					}
				}
				// Every failure path above has already filled m_Result.Description, which is
				// echoed to the console here.
				if (nRes != 0)
				{
					Console.WriteLine(m_Result.Description);
				}
				return nRes;
			}
		}
	}
}
