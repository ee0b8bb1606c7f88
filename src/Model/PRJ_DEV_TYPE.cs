namespace DlDesigner.Model {
    /// <summary>
    /// This type represents the device DL-30 type of designer project file.
    /// </summary>
    public enum PRJ_DEV_TYPE : short {
        /// <summary>
        /// DL-30N mode.
        /// </summary>
        PRJ_DEV_TYPE_N = 0,
        /// <summary>
        /// DL-30G mode.
        /// </summary>
        PRJ_DEV_TYPE_G,
    }
}
