/*
 * Reads three optional child elements of an error element into strings, using an empty string
 * where a child is missing, so none of the properties is ever null.
 */
using System;
using System.Xml;
namespace Formula.Services.Platform.Sts
{
    public class StsErrorMessageBodyDetail
    {
        public StsErrorMessageBodyDetail(XmlElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }
            // A bare name in SelectSingleNode searches only direct children; note this element is
            // spelled SignupSession.
            SignUpSession = xe.SelectSingleNode("SignupSession")?.InnerText ?? string.Empty;
            LoginName = xe.SelectSingleNode("LoginName")?.InnerText ?? string.Empty;
            AuthProviderCode = xe.SelectSingleNode("AuthProviderCode")?.InnerText ?? string.Empty;
        }
        public string SignUpSession { get; }
        public string LoginName { get; }
        public string AuthProviderCode { get; }
    }
}
