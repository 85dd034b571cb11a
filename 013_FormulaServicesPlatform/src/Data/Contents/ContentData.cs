/*
 * Carries a storage object's payload as the raw string Value, which StorageApiService deserializes
 * into T.
 */
namespace Formula.Services.Platform.Data.Contents
{
    public class ContentData<T>
    {
        public string Value { get; set; }
    }
}
