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

    };
}
