namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Type of array items changing.
    /// </summary>
    public enum ItemChangingTypeEnum
    {
        /// <summary>
        /// Did not change. 
        /// </summary>
        None = 0,
        /// <summary>
        /// New item added.
        /// </summary>
        Added = 8,
        /// <summary>
        /// Item excluded from array.
        /// </summary>
        Excluded = 16,
        /// <summary>
        /// Item changed, but not added or excluded.
        /// </summary>
        Changed = 32
    }
}
