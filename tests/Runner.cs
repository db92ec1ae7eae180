using System.Reflection;
using Xunit;
using static Module1;

namespace Xunit
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class FactAttribute : Attribute { }
}

// Runs every [Fact] and ends with "N passed, N failed"; the exit code is 1 when any failed.
internal static unsafe class Runner
{
    public static int Main()
    {
        int passed = 0, failed = 0;
        foreach (MethodInfo test in typeof(Runner).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)).Where(m => m.IsDefined(typeof(FactAttribute))))
        {
            try
            {
                test.Invoke(null, null);
                passed++;
            }
            catch (TargetInvocationException e)
            {
                failed++;
                Console.WriteLine($"FAIL {test.DeclaringType.Name}.{test.Name}: {e.InnerException}");
            }
        }
        Console.WriteLine($"{passed} passed, {failed} failed");
        return failed == 0 ? 0 : 1;
    }

    internal static T* New<T>() where T : unmanaged => (T*)NewObject((uint)sizeof(T));

    // The exchange MFC hands to a dialog's DoDataExchange.
    internal static CDataExchange* Exchange(void* dialog)
    {
        CDataExchange* exchange = New<CDataExchange>();
        exchange->m_pDlgWnd = (CWnd*)dialog;
        return exchange;
    }

    internal static Window Child(void* dialog, int id) => WindowOf(rxp((CWnd*)dialog, id));

    // A user's click on a button or check box: the new check state, then BN_CLICKED to the dialog.
    internal static void Click(void* dialog, int id, int check = 0)
    {
        HWND__* child = *(HWND__**)((byte*)rxp((CWnd*)dialog, id) + 32);
        SendMessage(child, 241u, (uint)check, 0);
        SendMessage(*(HWND__**)((byte*)dialog + 32), 273u, (uint)id, (int)child);
    }

    internal static std.co WStr(string text)
    {
        std.co value;
        fixed (char* chars = text)
        {
            WString_Construct(&value, chars, (uint)text.Length);
        }
        return value;
    }
}
