// Stand-in for the host program's plug-in interface (MainFormWithIterface), which can't be had here.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] array, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
