/*
 * Checks the obstacle list and the shape dialogs. Obstacles form a singly linked list: the project
 * holds the first at 840 and the current one at 844, each obstacle keeps its kind at 0 and the
 * next one at 40, the toolbox buttons 4502 to 4505 append obstacles and 4501 deletes the current
 * one. The obstacle, arc, points and polygon dialogs write typed values into the current obstacle
 * or into the shape at Project + 848, and the obtrusive light tests check page order and list
 * rows.
 */
using Xunit;

public unsafe class ObstaclesTests
{
    static byte* Project => (byte*)*(int*)((byte*)Module1.theDocument + 100);
    static byte* Shape => (byte*)*(int*)(Project + 848);
    /// <summary>
    /// Reads an int at an offset; pointers here are kept as 4-byte ints.
    /// </summary>
    static int Slot(byte* p, int off) => *(int*)(p + off);

    static void AddObstacle(string button) => Host.Run("open CObstaclesDlg", "click " + button, "cancel");

    /// <summary>Puts the points (1, 2, 0) and (3, 4, 0) into the shape's list.</summary>
    static void TwoPoints()
    {
        float* pts = (float*)Module1.@new(24);
        // 24 bytes hold two points of three floats; the count of 2 goes to Shape + 92, beside the
        // pointer at 88.
        pts[0] = 1; pts[1] = 2; pts[3] = 3; pts[4] = 4;
        *(int*)(Shape + 88) = (int)pts;
        *(int*)(Shape + 92) = 2;
    }

    [Fact]
    public void ToolboxAddsTwoObstaclesAndDeletesTheCurrentOne()
    {
        Host.Start();
        Host.Run("open CObstaclesDlg", "click 4502", "click 4505", "cancel");
        // 4502 then 4505 adds kinds 0 and 3; the first links to the second, which becomes current.
        int a = Slot(Project, 840), b = Slot(Project, 844);
        Assert.Equal(b, Slot((byte*)a, 40));
        Assert.Equal(0, Slot((byte*)a, 0));
        Assert.Equal(3, Slot((byte*)b, 0));
        // Deleting the current obstacle makes the first current again and clears its next link.
        Host.Run("open CObstaclesDlg", "click 4501", "cancel");
        Assert.Equal(a, Slot(Project, 840));
        Assert.Equal(a, Slot(Project, 844));
        Assert.Equal(0, Slot((byte*)a, 40));
    }

    [Fact]
    public void DeleteMakesTheFirstObstacleCurrentAndDoesNothingWithoutOne()
    {
        Host.Start();
        // The first 4501 finds no obstacle; after 4502, 4503 and 4504 add three, the delete
        // removes the last, makes the first current and leaves the kind-1 obstacle as the tail.
        Host.Run("open CObstaclesDlg", "click 4501", "click 4502", "click 4503", "click 4504", "click 4501", "cancel");
        int a = Slot(Project, 840), b = Slot((byte*)a, 40);
        Assert.Equal(a, Slot(Project, 844));
        Assert.Equal(1, Slot((byte*)b, 0));
        Assert.Equal(0, Slot((byte*)b, 40));
        // Three deletes on two obstacles empty the list, zeroing both pointers, and the third
        // finds nothing to delete.
        Host.Run("open CObstaclesDlg", "click 4501", "click 4501", "click 4501", "cancel");
        Assert.Equal(0, Slot(Project, 840));
        Assert.Equal(0, Slot(Project, 844));
    }

    [Theory]
    [InlineData("CObstaclePillarDlg", 4558, 4595, 4589)]
    [InlineData("CObstacleHalfPillarDlg", 4606, 4642, 4637)]
    [InlineData("CObstaclePolyBlockDlg", 4654, 4687, 4682)]
    public void ObstacleDialogStoresEditsAndRadioAndClosesOnOk(string dlg, int first, int last, int radio)
    {
        Host.Start();
        AddObstacle("4503");
        byte* ob = (byte*)Slot(Project, 844);
        // The first and last edits land at offsets 8 and 36 of the current obstacle and the radio
        // choice 2 at 4; a cancel keeps them, so values are stored as typed.
        Host.Run("open " + dlg, $"type {first} 2.5", $"type {last} 7", $"click {radio}", "cancel");
        Assert.Equal(2.5f, *(float*)(ob + 8));
        Assert.Equal(7f, *(float*)(ob + 36));
        Assert.Equal(2, Slot(ob, 4));
        // Reopening shows the stored 2.5, and OK ends with 1.
        var o = Host.Run("open " + dlg, "show", "ok");
        Assert.Contains($"{first} numedit \"2.5\"", o);
        Assert.EndsWith($"end {dlg} 1\n", o);
    }

    [Fact]
    public void ObstacleOkStopsAtANonNumberWithItsMessage()
    {
        Host.Start();
        AddObstacle("4502");
        byte* ob = (byte*)Slot(Project, 844);
        // The 3 reaches offset 8, while OK meets abc in 4561, prints its message and stays open;
        // the float at 12 keeps 0.
        var o = Host.Run("open CObstaclePillarDlg", "type 4558 3", "type 4561 abc", "ok", "show", "cancel");
        Assert.Contains("message 4561 abc\n[CObstaclePillarDlg]\n", o);
        Assert.EndsWith("end CObstaclePillarDlg 2\n", o);
        Assert.Equal(3f, *(float*)(ob + 8));
        Assert.Equal(0f, *(float*)(ob + 12));
    }

