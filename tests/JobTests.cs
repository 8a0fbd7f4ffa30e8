/*
 * Runs each scenario as a fresh game. Build resets the scene, and each '|'-separated piece of
 * input is played as its own line. Only the status line printed by the last Play is checked, and
 * it must contain every '|'-separated fragment of the expected text. Console output goes to a
 * buffer so the printed lines can be read back.
 */
using System;
using Xunit;

public class JobTests
{
    [Theory]
    // move, aim, shoot
    [InlineData("W 60|A 60|S 30|D 30", "player (-2.50, 0.00, 2.50)")]
    [InlineData("@700,300", "turn 11 ")]
    [InlineData("@700,300 60", "turn 90 ")]
    [InlineData("Mouse0 31", "bullets [(0.00, 0.00, 11.00)]")]
    [InlineData("@400,100 60|Mouse0 181", "bullets [(-0.10, 0.00, -61.00)]")]
    [InlineData("@400,100 60|Mouse0 182", "bullets []")]
    [InlineData("@700,300 60|Mouse0 20", "bullets []")]
    // chase, gun damage
    [InlineData("A 30", "50 at (-9.00, 0.00, 0.00)")]
    [InlineData("A 42", "50 at (-2.33, 0.00, 0.00)")]
    [InlineData("Mouse0 60", "enemies 20 at (0.00, 0.00, 14.00), 50|bullets []")]
    [InlineData("Mouse0 60|Mouse0 60", "enemies gone")]
    // infect, infection grows
    [InlineData("A 48", "viral 15/15 ")]
    [InlineData("A 48|720", "viral 30/")]
    [InlineData("A 48|Mouse1 480", "viral 18/18 ")]
    [InlineData("A 48|Mouse1 13920", "active turn 0 viral 99/")]
    [InlineData("A 48|Mouse1 14000", "gone turn 0 viral 102/")]
    // melee
    [InlineData("Mouse1", "enemies 50 at (0.00, 0.00, 14.00), 50|melee True")]
    [InlineData("Mouse1 31", "melee False")]
    [InlineData("A 48|Mouse1 2", "14.00), gone")]
    // pause, win
    [InlineData("Escape|W 60", "t 0.02 player (0.00, 0.00, 0.00) inactive|pause True")]
    [InlineData("Escape|Escape|W 60", "(0.00, 0.00, 5.00) active|pause False")]
    [InlineData("W 470|W 60", "t 7.73 |end True")]
    [InlineData("W 470|Escape|Escape|S 60|W 60", "t 9.73 |end True")]
    // camera, timed removal
    [InlineData("W 60", "camera (0.00, 7.00, -3.49)")]
    [InlineData("W 60|180", "camera (0.00, 7.00, -2.00)")]
    [InlineData("149", "effect True")]
    [InlineData("152", "effect False")]
    public void Job(string input, string shows)
    {
        var output = new System.IO.StringWriter();
        Console.SetOut(output);
        Program.Build();
        foreach (var line in input.Split('|'))
        {
            Program.Play(line);
        }
        // TrimEnd drops the final newline, so the last element is the last status line and not an
        // empty string.
        var status = output.ToString().TrimEnd().Split('\n')[^1];
        foreach (var part in shows.Split('|'))
        {
            Assert.Contains(part, status);
        }
    }
}
