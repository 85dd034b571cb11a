namespace Formula.Data.Models
{
    /// <summary>
    /// Values are stored as numbers, so existing ones must keep their numbering.
    /// </summary>
    public enum UpdateMethod
    {
        UpdateSystem4      = 0,
        UpdateSystem5      = 1,
        Lineage            = 2,     //라인리지는 별도의 GameVersionCheckEx를 통해서 업데이트가 이루어짐
        NotSupported       = 3,     //지원하지 않음 (DMC5 등)
    }
}
