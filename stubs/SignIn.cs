// Stand-in for the sign-in service: IsFinished reports a flag that the start or a test sets.
internal partial class Module1
{
    internal static bool SignInFinished;

    internal static bool IsFinished()
    {
        return SignInFinished;
    }
}
