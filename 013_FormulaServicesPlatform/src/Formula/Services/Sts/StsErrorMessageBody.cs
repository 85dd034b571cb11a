/*
 * Models an STS error body. Fill reads the attributes of an Error element into numeric and text
 * properties, then builds a detail object from the element's children.
 */
using Formula.Services.Helpers;
using System;
using System.Xml;

namespace Formula.Services.Sts
{
    public class StsErrorMessageBody : StsMessageBody
    {
        public int ErrorCode { get; set; }
        public int DataCenter { get; set; }
        public int Server { get; set; }
        public int Module { get; set; }
        public int Line { get; set; }
        public string ErrorText { get; set; }
        public StsErrorMessageBodyDetail ErrorDetail { get; private set; }

        /// <summary>
        /// Example: &lt;Error code="5" text="bad"/&gt;, the shape StsMessageBodyFactory.ForError
        /// builds, gives ErrorCode 5 and ErrorText "bad". The other numbers come from
        /// ParseIntOrDefault with fallback 0, since GetAttribute returns an empty string for a
        /// missing attribute.
        /// </summary>
        public virtual void Fill(XmlElement xe)
        {
            // A null element, or one with another name, is rejected before any property changes.
            if (xe == null || xe.Name != "Error")
            {
                throw new ArgumentException("StsErrorMessageBody.Fill requires Error XmlElement!");
            }

            ErrorCode = ParseHelper.ParseIntOrDefault(xe.GetAttribute("code"), 0);

            DataCenter = ParseHelper.ParseIntOrDefault(xe.GetAttribute("datacenter"), 0);
            Server = ParseHelper.ParseIntOrDefault(xe.GetAttribute("server"), 0);
            Module = ParseHelper.ParseIntOrDefault(xe.GetAttribute("module"), 0);
            Line = ParseHelper.ParseIntOrDefault(xe.GetAttribute("line"), 0);
            ErrorText = xe.GetAttribute("text");
            ErrorDetail = new StsErrorMessageBodyDetail(xe);
        }
    }

    public class StsErrorMessageBodyDetail
    {
        public StsErrorMessageBodyDetail(XmlElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            // Each lookup finds a direct child element by name; a missing one becomes an empty
            // string, never null.
            SignUpSession = xe.SelectSingleNode("SignupSession")?.InnerText ?? string.Empty;
            LoginName = xe.SelectSingleNode("LoginName")?.InnerText ?? string.Empty;
            AuthProviderCode = xe.SelectSingleNode("AuthProviderCode")?.InnerText ?? string.Empty;
        }

        public string SignUpSession { get; }
        public string LoginName { get; }
        public string AuthProviderCode { get; }
    }
}
