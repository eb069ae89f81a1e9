// Stand-in: IronPython 2's PythonDivisionOptions, which IronPython 3.4.2 no longer has.
// IronPython 3 always divides 7/2 as 3.5 and ignores the "DivisionOptions" engine option,
// so only the member that PythonInterpreter names is given.
namespace IronPython
{
    public enum PythonDivisionOptions
    {
        New
    }
}
