/*
 * These tests drive the room sheet through Host.Run and check both the printed dumps and the
 * fields of the room record. The record is reached from the project pointer at theDocument + 100
 * and then the pointer at offset 800. Each numedit id maps to a fixed float offset; for example,
 * 4418 maps to 24 and 4417 to 28. GenerateBlock and qbs are also called directly to check
 * luminaire counts, rotation and tie breaking.
 */
using System.Linq;
using Xunit;

public unsafe class RoomTests
{
    static byte* Room => (byte*)*(int*)(*(int*)((byte*)Module1.theDocument + 100) + 800);
    static float F(int off) => *(float*)(Room + off);
    static int I(int off) => *(int*)(Room + off);
    /// <summary>
    /// Whole lines are compared, so a control line followed by extra text such as " disabled" does
    /// not count. This is how the tests assert that a line appears exactly once.
    /// </summary>
    static int Count(string s, string part) => s.Split('\n').Count(l => l == part);

    [Fact]
    public void DefineTheRoomAndReopenShowsIt()
    {
        Host.Start();
        // The seven values are typed and button 4420 is checked before ok. The sheet is then
        // reopened and shown, so parts[1] is the dump of the reopened sheet.
        var o = Host.Run("open CRoomSheet", "type 4418 10", "type 4417 6", "type 4416 3", "type 4415 0.5",
            "type 4413 1.2", "type 4408 0.7", "type 4407 0.5", "click 4420", "show", "ok",
            "open CRoomSheet", "show", "quit");
        var parts = o.Split(new[] { "end CRoomSheet 1\n" }, System.StringSplitOptions.None);
        Assert.Equal(2, parts.Length);
        Assert.Contains("4420 button \"\" check 1\n", parts[0]);
        // The reopened sheet shows button 4420 without its check, while the typed values come back
        // once each.
        Assert.Contains("4420 button \"\"\n", parts[1]);
        foreach (var l in new[] { "4418 numedit \"10\"", "4417 numedit \"6\"", "4416 numedit \"3\"", "4415 numedit \"0.5\"",
            "4413 numedit \"1.2\"", "4408 numedit \"0.7\"", "4407 numedit \"0.5\"" })
            Assert.Equal(1, Count(parts[1], l));
        // Ids 4418, 4417, 4416, 4415, 4413, 4408 and 4407 land at offsets 24, 28, 32, 36, 48, 52
        // and 56.
        Assert.Equal(new[] { 10f, 6f, 3f, 0.5f, 1.2f, 0.7f, 0.5f }, new[] { F(24), F(28), F(32), F(36), F(48), F(52), F(56) });
    }

    [Fact]
    public void WidthNotANumberKeepsTheRoomAndTheSheetOpen()
    {
        Host.Start();
        // Kill-focus handlers store these; the refused ok stops at the width, before them.
        var o = Host.Run("open CRoomSheet", "type 4418 10", "type 4416 3", "type 4415 4", "type 4412 1", "type 4410 2",
            "type 4408 7", "type 4407 8", "type 4411 5", "type 4414 6", "type 4409 9", "type 4418 abc", "ok", "page 1", "show", "quit");
        // The width keeps 10 because "abc" was not stored. The other ids land at 4412→40, 4410→44,
        // 4411→60, 4414→64 and 4409→68.
        Assert.Equal(new[] { 10f, 3, 4, 1, 2, 7, 8, 5, 6, 9 }, new[] { F(24), F(32), F(36), F(40), F(44), F(52), F(56), F(60), F(64), F(68) });
        // The same rejection line is printed twice, and the page 1 command that follows does not
        // move the sheet off page 0.
        Assert.Equal(2, Count(o, "message 4418 abc"));
        Assert.Contains("[CRoomSheet] page 0 CRoomDefinitionPage\n", o);
        Assert.DoesNotContain("end CRoomSheet 1", o);
    }

