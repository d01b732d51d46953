// Stand-in for the capture host's COM settings library TRAPSETTINGSLib (its interop types): the host's
// exception-trap settings object, which the console only holds and hands on.
namespace TRAPSETTINGSLib
{
    public class TrapSet
    {
    }
}
