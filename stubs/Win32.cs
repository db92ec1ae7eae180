// Stand-in for the Win32 API: a window table (an HWND or HDC is the number of a window record),
// SendMessage, icons and the file functions on the runtime's own file system.
using System.Runtime.InteropServices;

internal struct HWND__ { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct tagRECT { public int left, top, right, bottom; }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _SECURITY_ATTRIBUTES { }

internal unsafe sealed class Window
{
    public int Parent, Id, Check, Redraws, DrawnX, DrawnY;
    public bool Enabled = true, Shown, Iconic, Destroyed;
    public char PasswordChar;
    public int? EndResult;
    public HICON__* BigIcon, SmallIcon, DrawnIcon;
    public HWND__* Focus;
    public tagRECT Rect;
    public List<uint> Timers = new();
    public Dictionary<int, int> ColumnWidths = new();
    // The CWnd object that holds this window's handle, and for a dialog its message map.
    public void* Object;
    public AFX_MSGMAP* MessageMap;
}

internal partial class Module1
{
    internal static readonly List<Window> Windows = new() { null };
    private static readonly Dictionary<int, nint> icons = new();

    internal static unsafe Window WindowOf(HWND__* hWnd)
    {
        return Windows[(int)hWnd];
    }

    internal static unsafe Window WindowOf(CWnd* wnd)
    {
        return Windows[*(int*)((byte*)wnd + 32)];
    }

    internal static unsafe HWND__* CreateWindow(HWND__* parent, int id, tagRECT rect)
    {
        Windows.Add(new Window { Parent = (int)parent, Id = id, Rect = rect });
        return (HWND__*)(Windows.Count - 1);
    }

    internal static unsafe int SendMessage(HWND__* hWnd, uint message, uint wParam, int lParam)
    {
        Window window = WindowOf(hWnd);
        switch (message)
        {
            case 240u: // BM_GETCHECK
                return window.Check;
            case 241u: // BM_SETCHECK
                window.Check = (int)wParam;
                return 0;
            case 4125u: // LVM_GETCOLUMNWIDTH
                return window.ColumnWidths.GetValueOrDefault((int)wParam);
            case 4126u: // LVM_SETCOLUMNWIDTH
                window.ColumnWidths[(int)wParam] = lParam;
                return 1;
        }
        return AfxWndProc(window, message, wParam, lParam);
    }

    internal static unsafe uint SetTimer(HWND__* hWnd, uint nIDEvent)
    {
        WindowOf(hWnd).Timers.Add(nIDEvent);
        return nIDEvent;
    }

    internal static unsafe int IsIconic(HWND__* hWnd)
    {
        return WindowOf(hWnd).Iconic ? 1 : 0;
    }

    internal static unsafe int GetWindowRect(HWND__* hWnd, tagRECT* lpRect)
    {
        *lpRect = WindowOf(hWnd).Rect;
        return 1;
    }

    // A device context here paints the window of the same number.
    internal static unsafe int DrawIcon(HDC__* hDC, int x, int y, HICON__* hIcon)
    {
        Window window = Windows[(int)hDC];
        window.DrawnIcon = hIcon;
        window.DrawnX = x;
        window.DrawnY = y;
        return hIcon != null ? 1 : 0;
    }

    // An icon is a placeholder block holding its integer resource id; one per id, as Windows
    // shares loaded icons.
    internal static unsafe HICON__* LoadIconW(HINSTANCE__* hInstance, char* lpIconName)
    {
        int id = (int)lpIconName;
        if (!icons.TryGetValue(id, out nint icon))
        {
            icons[id] = icon = (nint)@new(4u);
            *(int*)icon = id;
        }
        return (HICON__*)icon;
    }

    internal static unsafe int CreateDirectoryW(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        string path = new string(lpPathName);
        // As on Windows, only the last folder is made: a missing parent fails.
        if (Directory.Exists(path) || File.Exists(path) || !Directory.Exists(Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(Path.GetFullPath(path)))))
        {
            return 0;
        }
        Directory.CreateDirectory(path);
        return 1;
    }

    internal static unsafe int DeleteFileW(char* lpFileName)
    {
        string path = new string(lpFileName);
        if (!File.Exists(path) || File.GetAttributes(path).HasFlag(FileAttributes.ReadOnly))
        {
            return 0;
        }
        File.Delete(path);
        return 1;
    }

    internal static unsafe int CopyFileW(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
    {
        string source = new string(lpExistingFileName), target = new string(lpNewFileName);
        if (!File.Exists(source) || (bFailIfExists != 0 && File.Exists(target)) || Path.GetFullPath(source) == Path.GetFullPath(target))
        {
            return 0;
        }
        // A target Windows can't write (a missing folder, a folder, a read-only file) fails the copy.
        try
        {
            File.Copy(source, target, true);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            return 0;
        }
        return 1;
    }
}