    [Fact]
    public void ArcEditsAndCheckBoxReachTheShapeAndANonNumberIsIgnored()
    {
        Host.Start();
        // Typed numbers go straight to the shape: floats at 28, 32 and 56, doubles at 40 and 72,
        // and clicking 4205 sets the short at 80 to 1; abc in 4203 leaves 4 at 56 and prints no
        // message.
        var o = Host.Run("open CShapeArcDlg", "type 4193 1.5", "type 4196 -2", "type 4199 30", "type 4203 4",
            "type 4207 90", "click 4205", "type 4203 abc", "cancel");
        Assert.Equal(1.5f, *(float*)(Shape + 28));
        Assert.Equal(-2f, *(float*)(Shape + 32));
        Assert.Equal(30.0, *(double*)(Shape + 40));
        Assert.Equal(4f, *(float*)(Shape + 56));
        Assert.Equal(90.0, *(double*)(Shape + 72));
        Assert.Equal(1, *(short*)(Shape + 80));
        Assert.DoesNotContain("message", o);
    }

    [Fact]
    public void PointsListShowsTheShapesPointsAndThePickedOne()
    {
        Host.Start();
        // With no points the list prints an empty item string; clicking 4226 sets the int at Shape
        // + 84 to 1.
        var o = Host.Run("open CShapePointsDlg", "show", "click 4226", "cancel");
        Assert.Contains("4170 list \"\" sel -1 items \n", o);
        Assert.Equal(1, Slot(Shape, 84));
        TwoPoints();
        // Points print with two decimals; picking item 1, (3, 4, 0), shows 3 in 4230 and 4 in
        // 4229.
        o = Host.Run("open CShapePointsDlg", "pick 4170 1", "show");
        Assert.Contains("4170 list \"\" sel 1 items 1.00 2.00 0.00|3.00 4.00 0.00", o);
        Assert.Contains("4229 numedit \"4\"", o);
        Assert.Contains("4230 numedit \"3\"", o);
    }

    [Fact]
    public void PolygonListEditAndCheckBoxesReachTheShape()
    {
        Host.Start();
        TwoPoints();
        // Picking point 0, (1, 2), shows 1 in 4172 and 2 in 4231; 15 in 4217 becomes the double at
        // 40, the two clicks set the int at 84 and the short at 80 to 1, and the later x in 4217
        // leaves 15.
        var o = Host.Run("open CShapePolygonDlg", "pick 4215 0", "type 4217 15", "click 4219", "click 4232", "type 4217 x", "show");
        Assert.Contains("4172 numedit \"1\"", o);
        Assert.Contains("4231 numedit \"2\"", o);
        Assert.Contains("4215 list \"\" sel 0 items 1.00 2.00 0.00|3.00 4.00 0.00", o);
        Assert.Equal(15.0, *(double*)(Shape + 40));
        Assert.Equal(1, Slot(Shape, 84));
        Assert.Equal(1, *(short*)(Shape + 80));
    }

    [Fact]
    public void ObtrusiveLightSheetOkMovesOnAndCancelFinishes()
    {
        Host.Start();
        // OK on page 0 moves to page 1, and each page prints its own sheet control; after the jump
        // to page 3 the third show is still on page 3, and cancel ends with 1, not 2.
        var o = Host.Run("open CObtrusiveLightSheet", "show", "ok", "show", "page 3", "ok", "show", "cancel");
        Assert.Contains("[CObtrusiveLightSheet] page 0 CObtrusiveLightMIPage\n15001 sheet", o);
        Assert.Contains("[CObtrusiveLightSheet] page 1 CObtrusiveLightMLPage\n15013 sheet", o);
        Assert.Contains("[CObtrusiveLightSheet] page 3 CObtrusiveLightULRPage\n15011 sheet", o);
        Assert.EndsWith("end CObtrusiveLightSheet 1\n", o);
    }

    [Fact]
    public void ObtrusiveLightListHasSixteenHeadersAndOneRowPerCalculation()
    {
        Host.Start();
        var o = Host.Run("open CObtrusiveLightListDlg", "show", "cancel");
        // The empty list prints only its 16 header texts.
        Assert.Contains("|#3041|#3042|#3043|#3044|#3045|#3046|#3057|#3047|#3058|#3048|#3049|#3050|#3051|#3052|#3053|#3054\nend ", o);
        *(int*)(Slot(Project, 852) + 12) = 2;
        *(int*)(Project + 488 + 12) = 1;
        *(int*)(Slot(Project, 856) + 12) = 1;
        // With the counts at offset 12 of three calculation records set to 2, 1 and 1, the list
        // has four rows numbered (1), (2), (1), (1): one per count, starting again at 1 for each
        // record.
        o = Host.Run("open CObtrusiveLightListDlg", "show");
        Assert.Matches(@"cols 16 rows 4 focus\n.*\n  1: \|\(1\).*\n  2: \|\(2\).*\n  3: \|\(1\).*\n  4: \|\(1\)", o);
    }
}
