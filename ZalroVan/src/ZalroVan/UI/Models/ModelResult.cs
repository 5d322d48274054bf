namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Result of model action.
    /// </summary>
    internal class ModelResult
    {
        /// <summary>
        /// Action whose result is this object.
        /// </summary>
        public ActionResult Result { get; set; }

        /// <summary>
        /// Result of action.
        /// </summary>
        public enum ActionResult
        {
            /// <summary>
            /// The model action finished normally.
            /// </summary>
            Completed,
            /// <summary>
            /// The model action was stopped before it finished.
            /// </summary>
            Canceled
        }
    }
}
