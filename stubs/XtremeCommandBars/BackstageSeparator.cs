// Stand-in for the toolbar ActiveX dispatch interfaces that 001's AxHost wrappers use
// (backstage separator and print preview); no COM object behind them here.
namespace XtremeCommandBars
{
    public interface _DBackstageSeparator
    {
        bool Vertical { get; set; }
        XTPBackstageSeparatorControlAppearanceStyle Appearance { get; set; }
        string MarkupText { get; set; }
        bool ReCreateReparented { get; set; }
        void AboutBox();
    }

    public interface _DBackstageSeparatorEvents
    {
        void ReCreated();
    }

    public interface _DPrintPreviewEvents
    {
        void CloseClick();
        void PrintClick();
        void ReCreated();
    }
}
