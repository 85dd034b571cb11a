/*
 * Writes a file holding a single empty root element, after calling
 * DirectoryHelper.CreateDirectoryWithFile for the path, and reports the outcome as a bool instead
 * of throwing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace Formula.Core.Helpers
{
    public static class XmlHelper
    {
        public static bool WriteXmlFile(string filePath, string element)
        {
            XmlWriter writer = null;

            try
            {
                DirectoryHelper.CreateDirectoryWithFile(filePath);

                var settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t",
                    OmitXmlDeclaration = true
                };

                // XmlWriter.Create replaces an existing file; with the declaration omitted,
                // element "Settings" produces just <Settings />.
                writer = XmlWriter.Create(filePath, settings);
                writer.WriteStartElement(element);
                writer.WriteEndElement();
                writer.Flush();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Close runs on both success and failure to release the file; writer is still null
                // when a step before Create threw.
                writer?.Close();
            }

            return true;
        }
    }
}
