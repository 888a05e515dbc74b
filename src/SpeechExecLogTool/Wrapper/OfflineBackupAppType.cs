namespace SpeechExecLogTool.Wrapper
{
    /// <summary>
    /// The application types that have Dragon offline backup settings; same names as SEApplicationType.
    /// </summary>
    public enum OfflineBackupAppType
    {
        SEDict,
        SETrans,
        SEEDict,
        SEETrans
    }
}
