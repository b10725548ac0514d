/*
 * Defines the XML shape of a contact export: a ContactCollection root wraps an array of
 * ContactItem records, and each record nests one PhoneNumbers block and up to three
 * PhysicalAddress blocks. The classes hold no logic. Every value sits in a private field behind a
 * public read/write property, which is what XmlSerializer reads and writes, so element names come
 * from the property names unless an attribute overrides them. Callers fill the objects and pass
 * them to a serializer, such as Util.Dump.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using TelnoLor;

namespace TelnoLor {
   /// <summary>
   /// Names the document element, so a serialized collection starts with ContactInfo whatever the
   /// class is called; changing this value changes the format every reader expects.
   /// </summary>
   [XmlRoot("ContactInfo")]
   public class ContactCollection {
      /// <summary>
      /// Stays null when the parameterless constructor is used, and a null array writes no Contacts
      /// element at all.
      /// </summary>
      ContactItem[] contacts;

      /// <summary>
      /// Wraps the records in a Contacts element with one Contact child per entry, so two items
      /// give Contacts holding two Contact elements. This item name takes precedence over the
      /// XmlRoot on ContactItem, which applies only when a record is the document root.
      /// </summary>
      [XmlArray("Contacts")]
      [XmlArrayItem("Contact")]
      public ContactItem[] Contacts { get { return contacts; } set { contacts = value; } }

      /// <summary>
      /// XmlSerializer requires a public parameterless constructor to rebuild the object from XML;
      /// because another constructor is declared, removing this one would make the serializer
      /// reject the type.
      /// </summary>
      public ContactCollection() { }

      /// <summary>
      /// Keeps the caller's array reference rather than a copy, so later changes the caller makes
      /// to that array's elements show up here; a null argument leaves the collection with no
      /// contacts.
      /// </summary>
      public ContactCollection(ContactItem[] contacts) {
         this.contacts = contacts;
      }

   }// End_ContactCollection

   /// <summary>
   /// One contact record: flat name, company, e-mail and instant-message strings plus nested phone
   /// and address objects, all optional.
   /// </summary>
   [XmlRoot("Contact")]
   public class ContactItem {
      private string assistantName;
      /// <summary>
      /// Nullable so an unknown date can be told apart from a real one; a plain DateTime would
      /// default to DateTime.MinValue and be written out as if it were a value.
      /// </summary>
      private System.Nullable<System.DateTime> birthday;
      private string businessHomePage;
      private string[] children;
      private string[] companies;
      private string companyName;
      private string firstName;
      private string fullName;
      private string initials;
      private string lastName;
      private string middleName;
      private string nickName;
      private string suffix;
      private string title;
      private string yomiFirstName;
      private string yomiLastName;
      private System.Nullable<int> contactSource;
      private string department;
      private string displayName;
      private string emailAddress1;
      private string emailAddress2;
      private string emailAddress3;
      private string fileAs;
      /// <summary>
      /// Unlike ContactSource this is not nullable, so it always has a value, 0 when never set, and
      /// is written for every record.
      /// </summary>
      private int fileAsMapping;
      private string generation;
      private string givenName;
      private string imAddress1;
      private string imAddress2;
      private string imAddress3;
      private string jobTitle;
      private string manager;
      private string mileage;
      private string officeLocation;
      /// <summary>
      /// Null when no numbers were set, in which case the record has no PhoneNumber element.
      /// </summary>
      private PhoneNumbers phoneNumber;
      /// <summary>
      /// Three fixed slots rather than an array, so a record carries at most one home, one business
      /// and one other address, each under its own property name.
      /// </summary>
      private PhysicalAddress physicalAddressesHome;
      private PhysicalAddress physicalAddressesBusiness;
      private PhysicalAddress physicalAddressesOther;
      private string profession;
      private string spouseName;
      private string surname;
      private System.Nullable<System.DateTime> weddingAnniversary;

      public ContactItem() { }

      public string AssistantName { get { return assistantName; } set { assistantName = value; } }

      public System.Nullable<System.DateTime> Birthday { get { return birthday; } set { birthday = value; } }

      public string BusinessHomePage { get { return businessHomePage; } set { businessHomePage = value; } }

      /// <summary>
      /// With no name given to XmlArray the wrapper takes the property name, so two children
      /// serialize as Children holding two Item elements; Companies below follows the same pattern.
      /// </summary>
      [XmlArrayItem("Item")]
      [XmlArray]
      public string[] Children { get { return children; } set { children = value; } }

      [XmlArrayItem("Item")]
      [XmlArray]
      public string[] Companies { get { return companies; } set { companies = value; } }

      public string CompanyName { get { return companyName; } set { companyName = value; } }

      public string FirstName { get { return firstName; } set { firstName = value; } }

      public string FullName { get { return fullName; } set { fullName = value; } }

      public string Initials { get { return initials; } set { initials = value; } }

      public string LastName { get { return lastName; } set { lastName = value; } }

      public string MiddleName { get { return middleName; } set { middleName = value; } }

      public string NickName { get { return nickName; } set { nickName = value; } }

      public string Suffix { get { return suffix; } set { suffix = value; } }

      public string Title { get { return title; } set { title = value; } }

      public string YomiFirstName { get { return yomiFirstName; } set { yomiFirstName = value; } }

      public string YomiLastName { get { return yomiLastName; } set { yomiLastName = value; } }

      public System.Nullable<int> ContactSource { get { return contactSource; } set { contactSource = value; } }

      public string Department { get { return department; } set { department = value; } }

      public string DisplayName { get { return displayName; } set { displayName = value; } }

      public string EmailAddress1 { get { return emailAddress1; } set { emailAddress1 = value; } }

      public string EmailAddress2 { get { return emailAddress2; } set { emailAddress2 = value; } }

      public string EmailAddress3 { get { return emailAddress3; } set { emailAddress3 = value; } }

      public string FileAs { get { return fileAs; } set { fileAs = value; } }

      public int FileAsMapping { get { return fileAsMapping; } set { fileAsMapping = value; } }

      public string Generation { get { return generation; } set { generation = value; } }

      public string GivenName { get { return givenName; } set { givenName = value; } }

      public string ImAddress1 { get { return imAddress1; } set { imAddress1 = value; } }

      public string ImAddress2 { get { return imAddress2; } set { imAddress2 = value; } }

      public string ImAddress3 { get { return imAddress3; } set { imAddress3 = value; } }

      public string JobTitle { get { return jobTitle; } set { jobTitle = value; } }

      public string Manager { get { return manager; } set { manager = value; } }

      public string Mileage { get { return mileage; } set { mileage = value; } }

      public string OfficeLocation { get { return officeLocation; } set { officeLocation = value; } }

      /// <summary>
      /// The element is named after this property, so the output shows PhoneNumber, never the
      /// PhoneNumbers type name.
      /// </summary>
      public PhoneNumbers PhoneNumber { get { return phoneNumber; } set { phoneNumber = value; } }

      public PhysicalAddress PhysicalAddressesHome { get { return physicalAddressesHome; } set { physicalAddressesHome = value; } }

      public PhysicalAddress PhysicalAddressesBusiness { get { return physicalAddressesBusiness; } set { physicalAddressesBusiness = value; } }

      public PhysicalAddress PhysicalAddressesOther { get { return physicalAddressesOther; } set { physicalAddressesOther = value; } }

      public string Profession { get { return profession; } set { profession = value; } }

      public string SpouseName { get { return spouseName; } set { spouseName = value; } }

      public string Surname { get { return surname; } set { surname = value; } }

      public System.Nullable<System.DateTime> WeddingAnniversary { get { return weddingAnniversary; } set { weddingAnniversary = value; } }
   }// End_ContactItem

   /// <summary>
   /// Bag of phone and fax strings with no XML attributes, so each property becomes a child element
   /// of the same name and unset numbers are left out. Values are stored as given, with no format
   /// checks.
   /// </summary>
   public class PhoneNumbers {
      private string assistantPhone;
      private string businessFax;
      private string businessPhone;
      private string businessPhone2;
      private string callback;
      private string carPhone;
      private string companyMainPhone;
      private string homeFax;
      private string homePhone;
      private string homePhone2;
      private string isdn;
      private string mobilePhone;
      private string otherFax;
      private string otherTelephone;
      private string pager;
      private string primaryPhone;
      private string radioPhone;
      private string telex;
      private string ttyTddPhone;

      public string AssistantPhone { get { return assistantPhone; } set { assistantPhone = value; } }
      public string BusinessFax { get { return businessFax; } set { businessFax = value; } }
      public string BusinessPhone { get { return businessPhone; } set { businessPhone = value; } }
      public string BusinessPhone2 { get { return businessPhone2; } set { businessPhone2 = value; } }
      public string Callback { get { return callback; } set { callback = value; } }
      public string CarPhone { get { return carPhone; } set { carPhone = value; } }
      public string CompanyMainPhone { get { return companyMainPhone; } set { companyMainPhone = value; } }
      public string HomeFax { get { return homeFax; } set { homeFax = value; } }
      public string HomePhone { get { return homePhone; } set { homePhone = value; } }
      public string HomePhone2 { get { return homePhone2; } set { homePhone2 = value; } }
      public string Isdn { get { return isdn; } set { isdn = value; } }
      public string MobilePhone { get { return mobilePhone; } set { mobilePhone = value; } }
      public string OtherFax { get { return otherFax; } set { otherFax = value; } }
      public string OtherTelephone { get { return otherTelephone; } set { otherTelephone = value; } }
      public string Pager { get { return pager; } set { pager = value; } }
      public string PrimaryPhone { get { return primaryPhone; } set { primaryPhone = value; } }
      public string RadioPhone { get { return radioPhone; } set { radioPhone = value; } }
      public string Telex { get { return telex; } set { telex = value; } }
      public string TtyTddPhone { get { return ttyTddPhone; } set { ttyTddPhone = value; } }
   }// End_PhoneNumbers

   /// <summary>
   /// Address block reused for home, business and other addresses of a contact.
   /// </summary>
   public class PhysicalAddress {
      [XmlAttribute]
      bool isDefaultMailingAddress;
      private string city;
      private string countryOrRegion;
      private string postalCode;
      private string state;
      private string street;

      /// <summary>
      /// Nothing keeps this flag unique, so more than one of a record's three addresses can be
      /// marked as the default mailing address.
      /// </summary>
      public bool IsDefaultMailingAddress { get { return isDefaultMailingAddress; } set { isDefaultMailingAddress = value; } }
      public string City { get { return city; } set { city = value; } }
      public string CountryOrRegion { get { return countryOrRegion; } set { countryOrRegion = value; } }
      public string PostalCode { get { return postalCode; } set { postalCode = value; } }
      public string State { get { return state; } set { state = value; } }
      public string Street { get { return street; } set { street = value; } }
   }// End_PhysicalAddress
}// End_Namespace TelnoLor
