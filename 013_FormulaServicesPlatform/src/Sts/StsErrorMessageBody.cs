/*
 * Message body for an error reply; Fill reads the Error element's attributes into numeric and text
 * fields and builds the detail object from the same element.
 */
using System;
using System.Xml;
using Formula.Services.Platform.Helpers;
namespace Formula.Services.Platform.Sts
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
        public virtual void Fill(XmlElement xe)
        {
            if (xe == null || xe.Name != "Error")
            {
                throw new ArgumentException("StsErrorMessageBody.Fill requires Error XmlElement!");
            }
            // GetAttribute yields an empty string for an absent attribute, and that string goes to
            // ParseIntOrDefault with 0 as the default.
            ErrorCode = ParseHelper.ParseIntOrDefault(xe.GetAttribute("code"), 0);
            DataCenter = ParseHelper.ParseIntOrDefault(xe.GetAttribute("datacenter"), 0);
            Server = ParseHelper.ParseIntOrDefault(xe.GetAttribute("server"), 0);
            Module = ParseHelper.ParseIntOrDefault(xe.GetAttribute("module"), 0);
            Line = ParseHelper.ParseIntOrDefault(xe.GetAttribute("line"), 0);
            // A missing text attribute gives an empty string here, not null.
            ErrorText = xe.GetAttribute("text");
            ErrorDetail = new StsErrorMessageBodyDetail(xe);
        }
    }
}
