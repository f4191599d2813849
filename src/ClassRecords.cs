/// <summary>
/// The class records: for each dialog, sheet, page and view, the part of its class definition
/// that the host needs (name, size, constructor and the virtual functions it calls).
/// </summary>
internal unsafe partial class Module1
{
    internal static readonly ClassRecord[] ClassRecords =
    {
        // ---- shell ----

        // ---- room ----

        // ---- road ----

        // ---- obstacles ----

        // ---- luminaires ----

        // ---- drawing ----
        new ClassRecord { Name = "CPlanView", Kind = 4, Size = 148, Command = 32776,
            Construct = (delegate*<void*, CCalculuxDocument*, void>)(void*)(delegate*<CPlanView*, CCalculuxDocument*, void>)&PlanView_Construct,
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(void*)(delegate*<CPlanView*, AFX_MSGMAP*>)&PlanView_GetMessageMap },

    };
}
