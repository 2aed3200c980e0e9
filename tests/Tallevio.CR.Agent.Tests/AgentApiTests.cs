/*
 * Drives the REST API in-process through the HttpClient of one WebApplicationFactory shared by the
 * class, covering version, host, printing, cash drawer and terminal endpoints. Output is checked
 * by the bytes that reach a socat pty or by what a local HttpListener on TerminalAddress receives
 * and answers. Refusals are checked for both the status code and the JSON body, whose statusCode
 * field must match that code.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tallevio.CR.Agent.Tests
{
    /// <summary>
    /// Each request goes through the service's Program, its registrations, the controllers and
    /// ActionExceptionFilter. Ports are socat ptys in the test's working directory.
    /// </summary>
    public class AgentApiTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// Serves both as the HttpListener prefix, which needs the trailing slash, and as a valid
        /// target in the bad-message case.
        /// </summary>
        private const string TerminalAddress = "http://127.0.0.1:18097/";

        private readonly HttpClient _client;

        public AgentApiTests(WebApplicationFactory<Program> factory)
        {
            _client = factory.CreateClient();
        }

        /// <summary>
        /// Expected values are fragments: Contains lets other ports or devices surround the listed
        /// ones, while the device's supportedModes come back as numbers and the modes list as
        /// names.
        /// </summary>
        [Theory]
        [InlineData("/api/Version", "{\"number\":\"1.0.0.0\"}")]
        [InlineData("/api/Printing/ports", "{\"name\":\"LPT1\"},{\"name\":\"LPT2\"},{\"name\":\"COM1\"}")]
        [InlineData("/api/Printing/modes", "[\"Direct\",\"Dos\",\"RawText\",\"Windows\"]")]
        [InlineData("/api/Printing/devices", "{\"name\":\"COM4\",\"printingTarget\":\"COM4\",\"supportedModes\":[0,1]}")]
        public async Task ReadEndpointsAnswerTheirData(string path, string expected)
        {
            var response = await _client.GetAsync(path);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains(expected, await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task HostInfoNamesTheMachine()
        {
            var body = await _client.GetStringAsync("/api/Host/info");

            // Unlike the read endpoints, the whole body must equal this single object.
            Assert.Equal($"{{\"name\":\"{Environment.MachineName}\"}}", body);
        }

        [Fact]
        public async Task DirectPrintingJobReachesTheSerialPort()
        {
            // Length 11 is used as the byte count to wait for, which holds because the text is
            // ASCII.
            var text = "Receipt 42\n";
            var bytes = await SendThroughPty("COM3", "/api/Printing/jobs",
                $"{{\"PrintingTarget\":\"COM3\",\"PrintingMode\":0,\"Base64PrintingContent\":\"{Base64(text)}\"}}",
                text.Length);

            Assert.Equal(text, Encoding.ASCII.GetString(bytes));
        }

        /// <summary>
        /// COM1 is one of the listed ports, so its refusal comes from mode 2, while an unknown
        /// target answers 404 instead of 400.
        /// </summary>
        [Theory]
        [InlineData("Nowhere", 0, HttpStatusCode.NotFound)]
        [InlineData("COM1", 2, HttpStatusCode.BadRequest)]
        public async Task PrintingJobIsRefusedForUnknownTargetOrUnsupportedMode(string target, int mode, HttpStatusCode expected)
        {
            var response = await Post("/api/Printing/jobs",
                $"{{\"PrintingTarget\":\"{target}\",\"PrintingMode\":{mode},\"Base64PrintingContent\":\"{Base64("x")}\"}}");

            await AssertHttpError(response, expected);
        }

        [Fact]
        public async Task CashDrawerControlCodeReachesThePortAsBytes()
        {
            // The control code is a comma-separated list of decimal numbers, and each one must
            // arrive as one byte, so five numbers give five bytes.
            var bytes = await SendThroughPty("COM4", "/api/CashDrawer/actions",
                "{\"TargetMode\":0,\"TargetName\":\"COM4\",\"ControlCode\":\"27,112,0,25,250\"}", 5);

            Assert.Equal(new byte[] { 27, 112, 0, 25, 250 }, bytes);
        }

        [Theory]
        [InlineData("COM1", "")]
        [InlineData("USB1", "27,112,0,25")]
        public async Task CashDrawerActionIsRefusedForEmptyCodeOrUnknownPort(string port, string controlCode)
        {
            var response = await Post("/api/CashDrawer/actions",
                $"{{\"TargetMode\":0,\"TargetName\":\"{port}\",\"ControlCode\":\"{controlCode}\"}}");

            await AssertHttpError(response, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task TerminalAnswerIsPassedBack()
        {
            using var terminal = new HttpListener();
            terminal.Prefixes.Add(TerminalAddress);
            // The listener must be started before the forward is sent, or the agent's connection
            // is refused.
            terminal.Start();
            // Accepts exactly one request in the background while the test awaits the agent's
            // answer.
            var answer = Task.Run(async () =>
            {
                var context = await terminal.GetContextAsync();
                // A 202 rather than 200 shows that the agent passes the terminal's status through.
                context.Response.StatusCode = 202;
                // Echoing the query shows the agent decodes the message and sends it as the query:
                // base64 of amount=5 arrives as ?amount=5.
                var body = Encoding.UTF8.GetBytes("terminal got " + context.Request.Url.Query);
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            });

            var response = await ForwardToTerminal(TerminalAddress, Base64("amount=5"));
            // Awaiting here rethrows any failure inside the listener task.
            await answer;

            Assert.Equal(HttpStatusCode.Accepted, response.StatusCode);
            Assert.Equal("terminal got ?amount=5", await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// A relative target, a message that is not base64, and a connection that fails are each
        /// refused.
        /// </summary>
        [Theory]
        [InlineData("terminal/pay", "YQ==", HttpStatusCode.BadRequest)]
        [InlineData(TerminalAddress, "not base64!", HttpStatusCode.BadRequest)]
        [InlineData("http://127.0.0.1:9/", "YQ==", HttpStatusCode.NotFound)]
        public async Task TerminalRequestIsRefusedForBadTargetMessageOrConnection(string target, string message, HttpStatusCode expected)
        {
            await AssertHttpError(await ForwardToTerminal(target, message), expected);
        }

        private static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        private Task<HttpResponseMessage> Post(string path, string json) =>
            _client.PostAsync(path, new StringContent(json, Encoding.UTF8, "application/json"));

        /// <summary>
        /// Escaping keeps +, / and = in base64 and the colon and slashes in the target intact
        /// inside the query string.
        /// </summary>
        private Task<HttpResponseMessage> ForwardToTerminal(string target, string message) =>
            _client.GetAsync($"/api/Terminal?target={Uri.EscapeDataString(target)}&message={Uri.EscapeDataString(message)}");

        private static async Task AssertHttpError(HttpResponseMessage response, HttpStatusCode expected)
        {
            Assert.Equal(expected, response.StatusCode);
            Assert.Contains($"\"statusCode\":{(int)expected},\"message\":", await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Puts a socat pty named like the port in the working directory, posts the request and
        /// returns what arrived at the pty's other end.
        /// </summary>
        private async Task<byte[]> SendThroughPty(string port, string path, string json, int expectedLength)
        {
            // COM3 writes to COM3.out, so each port has its own capture file.
            var output = port + ".out";
            // Removes stale files so the wait below only sees the link this socat creates.
            File.Delete(port);
            File.Delete(output);
            // With -u data flows one way, from the pty into the file, and raw with echo=0 passes
            // bytes unchanged.
            using var socat = Process.Start("socat", $"-u pty,raw,echo=0,link={port} OPEN:{output},creat");
            try
            {
                // Waits at most 50 × 100 ms = 5 s for the link, then posts anyway.
                for (var i = 0; i < 50 && !File.Exists(port); i++)
                {
                    await Task.Delay(100);
                }

                Assert.Equal(HttpStatusCode.NoContent, (await Post(path, json)).StatusCode);

                // A new FileInfo each pass reads the current length, with the same 5 s limit.
                for (var i = 0; i < 50 && new FileInfo(output).Length < expectedLength; i++)
                {
                    await Task.Delay(100);
                }
                // Returns everything captured, so extra bytes fail the caller's equality check.
                return File.ReadAllBytes(output);
            }
            finally
            {
                // Stops socat even when an assertion above fails.
                socat.Kill();
            }
        }
    }
}
