namespace MjWpfControls
{
    /// <summary>
    /// Describes how a child element is vertically positioned within a parent's layout slot.
    /// </summary>
    public enum MjVerticalAlignment
    {
        /// <summary>
        /// A child element aligned to the top of the parent's layout slot.
        /// </summary>
        Top = 0,
        /// <summary>
        /// A child element aligned to the center of the parent's layout slot.
        /// </summary>
        Middle = 1,
        /// <summary>
        /// A child element aligned to the bottom of the parent's layout slot.
        /// </summary>
        Bottom = 2,
    }
}
