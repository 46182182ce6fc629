namespace EvvoDex.Template.Printing
{
	/// <summary>
	/// Defines the different types of printing targets.
	/// </summary>
    public enum TARGET_PRINT
    {
        /// <summary>
        /// Default setting.
        /// </summary>
        DEFAULT,
        /// <summary>
        /// This target prints formatted data.
        /// </summary>
        FORM,
        /// <summary>
        /// This target prints overlay data.
        /// </summary>
        OVERLAY_OR,
        /// <summary>
        /// This target prints overlay data.
        /// </summary>
        OVERLAY_MASK,
        /// <summary>
        /// This target prints overlay or formatted data for a label cutter.
        /// </summary>
        LABEL_CUTTER,
        /// <summary>
        /// Implicitly numbered 5. Every later member shifts if a member is inserted or removed
        /// above, so keep the order wherever these values are stored as numbers.
        /// </summary>
        FORM_CUTTER,
        /// <summary>
        /// This target prints overlay data for a label cutter.
        /// </summary>
        OVERLAY_CUTTER_MASK,
        /// <summary>
        /// Implicitly numbered 7, the last value, so new targets appended after it leave existing
        /// numbers unchanged.
        /// </summary>
        OVERLAY_CUTTER_OR,
    }
}
