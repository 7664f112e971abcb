using System;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

namespace Telerik.WebControls.RadAjaxUtils
{
	/// <summary>
	/// This class will allow us to validate the contents of an XmlDocument instance
	/// given an XSD or Xml schema
	/// </summary>
	internal class XmlDocumentValidator
	{
		protected string validationMessage = String.Empty;
		/// <summary>
		/// Constructor has no implementation
		/// </summary>
		internal XmlDocumentValidator()
		{
		}
		/// <summary>
		/// Validate the contents of the document against the Schema
		/// </summary>
		/// <param name="xmlDoc">The XmlDocument to validate</param>
		/// <param name="xsdDoc">The XmlTextReader that wraps the Xsd document</param>
		/// <returns>Whether or not validation succeeded</returns>
		internal bool ValidateDocument(XmlDocument xmlDoc, XmlTextReader xsdDoc)
		{
			ClearValidationResult();
			//add the schema to the collection
			XmlSchemaCollection coll = new XmlSchemaCollection();
			//use an empty target namespace
			coll.Add("",xsdDoc);
			//read the document contents through a validating reader
			XmlTextReader docReader = new XmlTextReader(new StringReader(xmlDoc.OuterXml));
			XmlValidatingReader validatingReader = new XmlValidatingReader(docReader);
			validatingReader.XmlResolver = null;
			//attach the Xsd
			validatingReader.Schemas.Add(coll);
			validatingReader.ValidationEventHandler += new ValidationEventHandler(ValidationErrorHandler);
			do
			{
			} while (validatingReader.Read());
			validatingReader.Close();
			return (!LastValidationFailed);
		}

		public string LastValidationMessage
		{
			get
			{
				return validationMessage;
			}
		}
		public bool LastValidationFailed
		{
			get
			{
				return (validationMessage != String.Empty);
			}
		}
		private void ValidationErrorHandler(object sender, ValidationEventArgs args)
		{
			validationMessage = args.Message;
		}
		private void ClearValidationResult()
		{
			validationMessage = String.Empty;
		}
	}
}
