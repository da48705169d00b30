// Stand-in for the toolbar ActiveX control object (one button or label on a command bar), as
// 006's interop members return and take it. Declaration only for now.
namespace XtremeCommandBars
{
    public interface CommandBarControl { }
}
