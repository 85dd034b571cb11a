/*
 * An immutable key that identifies one storage content object by service alias, content alias,
 * status and locale; StorageUriBuilder turns it into a bucket name and an object name.
 */
using System;

namespace Formula.Services.Platform.Data.Contents
{
    public class ContentsBucket
    {
        /// <summary>
        /// A null alias or locale throws ArgumentNullException here, so every instance gives the
        /// URI builder non-null strings; empty strings are still accepted.
        /// </summary>
        public ContentsBucket(string serviceAlias, string contentAlias, ContentStatus contentStatus, string locale)
        {
            ServiceAlias =  serviceAlias ?? throw new ArgumentNullException(nameof(serviceAlias));
            ContentAlias = contentAlias ?? throw new ArgumentNullException(nameof(contentAlias));
            ContentStatus = contentStatus;
            Locale = locale ?? throw new ArgumentNullException(nameof(locale));
        }

        public string ServiceAlias { get; }
        
        public string ContentAlias { get; }
        
        public ContentStatus ContentStatus { get; }

        public string Locale { get; }
    }
}
