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
}