    [Fact]
    public void AdvancedSettingsEnableAndGrayTheirEdits()
    {
        Host.Start();
        // Radio 4454 enables 4453 so it can take 0.8, and check 4444 enables 4450. After that,
        // radio 4455 grays 4453 again without clearing it.
        var o = Host.Run("open CRoomSheet", "page 1", "click 4454", "type 4453 0.8", "click 4444",
            "type 4450 2", "click 4470", "click 4455", "show", "ok", "open CRoomSheet", "page 1", "show", "quit");
        // s[1] runs from the first page 1 dump through the ok's end line, and s[2] is the dump
        // after reopening. Both must list the same control states once.
        var s = o.Split(new[] { "[CRoomSheet] page 1 CRoomAdvancedPage\n" }, System.StringSplitOptions.None);
        Assert.Equal(3, s.Length);
        Assert.Contains("end CRoomSheet 1", s[1]);
        foreach (var part in new[] { s[1], s[2] })
        {
            foreach (var l in new[] { "4453 numedit \"0.8\" disabled", "4451 numedit \"0\" disabled", "4449 numedit \"0\" disabled",
                "4450 numedit \"2\"", "4452 numedit \"0\"", "4448 numedit \"0\"", "4447 numedit \"0\"",
                "4454 radio \"\" check 0", "4455 radio \"\" check 1", "4456 radio \"\" check 0", "4457 radio \"\" check 0",
                "4444 check \"\" check 1", "4470 check \"\" check 1" })
                Assert.Equal(1, Count(part, l));
        }
        // The stored result is ints 3, 1 and 1 at offsets 108, 112 and 76, with 0.8 at 96 and 2 at
        // 80.
        Assert.Equal(new[] { 3, 1, 1 }, new[] { I(108), I(112), I(76) });
        Assert.Equal(new[] { 0.8f, 2f }, new[] { F(96), F(80) });
    }

    [Fact]
    public void NonNumberInAnEnabledEditKeepsTheSheetOpen()
    {
        Host.Start();
        // Typing into 4450 before 4444 is checked is refused, so only the later 2 is stored. The 5
        // typed into 4452 survives the rejected "abc".
        var o = Host.Run("open CRoomSheet", "page 1", "type 4450 1", "click 4444", "type 4450 2", "type 4452 5",
            "type 4448 3", "type 4447 4", "type 4452 abc", "ok", "show", "quit");
        Assert.Equal(1, Count(o, "refused type 4450 1"));
        Assert.Equal(new[] { 2f, 5, 3, 4 }, new[] { F(80), F(84), F(88), F(92) });
        Assert.Equal(1, Count(o, "message 4452 abc"));
        Assert.Contains("[CRoomSheet] page 1 CRoomAdvancedPage\n", o);
        Assert.DoesNotContain("end CRoomSheet 1", o);
    }

    /// <summary>
    /// The outputs are preset to -1, so a call that fails and leaves them untouched can be told
    /// apart from one that writes zero.
    /// </summary>
    static (short r, int nw, int nl, float rot) Block(CLumType* lt, float n)
    {
        int nw = -1, nl = -1; float rot = -1f;
        short r = Module1.GenerateBlock((CRoom*)Room, lt, n, &nw, &nl, &rot);
        return (r, nw, nl, rot);
    }

    [Fact]
    public void LuminaireBlockInARoomFromTheSheet()
    {
        Host.Start();
        // The sheet makes the room 10 by 6 before the luminaire type block gets its integer and
        // float settings.
        Host.Run("open CRoomSheet", "type 4418 10", "type 4417 6", "type 4416 3", "type 4415 0.5", "ok", "quit");
        byte* lt = (byte*)Module1.@new(144);
        *(int*)(lt + 100) = 1; *(float*)(lt + 104) = 1f; *(int*)(lt + 108) = 1; *(float*)(lt + 112) = 2f;
        *(float*)(lt + 116) = 1f; *(float*)(lt + 120) = 1f;
        // Six luminaires fit as 2 by 3 with a quarter-turn rotation, and seven as 4 by 2 with
        // none. Sixty-one returns 0 and leaves every output at -1.
        Assert.Equal(((short)1, 2, 3, 1.57079637f), Block((CLumType*)lt, 6));
        Assert.Equal(((short)1, 4, 2, 0f), Block((CLumType*)lt, 7));
        Assert.Equal(((short)0, -1, -1, -1f), Block((CLumType*)lt, 61));
        // A zero block: no upper limits, the cap of 100 per axis decides; qbs picks the closest spacings.
        *(float*)(Room + 24) = 6f; *(float*)(Room + 28) = 10f;
        Assert.Equal(((short)1, 3, 4, 0f), Block((CLumType*)Module1.@new(144), 12));
    }

    [Fact]
    public void QbsTieGoesToTheSmallerCount()
    {
        // With both spacings 4, the tie is settled in favour of the smaller count first: nw is 1
        // and nl is 2, and the call returns 1.
        int nw = -1, nl = -1;
        Assert.Equal(1, Module1.qbs(2, 1, 2, 4f, 4f, &nw, &nl));
        Assert.Equal((1, 2), (nw, nl));
    }
}
