namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// NP 결과.
    /// </summary>
    public class NPResult : INPResult
    {
    }

    /// <inheritdoc />
    /// <summary>
    /// NP 결과.
    /// </summary>
    /// <typeparam name="T">컨텐츠 타입.</typeparam>
    public class NPResult<T> : NPResult
    {
        /// <summary>
        /// This casts null to NPResult, so the call resolves to the two-argument constructor with
        /// no inner result.
        /// </summary>
        public NPResult(T content) : this(null, content)
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// 생성자.
        /// </summary>
        /// <param name="innerResult">감싸고 있는 결과.</param>
        /// <param name="content">컨텐츠.</param>
        public NPResult(NPResult innerResult, T content = default)
        {
            // Results can chain through InnerResult; a null here marks the end of the chain.
            InnerResult = innerResult;
            Content = content;
        }

        /// <summary>
        /// 감싸고 있는 결과.
        /// </summary>
        public NPResult InnerResult { get; }

        /// <summary>
        /// 컨텐츠.
        /// </summary>
        public T Content { get; }
    }
}
