/*
 * Extracts one XML element from a game argument string and deserializes it into a type marked with
 * XmlRoot. Parse scans the string as a fragment for the first element whose name matches the
 * type's root name, ignoring case. TryParse wraps Parse so that failures return false.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Formula.Core.Extensions;

namespace Formula.Updaters.Parsers
{
    public class GameArgumentParser
    {
        /// <summary>
        /// Serializers built with a root-attribute override are not cached by the framework. They
        /// are kept here per type and actual element name, shared across instances and threads.
        /// </summary>
        private static readonly ConcurrentDictionary<Tuple<Type, string>, XmlSerializer> SerializerCache =
            new ConcurrentDictionary<Tuple<Type, string>, XmlSerializer>();

        public T Parse<T>(string xmlString) where T : class
        {
            if (string.IsNullOrEmpty(xmlString)) { throw new ArgumentNullException(nameof(xmlString)); }
            
            var rootName = typeof(T).GetCustomAttribute<XmlRootAttribute>()?.ElementName;
            // T needs an XmlRoot with an element name, otherwise Parse throws XmlException.
            if (string.IsNullOrEmpty(rootName))
            {
                throw new XmlException($"{typeof(T)}에 XmlRoot를 정의해야 합니다.");
            }
            
            var sr = new StringReader(xmlString);
            var readerSettings = new XmlReaderSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreProcessingInstructions = true,
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            using (var reader = XmlReader.Create(sr, readerSettings))
            {
                while (reader.Read())
                {
                    // For Parse<CheckBeforeRun>("<a/><CHECK_BEFORE_RUN use=\"on\"/>") the first
                    // element is skipped and the second matches. Its own casing becomes the root
                    // name given to the serializer, so deserialization accepts it.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name.EqualsOrdinalIgnoreCase(rootName))
                    {
                        var elementName = reader.Name;
                        using (var innerReader = XmlReader.Create(new StringReader(reader.ReadOuterXml())))
                        {
                            var xmlSerializer = SerializerCache.GetOrAdd(Tuple.Create(typeof(T), elementName),
                                key => new XmlSerializer(key.Item1, new XmlRootAttribute(key.Item2)));

                            return (T)xmlSerializer.Deserialize(innerReader);
                        }
                    }
                }
            }

            // No matching element yields null, which TryParse passes on with true.
            return default(T);
        }

        public bool TryParse<T>(string xmlString, out T result) where T : class
        {
            result = default(T);

            try
            {
                if (string.IsNullOrEmpty(xmlString)) { return false; }

                result = Parse<T>(xmlString);
                return true;
            }
            catch
            {
                // ignored
            }

            return false;
        }
    }
}
