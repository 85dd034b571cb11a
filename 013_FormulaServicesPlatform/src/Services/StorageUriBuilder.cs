/*
 * Builds a storage object URI from a ContentsBucket. SetBucket must be called before
 * GetObejctsUri. Without it, or with any object other than a ContentsBucket, the name helpers
 * return null and GetObejctsUri throws NullReferenceException.
 */
using System;
using Formula.Services.Platform.Data.Contents;

namespace Formula.Services.Platform.Services
{
    public class StorageUriBuilder
    {
        private readonly string _objectUriFormat = "/storage/v1.0/buckets/{BucketName}/objects/{ObjectName}";
        private const string BucketName = "{BucketName}";
        private const string ObjectName = "{ObjectName}";
        private const string StorageBaseUri = "/storage/v1.0/buckets";

        public string GetObejctsUri()
        {
            var bucketName = GetBucketName() ?? throw new NullReferenceException(nameof(GetBucketName));
            var objectName = GetObjectName() ?? throw new NullReferenceException(nameof(GetObjectName));

            // Example: ServiceAlias home, ContentAlias menu and Locale ko give
            // /storage/v1.0/buckets/contents.home.content.menu.X/objects/data.ko, where X is the
            // status member's name.
            return _objectUriFormat.Replace(BucketName, bucketName).Replace(ObjectName, objectName);
        }

        private object _bucket;

        public StorageUriBuilder SetBucket(object bucket)
        {
            _bucket = bucket ?? throw new ArgumentNullException(nameof(bucket));
            return this;
        }

        private string GetBucketName()
        {
            if (_bucket is ContentsBucket contentsBucket)
            {
                // ContentStatus is interpolated, so it prints as the enum member's name, not as
                // its number.
                return $"contents.{contentsBucket.ServiceAlias}.content.{contentsBucket.ContentAlias}.{contentsBucket.ContentStatus}";
            }

            return null;
        }

        private string GetObjectName()
        {
            if (_bucket is ContentsBucket contentsBucket)
            {
                return $"data.{contentsBucket.Locale}";
            }

            return null;
        }
    }
}
