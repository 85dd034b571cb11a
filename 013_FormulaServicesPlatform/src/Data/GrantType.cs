namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// OAuth grant kinds; the numbers are sent as codes, so keep them as they are.
    /// </summary>
    public enum GrantType
    {
        AuthzCode = 1,  // 인증 코드
        Credential = 2, // Credential 입력
        Refresh = 3, // Refresh Token
    }
}
