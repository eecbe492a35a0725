// Stand-in for Visual Studio's web-test engine (Microsoft.VisualStudio.TestTools.WebTesting), which
// runs only inside Visual Studio: just the types this library's validation rules use.
using System;
using System.Xml;

namespace Microsoft.VisualStudio.TestTools.WebTesting
{
    public abstract class ValidationRule
    {
        public abstract void Validate(object sender, ValidationEventArgs e);
    }

    public class ValidationEventArgs : EventArgs
    {
        private WebTestResponse _Response;
        private string _Message = string.Empty;
        private bool _IsValid = true;

        public ValidationEventArgs(WebTestResponse response)
        {
            _Response = response;
        }

        public WebTestResponse Response { get { return _Response; } }
        public string Message { get { return _Message; } set { _Message = value; } }
        public bool IsValid { get { return _IsValid; } set { _IsValid = value; } }
    }

    public class WebTestResponse
    {
        private string _BodyString;

        public WebTestResponse(string bodyString)
        {
            _BodyString = bodyString;
        }

        /// <summary>
        /// The body parsed as XML, or null when the body is not XML.
        /// </summary>
        public XmlDocument XmlDocument
        {
            get
            {
                XmlDocument document = new XmlDocument();
                try
                {
                    document.LoadXml(_BodyString);
                }
                catch (XmlException)
                {
                    return null;
                }
                return document;
            }
        }
    }
}
