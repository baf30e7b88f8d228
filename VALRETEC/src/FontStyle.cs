namespace VALRETEC {
    /// <summary>
    /// Style of label text.
    /// </summary>
    public enum FontStyle {
        Normal
    }
}
