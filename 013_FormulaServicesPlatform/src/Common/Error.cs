using System;
using System.Xml;
using Formula.Services.Platform.Sts;

namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// 응답 시 사용되는 오류 모델
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Error 코드.
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Error 섹터.
        /// </summary>
        public int Domain { get; set; }

        /// <summary>
        /// Error 메시지.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// STS 메시지로부터 Error를 생성합니다.
        /// </summary>
        /// <param name="stsMessage">STS 메시지 / <see cref="StsMessage" /></param>
        /// <returns>Error</returns>
        public static Error FromMessage(StsMessage stsMessage)
        {
            if (stsMessage == null)
                throw new ArgumentNullException(nameof(stsMessage));

            // The status line gives the defaults; a code or text in the body replaces them.
            var error = new Error { Code = (int) stsMessage.StatusCode, Message = stsMessage.StatusDescription };

            // A null XmlResolver stops external entities from being resolved while the body is
            // loaded.
            var xmlDoc = new XmlDocument { XmlResolver = null };
            xmlDoc.LoadXml(stsMessage.Body);

            // Only attributes on the first node are read. A non-numeric code makes int.Parse
            // throw.
            foreach (XmlAttribute attr in xmlDoc.FirstChild.Attributes)
                if (attr.Name == "code")
                    error.Code = int.Parse(attr.Value);
                else if (attr.Name == "text")
                    error.Message = attr.Value;

            return error;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"[Error: Domain={Domain}, Code={Code}, Message={Message}]";
        }
    }
}
