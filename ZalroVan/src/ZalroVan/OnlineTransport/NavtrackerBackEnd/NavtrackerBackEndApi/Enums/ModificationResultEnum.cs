namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Command modification results; every value except NotSet lies from 128 to 134, so 0 stays
    /// separate from every result that was set.
    /// </summary>
    public enum ModificationResultEnum
    {
        /// <summary>
        /// Value unset
        /// </summary>
        NotSet = 0,

        /// <summary>
        /// Set to position
        /// </summary>
        Set = 128,
        
        /// <summary>
        /// Set to NavStick successfully
        /// </summary>
        SetNavStickOnly = 129,

        /// <summary>
        /// Set to NavBox successfully
        /// </summary>
        SetAutoNavBox = 130,

        /// <summary>
        /// Set to NavBox successfully. No changes
        /// </summary>
        SetAutoNavBoxNoChanges = 131,

        /// <summary>
        /// Attempt to set command to NavBox was failed. (see LastNavBoxErrorMessage or NavBoxNotSentLink if there is more information)
        /// </summary>
        SetAutoNavBoxNotSent = 132,

        /// <summary>
        /// Need to send manually to NavBox
        /// </summary>
        SetManualNavBox = 133,

        /// <summary>
        /// Set to NavBox blocked manually or automatically
        /// </summary>
        SetNavBoxUpdateBlocked = 134
    }
}
