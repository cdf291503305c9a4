/*
 * Drives the program with text commands through Program.Run and checks console output, pads and
 * WAVE files in the recordings folder. Each Run reloads scene 0, and the checks then read whatever
 * scene that run left. Dispose restores a folder a test moved aside and deletes files named
 * xtest*.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Program;

public class JobTests : IDisposable
{
    const string Folder = "/sdcard/Drum Pad Platinum/";
    static StringWriter output;

    public JobTests() => Directory.CreateDirectory(Folder);

    public void Dispose()
    {
        if (Directory.Exists("/sdcard/xtest"))
        {
            Directory.Delete(Folder, true);
            Directory.Move("/sdcard/xtest", Folder);
        }
        foreach (string file in Directory.GetFiles(Folder, "xtest*"))
            File.Delete(file);
    }

    /// <summary>
    /// Semicolons separate commands; each call captures its own output in a new writer, kept in
    /// output for later checks.
    /// </summary>
    static string Run(string commands)
    {
        Console.SetOut(output = new StringWriter());
        Program.Run(new StringReader(commands.Replace(';', '\n')));
        return output.ToString();
    }

    static AudioSource[] Pads => Object.FindObjectOfType<PADMANAGER>().pads;
    static byte[] Wave(string name) => File.ReadAllBytes(Folder + name + ".wav");

    [Fact]
    public void StartLoadsTheChosenKit()
    {
        Assert.Contains("Banner loaded\n0\n", Run(""));
        Assert.Contains("Banner destroyed\nInterstitial shown\n", Run("vocals;kit 1;vocals;back"));
        Assert.Equal("Audios/1/2", Pads[1].clip.name);
    }

    [Fact]
    public void PadsPlayUntilStopAndExitEndsInput()
    {
        Run("pad 2");
        Assert.True(Pads[1].isPlaying && !Pads[0].isPlaying);
        Run("pad 1;pad 3;stop;exit;pad 2");
        Assert.DoesNotContain(Pads, pad => pad.isPlaying);
    }

    [Fact]
    public void RecordingIsSavedWithTheChosenBits()
    {
        Run("rec;pad 1;wait 1;done;save xtest;done;save xtest;done;save xtest;bits 8;done;save xtest8");
        // Over 4 × 44100 bytes is more than a second of 16-bit stereo.
        Assert.True(Wave("xtest").Length > 4 * 44100);
        // The third save under a used name is expected to land in xtest__.
        Assert.NotEmpty(Wave("xtest__"));
        // Byte 34 of the header holds bits per sample.
        Assert.Equal(8, Wave("xtest8")[34]);
    }

    [Fact]
    public void SavePanelStaysOnEmptyNameOrFailureAndCancelDropsData()
    {
        Run("done;save;save " + new string('x', 300));
        Assert.Contains("too long", Object.FindObjectOfType<SavePanel>().name.text);
        Run("rec;pad 1;done;cancel;done;save xtest");
        // 44 bytes is the header alone, because cancel dropped the recording.
        Assert.Equal(44, Wave("xtest").Length);
    }

    [Fact]
    public void RecordsListWavesOrReportMissingFolder()
    {
        Assert.DoesNotContain("Exception", Run("done;save xtest;records;wait 0"));
        Assert.NotNull(Row("xtest"));
        Directory.Move(Folder, "/sdcard/xtest");
        // With the folder moved away, records should report it missing, and a later save recreates
        // the folder.
        Assert.Contains("Dosya yok!", Run("records;back;done;save xtest"));
        Assert.NotEmpty(Wave("xtest"));
    }

    [Fact]
    public void PlayTogglesAndIconReturnsAtTheEnd()
    {
        Run("rec;wait 0.2;done;save xtest;records;play xtest;play xtest;play xtest");
        Assert.Equal("stop", Row("xtest").playBtn.sprite.name);
        Assert.True(Row("xtest").audioS.isPlaying);
        // On a fresh records screen, the clip of about 0.2 seconds ends within the wait and the
        // icon goes back to play.
        Run("records;play xtest;wait 1");
        Assert.Equal("play", Row("xtest").playBtn.sprite.name);
    }

    [Fact]
    public void DeleteAndShareActOnlyOnExistingFiles()
    {
        Run("done;save xtest;done;save xtest;records;share xtest;delete xtest");
        Assert.Contains("setType(audio/*)", output.ToString());
        Assert.Contains("EXTRA_STREAM, android.net.Uri", output.ToString());
        Assert.Null(Row("xtest"));
        File.Delete(Folder + "xtest_.wav");
        // The row stays listed after its file is gone; share is expected to end in "awesome
        // record))", and delete to leave the row.
        Row("xtest_").Share();
        Assert.EndsWith("awesome record))\n", output.ToString());
        Row("xtest_").Delete();
        Assert.NotNull(Row("xtest_"));
    }
}
