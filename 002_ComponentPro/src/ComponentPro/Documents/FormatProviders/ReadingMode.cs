/*
 * Public choice between reading everything at once or on demand.
 */
namespace ComponentPro.Documents.FormatProviders {
    public enum ReadingMode : int {
        AllAtOnce = 0,
        OnDemand = 1,
    }
}
