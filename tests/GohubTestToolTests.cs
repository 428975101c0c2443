/*
 * Runs the command-line test tool as a separate mono process and checks what it prints. Each
 * script in the test data folder has its {name} placeholders filled with the host's port, the temp
 * folder, the key password and per-test values, is written back in code page 1251, and is passed
 * to the tool. The tool's standard output is captured, and each test searches it for the lines its
 * commands print. Tests seed the hub the same way ClientTests does, and an id printed by one
 * script is fed into the next. The last test drives the interactive loop through standard input
 * instead of a script.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.gohubtest;
using LordaLia.WebOffice.Client;
using Nsi = LordaLia.WebOffice.Dom.Nsi;
using Xunit;

/// <summary>
/// gohubtest (008): its scripts, run by its own ScriptInterpreter through the native C API
/// lordalia.gohub.client (driver/) against the service's message loop behind the licence
/// (GohubServiceHost); and its interactive loop, run as a program.
/// </summary>
public class GohubTestToolTests : IDisposable
{
    const string KeyPassword = "key-password";
    static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);
    readonly GohubServiceHost _host = new GohubServiceHost();
    /// <summary>
    /// A GUID-named folder per instance that holds the key, the filled scripts and the input files
    /// the scripts read; Dispose deletes it.
    /// </summary>
    readonly string _dir = Path.Combine(Path.GetTempPath(), "gohubtest-" + Guid.NewGuid().ToString("N"));

    public GohubTestToolTests()
    {
        Directory.CreateDirectory(_dir);
        File.WriteAllBytes(Path.Combine(_dir, "Key-6.dat"), TestCertificates.SignerKey);
    }

    public void Dispose()
    {
        _host.Dispose();
        Directory.Delete(_dir, true);
    }


    /// <summary>
    /// Runs a script of tests/Data (code page 1251, as gohubtest reads it) with its {placeholders}
    /// filled in: <c>mono gohubtest.exe script.txt</c>, whose ScriptInterpreter.RunScript performs
    /// it; returns what gohubtest printed.
    /// </summary>
    string RunScript(string name, params string[] values)
    {
        // The fixed placeholders come first, and values are read as name and value pairs that add
        // to or override them; for example, ("id", "abc") fills {id} with abc. A placeholder
        // missing from fill makes the lookup inside the regex callback throw.
        var fill = new Dictionary<string, string> { { "port", _host.Port.ToString() }, { "dir", _dir }, { "password", KeyPassword } };
        for (int i = 0; i < values.Length; i += 2)
            fill[values[i]] = values[i + 1];
        // Scripts are read and written back as code page 1251, so Cyrillic text keeps the same
        // bytes the tool expects.
        string script = Regex.Replace(File.ReadAllText(TestCertificates.DataFile(name), Cp1251), @"\{(\w+)\}", m => fill[m.Groups[1].Value]);
        string path = Path.Combine(_dir, name);
        File.WriteAllText(path, script, Cp1251);
        return RunTool("\"" + path + "\"", "");
    }

    /// <summary>Runs gohubtest.exe (beside the tests, with the native C API and its driver).</summary>
    static string RunTool(string arguments, string input)
    {
        // The tool is the file of GohubDocument's assembly, found through its CodeBase path.
        string tool = new Uri(typeof(GohubDocument).Assembly.CodeBase).LocalPath;
        var start = new ProcessStartInfo("mono", "\"" + tool + "\" " + arguments)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
            UseShellExecute = false,
        };
        // LANG asks mono for UTF-8, matching StandardOutputEncoding, so Cyrillic output arrives
        // intact.
        start.EnvironmentVariables["LANG"] = "C.UTF-8";
        using (Process process = Process.Start(start))
        {
            // Input is written and closed first, so the interactive loop sees end of input. Output
            // is read asynchronously, so a full pipe cannot stall the tool while WaitForExit waits
            // up to 60 seconds; on timeout the process is killed and the assertion fails.
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            var output = process.StandardOutput.ReadToEndAsync();
            bool exited = process.WaitForExit(60000);
            if (!exited)
                process.Kill();
            Assert.True(exited);
            Assert.Equal(0, process.ExitCode);
            // Line endings are reduced to \n, so assertions can use \n alone.
            return output.Result.Replace("\r\n", "\n");
        }
    }

    [Fact]
    public void ConsignmentIsLoadedSignedSentAndQueriedBackWithItsCyrillicText()
    {
        string number = new Random().Next(100000, 999999).ToString();
        // The random number replaces {number} in the sample consignment and is later looked for in
        // the queried output.
        File.WriteAllText(Path.Combine(_dir, "накладна.xml"), File.ReadAllText(TestCertificates.DataFile("GohubTestConsignment.xml")).Replace("{number}", number));

        string sent = RunScript("GohubTestSendConsignment.txt");
        Assert.Contains("Document is loaded. Size = ", sent);
        Assert.Contains("    Gohub Test Signer", sent);
        Assert.Contains("Document signed by: ", sent);
        // The id is captured from the send line; if that line is absent, the group is empty and
        // NotEmpty fails.
        string id = Regex.Match(sent, @"Document sended: id=(\S+) revision=\d+ status=Sending").Groups[1].Value;
        Assert.NotEmpty(id);

        string queried = RunScript("GohubTestQueryConsignment.txt", "id", id);
        Assert.Contains("Document received: id = " + id, queried);
        Assert.Contains("> DocumentStatus\n    Sending", queried);
        Assert.Contains("Gohub Test Signer", queried);
        Assert.Contains("num=\"" + number + "\"", queried);
        Assert.Contains("ТОВ «Відправник»", queried);
        Assert.Contains("Вугілля кам'яне", queried);
    }

    [Fact]
    public void Fdu92AndGu46AreQueried()
    {
        string number = Guid.NewGuid().ToString("N");
        string fdu92 = Hub.IssueFdu92(new EFdu92(), "320006", number);
        string gu46 = Hub.IssueGu46(new EGu46(), "320006", Guid.NewGuid().ToString("N"));

        // The FDU-92 is looked up by its number and the GU-46 by its id.
        string output = RunScript("GohubTestFdu92Gu46.txt", "fdu92", number, "gu46", gu46);
        Assert.Contains("Fdu92 received: id = " + fdu92 + " revision = ", output);
        Assert.Contains("status = Approving", output);
        Assert.Contains("Gu46 received: id = " + gu46 + " revision = ", output);
    }

    [Fact]
    public void EDataIsSentAndQueriedBack()
    {
        lock (Hub.Lock)
            Hub.CoverDocTypesSmgs["325"] = "СС-22";
        File.WriteAllText(Path.Combine(_dir, "edata.xml"), "<SS22/>");
        File.WriteAllText(Path.Combine(_dir, "certificate.pdf"), "%PDF-1.4 certificate of quality");
        string sent = RunScript("GohubTestSendEData.txt");
        string id = Regex.Match(sent, @"EData sended: .*\bId='([^']+)'").Groups[1].Value;
        // The whole output becomes the failure message, so a missing send line shows what the tool
        // printed instead.
        Assert.True(id != "", sent);

        string queried = RunScript("GohubTestQueryEData.txt", "id", id);
        Assert.Contains("EData received: ", queried);
        Assert.Contains("Id='" + id + "'", queried);
        Assert.Matches("AttachmentId='[^']+'", queried);
    }

    [Fact]
    public void ReferenceQueryPrintsWhatTheHubHolds()
    {
        lock (Hub.Lock)
            Hub.DispatchInfos[Hub.Route("320016", "350012")] = new List<Nsi.DispatchInfo> { new Nsi.DispatchInfo { Number = "Д-17", TypeText = "навантажений" } };

        string output = RunScript("GohubTestReference.txt");
        Assert.Contains("Dispatcher Info received with length: 1", output);
        Assert.Contains("Type:\nнавантажений", output);
        Assert.Contains("Number:\nД-17", output);
    }

    [Fact]
    public void CommandOnAnUnknownIdPrintsTheDriversLastError()
    {
        string output = RunScript("GohubTestUnknownId.txt");
        // The expected line is built from the enum's integer value, so it matches whatever number
        // that code has.
        Assert.Contains("LordaLia.gohubtest.GohubError: Gohub test error [" + (int)LordaLia.Gohub.Client.Core.ClientError.Code.gohub_document_query_failed + "] -- Document query failed\n", output);
        Assert.Contains("no-such-document", output);
    }

    [Fact]
    public void InteractiveLoopAnswersHelpAnInvalidCommandAndQuit()
    {
        string output = RunTool("", "help\nfrobnicate\nquit\n");

        // The usage lists the commands, help lists them again, then the invalid command's hint.
        string[] parts = output.Split(new[] { "Invalid command: frobnicate" }, StringSplitOptions.None);
        Assert.Equal(2, parts.Length);
        Assert.Equal(3, parts[0].Split(new[] { "    Connect host port" }, StringSplitOptions.None).Length);
        Assert.Contains("Type 'exit' or 'quit' to exit.", parts[1]);

        // The end of its input ends the loop as quit does.
        Assert.EndsWith("    UpdateEData\n> ", RunTool("", "help\n"));
    }
}
