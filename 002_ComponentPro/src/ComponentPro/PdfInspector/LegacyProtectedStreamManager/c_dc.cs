namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// Contract for block decoders: c_50f7674b fills one c_di and returns false on failure.
    /// </summary>
    internal abstract class c_dc
    {
        public abstract void c_81e48540(c_dd state);

        public abstract bool c_50f7674b(c_dd state, c_dl table, out c_di dct);
    }
}
