/*
 * Checks that FaultCodeValidationRule fails a SOAP response whose body holds a soap:Fault and
 * reports its faultcode and faultstring, and that it leaves any other body valid.
 */
using Microsoft.VisualStudio.TestTools.WebTesting;
using QA.TFS.Rules.Validation;
using Xunit;

namespace QA.TFS.Tests
{
    public class FaultCodeValidationRuleTests
    {
        /// <summary>
        /// Wraps the given fragment in a SOAP 1.1 envelope and body, so each test only supplies the
        /// body content.
        /// </summary>
        private static ValidationEventArgs Validate(string body)
        {
            ValidationEventArgs e = new ValidationEventArgs(new WebTestResponse(
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>"));
            new FaultCodeValidationRule().Validate(null, e);
            return e;
        }

        [Fact]
        public void FaultFailsAndIsListed()
        {
            ValidationEventArgs e = Validate("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>Boom</faultstring></soap:Fault>");
            Assert.False(e.IsValid);
            // Every field is followed by ", ", including the last one, so the message ends with a
            // trailing separator.
            Assert.Equal("SOAP Error: faultcode= soap:Server, faultstring= Boom, ", e.Message);
        }

        [Fact]
        public void NoFaultStaysValid()
        {
            Assert.True(Validate("<ok>1</ok>").IsValid);
        }
    }
}
