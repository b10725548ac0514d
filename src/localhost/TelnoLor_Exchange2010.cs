using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace TelnoLor.localhost
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FieldOrderType {
		private BasePathToElementType itemField;

		private SortDirectionType orderField;

		public FieldOrderType() {
		}
		public FieldOrderType(SortDirectionType sortDirection, BasePathToElementType propertyPath) {
			this.Order = sortDirection;
			this.Item = propertyPath;
		}
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("FieldURI", typeof(PathToUnindexedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
		public BasePathToElementType Item {
			get {
				return this.itemField;
			}
			set {
				this.itemField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public SortDirectionType Order {
			get {
				return this.orderField;
			}
			set {
				this.orderField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(PathToIndexedFieldType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(PathToExceptionFieldType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(PathToUnindexedFieldType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(PathToExtendedFieldType))]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class BasePathToElementType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class PathToUnindexedFieldType : BasePathToElementType {
		private UnindexedFieldURIType fieldURIField;
        
		public PathToUnindexedFieldType() {
		}
		public PathToUnindexedFieldType(UnindexedFieldURIType fieldURI) {
			this.FieldURI = fieldURI;
		}
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public UnindexedFieldURIType FieldURI {
			get {
				return this.fieldURIField;
			}
			set {
				this.fieldURIField = value;
			}
		}

	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="ExchangeServiceBinding", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseRequestType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseEmailAddressType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseFolderIdType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseItemIdType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseFolderType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AttachmentType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BasePathToElementType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ChangeDescriptionType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BasePagingType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchExpressionType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AlternateIdBaseType))]
	public class ExchangeServiceBinding : System.Web.Services.Protocols.SoapHttpClientProtocol {
		private RequestServerVersion requestServerVersionValueField;

		/// <remarks/>
		public ExchangeServiceBinding() {
		}

		public RequestServerVersion RequestServerVersionValue { get { return this.requestServerVersionValueField; } set { this.requestServerVersionValueField = value; } }

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/FindItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("FindItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public FindItemResponseType FindItem([System.Xml.Serialization.XmlElementAttribute("FindItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] FindItemType FindItem1) {
			object[] results = this.Invoke("FindItem", new object[] {
						FindItem1});
			return ((FindItemResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/FindFolder", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("FindFolderResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public FindFolderResponseType FindFolder([System.Xml.Serialization.XmlElementAttribute("FindFolder", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] FindFolderType FindFolder1) {
			object[] results = this.Invoke("FindFolder", new object[] {
						FindFolder1});
			return ((FindFolderResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/GetItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public GetItemResponseType GetItem([System.Xml.Serialization.XmlElementAttribute("GetItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] GetItemType GetItem1) {
			object[] results = this.Invoke("GetItem", new object[] {
						GetItem1});
			return ((GetItemResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/GetFolder", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetFolderResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public GetFolderResponseType GetFolder([System.Xml.Serialization.XmlElementAttribute("GetFolder", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] GetFolderType GetFolder1) {
			object[] results = this.Invoke("GetFolder", new object[] {
						GetFolder1});
			return ((GetFolderResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/CreateItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("CreateItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public CreateItemResponseType CreateItem([System.Xml.Serialization.XmlElementAttribute("CreateItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] CreateItemType CreateItem1) {
			object[] results = this.Invoke("CreateItem", new object[] {
						CreateItem1});
			return ((CreateItemResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/UpdateItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("UpdateItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public UpdateItemResponseType UpdateItem([System.Xml.Serialization.XmlElementAttribute("UpdateItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] UpdateItemType UpdateItem1) {
			object[] results = this.Invoke("UpdateItem", new object[] {
						UpdateItem1});
			return ((UpdateItemResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/DeleteItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("DeleteItemResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public DeleteItemResponseType DeleteItem([System.Xml.Serialization.XmlElementAttribute("DeleteItem", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] DeleteItemType DeleteItem1) {
			object[] results = this.Invoke("DeleteItem", new object[] {
						DeleteItem1});
			return ((DeleteItemResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/ExpandDL", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("ExpandDLResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public ExpandDLResponseType ExpandDL([System.Xml.Serialization.XmlElementAttribute("ExpandDL", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] ExpandDLType ExpandDL1) {
			object[] results = this.Invoke("ExpandDL", new object[] {
						ExpandDL1});
			return ((ExpandDLResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/ConvertId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("ConvertIdResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public ConvertIdResponseType ConvertId([System.Xml.Serialization.XmlElementAttribute("ConvertId", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] ConvertIdType ConvertId1) {
			object[] results = this.Invoke("ConvertId", new object[] {
						ConvertId1});
			return ((ConvertIdResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/ResolveNames", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("ResolveNamesResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public ResolveNamesResponseType ResolveNames([System.Xml.Serialization.XmlElementAttribute("ResolveNames", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] ResolveNamesType ResolveNames1) {
			object[] results = this.Invoke("ResolveNames", new object[] {
						ResolveNames1});
			return ((ResolveNamesResponseType)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapHeaderAttribute("RequestServerVersionValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/exchange/services/2006/messages/CreateAttachment", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("CreateAttachmentResponse", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
		public CreateAttachmentResponseType CreateAttachment([System.Xml.Serialization.XmlElementAttribute("CreateAttachment", Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")] CreateAttachmentType CreateAttachment1) {
			object[] results = this.Invoke("CreateAttachment", new object[] {
						CreateAttachment1});
			return ((CreateAttachmentResponseType)(results[0]));
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
	public class RequestServerVersion : System.Web.Services.Protocols.SoapHeader {
		private ExchangeVersionType versionField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ExchangeVersionType Version { get { return this.versionField; } set { this.versionField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ExchangeVersionType {
		Exchange2007,
		Exchange2007_SP1,
		Exchange2010,
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ConvertIdType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpandDLType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ResolveNamesType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FindItemType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateAttachmentType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteItemType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateItemType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateItemType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(GetItemType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FindFolderType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(GetFolderType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public abstract class BaseRequestType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class FindItemType : BaseRequestType {
		private ItemResponseShapeType itemShapeField;
		private BasePagingType itemField;
		private RestrictionType restrictionField;
		private FieldOrderType[] sortOrderField;
		private BaseFolderIdType[] parentFolderIdsField;
		private ItemQueryTraversalType traversalField;

		public ItemResponseShapeType ItemShape { get { return this.itemShapeField; } set { this.itemShapeField = value; } }

		[System.Xml.Serialization.XmlElementAttribute("CalendarView", typeof(CalendarViewType))]
		[System.Xml.Serialization.XmlElementAttribute("IndexedPageItemView", typeof(IndexedPageViewType))]
		public BasePagingType Item { get { return this.itemField; } set { this.itemField = value; } }

		public RestrictionType Restriction { get { return this.restrictionField; } set { this.restrictionField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("FieldOrder", Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public FieldOrderType[] SortOrder { get { return this.sortOrderField; } set { this.sortOrderField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("FolderId", typeof(FolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public BaseFolderIdType[] ParentFolderIds { get { return this.parentFolderIdsField; } set { this.parentFolderIdsField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ItemQueryTraversalType Traversal { get { return this.traversalField; } set { this.traversalField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class FindFolderType : BaseRequestType {
		private FolderResponseShapeType folderShapeField;
		private BasePagingType itemField;
		private RestrictionType restrictionField;
		private BaseFolderIdType[] parentFolderIdsField;
		private FolderQueryTraversalType traversalField;

		public FolderResponseShapeType FolderShape { get { return this.folderShapeField; } set { this.folderShapeField = value; } }

		[System.Xml.Serialization.XmlElementAttribute("IndexedPageFolderView", typeof(IndexedPageViewType))]
		public BasePagingType Item { get { return this.itemField; } set { this.itemField = value; } }

		public RestrictionType Restriction { get { return this.restrictionField; } set { this.restrictionField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("FolderId", typeof(FolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public BaseFolderIdType[] ParentFolderIds { get { return this.parentFolderIdsField; } set { this.parentFolderIdsField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public FolderQueryTraversalType Traversal { get { return this.traversalField; } set { this.traversalField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class GetItemType : BaseRequestType {
		private ItemResponseShapeType itemShapeField;
		private BaseItemIdType[] itemIdsField;

		public ItemResponseShapeType ItemShape { get { return this.itemShapeField; } set { this.itemShapeField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("ItemId", typeof(ItemIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public BaseItemIdType[] ItemIds { get { return this.itemIdsField; } set { this.itemIdsField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class GetFolderType : BaseRequestType {
		private FolderResponseShapeType folderShapeField;
		private BaseFolderIdType[] folderIdsField;

		public FolderResponseShapeType FolderShape { get { return this.folderShapeField; } set { this.folderShapeField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("FolderId", typeof(FolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public BaseFolderIdType[] FolderIds { get { return this.folderIdsField; } set { this.folderIdsField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class CreateItemType : BaseRequestType {
		private TargetFolderIdType savedItemFolderIdField;
		private NonEmptyArrayOfAllItemsType itemsField;
		private MessageDispositionType messageDispositionField;
		private bool messageDispositionFieldSpecified;
		private CalendarItemCreateOrDeleteOperationType sendMeetingInvitationsField;
		private bool sendMeetingInvitationsFieldSpecified;

		public TargetFolderIdType SavedItemFolderId { get { return this.savedItemFolderIdField; } set { this.savedItemFolderIdField = value; } }

		public NonEmptyArrayOfAllItemsType Items { get { return this.itemsField; } set { this.itemsField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public MessageDispositionType MessageDisposition { get { return this.messageDispositionField; } set { this.messageDispositionField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MessageDispositionSpecified { get { return this.messageDispositionFieldSpecified; } set { this.messageDispositionFieldSpecified = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CalendarItemCreateOrDeleteOperationType SendMeetingInvitations { get { return this.sendMeetingInvitationsField; } set { this.sendMeetingInvitationsField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SendMeetingInvitationsSpecified { get { return this.sendMeetingInvitationsFieldSpecified; } set { this.sendMeetingInvitationsFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class UpdateItemType : BaseRequestType {
		private TargetFolderIdType savedItemFolderIdField;
		private ItemChangeType[] itemChangesField;
		private ConflictResolutionType conflictResolutionField;
		private MessageDispositionType messageDispositionField;
		private bool messageDispositionFieldSpecified;
		private CalendarItemUpdateOperationType sendMeetingInvitationsOrCancellationsField;
		private bool sendMeetingInvitationsOrCancellationsFieldSpecified;

		public TargetFolderIdType SavedItemFolderId { get { return this.savedItemFolderIdField; } set { this.savedItemFolderIdField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("ItemChange", Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public ItemChangeType[] ItemChanges { get { return this.itemChangesField; } set { this.itemChangesField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ConflictResolutionType ConflictResolution { get { return this.conflictResolutionField; } set { this.conflictResolutionField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public MessageDispositionType MessageDisposition { get { return this.messageDispositionField; } set { this.messageDispositionField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MessageDispositionSpecified { get { return this.messageDispositionFieldSpecified; } set { this.messageDispositionFieldSpecified = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CalendarItemUpdateOperationType SendMeetingInvitationsOrCancellations { get { return this.sendMeetingInvitationsOrCancellationsField; } set { this.sendMeetingInvitationsOrCancellationsField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SendMeetingInvitationsOrCancellationsSpecified { get { return this.sendMeetingInvitationsOrCancellationsFieldSpecified; } set { this.sendMeetingInvitationsOrCancellationsFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class DeleteItemType : BaseRequestType {
		private BaseItemIdType[] itemIdsField;
		private DisposalType deleteTypeField;
		private CalendarItemCreateOrDeleteOperationType sendMeetingCancellationsField;
		private bool sendMeetingCancellationsFieldSpecified;

		[System.Xml.Serialization.XmlArrayItemAttribute("ItemId", typeof(ItemIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public BaseItemIdType[] ItemIds { get { return this.itemIdsField; } set { this.itemIdsField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public DisposalType DeleteType { get { return this.deleteTypeField; } set { this.deleteTypeField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CalendarItemCreateOrDeleteOperationType SendMeetingCancellations { get { return this.sendMeetingCancellationsField; } set { this.sendMeetingCancellationsField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SendMeetingCancellationsSpecified { get { return this.sendMeetingCancellationsFieldSpecified; } set { this.sendMeetingCancellationsFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ExpandDLType : BaseRequestType {
		private EmailAddressType mailboxField;

		public EmailAddressType Mailbox { get { return this.mailboxField; } set { this.mailboxField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ConvertIdType : BaseRequestType {
		private AlternateIdBaseType[] sourceIdsField;
		private IdFormatType destinationFormatField;

		[System.Xml.Serialization.XmlArrayItemAttribute("AlternateId", typeof(AlternateIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("AlternatePublicFolderId", typeof(AlternatePublicFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("AlternatePublicFolderItemId", typeof(AlternatePublicFolderItemIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public AlternateIdBaseType[] SourceIds { get { return this.sourceIdsField; } set { this.sourceIdsField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public IdFormatType DestinationFormat { get { return this.destinationFormatField; } set { this.destinationFormatField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ResolveNamesType : BaseRequestType {
		private BaseFolderIdType[] parentFolderIdsField;
		private string unresolvedEntryField;
		private bool returnFullContactDataField;
		private ResolveNamesSearchScopeType searchScopeField;

		public ResolveNamesType() {
			this.searchScopeField = ResolveNamesSearchScopeType.ActiveDirectoryContacts;
		}

		[System.Xml.Serialization.XmlArrayItemAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("FolderId", typeof(FolderIdType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public BaseFolderIdType[] ParentFolderIds { get { return this.parentFolderIdsField; } set { this.parentFolderIdsField = value; } }

		public string UnresolvedEntry { get { return this.unresolvedEntryField; } set { this.unresolvedEntryField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool ReturnFullContactData { get { return this.returnFullContactDataField; } set { this.returnFullContactDataField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(ResolveNamesSearchScopeType.ActiveDirectoryContacts)]
		public ResolveNamesSearchScopeType SearchScope { get { return this.searchScopeField; } set { this.searchScopeField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class CreateAttachmentType : BaseRequestType {
		private ItemIdType parentItemIdField;
		private AttachmentType[] attachmentsField;

		public ItemIdType ParentItemId { get { return this.parentItemIdField; } set { this.parentItemIdField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("FileAttachment", typeof(FileAttachmentType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("ItemAttachment", typeof(ItemAttachmentType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public AttachmentType[] Attachments { get { return this.attachmentsField; } set { this.attachmentsField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateAttachmentResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ResolveNamesResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ConvertIdResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpandDLResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FindItemResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteItemResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateItemResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateItemResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(GetItemResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(GetFolderResponseType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FindFolderResponseType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class BaseResponseMessageType {
		private ArrayOfResponseMessagesType responseMessagesField;

		public ArrayOfResponseMessagesType ResponseMessages { get { return this.responseMessagesField; } set { this.responseMessagesField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class CreateAttachmentResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ResolveNamesResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ConvertIdResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ExpandDLResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class FindItemResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class DeleteItemResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class UpdateItemResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class CreateItemResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class GetItemResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class GetFolderResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class FindFolderResponseType : BaseResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ArrayOfResponseMessagesType {
		private ResponseMessageType[] itemsField;
		private ItemsChoiceType3[] itemsElementNameField;

		[System.Xml.Serialization.XmlElementAttribute("ConvertIdResponseMessage", typeof(ConvertIdResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("CreateAttachmentResponseMessage", typeof(AttachmentInfoResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("CreateItemResponseMessage", typeof(ItemInfoResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("DeleteItemResponseMessage", typeof(ResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("ExpandDLResponseMessage", typeof(ExpandDLResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("FindFolderResponseMessage", typeof(FindFolderResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("FindItemResponseMessage", typeof(FindItemResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("GetFolderResponseMessage", typeof(FolderInfoResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("GetItemResponseMessage", typeof(ItemInfoResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("ResolveNamesResponseMessage", typeof(ResolveNamesResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("UpdateItemResponseMessage", typeof(UpdateItemResponseMessageType))]
		[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
		public ResponseMessageType[] Items { get { return this.itemsField; } set { this.itemsField = value; } }

		[System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ItemsChoiceType3[] ItemsElementName { get { return this.itemsElementNameField; } set { this.itemsElementNameField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages", IncludeInSchema=false)]
	public enum ItemsChoiceType3 {
		ConvertIdResponseMessage,
		CreateAttachmentResponseMessage,
		CreateItemResponseMessage,
		DeleteItemResponseMessage,
		ExpandDLResponseMessage,
		FindFolderResponseMessage,
		FindItemResponseMessage,
		GetFolderResponseMessage,
		GetItemResponseMessage,
		ResolveNamesResponseMessage,
		UpdateItemResponseMessage,
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ConvertIdResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpandDLResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ResolveNamesResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FindItemResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AttachmentInfoResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ItemInfoResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateItemResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FindFolderResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FolderInfoResponseMessageType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ResponseMessageType {
		private string messageTextField;
		private ResponseCodeType responseCodeField;
		private bool responseCodeFieldSpecified;
		private int descriptiveLinkKeyField;
		private bool descriptiveLinkKeyFieldSpecified;
		private ResponseMessageTypeMessageXml messageXmlField;
		private ResponseClassType responseClassField;

		public string MessageText { get { return this.messageTextField; } set { this.messageTextField = value; } }

		public ResponseCodeType ResponseCode { get { return this.responseCodeField; } set { this.responseCodeField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ResponseCodeSpecified { get { return this.responseCodeFieldSpecified; } set { this.responseCodeFieldSpecified = value; } }

		public int DescriptiveLinkKey { get { return this.descriptiveLinkKeyField; } set { this.descriptiveLinkKeyField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DescriptiveLinkKeySpecified { get { return this.descriptiveLinkKeyFieldSpecified; } set { this.descriptiveLinkKeyFieldSpecified = value; } }

		public ResponseMessageTypeMessageXml MessageXml { get { return this.messageXmlField; } set { this.messageXmlField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ResponseClassType ResponseClass { get { return this.responseClassField; } set { this.responseClassField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ResponseMessageTypeMessageXml {
		private System.Xml.XmlElement[] anyField;

		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement[] Any { get { return this.anyField; } set { this.anyField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateItemResponseMessageType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ItemInfoResponseMessageType : ResponseMessageType {
		private ArrayOfRealItemsType itemsField;

		public ArrayOfRealItemsType Items { get { return this.itemsField; } set { this.itemsField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class UpdateItemResponseMessageType : ItemInfoResponseMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class FolderInfoResponseMessageType : ResponseMessageType {
		private BaseFolderType[] foldersField;

		[System.Xml.Serialization.XmlArrayItemAttribute("CalendarFolder", typeof(CalendarFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("ContactsFolder", typeof(ContactsFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("Folder", typeof(FolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("SearchFolder", typeof(SearchFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("TasksFolder", typeof(TasksFolderType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public BaseFolderType[] Folders { get { return this.foldersField; } set { this.foldersField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class FindFolderResponseMessageType : ResponseMessageType {
		private FindFolderParentType rootFolderField;

		public FindFolderParentType RootFolder { get { return this.rootFolderField; } set { this.rootFolderField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class FindItemResponseMessageType : ResponseMessageType {
		private FindItemParentType rootFolderField;

		public FindItemParentType RootFolder { get { return this.rootFolderField; } set { this.rootFolderField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class AttachmentInfoResponseMessageType : ResponseMessageType {
		private AttachmentType[] attachmentsField;

		[System.Xml.Serialization.XmlArrayItemAttribute("FileAttachment", typeof(FileAttachmentType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("ItemAttachment", typeof(ItemAttachmentType), Namespace="http://schemas.microsoft.com/exchange/services/2006/types", IsNullable=false)]
		public AttachmentType[] Attachments { get { return this.attachmentsField; } set { this.attachmentsField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ResolveNamesResponseMessageType : ResponseMessageType {
		private ArrayOfResolutionType resolutionSetField;

		public ArrayOfResolutionType ResolutionSet { get { return this.resolutionSetField; } set { this.resolutionSetField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ExpandDLResponseMessageType : ResponseMessageType {
		private ArrayOfDLExpansionType dLExpansionField;

		public ArrayOfDLExpansionType DLExpansion { get { return this.dLExpansionField; } set { this.dLExpansionField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public class ConvertIdResponseMessageType : ResponseMessageType {
		private AlternateIdBaseType alternateIdField;

		public AlternateIdBaseType AlternateId { get { return this.alternateIdField; } set { this.alternateIdField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/messages")]
	public enum ResponseCodeType {
		NoError,
		ErrorAccessDenied,
		ErrorAccountDisabled,
		ErrorADOperation,
		ErrorADUnavailable,
		ErrorBatchProcessingStopped,
		ErrorCalendarEndDateIsEarlierThanStartDate,
		ErrorCalendarViewRangeTooBig,
		ErrorCannotUseFolderIdForItemId,
		ErrorCannotUseItemIdForFolderId,
		ErrorChangeKeyRequired,
		ErrorChangeKeyRequiredForWriteOperations,
		ErrorConnectionFailed,
		ErrorCorruptData,
		ErrorCreateItemAccessDenied,
		ErrorDataSizeLimitExceeded,
		ErrorExceededFindCountLimit,
		ErrorFolderNotFound,
		ErrorImpersonateUserDenied,
		ErrorImpersonationFailed,
		ErrorIncorrectSchemaVersion,
		ErrorIncorrectUpdatePropertyCount,
		ErrorInsufficientResources,
		ErrorInternalServerError,
		ErrorInternalServerTransientError,
		ErrorInvalidArgument,
		ErrorInvalidChangeKey,
		ErrorInvalidExtendedPropertyValue,
		ErrorInvalidFolderId,
		ErrorInvalidId,
		ErrorInvalidIdEmpty,
		ErrorInvalidIdMalformed,
		ErrorInvalidIdMalformedEwsLegacyIdFormat,
		ErrorInvalidIndexedPagingParameters,
		ErrorInvalidItemForOperationCreateItemAttachment,
		ErrorInvalidItemForOperationExpandDL,
		ErrorInvalidMailbox,
		ErrorInvalidNameForNameResolution,
		ErrorInvalidOperation,
		ErrorInvalidPropertyRequest,
		ErrorInvalidPropertySet,
		ErrorInvalidRecipients,
		ErrorInvalidRequest,
		ErrorInvalidRestriction,
		ErrorInvalidServerVersion,
		ErrorInvalidSmtpAddress,
		ErrorInvalidValueForProperty,
		ErrorIrresolvableConflict,
		ErrorItemCorrupt,
		ErrorItemNotFound,
		ErrorItemPropertyRequestFailed,
		ErrorItemSave,
		ErrorMailboxLogonFailed,
		ErrorMailboxMoveInProgress,
		ErrorMailboxStoreUnavailable,
		ErrorMessageSizeExceeded,
		ErrorMimeContentConversionFailed,
		ErrorMissingEmailAddress,
		ErrorMissingItemForCreateItemAttachment,
		ErrorNameResolutionMultipleResults,
		ErrorNameResolutionNoMailbox,
		ErrorNameResolutionNoResults,
		ErrorNoCalendar,
		ErrorNonExistentMailbox,
		ErrorNoPublicFolderReplicaAvailable,
		ErrorNoPublicFolderServerAvailable,
		ErrorParentFolderNotFound,
		ErrorPropertyUpdate,
		ErrorPublicFolderRequestProcessingFailed,
		ErrorPublicFolderServerNotFound,
		ErrorQuotaExceeded,
		ErrorRequestAborted,
		ErrorRestrictionTooComplex,
		ErrorSavedItemFolderNotFound,
		ErrorSchemaValidation,
		ErrorSendMeetingCancellationsRequired,
		ErrorSendMeetingInvitationsOrCancellationsRequired,
		ErrorSendMeetingInvitationsRequired,
		ErrorServerBusy,
		ErrorStaleObject,
		ErrorTimeoutExpired,
		ErrorTimeZone,
		ErrorUnsupportedPathForQuery,
		ErrorUnsupportedPathForSortGroup,
		ErrorUnsupportedTypeForConversion,
		ErrorValueOutOfRange,
		ErrorWrongServerVersion,
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(EmailAddressType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class BaseEmailAddressType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class EmailAddressType : BaseEmailAddressType {
		private string nameField;
		private string emailAddressField;
		private string routingTypeField;
		private MailboxTypeType mailboxTypeField;
		private bool mailboxTypeFieldSpecified;
		private ItemIdType itemIdField;

		public string Name { get { return this.nameField; } set { this.nameField = value; } }

		public string EmailAddress { get { return this.emailAddressField; } set { this.emailAddressField = value; } }

		public string RoutingType { get { return this.routingTypeField; } set { this.routingTypeField = value; } }

		public MailboxTypeType MailboxType { get { return this.mailboxTypeField; } set { this.mailboxTypeField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MailboxTypeSpecified { get { return this.mailboxTypeFieldSpecified; } set { this.mailboxTypeFieldSpecified = value; } }

		public ItemIdType ItemId { get { return this.itemIdField; } set { this.itemIdField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum MailboxTypeType {
		Unknown,
		OneOff,
		Mailbox,
		PublicDL,
		PrivateDL,
		Contact,
		PublicFolder,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class SingleRecipientType {
		private EmailAddressType itemField;

		[System.Xml.Serialization.XmlElementAttribute("Mailbox")]
		public EmailAddressType Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum UnindexedFieldURIType {
		[System.Xml.Serialization.XmlEnumAttribute("folder:ParentFolderId")]
		folderParentFolderId,
		[System.Xml.Serialization.XmlEnumAttribute("folder:DisplayName")]
		folderDisplayName,
		[System.Xml.Serialization.XmlEnumAttribute("folder:UnreadCount")]
		folderUnreadCount,
		[System.Xml.Serialization.XmlEnumAttribute("folder:TotalCount")]
		folderTotalCount,
		[System.Xml.Serialization.XmlEnumAttribute("folder:ChildFolderCount")]
		folderChildFolderCount,
		[System.Xml.Serialization.XmlEnumAttribute("folder:FolderClass")]
		folderFolderClass,
		[System.Xml.Serialization.XmlEnumAttribute("item:ItemClass")]
		itemItemClass,
		[System.Xml.Serialization.XmlEnumAttribute("item:Subject")]
		itemSubject,
		[System.Xml.Serialization.XmlEnumAttribute("item:Importance")]
		itemImportance,
		[System.Xml.Serialization.XmlEnumAttribute("item:DateTimeCreated")]
		itemDateTimeCreated,
		[System.Xml.Serialization.XmlEnumAttribute("item:Body")]
		itemBody,
		[System.Xml.Serialization.XmlEnumAttribute("item:Sensitivity")]
		itemSensitivity,
		[System.Xml.Serialization.XmlEnumAttribute("item:ReminderIsSet")]
		itemReminderIsSet,
		[System.Xml.Serialization.XmlEnumAttribute("item:ReminderMinutesBeforeStart")]
		itemReminderMinutesBeforeStart,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:Start")]
		calendarStart,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:End")]
		calendarEnd,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:IsAllDayEvent")]
		calendarIsAllDayEvent,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:LegacyFreeBusyStatus")]
		calendarLegacyFreeBusyStatus,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:Location")]
		calendarLocation,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:IsRecurring")]
		calendarIsRecurring,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:CalendarItemType")]
		calendarCalendarItemType,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:Organizer")]
		calendarOrganizer,
		[System.Xml.Serialization.XmlEnumAttribute("calendar:MeetingTimeZone")]
		calendarMeetingTimeZone,
		[System.Xml.Serialization.XmlEnumAttribute("task:CompleteDate")]
		taskCompleteDate,
		[System.Xml.Serialization.XmlEnumAttribute("task:DueDate")]
		taskDueDate,
		[System.Xml.Serialization.XmlEnumAttribute("task:IsComplete")]
		taskIsComplete,
		[System.Xml.Serialization.XmlEnumAttribute("task:IsRecurring")]
		taskIsRecurring,
		[System.Xml.Serialization.XmlEnumAttribute("task:PercentComplete")]
		taskPercentComplete,
		[System.Xml.Serialization.XmlEnumAttribute("task:StartDate")]
		taskStartDate,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:EmailAddresses")]
		contactsEmailAddresses,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:FileAs")]
		contactsFileAs,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum DictionaryURIType {
		[System.Xml.Serialization.XmlEnumAttribute("item:InternetMessageHeader")]
		itemInternetMessageHeader,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:ImAddress")]
		contactsImAddress,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:PhysicalAddress:Street")]
		contactsPhysicalAddressStreet,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:PhysicalAddress:City")]
		contactsPhysicalAddressCity,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:PhysicalAddress:State")]
		contactsPhysicalAddressState,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:PhysicalAddress:CountryOrRegion")]
		contactsPhysicalAddressCountryOrRegion,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:PhysicalAddress:PostalCode")]
		contactsPhysicalAddressPostalCode,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:PhoneNumber")]
		contactsPhoneNumber,
		[System.Xml.Serialization.XmlEnumAttribute("contacts:EmailAddress")]
		contactsEmailAddress,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ExceptionPropertyURIType {
		[System.Xml.Serialization.XmlEnumAttribute("attachment:Name")]
		attachmentName,
		[System.Xml.Serialization.XmlEnumAttribute("attachment:ContentType")]
		attachmentContentType,
		[System.Xml.Serialization.XmlEnumAttribute("attachment:Content")]
		attachmentContent,
		[System.Xml.Serialization.XmlEnumAttribute("recurrence:Month")]
		recurrenceMonth,
		[System.Xml.Serialization.XmlEnumAttribute("recurrence:DayOfWeekIndex")]
		recurrenceDayOfWeekIndex,
		[System.Xml.Serialization.XmlEnumAttribute("recurrence:DaysOfWeek")]
		recurrenceDaysOfWeek,
		[System.Xml.Serialization.XmlEnumAttribute("recurrence:DayOfMonth")]
		recurrenceDayOfMonth,
		[System.Xml.Serialization.XmlEnumAttribute("recurrence:Interval")]
		recurrenceInterval,
		[System.Xml.Serialization.XmlEnumAttribute("recurrence:NumberOfOccurrences")]
		recurrenceNumberOfOccurrences,
		[System.Xml.Serialization.XmlEnumAttribute("timezone:Offset")]
		timezoneOffset,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum MapiPropertyTypeType {
		ApplicationTime,
		ApplicationTimeArray,
		Binary,
		BinaryArray,
		Boolean,
		CLSID,
		CLSIDArray,
		Currency,
		CurrencyArray,
		Double,
		DoubleArray,
		Error,
		Float,
		FloatArray,
		Integer,
		IntegerArray,
		Long,
		LongArray,
		Null,
		Object,
		ObjectArray,
		Short,
		ShortArray,
		SystemTime,
		SystemTimeArray,
		String,
		StringArray,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class PathToIndexedFieldType : BasePathToElementType {
		private DictionaryURIType fieldURIField;
		private string fieldIndexField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public DictionaryURIType FieldURI { get { return this.fieldURIField; } set { this.fieldURIField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FieldIndex { get { return this.fieldIndexField; } set { this.fieldIndexField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class PathToExceptionFieldType : BasePathToElementType {
		private ExceptionPropertyURIType fieldURIField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ExceptionPropertyURIType FieldURI { get { return this.fieldURIField; } set { this.fieldURIField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class PathToExtendedFieldType : BasePathToElementType {
		private string propertySetIdField;
		private int propertyIdField;
		private bool propertyIdFieldSpecified;
		private MapiPropertyTypeType propertyTypeField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PropertySetId { get { return this.propertySetIdField; } set { this.propertySetIdField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int PropertyId { get { return this.propertyIdField; } set { this.propertyIdField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PropertyIdSpecified { get { return this.propertyIdFieldSpecified; } set { this.propertyIdFieldSpecified = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public MapiPropertyTypeType PropertyType { get { return this.propertyTypeField; } set { this.propertyTypeField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum FolderQueryTraversalType {
		Shallow,
		Deep,
		SoftDeleted,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ItemQueryTraversalType {
		Shallow,
		SoftDeleted,
		Associated,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum DefaultShapeNamesType {
		IdOnly,
		Default,
		AllProperties,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum BodyTypeResponseType {
		Best,
		HTML,
		Text,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FolderResponseShapeType {
		private DefaultShapeNamesType baseShapeField;
		private BasePathToElementType[] additionalPropertiesField;

		public DefaultShapeNamesType BaseShape { get { return this.baseShapeField; } set { this.baseShapeField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("FieldURI", typeof(PathToUnindexedFieldType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType), IsNullable=false)]
		public BasePathToElementType[] AdditionalProperties { get { return this.additionalPropertiesField; } set { this.additionalPropertiesField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ItemResponseShapeType {
		private DefaultShapeNamesType baseShapeField;
		private bool includeMimeContentField;
		private bool includeMimeContentFieldSpecified;
		private BodyTypeResponseType bodyTypeField;
		private bool bodyTypeFieldSpecified;
		private BasePathToElementType[] additionalPropertiesField;

		public DefaultShapeNamesType BaseShape { get { return this.baseShapeField; } set { this.baseShapeField = value; } }

		public bool IncludeMimeContent { get { return this.includeMimeContentField; } set { this.includeMimeContentField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IncludeMimeContentSpecified { get { return this.includeMimeContentFieldSpecified; } set { this.includeMimeContentFieldSpecified = value; } }

		public BodyTypeResponseType BodyType { get { return this.bodyTypeField; } set { this.bodyTypeField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool BodyTypeSpecified { get { return this.bodyTypeFieldSpecified; } set { this.bodyTypeFieldSpecified = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("FieldURI", typeof(PathToUnindexedFieldType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType), IsNullable=false)]
		public BasePathToElementType[] AdditionalProperties { get { return this.additionalPropertiesField; } set { this.additionalPropertiesField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum DisposalType {
		HardDelete,
		SoftDelete,
		MoveToDeletedItems,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ConflictResolutionType {
		NeverOverwrite,
		AutoResolve,
		AlwaysOverwrite,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ResponseClassType {
		Success,
		Warning,
		Error,
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ItemChangeDescriptionType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(SetItemFieldType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class ChangeDescriptionType {
		private BasePathToElementType itemField;

		[System.Xml.Serialization.XmlElementAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("FieldURI", typeof(PathToUnindexedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType))]
		public BasePathToElementType Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(SetItemFieldType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ItemChangeDescriptionType : ChangeDescriptionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class SetItemFieldType : ItemChangeDescriptionType {
		private ItemType item1Field;

		[System.Xml.Serialization.XmlElementAttribute("CalendarItem", typeof(CalendarItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Contact", typeof(ContactItemType))]
		[System.Xml.Serialization.XmlElementAttribute("DistributionList", typeof(DistributionListType))]
		[System.Xml.Serialization.XmlElementAttribute("Item", typeof(ItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Message", typeof(MessageType))]
		[System.Xml.Serialization.XmlElementAttribute("Task", typeof(TaskType))]
		public ItemType Item1 { get { return this.item1Field; } set { this.item1Field = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ItemChangeType {
		private BaseItemIdType itemField;
		private ItemChangeDescriptionType[] updatesField;

		[System.Xml.Serialization.XmlElementAttribute("ItemId", typeof(ItemIdType))]
		public BaseItemIdType Item { get { return this.itemField; } set { this.itemField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("SetItemField", typeof(SetItemFieldType), IsNullable=false)]
		public ItemChangeDescriptionType[] Updates { get { return this.updatesField; } set { this.updatesField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FileAttachmentType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ItemAttachmentType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class AttachmentType {
		private string nameField;

		public string Name { get { return this.nameField; } set { this.nameField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ItemAttachmentType : AttachmentType {
		private ItemType itemField;

		[System.Xml.Serialization.XmlElementAttribute("CalendarItem", typeof(CalendarItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Contact", typeof(ContactItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Item", typeof(ItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Message", typeof(MessageType))]
		[System.Xml.Serialization.XmlElementAttribute("Task", typeof(TaskType))]
		public ItemType Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FileAttachmentType : AttachmentType {
		private byte[] contentField;

		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] Content { get { return this.contentField; } set { this.contentField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum SensitivityChoicesType {
		Normal,
		Personal,
		Private,
		Confidential,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ImportanceChoicesType {
		Low,
		Normal,
		High,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum BodyTypeType {
		HTML,
		Text,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class BodyType {
		private BodyTypeType bodyType1Field;
		private string valueField;

		[System.Xml.Serialization.XmlAttributeAttribute("BodyType")]
		public BodyTypeType BodyType1 { get { return this.bodyType1Field; } set { this.bodyType1Field = value; } }

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value { get { return this.valueField; } set { this.valueField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class MimeContentType {
		private string characterSetField;
		private string valueField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string CharacterSet { get { return this.characterSetField; } set { this.characterSetField = value; } }

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value { get { return this.valueField; } set { this.valueField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(DistinguishedFolderIdType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FolderIdType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class BaseFolderIdType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum DistinguishedFolderIdNameType {
		calendar,
		contacts,
		deleteditems,
		drafts,
		inbox,
		journal,
		notes,
		outbox,
		sentitems,
		tasks,
		msgfolderroot,
		publicfoldersroot,
		root,
		junkemail,
		searchfolders,
		voicemail,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class DistinguishedFolderIdType : BaseFolderIdType {
		private EmailAddressType mailboxField;
		private DistinguishedFolderIdNameType idField;
		private string changeKeyField;

		public EmailAddressType Mailbox { get { return this.mailboxField; } set { this.mailboxField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public DistinguishedFolderIdNameType Id { get { return this.idField; } set { this.idField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ChangeKey { get { return this.changeKeyField; } set { this.changeKeyField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FolderIdType : BaseFolderIdType {
		private string idField;
		private string changeKeyField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Id { get { return this.idField; } set { this.idField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ChangeKey { get { return this.changeKeyField; } set { this.changeKeyField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class TargetFolderIdType {
		private BaseFolderIdType itemField;

		[System.Xml.Serialization.XmlElementAttribute("DistinguishedFolderId", typeof(DistinguishedFolderIdType))]
		[System.Xml.Serialization.XmlElementAttribute("FolderId", typeof(FolderIdType))]
		public BaseFolderIdType Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FindFolderParentType {
		private BaseFolderType[] foldersField;

		[System.Xml.Serialization.XmlArrayItemAttribute("CalendarFolder", typeof(CalendarFolderType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("ContactsFolder", typeof(ContactsFolderType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("Folder", typeof(FolderType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("SearchFolder", typeof(SearchFolderType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("TasksFolder", typeof(TasksFolderType), IsNullable=false)]
		public BaseFolderType[] Folders { get { return this.foldersField; } set { this.foldersField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CalendarFolderType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ContactsFolderType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(FolderType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchFolderType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(TasksFolderType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class BaseFolderType {
		private FolderIdType folderIdField;
		private FolderIdType parentFolderIdField;
		private string folderClassField;
		private string displayNameField;
		private int totalCountField;
		private bool totalCountFieldSpecified;
		private int childFolderCountField;
		private bool childFolderCountFieldSpecified;

		public FolderIdType FolderId { get { return this.folderIdField; } set { this.folderIdField = value; } }

		public FolderIdType ParentFolderId { get { return this.parentFolderIdField; } set { this.parentFolderIdField = value; } }

		public string FolderClass { get { return this.folderClassField; } set { this.folderClassField = value; } }

		public string DisplayName { get { return this.displayNameField; } set { this.displayNameField = value; } }

		public int TotalCount { get { return this.totalCountField; } set { this.totalCountField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TotalCountSpecified { get { return this.totalCountFieldSpecified; } set { this.totalCountFieldSpecified = value; } }

		public int ChildFolderCount { get { return this.childFolderCountField; } set { this.childFolderCountField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ChildFolderCountSpecified { get { return this.childFolderCountFieldSpecified; } set { this.childFolderCountFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchFolderType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(TasksFolderType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FolderType : BaseFolderType {
		private int unreadCountField;
		private bool unreadCountFieldSpecified;

		public int UnreadCount { get { return this.unreadCountField; } set { this.unreadCountField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool UnreadCountSpecified { get { return this.unreadCountFieldSpecified; } set { this.unreadCountFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class CalendarFolderType : BaseFolderType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ContactsFolderType : BaseFolderType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class SearchFolderType : FolderType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class TasksFolderType : FolderType {
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ItemIdType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class BaseItemIdType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ItemIdType : BaseItemIdType {
		private string idField;
		private string changeKeyField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Id { get { return this.idField; } set { this.idField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ChangeKey { get { return this.changeKeyField; } set { this.changeKeyField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FindItemParentType {
		private object itemField;

		[System.Xml.Serialization.XmlElementAttribute("Items", typeof(ArrayOfRealItemsType))]
		public object Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ContactItemType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(DistributionListType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CalendarItemType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingRequestMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingCancellationMessageType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ItemType {
		private MimeContentType mimeContentField;
		private ItemIdType itemIdField;
		private FolderIdType parentFolderIdField;
		private string itemClassField;
		private string subjectField;
		private SensitivityChoicesType sensitivityField;
		private bool sensitivityFieldSpecified;
		private BodyType bodyField;
		private AttachmentType[] attachmentsField;
		private ImportanceChoicesType importanceField;
		private bool importanceFieldSpecified;
		private System.DateTime dateTimeCreatedField;
		private bool dateTimeCreatedFieldSpecified;
		private bool reminderIsSetField;
		private bool reminderIsSetFieldSpecified;
		private string reminderMinutesBeforeStartField;
		private bool hasAttachmentsField;
		private bool hasAttachmentsFieldSpecified;

		public MimeContentType MimeContent { get { return this.mimeContentField; } set { this.mimeContentField = value; } }

		public ItemIdType ItemId { get { return this.itemIdField; } set { this.itemIdField = value; } }

		public FolderIdType ParentFolderId { get { return this.parentFolderIdField; } set { this.parentFolderIdField = value; } }

		public string ItemClass { get { return this.itemClassField; } set { this.itemClassField = value; } }

		public string Subject { get { return this.subjectField; } set { this.subjectField = value; } }

		public SensitivityChoicesType Sensitivity { get { return this.sensitivityField; } set { this.sensitivityField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SensitivitySpecified { get { return this.sensitivityFieldSpecified; } set { this.sensitivityFieldSpecified = value; } }

		public BodyType Body { get { return this.bodyField; } set { this.bodyField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("FileAttachment", typeof(FileAttachmentType), IsNullable=false)]
		[System.Xml.Serialization.XmlArrayItemAttribute("ItemAttachment", typeof(ItemAttachmentType), IsNullable=false)]
		public AttachmentType[] Attachments { get { return this.attachmentsField; } set { this.attachmentsField = value; } }

		public ImportanceChoicesType Importance { get { return this.importanceField; } set { this.importanceField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ImportanceSpecified { get { return this.importanceFieldSpecified; } set { this.importanceFieldSpecified = value; } }

		public System.DateTime DateTimeCreated { get { return this.dateTimeCreatedField; } set { this.dateTimeCreatedField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DateTimeCreatedSpecified { get { return this.dateTimeCreatedFieldSpecified; } set { this.dateTimeCreatedFieldSpecified = value; } }

		public bool ReminderIsSet { get { return this.reminderIsSetField; } set { this.reminderIsSetField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ReminderIsSetSpecified { get { return this.reminderIsSetFieldSpecified; } set { this.reminderIsSetFieldSpecified = value; } }

		public string ReminderMinutesBeforeStart { get { return this.reminderMinutesBeforeStartField; } set { this.reminderMinutesBeforeStartField = value; } }

		public bool HasAttachments { get { return this.hasAttachmentsField; } set { this.hasAttachmentsField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HasAttachmentsSpecified { get { return this.hasAttachmentsFieldSpecified; } set { this.hasAttachmentsFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ArrayOfRealItemsType {
		private ItemType[] itemsField;

		[System.Xml.Serialization.XmlElementAttribute("CalendarItem", typeof(CalendarItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Contact", typeof(ContactItemType))]
		[System.Xml.Serialization.XmlElementAttribute("DistributionList", typeof(DistributionListType))]
		[System.Xml.Serialization.XmlElementAttribute("Item", typeof(ItemType))]
		[System.Xml.Serialization.XmlElementAttribute("MeetingCancellation", typeof(MeetingCancellationMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("MeetingMessage", typeof(MeetingMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("MeetingRequest", typeof(MeetingRequestMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("MeetingResponse", typeof(MeetingResponseMessageType))]
		[System.Xml.Serialization.XmlElementAttribute("Message", typeof(MessageType))]
		[System.Xml.Serialization.XmlElementAttribute("Task", typeof(TaskType))]
		public ItemType[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class NonEmptyArrayOfAllItemsType {
		private ItemType[] itemsField;

		[System.Xml.Serialization.XmlElementAttribute("CalendarItem", typeof(CalendarItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Contact", typeof(ContactItemType))]
		[System.Xml.Serialization.XmlElementAttribute("DistributionList", typeof(DistributionListType))]
		[System.Xml.Serialization.XmlElementAttribute("Item", typeof(ItemType))]
		[System.Xml.Serialization.XmlElementAttribute("Message", typeof(MessageType))]
		[System.Xml.Serialization.XmlElementAttribute("Task", typeof(TaskType))]
		public ItemType[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum MessageDispositionType {
		SaveOnly,
		SendOnly,
		SendAndSaveCopy,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum CalendarItemCreateOrDeleteOperationType {
		SendToNone,
		SendOnlyToAll,
		SendToAllAndSaveCopy,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum CalendarItemUpdateOperationType {
		SendToNone,
		SendOnlyToAll,
		SendOnlyToChanged,
		SendToAllAndSaveCopy,
		SendToChangedAndSaveCopy,
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingRequestMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingCancellationMessageType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class MessageType : ItemType {
		private SingleRecipientType senderField;
		private EmailAddressType[] toRecipientsField;

		public SingleRecipientType Sender { get { return this.senderField; } set { this.senderField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("Mailbox", IsNullable=false)]
		public EmailAddressType[] ToRecipients { get { return this.toRecipientsField; } set { this.toRecipientsField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingRequestMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingResponseMessageType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MeetingCancellationMessageType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class MeetingMessageType : MessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class MeetingRequestMessageType : MeetingMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class MeetingResponseMessageType : MeetingMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class MeetingCancellationMessageType : MeetingMessageType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class TaskType : ItemType {
		private System.DateTime completeDateField;
		private bool completeDateFieldSpecified;
		private System.DateTime dueDateField;
		private bool dueDateFieldSpecified;
		private bool isCompleteField;
		private bool isCompleteFieldSpecified;
		private bool isRecurringField;
		private bool isRecurringFieldSpecified;
		private double percentCompleteField;
		private bool percentCompleteFieldSpecified;
		private System.DateTime startDateField;
		private bool startDateFieldSpecified;

		public System.DateTime CompleteDate { get { return this.completeDateField; } set { this.completeDateField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CompleteDateSpecified { get { return this.completeDateFieldSpecified; } set { this.completeDateFieldSpecified = value; } }

		public System.DateTime DueDate { get { return this.dueDateField; } set { this.dueDateField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DueDateSpecified { get { return this.dueDateFieldSpecified; } set { this.dueDateFieldSpecified = value; } }

		public bool IsComplete { get { return this.isCompleteField; } set { this.isCompleteField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsCompleteSpecified { get { return this.isCompleteFieldSpecified; } set { this.isCompleteFieldSpecified = value; } }

		public bool IsRecurring { get { return this.isRecurringField; } set { this.isRecurringField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsRecurringSpecified { get { return this.isRecurringFieldSpecified; } set { this.isRecurringFieldSpecified = value; } }

		public double PercentComplete { get { return this.percentCompleteField; } set { this.percentCompleteField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PercentCompleteSpecified { get { return this.percentCompleteFieldSpecified; } set { this.percentCompleteFieldSpecified = value; } }

		public System.DateTime StartDate { get { return this.startDateField; } set { this.startDateField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool StartDateSpecified { get { return this.startDateFieldSpecified; } set { this.startDateFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CalendarViewType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexedPageViewType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class BasePagingType {
		private int maxEntriesReturnedField;
		private bool maxEntriesReturnedFieldSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int MaxEntriesReturned { get { return this.maxEntriesReturnedField; } set { this.maxEntriesReturnedField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MaxEntriesReturnedSpecified { get { return this.maxEntriesReturnedFieldSpecified; } set { this.maxEntriesReturnedFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum IndexBasePointType {
		Beginning,
		End,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class IndexedPageViewType : BasePagingType {
		private int offsetField;
		private IndexBasePointType basePointField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int Offset { get { return this.offsetField; } set { this.offsetField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public IndexBasePointType BasePoint { get { return this.basePointField; } set { this.basePointField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class CalendarViewType : BasePagingType {
		private System.DateTime startDateField;
		private System.DateTime endDateField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime StartDate { get { return this.startDateField; } set { this.startDateField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime EndDate { get { return this.endDateField; } set { this.endDateField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ResolveNamesSearchScopeType {
		ActiveDirectory,
		ActiveDirectoryContacts,
		Contacts,
		ContactsActiveDirectory,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ResolutionType {
		private EmailAddressType mailboxField;
		private ContactItemType contactField;

		public EmailAddressType Mailbox { get { return this.mailboxField; } set { this.mailboxField = value; } }

		public ContactItemType Contact { get { return this.contactField; } set { this.contactField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ArrayOfResolutionType {
		private ResolutionType[] resolutionField;

		[System.Xml.Serialization.XmlElementAttribute("Resolution")]
		public ResolutionType[] Resolution { get { return this.resolutionField; } set { this.resolutionField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ArrayOfDLExpansionType {
		private EmailAddressType[] mailboxField;

		[System.Xml.Serialization.XmlElementAttribute("Mailbox")]
		public EmailAddressType[] Mailbox { get { return this.mailboxField; } set { this.mailboxField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum LegacyFreeBusyType {
		Free,
		Tentative,
		Busy,
		OOF,
		NoData,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum CalendarItemTypeType {
		Single,
		Occurrence,
		Exception,
		RecurringMaster,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum DayOfWeek {
		Sunday,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class TimeZoneType {
		private string timeZoneNameField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string TimeZoneName { get { return this.timeZoneNameField; } set { this.timeZoneNameField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class CalendarItemType : ItemType {
		private System.DateTime startField;
		private bool startFieldSpecified;
		private System.DateTime endField;
		private bool endFieldSpecified;
		private bool isAllDayEventField;
		private bool isAllDayEventFieldSpecified;
		private LegacyFreeBusyType legacyFreeBusyStatusField;
		private bool legacyFreeBusyStatusFieldSpecified;
		private string locationField;
		private bool isRecurringField;
		private bool isRecurringFieldSpecified;
		private CalendarItemTypeType calendarItemType1Field;
		private bool calendarItemType1FieldSpecified;
		private SingleRecipientType organizerField;
		private string timeZoneField;
		private TimeZoneType meetingTimeZoneField;

		public System.DateTime Start { get { return this.startField; } set { this.startField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool StartSpecified { get { return this.startFieldSpecified; } set { this.startFieldSpecified = value; } }

		public System.DateTime End { get { return this.endField; } set { this.endField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EndSpecified { get { return this.endFieldSpecified; } set { this.endFieldSpecified = value; } }

		public bool IsAllDayEvent { get { return this.isAllDayEventField; } set { this.isAllDayEventField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsAllDayEventSpecified { get { return this.isAllDayEventFieldSpecified; } set { this.isAllDayEventFieldSpecified = value; } }

		public LegacyFreeBusyType LegacyFreeBusyStatus { get { return this.legacyFreeBusyStatusField; } set { this.legacyFreeBusyStatusField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LegacyFreeBusyStatusSpecified { get { return this.legacyFreeBusyStatusFieldSpecified; } set { this.legacyFreeBusyStatusFieldSpecified = value; } }

		public string Location { get { return this.locationField; } set { this.locationField = value; } }

		public bool IsRecurring { get { return this.isRecurringField; } set { this.isRecurringField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IsRecurringSpecified { get { return this.isRecurringFieldSpecified; } set { this.isRecurringFieldSpecified = value; } }

		[System.Xml.Serialization.XmlElementAttribute("CalendarItemType")]
		public CalendarItemTypeType CalendarItemType1 { get { return this.calendarItemType1Field; } set { this.calendarItemType1Field = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CalendarItemType1Specified { get { return this.calendarItemType1FieldSpecified; } set { this.calendarItemType1FieldSpecified = value; } }

		public SingleRecipientType Organizer { get { return this.organizerField; } set { this.organizerField = value; } }

		public string TimeZone { get { return this.timeZoneField; } set { this.timeZoneField = value; } }

		public TimeZoneType MeetingTimeZone { get { return this.meetingTimeZoneField; } set { this.meetingTimeZoneField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum EmailAddressKeyType {
		EmailAddress1,
		EmailAddress2,
		EmailAddress3,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum PhoneNumberKeyType {
		AssistantPhone,
		BusinessFax,
		BusinessPhone,
		BusinessPhone2,
		Callback,
		CarPhone,
		CompanyMainPhone,
		HomeFax,
		HomePhone,
		HomePhone2,
		Isdn,
		MobilePhone,
		OtherFax,
		OtherTelephone,
		Pager,
		PrimaryPhone,
		RadioPhone,
		Telex,
		TtyTddPhone,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum PhysicalAddressIndexType {
		None,
		Business,
		Home,
		Other,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum PhysicalAddressKeyType {
		Business,
		Home,
		Other,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum FileAsMappingType {
		None,
		LastCommaFirst,
		FirstSpaceLast,
		Company,
		LastCommaFirstCompany,
		CompanyLastFirst,
		LastFirst,
		LastFirstCompany,
		CompanyLastCommaFirst,
		LastFirstSuffix,
		LastSpaceFirstCompany,
		CompanyLastSpaceFirst,
		LastSpaceFirst,
		DisplayName,
		FirstName,
		LastFirstMiddleSuffix,
		LastName,
		Empty,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ContactSourceType {
		ActiveDirectory,
		Store,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class CompleteNameType {
		private string titleField;
		private string firstNameField;
		private string middleNameField;
		private string lastNameField;
		private string suffixField;
		private string initialsField;
		private string fullNameField;
		private string nicknameField;
		private string yomiFirstNameField;
		private string yomiLastNameField;

		public string Title { get { return this.titleField; } set { this.titleField = value; } }

		public string FirstName { get { return this.firstNameField; } set { this.firstNameField = value; } }

		public string MiddleName { get { return this.middleNameField; } set { this.middleNameField = value; } }

		public string LastName { get { return this.lastNameField; } set { this.lastNameField = value; } }

		public string Suffix { get { return this.suffixField; } set { this.suffixField = value; } }

		public string Initials { get { return this.initialsField; } set { this.initialsField = value; } }

		public string FullName { get { return this.fullNameField; } set { this.fullNameField = value; } }

		public string Nickname { get { return this.nicknameField; } set { this.nicknameField = value; } }

		public string YomiFirstName { get { return this.yomiFirstNameField; } set { this.yomiFirstNameField = value; } }

		public string YomiLastName { get { return this.yomiLastNameField; } set { this.yomiLastNameField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class EmailAddressDictionaryEntryType {
		private EmailAddressKeyType keyField;
		private string valueField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public EmailAddressKeyType Key { get { return this.keyField; } set { this.keyField = value; } }

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value { get { return this.valueField; } set { this.valueField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class PhoneNumberDictionaryEntryType {
		private PhoneNumberKeyType keyField;
		private string valueField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public PhoneNumberKeyType Key { get { return this.keyField; } set { this.keyField = value; } }

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value { get { return this.valueField; } set { this.valueField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class PhysicalAddressDictionaryEntryType {
		private string streetField;
		private string cityField;
		private string stateField;
		private string countryOrRegionField;
		private string postalCodeField;
		private PhysicalAddressKeyType keyField;

		public string Street { get { return this.streetField; } set { this.streetField = value; } }

		public string City { get { return this.cityField; } set { this.cityField = value; } }

		public string State { get { return this.stateField; } set { this.stateField = value; } }

		public string CountryOrRegion { get { return this.countryOrRegionField; } set { this.countryOrRegionField = value; } }

		public string PostalCode { get { return this.postalCodeField; } set { this.postalCodeField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public PhysicalAddressKeyType Key { get { return this.keyField; } set { this.keyField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ContactItemType : ItemType {
		private string fileAsField;
		private FileAsMappingType fileAsMappingField;
		private bool fileAsMappingFieldSpecified;
		private string displayNameField;
		private CompleteNameType completeNameField;
		private string companyNameField;
		private EmailAddressDictionaryEntryType[] emailAddressesField;
		private PhysicalAddressDictionaryEntryType[] physicalAddressesField;
		private PhoneNumberDictionaryEntryType[] phoneNumbersField;
		private string assistantNameField;
		private System.DateTime birthdayField;
		private bool birthdayFieldSpecified;
		private string businessHomePageField;
		private string[] childrenField;
		private string[] companiesField;
		private ContactSourceType contactSourceField;
		private bool contactSourceFieldSpecified;
		private string departmentField;
		private string jobTitleField;
		private string managerField;
		private string mileageField;
		private string officeLocationField;
		private PhysicalAddressIndexType postalAddressIndexField;
		private bool postalAddressIndexFieldSpecified;
		private string professionField;
		private string spouseNameField;
		private string surnameField;
		private System.DateTime weddingAnniversaryField;
		private bool weddingAnniversaryFieldSpecified;

		public string FileAs { get { return this.fileAsField; } set { this.fileAsField = value; } }

		public FileAsMappingType FileAsMapping { get { return this.fileAsMappingField; } set { this.fileAsMappingField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FileAsMappingSpecified { get { return this.fileAsMappingFieldSpecified; } set { this.fileAsMappingFieldSpecified = value; } }

		public string DisplayName { get { return this.displayNameField; } set { this.displayNameField = value; } }

		public CompleteNameType CompleteName { get { return this.completeNameField; } set { this.completeNameField = value; } }

		public string CompanyName { get { return this.companyNameField; } set { this.companyNameField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
		public EmailAddressDictionaryEntryType[] EmailAddresses { get { return this.emailAddressesField; } set { this.emailAddressesField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
		public PhysicalAddressDictionaryEntryType[] PhysicalAddresses { get { return this.physicalAddressesField; } set { this.physicalAddressesField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
		public PhoneNumberDictionaryEntryType[] PhoneNumbers { get { return this.phoneNumbersField; } set { this.phoneNumbersField = value; } }

		public string AssistantName { get { return this.assistantNameField; } set { this.assistantNameField = value; } }

		public System.DateTime Birthday { get { return this.birthdayField; } set { this.birthdayField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool BirthdaySpecified { get { return this.birthdayFieldSpecified; } set { this.birthdayFieldSpecified = value; } }

		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
		public string BusinessHomePage { get { return this.businessHomePageField; } set { this.businessHomePageField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("String", IsNullable=false)]
		public string[] Children { get { return this.childrenField; } set { this.childrenField = value; } }

		[System.Xml.Serialization.XmlArrayItemAttribute("String", IsNullable=false)]
		public string[] Companies { get { return this.companiesField; } set { this.companiesField = value; } }

		public ContactSourceType ContactSource { get { return this.contactSourceField; } set { this.contactSourceField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ContactSourceSpecified { get { return this.contactSourceFieldSpecified; } set { this.contactSourceFieldSpecified = value; } }

		public string Department { get { return this.departmentField; } set { this.departmentField = value; } }

		public string JobTitle { get { return this.jobTitleField; } set { this.jobTitleField = value; } }

		public string Manager { get { return this.managerField; } set { this.managerField = value; } }

		public string Mileage { get { return this.mileageField; } set { this.mileageField = value; } }

		public string OfficeLocation { get { return this.officeLocationField; } set { this.officeLocationField = value; } }

		public PhysicalAddressIndexType PostalAddressIndex { get { return this.postalAddressIndexField; } set { this.postalAddressIndexField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PostalAddressIndexSpecified { get { return this.postalAddressIndexFieldSpecified; } set { this.postalAddressIndexFieldSpecified = value; } }

		public string Profession { get { return this.professionField; } set { this.professionField = value; } }

		public string SpouseName { get { return this.spouseNameField; } set { this.spouseNameField = value; } }

		public string Surname { get { return this.surnameField; } set { this.surnameField = value; } }

		public System.DateTime WeddingAnniversary { get { return this.weddingAnniversaryField; } set { this.weddingAnniversaryField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool WeddingAnniversarySpecified { get { return this.weddingAnniversaryFieldSpecified; } set { this.weddingAnniversaryFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class DistributionListType : ItemType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ConstantValueType {
		private string valueField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value { get { return this.valueField; } set { this.valueField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ContainsExpressionType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(ExistsType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(NotType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(MultipleOperandBooleanExpressionType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AndType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(OrType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(TwoOperandExpressionType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsEqualToType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsGreaterThanType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsGreaterThanOrEqualToType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsLessThanType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsLessThanOrEqualToType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class SearchExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ExistsType : SearchExpressionType {
		private BasePathToElementType itemField;

		[System.Xml.Serialization.XmlElementAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("FieldURI", typeof(PathToUnindexedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType))]
		public BasePathToElementType Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class FieldURIOrConstantType {
		private object itemField;

		[System.Xml.Serialization.XmlElementAttribute("Constant", typeof(ConstantValueType))]
		[System.Xml.Serialization.XmlElementAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("FieldURI", typeof(PathToUnindexedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType))]
		public object Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsEqualToType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsGreaterThanType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsGreaterThanOrEqualToType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsLessThanType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(IsLessThanOrEqualToType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class TwoOperandExpressionType : SearchExpressionType {
		private BasePathToElementType itemField;
		private FieldURIOrConstantType fieldURIOrConstantField;

		[System.Xml.Serialization.XmlElementAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("FieldURI", typeof(PathToUnindexedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType))]
		public BasePathToElementType Item { get { return this.itemField; } set { this.itemField = value; } }

		public FieldURIOrConstantType FieldURIOrConstant { get { return this.fieldURIOrConstantField; } set { this.fieldURIOrConstantField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class IsEqualToType : TwoOperandExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class IsGreaterThanType : TwoOperandExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class IsGreaterThanOrEqualToType : TwoOperandExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class IsLessThanType : TwoOperandExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class IsLessThanOrEqualToType : TwoOperandExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ContainmentModeType {
		FullString,
		Prefixed,
		Substring,
		PrefixOnWords,
		ExactPhrase,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum ContainmentComparisonType {
		Exact,
		IgnoreCase,
		IgnoreNonSpacingCharacters,
		Loose,
		IgnoreCaseAndNonSpacingCharacters,
		LooseAndIgnoreCase,
		LooseAndIgnoreNonSpace,
		LooseAndIgnoreCaseAndIgnoreNonSpace,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class ContainsExpressionType : SearchExpressionType {
		private BasePathToElementType itemField;
		private ConstantValueType constantField;
		private ContainmentModeType containmentModeField;
		private bool containmentModeFieldSpecified;
		private ContainmentComparisonType containmentComparisonField;
		private bool containmentComparisonFieldSpecified;

		[System.Xml.Serialization.XmlElementAttribute("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("FieldURI", typeof(PathToUnindexedFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("IndexedFieldURI", typeof(PathToIndexedFieldType))]
		public BasePathToElementType Item { get { return this.itemField; } set { this.itemField = value; } }

		public ConstantValueType Constant { get { return this.constantField; } set { this.constantField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ContainmentModeType ContainmentMode { get { return this.containmentModeField; } set { this.containmentModeField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ContainmentModeSpecified { get { return this.containmentModeFieldSpecified; } set { this.containmentModeFieldSpecified = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public ContainmentComparisonType ContainmentComparison { get { return this.containmentComparisonField; } set { this.containmentComparisonField = value; } }
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ContainmentComparisonSpecified { get { return this.containmentComparisonFieldSpecified; } set { this.containmentComparisonFieldSpecified = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class NotType : SearchExpressionType {
		private SearchExpressionType itemField;

		[System.Xml.Serialization.XmlElementAttribute("And", typeof(AndType))]
		[System.Xml.Serialization.XmlElementAttribute("Contains", typeof(ContainsExpressionType))]
		[System.Xml.Serialization.XmlElementAttribute("Exists", typeof(ExistsType))]
		[System.Xml.Serialization.XmlElementAttribute("IsEqualTo", typeof(IsEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("IsGreaterThan", typeof(IsGreaterThanType))]
		[System.Xml.Serialization.XmlElementAttribute("IsGreaterThanOrEqualTo", typeof(IsGreaterThanOrEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("IsLessThan", typeof(IsLessThanType))]
		[System.Xml.Serialization.XmlElementAttribute("IsLessThanOrEqualTo", typeof(IsLessThanOrEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("Not", typeof(NotType))]
		[System.Xml.Serialization.XmlElementAttribute("Or", typeof(OrType))]
		public SearchExpressionType Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AndType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(OrType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class MultipleOperandBooleanExpressionType : SearchExpressionType {
		private SearchExpressionType[] itemsField;

		[System.Xml.Serialization.XmlElementAttribute("And", typeof(AndType))]
		[System.Xml.Serialization.XmlElementAttribute("Contains", typeof(ContainsExpressionType))]
		[System.Xml.Serialization.XmlElementAttribute("Exists", typeof(ExistsType))]
		[System.Xml.Serialization.XmlElementAttribute("IsEqualTo", typeof(IsEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("IsGreaterThan", typeof(IsGreaterThanType))]
		[System.Xml.Serialization.XmlElementAttribute("IsGreaterThanOrEqualTo", typeof(IsGreaterThanOrEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("IsLessThan", typeof(IsLessThanType))]
		[System.Xml.Serialization.XmlElementAttribute("IsLessThanOrEqualTo", typeof(IsLessThanOrEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("Not", typeof(NotType))]
		[System.Xml.Serialization.XmlElementAttribute("Or", typeof(OrType))]
		public SearchExpressionType[] Items { get { return this.itemsField; } set { this.itemsField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class AndType : MultipleOperandBooleanExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class OrType : MultipleOperandBooleanExpressionType {
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class RestrictionType {
		private SearchExpressionType itemField;

		[System.Xml.Serialization.XmlElementAttribute("And", typeof(AndType))]
		[System.Xml.Serialization.XmlElementAttribute("Contains", typeof(ContainsExpressionType))]
		[System.Xml.Serialization.XmlElementAttribute("Exists", typeof(ExistsType))]
		[System.Xml.Serialization.XmlElementAttribute("IsEqualTo", typeof(IsEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("IsGreaterThan", typeof(IsGreaterThanType))]
		[System.Xml.Serialization.XmlElementAttribute("IsGreaterThanOrEqualTo", typeof(IsGreaterThanOrEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("IsLessThan", typeof(IsLessThanType))]
		[System.Xml.Serialization.XmlElementAttribute("IsLessThanOrEqualTo", typeof(IsLessThanOrEqualToType))]
		[System.Xml.Serialization.XmlElementAttribute("Not", typeof(NotType))]
		[System.Xml.Serialization.XmlElementAttribute("Or", typeof(OrType))]
		public SearchExpressionType Item { get { return this.itemField; } set { this.itemField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum SortDirectionType {
		Ascending,
		Descending,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public enum IdFormatType {
		EwsLegacyId,
		EwsId,
		EntryId,
		HexEntryId,
		StoreId,
		OwaId,
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AlternatePublicFolderIdType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AlternatePublicFolderItemIdType))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AlternateIdType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public abstract class AlternateIdBaseType {
		private IdFormatType formatField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public IdFormatType Format { get { return this.formatField; } set { this.formatField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class AlternateIdType : AlternateIdBaseType {
		private string idField;
		private string mailboxField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Id { get { return this.idField; } set { this.idField = value; } }

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Mailbox { get { return this.mailboxField; } set { this.mailboxField = value; } }
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(AlternatePublicFolderItemIdType))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class AlternatePublicFolderIdType : AlternateIdBaseType {
		private string folderIdField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FolderId { get { return this.folderIdField; } set { this.folderIdField = value; } }
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
	public class AlternatePublicFolderItemIdType : AlternatePublicFolderIdType {
		private string itemIdField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ItemId { get { return this.itemIdField; } set { this.itemIdField = value; } }
	}
}
