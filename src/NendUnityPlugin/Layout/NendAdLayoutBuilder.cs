namespace NendUnityPlugin.Layout
{
    /// <summary>
    /// Builder list:
    /// ・NendAdVideoParams.Builder
    /// ・NendAdWebParams.Builder
    /// ・NendAdStaticParams.Builder
    /// </summary>
    public interface NendAdLayoutBuilder
    {
        /// <summary>
        /// Each builder returns its finished layout as a single string.
        /// </summary>
        string Build();
    }
}
