namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Result of model initialization.
    /// </summary>
    public class InitializationResult
    {
        /// <summary>
        /// Initialization completed successfully?
        /// </summary>
        public bool Result { get; }

        /// <summary>
        /// Erro message.
        /// </summary>
        public string ErrorMessage { get; }

        /// <summary>
        /// Initialize new instance of InitializationResult.
        /// </summary>
        /// <param name="result">Initialization completed successfully.</param>
        /// <param name="message">Err message</param>
        public InitializationResult(bool result, string message)
        {
            // Result and ErrorMessage are set only here and cannot change afterwards.
            Result = result;
            // The message is stored as given, including null, whatever Result is.
            ErrorMessage = message;
        }
    }
}
