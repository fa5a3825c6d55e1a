// Stand-in for Utage's AdvColumnName, the columns of a scenario sheet.
namespace Utage
{
    public enum AdvColumnName
    {
        Command,
        Arg1,
        Arg2,
        Arg3,
        Arg4,
        Arg5,
        Arg6,
        WaitType,
        Text,
        PageCtrl,
        Voice,
        WindowType,
    }
}
