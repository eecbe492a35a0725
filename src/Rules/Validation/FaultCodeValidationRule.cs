/*
 * Web test validation rule that fails a response that is not XML or that contains soap:Fault
 * elements, and writes each fault's child element names and texts into the result message.
 */
using System.ComponentModel;
using Microsoft.VisualStudio.TestTools.WebTesting;

namespace QA.TFS.Rules.Validation
{
    [DisplayName("Fault Code Validation")]
    [Description("Validates if SOAP response contains some fault code")]
    public class FaultCodeValidationRule : ValidationRule
    {

        [DisplayName("Fault Code Validation")]
        [Description("Validates if SOAP response contains some fault code")]
        public override void Validate(object sender, ValidationEventArgs e)
        {
            bool isValid = true;
            System.Xml.XmlDocument document = e.Response.XmlDocument;
            if (document == null)
            {
                e.IsValid = false;
                e.Message = "SOAP Error: the response is not XML";
                return;
            }
            //busco si existe el tag soap fault
            System.Xml.XmlNodeList fault = document.GetElementsByTagName("soap:Fault");
            
            // Matching is on the literal prefixed name, so a fault written with another namespace
            // prefix is not counted.
            if (fault.Count > 0)
            {
                isValid = false;
            }
            // Each fault node resets the message, so with several faults only the last one's
            // children remain, ending in a trailing ", ".
            foreach (System.Xml.XmlNode node in fault)
            {
                e.Message = "SOAP Error: ";
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    e.Message += string.Format("{0}= {1}, ", childNode.Name, childNode.InnerText);
                }
            }

            e.IsValid = isValid;
        }

        
    }
}
