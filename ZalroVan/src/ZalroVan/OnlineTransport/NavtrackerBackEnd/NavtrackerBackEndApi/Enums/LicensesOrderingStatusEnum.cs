namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Ordering outcomes start at 1, so a default 0 matches none of the named results.
    /// </summary>
    public enum LicensesOrderingStatusEnum
    {
        /// <summary>
        /// New licenses ordering has succeeded.
        /// </summary>
        Succeeded = 1,

        /// <summary>
        /// Ordering request is invalid (for example, input parameters are not valid).
        /// </summary>
        InvalidRequest = 2,

        /// <summary>
        /// Requester do not have correct permissions for this operation.
        /// </summary>
        NotPermitted = 3,

        /// <summary>
        /// New licenses ordered, and waiting for confirmation by Operations department.
        /// </summary>
        SentForConfirmation = 4
    }
}
