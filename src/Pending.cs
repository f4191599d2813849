// Placeholders: missing functions not written yet, grouped by the area whose issue writes them.
// Each area issue moves its own out; the last one deletes this file.
using System;

internal unsafe partial class Module1
{
    // ---- host ----

    // ---- controls ----

    // ---- shell ----

    // ---- room ----

    // ---- road ----

    // ---- obstacles ----

    // ---- luminaires ----

    // ---- drawing ----
}
